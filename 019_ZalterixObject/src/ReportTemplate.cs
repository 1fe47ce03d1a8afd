using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;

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
            Production,
            PRODUCTION,
            ProductionReport,
            ColorProof,
            Compare,
            G7AveragePrinting,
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

        /// <summary>Six rows, 0 to 5, are offered; no row is named by the callers.</summary>
        public enum MoreInfoType
        {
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
            MediaSynx
        }

        public enum SummaryType
        {
            Unknown = -1,
            Solids,
            Tints,
            Overprints,
            GrayBalance,
            Grays,
            G7,
            CMY_G7,
            Substrate,
            Scorecard,
            ScoreCard,
            ColorDrive,
            Total,
            SOLID_SPEC,
            TONE_VALUE_INCREASE,
            OVERPRINT_SPEC,
            NEUTRAL_SPEC,
            WHITE_MEDIA_SPEC,
            AVG_TOTAL_SCORE,
            AVG_WEIGHTED_SCORE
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
            ProcessDE,
            ProcessDEMax,
            ProcessDMax,
            SpotDE,
            SpotDEMax,
            SpotDD,
            SpotDDMax,
            SpotDMax
        }

        public enum TintElementType
        {
            Table,
            TVICurve,
            TVITrend,
            AvgTVI,
            MaxTVI,
            MaxMTS
        }

        public enum OverprintElementType
        {
            Table,
            DeltaETrend,
            DE,
            MinTrap
        }

        public enum GrayElementType
        {
            Table,
            DeltaLabGraph,
            DeltaETrendGraph,
            AvgDE00,
            MaxDE00,
            BalanceMax
        }

        public enum G7ElementType
        {
            Table,
            HCGraph,
            HRGraph,
            SCGraph,
            CMY100Graph,
            Balance,
            AvgDE00,
            MaxDE00,
            AvgDL00,
            AvgDa00
        }

        public enum SubstrateElementType
        {
            PaperWhiteTable,
            DeltaLabGraph,
            DeltaETrendGraph,
            DeltaLTrendGraph,
            DeltaATrendGraph,
            DeltaBTrendGraph,
            AvgDE00,
            MaxDE00,
            AvgDL,
            MaxDL,
            MaxDa,
            MaxDb
        }

        public enum ScoreCardElementType
        {
            Table,
            Scorecard
        }

        public enum ColorDriveElementType
        {
            Table,
            CIELABPatches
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
        /// The report text for a name: the ReportStrings entry of that name, else the name itself.
        /// </summary>
        private static string Display(string name)
        {
            string text = ReportStrings.ResourceManager.GetString(name, ReportStrings.Culture);
            return string.IsNullOrEmpty(text) ? name : text;
        }

        public static string MoreInfoTypeToString(MoreInfoType type) { return Display(type.ToString()); }
        public static string MeasureInfoTypeToString(MeasureInfoType type) { return Display(type.ToString()); }
        public static string SummaryTypeToString(SummaryType type) { return Display(type.ToString()); }
        public static string SolidElementTypeToString(SolidElementType type) { return Display(type.ToString()); }
        public static string TintElementTypeToString(TintElementType type) { return Display(type.ToString()); }
        public static string OverprintElementTypeToString(OverprintElementType type) { return Display(type.ToString()); }
        public static string GrayElementTypeToString(GrayElementType type) { return Display(type.ToString()); }
        public static string G7ElementTypeToString(G7ElementType type) { return Display(type.ToString()); }
        public static string SubstrateElementTypeToString(SubstrateElementType type) { return Display(type.ToString()); }
    }
}
