using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace Zalterix.Object
{
    /// <summary>
    /// What a job report shows: its type (one scan, a trend, production averages), the logo and
    /// bar codes on the cover, the job fields and measurement settings listed, and which summary
    /// sections and which elements of each section are printed.
    /// </summary>
    [DataContract]
    public class ReportTemplate : Base
    {
        public enum ReportType
        {
            Single,
            Trend,
            TrendProduction,
            AverageProduction,
            // The view's names for the report of the averaged production scans that the options set
            // as AverageProduction.
            Production = AverageProduction,
            PRODUCTION = AverageProduction,
            ProductionReport = AverageProduction,
            G7AveragePrinting = AverageProduction,
            ColorProof = AverageProduction,
            Compare,
            Batch,
            OneItem
        }

        public enum LogoLayoutType
        {
            Left,
            Center,
            Right
        }

        public enum BarCodeType
        {
            None,
            Single,
            Trend,
            TrendProduction,
            TrendResults,
            BothResults
        }

        /// <summary>
        /// Six rows, 0 to 5, are offered; no caller names one. They are named after the job entries
        /// of ReportStrings, whose texts they show.
        /// </summary>
        public enum MoreInfoType
        {
            LastModified,
            LastModifiedBy,
            Scans,
            MakeReadySheets,
            OKSheet,
            Press
        }

        public enum MeasureInfoType
        {
            None = -1,
            GeneralMeasurementSettings = 0,
            Gamut,
            TACValue,
            SlurValue,
            BlackGeneration,
            G7DE00,
            MediaSynx,
            // Rows 7 to 10 are offered but named by no caller: the measurement entries of
            // ReportStrings that the rows above leave.
            DeltaEFormula,
            ColorToneValue,
            SpotColorToneValue,
            WhiteReference
        }

        public enum SummaryType
        {
            Unknown = -1,
            Solids,
            Tints,
            Overprints,
            GrayBalance,
            G7,
            Substrate,
            Scorecard,
            ColorDrive,
            Total,
            // The names the summary computes (ReportView.calcSummary) and shows its rows under, for
            // the sections the options store.
            Grays = GrayBalance,
            CMY_G7 = G7,
            ScoreCard = Scorecard,
            SOLID_SPEC = Solids,
            TONE_VALUE_INCREASE = Tints,
            OVERPRINT_SPEC = Overprints,
            NEUTRAL_SPEC = GrayBalance,
            WHITE_MEDIA_SPEC = Substrate,
            AVG_TOTAL_SCORE = ColorDrive,
            AVG_WEIGHTED_SCORE = Scorecard
        }

        public enum SolidElementType
        {
            Table,
            ColorStrip,
            ColorMap,
            Spider,
            Gamut,
            DeltaELabGraph,
            DeltaETrend,
            DensityGraph,
            DensityCurve,
            DensityTrend,
            // The options' names of the elements above, row for row in the order the report lays
            // them out; the two Max rows are the trend graphs.
            SpotDE = Table,
            ProcessDE = DeltaELabGraph,
            SpotDD = DensityGraph,
            SpotDEMax = Spider,
            SpotDMax = ColorMap,
            SpotDDMax = DensityCurve,
            ProcessDEMax = DeltaETrend,
            ProcessDMax = DensityTrend
        }

        public enum TintElementType
        {
            Table,
            TVICurve,
            TVITrend,
            AvgTVI = Table,
            MaxMTS = TVICurve,
            MaxTVI = TVITrend
        }

        public enum OverprintElementType
        {
            Table,
            DeltaETrend,
            MinTrap = Table,
            DE = DeltaETrend
        }

        public enum GrayElementType
        {
            Table,
            DeltaLabGraph,
            DeltaETrendGraph,
            AvgDE00 = Table,
            MaxDE00 = DeltaLabGraph,
            BalanceMax = DeltaETrendGraph
        }

        public enum G7ElementType
        {
            Table,
            HCGraph,
            HRGraph,
            SCGraph,
            CMY100Graph,
            AvgDE00 = Table,
            MaxDE00 = HCGraph,
            AvgDL00 = HRGraph,
            AvgDa00 = SCGraph,
            Balance = CMY100Graph
        }

        public enum SubstrateElementType
        {
            PaperWhiteTable,
            DeltaLabGraph,
            DeltaETrendGraph,
            DeltaLTrendGraph,
            DeltaATrendGraph,
            DeltaBTrendGraph,
            AvgDE00 = PaperWhiteTable,
            AvgDL = DeltaLabGraph,
            MaxDE00 = DeltaETrendGraph,
            MaxDL = DeltaLTrendGraph,
            MaxDa = DeltaATrendGraph,
            MaxDb = DeltaBTrendGraph
        }

        public enum ScoreCardElementType
        {
            Table,
            Scorecard = Table
        }

        public enum ColorDriveElementType
        {
            Table,
            CIELABPatches = Table
        }

        /// <summary>
        /// The logo offered for a new template: logo.png in the program folder.
        /// </summary>
        public static readonly string DEFAULT_LOGO_FILE = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logo.png");

        [DataMember] public string Name { get; set; }
        [DataMember] public ReportType Type { get; set; }
        [DataMember] public bool ShowLCH { get; set; }
        [DataMember] public Bitmap Logo { get; set; }
        [DataMember] public LogoLayoutType LogoLayout { get; set; }
        [DataMember] public string LogoFileName { get; set; }
        [DataMember] public bool PreviewColorBar { get; set; }
        [DataMember] public bool ShowScanNotes { get; set; }
        [DataMember] public BarCodeType BarCodes { get; set; }
        [DataMember] public bool ShowColorDriveInfo { get; set; }
        [DataMember] public string[] InfoItems { get; set; }
        [DataMember] public MoreInfoType[] MoreInfoItems { get; set; }
        [DataMember] public MeasureInfoType[] MeasureInfoItems { get; set; }
        [DataMember] public SummaryType[] SummaryItems { get; set; }
        [DataMember] public SolidElementType[] SolidItems { get; set; }
        [DataMember] public TintElementType[] TintItems { get; set; }
        [DataMember] public OverprintElementType[] OverprintItems { get; set; }
        [DataMember] public GrayElementType[] GrayItems { get; set; }
        [DataMember] public G7ElementType[] G7Items { get; set; }
        [DataMember] public SubstrateElementType[] SubstrateItems { get; set; }
        [DataMember] public ScoreCardElementType[] ScoreCardItems { get; set; }
        [DataMember] public ColorDriveElementType[] ColorDriveItems { get; set; }

        public ReportTemplate()
        {
            Id = -1;
            Name = string.Empty;
            Type = ReportType.Single;
            LogoFileName = string.Empty;
            InfoItems = new string[0];
            MoreInfoItems = new MoreInfoType[0];
            MeasureInfoItems = new MeasureInfoType[0];
            SummaryItems = new SummaryType[0];
            SolidItems = new SolidElementType[0];
            TintItems = new TintElementType[0];
            OverprintItems = new OverprintElementType[0];
            GrayItems = new GrayElementType[0];
            G7Items = new G7ElementType[0];
            SubstrateItems = new SubstrateElementType[0];
            ScoreCardItems = new ScoreCardElementType[0];
            ColorDriveItems = new ColorDriveElementType[0];
        }

        /// <summary>
        /// Labels of the names whose ReportStrings entry is a sentence or value the report prints,
        /// as the report's rows name them, and of the product names, kept whole.
        /// </summary>
        private static readonly Dictionary<string, string> s_labels = new Dictionary<string, string>
        {
            { "LastModified", "Date" }, { "LastModifiedBy", "Last Modified By" }, { "GeneralMeasurementSettings", "Measurement" },
            { "DeltaEFormula", "ΔE Formula" }, { "WhiteReference", "Illuminant / Observer" }, { "MediaSynx", "MediaSynx" }, { "ColorDrive", "ColorDrive" }
        };

        /// <summary>
        /// The option's label for a value, by its first declared name (a value may have more than
        /// one name, and ToString may give any of them): its label above, else its ReportStrings
        /// entry, else the name's words ("TACValue" reads "TAC Value").
        /// </summary>
        private static string Display(Enum value)
        {
            string name = value.GetType().GetFields(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(f => value.Equals(f.GetValue(null)))?.Name ?? value.ToString();
            string text;
            if (s_labels.TryGetValue(name, out text)) return text;
            text = ReportStrings.ResourceManager.GetString(name, ReportStrings.Culture);
            return string.IsNullOrEmpty(text) ? Regex.Replace(name, "(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", " ") : text;
        }

        public static string MoreInfoTypeToString(MoreInfoType type) { return Display(type); }
        public static string MeasureInfoTypeToString(MeasureInfoType type) { return Display(type); }
        public static string SummaryTypeToString(SummaryType type) { return Display(type); }
        public static string SolidElementTypeToString(SolidElementType type) { return Display(type); }
        public static string TintElementTypeToString(TintElementType type) { return Display(type); }
        public static string OverprintElementTypeToString(OverprintElementType type) { return Display(type); }
        public static string GrayElementTypeToString(GrayElementType type) { return Display(type); }
        public static string G7ElementTypeToString(G7ElementType type) { return Display(type); }
        public static string SubstrateElementTypeToString(SubstrateElementType type) { return Display(type); }
    }
}
