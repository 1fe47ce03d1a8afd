using System.Collections.Generic;
using System.Xml;

namespace SelmeRia
{
    ///<summary>
    /// The measurement element contains the measurement data to be reported.
    ///</summary>
    public class PQXMeasurement
    {
        ///<summary>
        /// REQUIRED. This attribute contains an internal reference name for identification within this document.
        ///</summary>
        public string Id;

        ///<summary>
        /// Descriptive name related to this category of measurement data.
        ///</summary>
        public string MeasurementName;

        ///<summary>
        /// Descriptive category identifying the type of element measured by this measurement collection.
        ///</summary>
        public PatchTypeType PatchType;

        ///<summary>
        /// Descriptive name of the averaging method used prior to the measurements being reported. Allowed ONLY with the
        /// averaged color report.
        /// Examples: M1-25, M1-21
        /// </summary>
        public string AveragingMethod;

        ///<summary>
        /// Number of items contributing to each average reported.
        /// Examples: 5, 25
        ///</summary>
        public int ItemsPerAverage;

        ///<summary>
        /// Number of patches contributing to each average reported.
        /// Examples: 1, 5
        ///</summary>
        public int PatchesPerAverage;

        ///<summary>
        /// This element links a measurement to a particular PQXSubstrateInfo record. Allowed ONLY with a color report on
        /// samples that are not printed.
        ///</summary>
        public string PQXSubstrateIdLink;

        ///<summary>
        /// Stores the information of the printed inks.
        ///</summary>
        public PQXPrintedInkInfo[] PrintedInkInfo;

        ///<summary>
        /// Contains the IdLink of the CxF Measurement for the sample.
        ///</summary>
        public string CxFSampleObjectIdLink;

        ///<summary>
        /// Contains the IdLink of the CxF Measurement for the reference.
        ///</summary>
        public string CxFReferenceObjectIdLink;

        #region XML construction

        /// <summary>
        /// Resets every field to the value the writer treats as absent: empty strings, zero counts
        /// and undefined patch type are all skipped by ToXMLElement, so a default object writes
        /// only the Id attribute.
        /// </summary>
        private void init()
        {
            Id = string.Empty;
            MeasurementName = string.Empty;
            PatchType = PatchTypeType.undefined;
            AveragingMethod = string.Empty;
            ItemsPerAverage = 0;
            PatchesPerAverage = 0;
            PQXSubstrateIdLink = string.Empty;
            // Left null here, but the XML constructor always replaces it with an array, possibly
            // empty; the writer accepts both null and empty.
            PrintedInkInfo = null;
            CxFSampleObjectIdLink = string.Empty;
            CxFReferenceObjectIdLink = string.Empty;
        }

        public PQXMeasurement()
        {
            init();
        }

        /// <summary>
        /// Builds the measurement from a Measurement element, matching children by local name so
        /// any namespace prefix is accepted. Unknown children are ignored, and a repeated
        /// single-valued child keeps the last value seen.
        /// </summary>
        public PQXMeasurement(XmlNode node)
        {
            init();

            var id = PQXFile.XMLFindAttributeValueByLocalName(node, "Id");
            // A missing Id attribute returns an empty string, so Id stays empty rather than null.
            if (!string.IsNullOrEmpty(id))
            {
                Id = id;
            }

            List<PQXPrintedInkInfo> printedInkInfoList = new List<PQXPrintedInkInfo>();
            for (int ii = 0; ii < node.ChildNodes.Count; ii++)
            {
                if (node.ChildNodes[ii].LocalName == "MeasurementName")
                {
                    MeasurementName = node.ChildNodes[ii].InnerText;
                }
                else if (node.ChildNodes[ii].LocalName == "PatchType")
                {
                    // Enum.Parse is case sensitive and throws on unknown text; when reached
                    // through PQXFile.FromString that exception makes the whole load return null.
                    PatchType = (PatchTypeType)System.Enum.Parse(typeof(PatchTypeType), node.ChildNodes[ii].InnerText);
                }
                else if (node.ChildNodes[ii].LocalName == "AveragingMethod")
                {
                    AveragingMethod = node.ChildNodes[ii].InnerText;
                }
                else if (node.ChildNodes[ii].LocalName == "ItemsPerAverage")
                {
                    int value;
                    // A non-numeric value leaves value at 0, which the writer treats as absent, so
                    // bad input is silently dropped on save.
                    int.TryParse(node.ChildNodes[ii].InnerText, out value);
                    ItemsPerAverage = value;
                }
                else if (node.ChildNodes[ii].LocalName == "PatchesPerAverage")
                {
                    int value;
                    int.TryParse(node.ChildNodes[ii].InnerText, out value);
                    PatchesPerAverage = value;
                }
                else if (node.ChildNodes[ii].LocalName == "PQXSubstrateIdLink")
                {
                    PQXSubstrateIdLink = node.ChildNodes[ii].InnerText;
                }
                else if (node.ChildNodes[ii].LocalName == "PrintInkInfo")
                {
                    printedInkInfoList.Add(new PQXPrintedInkInfo(node.ChildNodes[ii]));
                }
                else if (node.ChildNodes[ii].LocalName == "CxFSampleObjectIdLink")
                {
                    CxFSampleObjectIdLink = node.ChildNodes[ii].InnerText;
                }
                else if (node.ChildNodes[ii].LocalName == "CxFReferenceObjectIdLink")
                {
                    CxFReferenceObjectIdLink = node.ChildNodes[ii].InnerText;
                }
            }

            PrintedInkInfo = printedInkInfoList.ToArray();
        }

        public XmlElement ToXMLElement(XmlDocument doc)
        {
            // Elements are created without a namespace URI; the default xmlns attribute set on the
            // PQX root only affects how the saved text is read back.
            XmlElement measurementNode = doc.CreateElement("Measurement");

            // Id is written even when empty, because the attribute is required.
            measurementNode.SetAttribute("Id", Id);

            if (!string.IsNullOrEmpty(MeasurementName))
            {
                var node = doc.CreateElement("MeasurementName");
                node.InnerText = MeasurementName;
                measurementNode.AppendChild(node);
            }

            if (PatchType != PatchTypeType.undefined)
            {
                var node = doc.CreateElement("PatchType");
                node.InnerText = PatchType.ToString();
                measurementNode.AppendChild(node);
            }

            if (!string.IsNullOrEmpty(AveragingMethod))
            {
                var node = doc.CreateElement("AveragingMethod");
                node.InnerText = AveragingMethod;
                measurementNode.AppendChild(node);
            }

            // Zero or negative counts are omitted, so 0 cannot be written explicitly.
            if (ItemsPerAverage > 0)
            {
                var node = doc.CreateElement("ItemsPerAverage");
                node.InnerText = ItemsPerAverage.ToString();
                measurementNode.AppendChild(node);
            }

            if (PatchesPerAverage > 0)
            {
                var node = doc.CreateElement("PatchesPerAverage");
                node.InnerText = PatchesPerAverage.ToString();
                measurementNode.AppendChild(node);
            }

            if (!string.IsNullOrEmpty(PQXSubstrateIdLink))
            {
                var node = doc.CreateElement("PQXSubstrateIdLink");
                node.InnerText = PQXSubstrateIdLink;
                measurementNode.AppendChild(node);
            }

            // Child order follows the field order here; changing it changes the element order in
            // the saved file.
            if (PrintedInkInfo != null && PrintedInkInfo.Length > 0)
            {
                foreach (var pNode in PrintedInkInfo)
                {
                    measurementNode.AppendChild(pNode.ToXMLElement(doc));
                }
            }

            if (!string.IsNullOrEmpty(CxFSampleObjectIdLink))
            {
                var node = doc.CreateElement("CxFSampleObjectIdLink");
                node.InnerText = CxFSampleObjectIdLink;
                measurementNode.AppendChild(node);
            }

            if (!string.IsNullOrEmpty(CxFReferenceObjectIdLink))
            {
                var node = doc.CreateElement("CxFReferenceObjectIdLink");
                node.InnerText = CxFReferenceObjectIdLink;
                measurementNode.AppendChild(node);
            }

            return measurementNode;
        }

        #endregion
    }
}
