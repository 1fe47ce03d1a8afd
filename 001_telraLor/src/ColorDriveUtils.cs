/*
 * Builds the SOAP request strings for the T1, T2a, T2b and T2c web-service calls from a Job and
 * its scans. It also reads and edits the XML blob that each Scan keeps in ColorDriveData. Each
 * public Create*RequestXml method writes the envelope, then the Context, Conditions, Measured and
 * Evaluation sections, by calling private add* helpers that append to one StringBuilder in
 * document order. addReferences fills the static s_refColors list, and addSamples or
 * addSamplesFromReferences then walks it, so those calls must follow it within the same build.
 * Later requests take their session number, scoring set and families from the T1 response stored
 * on the job, and every scan helper reparses ColorDriveData, edits it and writes the whole
 * document back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Security;
using System.Xml;

using Zalterix.ColorLibrary;
using Zalterix.Object;

using telraLor.Strings;

namespace telraLor {
    // Wrapper functions around the ColorDrive class that wants to do a lot of parsing/creation
    // of XML strings before it makes the actual web call. This class will sit between the GUI
    // and the ColorDrive class to handle these pre/post operations...

    public class ColorDriveUtils {
        /// <summary>
        /// Written as the Source attribute of every TransactionInfo element that addTransactionId
        /// builds.
        /// </summary>
        private const string SOURCE_NAME = "ChromaQA";
        private const string UNDEFINED_MEASURMENT_ID = "0";

        // ============================================================
#region Internal Classes...
        // ============================================================
        private class ReferenceColor {
            /// <summary>
            /// id is the generated Reference id that the matching Sample element repeats in its
            /// ReferenceId attribute; name, tint and type are copied verbatim onto that Sample, so
            /// the reference and its sample carry identical labels.
            /// </summary>
            public string id;
            public string name;
            public string tint;
            public string type;
            /// <summary>
            /// obj is the standard the reference was built from. addSamples looks up its measured
            /// counterpart in the scan, while addSamplesFromReferences writes this standard itself
            /// as the sample.
            /// </summary>
            public ColorObject obj;

            public ReferenceColor(string in_id, string in_name, string in_tint, string in_type, ColorObject in_obj) {
                id = in_id;
                name = in_name;
                tint = in_tint;
                type = in_type;
                obj = in_obj;
            }
        }
        /// <summary>
        /// Rebuilt from scratch by every addReferences call and read afterwards by the sample
        /// writers. Because it is static, the sample pass sees whatever list the most recent
        /// reference pass left, so references and samples must be written in one uninterrupted
        /// sequence for the same job.
        /// </summary>
        private static List<ReferenceColor> s_refColors = null;
        #endregion

        // ============================================================
        #region Keys for populating XML structure...
        // ============================================================
        private static string[] s_prodKeys = null;
        /// <summary>
        /// Both key arrays stay null until their property is first read, then are created once and
        /// reused for the life of the process.
        /// </summary>
        private static string[] s_measKeys = null;

        /// <summary>
        /// Text fragments searched for in a failed T1 reply to tell which field the service
        /// rejected; they are read from the StringConstants resources when the class is first used.
        /// </summary>
        private static string badBrandNameErr = StringConstants.UnrecognizedBrand;
        private static string badPrinterNameErr = StringConstants.UnrecognizedPrinter;
        private static string badLocationNameErr = StringConstants.UnrecognizedPrinterLocation;

        /// <summary>
        /// Lazily builds the five ProductionInformation attribute names, in the same order that
        /// addProductionInformation writes them.
        /// </summary>
        private static string[] ProductionKeys {
            get {
                if (s_prodKeys == null) {
                    s_prodKeys = new string[] {
                        ColorDrive.PROD_KEY_LOT, ColorDrive.PROD_KEY_RUNLENGTH,
                        ColorDrive.PROD_KEY_ITEMSPERMETER, ColorDrive.PROD_KEY_TOTALROLLSORSHEETS,
                        ColorDrive.PROD_KEY_PRINTMETHOD
                    };
                }
                return s_prodKeys;
            }
        }

        /// <summary>
        /// Lazily builds the seven MEAS_KEY_ names; besides the six values that
        /// addMeasurementInformation writes as attributes, it also lists MEAS_KEY_DEVICE.
        /// </summary>
        private static string[] MeasurementKeys {
            get {
                if (s_measKeys == null) {
                    s_measKeys = new string[] {
                        ColorDrive.MEAS_KEY_PRINTEDON, ColorDrive.MEAS_KEY_MEASUREDON, ColorDrive.MEAS_KEY_RECEIVEDON,
                        ColorDrive.MEAS_KEY_SHEET, ColorDrive.MEAS_KEY_PANEL, ColorDrive.MEAS_KEY_ROLL, ColorDrive.MEAS_KEY_DEVICE,
                    };
                }
                return s_measKeys;
            }
        }
        #endregion

        // ============================================================
        #region Create XML stuff...
        // ============================================================
        private static string xmlEscape(string value) {
            // Null becomes an empty attribute value. Otherwise SecurityElement.Escape replaces <,
            // >, &, " and ' with entities, so a brand such as A&B is written as A&amp;B inside the
            // double-quoted attribute.
            return value == null ? string.Empty : SecurityElement.Escape(value);
        }

        /// <summary>
        /// Writes the JobInformation block for the validation-only T1 request: the caller's printer
        /// and location go into PrintedBy and the brand into PrintedFor. Company, product and both
        /// descriptions are sent empty.
        /// </summary>
        private static void addJobInformation(string brand, string printer, string location, ref StringBuilder xmlSb) {
            xmlSb.AppendLine("<JobInformation>");

            // "PrintedBy" node...
            string company = string.Empty;
            xmlSb.Append("<PrintedBy " + ColorDrive.JOB_KEY_COMPANY + "=\"" + xmlEscape(company) + "\" " +
                                      ColorDrive.JOB_KEY_PRINTER + "=\"" + xmlEscape(printer) + "\" " +
                                     ColorDrive.JOB_KEY_LOCATION + "=\"" + xmlEscape(location) + "\"" + "/>");

            // "PrintedFor" node...
            xmlSb.AppendLine("<PrintedFor " + ColorDrive.JOB_KEY_COMPANY + "=\"\" " +
                                      ColorDrive.JOB_KEY_BRAND + "=\"" + xmlEscape(brand) + "\" " +
                                    ColorDrive.JOB_KEY_PRODUCT + "=\"\"" + "/>");

            // "JobDescription" node...
            xmlSb.AppendLine("<JobDescription></JobDescription>");

            // "ItemDescription" node...
            xmlSb.AppendLine("<ItemDescription></ItemDescription>");

            xmlSb.AppendLine("</JobInformation>");
        }

        /// <summary>
        /// Same JobInformation layout, but each value comes from the job field of type
        /// COLORDRIVE_JOBINFO whose name is the matching ColorDrive key. A field that is missing,
        /// or whose type is not flagged SendToColorDrive, contributes an empty string, so every
        /// attribute is always present.
        /// </summary>
        private static void addJobInformation(Job job, ref StringBuilder xmlSb) {
            xmlSb.AppendLine("<JobInformation>");

            // "PrintedBy" node...
            string company = string.Empty;
            Field field = job.FindFieldByNameAndType(ColorDrive.JOB_KEY_PRINTER, JobFieldType.COLORDRIVE_JOBINFO);
            string printer = (field != null && field.FieldType.SendToColorDrive) ? field.Value : string.Empty;
            field = job.FindFieldByNameAndType(ColorDrive.JOB_KEY_LOCATION, JobFieldType.COLORDRIVE_JOBINFO);
            string location = (field != null && field.FieldType.SendToColorDrive) ? field.Value : string.Empty;
            xmlSb.Append("<PrintedBy " + ColorDrive.JOB_KEY_COMPANY + "=\"" + xmlEscape(company) + "\" " +
                                      ColorDrive.JOB_KEY_PRINTER + "=\"" + xmlEscape(printer) + "\" " +
                                     ColorDrive.JOB_KEY_LOCATION + "=\"" + xmlEscape(location) + "\"" + "/>");

            // "PrintedFor" node...
            field = job.FindFieldByNameAndType(ColorDrive.JOB_KEY_COMPANY, JobFieldType.COLORDRIVE_JOBINFO);
            // The local names do not follow the keys: the JOB_KEY_COMPANY field fills PrintedFor's
            // company attribute, JOB_KEY_BRAND fills its brand attribute and JOB_KEY_PRODUCT fills
            // its product attribute.
            string brand = (field != null && field.FieldType.SendToColorDrive) ? field.Value : string.Empty;
            field = job.FindFieldByNameAndType(ColorDrive.JOB_KEY_BRAND, JobFieldType.COLORDRIVE_JOBINFO);
            string product = (field != null && field.FieldType.SendToColorDrive) ? field.Value : string.Empty;
            field = job.FindFieldByNameAndType(ColorDrive.JOB_KEY_PRODUCT, JobFieldType.COLORDRIVE_JOBINFO);
            string itemName = (field != null && field.FieldType.SendToColorDrive) ? field.Value : string.Empty;
            xmlSb.AppendLine("<PrintedFor " + ColorDrive.JOB_KEY_COMPANY + "=\"" + xmlEscape(brand) + "\" " +
                                      ColorDrive.JOB_KEY_BRAND + "=\"" + xmlEscape(product) + "\" " +
                                    ColorDrive.JOB_KEY_PRODUCT + "=\"" + xmlEscape(itemName) + "\"" + "/>");

            // "JobDescription" node...
            field = job.FindFieldByNameAndType(ColorDrive.JOB_KEY_JOBDESCRIPTION, JobFieldType.COLORDRIVE_JOBINFO);
            string jobDesc = (field != null && field.FieldType.SendToColorDrive) ? field.Value : string.Empty;
            xmlSb.AppendLine("<JobDescription>" + xmlEscape(jobDesc) + "</JobDescription>");

            // "ItemDescription" node...
            field = job.FindFieldByNameAndType(ColorDrive.JOB_KEY_ITEMDESCRIPTION, JobFieldType.COLORDRIVE_JOBINFO);
            string itemDesc = (field != null && field.FieldType.SendToColorDrive) ? field.Value : string.Empty;
            xmlSb.AppendLine("<ItemDescription>" + xmlEscape(itemDesc) + "</ItemDescription>");

            xmlSb.AppendLine("</JobInformation>");
        }

        /// <summary>
        /// Writes a self-closing ProductionInformation element with every attribute set to "-". It
        /// is used when no job values are sent and as part of the skeleton stored in a new scan
        /// blob, where SetProductionInfoInScan later overwrites the placeholders.
        /// </summary>
        private static void addProductionInformation(ref StringBuilder xmlSb) {
            string lot = "-";
            string runLength = "-";
            string itemsPerMeter = "-";
            string totalRollsOrSheets = "-";
            string printMethod = "-";

            xmlSb.AppendLine("<ProductionInformation " + ColorDrive.PROD_KEY_LOT + "=\"" + lot + "\" " +
                                                       ColorDrive.PROD_KEY_RUNLENGTH + "=\"" + runLength + "\" " +
                                                       ColorDrive.PROD_KEY_ITEMSPERMETER + "=\"" + itemsPerMeter + "\" " +
                                                       ColorDrive.PROD_KEY_TOTALROLLSORSHEETS + "=\"" + totalRollsOrSheets + "\" " +
                                                       ColorDrive.PROD_KEY_PRINTMETHOD + "=\"" + printMethod + "\" " +
                                               "/>"); // <== Force close tag...
        }

        /// <summary>
        /// The "-" defaults are replaced by the job's COLORDRIVE_PRODUCTINFO fields. A field that
        /// is missing or not flagged SendToColorDrive yields an empty string rather than "-", so
        /// the placeholders never reach the output of this overload.
        /// </summary>
        private static void addProductionInformation(Job job, ref StringBuilder xmlSb) {
            string lot = "-";
            string runLength = "-";
            string itemsPerMeter = "-";
            string totalRollsOrSheets = "-";
            string printMethod = "-";

            Field field = job.FindFieldByNameAndType(ColorDrive.PROD_KEY_LOT, JobFieldType.COLORDRIVE_PRODUCTINFO);
            lot = (field != null && field.FieldType.SendToColorDrive) ? field.Value : string.Empty;
            field = job.FindFieldByNameAndType(ColorDrive.PROD_KEY_RUNLENGTH, JobFieldType.COLORDRIVE_PRODUCTINFO);
            runLength = (field != null && field.FieldType.SendToColorDrive) ? field.Value : string.Empty;
            field = job.FindFieldByNameAndType(ColorDrive.PROD_KEY_ITEMSPERMETER, JobFieldType.COLORDRIVE_PRODUCTINFO);
            itemsPerMeter = (field != null && field.FieldType.SendToColorDrive) ? field.Value : string.Empty;
            field = job.FindFieldByNameAndType(ColorDrive.PROD_KEY_TOTALROLLSORSHEETS, JobFieldType.COLORDRIVE_PRODUCTINFO);
            totalRollsOrSheets = (field != null && field.FieldType.SendToColorDrive) ? field.Value : string.Empty;
            field = job.FindFieldByNameAndType(ColorDrive.PROD_KEY_PRINTMETHOD, JobFieldType.COLORDRIVE_PRODUCTINFO);
            printMethod = (field != null && field.FieldType.SendToColorDrive) ? field.Value : string.Empty;

            xmlSb.AppendLine("<ProductionInformation " + ColorDrive.PROD_KEY_LOT + "=\"" + xmlEscape(lot) + "\" " +
                                                       ColorDrive.PROD_KEY_RUNLENGTH + "=\"" + xmlEscape(runLength) + "\" " +
                                                       ColorDrive.PROD_KEY_ITEMSPERMETER + "=\"" + xmlEscape(itemsPerMeter) + "\" " +
                                                       ColorDrive.PROD_KEY_TOTALROLLSORSHEETS + "=\"" + xmlEscape(totalRollsOrSheets) + "\" " +
                                                       ColorDrive.PROD_KEY_PRINTMETHOD + "=\"" + xmlEscape(printMethod) + "\" " +
                                               "/>"); // <== Force close tag...
        }

        /// <summary>
        /// Stamps PrintedOn, MeasuredOn and ReceivedOn with the local time in the sortable "s"
        /// pattern (yyyy-MM-ddTHH:mm:ss) and fills sheet, panel and roll with "-". The device model
        /// is always Unknown.
        /// </summary>
        private static void addMeasurementInformation(ref StringBuilder xmlSb, bool isScan = false) {
            string sheet = "-";
            string panel = "-";
            string roll = "-";
            string now = string.Format("{0:s}", DateTime.Now);
            string measuredOn = now;
            string receivedOn = now;

            // The scan variant writes a RollOrSheet attribute and no MEAS_KEY_SHEET or
            // MEAS_KEY_ROLL attribute. This is the shape that initScanColorDriveData stores, and
            // SetMeasurementInfoInScan's Roll/RollOrSheet swap depends on it.
            if (isScan) {
                // Scan objects unfortuantely use different key names...
                xmlSb.AppendLine("<MeasurementInformation " + ColorDrive.MEAS_KEY_PRINTEDON + "=\"" + now + "\" " +
                                       ColorDrive.MEAS_KEY_MEASUREDON + "=\"" + measuredOn + "\" " +
                                      ColorDrive.MEAS_KEY_RECEIVEDON + "=\"" + receivedOn + "\" " +
                                        ColorDrive.MEAS_KEY_PANEL + "=\"" + panel + "\" " +
                                          "RollOrSheet=\"" + roll + "\"" + ">");
            } else {
                xmlSb.AppendLine("<MeasurementInformation " + ColorDrive.MEAS_KEY_PRINTEDON + "=\"" + now + "\" " +
                                       ColorDrive.MEAS_KEY_MEASUREDON + "=\"" + measuredOn + "\" " +
                                      ColorDrive.MEAS_KEY_RECEIVEDON + "=\"" + receivedOn + "\" " +
                                          ColorDrive.MEAS_KEY_SHEET + "=\"" + sheet + "\" " +
                                          ColorDrive.MEAS_KEY_PANEL + "=\"" + panel + "\" " +
                                           ColorDrive.MEAS_KEY_ROLL + "=\"" + roll + "\"" + ">");
            }

            string deviceModel = "Unknown";
            xmlSb.AppendLine("<MeasurementDevice Model=\"" + deviceModel + "\"/>");
            xmlSb.AppendLine("</MeasurementInformation>");
        }

        /// <summary>
        /// Takes its values from the chosen scan's blob through MeasurementInfoFromScan, which has
        /// already turned "-" into empty strings. job.Scans[scanIndex] is indexed directly, so
        /// scanIndex must be a valid index into the job's scans.
        /// </summary>
        private static void addMeasurementInformation(Job job, int scanIndex, ref StringBuilder xmlSb) {
            string sheet = "-";
            string panel = "-";
            string roll = "-";
            string now = string.Format("{0:s}", DateTime.Now);
            string measuredOn = now;
            string receivedOn = now;

            Dictionary<string, string> measInfo = MeasurementInfoFromScan(job.Scans[scanIndex]);
            // When a key is absent, TryGetValue sets its out argument to null, so the "-" and
            // current-time defaults above are discarded; xmlEscape then writes those nulls as
            // empty attributes. For a scan blob with no MeasurementInformation element, every
            // attribute, including the three dates, is sent empty.
            measInfo.TryGetValue(ColorDrive.MEAS_KEY_SHEET, out sheet);
            measInfo.TryGetValue(ColorDrive.MEAS_KEY_PANEL, out panel);
            // A stored RollOrSheet value wins. MEAS_KEY_ROLL is read only when RollOrSheet is
            // absent, so both spellings found in scan blobs feed the same roll value.
            if (!measInfo.TryGetValue("RollOrSheet", out roll)) {
                measInfo.TryGetValue(ColorDrive.MEAS_KEY_ROLL, out roll);
            }
            measInfo.TryGetValue(ColorDrive.MEAS_KEY_PRINTEDON, out now);
            measInfo.TryGetValue(ColorDrive.MEAS_KEY_MEASUREDON, out measuredOn);
            measInfo.TryGetValue(ColorDrive.MEAS_KEY_RECEIVEDON, out receivedOn);

            // The roll value is written twice, under MEAS_KEY_ROLL and under RollOrSheet, so the
            // request carries both names with the same value.
            xmlSb.AppendLine("<MeasurementInformation " + ColorDrive.MEAS_KEY_PRINTEDON + "=\"" + xmlEscape(now) + "\" " +
                                   ColorDrive.MEAS_KEY_MEASUREDON + "=\"" + xmlEscape(measuredOn) + "\" " +
                                  ColorDrive.MEAS_KEY_RECEIVEDON + "=\"" + xmlEscape(receivedOn) + "\" " +
                                      ColorDrive.MEAS_KEY_SHEET + "=\"" + xmlEscape(sheet) + "\" " +
                                      ColorDrive.MEAS_KEY_PANEL + "=\"" + xmlEscape(panel) + "\" " +
                                       ColorDrive.MEAS_KEY_ROLL + "=\"" + xmlEscape(roll) + "\" " +
                                      "RollOrSheet" + " = \"" + xmlEscape(roll) + "\"" + ">");

            // The model is a fixed Unknown; the MeasurementDevice entry that
            // MeasurementInfoFromScan returns is not used here.
            string deviceModel = "Unknown";
            xmlSb.AppendLine("<MeasurementDevice Model=\"" + deviceModel + "\"/>");
            xmlSb.AppendLine("</MeasurementInformation>");
        }

        /// <summary>
        /// Writes one Entry for each job custom field whose type is CUSTOM and flagged
        /// SendToColorDrive, in the order GetAllFields returns them. Every entry is typed String,
        /// and an empty Custom element is still written when no field qualifies.
        /// </summary>
        private static void addCustomInformation(Job job, ref StringBuilder xmlSb) {
            xmlSb.AppendLine("<Custom>");

            foreach (Field field in job.JobCustomFieldData.GetAllFields()) {
                if (field.FieldType.SendToColorDrive && field.FieldType.JobFieldType == JobFieldType.CUSTOM) {
                    xmlSb.AppendLine("<Entry Key=\"" + xmlEscape(field.FieldType.Name) + "\" " +
                                          "Type=\"" + "String" +
                                                "\" Value=\"" + xmlEscape(field.Value) + "\"" + "/>");
                }
            }

            xmlSb.AppendLine("</Custom>");
        }

        /// <summary>
        /// Copies Id and Name from the first ScoringSet element of the job's stored T1 response. A
        /// missing element or attribute leaves that value empty, and a response that fails to load
        /// is swallowed by the catch, so a ScoringSet element with empty attributes is still
        /// written.
        /// </summary>
        private static void addScoringSet(Job job, ref StringBuilder xmlSb) {
            string sId = "";
            string sName = "";
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(job.ColorDriveXmlT1Response);
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("ScoringSet");
                if (nodeList.Count > 0) {
                    XmlNode attrib = nodeList[0].Attributes.GetNamedItem("Id");
                    if (attrib != null)
                        sId = attrib.InnerText;
                    attrib = nodeList[0].Attributes.GetNamedItem("Name");
                    if (attrib != null)
                        sName = attrib.InnerText;
                }
            } catch (Exception) { }

            xmlSb.AppendLine("<ScoringSet Id=\"" + xmlEscape(sId) + "\" Name=\"" + xmlEscape(sName) + "\" />");
        }
        #endregion

        // ============================================================
        #region Conditions
        // ============================================================
        private static string createSessionId() {
            // Builds a session number by taking a new GUID in its 36-character hyphenated form and
            // dropping the four hyphens. This leaves 32 hexadecimal characters:
            // aaaaaaaa-bbbb-cccc-dddd-eeeeeeeeeeee becomes aaaaaaaabbbbccccddddeeeeeeeeeeee.
            string uuid = System.Guid.NewGuid().ToString();
            string sessionId = string.Empty;
            for (int i = 0; i < uuid.Length; ++i) {
                if (uuid[i] != '-')
                    sessionId += uuid[i];
            }
            return sessionId;
        }

        /// <summary>
        /// Writes the Transaction block that ties a request to a session. Identifier carries the
        /// call kind the caller passes (T1, T2a, T2b or T2c in this class), UniqueSessionNumber the
        /// session number, and MeasurementId the scan index as text, or "0" when no scan is
        /// involved.
        /// </summary>
        private static void addTransactionId(ref StringBuilder xmlSb, string transactionId,
                                             string sessionNum, string measurementId) {
            string type = "Request"; // <== This is always request regardless of T1, T2a, etc.
            string source = SOURCE_NAME;

            xmlSb.AppendLine("<Transaction>");
            xmlSb.AppendLine("<TransactionInfo Type=\"" + type + "\" Identifier=\"" + xmlEscape(transactionId) + "\" " +
                          "Source=\"" + source + "\" " +
                          "UniqueSessionNumber=\"" + xmlEscape(sessionNum) + "\" " +
                          "MeasurementId=\"" + xmlEscape(measurementId) + "\"" +
                          "/>");
            xmlSb.AppendLine("</Transaction>");
        }

        // Return string is MeasurementConditionId...
        private static void addMeasurementConditions(Job job, ref StringBuilder xmlSb, out string measCondId) {
            xmlSb.AppendLine("<MeasurementConditions>");

            string id = "MeasurementCondition." + createId().ToString();
            string observer = job.GetObserver().ToString();
            string iluminant = job.GetIlluminant().ToString();
            string densType = job.DensityFilter.ToString();
            string measCond = job.GetMeasurementCondition().ToString();
            string specFlt = string.Empty;
            string densFlt = string.Empty; // string.Empty is better than "NONE"
            xmlSb.AppendLine("<MeasurementCondition Id=\"" + id + "\" " +
                                  ColorDrive.MC_KEY_OBSERVER + "=\"" + observer + "\" " +
                                  ColorDrive.MC_KEY_ILLUMINANT + "=\"" + iluminant + "\" " +
                                  ColorDrive.MC_KEY_DENSITYTYPE + "=\"" + densType + "\" " +
                                  ColorDrive.MC_KEY_MEASUREMENTCONDITION + "=\"" + measCond + "\" " +
                                  ColorDrive.MC_KEY_SPECTRALPOLFILTER + "=\"" + specFlt + "\" " +
                                  ColorDrive.MC_KEY_DENSITYPOLFILTER + "=\"" + densFlt + "\"" +
                      "/>");

            xmlSb.AppendLine("</MeasurementConditions>");

            measCondId = id;
        }

        /// <summary>
        /// Draws a random positive id: the first four bytes of a new GUID are read as an Int32 and
        /// divided by 1000 with truncation. Results lie between 1 and 2147483; a raw value of
        /// 123456789 gives 123456, while any negative raw value, or one between -999 and 999 that
        /// divides to 0, causes another draw.
        /// </summary>
        private static int createId() {
            bool bValidId = false;
            int id = 0;
            // The loop exits only through the break, so it repeats until a draw produces a
            // positive id.
            while (!bValidId) {
                byte[] guidBytes = Guid.NewGuid().ToByteArray();
                id = BitConverter.ToInt32(guidBytes, 0) / 1000;
                if (id > 0) {
                    break;
                }
            }
            return id;
        }

        /// <summary>
        /// Combines the running reference counter with a random id, so ids are distinct within one
        /// request and differ between requests. Count 3 with createId() returning 500000 gives
        /// Reference.3.500003; because createId() is at most 2147483, the sum stays far below
        /// int.MaxValue.
        /// </summary>
        private static string createReferenceId(int count) {
            int id = createId();
            string refId = "Reference." + count.ToString() + "." + (id + count).ToString();
            return refId;
        }
        #endregion

        // ============================================================
        #region References and Substarte
        // ============================================================
        private static void addReferences(Job job, ref StringBuilder xmlSb, string measConditionId,
                                          out string paperName, out string paperRefId) {
            // Writes one Reference per standard in a fixed order: solids, tint (dot gain) patches,
            // overprints, gray balance, then substrate. One counter numbers them all, and each is
            // recorded in s_refColors so the sample writers can emit matching Sample elements.
            // paperName and paperRefId stay empty unless the job has a substrate standard, and in
            // that case addSubstrates writes nothing.
            paperName = string.Empty;
            paperRefId = string.Empty;
            xmlSb.AppendLine("<References>");

            // Channel numbers of the cyan, magenta and yellow solids. Each stays -1 when the job
            // has no such solid; the overprint references combine these numbers later.
            int cyanIdx = -1, magentaIdx = -1, yellowIdx = -1;
            int refCount = 0;
            // Replacing the list here discards the references of any earlier request before new
            // ones are collected.
            s_refColors = new List<ReferenceColor>();

        #region Solids
            // ---------- Solids ----------
            ColorObject[] allSolidStds = job.FindSolidStandards();
            // Solids are numbered 0, 1, 2, ... in the order FindSolidStandards returns them, and
            // that number is written as the Channel attribute.
            int channel = 0;
            foreach (ColorObject stdObj in allSolidStds) {
                double[] labValues = stdObj.GetLab();
                double density = stdObj.GetDensity(job.DensityFilter);
                // refCount++ passes the current count and then advances it. The first reference of
                // a request is therefore Reference.0.<id>, and the counter runs on across all five
                // groups.
                var refId = createReferenceId(refCount++);
                string name = stdObj.Name;
                string tintPercent = "100"; // <== Using '100 %' here causes a problem for CD.
                string sampleType = "Solid";
                // Lab and density are rounded to two decimals. A solid is always written with Tint
                // 100 and Type Solid, with Filter and Band set to unknown.
                xmlSb.Append("<Reference Id=\"" + refId + "\" Name=\"" + xmlEscape(name) + "\" " +
                         "MeasurementConditionId=\"" + measConditionId + "\" " +
                         "Tint=\"" + tintPercent + "\" " +
                         "Type=\"" + sampleType + "\" " +
                         "L=\"" + Math.Round(labValues[0], 2) + "\" " +
                         "a=\"" + Math.Round(labValues[1], 2) + "\" " +
                         "b=\"" + Math.Round(labValues[2], 2) + "\" " +
                         "Density=\"" + Math.Round(density, 2) + "\" " +
                         "Channel=\"" + "" + channel + "\" " +
                         "Filter=\"" + "unknown" + "\" " +
                         "Band=\"" + "unknown" + "\"" +
                         "/>");

                // Remembers which channel each process primary landed on; with solids ordered
                // cyan, magenta, yellow, black, these become 0, 1 and 2.
                if (stdObj.GetColorType() == ColorCMYKPlusN.ColorType.C) cyanIdx = channel;
                else if (stdObj.GetColorType() == ColorCMYKPlusN.ColorType.M) magentaIdx = channel;
                else if (stdObj.GetColorType() == ColorCMYKPlusN.ColorType.Y) yellowIdx = channel;

                // For the registration and visiual families:
                //  -- The reference and sample ids need to be the same...
                //  -- We need to keep the intially generated reference ids in hand
                //  -- we need to keep the name, tint and type with them to attach the scoring to at 
                //     a later time...
                channel++;
                s_refColors.Add(new ReferenceColor(refId, name, tintPercent, sampleType, stdObj));
            }
        #endregion

        #region DotGain
            // ---------- DotGain ----------
            channel = 0;
            // The channel counter restarts at 0 and advances once per solid, in the same solid
            // order. Each tint therefore gets the same channel number as the solid it belongs to.
            foreach (ColorObject stdObj in allSolidStds) {
                ColorTVI tvi = stdObj.GetTVI();
                ColorObject[] dotGainObjects = job.FindTintColors(stdObj);
                foreach (ColorObject dotGainObj in dotGainObjects) {
                    double dotPercent = dotGainObj.GetDotPercent();
                    var refId = createReferenceId(refCount++);
                    string name = stdObj.Name;
                    // Tint is the dot percent rounded to a whole number, so 49.6 is written as 50.
                    // When the solid has a TVI curve, DotValue is the nominal percent plus the
                    // curve's TVI at that percent, rounded to two places (50 + 13.456 gives
                    // 63.46); without a curve DotValue is empty. Lab and density are left empty
                    // for these references.
                    string tintPercent = Math.Round(dotPercent, 0).ToString();
                    string sampleType = "DotgainOnly";
                    string dotValue = string.Empty;
                    if (tvi != null) {
                        double dotGain = tvi.FindTVIForDotPercent(dotPercent);
                        dotValue = Math.Round(dotPercent + dotGain, 2).ToString();
                    }
                    xmlSb.Append("<Reference Id=\"" + refId + "\" Name=\"" + xmlEscape(name) + "\" " +
                             "MeasurementConditionId=\"" + measConditionId + "\" " +
                             "Tint=\"" + tintPercent + "\" " +
                             "Type=\"" + sampleType + "\" " + // <== "DotgainOnly", "DotgainROC", "RingingOnly", "RingingROC"
                             "L=\"" + "" + "\" " +
                             "a=\"" + "" + "\" " +
                             "b=\"" + "" + "\" " +
                             "Density=\"" + "" + "\" " +
                             "Channel=\"" + "" + channel + "\" " +
                             "Filter=\"" + "unknown" + "\" " +
                             "Band=\"" + "unknown" + "\" " +
                             "DotValue=\"" + dotValue + "\"" + // <== required for dotgain and ringing
                             "/>");

                    // For the registration, overprint, black, etc families:
                    //  -- the reference and sample ids do not need to be the same...
                    //  -- We need to keep the intially generated reference ids in hand
                    //  -- we need to keep the name, tint and type with them to attach the scoring to at 
                    //     a later time...
                    s_refColors.Add(new ReferenceColor(refId, name, tintPercent, sampleType, dotGainObj));
                }
                channel++;
            }
        #endregion

        #region Overprint
            // ---------- Overprints ----------
            ColorObject[] allOvrPrntStds = job.FindOverprintStandards();
            // An overprint's Channel joins two solid channel numbers with a plus sign. With cyan
            // 0, magenta 1 and yellow 2, a CY overprint is written as 0+2; a primary absent from
            // the solids shows up as -1, for example -1+2.
            foreach (ColorObject o in allOvrPrntStds) {
                double[] labValues = o.GetLab();
                var refId = createReferenceId(refCount++);
                string name = string.Empty;
                string channelCombo = string.Empty;
                string tintPercent = "100";
                string measType = "Overprint";
                // Blue and green are written as cyan+magenta and cyan+yellow; red and any other
                // overprint type as magenta+yellow, so an unrecognised type lands in the last pair.
                if (o.GetColorType() == ColorCMYKPlusN.ColorType.CM) {
                    name = "CM100";
                    channelCombo = cyanIdx.ToString() + "+" + magentaIdx.ToString();
                } else if (o.GetColorType() == ColorCMYKPlusN.ColorType.CY) {
                    name = "CY100";
                    channelCombo = cyanIdx.ToString() + "+" + yellowIdx.ToString();
                } else {
                    name = "MY100";
                    channelCombo = magentaIdx.ToString() + "+" + yellowIdx.ToString();
                }
                // Overprints are sent under the fixed names chosen above rather than the
                // standard's own name, with an empty Density.
                xmlSb.Append("<Reference Id=\"" + refId + "\" Name=\"" + name + "\" " +
                         "MeasurementConditionId=\"" + measConditionId + "\" " +
                         "Tint=\"" + tintPercent + "\" " +
                         "Type=\"" + measType + "\" " +
                         "L=\"" + Math.Round(labValues[0], 2) + "\" " +
                         "a=\"" + Math.Round(labValues[1], 2) + "\" " +
                         "b=\"" + Math.Round(labValues[2], 2) + "\" " +
                         "Density=\"" + "" + "\" " +
                         "Channel=\"" + channelCombo + "\" " +
                         "Filter=\"" + "unknown" + "\" " +
                         "Band=\"" + "unknown" + "\"" +
                         "/>");

                // For the registration and visiual families:
                //  -- The reference and sample ids need to be the same...
                //  -- We need to keep the intially generated reference ids in hand
                //  -- we need to keep the name, tint and type with them to attach the scoring to at 
                //     a later time...
                s_refColors.Add(new ReferenceColor(refId, name, tintPercent, measType, o));
            }
        #endregion

        #region Gray Balance
            // ---------- GrayBalance ----------
            ColorObject[] allGrayBalStds = job.FindGrayBalanceStandards();
            // Maps the four gray-balance colour types to the Type values GrayBalance,
            // BalanceHighlight, BalanceMidTone and BalanceShadow. A standard of any other type is
            // still written and recorded, but with an empty Name and an empty Type.
            foreach (ColorObject o in allGrayBalStds) {
                double[] labValues = o.GetLab();
                var refId = createReferenceId(refCount++);
                string name = string.Empty;
                string measType = string.Empty;
                string tintPercent = "100";
                if (o.GetColorType() == ColorCMYKPlusN.ColorType.CMY) {
                    name = o.Name;
                    measType = "GrayBalance";
                } else if (o.GetColorType() == ColorCMYKPlusN.ColorType.CMY25) {
                    name = o.Name;
                    measType = "BalanceHighlight";
                } else if (o.GetColorType() == ColorCMYKPlusN.ColorType.CMY50) {
                    name = o.Name;
                    measType = "BalanceMidTone";
                } else if (o.GetColorType() == ColorCMYKPlusN.ColorType.CMY75) {
                    name = o.Name;
                    measType = "BalanceShadow";
                }
                xmlSb.Append("<Reference Id=\"" + refId + "\" Name=\"" + xmlEscape(name) + "\" " +
                         "MeasurementConditionId=\"" + measConditionId + "\" " +
                         "Tint=\"" + tintPercent + "\" " +
                         "Type=\"" + measType + "\" " +
                         "L=\"" + Math.Round(labValues[0], 2) + "\" " +
                         "a=\"" + Math.Round(labValues[1], 2) + "\" " +
                         "b=\"" + Math.Round(labValues[2], 2) + "\" " +
                         "Density=\"" + "" + "\" " +
                         "Channel=\"" + "" + "\" " + // <== Not quite sure what to put here
                         "Filter=\"" + "unknown" + "\" " +
                         "Band=\"" + "unknown" + "\"" +
                         "/>");

                // For the registration and visiual families:
                //  -- The reference and sample ids need to be the same...
                //  -- We need to keep the intially generated reference ids in hand
                //  -- we need to keep the name, tint and type with them to attach the scoring to at 
                //     a later time...
                s_refColors.Add(new ReferenceColor(refId, name, tintPercent, measType, o));
            }
        #endregion

        #region Substrate
            // ---------- Substrate ----------
            ColorObject paperObj = job.FindStandardForSubstrate();
            // Only the single standard returned by FindStandardForSubstrate becomes a Paperwhite
            // reference with Tint 100. Its id and name are handed back so that the Substrates
            // block and the opacity sample can point to it.
            if (paperObj != null) {
                double[] paperLabValues = paperObj.GetLab();
                var refId = createReferenceId(refCount++);
                string name = paperObj.Name;
                string measType = "Paperwhite";
                string substPercent = "100";

                xmlSb.Append("<Reference Id=\"" + refId + "\" Name=\"" + xmlEscape(name) + "\" " +
                             "MeasurementConditionId=\"" + measConditionId + "\" " +
                             "Tint=\"" + substPercent + "\"" +
                             " Type=\"" + measType + "\" " +
                             "L=\"" + Math.Round(paperLabValues[0], 2) + "\" " +
                             "a=\"" + Math.Round(paperLabValues[1], 2) + "\" " +
                             "b=\"" + Math.Round(paperLabValues[2], 2) + "\" " +
                             "Density=\"" + "" + "\" " +
                             "Channel=\"" + "" + "\" " + // <== Not sure what to put here...
                             "Filter=\"" + "unknown" + "\" " +
                             "Band=\"" + "unknown" + "\"" +
                             "/>");

                // Keep this around to write out where it's required in the XML...
                paperName = name;
                paperRefId = refId;

                // Also keep it in the reference colors so we process them with the families...
                s_refColors.Add(new ReferenceColor(refId, name, substPercent, measType, paperObj));
            }
        #endregion

            xmlSb.AppendLine("</References>");
        }

        /// <summary>
        /// Writes a Substrates block only when addReferences found a substrate with a non-empty
        /// name. The Substrate gets its own random id and points to the paper reference through
        /// ReferenceId; without a substrate the request has no Substrates element at all.
        /// </summary>
        private static void addSubstrates(Job job, ref StringBuilder xmlSb, string paperName, string paperRefId) {
            if (paperName.Length > 0) {
                xmlSb.AppendLine("<Substrates>");
                string substId = "Substrate." + createId().ToString();
                xmlSb.Append("<Substrate Id=\"" + substId + "\" " +
                             "Name=\"" + xmlEscape(paperName) + "\" " +
                             "ReferenceId=\"" + paperRefId + "\" " +
                             "Side=\"" + "" + "\" " +  // <== Not sure what to put here.
                             "/>");
                xmlSb.AppendLine("</Substrates>");
            }
        }
        #endregion

        // ============================================================
        #region Samples
        // ============================================================
        private static void addOpacity(Job job, int scanIndex, ref StringBuilder xmlSb, string referenceId) {
            // Writes nothing when the index is outside the job's scans or when the scan blob holds
            // no readable opacity, which OpacityFromScan signals with -1. Otherwise it writes one
            // Sample tied to the paper reference, with the value at two decimals; 0.8765 becomes
            // 0.88.
            if (scanIndex < 0 || scanIndex >= job.ScanCount) return;

            double op = OpacityFromScan(job.Scans[scanIndex]);
            if (op == -1) return;

            xmlSb.AppendLine("<Opacity>");
            xmlSb.Append("<Sample ReferenceId=\"" + referenceId + "\" " +
                          "Low=\"" + "" + "\" " +
                          "High=\"" + "" + "\" " +
                          "Value=\"" + op.ToString("F2") + "\" " +
                          "Type=\"" + "Spectrophotometer" + "\"" + "/>");
            xmlSb.AppendLine("</Opacity>");
        }

        /// <summary>
        /// Always writes an opacity sample of 0.00 against the given paper reference, for requests
        /// that have no measured scan. When there is no substrate, the ReferenceId is empty.
        /// </summary>
        private static void addBlankOpacity(Job job, ref StringBuilder xmlSb, string referenceId) {
            xmlSb.AppendLine("<Opacity>");
            xmlSb.Append("<Sample ReferenceId=\"" + referenceId + "\" " +
                          "Low=\"" + "" + "\" " +
                          "High=\"" + "" + "\" " +
                          "Value=\"" + "0.00" + "\" " +
                          "Type=\"" + "Spectrophotometer" + "\"" + "/>");
            xmlSb.AppendLine("</Opacity>");
        }

        /// <summary>
        /// Walks s_refColors in the order addReferences filled it and writes a Sample for each
        /// reference whose standard has a measured colour in the given scan. Unmeasured references
        /// are skipped, and sampleCount grows only for written samples, so ids stay consecutive
        /// (Sample.0, Sample.1, ...) even when some references have no measurement.
        /// </summary>
        private static void addSamples(Job job, int scanIndex, ref StringBuilder xmlSb, string measConditionId) {
            xmlSb.AppendLine("<Samples>");
            int sampleCount = 0;

            foreach (ReferenceColor refObj in s_refColors) {
                ColorObject measObj = job.FindMeasuredColorForStandard(refObj.obj,
                                                                scanIndex, (List<int>)null);
                if (measObj != null) {
                    double[] labVals = measObj.GetLab();
                    double density = measObj.GetDensity(job.DensityFilter);
                    double[] spectralDict = measObj.GetRef31();
                    double deltaE = 0.0;
                    double dotVal = 0.0;
                    // Tints get a dot area instead of a delta E. The 100 % solid of the same
                    // colour type and its measurement are looked up, and the densities of the
                    // solid and the tint are taken relative to the measured substrate, using the
                    // spot or process density filter. Solid 1.50, tint 0.70 and paper 0.10 pass
                    // 1.40 and 0.60 to ColorLib.DotArea; DeltaE stays 0 for tints.
                    if (refObj.obj.IsTint) {
                        ColorObject solStdObj = job.FindStandardByColorTypeAndDotPercent(refObj.obj.GetColorType(), 100.0);
                        ColorObject solMeasObj = job.FindMeasuredColorForStandard(solStdObj, scanIndex, (List<int>)null);
                        FilterType flt = solStdObj.IsSpot() ? job.SpotDensityFilter : job.DensityFilter;
                        ColorObject substMeasObj = job.FindMeasuredColorForSubstrate(scanIndex, flt, (List<int>)null);
                        var solDens = solMeasObj.GetDensity(flt);
                        var tntDens = measObj.GetDensity(flt);
                        var substDens = substMeasObj.GetDensity(flt);
                        dotVal = ColorLib.DotArea(solDens - substDens, tntDens - substDens);
                    } else {
                        // Non-tints get a delta E between the reference Lab and the measured Lab.
                        // The process formula and factors apply unless the standard is a spot
                        // colour or a gray-balance patch, which use their own settings; spot is
                        // checked first.
                        double[] refLabVals = refObj.obj.GetLab();
                        DeltaEFormulaType deFmt = job.GetProcessDeltaEFormula();
                        double[] deFactors = job.GetProcessDeltaEFormulaLCHFactors(DeltaEFormulaType.CMC);
                        if (refObj.obj.IsSpot()) {
                            deFmt = job.GetSpotDeltaEFormula();
                            deFactors = job.GetSpotDeltaEFormulaLCHFactors(DeltaEFormulaType.CMC);
                        } else if (refObj.obj.IsGrayBalance) {
                            deFmt = job.GetG7DeltaEFormula();
                            deFactors = job.GetG7DeltaEFormulaLCHFactors(DeltaEFormulaType.CMC);
                        }
                        deltaE = ColorLib.DeltaE(refLabVals, labVals, deFmt, deFactors);
                    }

                    // The sample repeats the reference's id, name, tint and type from s_refColors,
                    // so each Sample pairs with exactly one Reference.
                    var sampleId = "Sample." + sampleCount.ToString();
                    xmlSb.Append("<Sample Id=\"" + sampleId + "\" " +
                                 "ReferenceId=\"" + refObj.id + "\" " +
                                     "Name=\"" + xmlEscape(refObj.name) + "\" " +
                                     "MeasurementConditionId=\"" + measConditionId + "\" " +
                                     "Tint=\"" + refObj.tint + "\" " +
                                     "Type=\"" + refObj.type + "\" " +
                                     "L=\"" + Math.Round(labVals[0], 2) + "\" " +
                                     "a=\"" + Math.Round(labVals[1], 2) + "\" " +
                                     "b=\"" + Math.Round(labVals[2], 2) + "\" " +
                                     "Density=\"" + Math.Round(density, 2) + "\" " +
                                     "DeltaE=\"" + Math.Round(deltaE, 2) + "\""
                                 );
                    // A dot value of exactly 0 is treated as absent, so non-tint samples, and
                    // tints whose computed area is 0, carry no DotValue attribute.
                    if (dotVal != 0.0) {
                        xmlSb.Append(" DotValue=\"" + Math.Round(dotVal, 2) + "\"");
                    }
                    // When the measurement has spectral data, every value is rounded to four
                    // decimals and the values are joined by single spaces, so {0.123456, 0.5}
                    // gives "0.1235 0.5". The range is always declared as 400 to 700, whatever the
                    // array length.
                    if (spectralDict != null) {
                        xmlSb.Append(" SpectrumStart=\"400.00\" SpectrumEnd=\"700.00\"");
                        string spectrumStr = string.Empty;
                        foreach (var d in spectralDict) {
                            spectrumStr += Math.Round(d, 4);
                            spectrumStr += " ";
                        }
                        // Trim drops the space appended after the last value.
                        spectrumStr = spectrumStr.Trim();
                        xmlSb.Append(" Spectrum=\"" + spectrumStr + "\"");
                        xmlSb.Append(" CalOrigin=\"" + "" + "\"");
                    }
                    xmlSb.AppendLine("/>");
                    ++sampleCount;
                }
            }
            xmlSb.AppendLine("</Samples>");
        }
  
        /// <summary>
        /// Writes a Sample for every entry of s_refColors, using the reference standard itself as
        /// the measurement; this serves T2a requests built without a scan. Lab and density
        /// therefore equal the reference and DeltaE is always 0. Every entry with a standard gets a
        /// sample, so sample numbering follows reference order one to one.
        /// </summary>
        private static void addSamplesFromReferences(Job job, ref StringBuilder xmlSb, string measConditionId) {
            xmlSb.AppendLine("<Samples>"); 
            int sampleCount = 0;

            foreach (ReferenceColor refObj in s_refColors) {
                ColorObject measObj = refObj.obj; // there's no real measured object here... Use the reference color

                if (measObj != null) {
                    double[] labVals = measObj.GetLab();
                    double density = measObj.GetDensity(job.DensityFilter);
                    double deltaE = 0.0; // there can be not delta E because it's the same color as the ref obj...
                    double dotVal = 0.0;

                    // A tint's dot value is its nominal percent plus the TVI of its own curve at
                    // that percent; 50 plus a TVI of 12 gives 62. Without a curve it is the
                    // nominal percent alone. addReferences, by contrast, takes the TVI from the
                    // solid's curve.
                    if (refObj.obj.IsTint) {
                        // Even though there's no 'solMeasObj' or 'tntMeasObj' we can still get the dotpercent and TVI
                        // the same way we could if there was...
                        dotVal = measObj.GetDotPercent();
                        ColorTVI tvi = measObj.GetTVI();
                        if (tvi != null) {
                            dotVal += tvi.FindTVIForDotPercent(dotVal);
                        }
                    }

                    var sampleId = "Sample." + sampleCount.ToString();
                    xmlSb.Append("<Sample Id=\"" + sampleId + "\" " +
                                 "ReferenceId=\"" + refObj.id + "\" " +
                                     "Name=\"" + xmlEscape(refObj.name) + "\" " +
                                     "MeasurementConditionId=\"" + measConditionId + "\" " +
                                     "Tint=\"" + refObj.tint + "\" " +
                                     "Type=\"" + refObj.type + "\" " +
                                     "L=\"" + Math.Round(labVals[0], 2) + "\" " +
                                     "a=\"" + Math.Round(labVals[1], 2) + "\" " +
                                     "b=\"" + Math.Round(labVals[2], 2) + "\" " +
                                     "Density=\"" + Math.Round(density, 2) + "\" " +
                                     "DeltaE=\"" + Math.Round(deltaE, 2) + "\""
                                 );
                    if (dotVal != 0.0) {
                        xmlSb.Append(" DotValue=\"" + Math.Round(dotVal, 2) + "\"");
                    }
                    xmlSb.AppendLine("/>");
                    ++sampleCount;
                }
            }
            xmlSb.AppendLine("</Samples>");
        }
        #endregion

        // ============================================================
        #region Data Conversion Functions
        // ============================================================

        #region public functions

        // -----------------
        // NOTE: For 'createTRequestXml' methods there is no call for MeasurementConditions
        // so there can be no references and there obviously for T1 requests we don't care
        // about it. The create*'ReferenceXml()' methods are where the references get
        // added to the xml...

        public static string CreateT1RequestXml(string brand, string printer, string location) {
            // Builds the context-only T1 request used by the validation methods. Job information
            // comes from the three strings, production and measurement data are placeholders, and
            // a fresh session number is written with measurement id 0; there is no Conditions
            // section.
            StringBuilder xmlSb = new StringBuilder();
            // The namespace and the operation element select the T1 operation; the T2 builders
            // differ in these lines only by the operation suffix.
            xmlSb.AppendLine("<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:urn=\"urn:com:schawk:pqpconnect:EPQWebService_T1\">");
            xmlSb.AppendLine("<soapenv:Header/>");
            xmlSb.AppendLine("<soapenv:Body>");
            xmlSb.AppendLine("<urn:EPQWebService_T1>");
            xmlSb.AppendLine("<QualityReport xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"" +
                                            " xsi:noNamespaceSchemaLocation=\"cds.xsd\">");
            xmlSb.AppendLine("<Comments/>"); // If we don't send this chamelean gives an error

            xmlSb.AppendLine("<Context>");

            addJobInformation(brand, printer, location, ref xmlSb);
            addProductionInformation(ref xmlSb);
            addMeasurementInformation(ref xmlSb, false);

            // This session number is dropped once the request is built; only the job-based
            // overload hands its number back to the caller.
            string sessionId = createSessionId();
            addTransactionId(ref xmlSb, "T1", sessionId, "0");
            xmlSb.AppendLine("</Context>");

            xmlSb.AppendLine("</QualityReport>");
            xmlSb.AppendLine("</urn:EPQWebService_T1>");
            xmlSb.AppendLine("</soapenv:Body>");
            xmlSb.AppendLine("</soapenv:Envelope>");

            string xmlReqStr = xmlSb.ToString();

            return xmlReqStr;
        }

        /// <summary>
        /// Builds the T1 request for a job. Job information and custom fields come from the job,
        /// production and measurement data are placeholders, and a new session number is returned
        /// through sessionId. Conditions holds the measurement condition, all references and the
        /// substrate; there is no Measured or Evaluation section. The T2 builders later read
        /// session, scoring set and families from the reply, which the job stores in
        /// ColorDriveXmlT1Response.
        /// </summary>
        public static string CreateT1RequestXml(Job job, out string sessionId) {
            // Looks at the data and puts it in XML format: Request T1
            StringBuilder xmlSb = new StringBuilder();
            xmlSb.AppendLine("<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:urn=\"urn:com:schawk:pqpconnect:EPQWebService_T1\">");
            xmlSb.AppendLine("<soapenv:Header/>");
            xmlSb.AppendLine("<soapenv:Body>");
            xmlSb.AppendLine("<urn:EPQWebService_T1>");
            xmlSb.AppendLine("<QualityReport xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"" +
                                            " xsi:noNamespaceSchemaLocation=\"cds.xsd\">");
            xmlSb.AppendLine("<Comments/>"); // If we don't send this chamelean gives an error

            xmlSb.AppendLine("<Context>");

            addJobInformation(job, ref xmlSb);
            addProductionInformation(ref xmlSb);
            addMeasurementInformation(ref xmlSb, false);
            addCustomInformation(job, ref xmlSb);

            sessionId = createSessionId();
            addTransactionId(ref xmlSb, "T1", sessionId, "0");
            xmlSb.AppendLine("</Context>");

            xmlSb.AppendLine("<Conditions>");
            string styleId = string.Empty;
            // styleId receives the measurement condition id, which addReferences stamps on every
            // reference, so the condition must be written before the references.
            addMeasurementConditions(job, ref xmlSb, out styleId);

            string paperName = string.Empty;
            string paperRefId = string.Empty;
            addReferences(job, ref xmlSb, styleId, out paperName, out paperRefId);

            addSubstrates(job, ref xmlSb, paperName, paperRefId);
            xmlSb.AppendLine("</Conditions>");

            xmlSb.AppendLine("</QualityReport>");
            xmlSb.AppendLine("</urn:EPQWebService_T1>");
            xmlSb.AppendLine("</soapenv:Body>");
            xmlSb.AppendLine("</soapenv:Envelope>");

            string xmlReqStr = xmlSb.ToString();

            return xmlReqStr;
        }

        /// <summary>
        /// Builds the T2a request for one scan. Context values come from the job fields and the
        /// scan blob, the session and scoring set from the stored T1 response, and MeasurementId is
        /// the scan index. Measured holds the scan's samples and opacity, and Evaluation carries an
        /// empty Scoring element. scanIndex must be valid for job.Scans, because the measurement
        /// information reads that scan directly.
        /// </summary>
        public static string CreateT2aRequestXml(Job job, int scanIndex) {
            StringBuilder xmlSb = new StringBuilder();
            xmlSb.AppendLine("<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:urn=\"urn:com:schawk:pqpconnect:EPQWebService_T2a\">");
            xmlSb.AppendLine("<soapenv:Header/>");
            xmlSb.AppendLine("<soapenv:Body>");
            xmlSb.AppendLine("<urn:EPQWebService_T2a>");
            xmlSb.AppendLine("<QualityReport xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"" +
                                            " xsi:noNamespaceSchemaLocation=\"cds.xsd\">");
            xmlSb.AppendLine("<Comments/>"); // If we don't send this chamelean gives an error

            xmlSb.AppendLine("<Context>");
            addJobInformation(job, ref xmlSb);
            addProductionInformation(job, ref xmlSb);
            addMeasurementInformation(job, scanIndex, ref xmlSb);
            addCustomInformation(job, ref xmlSb);
            addScoringSet(job, ref xmlSb);

            // Reuses the session number from the T1 response so the service can link this request
            // to it; the number is empty when no readable T1 response is stored.
            string sessId = sessionIdFromJob(job);
            string idVal = scanIndex.ToString();
            addTransactionId(ref xmlSb, "T2a", sessId, idVal);
            xmlSb.AppendLine("</Context>");

            xmlSb.AppendLine("<Conditions>");
            string styleId = string.Empty;
            addMeasurementConditions(job, ref xmlSb, out styleId);
            string paperName = string.Empty;
            string paperRefId = string.Empty;
            // addReferences must run before addSamples: it rebuilds s_refColors, which addSamples
            // walks, and it yields the paperRefId that addOpacity needs.
            addReferences(job, ref xmlSb, styleId, out paperName, out paperRefId);
            addSubstrates(job, ref xmlSb, paperName, paperRefId);
            xmlSb.AppendLine("</Conditions>");

            xmlSb.AppendLine("<Measured>");
            addSamples(job, scanIndex, ref xmlSb, styleId);
            addOpacity(job, scanIndex, ref xmlSb, paperRefId);
            xmlSb.AppendLine("</Measured>");

            xmlSb.AppendLine("<Evaluation>");
            xmlSb.AppendLine("<Scoring/>");
            xmlSb.AppendLine("</Evaluation>");

            xmlSb.AppendLine("</QualityReport>");
            xmlSb.AppendLine("</urn:EPQWebService_T2a>");
            xmlSb.AppendLine("</soapenv:Body>");
            xmlSb.AppendLine("</soapenv:Envelope>");

            string xmlRespStr = xmlSb.ToString();

            return xmlRespStr;
        }

        /// <summary>
        /// Variant for a job without a measured scan. Production and measurement context are
        /// placeholders, no custom fields are sent, MeasurementId is 0, the samples are copies of
        /// the references and opacity is a fixed 0.00.
        /// </summary>
        public static string CreateT2aRequestXml(Job job) {
            StringBuilder xmlSb = new StringBuilder();
            xmlSb.AppendLine("<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:urn=\"urn:com:schawk:pqpconnect:EPQWebService_T2a\">");
            xmlSb.AppendLine("<soapenv:Header/>");
            xmlSb.AppendLine("<soapenv:Body>");
            xmlSb.AppendLine("<urn:EPQWebService_T2a>");
            xmlSb.AppendLine("<QualityReport xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"" +
                                            " xsi:noNamespaceSchemaLocation=\"cds.xsd\">");
            xmlSb.AppendLine("<Comments/>"); // If we don't send this chamelean gives an error

            xmlSb.AppendLine("<Context>");
            addJobInformation(job, ref xmlSb);
            addProductionInformation(ref xmlSb);
            addMeasurementInformation(ref xmlSb, false);
            addScoringSet(job, ref xmlSb);

            string sessId = sessionIdFromJob(job);
            string idVal = "0";
            addTransactionId(ref xmlSb, "T2a", sessId, idVal);
            xmlSb.AppendLine("</Context>");

            xmlSb.AppendLine("<Conditions>");
            string styleId = string.Empty;
            addMeasurementConditions(job, ref xmlSb, out styleId);
            string paperName = string.Empty;
            string paperRefId = string.Empty;
            addReferences(job, ref xmlSb, styleId, out paperName, out paperRefId);
            addSubstrates(job, ref xmlSb, paperName, paperRefId);
            xmlSb.AppendLine("</Conditions>");

            xmlSb.AppendLine("<Measured>");
            addSamplesFromReferences(job, ref xmlSb, styleId);
            addBlankOpacity(job, ref xmlSb, paperRefId);
            xmlSb.AppendLine("</Measured>");

            xmlSb.AppendLine("<Evaluation>");
            xmlSb.AppendLine("<Scoring/>");
            xmlSb.AppendLine("</Evaluation>");

            xmlSb.AppendLine("</QualityReport>");
            xmlSb.AppendLine("</urn:EPQWebService_T2a>");
            xmlSb.AppendLine("</soapenv:Body>");
            xmlSb.AppendLine("</soapenv:Envelope>");

            string xmlRespStr = xmlSb.ToString();

            return xmlRespStr;
        }

        /// <summary>
        /// Same structure as the per-scan T2a request, except that addEvalScoring fills the
        /// Evaluation section. It writes the registration and visual scores stored in the scan
        /// blob, for the families named in the T1 response.
        /// </summary>
        public static string CreateT2bRequestXml(Job job, int scanIndex) {
            StringBuilder xmlSb = new StringBuilder();
            xmlSb.AppendLine("<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:urn=\"urn:com:schawk:pqpconnect:EPQWebService_T2b\">");
            xmlSb.AppendLine("<soapenv:Header/>");
            xmlSb.AppendLine("<soapenv:Body>");
            xmlSb.AppendLine("<urn:EPQWebService_T2b>");
            xmlSb.AppendLine("<QualityReport xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"" +
                                            " xsi:noNamespaceSchemaLocation=\"cds.xsd\">");
            xmlSb.AppendLine("<Comments/>");

            xmlSb.AppendLine("<Context>");
            addJobInformation(job, ref xmlSb);
            addProductionInformation(job, ref xmlSb);
            addMeasurementInformation(job, scanIndex, ref xmlSb);
            addCustomInformation(job, ref xmlSb);
            addScoringSet(job, ref xmlSb);

            string sessId = sessionIdFromJob(job);
            string idVal = scanIndex.ToString();
            addTransactionId(ref xmlSb, "T2b", sessId, idVal);
            xmlSb.AppendLine("</Context>");

            xmlSb.AppendLine("<Conditions>");
            string styleId = string.Empty;
            addMeasurementConditions(job, ref xmlSb, out styleId);
            string paperName = string.Empty;
            string paperRefId = string.Empty;
            addReferences(job, ref xmlSb, styleId, out paperName, out paperRefId);
            addSubstrates(job, ref xmlSb, paperName, paperRefId);
            xmlSb.AppendLine("</Conditions>");

            xmlSb.AppendLine("<Measured>");
            addSamples(job, scanIndex, ref xmlSb, styleId);
            addOpacity(job, scanIndex, ref xmlSb, paperRefId);
            xmlSb.AppendLine("</Measured>");

            xmlSb.AppendLine("<Evaluation>");
            // NOTE - This node gets filled in after the tolerences are applied and we collect the values from 
            // the initial ColorDrive response xml...
            addEvalScoring(job, scanIndex, ref xmlSb);
            xmlSb.AppendLine("</Evaluation>");

            xmlSb.AppendLine("</QualityReport>");
            xmlSb.AppendLine("</urn:EPQWebService_T2b>");
            xmlSb.AppendLine("</soapenv:Body>");
            xmlSb.AppendLine("</soapenv:Envelope>");

            string xmlReqStr = xmlSb.ToString();

            return xmlReqStr;
        }

        /// <summary>
        /// Identical to the T2b builder apart from the operation name and the T2c identifier in
        /// TransactionInfo; scanIndexIn is copied to a local and used unchanged.
        /// </summary>
        public static string CreateT2cRequestXml(Job job, int scanIndexIn) {
            StringBuilder xmlSb = new StringBuilder();
            xmlSb.AppendLine("<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:urn=\"urn:com:schawk:pqpconnect:EPQWebService_T2c\">");
            xmlSb.AppendLine("<soapenv:Header/>");
            xmlSb.AppendLine("<soapenv:Body>");
            xmlSb.AppendLine("<urn:EPQWebService_T2c>");
            xmlSb.AppendLine("<QualityReport xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"" +
                                            " xsi:noNamespaceSchemaLocation=\"cds.xsd\">");
            xmlSb.AppendLine("<Comments/>");

            xmlSb.AppendLine("<Context>");
            addJobInformation(job, ref xmlSb);

            int scanIndex = scanIndexIn;

            addProductionInformation(job, ref xmlSb);
            addMeasurementInformation(job, scanIndex, ref xmlSb);
            addCustomInformation(job, ref xmlSb);
            addScoringSet(job, ref xmlSb);

            string sessId = sessionIdFromJob(job);
            string idVal = scanIndex.ToString();
            addTransactionId(ref xmlSb, "T2c", sessId, idVal);
            xmlSb.AppendLine("</Context>");

            xmlSb.AppendLine("<Conditions>");
            string styleId = string.Empty;
            addMeasurementConditions(job, ref xmlSb, out styleId);
            string paperName = string.Empty;
            string paperRefId = string.Empty;
            addReferences(job, ref xmlSb, styleId, out paperName, out paperRefId);
            addSubstrates(job, ref xmlSb, paperName, paperRefId);
            xmlSb.AppendLine("</Conditions>");

            xmlSb.AppendLine("<Measured>");
            addSamples(job, scanIndex, ref xmlSb, styleId);
            addOpacity(job, scanIndex, ref xmlSb, paperRefId);
            xmlSb.AppendLine("</Measured>");

            xmlSb.AppendLine("<Evaluation>");
            addEvalScoring(job, scanIndex, ref xmlSb);
            xmlSb.AppendLine("</Evaluation>");

            xmlSb.AppendLine("</QualityReport>");
            xmlSb.AppendLine("</urn:EPQWebService_T2c>");
            xmlSb.AppendLine("</soapenv:Body>");
            xmlSb.AppendLine("</soapenv:Envelope>");

            string xmlReqStr = xmlSb.ToString();

            return xmlReqStr;
        }

        /// <summary>
        /// Reads every Family element of the stored T1 response and writes a score block for each
        /// one whose upper-cased name contains REG or VISUAL, with registration checked first;
        /// other families produce nothing. A parse failure ends the loop silently, and the Families
        /// and Scoring elements are closed either way.
        /// </summary>
        private static void addEvalScoring(Job job, int scanIndex, ref StringBuilder xmlSb) {
            xmlSb.AppendLine("<Scoring>");
            xmlSb.AppendLine("<Families>");

            try {
                XmlDocument xmlDoc = new XmlDocument();
                // Load the 'initial' ColorDrive T1 response and look for the "Family" element
                // We write those XML values back to the 'current' T2B request..
                xmlDoc.LoadXml(job.ColorDriveXmlT1Response);
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Family");
                foreach (XmlNode n in nodeList) {
                    XmlNode attrib = n.Attributes.GetNamedItem("Name");
                    if (attrib != null) {
                        if (attrib.InnerText.ToUpper().Contains("REG")) {
                            addRegistrationScore(job, scanIndex, ref xmlSb);
                        } else if (attrib.InnerText.ToUpper().Contains("VISUAL")) {
                            addVisualScore(job, scanIndex, ref xmlSb);
                        }
                    }
                }
            } catch (Exception) { }

            xmlSb.AppendLine("</Families>");
            xmlSb.AppendLine("</Scoring>");
        }

        /// <summary>
        /// Finds the first job family whose name contains REG, after the validity filter and sort
        /// in FamiliesFromJob, and copies each stored sample's Id, PatchName and Score from the
        /// scan blob. Nothing is written when the job has no such family, and a family with no
        /// stored samples gets an empty Samples element.
        /// </summary>
        private static void addRegistrationScore(Job job, int scanIndex, ref StringBuilder xmlSb) {
            // Assumes this is a registration family...
            ColorDriveFamily fam = RegFamilyFromJob(job);
            if (fam == null) return;

            // job.Scans[scanIndex] is indexed directly, so the index must be valid for the job's
            // scans.
            ColorDriveScore[] scores = SampleScoresFromScan(fam.id, job.Scans[scanIndex]);

            xmlSb.AppendLine("<Family Id=\"" + xmlEscape(fam.id) + "\" Name=\"" + xmlEscape(fam.name) + "\">");
            xmlSb.AppendLine("<Samples>");
            foreach (ColorDriveScore s in scores) {
                xmlSb.AppendLine("<Sample Id=\"" + xmlEscape(s.id) +
                                "\" PatchName=\"" + xmlEscape(s.name) +
                                "\" Score=\"" + xmlEscape(s.score) + "\"/>");
            }
            xmlSb.AppendLine("</Samples>");
            xmlSb.AppendLine("</Family>");
        }

        /// <summary>
        /// Writes the visual family with its overall score and the defect types from the scan blob.
        /// FamilyScoreFromScan returns an object rather than null even when the family is not
        /// stored, so the family is then still written with that object's default score.
        /// </summary>
        private static void addVisualScore(Job job, int scanIndex, ref StringBuilder xmlSb) {
            // Assumes this is the visual family...
            ColorDriveFamily fam = VisualFamilyFromJob(job);
            if (fam == null) return;

            ColorDriveScore famScore = FamilyScoreFromScan(fam.id, job.Scans[scanIndex]);
            if (famScore == null) return;
            
            // Defects come from every Defect element in the scan blob, not only from those under
            // this family.
            string[] defects = DefectsFromScan(job.Scans[scanIndex]);
            
            xmlSb.AppendLine("<Family Id=\"" + fam.id + 
                            "\" Name=\"" + xmlEscape(fam.name) + 
                            "\" Score=\"" + xmlEscape(famScore.score) + "\">");
            xmlSb.AppendLine("<Defects>");
            foreach (string d in defects) {
                xmlSb.AppendLine("<Defect Context=\"Primary\" Type=\"" + xmlEscape(d) + "\"/>");
            }
            xmlSb.AppendLine("</Defects>");
            xmlSb.AppendLine("</Family>");
        }
        #endregion
        #endregion

        // ============================================
        #region Validation of Brand Printer Location
        // ============================================
        public static string ValidateBrandName(string brand) {
            // Checks a brand by sending a T1 request that carries only the brand, and returns an
            // empty string when the brand is accepted. On a failed call, a reply marked [ERROR]
            // that mentions the unrecognised-brand text becomes a readable message naming the
            // brand. Any other [ERROR] reply counts as acceptance, and a failure reply without
            // [ERROR] is returned as it is.
            string errStr = string.Empty;
            ColorDrive cd = new ColorDrive();
            string xml = CreateT1RequestXml(brand, "", ""); // <== context for this is brand name
            if (!cd.SendReceiveT1(xml)) {
                errStr = cd.LastResponse;
                if (errStr.Contains("[ERROR]")) {
                    if (errStr.Contains(badBrandNameErr)) {
                        errStr = ColorDriveStrings.ColorDriveDidNotRecognizeBrand + " = " + brand;
                    } else {
                        errStr = string.Empty;
                    }
                }
            }
            return errStr;
        }

        /// <summary>
        /// Same procedure as ValidateBrandName, with only the printer filled in and the
        /// unrecognised-printer text as the trigger.
        /// </summary>
        public static string ValidatePrinterName(string printer) {
            string errStr = string.Empty;
            ColorDrive cd = new ColorDrive();
            string xml = CreateT1RequestXml("", printer, ""); // <== context for this is printer
            if (!cd.SendReceiveT1(xml)) {
                errStr = cd.LastResponse;
                if (errStr.Contains("[ERROR]")) {
                    if (errStr.Contains(badPrinterNameErr)) {
                        errStr = ColorDriveStrings.ColorDriveDidNotRecognizePrinter + " = " + printer;
                    } else {
                        errStr = string.Empty;
                    }
                }
            }
            return errStr;
        }

        /// <summary>
        /// Tries the location with each printer in turn until the service settles the question. A
        /// success, or an [ERROR] unrelated to the location, returns empty; a location error moves
        /// on to the next printer; a failure reply without [ERROR] is returned raw at once. If
        /// every printer reports a location error, the message is returned; an empty printer array
        /// returns empty without any call.
        /// </summary>
        public static string ValidateLocationName(string location, string[] printers) {
            string errStr = string.Empty;
            ColorDrive cd = new ColorDrive();
            // Test a few printers with this location until something comes back good...
            foreach (string p in printers) {
                string xml = CreateT1RequestXml("", p, location); // <== context for this is printer location
                if (!cd.SendReceiveT1(xml)) {
                    errStr = cd.LastResponse;
                    if (errStr.Contains("[ERROR]")) {
                        if (errStr.Contains(badLocationNameErr)) {
                            errStr = ColorDriveStrings.ColorDriveDidNotRecognizeLocation + " = " + location;
                            continue; // let this go so we can try with another printer
                        } else {
                            errStr = string.Empty; // something else other than the location...
                            break; // get out, we're done here...
                        }
                    } else {
                        break; // There was an error but it had nothing do to with location...
                    }
                } else {
                    errStr = string.Empty; // it worked - might was well bail here...
                    break;
                }
            }
            return errStr;
        }

        // Single call for xml syntax errors...
        public static string ValidateBrandPrinterLocation(string brand, string printer, string location) {
            // Sends all three values in one T1 request. Any of the three unrecognised-value texts
            // turns the reply into one combined message, while any other failure reply, with or
            // without [ERROR], is returned unchanged.
            string errStr = string.Empty;
            ColorDrive cd = new ColorDrive();
            string xml = CreateT1RequestXml(brand, printer, location); // <== context for this is brand, printer and location
            if (!cd.SendReceiveT1(xml)) {
                errStr = cd.LastResponse;
                if (errStr.Contains("[ERROR]")) {
                    if (errStr.Contains(badBrandNameErr) || 
                        errStr.Contains(badPrinterNameErr) || 
                        errStr.Contains(badLocationNameErr)) {
                        errStr = ColorDriveStrings.ColorDriveDidNotRecognizeBPL;
                    }
                }
            }
            return errStr;
        }
        #endregion
        // > Validation of Brand Printer Location (AKA: MultiFieldValidation)

        // ============================================================
        #region XmlParsing
        // Use local classes as control of what gets stored in the 'xml blob' in the scan
        // ============================================================
        private static string initScanColorDriveData() {
            // Builds the starting blob for a scan that has none. It is a QualityReport with
            // placeholder production information, the scan-style measurement information and an
            // empty Families element, with no envelope around it.
            StringBuilder xmlSb = new StringBuilder();
            xmlSb.AppendLine("<QualityReport xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"" +
                                            " xsi:noNamespaceSchemaLocation=\"cds.xsd\">");
            xmlSb.AppendLine("<Comments/>");

            xmlSb.AppendLine("<Context>");
            addProductionInformation(ref xmlSb);
            addMeasurementInformation(ref xmlSb, true);
            xmlSb.AppendLine("</Context>");

            xmlSb.AppendLine("<Evaluation>");
            xmlSb.AppendLine("<Scoring>");
            // Score, ScoreType and BackgroundColor start empty so that
            // ReplaceTotalFamilyScoreInScan has attributes to overwrite; until ScoreType is
            // filled, StateFromScan reports NONE.
            xmlSb.AppendLine("<Families Score = \"\" ScoreType = \"\" BackgroundColor = \"\">");
            xmlSb.AppendLine("</Families>");
            xmlSb.AppendLine("</Scoring>");
            xmlSb.AppendLine("</Evaluation>");
            xmlSb.AppendLine("</QualityReport>");

            string xmlRespStr = xmlSb.ToString();

            return xmlRespStr;
        }

        /// <summary>
        /// Creates the skeleton blob first when the scan has none, then overwrites the
        /// ProductionInformation attributes named by the dictionary keys, pairing keys and values
        /// by position. Keys with no matching attribute are ignored, so no new attributes appear.
        /// The document is saved in one step at the end, so apart from the skeleton, a failure
        /// leaves the stored blob unchanged.
        /// </summary>
        public static void SetProductionInfoInScan(Dictionary<string, string> infoDict, Scan scan) {
            if (scan.ColorDriveData == string.Empty)
                scan.ColorDriveData = initScanColorDriveData();

            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(scan.ColorDriveData);
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName(ColorDrive.PROD_KEY);
                // The first ProductionInformation element is the one edited. With none, n is null,
                // the first key throws into the catch, and nothing is saved.
                XmlNode n = nodeList[0]; // Should be the only node...
                for (int i = 0; i < infoDict.Count; ++i) {
                    string key = infoDict.Keys.ElementAt(i);
                    string val = infoDict.Values.ElementAt(i);
                    XmlNode attrib = n.Attributes.GetNamedItem(key);
                    if (attrib != null) {
                        attrib.InnerText = val;
                    }
                }
                scan.ColorDriveData = xmlDoc.InnerXml;
            } catch (Exception) { }
        }

        /// <summary>
        /// Same approach for MeasurementInformation. A MeasurementDevice key, in any case, sets the
        /// text of the device child element, and every other key overwrites the attribute of that
        /// name. Every non-device key must match an existing attribute, directly or through the
        /// Roll/RollOrSheet swap; otherwise the lookup is null, the assignment throws, and the
        /// catch drops every change made by this call.
        /// </summary>
        public static void SetMeasurementInfoInScan(Dictionary<string, string> infoDict, Scan scan) {
            if (scan.ColorDriveData == string.Empty)
                scan.ColorDriveData = initScanColorDriveData();

            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(scan.ColorDriveData);
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName(ColorDrive.MEAS_KEY);
                XmlNode n = nodeList[0]; // Should be the only node...
                for (int i = 0; i < infoDict.Count; ++i) {
                    string key = infoDict.Keys.ElementAt(i);
                    string val = infoDict.Values.ElementAt(i);

                    // The device node in an extra node with no attributes...
                    if (key.ToUpper() == "MeasurementDevice".ToUpper()) {
                        XmlNode mdNode = n.SelectSingleNode("MeasurementDevice");
                        if (mdNode != null) {
                            // The device value goes into the element text and leaves its Model
                            // attribute as it was; MeasurementInfoFromScan reads the value back
                            // from that text.
                            mdNode.InnerText = val;
                        }
                    } else {
                        // Everything else is in the "MeasurementInformation" node as attributes...
                        XmlNode attrib = n.Attributes.GetNamedItem(key);
                        if (attrib != null) {
                            attrib.InnerText = val;
                        } else {
                            // Chamelian is sending the attribute BACK as "Roll" but sending out the request as "RollOrSheet"
                            // so if it's not there check it as the other value and use that:
                            if (key == "RollOrSheet")
                                key = "Roll";
                            else if (key == "Roll")
                                key = "RollOrSheet";
                            attrib = n.Attributes.GetNamedItem(key);
                            attrib.InnerText = val;
                        }
                    }
                }
                scan.ColorDriveData = xmlDoc.InnerXml;
            } catch (Exception) { }
        }

        /// <summary>
        /// Returns every attribute of the first ProductionInformation element by name, with "-"
        /// placeholders kept as they are. An empty dictionary means there is no blob, the blob does
        /// not parse, or it has no such element.
        /// </summary>
        public static Dictionary<string, string> ProductionInfoFromScan(Scan scan) {
            Dictionary<string, string> infoDict = new Dictionary<string /*field id*/, string /*value*/>();
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(scan.ColorDriveData);
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName(ColorDrive.PROD_KEY);
                if (nodeList.Count > 0) {
                    foreach (XmlAttribute attrib in nodeList[0].Attributes) {
                        infoDict.Add(attrib.Name, attrib.InnerText);
                    }
                }
            } catch (Exception) { }
            return infoDict;
        }

        /// <summary>
        /// Returns the MeasurementInformation attributes with "-" placeholders turned into empty
        /// strings, plus a MeasurementDevice entry holding the text of that child element. The
        /// conversion changes only the in-memory document, which is never saved, so the scan keeps
        /// its placeholders.
        /// </summary>
        public static Dictionary<string, string> MeasurementInfoFromScan(Scan scan) {
            Dictionary<string, string> infoDict = new Dictionary<string /*field id*/, string /*value*/>();
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(scan.ColorDriveData);
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName(ColorDrive.MEAS_KEY);
                if (nodeList.Count > 0) {
                    // Put all the attributes into the dictionary...
                    foreach (XmlAttribute attrib in nodeList[0].Attributes) {
                        // They can show up as "-" in the document. Convert to blank if found:
                        if (attrib.InnerText == "-")
                            attrib.InnerText = "";
                        infoDict.Add(attrib.Name, attrib.InnerText);
                    }

                    // And the device is an extra node with its own InnerText...
                    XmlNode deviceNode = nodeList[0].SelectSingleNode("MeasurementDevice");
                    if (deviceNode != null) {
                        // They can show up as "-" in the document. Convert to blank if found:
                        if (deviceNode.InnerText == "-")
                            deviceNode.InnerText = "";
                        infoDict.Add(deviceNode.Name, deviceNode.InnerText);
                    }
                }
            } catch (Exception) { }

            return infoDict;
        }

        /// <summary>
        /// Collects a score for every child of the Samples elements of each stored Family whose Id
        /// equals familyId, copying Id, PatchName, Score, BackgroundColor and ScoreExempt when they
        /// are present. An empty array comes back when nothing matches or the blob cannot be
        /// parsed; an error part way through returns the scores gathered until then.
        /// </summary>
        public static ColorDriveScore[] SampleScoresFromScan(string familyId, Scan scan) {
            List<ColorDriveScore> scoreList = new List<ColorDriveScore>();
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(scan.ColorDriveData);
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Family");
                foreach (XmlNode n in nodeList) {
                    XmlNode attrib = n.Attributes.GetNamedItem("Id");
                    if (attrib.InnerText == familyId) {
                        foreach (XmlNode samplesNode in n.ChildNodes) {
                            if (samplesNode.Name == "Samples") {
                                foreach (XmlNode sampleNode in samplesNode.ChildNodes) {
                                    ColorDriveScore s = new ColorDriveScore();
                                    var sNodeAttr = sampleNode.Attributes.GetNamedItem("Id");
                                    if (sNodeAttr != null) s.id = sNodeAttr.InnerText;
                                    sNodeAttr = sampleNode.Attributes.GetNamedItem("PatchName");
                                    if (sNodeAttr != null) s.name = sNodeAttr.InnerText;
                                    sNodeAttr = sampleNode.Attributes.GetNamedItem("Score");
                                    if (sNodeAttr != null) s.score = sNodeAttr.InnerText;
                                    sNodeAttr = sampleNode.Attributes.GetNamedItem("BackgroundColor");
                                    if (sNodeAttr != null) s.backColor = sNodeAttr.InnerText;
                                    sNodeAttr = sampleNode.Attributes.GetNamedItem("ScoreExempt");
                                    if (sNodeAttr != null) s.exempt = sNodeAttr.InnerText;
                                    scoreList.Add(s);
                                }
                            }
                        }
                    }
                }
            } catch (Exception) { }
            ColorDriveScore[] scores = new ColorDriveScore[scoreList.Count];
            scoreList.CopyTo(scores, 0);
            return scores;
        }
        /// <summary>
        /// Returns Name, Score and BackgroundColor of the first stored Family with a matching Id.
        /// The result is never null; when no family matches, the object keeps its default fields,
        /// with id unset.
        /// </summary>
        public static ColorDriveScore FamilyScoreFromScan(string familyId, Scan scan) {
            ColorDriveScore fs = new ColorDriveScore();
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(scan.ColorDriveData);
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Family");
                foreach (XmlNode n in nodeList) {
                    XmlNode attrib = n.Attributes.GetNamedItem("Id");
                    if (attrib.InnerText == familyId) {
                        fs.id = familyId;
                        XmlNode attrib2 = n.Attributes.GetNamedItem("Name");
                        if (attrib2 != null)
                            fs.name = attrib2.InnerText; // should already be there...
                        attrib2 = n.Attributes.GetNamedItem("Score");
                        if (attrib2 != null)
                            fs.score = attrib2.InnerText;
                        attrib2 = n.Attributes.GetNamedItem("BackgroundColor");
                        if (attrib2 != null)
                            fs.backColor = attrib2.InnerText;
                        break;
                    }
                }
            } catch (Exception) { }
            return fs;
        }
        /// <summary>
        /// Lists the Type attribute of every Defect element anywhere in the blob, in document
        /// order; a defect without a Type is skipped.
        /// </summary>
        public static string[] DefectsFromScan(Scan scan) {
            List<string> defectList = new List<string>();
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(scan.ColorDriveData);
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Defect");
                foreach (XmlNode n in nodeList) {
                    XmlNode attrib = n.Attributes.GetNamedItem("Type");
                    if (attrib != null)
                        defectList.Add(attrib.InnerText);
                }
            } catch (Exception) { }
            string[] defects = new string[defectList.Count];
            defectList.CopyTo(defects, 0);
            return defects;
        }
        /// <summary>
        /// Replaces the defect list of the first stored family whose name contains VISUAL. A family
        /// with no children gets a new Defects element; otherwise its first child is taken as the
        /// Defects element and emptied with RemoveAll, which also drops that element's attributes.
        /// One node per name is appended through ColorDriveDefect.ToXmlNode, and nothing changes
        /// when there is no visual family.
        /// </summary>
        public static void SetVisualDefectsInScan(string[] xmlNames, Scan scan) {
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(scan.ColorDriveData);
                XmlNode visulaFamilyNode = null;
                XmlNodeList familyNodeList = xmlDoc.GetElementsByTagName("Family");
                // Find the visual family...
                foreach (XmlNode familyNode in familyNodeList) {
                    XmlNode attrib = familyNode.Attributes.GetNamedItem("Name");
                    if (attrib != null) {
                        if (attrib.InnerText.ToUpper().Contains("VISUAL")) {
                            visulaFamilyNode = familyNode;
                            break;
                        }
                    }
                }
                // Bail if we don't find it...
                if (visulaFamilyNode == null)
                    return;

                // look for a defects node and get rid of it if there is one...
                XmlNode defectsNode = null;
                if (!visulaFamilyNode.HasChildNodes) {
                    // if there isn't one just create a new defects node
                    defectsNode = xmlDoc.CreateElement("Defects");
                    visulaFamilyNode.AppendChild(defectsNode);
                } else {
                    defectsNode = visulaFamilyNode.ChildNodes[0];
                    defectsNode.RemoveAll();
                }
                // Create mew children nodes
                foreach (string xmlName in xmlNames) {
                    ColorDriveDefect defectObj = new ColorDriveDefect();
                    defectObj.type = xmlName;
                    defectsNode.AppendChild(defectObj.ToXmlNode(xmlDoc));
                }
                scan.ColorDriveData = xmlDoc.InnerXml;
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Copies ScoreType, Score and BackgroundColor from a Families element of another document
        /// onto the first Families element of the scan blob, updating only attributes the scan
        /// already has. This is how the overall score from a later T2a reply reaches the scan.
        /// </summary>
        private static bool ReplaceTotalFamilyScoreInScan(XmlNode inFamiliesNode, Scan scan) {
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(scan.ColorDriveData);
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Families");
                if (nodeList.Count > 0) { // Only the first one since there overall score is the singular, universal score...
                    ColorDriveScore score = TotalFamilyScoreFromXmlNode(inFamiliesNode);
                    XmlNode myFamiliesNode = nodeList[0];
                    var n = myFamiliesNode.Attributes.GetNamedItem("ScoreType");
                    if (n != null) n.InnerText = score.name;
                    n = myFamiliesNode.Attributes.GetNamedItem("Score");
                    if (n != null) n.InnerText = score.score;
                    n = myFamiliesNode.Attributes.GetNamedItem("BackgroundColor");
                    if (n != null) n.InnerText = score.backColor;
                    scan.ColorDriveData = xmlDoc.InnerXml;
                    return true;
                }
            } catch (Exception) { }
            return true;
        }

        /// <summary>
        /// Reads the overall score from the first Families element, with ScoreType stored in the
        /// name field; a default ColorDriveScore comes back when the blob or the element is
        /// missing.
        /// </summary>
        public static ColorDriveScore TotalFamilyScoreFromScan(Scan scan) {
            ColorDriveScore score = new ColorDriveScore();
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(scan.ColorDriveData);
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Families");
                if (nodeList.Count > 0) { // Only the first one since there overall score is the singular, universal score...
                    score = TotalFamilyScoreFromXmlNode(nodeList[0]);
                }
            } catch (Exception) { }
            return score;
        }
        /// <summary>
        /// Maps the three overall-score attributes of a Families element into a ColorDriveScore,
        /// leaving any missing one at its default; ScoreType goes into name.
        /// </summary>
        public static ColorDriveScore TotalFamilyScoreFromXmlNode(XmlNode node) {
            ColorDriveScore score = new ColorDriveScore();
            try {
                XmlNode n = node.Attributes.GetNamedItem("ScoreType");
                if (n != null)
                    score.name = n.InnerText;
                n = node.Attributes.GetNamedItem("Score");
                if (n != null)
                    score.score = n.InnerText;
                n = node.Attributes.GetNamedItem("BackgroundColor");
                if (n != null)
                    score.backColor = n.InnerText;
            } catch (Exception) { }
            return score;
        }

        /// <summary>
        /// Returns the UniqueSessionNumber of the first TransactionInfo in the stored T1 response,
        /// or an empty string when the response is absent, does not parse or lacks that attribute.
        /// </summary>
        private static string sessionIdFromJob(Job job) {
            string sessId = string.Empty;
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(job.ColorDriveXmlT1Response);
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("TransactionInfo");
                if (nodeList.Count > 0) {
                    XmlNode attrib = nodeList[0].Attributes.GetNamedItem("UniqueSessionNumber");
                    if (attrib != null)
                        sessId = attrib.InnerText;
                }
            } catch (Exception) { }
            return sessId;
        }
        /// <summary>
        /// Reads every Family from the stored T1 response, keeps those that FamilyIsValidForJob
        /// accepts for the job's colour bar, and returns them sorted by patch type. All five
        /// attributes are required: a family missing one throws, the catch ends the loop, and only
        /// the families read before it are kept.
        /// </summary>
        public static ColorDriveFamily[] FamiliesFromJob(Job job) {
            List<ColorDriveFamily> famList = new List<ColorDriveFamily>();
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(job.ColorDriveXmlT1Response);
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Family");
                foreach (XmlNode n in nodeList) {
                    XmlNode attrib = n.Attributes.GetNamedItem("Id");
                    XmlNode attrib2 = n.Attributes.GetNamedItem("Name");
                    XmlNode attrib3 = n.Attributes.GetNamedItem("PatchType");
                    XmlNode attrib4 = n.Attributes.GetNamedItem("Tint");
                    XmlNode attrib5 = n.Attributes.GetNamedItem("AttributeType");
                    ColorDriveFamily f = new ColorDriveFamily();
                    f.id = attrib.InnerText;
                    f.name = attrib2.InnerText;
                    f.patchType = attrib3.InnerText;
                    f.tint = attrib4.InnerText;
                    f.attributeType = attrib5.InnerText;
                    if (FamilyIsValidForJob(f, job))
                        famList.Add(f);
                }
            } catch (Exception) { }
            // Sort the list by families the way we want them in the table, top down:
            // Solids, Tints, Overprints, GryeBalance, others
            famList = sortFamilies(famList);
            ColorDriveFamily[] fams = new ColorDriveFamily[famList.Count];
            famList.CopyTo(fams, 0);
            return fams;
        }

        /// <summary>
        /// Same attribute reading for any T1 response string, but without the job filter and the
        /// sort, so families keep their document order.
        /// </summary>
        public static ColorDriveFamily[] FamiliesFromXmlT1Response(string xmlStr) {
            List<ColorDriveFamily> famList = new List<ColorDriveFamily>();
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlStr);
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Family");
                foreach (XmlNode n in nodeList) {
                    XmlNode attrib = n.Attributes.GetNamedItem("Id");
                    XmlNode attrib2 = n.Attributes.GetNamedItem("Name");
                    XmlNode attrib3 = n.Attributes.GetNamedItem("PatchType");
                    XmlNode attrib4 = n.Attributes.GetNamedItem("Tint");
                    XmlNode attrib5 = n.Attributes.GetNamedItem("AttributeType");
                    ColorDriveFamily f = new ColorDriveFamily();
                    f.id = attrib.InnerText;
                    f.name = attrib2.InnerText;
                    f.patchType = attrib3.InnerText;
                    f.tint = attrib4.InnerText;
                    f.attributeType = attrib5.InnerText;
                    famList.Add(f);
                }
            } catch (Exception) { }
            ColorDriveFamily[] fams = new ColorDriveFamily[famList.Count];
            famList.CopyTo(fams, 0);
            return fams;
        }

        /// <summary>
        /// Decides, from the upper-cased patch type tested in the order SOLID, TINT, OVERPRINT,
        /// GRAY, PAPER, whether the colour bar has patches the family can score. Names ending in "
        /// SPOT" or " PROCESS" narrow solids and tints to that kind, and any other patch type is
        /// accepted.
        /// </summary>
        public static bool FamilyIsValidForJob(ColorDriveFamily fam, Job job) {
            // Solids...
            if (fam.patchType.ToUpper().Contains("SOLID")) {
                if (fam.name.ToUpper().EndsWith(" SPOT"))
                    return job.ColorBar.HasSpotTints(100.0);
                else if (fam.name.ToUpper().EndsWith(" PROCESS"))
                    return job.ColorBar.HasProcessTints(100.0);
                else
                    return (job.ColorBar.HasSpotTints(100.0) || job.ColorBar.HasProcessTints(100.0));
            }
            // tints...
            else if (fam.patchType.ToUpper().Contains("TINT")) {
                // The family's Tint attribute selects the tint level, so "50" checks for 50 %
                // tints. When the text is not a number, double.TryParse sets t to 0, so the 100.0
                // start value does not survive a failed parse.
                double t = 100.0;
                double.TryParse(fam.tint, out t);
                if (fam.name.ToUpper().EndsWith(" SPOT"))
                    return job.ColorBar.HasSpotTints(t);
                else if (fam.name.ToUpper().EndsWith(" PROCESS"))
                    return job.ColorBar.HasProcessTints(t);
                else
                    return (job.ColorBar.HasSpotTints(t) || job.ColorBar.HasProcessTints(t));
            }
            // OverPrints...
            else if (fam.patchType.ToUpper().Contains("OVERPRINT")) {
                return job.ColorBar.HasPatchType(PatchType.PATCH_TYPE_OVERPRINTS);
            }
            // Gray Balanace
            else if (fam.patchType.ToUpper().Contains("GRAY")) {
                // Gray-balance families pick their colour type from GB-50, GB-25 or GB-75 in the
                // name, tested in that order, with the plain CMY patch as the fallback. The family
                // is valid when at least one patch of that type exists.
                if (fam.name.ToUpper().Contains("GB-50")) {
                    int[] idxs = job.ColorBar.FindPatchIndexesByColorType(ColorCMYKPlusN.ColorType.CMY50);
                    return (idxs.Length > 0);
                } else if (fam.name.ToUpper().Contains("GB-25")) {
                    int[] idxs = job.ColorBar.FindPatchIndexesByColorType(ColorCMYKPlusN.ColorType.CMY25);
                    return (idxs.Length > 0);
                } else if (fam.name.ToUpper().Contains("GB-75")) {
                    int[] idxs = job.ColorBar.FindPatchIndexesByColorType(ColorCMYKPlusN.ColorType.CMY75);
                    return (idxs.Length > 0);
                } else {
                    int[] idxs = job.ColorBar.FindPatchIndexesByColorType(ColorCMYKPlusN.ColorType.CMY);
                    return (idxs.Length > 0);
                }
            }
            // Paper White...
            else if (fam.patchType.ToUpper().Contains("PAPER")) {
                return job.ColorBar.HasPatchType(PatchType.PATCH_TYPE_SUBSTRATE);
            }
            // 'other' types...
            else {
                // Don't know what the specific criteria is for these...
                return true;
            }
        }

        /// <summary>
        /// Groups families by patch-type keyword while keeping input order inside each group. A
        /// final pass appends every family that no keyword placed, in input order.
        /// </summary>
        private static List<ColorDriveFamily> sortFamilies(List<ColorDriveFamily> inFamilies) {
            // Sort them into a tid and bit ordered list of the Families to be displayed to user...
            // --- Solids, Tints, Ovrprint, GB, Other...
            List<ColorDriveFamily> outFamilies = new List<ColorDriveFamily>();
            foreach (var family in inFamilies) {
                if (family.patchType.ToUpper().Contains("SOLID")) {
                    outFamilies.Add(family);
                }
            }
            // Add tints...
            foreach (var family in inFamilies) {
                if (family.patchType.ToUpper().Contains("TINT")) {
                    outFamilies.Add(family);
                }
            }
            // Add Overprint...
            foreach (var family in inFamilies) {
                if (family.patchType.ToUpper().Contains("OVERPRINT")) {
                    outFamilies.Add(family);
                }
            }
            // Add Gray Balance...
            foreach (var family in inFamilies) {
                if (family.patchType.ToUpper().Contains("GRAY")) {
                    outFamilies.Add(family);
                }
            }
            // Add Paper White...
            foreach (var family in inFamilies) {
                if (family.patchType.ToUpper().Contains("PAPER")) {
                    outFamilies.Add(family);
                }
            }
            // Add anything not covered above...
            foreach (var family in inFamilies) {
                if (!outFamilies.Contains(family)) {
                    outFamilies.Add(family);
                }
            }

            return outFamilies;
        }

        /// <summary>
        /// Overwrites the Score of the sample whose Id equals score.id inside the stored family
        /// with Id familyId, saving and returning true at the first match. It returns false when no
        /// such family or sample exists or the blob cannot be parsed; only the score text changes.
        /// </summary>
        public static bool SetSampleScoreInScan(string familyId, ColorDriveScore score, Scan scan) {
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(scan.ColorDriveData);
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Family");
                foreach (XmlNode n in nodeList) {
                    XmlNode idNode = n.Attributes.GetNamedItem("Id");
                    if (idNode.InnerText == familyId) {
                        XmlNodeList sampleNodeList = n.ChildNodes;
                        foreach (XmlNode n2 in sampleNodeList) {
                            if (n2.Name == "Samples") {
                                XmlNodeList sampleList2 = n2.ChildNodes;
                                foreach (XmlNode n3 in sampleList2) {
                                    XmlNode sampIdNode = n3.Attributes.GetNamedItem("Id");               
                                    if (sampIdNode.InnerText == score.id) {
                                        XmlNode scoreAttrib = n3.Attributes.GetNamedItem("Score");
                                        scoreAttrib.InnerText = score.score;
                                        scan.ColorDriveData = xmlDoc.InnerXml;
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception) {
            }
            return false;
        }
        /// <summary>
        /// Sets the Score attribute of the first family whose Id matches and returns true once that
        /// family is found, even if the family has no Score attribute to set.
        /// </summary>
        public static bool SetFamilyScoreInScan(string familyId, string score, Scan scan) {
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(scan.ColorDriveData);
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Family");
                foreach (XmlNode n in nodeList) {
                    XmlNode idNode = n.Attributes.GetNamedItem("Id");
                    if (idNode.InnerText == familyId) {
                        XmlNode scoreAttrib = n.Attributes.GetNamedItem("Score");
                        if (scoreAttrib != null)
                            scoreAttrib.InnerText = score;
                        scan.ColorDriveData = xmlDoc.InnerXml;
                        return true;
                    }
                }
            } catch (Exception) {
            }
            return false;
        }
        /// <summary>
        /// True when any stored Family has the given Id; false also covers a blob that cannot be
        /// parsed.
        /// </summary>
        public static bool ScanHasScoreFamily(string familyId, Scan scan) {
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(scan.ColorDriveData);
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Family");
                foreach (XmlNode n in nodeList) {
                    XmlNode idNode = n.Attributes.GetNamedItem("Id");
                    if (idNode.InnerText == familyId)
                        return true;
                }
            } catch (Exception) {
            }
            return false;
        }
        /// <summary>
        /// Appends the family's own XML form under the first Families element without checking for
        /// a family with the same Id; ScanHasScoreFamily can tell whether one already exists.
        /// </summary>
        public static bool AddScoreFamilyToScan(ColorDriveFamily fam, Scan scan) {
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(scan.ColorDriveData);
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Families");
                if (nodeList.Count > 0) {
                    nodeList[0].AppendChild(fam.ToXmlNode(xmlDoc));
                    scan.ColorDriveData = xmlDoc.InnerXml;
                    return true;
                }
            } catch (Exception) {
            }
            return false;
        }
        /// <summary>
        /// Appends the score under the first Samples child of the family with the given Id,
        /// creating a Samples element when the family has none. Existing samples with the same Id
        /// are not replaced; false means no family matched or the blob could not be parsed.
        /// </summary>
        public static bool AddSampleScoreToScan(string familyId, ColorDriveScore score, Scan scan) {
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(scan.ColorDriveData);
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Family");
                foreach (XmlNode n in nodeList) {
                    XmlNode idNode = n.Attributes.GetNamedItem("Id");
                    if (idNode.InnerText == familyId) {
                        foreach (XmlNode n2 in n.ChildNodes) {
                            if (n2.Name == "Samples") {
                                n2.AppendChild(score.ToXmlNode(xmlDoc));
                                scan.ColorDriveData = xmlDoc.InnerXml;
                                return true;
                            }
                        }
                        // if it didn't exist create it and add it in...
                        XmlNode samplesNode = xmlDoc.CreateElement("Samples");
                        samplesNode.AppendChild(score.ToXmlNode(xmlDoc));
                        n.AppendChild(samplesNode);
                        scan.ColorDriveData = xmlDoc.InnerXml;
                        return true;
                    }
                }
            } catch (Exception) {
            }
            return false;
        }

        /// <summary>
        /// Returns the first family, in the filtered and sorted order of FamiliesFromJob, whose
        /// upper-cased name contains REG, or null when there is none; each call reparses the T1
        /// response.
        /// </summary>
        public static ColorDriveFamily RegFamilyFromJob(Job job) {
            var fams = FamiliesFromJob(job);
            foreach (var fam in fams) {
                if (fam.name.ToUpper().Contains("REG")) {
                    return fam;
                }
            }
            return null;
        }

        /// <summary>
        /// Same search as RegFamilyFromJob, for the first family whose upper-cased name contains
        /// VISUAL.
        /// </summary>
        public static ColorDriveFamily VisualFamilyFromJob(Job job) {
            var fams = FamiliesFromJob(job);
            foreach (var fam in fams) {
                if (fam.name.ToUpper().Contains("VISUAL")) {
                    return fam;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the full score of one sample. Unlike SampleScoresFromScan, every attribute
        /// (PatchName, Score, BackgroundColor, ScoreExempt) must be present, because a missing one
        /// throws and the catch turns the result into null, the same as no match.
        /// </summary>
        public static ColorDriveScore SampleScoreFromScan(string familyId, string sampleId, Scan scan) {
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(scan.ColorDriveData);
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Family");
                foreach (XmlNode n in nodeList) {
                    XmlNode idNode = n.Attributes.GetNamedItem("Id");
                    if (idNode.InnerText == familyId) {
                        foreach (XmlNode n2 in n.ChildNodes) {
                            if (n2.Name == "Samples") {
                                foreach (XmlNode n3 in n2.ChildNodes) {
                                    XmlNode sampIdNode = n3.Attributes.GetNamedItem("Id");
                                    if (sampIdNode.InnerText == sampleId) {
                                        ColorDriveScore s = new ColorDriveScore();
                                        s.id = sampIdNode.InnerText;

                                        XmlNode sampNameNode = n3.Attributes.GetNamedItem("PatchName");
                                        s.name = sampNameNode.InnerText;

                                        XmlNode scoreNode = n3.Attributes.GetNamedItem("Score");
                                        s.score = scoreNode.InnerText;

                                        XmlNode backColorNode = n3.Attributes.GetNamedItem("BackgroundColor");
                                        s.backColor = backColorNode.InnerText;

                                        XmlNode exemptNode = n3.Attributes.GetNamedItem("ScoreExempt");
                                        s.exempt = exemptNode.InnerText;

                                        return s;
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception) {
            }
            return null;
        }
        // Special case for opacity...
        public static double OpacityFromScan(Scan scan) {
            // Reads the Value of the first child of the first Opacity element. A result of -1
            // stands for no Opacity element, no sample, a value that does not parse, or a blob
            // that cannot be loaded, and addOpacity uses it to skip the opacity block.
            double opVal = 0;
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(scan.ColorDriveData);
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Opacity");
                if (nodeList.Count > 0) {
                    if (nodeList[0].ChildNodes.Count > 0) {
                        XmlNode sampleNode = nodeList[0].ChildNodes[0];
                        XmlNode valAttrib = sampleNode.Attributes.GetNamedItem("Value");
                        if (double.TryParse(valAttrib.InnerText, out opVal))
                            return opVal;
                    }
                }
            } catch (Exception) {
            }
            return -1;
        }
        /// <summary>
        /// Appends a new Opacity block holding one spectrophotometer sample under the first
        /// Measured element, creating Measured as the last child of the first QualityReport when it
        /// is absent. Each call adds another block, while OpacityFromScan and SetOpacityInScan look
        /// only at the first; SetOpacityInScan changes that stored value in place.
        /// </summary>
        public static bool AddOpacityToScan(double opacity, string paperReferenceId, Scan scan) {
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(scan.ColorDriveData);
                XmlNode measuredNode = null;
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Measured");
                if (nodeList.Count == 0) {
                    XmlNodeList nrNodeList = xmlDoc.GetElementsByTagName("QualityReport");
                    if (nrNodeList.Count > 0) {
                        // didn't find it... create a new node and insert it below the "QualityReport" node:
                        measuredNode = xmlDoc.CreateElement("Measured");
                        nrNodeList[0].AppendChild(measuredNode);
                    }
                } else {
                    measuredNode = nodeList[0];
                }
                if (measuredNode != null) {
                    XmlElement opacityElem = xmlDoc.CreateElement("Opacity");
                    XmlElement sampleElem = xmlDoc.CreateElement("Sample");
                    XmlAttribute refidAttrib = xmlDoc.CreateAttribute("ReferenceId");
                    refidAttrib.InnerText = paperReferenceId;
                    sampleElem.Attributes.Append(refidAttrib);
                    XmlAttribute lowAttrib = xmlDoc.CreateAttribute("Low");
                    lowAttrib.InnerText = string.Empty;
                    sampleElem.Attributes.Append(lowAttrib);
                    XmlAttribute highAttrib = xmlDoc.CreateAttribute("High");
                    highAttrib.InnerText = string.Empty;
                    sampleElem.Attributes.Append(highAttrib);
                    XmlAttribute valueAttrib = xmlDoc.CreateAttribute("Value");
                    // F2 keeps two decimals, so 0.876 is stored as 0.88.
                    valueAttrib.InnerText = opacity.ToString("F2");
                    sampleElem.Attributes.Append(valueAttrib);
                    XmlAttribute typeAttrib = xmlDoc.CreateAttribute("Type");
                    typeAttrib.InnerText = "Spectrophotometer";
                    sampleElem.Attributes.Append(typeAttrib);
                    
                    opacityElem.AppendChild(sampleElem);
                    measuredNode.AppendChild(opacityElem);
                    scan.ColorDriveData = xmlDoc.InnerXml;
                    return true;
                }
            } catch (Exception) {
            }
            return false;
        }
        /// <summary>
        /// Overwrites the Value of the first Opacity sample with two decimals; false when the blob
        /// has no Opacity element with a child or cannot be parsed.
        /// </summary>
        public static bool SetOpacityInScan(double opacity, Scan scan) {
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(scan.ColorDriveData);
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Opacity");
                if (nodeList.Count > 0) {
                    if (nodeList[0].ChildNodes.Count > 0) {
                        XmlNode sampleNode = nodeList[0].ChildNodes[0];
                        XmlNode valAttrib = sampleNode.Attributes.GetNamedItem("Value");
                        valAttrib.InnerText = opacity.ToString("F2");
                        scan.ColorDriveData = xmlDoc.InnerXml;
                        return true;
                    }
                }
            } catch (Exception) {
            }
            return false;
        }

        /// <summary>
        /// Turns a reply into the form stored on a scan. The roll attribute of the first
        /// MeasurementInformation element is renamed to RollOrSheet, which becomes that element's
        /// last attribute, and its sheet attribute is deleted. The input string comes back
        /// unchanged when it is blank, does not parse, lacks that element or has neither attribute;
        /// otherwise the whole document is reserialised.
        /// </summary>
        public static string PrepXmlResponseForScan(string oldXml) {
            string newXml = oldXml;
            if (String.IsNullOrWhiteSpace(oldXml))
                return newXml;

            try {
                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml(oldXml);

                XmlNodeList xNodeList = xDoc.GetElementsByTagName("MeasurementInformation");
                if (xNodeList.Count > 0)
                {
                    XmlNode xNode = xNodeList[0];
                    XmlAttributeCollection xAttribCollection = xNode.Attributes;

                    XmlAttribute oldAttrib = xAttribCollection.GetNamedItem(ColorDrive.MEAS_KEY_ROLL) as XmlAttribute;

                    if (oldAttrib != null)
                    {
                        // Create a new "RollOrSheet" attribute, set it's value to the old value from "Roll" and delete "Roll" 
                        // so we don't needlessly have a "Roll=''" attibute in the GUI "QualityReport.MeasurementInformation"
                    
                        XmlAttribute chameleonAttrib = xDoc.CreateAttribute("RollOrSheet");
                        chameleonAttrib.Value = oldAttrib.Value;

                        xAttribCollection.RemoveNamedItem(ColorDrive.MEAS_KEY_ROLL);
                        xAttribCollection.Append(chameleonAttrib);
                        newXml = xDoc.InnerXml;
                    }

                    // Now also remove "Sheet" from the attributes if it's there...
                    // When the GUI gets printed by ColorDriveScanXmlToPdf.cs it prints both "Sheet" and "RollOrSheet"
                    // but we want only "RollOrSheet" so just nuke "Sheet"...
                    oldAttrib = xAttribCollection.GetNamedItem(ColorDrive.MEAS_KEY_SHEET) as XmlAttribute;
                    if (oldAttrib != null)
                    {
                        xAttribCollection.RemoveNamedItem(ColorDrive.MEAS_KEY_SHEET);
                        newXml = xDoc.InnerXml;
                    }
                }
            } catch (Exception) {
            }
            return newXml;
        }

        /// <summary>
        /// A scan with no blob stores the prepared reply whole. Otherwise the reply is merged: its
        /// overall score is copied first, then each Family replaces the stored family with the same
        /// Id or is appended. Each helper reloads scan.ColorDriveData and writes it back, so every
        /// step sees the result of the step before; a family missing its Id stops the merge, with
        /// earlier steps already saved.
        /// </summary>
        public static void SaveT2aResponseToScan(string t2aRespXml, Scan scan) {
            if (scan.ColorDriveData.Length == 0) {
                // If there is no previous blob stored in the scan, convert the input xml blob
                // to our scan xml format and write it back to the scan so we have something
                // to start building from. We don't do this for T1 (even though the structures are
                // basically the same today) because the T1 response doesn't have the data we want
                // for the Scan window so we can't use here...
                scan.ColorDriveData = PrepXmlResponseForScan(t2aRespXml);
            } else {
                try {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(t2aRespXml);
                    XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Families");
                    if (nodeList.Count > 0) {
                        ReplaceTotalFamilyScoreInScan(nodeList[0], scan);
                    }
                    nodeList = xmlDoc.GetElementsByTagName("Family");
                    foreach (XmlNode familyNode in nodeList) {
                        XmlNode idNode = familyNode.Attributes.GetNamedItem("Id");
                        string famId = idNode.InnerText;
                        if (ScanHasScoreFamily(famId, scan))
                            ReplaceFamilyNodeInScan(familyNode, scan);
                        else
                            AddFamilyNodeToScan(familyNode, scan);
                    }
                } catch (Exception) {
                }
            }
        }

        /// <summary>
        /// Returns the text of the first Result element in a T2c reply, or an empty string when
        /// there is none or the reply does not parse.
        /// </summary>
        private static string parseT2cResponse(string t2cRespXml) {
            string statusStr = string.Empty;
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(t2cRespXml);
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Result");
                if (nodeList.Count > 0) {
                    statusStr = nodeList[0].InnerText;
                }
            } catch (Exception) {
            }
            return statusStr;
        }

        /// <summary>
        /// Swaps the child of the first stored Families element whose Id matches inFamily for a
        /// copy built in the scan's document. The copy is needed because ReplaceChild rejects a
        /// node owned by a different XmlDocument. Returns false when no child matches.
        /// </summary>
        public static bool ReplaceFamilyNodeInScan(XmlNode inFamily, Scan scan) {
            // When we receive an updated T2 response we stick the XML responses in the scan:
            // This is for T2a, t2b: There is always just one response so just stick the same
            // one into the scan...
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(scan.ColorDriveData);

                XmlNode idNode = inFamily.Attributes.GetNamedItem("Id");
                string idStr = idNode.InnerText;
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Families"); // We want to replace the child node of "families"
                if (nodeList.Count > 0) {
                    foreach (XmlNode child in nodeList[0].ChildNodes) {
                        XmlNode childIdNode = child.Attributes.GetNamedItem("Id");
                        if (childIdNode.InnerText == idStr) {
                            XmlNode xmlNode = createCopyOfNodeForDocument(inFamily, xmlDoc);
                            nodeList[0].ReplaceChild(xmlNode, child);
                            scan.ColorDriveData = xmlDoc.InnerXml;
                            return true;
                        }
                    }
                }
            } catch (Exception) {
            }
            return false;
        }

        /// <summary>
        /// Recreates an element in the target document with the same name and attribute values,
        /// then assigns the source's inner markup, which the target document parses into its own
        /// child nodes.
        /// </summary>
        private static XmlNode createCopyOfNodeForDocument(XmlNode inNode, XmlDocument doc) {
            XmlElement newNode = doc.CreateElement(inNode.Name);
            // Attributes:
            foreach (XmlAttribute attrib in inNode.Attributes) {
                XmlAttribute newAttrib = doc.CreateAttribute(attrib.Name);
                newAttrib.InnerText = attrib.InnerText;
                newNode.Attributes.Append(newAttrib);
            }
            // Everything else inside the node...
            newNode.InnerXml = inNode.InnerXml;

            return newNode;
        }
        /// <summary>
        /// Appends a copy of the family under the first stored Families element; false when the
        /// blob has no such element or cannot be parsed.
        /// </summary>
        public static bool AddFamilyNodeToScan(XmlNode inFamily, Scan scan) {
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(scan.ColorDriveData);

                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Families"); // We want to add it to the child node of "families"
                if (nodeList.Count > 0) {
                    XmlNode xmlNode = createCopyOfNodeForDocument(inFamily, xmlDoc);
                    nodeList[0].AppendChild(xmlNode);
                    scan.ColorDriveData = xmlDoc.InnerXml;
                    return true;
                }
            } catch (Exception) {
            }
            return false;
        }

        /// <summary>
        /// Reopens a finalised scan: a ScoreType of FINAL, in any case, on the first Families
        /// element becomes RUNNING. The blob is rewritten only when that change is made.
        /// </summary>
        public static void ClearFinalStateInScan(Scan scan) {
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(scan.ColorDriveData);

                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Families");
                if (nodeList.Count > 0) {
                    XmlNode attrib = nodeList[0].Attributes.GetNamedItem("ScoreType");
                    if (attrib != null) {
                        if (attrib.InnerText.ToUpper() == "FINAL") {
                            attrib.InnerText = "RUNNING";
                            scan.ColorDriveData = xmlDoc.InnerXml;
                        }
                    }
                }
            } catch (Exception) {
            }
        }
        /// <summary>
        /// Both wrappers pass upper-case names, which ClearUserEnteredFamilyScoresInScan needs
        /// because it compares them against upper-cased family names.
        /// </summary>
        public static bool ClearRegFamilyScoresInScan(Scan scan) {
            return ClearUserEnteredFamilyScoresInScan("REG", scan);
        }
        public static bool ClearVisualFamilyScoreInScan(Scan scan) {
            return ClearUserEnteredFamilyScoresInScan("VISUAL", scan);
        }
        /// <summary>
        /// Reports that nothing was cleared, without reading the scan.
        /// </summary>
        public static bool ClearOpacityScoreInScan(Scan scan) {
            return false;
        }
        /// <summary>
        /// Empties Score, and BackgroundColor when present, on every stored family whose name
        /// matches and whose score is non-empty. The blob is saved, and true returned, only when at
        /// least one score was cleared. familyName is used as given against the upper-cased family
        /// name, so it must itself be upper case.
        /// </summary>
        public static bool ClearUserEnteredFamilyScoresInScan(string familyName, Scan scan) {
            bool bCleared = false;
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(scan.ColorDriveData);

                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Family"); 

                // The loop only edits attribute text and removes no nodes, so walking backwards
                // reaches the same families a forward loop would.
                for (int i = nodeList.Count - 1; i >= 0; --i) {
                    XmlNode n = nodeList[i];
                    var attrib = n.Attributes.GetNamedItem("Name");
                    // Matches a name containing familyName in upper case, as the Contains tests
                    // elsewhere do, so a family named e.g. "Registration" is cleared by "REG".
                    if (attrib.InnerText.ToUpper().Contains(familyName)) {
                        var scoreAttrib = n.Attributes.GetNamedItem("Score");
                        if (scoreAttrib != null) {
                            if (scoreAttrib.InnerText.Length > 0) { // only clear it if there is an exiting score...
                                scoreAttrib.InnerText = string.Empty;
                                bCleared = true;
                                // Also clear the background color attribute if it's there - no information
                                // is stored in here...
                                var bgColorAttrib = n.Attributes.GetNamedItem("BackgroundColor");
                                if (bgColorAttrib != null)
                                    bgColorAttrib.InnerText = string.Empty;
                            }
                        }
                    }
                }

                if (bCleared)
                    scan.ColorDriveData = xmlDoc.InnerXml;
            } catch (Exception) {
            }

            return bCleared;
        }

        public static ColorDriveState StateFromScan(Scan scan) {
            return StateFromScan(scan.ColorDriveData);
        }

        /// <summary>
        /// Maps the ScoreType of the first Families element to FINAL or RUNNING, ignoring case. Any
        /// other value, a missing attribute or element, or a blob that does not parse gives NONE.
        /// </summary>
        public static ColorDriveState StateFromScan(string xmlData) {
            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlData);

                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Families");
                if (nodeList.Count > 0) {
                    XmlNode attrib = nodeList[0].Attributes.GetNamedItem("ScoreType");
                    if (attrib != null) {
                        if (attrib.InnerText.ToUpper() == "FINAL")
                            return ColorDriveState.FINAL;
                        else if (attrib.InnerText.ToUpper() == "RUNNING")
                            return ColorDriveState.RUNNING;
                    }
                }
            } catch (Exception) {
            }
            return ColorDriveState.NONE;
        }

        #endregion
    }
}
