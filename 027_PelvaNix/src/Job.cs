/*
 * Models a print job as one mutable object holding text fields, an ordered ink list, a color bar
 * of patches, tolerances, score cards, scans and a device setup. The tolerance list puts one entry
 * per ink first, followed by gray balance, overprint, G7 mixture and substrate entries. init
 * builds an empty job, initFromXMLNode fills one from a Job XML element, and ToXmlNode writes it
 * back using the same element names the reader matches. Assigning Inks or ColorBar through their
 * setters cascades: tolerances, bar patches, score cards and average delta E apply flags are
 * rebuilt to match. Because of that cascade, the order in which constructors assign these
 * properties decides which values survive.
 */
using System;
using System.Xml;
using Zalterix.ColorLibrary;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

namespace PelvaNix
{
    /// <summary>
    /// A Zalterix Job.
    /// </summary>
    public class Job
    {
        public static int LATEST_VERSION = 1;

        /// <summary>
        /// Sentinel ID for a job with no assigned key; init resets m_id to it, and an unsaved job
        /// writes -1 as its ID.
        /// </summary>
        public static int UNDEFINED = -1;

        /// <summary>
        /// MAX_INKS is the sum of the process and spot limits below, eight of each.
        /// </summary>
        public static int MAX_INKS = 16;
        public static int MAX_PROCESS_INKS = 8;
        public static int MAX_SPOT_INKS = 8;

        /// <summary>
        /// Sentinel meaning every ink; it has the same value as UNDEFINED, so a -1 argument has to
        /// be read by context.
        /// </summary>
        public static int ALL_INKS = -1;
        /// <summary>
        /// Save tests the path against its own ".set" literal: a path with this extension is
        /// written without scans, while other paths, including JOB_EXT ones, keep them.
        /// </summary>
        public static string SETUP_EXT = ".set";
        public static string JOB_EXT = ".job";

        public static double DEFAULT_MAX_ALLOWED_AVG_DE = 2.5;
        /// <summary>
        /// Default substrate name. initTolerances adds a PAP tolerance whenever Substrate is
        /// non-empty, and updateTolerancesFromColorBar does so for a PAP patch lacking one, so the
        /// default "Any" already qualifies and yields a tolerance built from new Ink("Any").
        /// </summary>
        public static string ANY_SUBSTRATE = "Any";
        public static int MAX_SCANS = 1000;

        #region private vars

        private int m_id = UNDEFINED;
        private string m_groupIDs = "";		// delimited list of IDs (ID followed by delimiter)
        private string m_name = "";
        private string m_description = "";
        private string m_customer = "";
        private string m_note = "";
        private string m_number = "";
        private string m_operator = "";
        private string m_substrate = ANY_SUBSTRATE;
        private string m_manager = "";
        private string m_device = "";
        private string m_setup = "";
        private string m_printerName = "";
        private string m_printerLocation = "";
        private string m_clientJobId = "";
        private string m_brandName = "";
        private string m_product = "";

        /// <summary>
        /// Local "now" with its Kind set to Unspecified. ToXmlNode calls ToUniversalTime on it, and
        /// .NET treats an Unspecified value as local for that conversion, so the saved text is the
        /// UTC equivalent of the local clock.
        /// </summary>
        private DateTime m_printedDate = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);

        /// <summary>
        /// Ink order is meaningful: ink i is paired with tolerance type ToleranceType.C + i, with
        /// m_tolerances[i], and with color bar patches whose InkIndex is i.
        /// </summary>
        private Ink[] m_inks;
        private Alarm m_alarm = null;
        private ColorBar m_colorBar = null;

        /// <summary>
        /// Each constructor replaces these four initial values. init calls
        /// initIllumObsFilterDEFormFromToleranceData, which with no tolerances falls back to D50,
        /// CIE_1931, Status T and CIE1976; the copy constructor assigns them from the source.
        /// </summary>
        private IlluminantType m_illum = IlluminantType.D50;
        private ObserverType m_obs;
        private FilterType m_filter = FilterType.STATUS_T_FILTER;
        private DeltaEFormulaType m_deform = Zalterix.ColorLibrary.DeltaEFormulaType.CIE2000;
        private DateTime m_lastModified = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);

        /// <summary>
        /// Layout built by initTolerances: the first Inks.Length entries belong to the inks in
        /// order, then gray balance (BAL) entries, CM, CY, MY, G7 mixture entries and finally the
        /// substrate. updateTolerancesFromInks and findToleranceByInk rely on the ink entries
        /// coming first.
        /// </summary>
        private Tolerance[] m_tolerances;
        /// <summary>
        /// Kept apart from m_tolerances; init sets it to an empty array and the copy constructor
        /// rebuilds it only when the source has one.
        /// </summary>
        private Tolerance[] m_origTolerances;
        private ScoreCard[] m_scoreCards;
        private ScoreWeights m_scoreWeights;
        private string m_scoreCardType = string.Empty;
        /// <summary>
        /// Not touched by init, so 75.0 stays in place for every constructor except the copy
        /// constructor, which takes the source's value.
        /// </summary>
        private double m_minPassingScore = 75.0;
        /// <summary>
        /// Holds Scan objects as untyped entries; readers cast each element back to Scan.
        /// </summary>
        private ArrayList m_scans;

        private DevSetup m_devSetup;

        // must be a valid index into m_scans (or -1 if no make ready index)
        private int m_makeReadyScanIndex = -1;
        // must be a valid index into m_scans (or -1 if no OKSheet index)
        private int m_okSheetScanIndex = -1;
        /// <summary>
        /// Read by findColorDescription: when set, a solid or dot patch label starting with "100%"
        /// is dropped and only the ink name is shown.
        /// </summary>
        private bool m_InkColorRepresentAllPatches = false;

        /// <summary>
        /// Holds one apply flag per patch; the flag count is the color bar's PatchCount, or the ink
        /// count when the bar has no patches.
        /// </summary>
        AvgDETolerance m_avgDETolerance;

        /// <summary>
        /// Base values for the initTolerance overloads: DeltaE is m_de and the density window runs
        /// from Density minus m_deltaMinD to Density plus m_deltaMaxD, so a density of 1.40 gives
        /// MinD 1.35 and MaxD 1.45.
        /// </summary>
        private double m_de = 2.0;
        private double m_deltaMinD = 0.05;
        private double m_deltaMaxD = 0.05;

        // parameters for determining tonal scheme for a press
        private double m_midToneSpread = -1;
        private MeasurementConditionType m_measurementCondition;
        // color standard filename in ISO
        private string m_colorStandardFileName = string.Empty;

        // status filter for spot colors
        private FilterType m_spotfilter = FilterType.Unknown;

        /// <summary>
        /// Defaults to true; init also sets AllowOKSheet true and the copy constructor carries the
        /// source value over.
        /// </summary>
        private bool m_allowOKSheet = true;

        /// <summary>
        /// True only for the two SpectroEdge job types; any other JobType, including the Basic type
        /// that init sets, reports false.
        /// </summary>
        public bool IsVisionJob
        {
          get { return (JobType == JobType.SpectroEdge || JobType == JobType.SpectroEdge2); }
        }

        #endregion private vars

        /// <summary>
        /// Copied by the copy constructor but not written by ToXmlNode, so it does not survive a
        /// save and reload.
        /// </summary>
        public string ProcessColorProfileName { get; set; } = string.Empty;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Job()
        {
            // init gives the inks, color bar, tolerances, score cards, scans, alarm, device setup
            // and average delta E tolerance empty instances, which ToXmlNode dereferences without
            // null checks.
            init();
        }

        /// <summary>
        /// Constructor that allows specification of de parameters.
        /// </summary>
        /// <param name="de"></param>
        /// <param name="deltaMinD"></param>
        /// <param name="deltaMaxD"></param>
        public Job(double de, double deltaMinD, double deltaMaxD)
        {
            // init resets m_de, m_deltaMinD and m_deltaMaxD to 2.0, 0.05 and 0.05, so the caller's
            // values have to be stored after it; they then shape the tolerances later produced by
            // initTolerance.
            init();
            m_de = de;
            m_deltaMinD = deltaMinD;
            m_deltaMaxD = deltaMaxD;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public Job(Job inCopy)
        {
            // Copies property by property without calling init. Assigning Inks runs its setter's
            // cascade, which builds tolerances and a color bar from the inks. ColorBar and
            // Tolerances are assigned afterwards, so the source's bar and tolerance list replace
            // whatever that cascade produced.
            ID = inCopy.ID;
            Setup = inCopy.Setup;
            Name = inCopy.Name;
            Description = inCopy.Description;
            Product = inCopy.Product;
            Customer = inCopy.Customer;
            Note = inCopy.Note;
            Number = inCopy.Number;
            Operator = inCopy.Operator;
            Manager = inCopy.Manager;
            Device = inCopy.Device;
            LastModified = inCopy.LastModified;
            Alarm = inCopy.Alarm;
            // The setter allocates a new array, but it holds the same Ink objects as the source
            // job.
            Inks = inCopy.Inks;
            // The ColorBar setter needs m_inks already set, because its cascade reads
            // m_inks.Length when refreshing tolerance dot percents.
            ColorBar = inCopy.ColorBar;
            // Only the array is new; the Tolerance objects are the source's own. ScoreCards on the
            // next line are instead passed one by one through the ScoreCard constructor.
            Tolerances = inCopy.Tolerances;
            ScoreCards = inCopy.ScoreCards;
            ScoreWeights = inCopy.ScoreWeights;
            Illuminant = inCopy.Illuminant;
            Observer = inCopy.Observer;
            SpotColorToneValue = inCopy.SpotColorToneValue;
            ProcessColorToneValue = inCopy.ProcessColorToneValue;
            Filter = inCopy.Filter;
            SpotDensityFilter = inCopy.SpotDensityFilter;
            ProcessDeltaEFormula = inCopy.ProcessDeltaEFormula;
            SpotDeltaEFormula = inCopy.SpotDeltaEFormula;
            G7DeltaEFormula = inCopy.G7DeltaEFormula;
            Substrate = inCopy.Substrate;
            DeviceSetup = inCopy.DeviceSetup;
            GroupIDs = inCopy.GroupIDs;
            MakeReadyIndex = inCopy.MakeReadyIndex;
            OKSheetIndex = inCopy.OKSheetIndex;
            // The AverageDETolerance setter stores whatever reference it gets, so a new instance
            // is built here from the source's rather than sharing it.
            AverageDETolerance = new AvgDETolerance(inCopy.AverageDETolerance);
            PrinterName = inCopy.PrinterName;
            PrinterLocation = inCopy.PrinterLocation;
            PrintedDate = inCopy.PrintedDate;
            BrandName = inCopy.BrandName;
            ClientJobId = inCopy.ClientJobId;
            ColorStandardFileName = inCopy.ColorStandardFileName;
            ApplyG7SCCA = inCopy.ApplyG7SCCA;
            AllowOKSheet = inCopy.AllowOKSheet;
            AllowSubstrateDE = inCopy.AllowSubstrateDE;
            AllowProcessSolidsDE = inCopy.AllowProcessSolidsDE;
            AllowProcessSolidsDD = inCopy.AllowProcessSolidsDD;
            AllowSpotSolidsDE = inCopy.AllowSpotSolidsDE;
            AllowSpotSolidsDD = inCopy.AllowSpotSolidsDD;
            AllowTintsTVI = inCopy.AllowTintsTVI;
            AllowTintsMTS = inCopy.AllowTintsMTS;
            AllowOverprintsDE = inCopy.AllowOverprintsDE;
            AllowOverprintsTrap = inCopy.AllowOverprintsTrap;
            AllowGrayBalanceDE = inCopy.AllowGrayBalanceDE;
            AllowG7DLCh = inCopy.AllowG7DLCh;
            AllowG7DD = inCopy.AllowG7DD;
            EnableColorDrive = inCopy.EnableColorDrive;
            EnableWarningThreshold = inCopy.EnableWarningThreshold;
            ProcessDeltaEFormulaLCHFactors = inCopy.ProcessDeltaEFormulaLCHFactors;
            SpotDeltaEFormulaLCHFactors = inCopy.SpotDeltaEFormulaLCHFactors;
            G7DeltaEFormulaLCHFactors = inCopy.G7DeltaEFormulaLCHFactors;
            AniloxLutId = inCopy.AniloxLutId;
            JobType = inCopy.JobType;
            MinPassingScore = inCopy.MinPassingScore;
            ScoreCardType = inCopy.ScoreCardType;
            SpectroXML = inCopy.SpectroXML;
            ColorCount = inCopy.ColorCount;
            ColorDriveXmlT1Response = inCopy.ColorDriveXmlT1Response;
            IsTemplate = inCopy.IsTemplate;
            SCCA = inCopy.SCCA;
            SpecWarningThreshold = inCopy.SpecWarningThreshold;
            MidToneSpread = inCopy.MidToneSpread;
            MeasurementCondition = inCopy.MeasurementCondition;
            InkColorRepresentAllPatches = inCopy.InkColorRepresentAllPatches;
            UserName = inCopy.UserName;
            JobScore = inCopy.JobScore;
            ProcessColorProfileName = inCopy.ProcessColorProfileName;
            // These tolerance defaults have no public properties, so they are copied directly from
            // the source's private fields.
            m_de = inCopy.m_de;
            m_deltaMinD = inCopy.m_deltaMinD;
            m_deltaMaxD = inCopy.m_deltaMaxD;
            // The OrigTolerances setter reads value.Length, so it is called only when the source
            // has a list. Otherwise m_origTolerances stays unassigned here, because init is not
            // run.
            if (inCopy.OrigTolerances != null)
            {
                OrigTolerances = inCopy.OrigTolerances;
            }
            //copy scans array list
            m_scans = new ArrayList();
            // The new list holds the same Scan objects as the source; Scans returns a fresh array
            // snapshot on each read.
            for (int i = 0; i < inCopy.Scans.Length; i++)
            {
                m_scans.Add(inCopy.Scans[i]);
            }

            // Custom fields are not carried over: the copy starts with an empty Fields array, and
            // Sets is left unassigned.
            m_fields = new object[0];

            // CopyTo fills a new array with the source's element references, so either job can
            // replace entries without affecting the other while still sharing the element objects.
            Standards = new object[inCopy.Standards.Length];
            inCopy.Standards.CopyTo(Standards, 0);
        }

        /// <summary>
        /// If the xml filePath is a valid path and is a valid xml file representing a Job, this constructor
        /// will initialize the Job based upon the xml file.  Otherwise, the default Job is created.
        /// </summary>
        public Job(string filePath)
        {
            // Reads a Job file. A root element with another name leaves the init defaults. The
            // catch discards any failure, such as a missing file, malformed XML or an unparsable
            // value, leaving the init defaults plus whatever fields initFromXMLNode had set before
            // the exception.
            init();
            try
            {
                XmlDocument docXML = new XmlDocument();
                docXML.Load(filePath);
                XmlElement elem = docXML.DocumentElement;
                if (elem.Name.Equals("Job"))
                {
                    initFromXMLNode(elem);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Same behavior as the file constructor, but it parses XML text held in a string; a
        /// failure again leaves the init defaults, possibly with some fields already loaded.
        /// </summary>
        public Job(string xml, int len)
        {
            init();
            try
            {
                XmlDocument docXML = new XmlDocument();
                docXML.LoadXml(xml);
                XmlElement elem = docXML.DocumentElement;
                if (elem.Name.Equals("Job"))
                {
                    initFromXMLNode(elem);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Counts the children of the first Inks element under a Job root without building a Job.
        /// Returns 0 when the file cannot be read or parsed, the root is not Job, or there is no
        /// Inks element. It counts child nodes, so a comment node inside Inks would also be
        /// counted.
        /// </summary>
        public static int FindNumInks(string filePath)
        {
            int numInks = 0;
            try
            {
                XmlDocument docXML = new XmlDocument();
                docXML.Load(filePath);
                XmlElement elem = docXML.DocumentElement;
                if (elem.Name.Equals("Job"))
                {
                    for (int i = 0; i < elem.ChildNodes.Count; ++i)
                    {
                        XmlNode node = elem.ChildNodes[i];
                        if (node.Name.Equals("Inks"))
                        {
                            numInks = node.ChildNodes.Count;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            return numInks;
        }

        // NOTE: Data Set changes here must also be updated in Job::ToXmlNode and Job::init 
        private void initFromXMLNode(XmlNode node)
        {
            // Expects init to have run first, because an element missing from the XML leaves its
            // field at the init value. Children are matched by exact name in any order and unknown
            // names are ignored. A repeated scalar element overwrites the earlier value, while
            // repeated Scans elements append to the same list. The scans list is replaced up front
            // so loaded scans do not join earlier ones.
            m_scans = new ArrayList();
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                XmlNode childNode = node.ChildNodes[i];
                if (childNode.Name.Equals("ID"))
                {
                    // int.Parse throws on non-numeric text; in the file and string constructors
                    // that ends the load at this point.
                    ID = int.Parse(childNode.InnerText);
                }
                else if (childNode.Name.Equals("Setup"))
                {
                    Setup = childNode.InnerText;
                }
                else if (childNode.Name.Equals("GroupIDs"))
                {
                    GroupIDs = childNode.InnerText;
                }
                else if (childNode.Name.Equals("Name"))
                {
                    Name = childNode.InnerText;
                }
                else if (childNode.Name.Equals("Description"))
                {
                    Description = childNode.InnerText;
                }
                else if (childNode.Name.Equals("Product"))
                {
                    Product = childNode.InnerText;
                }
                else if (childNode.Name.Equals("Customer"))
                {
                    Customer = childNode.InnerText;
                }
                else if (childNode.Name.Equals("Note"))
                {
                    Note = childNode.InnerText;
                }
                else if (childNode.Name.Equals("Number"))
                {
                    Number = childNode.InnerText;
                }
                else if (childNode.Name.Equals("Operator"))
                {
                    Operator = childNode.InnerText;
                }
                else if (childNode.Name.Equals("Manager"))
                {
                    Manager = childNode.InnerText;
                }
                else if (childNode.Name.Equals("Device"))
                {
                    Device = childNode.InnerText;
                }
                else if (childNode.Name.Equals("Substrate"))
                {
                    Substrate = childNode.InnerText;
                }
                else if (childNode.Name.Equals("LastModified"))
                {
                    DateTime uTCTime;
                    // ToXmlNode stores this value as UTC text. TryParse yields a value of
                    // Unspecified kind, which ToLocalTime treats as UTC, so the round trip
                    // restores the local time. Text that fails to parse keeps the init value, and
                    // both sides use the current culture's date format.
                    if (DateTime.TryParse(childNode.InnerText, out uTCTime))
                    {
                        LastModified = uTCTime.ToLocalTime();
                    }
                }
                else if (childNode.Name.Equals("PrinterName"))
                {
                    PrinterName = childNode.InnerText;
                }
                else if (childNode.Name.Equals("PrinterLocation"))
                {
                    PrinterLocation = childNode.InnerText;
                }
                else if (childNode.Name.Equals("BrandName"))
                {
                    BrandName = childNode.InnerText;
                }
                else if (childNode.Name.Equals("ClientJobId"))
                {
                    ClientJobId = childNode.InnerText;
                }
                else if (childNode.Name.Equals("PrintedDate"))
                {
                    // Uses the same UTC to local conversion as LastModified, with the same
                    // fallback when parsing fails.
                    DateTime uTCTime;
                    if (DateTime.TryParse(childNode.InnerText, out uTCTime))
                    {
                        PrintedDate = uTCTime.ToLocalTime();
                    }
                }
                else if (childNode.Name.Equals("Alarm"))
                {
                    // Built from the element and then passed through the Alarm setter, which
                    // constructs a further instance from it.
                    Alarm = new Alarm(childNode);
                }
                else if (childNode.Name.Equals("ColorBar"))
                {
                    // Assigned through the setter, so its cascade runs here. In the order
                    // ToXmlNode writes, the inks are already loaded and m_tolerances is still the
                    // empty init array. The cascade can therefore only append gray balance,
                    // overprint, G7 or substrate tolerances, and the Tolerances element that
                    // follows replaces the whole array.
                    ColorBar = new ColorBar(childNode);
                }
                else if (childNode.Name.Equals("Inks"))
                {
                    // Stored directly rather than through the Inks setter, so loading inks does
                    // not rebuild tolerances, patches or score cards; there is one Ink per child
                    // node.
                    m_inks = new Ink[childNode.ChildNodes.Count];
                    for (int j = 0; j < m_inks.Length; j++)
                    {
                        m_inks[j] = new Ink(childNode.ChildNodes[j]);
                    }
                }
                else if (childNode.Name.Equals("Tolerances"))
                {
                    // Replaces the whole array, discarding anything the ColorBar cascade appended
                    // before this element was reached.
                    m_tolerances = new Tolerance[childNode.ChildNodes.Count];
                    for (int k = 0; k < m_tolerances.Length; k++)
                    {
                        m_tolerances[k] = new Tolerance(childNode.ChildNodes[k]);
                    }
                }
                else if (childNode.Name.Equals("ScoreCards"))
                {
                    // Stored directly, bypassing the ScoreCards setter, so cards are not rebuilt
                    // or rematched against the bar at this point.
                    m_scoreCards = new ScoreCard[childNode.ChildNodes.Count];
                    for (int k = 0; k < m_scoreCards.Length; k++)
                    {
                        m_scoreCards[k] = new ScoreCard(childNode.ChildNodes[k]);
                    }
                }
                else if (childNode.Name.Equals("Scans"))
                {
                    for (int k = 0; k < childNode.ChildNodes.Count; k++)
                    {
                        // Appended to the list that was reset at the top of this method.
                        m_scans.Add(new Scan(childNode.ChildNodes[k]));
                    }
                }
                else if (childNode.Name.Equals("DevSetup"))
                {
                    DeviceSetup = new DevSetup(childNode);
                }
                else if (childNode.Name.Equals("MakeReadyCount"))
                {
                    // Text that is not an integer leaves the index at its init value of -1.
                    if (int.TryParse(childNode.InnerText, out int index))
                    {
                        MakeReadyIndex = index;
                    }
                }
                else if (childNode.Name.Equals("OKSheetIndex"))
                {
                    // As with the make-ready index, non-integer text leaves the init value of -1.
                    if (int.TryParse(childNode.InnerText, out int index))
                    {
                        OKSheetIndex = index;
                    }
                }
                else if (childNode.Name.Equals("AvgDETolerance"))
                {
                    // Replaces the init instance as read, including its apply flags; no resizing
                    // against the bar happens here.
                    AverageDETolerance = new AvgDETolerance(childNode);
                }
            }
            // Runs after all children are read, so the job's illuminant, observer, density filter
            // and process delta E formula follow the first loaded tolerance. A job without
            // tolerances gets the D50, CIE_1931, Status T and CIE1976 fallback.
            initIllumObsFilterDEFormFromToleranceData();
            // Final reconciliation with the loaded bar: it refreshes ink tolerance dot percents
            // and appends any gray balance, overprint, G7 or substrate tolerance the bar needs but
            // the file lacked. inksChanged is false because the inks came from the same file.
            updateTolerancesFromColorBar(false);
        }

        /// <summary>
        /// Constructor/
        /// </summary>
        /// <param name="node"></param>
        public Job(XmlNode node)
        {
            // Unlike the path and string constructors, this one has no try block and does not
            // check that the node is named Job, so parse errors reach the caller.
            init();
            initFromXMLNode(node);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="inks"></param>
        /// <param name="cbar"></param>
        /// <param name="tolerances"></param>
        public Job(Ink[] inks, ColorBar cbar, Tolerance[] tolerances)
        {
            // Fields are set directly rather than through the Inks, ColorBar and Tolerances
            // setters, so none of their cascades run and the given tolerances are kept as they
            // are. The ink and tolerance arrays are new but hold the caller's objects, while the
            // color bar is built through its constructor.
            init();
            m_inks = new Ink[inks.Length];
            for (int i = 0; i < m_inks.Length; i++)
            {
                m_inks[i] = inks[i];
            }
            m_colorBar = new ColorBar(cbar);
            m_tolerances = new Tolerance[tolerances.Length];
            for (int i = 0; i < m_tolerances.Length; i++)
            {
                m_tolerances[i] = tolerances[i];
            }
            // One apply flag per patch, or per ink when the bar has no patches: a bar of 0 patches
            // with 4 inks gives 4 flags.
            int numPatches = cbar.PatchCount > 0 ? cbar.PatchCount : inks.Length;
            m_avgDETolerance.InitApplyFlags(numPatches);
        }

        /// <summary>
        /// Return the string xml representation of the Job.
        /// </summary>
        /// <returns></returns>
        public string ToXmlString()
        {
            // Scans are included here since omitScans is false. No XML declaration is added, so
            // the result is just the Job element's markup.
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.AppendChild(ToXmlNode(xmldoc, false));
            return xmldoc.InnerXml;
        }

        /// <summary>
        /// Return the xml node representation of the Job.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public XmlNode ToXmlNode(XmlDocument doc, bool omitScans)
        {
            // NOTE: Data Set changes here must be updated in initFromXmlNode

            XmlElement rootNode = doc.CreateElement("Job");

            // Elements are emitted in a fixed order. initFromXMLNode matches by name, so order
            // matters only where setters cascade: Inks must precede ColorBar, and Tolerances must
            // follow it so the saved list wins. Any element added here needs a matching branch in
            // initFromXMLNode, or it is ignored on load.
            XmlElement idNode = doc.CreateElement("ID");
            idNode.InnerText = ID.ToString();
            rootNode.AppendChild(idNode);

            XmlElement setupNode = doc.CreateElement("Setup");
            setupNode.InnerText = Setup;
            rootNode.AppendChild(setupNode);

            XmlElement groupIDsNode = doc.CreateElement("GroupIDs");
            groupIDsNode.InnerText = GroupIDs;
            rootNode.AppendChild(groupIDsNode);

            XmlElement nameNode = doc.CreateElement("Name");
            nameNode.InnerText = Name;
            rootNode.AppendChild(nameNode);

            XmlElement descNode = doc.CreateElement("Description");
            descNode.InnerText = Description;
            rootNode.AppendChild(descNode);

            XmlElement productNode = doc.CreateElement("Product");
            productNode.InnerText = Product;
            rootNode.AppendChild(productNode);

            XmlElement custNode = doc.CreateElement("Customer");
            custNode.InnerText = Customer;
            rootNode.AppendChild(custNode);

            XmlElement noteNode = doc.CreateElement("Note");
            noteNode.InnerText = Note;
            rootNode.AppendChild(noteNode);

            XmlElement numberNode = doc.CreateElement("Number");
            numberNode.InnerText = Number;
            rootNode.AppendChild(numberNode);

            XmlElement devNode = doc.CreateElement("Device");
            devNode.InnerText = Device;
            rootNode.AppendChild(devNode);

            XmlElement operNode = doc.CreateElement("Operator");
            operNode.InnerText = Operator;
            rootNode.AppendChild(operNode);

            XmlElement managerNode = doc.CreateElement("Manager");
            managerNode.InnerText = Manager;
            rootNode.AppendChild(managerNode);

            XmlElement modifiedNode = doc.CreateElement("LastModified");
            // Saved as UTC in the current culture's default DateTime text; initFromXMLNode
            // converts it back to local time.
            modifiedNode.InnerText = LastModified.ToUniversalTime().ToString();//saving time in UTC
            rootNode.AppendChild(modifiedNode);

            XmlElement substrateNode = doc.CreateElement("Substrate");
            substrateNode.InnerText = Substrate.ToString();
            rootNode.AppendChild(substrateNode);

            // Alarm, ColorBar, DeviceSetup and AverageDETolerance are dereferenced without null
            // checks; init gives each of them an instance.
            XmlNode alarmNode = Alarm.ToXmlNode(doc);
            rootNode.AppendChild(alarmNode);

            XmlElement inksNode = doc.CreateElement("Inks");
            // Ink order in the file is the job's ink order, which ties each ink to its tolerance
            // and patch indexes on reload.
            for (int i = 0; i < m_inks.Length; i++)
            {
                XmlNode inkNode = m_inks[i].ToXmlNode(doc);
                inksNode.AppendChild(inkNode);
            }
            rootNode.AppendChild(inksNode);

            XmlNode colorBarNode = ColorBar.ToXmlNode(doc);
            rootNode.AppendChild(colorBarNode);

            XmlElement tolerancesNode = doc.CreateElement("Tolerances");
            for (int i = 0; i < m_tolerances.Length; i++)
            {
                XmlNode tolNode = m_tolerances[i].ToXmlNode(doc);
                tolerancesNode.AppendChild(tolNode);
            }
            rootNode.AppendChild(tolerancesNode);

            XmlElement scoreCardNode = doc.CreateElement("ScoreCards");
            for (int i = 0; i < m_scoreCards.Length; i++)
            {
                XmlNode scoreNode = m_scoreCards[i].ToXmlNode(doc);
                scoreCardNode.AppendChild(scoreNode);
            }
            rootNode.AppendChild(scoreCardNode);

            XmlElement scansNode = doc.CreateElement("Scans");
            // With omitScans the Scans element is still written, only empty, so a reload produces
            // a job with zero scans.
            if (!omitScans)
            {
                for (int i = 0; i < m_scans.Count; i++)
                {
                    XmlNode scanNode = ((Scan)m_scans[i]).ToXmlNode(doc);
                    scansNode.AppendChild(scanNode);
                }
            }
            rootNode.AppendChild(scansNode);

            XmlNode devSetupNode = DeviceSetup.ToXmlNode(doc);
            rootNode.AppendChild(devSetupNode);

            XmlElement makeReadyCountNode = doc.CreateElement("MakeReadyCount");
            // Written value is MakeReadyIndex, which initFromXMLNode reads back from this element.
            makeReadyCountNode.InnerText = MakeReadyIndex.ToString();
            rootNode.AppendChild(makeReadyCountNode);

            // -1 is written when no OK sheet is set, and it reads back as -1.
            XmlElement oKSheetIndexNode = doc.CreateElement("OKSheetIndex");
            oKSheetIndexNode.InnerText = OKSheetIndex.ToString();
            rootNode.AppendChild(oKSheetIndexNode);

            XmlNode avgDEToleranceNode = AverageDETolerance.ToXmlNode(doc);
            rootNode.AppendChild(avgDEToleranceNode);

            // These five elements are created here but appended after AvgDETolerance, so they are
            // the last children of the Job element.
            XmlElement printerName = doc.CreateElement("PrinterName");
            printerName.InnerText = PrinterName;

            XmlElement printLocNode = doc.CreateElement("PrinterLocation");
            printLocNode.InnerText = PrinterLocation;

            XmlElement brandNameNode = doc.CreateElement("BrandName");
            brandNameNode.InnerText = BrandName;

            XmlElement clientJobIdNode = doc.CreateElement("ClientJobId");
            clientJobIdNode.InnerText = ClientJobId;

            XmlElement printDateNode = doc.CreateElement("PrintedDate");
            printDateNode.InnerText = PrintedDate.ToUniversalTime().ToString();//saving time in UTC

            rootNode.AppendChild(printerName);
            rootNode.AppendChild(printLocNode);
            rootNode.AppendChild(brandNameNode);
            rootNode.AppendChild(clientJobIdNode);
            rootNode.AppendChild(printDateNode);

            return rootNode;
        }

        /// <summary>
        /// Recalculate the nextScanID based on the list of scans in the job.
        /// If there are no scans, the nextScanID defaults to 0.
        /// </summary>
        private int calcNextScanID()
        {
            // Returns one more than the largest scan ID: scans with IDs 3, 7 and 5 give 8, and an
            // empty or null list leaves -1 and so gives 0.
            int nextScanID = -1;
            if (m_scans != null)
            {
                for (int i = 0; i < m_scans.Count; i++)
                {
                    nextScanID = Math.Max(((Scan)m_scans[i]).ID, nextScanID);
                }
            }
            return nextScanID + 1;
        }

        /// <summary>
        /// Add a scan to the job.
        /// </summary>
        public int addScan(Scan scan)
        {
            // Appends the scan with its ID left as is; the return value is that ID, not the scan's
            // position in the list.
            m_scans.Add(scan);
            return scan.ID;
        }

        /// <summary>
        /// Remove the scan.
        /// </summary>
        public void removeScan(int scanIndex)
        {
            // Out-of-range indexes remove nothing. MakeReadyIndex is cleared to -1 when it named
            // the removed position.
            if (scanIndex >= 0 && scanIndex < m_scans.Count)
            {
                m_scans.RemoveAt(scanIndex);
            }
            if (MakeReadyIndex == scanIndex)
            {
                MakeReadyIndex = -1;
            }
        }

        public void RemoveScoreCard(int cardIndex)
        {
            // Out-of-range indexes leave the cards unchanged.
            if (cardIndex < 0 || cardIndex >= m_scoreCards.Length)
            {
                return;
            }

            // Builds an array one shorter and passes the surviving cards through the ScoreCard
            // constructor, closing the gap: removing index 1 from four cards moves cards 2 and 3
            // down to 1 and 2.
            ScoreCard[] newCards = new ScoreCard[m_scoreCards.Length - 1];
            for (int i = 0; i < cardIndex; i++)
            {
                newCards[i] = new ScoreCard(m_scoreCards[i]);
            }
            for (int i = cardIndex + 1; i < m_scoreCards.Length; i++)
            {
                newCards[i - 1] = new ScoreCard(m_scoreCards[i]);
            }
            m_scoreCards = newCards;
        }

        /// <summary>
        /// Remove all scans on the Job.
        /// </summary>
        public void removeAllScans()
        {
            // Relies on m_scans existing, which init and the copy constructor ensure; ClearScans
            // below also accepts a null list.
            m_scans.Clear();
        }

        public void ClearScans()
        {
            if (m_scans == null) return;

            m_scans.Clear();
        }

        public int ScanCount
        {
            get
            {
                // Returns 0 instead of throwing when there is no list.
                if (m_scans == null) return 0;

                return m_scans.Count;
            }
        }

        public int ProcessInkCount
        {
            get
            {
                // Counts inks whose IsSpot is false. SpotInkCount subtracts this from the total,
                // so 6 inks with 2 spots give 4 process inks and 2 spot inks.
                if (m_inks == null) return 0;

                int count = 0;
                for (int i = 0; i < m_inks.Length; ++i)
                {
                    if (!m_inks[i].IsSpot)
                    {
                        ++count;
                    }
                }
                return count;
            }
        }

        public int SpotInkCount
        {
            get
            {
                if (m_inks == null) return 0;

                return m_inks.Length - ProcessInkCount;
            }
        }

        public bool InksAreEqual(Ink[] inks)
        {
            // The lengths must match. A position where either side holds null is skipped and
            // counts as equal; otherwise Ink.Equals decides.
            if (Inks.Length != inks.Length)
            {
                return false;
            }

            for (int i = 0; i < Inks.Length; ++i)
            {
                if (Inks[i] != null && inks[i] != null  && !Inks[i].Equals(inks[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same rule as InksAreEqual: equal lengths, null positions skipped, Tolerance.Equals for
        /// the rest.
        /// </summary>
        public bool TolerancesAreEqual(Tolerance[] tols)
        {
            if (Tolerances.Length != tols.Length)
            {
                return false;
            }

            for (int i = 0; i < Tolerances.Length; ++i)
            {
                if (Tolerances[i] != null && tols[i] != null && !Tolerances[i].Equals(tols[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same rule again for score cards, using ScoreCard.Equals on positions where both sides
        /// are non-null.
        /// </summary>
        public bool ScoreCardsAreEqual(ScoreCard[] cards)
        {
            if (ScoreCards.Length != cards.Length)
            {
                return false;
            }

            for (int i = 0; i < ScoreCards.Length; ++i)
            {
                if (ScoreCards[i] != null && cards[i] != null && !ScoreCards[i].Equals(cards[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Initialize the ColorBar enumeration from Inks.
        /// </summary>
        public void initColorBarFromInks()
        {
            // Rebuilds the bar from scratch: existing patches are replaced by one default Patch
            // per ink, and InkNames takes the ink names in order. Nothing happens when there are
            // no inks, and a bar is created if none exists.
            if (m_inks == null)
            {
                return;
            }
            if (m_colorBar == null)
            {
                m_colorBar = new ColorBar();
            }
            string[] inkNames = new string[m_inks.Length];
            m_colorBar.Patches = new Patch[m_inks.Length];
            for (int i = 0; i < m_inks.Length; i++)
            {
                m_colorBar.Patches[i] = new Patch();
                inkNames[i] = m_inks[i].Name;
            }
            m_colorBar.InkNames = inkNames;
        }

        /// <summary>
        /// Return a Tolerance with the given type, delta e, delta d.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public Tolerance initTolerance(ToleranceType type)
        {
            // Builds a tolerance with no ink behind it; initTolerances and
            // updateTolerancesFromColorBar use it for the CM, CY and MY overprints. Types in the
            // S1 to S8 range use SpotDeltaEFormula, the five listed gray and G7 mixture types use
            // G7DeltaEFormula, and anything else uses the process formula.
            Tolerance result = new Tolerance(type);
            bool spotColor = type >= ToleranceType.S1 && type <= ToleranceType.S8;
            bool g7Color = type == ToleranceType.BAL ||
                           type == ToleranceType.HC_CMY ||
                           type == ToleranceType.HR_CMY ||
                           type == ToleranceType.SC_CMY ||
                            type == ToleranceType.G7_CMY;

            if (spotColor)
            {
                result.DeltaEFormula = SpotDeltaEFormula;
            }
            else if (g7Color)
            {
                result.DeltaEFormula = G7DeltaEFormula;
            }
            else
            {
                result.DeltaEFormula = ProcessDeltaEFormula;
            }

            result.DeltaE = m_de;
            // For BAL, CY and MY the density window is left as the Tolerance constructor set it.
            // Other types get a window from Density minus m_deltaMinD to Density plus m_deltaMaxD.
            if (type != ToleranceType.BAL && type != ToleranceType.CY && type != ToleranceType.MY)
            {
                result.MinD = result.Density - m_deltaMinD;
                result.MaxD = result.Density + m_deltaMaxD;
            }
            return result;
        }

        /// <summary>
        /// Return a Balance Tolerance with the given parameters.
        /// </summary>
        /// <param name="cmy"></param>
        /// <returns></returns>
        public Tolerance initTolerance(CMY cmy)
        {
            // Gray balance tolerance for one CMY mix from the bar. Its Lab target is computed from
            // the CMY values by ColorLib, it uses G7DeltaEFormula, and the density window is set
            // around whatever Density the constructor gave.
            Tolerance result = new Tolerance(ToleranceType.BAL);
            result.CMY = cmy;
            result.DeltaEFormula = G7DeltaEFormula;
            result.Lab = ColorLib.CMYToLab(cmy);
            result.DeltaE = m_de;
            result.MinD = result.Density - m_deltaMinD;
            result.MaxD = result.Density + m_deltaMaxD;
            return result;
        }

        /// <summary>
        /// Takes the patch's CMYK as percentages: 50, 40, 40, 0 becomes 0.5, 0.4, 0.4, 0 before
        /// ColorLib converts it to CMY and then to the Lab target. Types in the five-member G7 list
        /// use G7DeltaEFormula, and any other type here uses the process formula rather than the
        /// spot one.
        /// </summary>
        public Tolerance initTolerance(ToleranceType type, double C_percent, double M_percent, double Y_percent,
                double K_percent)
        {
            bool g7Color = type == ToleranceType.BAL ||
                           type == ToleranceType.HC_CMY ||
                           type == ToleranceType.HR_CMY ||
                           type == ToleranceType.SC_CMY ||
                            type == ToleranceType.G7_CMY;

            Tolerance result = new Tolerance(type);
            CMYK cmyk = new CMYK(C_percent / 100.0, M_percent / 100.0, Y_percent / 100.0,
                    K_percent / 100.0);
            CMY cmy = ColorLib.CMYKToCMY(cmyk);
            result.CMY = cmy;
            result.DeltaEFormula = g7Color ? G7DeltaEFormula : ProcessDeltaEFormula;
            result.Lab = ColorLib.CMYToLab(cmy);
            result.DeltaE = m_de;
            result.MinD = result.Density - m_deltaMinD;
            result.MaxD = result.Density + m_deltaMaxD;
            return result;
        }

        /// <summary>
        /// Return a Tolerance with the given type, ink, delta e, delta d.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ink"></param>
        /// <returns></returns>
        public Tolerance initTolerance(ToleranceType type, Ink ink)
        {
            // Builds a tolerance from an ink's own data; this is how the substrate (PAP) tolerance
            // is made. The Lab target is taken from the ink when it holds Lab, or computed under
            // the job's Illuminant and Observer when it holds reflectance. An ink of any other
            // data type leaves Lab as the Tolerance constructor set it.
            bool spotColor = type >= ToleranceType.S1 && type <= ToleranceType.S8;
            bool g7Color = type == ToleranceType.BAL ||
                           type == ToleranceType.HC_CMY ||
                           type == ToleranceType.HR_CMY ||
                           type == ToleranceType.SC_CMY ||
                            type == ToleranceType.G7_CMY;

            Tolerance result = new Tolerance();
            if (ink.Type == Ink.DataType.Lab)
            {
                result.Lab = ink.Lab;
            }
            else if (ink.Type == Ink.DataType.Ref31)
            {
                result.Lab = ink.calcLabColor(Illuminant, Observer);
            }

            result.ToleranceType = type;

            if (spotColor)
            {
                result.DeltaEFormula = SpotDeltaEFormula;
            }
            else if (g7Color)
            {
                result.DeltaEFormula = G7DeltaEFormula;
            }
            else
            {
                result.DeltaEFormula = ProcessDeltaEFormula;
            }

            result.DensityStatus = ink.Filter;
            result.Density = ink.Density;
            result.DeltaE = m_de;
            result.MinD = result.Density - m_deltaMinD;
            result.MaxD = result.Density + m_deltaMaxD;
            return result;
        }

        /// <summary>
        /// Return a Tolerance with the given index, initial ink, delta e, delta d.
        /// </summary>
        /// <param name="inkIndex"></param>
        /// <param name="ink"></param>
        /// <param name="cbar"></param>
        /// <returns></returns>
        public Tolerance initTolerance(int inkIndex, Ink ink, ColorBar cbar)
        {
            // Builds the tolerance for the ink at inkIndex, taking Lab, density and filter from
            // the ink as in the overload above.
            Tolerance result = new Tolerance();
            if (ink.Type == Ink.DataType.Lab)
            {
                result.Lab = ink.Lab;
            }
            else if (ink.Type == Ink.DataType.Ref31)
            {
                result.Lab = ink.calcLabColor(Illuminant, Observer);
            }
            // The type is ToleranceType.C offset by the index, so index 0 gives C and higher
            // indexes step through the enum. Whether the result falls in the S1 to S8 range
            // decides whether SpotDeltaEFormula applies.
            result.ToleranceType = ToleranceType.C + inkIndex;

            bool spotColor = result.ToleranceType >= ToleranceType.S1 && result.ToleranceType <= ToleranceType.S8;
            bool g7Color = result.ToleranceType == ToleranceType.BAL ||
                           result.ToleranceType == ToleranceType.HC_CMY ||
                           result.ToleranceType == ToleranceType.HR_CMY ||
                           result.ToleranceType == ToleranceType.SC_CMY ||
                            result.ToleranceType == ToleranceType.G7_CMY;

            if (spotColor)
            {
                result.DeltaEFormula = SpotDeltaEFormula;
            }
            else if (g7Color)
            {
                result.DeltaEFormula = G7DeltaEFormula;
            }
            else
            {
                result.DeltaEFormula = ProcessDeltaEFormula;
            }

            result.DensityStatus = ink.Filter;
            result.Density = ink.Density;
            result.DeltaE = m_de;
            result.MinD = result.Density - m_deltaMinD;
            result.MaxD = result.Density + m_deltaMaxD;
            // Dot percents come from the bar's patches for this ink; with no bar, an empty list is
            // passed instead.
            ArrayList dotPercents = new ArrayList();
            if (cbar != null)
            {
                dotPercents = cbar.findDotPercents(inkIndex);
            }
            result.setDefaultDotPercents(dotPercents);
            return result;
        }

        /// <summary>
        /// Generate tolerances from inks and colorbar.
        /// </summary>
        public void initTolerances(Ink[] inks, ColorBar cbar)
        {
            // Rebuilds m_tolerances from scratch, sizing the array first from what the bar
            // contains. For example, 4 inks, one gray balance CMY value, CM and CY patches, two G7
            // patches and the default "Any" substrate give 4 + 1 + 2 + 2 + 1 = 10. It then fills
            // the array in the same order: inks, gray balance, CM, CY, MY, G7 mixtures, substrate.
            // The count and the fill steps must stay in step, or entries are left null or the
            // index runs past the end.
            if (inks == null)
            {
                return;
            }
            ArrayList cmys = cbar.findCMYValues();
            int numTolerances = inks.Length + cmys.Count;

            if (cbar.HasPatchType(PatchType.CM))
            {
                numTolerances++;
            }
            if (cbar.HasPatchType(PatchType.CY))
            {
                numTolerances++;
            }
            if (cbar.HasPatchType(PatchType.MY))
            {
                numTolerances++;
            }
            Patch[] g7CMYPatches = cbar.FindPatchesOfTypes(false, PatchType.HC_CMY, PatchType.HR_CMY, PatchType.SC_CMY,PatchType.HC_K,PatchType.HR_K,PatchType.SC_K);
            numTolerances += g7CMYPatches.Length;

            if (Substrate.Length > 0)
            {
                numTolerances++;
            }
            // The job's illuminant, observer and density filter are taken from the first ink
            // before any tolerance is built. They must come first because initTolerance computes
            // reflectance-based Lab targets under Illuminant and Observer.
            m_illum = inks[0].Illuminant;
            m_obs = inks[0].Observer;
            m_filter = inks[0].Filter;
            m_tolerances = new Tolerance[numTolerances];
            for (int i = 0; i < inks.Length; i++)
            {
                m_tolerances[i] = initTolerance(i, inks[i], cbar);
            }
            int index = inks.Length;
            for (int i = 0; i < cmys.Count; i++)
            {
                m_tolerances[index++] = initTolerance((CMY)cmys[i]);
            }
            if (cbar.HasPatchType(PatchType.CM))
            {
                m_tolerances[index++] = initTolerance(ToleranceType.CM);
            }
            if (cbar.HasPatchType(PatchType.CY))
            {
                m_tolerances[index++] = initTolerance(ToleranceType.CY);
            }
            if (cbar.HasPatchType(PatchType.MY))
            {
                m_tolerances[index++] = initTolerance(ToleranceType.MY);
            }
            for (int i = 0; i < g7CMYPatches.Length; i++)
            {
                m_tolerances[index++] = initTolerance(ToleranceTypeFromPatch(g7CMYPatches[i]), g7CMYPatches[i].CMYKPercents[0], g7CMYPatches[i].CMYKPercents[1], g7CMYPatches[i].CMYKPercents[2], g7CMYPatches[i].CMYKPercents[3]);
            }
            if (Substrate.Length > 0)
            {
                Ink inkSubstrate = new Ink(Substrate);
                m_tolerances[index++] = initTolerance(ToleranceType.PAP, inkSubstrate);
            }
        }

        /// <summary>
        /// Add a tolerance at the end of the list.
        /// </summary>
        /// <param name="tol"></param>
        public int AddTolerance(Tolerance tol)
        {
            // Appends tol as given and passes each existing entry through the Tolerance
            // constructor. Returns the new length, so the added tolerance sits at the returned
            // value minus one; a null list is treated as empty.
            int oldlen = m_tolerances == null ? 0 : m_tolerances.Length;

            Tolerance[] newtols = new Tolerance[oldlen + 1];
            for (int i = 0; i < oldlen; ++i)
            {
                newtols[i] = new Tolerance(m_tolerances[i]);
            }
            newtols[oldlen] = tol;
            m_tolerances = newtols;
            return m_tolerances.Length;
        }

        /// <summary>
        /// Add a scorecard at the end of the list.
        /// </summary>
        /// <param name="card"></param>
        public int AddScoreCard(ScoreCard card)
        {
            // Same pattern for score cards: earlier cards are rebuilt, the new one is stored as
            // passed, and the new count is returned.
            int oldlen = m_scoreCards == null ? 0 : m_scoreCards.Length;

            ScoreCard[] newcards = new ScoreCard[oldlen + 1];
            for (int i = 0; i < oldlen; ++i)
            {
                newcards[i] = new ScoreCard(m_scoreCards[i]);
            }
            newcards[oldlen] = card;
            m_scoreCards = newcards;
            return m_scoreCards.Length;
        }

        /// <summary>
        /// Save the job as an xml file to the specified filePath.
        /// </summary>
        public bool Save(string filePath)
        {
            // Returns true only when the document was written; any exception, from serialization
            // or file access, gives false with no detail. A path ending in ".set" is saved without
            // scan data.
            bool result = false;
            try
            {
                XmlDocument docXML = new XmlDocument();
                bool omitScans = filePath.EndsWith(".set");
                docXML.AppendChild(ToXmlNode(docXML, omitScans));
                docXML.Save(filePath);
                result = true;
            }
            catch (Exception)
            {

            }
            return result;
        }

        /// <summary>
        /// Derives the job-level viewing conditions from tolerance 0: its Lab illuminant and
        /// observer, its density status and its delta E formula. Without a usable first tolerance
        /// it falls back to fixed defaults, which is the case in init because it empties
        /// m_tolerances first.
        /// </summary>
        private void initIllumObsFilterDEFormFromToleranceData()
        {
            if (m_tolerances != null && m_tolerances.Length > 0 && m_tolerances[0] != null)
            {
                m_illum = m_tolerances[0].Lab.Illuminant;
                m_obs = m_tolerances[0].Lab.Observer;
                m_filter = m_tolerances[0].DensityStatus;
                m_deform = m_tolerances[0].DeltaEFormula;
            }
            else
            {
                m_illum = IlluminantType.D50;
                m_obs = ObserverType.CIE_1931;
                m_filter = FilterType.STATUS_T_FILTER;
                m_deform = DeltaEFormulaType.CIE1976;
            }
        }

        /// <summary>
        /// Resets the job to an empty state. Order matters: m_tolerances must be emptied before
        /// initIllumObsFilterDEFormFromToleranceData runs, and that call must come before the LCH
        /// factor choice below, which reads m_deform.
        /// </summary>
        private void init()
        {
            m_id = UNDEFINED;
            m_setup = "";
            m_name = "";
            m_description = "";
            m_product = "";
            m_customer = "";
            m_note = "";
            m_number = "";
            m_operator = "";
            m_substrate = ANY_SUBSTRATE;
            m_manager = "";
            m_device = "";
            m_lastModified = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
            m_alarm = new Alarm();
            m_inks = new Ink[0];
            m_colorBar = new ColorBar();
            m_tolerances = new Tolerance[0];
            m_scoreCards = new ScoreCard[0];
            m_scoreWeights = new ScoreWeights();
            m_scans = new ArrayList();
            m_devSetup = new DevSetup();
            m_groupIDs = "";
            m_makeReadyScanIndex = -1;
            m_okSheetScanIndex = -1;
            m_InkColorRepresentAllPatches = false;
            m_avgDETolerance = new AvgDETolerance();
            initIllumObsFilterDEFormFromToleranceData();
            m_printerName = "";
            m_printerLocation = "";
            m_printedDate = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
            m_brandName = "";
            m_clientJobId = "";
            m_de = 2.0;
            m_deltaMinD = 0.05;
            m_deltaMaxD = 0.05;
            m_origTolerances = new Tolerance[0];

            // Custom fields and standards are cleared here. Sets, ScoreCardType, MinPassingScore,
            // MidToneSpread, SpotDeltaEFormula and G7DeltaEFormula are not assigned by init.
            m_fields = new object[0];
            AllowOKSheet = true;
            AllowSubstrateDE = true;
            AllowProcessSolidsDE = true;
            AllowProcessSolidsDD = true;
            AllowSpotSolidsDE = true;
            AllowSpotSolidsDD = true;
            AllowTintsTVI = true;
            AllowTintsMTS = true;
            AllowOverprintsDE = true;
            AllowOverprintsTrap = true;
            AllowGrayBalanceDE = true;
            AllowG7DLCh = true;
            AllowG7DD = true;
            EnableWarningThreshold = false;
            EnableColorDrive = false;
            ColorDriveXmlT1Response = string.Empty;

            // m_deform has just been set to CIE1976 by the fallback above, so the factors come out
            // as 1, 1, 1 here; the CIE1994 branch would give 2, 1, 1.
            if (m_deform == DeltaEFormulaType.CIE1994)
            {
                ProcessDeltaEFormulaLCHFactors = new double[] { 2.0, 1.0, 1.0 };
            }
            else
            {
                ProcessDeltaEFormulaLCHFactors = new double[] { 1.0, 1.0, 1.0 };
            }
            // ColorCount 0, the Basic job type, empty spectro XML and AniloxLutId -1 mark a job
            // where none of these has been set.
            ColorCount=0;
            JobType = JobType.Basic;
            SpectroXML = string.Empty;
            AniloxLutId = -1;
            Standards = new object[0];
        }

        #region Properties

        /// <summary>
        /// The unique primary key for the job.
        /// </summary>
        public int ID
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        /// <summary>
        /// Collection of group IDs where the first ID is followed by a delimiter.
        /// </summary>
        public string GroupIDs
        {
            get
            {
                return m_groupIDs;
            }
            set
            {
                m_groupIDs = value;
            }
        }

        /// <summary>
        /// Name of setup associated with job.
        /// </summary>
        public string Setup
        {
            get
            {
                return m_setup;
            }
            set
            {
                m_setup = value;
            }
        }

        /// <summary>
        /// Name of the Job.
        /// </summary>
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        /// <summary>
        /// Description of the Job.
        /// </summary>
        public string Description
        {
            get
            {
                return m_description;
            }
            set
            {
                m_description = value;
            }
        }

        /// <summary>
        /// Product associated with job.
        /// </summary>
        public string Product
        {
            get
            {
                return m_product;
            }
            set
            {
                m_product = value;
            }
        }

        /// <summary>
        /// Name of the Customer associated with job.
        /// </summary>
        public string Customer
        {
            get
            {
                return m_customer;
            }
            set
            {
                m_customer = value;
            }
        }

        /// <summary>
        /// Name of the Note associated with job.
        /// </summary>
        public string Note
        {
            get
            {
                return m_note;
            }
            set
            {
                m_note = value;
            }
        }

        /// <summary>
        /// Alphanumeric code associated with job.
        /// </summary>
        public string Number
        {
            get
            {
                return m_number;
            }
            set
            {
                m_number = value;
            }
        }

        /// <summary>
        /// Name of the Operator associated with job.
        /// </summary>
        public string Operator
        {
            get
            {
                return m_operator;
            }
            set
            {
                m_operator = value;
            }
        }

        /// <summary>
        /// Name of the Paper Substrate associated with job.
        /// </summary>
        public string Substrate
        {
            get
            {
                return m_substrate;
            }
            set
            {
                m_substrate = value;
            }
        }

        /// <summary>
        /// Name of the Manager associated with job.
        /// </summary>
        public string Manager
        {
            get
            {
                return m_manager;
            }
            set
            {
                m_manager = value;
            }
        }

        /// <summary>
        /// Name of the Device associated with job.
        /// </summary>
        public string Device
        {
            get
            {
                return m_device;
            }
            set
            {
                m_device = value;
            }
        }

        /// <summary>
        /// Last Modified date associated with job.
        /// </summary>
        public DateTime LastModified
        {
            get { return m_lastModified; }
            set
            {
                m_lastModified = value;
            }
        }
       
        /// <summary>
        /// Get and Set Printer name associated with the Job.
        /// </summary>
        public string PrinterName
        {
            get
            {
                return m_printerName;
            }
            set
            {
                m_printerName = value;
            }
        }
        /// <summary>
        /// Get and Set Printer location Associated with the Job.
        /// </summary>
        public string PrinterLocation
        {
            get
            {
                return m_printerLocation;
            }
            set
            {
                m_printerLocation = value;
            }
        }
        /// <summary>
        /// Get and Set client Job ID associated with the Job.
        /// </summary>
        public string ClientJobId
        {
            get
            {
                return m_clientJobId;
            }
            set
            {
                m_clientJobId = value;
            }
        }
        /// <summary>
        /// Get and Set BrandName associated with the Job.
        /// </summary>
        public string BrandName
        {
            get
            {
                return m_brandName;
            }
            set
            {
                m_brandName = value;
            }
        }
        /// <summary>
        /// Get and Set Printed Date associated with a Job.
        /// </summary>
        public DateTime PrintedDate
        {
            get
            {
                return m_printedDate;
            }
            set
            {
                m_printedDate = value;
            }
        }

        /// <summary>
        ///Get and Set the IlluminantType associated to the Job.
        /// </summary>
        public IlluminantType Illuminant
        {
            get
            {
                return m_illum;
            }
            set
            {
                m_illum = value;
            }
        }

        /// <summary>
        /// Get and Set the Observer Associated to the Job.
        /// </summary>
        public ObserverType Observer
        {
            get
            {
                return m_obs;
            }
            set
            {
               m_obs = value;
            }
        }

        /// <summary>
        /// Get and Set the FilterType associated with the Job.
        /// </summary>
        public FilterType Filter
        {
            get
            {
                return m_filter;
            }
            set
            {
                m_filter = value;
            }
        }

        /// <summary>
        /// Get and Set the Delta E Formula associated with the Job.
        /// </summary>
        public DeltaEFormulaType ProcessDeltaEFormula
        {
            get
            {
                return m_deform;
            }
            set
            {
                m_deform = value;
            }
        }

        /// <summary>
        /// init does not set the spot or G7 formulas, so they hold the enum's default until
        /// assigned or copied. initTolerance and DeltaEFormulaFromInkIndex pick them by tolerance
        /// type.
        /// </summary>
        public DeltaEFormulaType SpotDeltaEFormula { get; set; }

        public DeltaEFormulaType G7DeltaEFormula { get; set; }

        /// <summary>
        /// Get and Set the Inks of a job.
        /// </summary>
        public Ink[] Inks
        {
            get { return m_inks; }
            // Order matters: updateTolerancesFromInks needs the old m_inks to see which inks
            // changed, so it runs before the array is replaced. Afterwards the bar is re-pointed
            // at the new inks, score cards are rematched to the bar, and the average delta E flags
            // are resized. The array is new but holds the caller's Ink objects.
            set
            {
                updateTolerancesFromInks(m_inks, value);
                m_inks = new Ink[value.Length];
                for (int i = 0; i < m_inks.Length; i++)
                {
                    m_inks[i] = value[i];
                }
                updateColorBarFromInks();
                updateScoreCardsFromColorBar();
                updateAvgDEToleranceFromColorBar();
            }
        }

        /// <summary>
        /// Get and Set the Alarm of a job.
        /// </summary>
        public Alarm Alarm
        {
            get { return m_alarm; }
            set
            {
                // Stores an Alarm constructed from value rather than value itself.
                m_alarm = new Alarm(value);
            }
        }

        /// <summary>
        /// Get and Set the ColorBar of a job.
        /// </summary>
        public ColorBar ColorBar
        {
            get { return m_colorBar; }
            set
            {
                // Stores a bar built from value. It then reconciles tolerances with it
                // (inksChanged false), rematches score cards and resizes the average delta E apply
                // flags, in that order.
                m_colorBar = new ColorBar(value);
                updateTolerancesFromColorBar(false);
                updateScoreCardsFromColorBar();
                updateAvgDEToleranceFromColorBar();
            }
        }

        /// <summary>
        /// Returns the largest DateTicks among the scans; with no scans the ticks stay 0, giving
        /// DateTime.MinValue.
        /// </summary>
        public DateTime findLatestScanDate()
        {
            long latest_ticks = 0;

            if (Scans != null)
            {
                for (int i = 0; i < Scans.Length; i++)
                {
                    latest_ticks = Math.Max(Scans[i].DateTicks, latest_ticks);
                }
            }
            return new DateTime(latest_ticks);
        }

        /// <summary>
        /// Get and Set the array of tolerances of a job.
        /// </summary>
        public Tolerance[] Tolerances
        {
            get { return m_tolerances; }
            // Accepts null, which clears the list; otherwise it stores a new array holding the
            // caller's Tolerance objects. updateTolerancesFromColorBar treats a null list as a
            // signal to rebuild every tolerance.
            set
            {
                if (value == null)
                {
                    m_tolerances = null;
                    return;
                }
                m_tolerances = new Tolerance[value.Length];
                for (int i = 0; i < m_tolerances.Length; i++)
                {
                    m_tolerances[i] = value[i];
                }
            }
        }

        /// <summary>
        /// Get and Set the array of score cards of a job.
        /// </summary>
        public ScoreCard[] ScoreCards
        {
            get { return m_scoreCards; }
            // Null clears the cards; otherwise each card is rebuilt through the ScoreCard
            // constructor.
            set
            {
                if (value == null)
                {
                    m_scoreCards = null;
                    return;
                }
                m_scoreCards = new ScoreCard[value.Length];
                for (int i = 0; i < m_scoreCards.Length; i++)
                {
                    m_scoreCards[i] = new ScoreCard(value[i]);

                }
            }
        }
        /// <summary>
        /// Get and Set the score weights of a job.
        /// </summary>
        public ScoreWeights ScoreWeights
        {
            get { return m_scoreWeights; }
            set
            {
                m_scoreWeights = new ScoreWeights(value);
            }
        }

        public string ScoreCardType
        {
            get { return m_scoreCardType; }
            set
            {
                m_scoreCardType = value;
            }
        }

        public double MinPassingScore
        {
            get { return m_minPassingScore; }
            set { m_minPassingScore = value; }
        }

        /// <summary>
        /// Get and Set the array of scans of a job.
        /// </summary>
        public Scan[] Scans
        {
            get
            {
                // Returns a snapshot: adding to or replacing entries in the returned array does
                // not change the job, although the Scan objects are the job's own.
                Scan[] array = new Scan[m_scans.Count];
                m_scans.CopyTo(array);
                return array;
            }
            set
            {
                // Replaces the list contents with the given scans in order; MakeReadyIndex and
                // OKSheetIndex are left as they were.
                m_scans.Clear();
                for (int i = 0; i < value.Length; i++)
                {
                    m_scans.Add(value[i]);
                }
            }
        }

        /// <summary>
        /// Get and Set the DevSetup of a job.
        /// </summary>
        public DevSetup DeviceSetup
        {
            get { return m_devSetup; }
            set
            {
                m_devSetup = new DevSetup(value);
            }
        }

        /// <summary>
        /// Return the intgetr representing the index of the make ready scan which is defined as a scan
        /// that should be ignored in generating the A/B and get and set statistics.
        /// </summary>
        public int MakeReadyIndex
        {
            // The setter stores any integer; keeping the rule in the field comment is up to
            // callers.
            get { return m_makeReadyScanIndex; }
            set { m_makeReadyScanIndex = value; }
        }

        /// <summary>
        /// Return the intgetr representing the index of the OK-Sheet scan which is defined.
        /// </summary>
        public int OKSheetIndex
        {
            get { return m_okSheetScanIndex; }
            set { m_okSheetScanIndex = value; }
        }

        /// <summary>
        /// Get and set the boolean representing if the Ink Color should represent all of the patches in
        /// the color bar.
        /// </summary>
        public bool InkColorRepresentAllPatches
        {
            get
            {
                return m_InkColorRepresentAllPatches;
            }
            set
            {
                m_InkColorRepresentAllPatches = value;
            }
        }

        /// <summary>
        /// Get and set the object containing the average delta e tolerance and apply flags.
        /// </summary>
        public AvgDETolerance AverageDETolerance
        {
            get
            {
                return m_avgDETolerance;
            }
            // Stores the reference as given, unlike ColorBar or Alarm, which build new instances.
            set
            {
                m_avgDETolerance = value;
            }
        }

        /// <summary>
        /// Get and Set the mid tone spread factor
        /// </summary>
        public double MidToneSpread
        {
            get
            {
                return m_midToneSpread;
            }
            set
            {
                m_midToneSpread = value;
            }
        }

        public MeasurementConditionType MeasurementCondition
        {
            get
            {
                return m_measurementCondition;
            }
            set
            {
                m_measurementCondition = value;
            }
        }

        /// <summary>
        /// Get and Set the ISO standard filename
        /// </summary>
        public string ColorStandardFileName
        {
            get
            {
                return m_colorStandardFileName;
            }
            set
            {
                m_colorStandardFileName = value;
            }
        }

        /// <summary>
        /// Backed by m_applyG7SCCA, which is declared further down in the template region.
        /// </summary>
        public bool ApplyG7SCCA
        {
            get
            {
                return m_applyG7SCCA;
            }
            set
            {
                m_applyG7SCCA = value;
            }
        }

        #endregion

        /// <summary>
        /// Populate the tolerances from its ink array.
        /// </summary>
        private void updateTolerancesFromInks(Ink[] oldInks, Ink[] newInks)
        {
            // Keeps the ink tolerances at the front and the rest after them. The new size is the
            // new ink count plus the old list's non-ink entries: 4 old inks and 10 tolerances with
            // 5 new inks give 5 + 6 = 11. m_tolerances is replaced only at the end, so
            // findToleranceByInk searches the old list throughout.
            int newTolLen = newInks.Length;
            if (m_tolerances != null && oldInks != null)
            {
                newTolLen += Math.Max(0, m_tolerances.Length - oldInks.Length);
            }
            Tolerance[] newTols = new Tolerance[newTolLen];
            for (int i = 0; i < newInks.Length; i++)
            {
                // Looks up by type C + i first and by position second; an ink with neither gets a
                // fresh tolerance from initTolerance.
                Tolerance currentTol = findToleranceByInk(i);
                if (currentTol == null)
                {
                    newTols[i] = initTolerance(i, newInks[i], m_colorBar);
                    continue;
                }
                newTols[i] = new Tolerance(currentTol);
                // An added or changed ink refreshes the Lab target, dot percent Labs, filter and
                // density but keeps the old window widths. Old Density 1.40 with MinD 1.30 and
                // MaxD 1.50, and a new density of 1.45, gives MinD 1.35 and MaxD 1.55. Unchanged
                // inks keep the copied tolerance as it is.
                if (i >= oldInks.Length || !oldInks[i].Equals(newInks[i]))
                {
                    if (newInks[i].Type == Ink.DataType.Lab)
                    {
                        newTols[i].Lab = newInks[i].Lab;
                        newTols[i].setDefaultDotPercentLabs();
                    }
                    else if (newInks[i].Type == Ink.DataType.Ref31)
                    {
                        // Only the reflectance path resets the delta E formula from the type; a
                        // Lab ink keeps the copied formula.
                        bool spotColor = newTols[i].ToleranceType >= ToleranceType.S1 && newTols[i].ToleranceType <= ToleranceType.S8;
                        bool g7Color = newTols[i].ToleranceType == ToleranceType.BAL ||
                                       newTols[i].ToleranceType == ToleranceType.HC_CMY ||
                                       newTols[i].ToleranceType == ToleranceType.HR_CMY ||
                                       newTols[i].ToleranceType == ToleranceType.SC_CMY ||
                                       newTols[i].ToleranceType == ToleranceType.G7_CMY;

                        if (spotColor)
                        {
                            newTols[i].DeltaEFormula = SpotDeltaEFormula;
                        }
                        else if (g7Color)
                        {
                            newTols[i].DeltaEFormula = G7DeltaEFormula;
                        }
                        else
                        {
                            newTols[i].DeltaEFormula = ProcessDeltaEFormula;
                        }

                        newTols[i].Lab = newInks[i].calcLabColor(Illuminant, Observer);
                        newTols[i].setDefaultDotPercentLabs();
                    }
                    newTols[i].DensityStatus = newInks[i].Filter;
                    newTols[i].Density = newInks[i].Density;
                    newTols[i].MinD = newTols[i].Density - (currentTol.Density - currentTol.MinD);
                    newTols[i].MaxD = newTols[i].Density + (currentTol.MaxD - currentTol.Density);
                }
            }
            if (m_tolerances != null && oldInks != null)
            {
                // Copies the old non-ink tolerances, which start right after the old ink entries,
                // into the slots after the new inks; in the example, old entries 4 to 9 land at 5
                // to 10.
                int index = oldInks.Length;
                for (int i = newInks.Length; i < newTols.Length; i++)
                {
                    if (index >= m_tolerances.Length)
                    {
                        break;
                    }
                    newTols[i] = new Tolerance(m_tolerances[index++]);
                }
            }
            m_tolerances = newTols;
        }

        /// <summary>
        /// Obtain the DeltaEFormula for the specified inkIndex.
        /// </summary>
        /// <param name="inkIndex"></param>
        /// <returns></returns>
        public Zalterix.ColorLibrary.DeltaEFormulaType DeltaEFormulaFromInkIndex(int inkIndex)
        {
            // Uses the same classification as initTolerance: the type is C plus the index, S1 to
            // S8 selects the spot formula, the G7 list selects the G7 formula, and anything else
            // the process formula.
            ToleranceType type = ToleranceType.C + inkIndex;
            bool spotColor = type >= ToleranceType.S1 && type <= ToleranceType.S8;
            bool g7Color = type == ToleranceType.BAL ||
                           type == ToleranceType.HC_CMY ||
                           type == ToleranceType.HR_CMY ||
                           type == ToleranceType.SC_CMY ||
                            type == ToleranceType.G7_CMY;

            Zalterix.ColorLibrary.DeltaEFormulaType analysisDE = ProcessDeltaEFormula;
            if (spotColor)
            {
                analysisDE = SpotDeltaEFormula;
            }
            else if (g7Color)
            {
                analysisDE = G7DeltaEFormula;
            }
            return analysisDE;
        }

        /// <summary>
        /// Obtain the DeltaEFormulaLCHFactors for the specified inkIndex.
        /// </summary>
        /// <param name="inkIndex"></param>
        /// <returns></returns>
        public double[] DeltaEFormulaLCHFactorsFromInkIndex(int inkIndex)
        {
            // Returns the job's own array, not a copy, so a caller writing into it changes the
            // job's factors.
            ToleranceType type = ToleranceType.C + inkIndex;
            bool spotColor = type >= ToleranceType.S1 && type <= ToleranceType.S8;
            bool g7Color = type == ToleranceType.BAL ||
                            type == ToleranceType.HC_CMY ||
                            type == ToleranceType.HR_CMY ||
                            type == ToleranceType.SC_CMY ||
                      type == ToleranceType.G7_CMY;

            double[] analysisFactors = ProcessDeltaEFormulaLCHFactors;
            if (spotColor)
            {
                analysisFactors = SpotDeltaEFormulaLCHFactors;
            }
            else if (g7Color)
            {
                analysisFactors = G7DeltaEFormulaLCHFactors;
            }
            return analysisFactors;
        }

        public void updateColorBarFromInks()
        {
            // A bar with no patches but with ink names is left untouched, names included. A
            // missing bar, or one without names, is rebuilt from the inks instead.
            if ((ColorBar != null) && (!(this.ColorBar.PatchCount > 0)) && (m_colorBar.InkNames.Length != 0))
            {
                return;
            }

            if (m_colorBar == null || m_colorBar.InkNames.Length == 0)
            {
                initColorBarFromInks();
                return;
            }

            // Solid (SD) and DP patches are re-pointed at their ink; one whose InkIndex now lies
            // outside the ink list, such as 5 after trimming to 4 inks, becomes a default Patch.
            // CM, CY, MY and BAL patches are reset when fewer than three inks remain.
            for (int i = 0; i < m_colorBar.PatchCount; i++)
            {
                PatchType pType = m_colorBar.Patches[i].PatchType;
                if (pType == PatchType.SD || pType == PatchType.DP)
                {
                    if (m_colorBar.Patches[i].InkIndex >= m_inks.Length || m_colorBar.Patches[i].InkIndex < 0)
                    {
                        m_colorBar.Patches[i] = new Patch();
                    }
                    else
                    {
                        m_colorBar.Patches[i].SetFromInk(m_inks[m_colorBar.Patches[i].InkIndex]);

                    }
                }
                else if (pType == PatchType.CM || pType == PatchType.CY ||
                    pType == PatchType.MY || pType == PatchType.BAL)
                {
                    if (m_inks.Length < 3)
                    {
                        m_colorBar.Patches[i] = new Patch();
                    }
                }
            }

            // InkNames is refreshed last so it matches the new inks, including for patches reset
            // above.
            string[] inkNames = new string[m_inks.Length];
            for (int i = 0; i < m_inks.Length; i++)
            {
                inkNames[i] = m_inks[i].Name;
            }
            m_colorBar.InkNames = inkNames;
        }

        /// <summary>
        /// Refresh the score cards when the color bar changes.
        /// </summary>
        private void updateScoreCardsFromColorBar()
        {
            // if no score cards, nothing to do
            if (ScoreCards == null)
            {
                return;
            }
            // Keeps only cards that still match a bar patch by InkIndex, PatchType and DotPercent.
            // Each kept card takes that patch's description and a new Patch built from it. Cards
            // with no match are dropped, and the survivors keep their original order.
            ArrayList list = new ArrayList();
            for (int i = 0; i < ScoreCards.Length; i++)
            {
                if ((this.ColorBar.PatchCount > 0))
                {
                    for (int j = 0; j < this.ColorBar.PatchCount; j++)
                    {
                        if (ScoreCards[i].Patch.InkIndex == this.ColorBar.Patches[j].InkIndex &&
                            ScoreCards[i].Patch.PatchType == this.ColorBar.Patches[j].PatchType &&
                            ScoreCards[i].Patch.DotPercent == this.ColorBar.Patches[j].DotPercent)
                        {
                            ScoreCard card = new ScoreCard(ScoreCards[i]);
                            card.Name = findColorDescription(j);
                            card.Patch = new Patch(this.ColorBar.Patches[j]);
                            list.Add(card);
                            break;
                        }
                    }
                }
                else
                {
                    // With a patchless bar, only solid (SD) cards whose ink index is still within
                    // the ink list survive, each given a 100 percent patch built from its ink.
                    for (int j = 0; j < Inks.Length; j++)
                    {
                        if (ScoreCards[i].Patch.InkIndex == j &&
                            ScoreCards[i].Patch.PatchType == PatchType.SD)
                        {
                            ScoreCard card = new ScoreCard(ScoreCards[i]);
                            card.Name = findColorDescription(j);
                            card.Patch = new Patch(j, Inks[j], 100.0);
                            list.Add(card);
                            break;
                         }
                    }
                }
            }
            ScoreCard[] newScoreCards = new ScoreCard[list.Count];
            list.CopyTo(newScoreCards);
            // Assigning through the setter passes each card through the ScoreCard constructor once
            // more.
            ScoreCards = newScoreCards;
        }

        private void updateAvgDEToleranceFromColorBar()
        {
            // if no Average DE tolerance, nothing to do
            if (m_avgDETolerance == null)
            {
                return;
            }

            // Uses the same flag count rule as the constructor taking inks and a bar: PatchCount,
            // or the ink count for a patchless bar.
            int numPatches = m_colorBar.PatchCount > 0 ? m_colorBar.PatchCount : m_inks.Length;
            m_avgDETolerance.SetNumApplyFlags(numPatches);
        }

        /// <summary>
        /// Update the tolerances dotpercents when the color bar changes.
        /// </summary>
        private void updateTolerancesFromColorBar(bool inksChanged)
        {
            // A null tolerance list triggers a full rebuild through initTolerances. Otherwise the
            // list is updated in place and may be extended, but entries are never removed.
            if (m_colorBar == null)
            {
                return;
            }
            if (m_tolerances == null)
            {
                initTolerances(m_inks, m_colorBar);
                return;
            }
            // Only the leading ink tolerances get dot percents from the bar; inksChanged is passed
            // through to updateDotPercents.
            for (int i = 0; i < m_tolerances.Length; i++)
            {
                if (i < m_inks.Length)
                {
                    m_tolerances[i].updateDotPercents(m_colorBar.findDotPercents(i), inksChanged);
                }
            }
            if (m_colorBar.HasPatchType(PatchType.BAL))
            {
                ArrayList cmys = m_colorBar.findCMYValues();
                // support for older data where a Balanced Gray color was added to the
                // list of tolerances instead of being modified in place
                if (cmys.Count == 1 && findToleranceByCMY((CMY)cmys[0]) == null)
                {
                    // When the bar has a single CMY mix that no BAL tolerance matches, the first
                    // BAL tolerance is edited to that mix, so the loop below finds it and adds
                    // nothing.
                    Tolerance tol = findToleranceByType(ToleranceType.BAL);
                    if (tol != null)
                    {
                        tol.CMY.C = ((CMY)cmys[0]).C;
                        tol.CMY.M = ((CMY)cmys[0]).M;
                        tol.CMY.Y = ((CMY)cmys[0]).Y;
                    }
                }
                // Each CMY mix still without a BAL tolerance gets one appended.
                for (int i = 0; i < cmys.Count; i++)
                {
                    if (findToleranceByCMY((CMY)cmys[i]) == null)
                    {
                        AddTolerance(initTolerance((CMY)cmys[i]));
                    }
                }
            }
            // Overprint tolerances are added only when their type is missing; existing ones are
            // left as they are.
            Patch[] patches = m_colorBar.FindPatchesOfTypes(false, PatchType.CM, PatchType.CY, PatchType.MY);
            foreach (Patch patch in patches)
            {
                ToleranceType type = ToleranceTypeFromPatch(patch);
                if (findToleranceByType(type) == null)
                {
                    AddTolerance(initTolerance(type));
                }
            }

            // check for new multi ink color patches
            Patch[] g7CMYPatches = m_colorBar.FindPatchesOfTypes(false, PatchType.HC_CMY, PatchType.HR_CMY, PatchType.SC_CMY,PatchType.HC_K, PatchType.HR_K, PatchType.SC_K);
            for (int i = 0; i < g7CMYPatches.Length; i++)
            {
                // G7 mixture types found on the bar get a tolerance built from the patch's CMYK
                // percentages when none of that type exists.
                ToleranceType type = ToleranceTypeFromPatch(g7CMYPatches[i]);
                if (findToleranceByType(type) == null)
                {
                    AddTolerance(initTolerance(type, g7CMYPatches[i].CMYKPercents[0], g7CMYPatches[i].CMYKPercents[1], g7CMYPatches[i].CMYKPercents[2], g7CMYPatches[i].CMYKPercents[3]));
                }
            }

            Patch[] patches1 = m_colorBar.FindPatchesOfTypes(false, PatchType.PAP);
            foreach (Patch patch in patches1)
            {
                ToleranceType type = ToleranceTypeFromPatch(patch);
                // A substrate tolerance needs both a PAP patch and a non-empty Substrate; the
                // default "Any" counts as non-empty.
                if (findToleranceByType(type) == null && Substrate.Length > 0)
                {
                    AddTolerance(initTolerance(type, new Ink(Substrate)));
                }
            }
        }

        /// <summary>
        /// Returns the first tolerance of the given type, or null when there is no list or no
        /// match.
        /// </summary>
        private Tolerance findToleranceByType(ToleranceType type)
        {
            if (Tolerances == null)
            {
                return null;
            }
            for (int i = 0; i < Tolerances.Length; i++)
            {
                if (Tolerances[i].ToleranceType == type)
                {
                    return Tolerances[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Only BAL tolerances are considered, and the match uses CMY.Equals.
        /// </summary>
        private Tolerance findToleranceByCMY(CMY cmy)
        {
            if (Tolerances == null)
            {
                return null;
            }
            for (int i = 0; i < Tolerances.Length; i++)
            {
                if (Tolerances[i].ToleranceType == ToleranceType.BAL &&
                        Tolerances[i].CMY.Equals(cmy))
                {
                    return Tolerances[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Find the Tolerance associated with the Ink at inkIndex in Job::Inks.
        /// </summary>
        private Tolerance findToleranceByInk(int inkIndex)
        {
            // The enum distance from C to S8, which is the highest ink index that has its own
            // tolerance type. Lookup by type C + index comes first; if nothing matches, the
            // tolerance at the same position is used, relying on ink tolerances being at the front
            // of the list.
            int maxSpotTolIndex = ToleranceType.S8 - ToleranceType.C;
            Tolerance result = null;
            // assumes index is a valid ink index.
            if (inkIndex >= 0 && inkIndex <= maxSpotTolIndex)
            {
                result = findToleranceByType(ToleranceType.C + inkIndex);
            }
            if (result == null && Tolerances != null &&
                inkIndex >= 0 && inkIndex < Tolerances.Length)
            {
                result = Tolerances[inkIndex];
            }
            return result;
        }

        /// <summary>
        /// Returns a string from inkNames[] which corresponds to the Inkindex value in patch[]
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private string findColorDescription(int index)
        {
            // Builds the display name for a bar patch, or for an ink when the bar has no patch at
            // that index. Solid and DP patches read label, a space, then the ink name, so label
            // "50%" with ink name "Cyan" gives "50% Cyan". With InkColorRepresentAllPatches a
            // "100%" label is dropped first, leaving a leading space before the name. Overprint
            // and gray balance patches get generated names, and other types keep their label.
            string colorDesc = "";
            if (ColorBar != null && ColorBar.Patches != null && index < ColorBar.PatchCount)
            {
                Patch patch = ColorBar.Patches[index];
                colorDesc = patch.Label;
                if (patch.PatchType == PatchType.SD || patch.PatchType == PatchType.DP)
                {
                    if (InkColorRepresentAllPatches && colorDesc.StartsWith("100%"))
                    {
                        colorDesc = "";
                    }
                    if (patch.InkIndex < ColorBar.InkNames.Length)
                    {
                        //add a space before the ink name
                        colorDesc += " ";
                        colorDesc += ColorBar.InkNames[patch.InkIndex];
                    }
                }
                else if (patch.PatchType == PatchType.CM || patch.PatchType == PatchType.CY || patch.PatchType == PatchType.MY)
                {
                    colorDesc = OverprintNameFromPatchType(patch.PatchType);
                }
                else if (patch.PatchType == PatchType.BAL)
                {
                    colorDesc = GrayBalanceNameFromCMY(patch.CMY);
                }
            }
            else if (Inks != null && index < Inks.Length)
            {
                // Reached when the bar has no patch at the index; updateScoreCardsFromColorBar
                // passes an ink index for patchless bars, which lands here.
                colorDesc = Inks[index].Name;
            }

            return colorDesc;
        }

        /// <summary>
        /// The patch carries its own tolerance type; this exposes it to callers that work from a
        /// patch.
        /// </summary>
        public static ToleranceType ToleranceTypeFromPatch(Patch patch)
        {
            return patch.ToleranceType;
        }
        /// <summary>
        /// Returns the ToleranceType of the CMYK mixture for the specified PatchType,  The PatchType should 
        /// one of the over print patch types PatchType.CM, PatchType.CY, PatchType.MY, PatchType.BAL
        /// </summary>
        /// <param name="ptype"></param>
        /// <returns></returns>
        public static ToleranceType OverprintToleranceTypeFromPatchType(PatchType ptype)
        {
            // Maps the four overprint patch types to the tolerance types of the same name; any
            // other patch type gives NONE.
            if (ptype == PatchType.CM)
                return ToleranceType.CM;
            if (ptype == PatchType.CY)
                return ToleranceType.CY;
            if (ptype == PatchType.MY)
                return ToleranceType.MY;
            if (ptype == PatchType.BAL)
                return ToleranceType.BAL;

            return ToleranceType.NONE;
        }

        /// <summary>
        /// Names a gray balance patch from its cyan value alone, followed by %CMY; magenta and
        /// yellow do not affect the text.
        /// </summary>
        public static string GrayBalanceNameFromCMY(CMY cmy)
        {
            return string.Format("{0:D}%CMY", cmy.C);
        }

        /// <summary>
        /// Return the overprint color name for the specified PatchType which should be one
        /// of the PatchType overprint values: PatchType.CM, PatchType.CY, PatchType.MY, PatchType.BAL
        /// </summary>
        /// <param name="ptype"></param>
        public static string OverprintNameFromPatchType(PatchType ptype)
        {
            // Fixed display names for the overprints, used by findColorDescription for CM, CY and
            // MY patches; any other type gives an empty string.
            if (ptype == PatchType.CM)
                return "C+M (Blue)";
            if (ptype == PatchType.CY)
                return "C+Y (Green)";
            if (ptype == PatchType.MY)
                return "M+Y (Red)";
            if (ptype == PatchType.BAL)
                return "C+M+Y (Gray)";

            return "";
        }

        /// <summary>
        /// Get and Set the AllowOKSheet boolean.
        /// </summary>
        public bool AllowOKSheet
        {
            get { return m_allowOKSheet; }
            set { m_allowOKSheet = value; }
        }

        /// <summary>
        /// init turns on every Allow flag below and turns EnableWarningThreshold off, while
        /// IsTemplate, SCCA and SpecWarningThreshold keep their type defaults. The copy constructor
        /// carries all of them over, but none of them is written by ToXmlNode.
        /// </summary>
        public bool IsTemplate { get; set; }
        public bool SCCA { get; set; }
        public bool AllowSubstrateDE { get; set; }
        public bool AllowProcessSolidsDE { get; set; }
        public bool AllowProcessSolidsDD { get; set; }
        public bool AllowSpotSolidsDE { get; set; }
        public bool AllowSpotSolidsDD { get; set; }
        public bool AllowTintsTVI { get; set; }
        public bool AllowTintsMTS { get; set; }
        public bool AllowOverprintsDE { get; set; }
        public bool AllowOverprintsTrap { get; set; }
        public bool AllowGrayBalanceDE { get; set; }
        public bool AllowG7DLCh { get; set; }
        public bool AllowG7DD { get; set; }
        public bool EnableWarningThreshold { get; set; }
        public double SpecWarningThreshold { get; set; }

        /// <summary>
        /// init sets only the process factors; the spot and G7 arrays stay null until assigned. The
        /// copy constructor shares these arrays with the source rather than copying their contents.
        /// </summary>
        public double[] ProcessDeltaEFormulaLCHFactors { get; set; }
        public double[] SpotDeltaEFormulaLCHFactors { get; set; }
        public double[] G7DeltaEFormulaLCHFactors { get; set; }

        public SpotColorToneValueType SpotColorToneValue { get; set; }
        public SpotColorToneValueType ProcessColorToneValue { get; set; }

        public bool EnableColorDrive { get; set; }
        public string ColorDriveXmlT1Response { get; set; }

        public int  ColorCount { get; set; }

        /// <summary>
        /// IsVisionJob reads this value; init sets Basic.
        /// </summary>
        public JobType JobType { get; set; }

        public string SpectroXML { get; set; }

        /// <summary>
        /// Each tolerance is rebuilt through the Tolerance constructor. value must not be null,
        /// because its Length is read first.
        /// </summary>
        public Tolerance[] OrigTolerances
        {
            get { return m_origTolerances; }
            set
            {
                m_origTolerances = new Tolerance[value.Length];
                for (int i = 0; i < m_origTolerances.Length; i++)
                {
                    m_origTolerances[i] = new Tolerance(value[i]);
                }
            }
        }

        public int AniloxLutId { get; set; }
        #region custom fields

        /// <summary>
        /// Custom field values; init and the copy constructor set an empty array, and ToXmlNode
        /// does not write them.
        /// </summary>
        private object[] m_fields;
        /// <summary>
        /// Not set by init or the copy constructor, so it stays null until Sets is assigned.
        /// </summary>
        private object[] m_sets;

        public object[] Fields
        {
            get { return m_fields; }
            set { m_fields = value; }
        }
        /// <summary>
        /// init sets an empty array; the copy constructor gives the copy its own array holding the
        /// same elements.
        /// </summary>
        public object[] Standards { get; set; }

        #endregion

        #region template application part 2 support

        private bool m_applyG7SCCA;
        public object[] Sets
        {
            get { return m_sets; }
            set { m_sets = value; }
        }

        #region old fields needed to check equality between Job and TXS files

        public object JobCustomFieldData { get; set; }

        #endregion

        #endregion


        /// <summary>
        /// Get and Set the Filter for SpotColors
        /// </summary>
        public Zalterix.ColorLibrary.FilterType SpotDensityFilter
        {
            // Starts as FilterType.Unknown. init does not reset it, and it is copied but not saved
            // to XML.
            get
            {
                return m_spotfilter;
            }
            set
            {
                m_spotfilter = value;
            }
        }

        public string UserName { get; set; }

        /// <summary>
        /// Null means no score has been assigned; it is copied by the copy constructor but not
        /// saved to XML.
        /// </summary>
        public double? JobScore { get; set; } = null;

        public override bool Equals(object obj)
        {
            // The argument is cast directly, so it must be a Job or null, and null returns false.
            // The check covers ID, text fields, alarm, inks, bar, tolerances, score cards, scan
            // count, tone values, device setup, weights, make-ready flags, OK sheet index, raw
            // scan readings, average delta E tolerance and printer fields. LastModified, Setup,
            // GroupIDs, the Allow flags and the viewing and delta E settings are not compared.
            Job joobj = (Job)obj;

            if (joobj != null)
            {

                
                if (this.ID != joobj.ID)
                    return false;

                if (!this.Number.Equals(joobj.Number))
                    return false;

                if (!this.Name.Equals(joobj.Name))
                    return false;

                if (!this.Description.Equals(joobj.Description))
                    return false;

                if (!this.Product.Equals(joobj.Product))
                    return false;

                if (!this.Customer.Equals(joobj.Customer))
                    return false;

                if (!this.Note.Equals(joobj.Note))
                    return false;

                if (!this.Operator.Equals(joobj.Operator))
                    return false;

                if (!this.Manager.Equals(joobj.Manager))
                    return false;

                if (!this.Device.Equals(joobj.Device))
                    return false;

                if (!this.Alarm.Equals(joobj.Alarm))
                    return false;

                if (!this.Substrate.Equals(joobj.Substrate))
                    return false;

                // Null entries are skipped as in InksAreEqual, and the same rule applies to
                // tolerances and score cards below.
                if (this.Inks.Length != joobj.Inks.Length)
                    return false;

                for (int i = 0; i < this.Inks.Length; i++)
                {

                    if (this.Inks[i] != null && joobj.Inks[i] != null && !this.Inks[i].Equals(joobj.Inks[i]))
                        return false;
                }

                if (!this.ColorBar.Equals(joobj.ColorBar))
                    return false;

                if (this.Tolerances.Length != joobj.Tolerances.Length)
                    return false;

                for (int i = 0; i < this.Tolerances.Length; i++)
                {
                    if (this.Tolerances[i] != null && joobj.Tolerances[i] != null && !this.Tolerances[i].Equals(joobj.Tolerances[i]))
                        return false;
                }

                if (this.ScoreCards.Length != joobj.ScoreCards.Length)
                    return false;

                for (int i = 0; i < this.ScoreCards.Length; i++)
                {
                    if (this.ScoreCards[i] != null && joobj.ScoreCards[i] != null && !this.ScoreCards[i].Equals(joobj.ScoreCards[i]))
                        return false;
                }

                if (this.Scans.Length != joobj.Scans.Length)
                        return false;

                if (this.SpotColorToneValue != joobj.SpotColorToneValue)
                        return false;

                if (this.ProcessColorToneValue != joobj.ProcessColorToneValue)
                    return false;

                if (!this.DeviceSetup.Equals(joobj.DeviceSetup))
                    return false;

                if (!this.ScoreWeights.Equals(joobj.ScoreWeights))
                    return false;

                if (!IsMakeReadyEqual(joobj))
                    return false;

                if (this.OKSheetIndex != joobj.OKSheetIndex)
                    return false;

                if (this.ScanCount != joobj.ScanCount)
                    return false;

                // Only the first numPatches reflectance readings per scan are compared, where
                // numPatches is PatchCount or, for a patchless bar, the ink count. A bar of 12
                // patches compares at most 12 readings even if a scan holds more.
                int numPatches = this.ColorBar.PatchCount > 0 ? this.ColorBar.PatchCount : this.Inks.Length;
                for (int i = 0; i < this.ScanCount; i++)
                {
                    if (this.Scans[i].Ref31s.Count != joobj.Scans[i].Ref31s.Count)
                        return false;

                    int j = System.Math.Min(numPatches, joobj.Scans[i].Ref31s.Count);
                    for (int jj = 0 ; jj < j; jj++)
                    {
                        Ref31 myref = (Ref31)this.Scans[i].Ref31s[jj];
                        Ref31 objref = (Ref31)joobj.Scans[i].Ref31s[jj];

                        List<double> myList = new List<double>(myref.Values);
                        List<double> objList = new List<double>(objref.Values);

                        int vv = 0;
                        foreach (var lval in myList)
                        {
                            var rval = objList[vv++];
                            // CompareTo gives an exact comparison with no tolerance, and it treats
                            // two NaN values as equal where == would not.
                            if (lval.CompareTo(rval) != 0)
                                return false;
                        }
                    }
                }

                if (!this.AverageDETolerance.Equals(joobj.AverageDETolerance))
                    return false;

                if (!this.PrinterName.Equals(joobj.PrinterName))
                    return false;

                if (!this.Customer.Equals(joobj.Customer))
                    return false;

                if (!this.PrinterLocation.Equals(joobj.PrinterLocation))
                    return false;

                if (!this.ClientJobId.Equals(joobj.ClientJobId))
                    return false;

                if (!this.BrandName.Equals(joobj.BrandName))
                    return false;

                if (!this.PrintedDate.Equals(joobj.PrintedDate))
                    return false;

            }
            else return false; 
            return true;
        }

        public bool IsMakeReadyEqual(Job m_job)
        {
            // Both jobs' scan lists must agree in presence and in length.
            if (((m_job.Scans == null && this.Scans != null) || (m_job.Scans != null && this.Scans == null)) || (m_job.Scans != null && this.Scans != null && m_job.Scans.Length != this.Scans.Length))
                return false;

            // Both jobs must agree on whether they hold at least one scan whose IsMakeReady is
            // false.
            if ((m_job.Scans != null  && m_job.Scans.Length > 0 && m_job.Scans.ToList().Exists(s => s.IsMakeReady == false)) != (this.Scans != null && this.Scans.Length > 0 && this.Scans.ToList().Exists(s => s.IsMakeReady == false)))
                return false;

            // The counts from CalcMakeReadyCount must then agree, and finally the IsMakeReady flag
            // at each position.
            if (CalcMakeReadyCount(this) != CalcMakeReadyCount(m_job))
                return false;

            for (int i=0; i < this.Scans.Length; i++)
            {
                if (this.Scans[i].IsMakeReady != m_job.Scans[i].IsMakeReady)
                    return false;
            }

            return true;
        }

        private int CalcMakeReadyCount(Job m_job)
        {
            // Returns 0 when no scan has IsMakeReady false; otherwise it returns the number of
            // scans whose IsMakeReady is false. Flags true, false, false give 2, and all true
            // gives 0.
            int makeReadyCount = 0;

            if (!(m_job.Scans != null && m_job.Scans.Length > 0 && m_job.Scans.ToList().Exists(s => s.IsMakeReady == false)))
            {
                return 0;
            }
            else
            {
                for (int i = 0; i < m_job.Scans.Length; i++)
                {
                    if (!m_job.Scans[i].IsMakeReady)
                        ++makeReadyCount;
                }
                return makeReadyCount;
            }
        }
    }
}
