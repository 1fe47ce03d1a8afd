using System;
using System.Runtime.Serialization;
using Zalterix.ColorLibrary;

namespace Zalterix.Object
{
    /// <summary>
    /// Account-wide preferences: which metrics the reports allow and the Delta E formula settings
    /// for process, spot and G7 colours, each with its lock.
    /// </summary>
    [DataContract]
    public class GlobalPreference : Base
    {
        [DataMember] public bool AllowSubstrateDE { get; set; }
        [DataMember] public bool AllowProcessSolidsDE { get; set; }
        [DataMember] public bool AllowProcessSolidsDD { get; set; }
        [DataMember] public bool AllowSpotSolidsDE { get; set; }
        [DataMember] public bool AllowSpotSolidsDD { get; set; }
        [DataMember] public bool AllowTintsTVI { get; set; }
        [DataMember] public bool AllowTintsMTS { get; set; }
        [DataMember] public bool AllowOverprintsDE { get; set; }
        [DataMember] public bool AllowOverprintsTrap { get; set; }
        [DataMember] public bool AllowGrayBalanceDE { get; set; }
        [DataMember] public bool AllowG7DLCh { get; set; }
        [DataMember] public bool AllowG7DD { get; set; }

        /// <summary>Formula names of the DeltaEFormulaType members; the *Type properties read them.</summary>
        [DataMember] public string ProcessDeltaEFormula { get; set; }
        [DataMember] public string SpotDeltaEFormula { get; set; }
        /// <summary>The CMC l:c ratio.</summary>
        [DataMember] public double[] CMCRatio { get; set; }
        [DataMember] public double[] ProcessCMCRatio { get; set; }
        [DataMember] public double[] ProcessDE2000KFactors { get; set; }
        [DataMember] public bool ProcessDeltaEFormulaLocked { get; set; }
        [DataMember] public bool ProcessCMCRatioLocked { get; set; }
        [DataMember] public bool ProcessDE2000KFactorsLocked { get; set; }

        [DataMember] public double[] SpotCMCRatio { get; set; }
        [DataMember] public double[] SpotDE2000KFactors { get; set; }
        [DataMember] public bool SpotDeltaEFormulaLocked { get; set; }
        [DataMember] public bool SpotCMCRatioLocked { get; set; }
        [DataMember] public bool SpotDE2000KFactorsLocked { get; set; }

        [DataMember] public DeltaEFormulaType G7DeltaEFormulaType { get; set; }
        [DataMember] public double[] G7CMCRatio { get; set; }
        [DataMember] public double[] G7DE2000KFactors { get; set; }
        [DataMember] public bool G7DeltaEFormulaLocked { get; set; }
        [DataMember] public bool G7CMCRatioLocked { get; set; }
        [DataMember] public bool G7DE2000KFactorsLocked { get; set; }
        [DataMember] public bool AllowG7DeltaEFormula { get; set; }

        [DataMember] public bool AllowSolidsLocked { get; set; }
        [DataMember] public bool AllowTintsLocked { get; set; }
        [DataMember] public bool AllowOverprintsLocked { get; set; }
        [DataMember] public bool AllowGrayBalanceLocked { get; set; }
        [DataMember] public bool AllowG7Locked { get; set; }
        [DataMember] public bool AllowSubstrateLocked { get; set; }

        /// <summary>Measurement settings, stored as the names of their enum members.</summary>
        [DataMember] public string Illuminant { get; set; }
        [DataMember] public string Observer { get; set; }
        [DataMember] public string MeasurementCondition { get; set; }
        [DataMember] public string DensityFilter { get; set; }
        /// <summary>A filter name, or SPECTRAL_FILTER_TYPE for spot densities read from the spectrum.</summary>
        [DataMember] public string SpotDensityFilter { get; set; }
        [DataMember] public string TintFormula { get; set; }
        [DataMember] public string PolFilter { get; set; }
        [DataMember] public string DisplayColorFormat { get; set; }
        [DataMember] public bool IlluminantLocked { get; set; }
        [DataMember] public bool ObserverLocked { get; set; }
        [DataMember] public bool MeasurementConditionLocked { get; set; }
        [DataMember] public bool SpotDensityFilterLocked { get; set; }
        [DataMember] public SpotColorToneValueType SpotColorToneValueType { get; set; }
        [DataMember] public SpotColorToneValueType ProcessColorToneValueType { get; set; }

        [DataMember] public bool JobAutoSaveEnabled { get; set; }
        [DataMember] public TimeSpan JobAutoSaveInterval { get; set; }
        [DataMember] public bool ForceSamplePaperMeasurement { get; set; }
        [DataMember] public bool AllowCalibrationInterval { get; set; }
        /// <summary>Hours allowed between instrument calibrations.</summary>
        [DataMember] public int CalibrationInterval { get; set; }
        [DataMember] public int SpectroCheckIntervalDays { get; set; }
        [DataMember] public bool AllowPantoneLive { get; set; }
        [DataMember] public string SmartInkStandardWeightUnits { get; set; }
        /// <summary>The account's own preferences as XML (AccountPreferences).</summary>
        [DataMember] public string AccountPreferences { get; set; }

        /// <summary>The instruments the account uses, and the default one (1 SpectroDens, 2 SpectroEdge,
        /// 4 SpectroEdge 2, 5 DradeVio, 6 Datacolor P-Series).</summary>
        [DataMember] public bool SpectroDensDevice { get; set; }
        [DataMember] public bool SpectroEdgeDevice { get; set; }
        [DataMember] public bool SpectroEdge2Device { get; set; }
        [DataMember] public bool DradeVioDevice { get; set; }
        [DataMember] public bool DatacolorPSeriesDevice { get; set; }
        [DataMember] public bool DatacolorPSeriesDeviceSpecularIncluded { get; set; }
        [DataMember] public int DefaultDeviceSelected { get; set; }

        /// <summary>The ColorDrive server as "type:address".</summary>
        [DataMember] public string ColorDriveServerInfo { get; set; }
        [DataMember] public bool EnableColorDrive { get; set; }

        public const string SPECTRAL_FILTER_TYPE = "Spectral";
        public const string PANTONELIVE_LIVE_SERVER_TYPE = "Live";
        public const string PANTONELIVE_TEST_SERVER_TYPE = "Test";
        public const string COLORDRIVE_PRODUCTION_SERVER_TYPE = "Production";
        public const string COLORDRIVE_PRODUCTION_SERVER_URL = "localhost";

        /// <summary>Names of the measurement conditions, indexed by MeasurementConditionType.</summary>
        public static readonly string[] MeasurementConditionStrings = { "M0", "M1", "M2", "M3" };

        /// <summary>
        /// The defaults that a stored preference missing a setting falls back to.
        /// </summary>
        public GlobalPreference()
        {
            Id = -1;
            ProcessDeltaEFormula = DeltaEFormulaType.CIE1976.ToString();
            SpotDeltaEFormula = DeltaEFormulaType.CIE1976.ToString();
            CMCRatio = new double[] { 2.0, 1.0 };
            ProcessCMCRatio = new double[] { 2.0, 1.0 };
            SpotCMCRatio = new double[] { 2.0, 1.0 };
            G7CMCRatio = new double[] { 2.0, 1.0 };
            ProcessDE2000KFactors = new double[] { 1.0, 1.0, 1.0 };
            SpotDE2000KFactors = new double[] { 1.0, 1.0, 1.0 };
            G7DE2000KFactors = new double[] { 1.0, 1.0, 1.0 };
            G7DeltaEFormulaType = DeltaEFormulaType.CIE2000;
            Illuminant = IlluminantType.D50.ToString();
            Observer = ObserverType.CIE_1931.ToString();
            MeasurementCondition = MeasurementConditionType.M0.ToString();
            DensityFilter = FilterType.STATUS_T_FILTER.ToString();
            SpotDensityFilter = SPECTRAL_FILTER_TYPE;
            TintFormula = TintFormulaType.A_2013.ToString();
            PolFilter = PolarizationFilterType.None.ToString();
            DisplayColorFormat = "Lab";
            ColorDriveServerInfo = COLORDRIVE_PRODUCTION_SERVER_TYPE + ":" + COLORDRIVE_PRODUCTION_SERVER_URL;
        }

        public DeltaEFormulaType ProcessDeltaEFormulaType
        {
            get { return Enum.TryParse(ProcessDeltaEFormula, out DeltaEFormulaType v) ? v : DeltaEFormulaType.CIE1976; }
            set { ProcessDeltaEFormula = value.ToString(); }
        }

        public DeltaEFormulaType SpotDeltaEFormulaType
        {
            get { return Enum.TryParse(SpotDeltaEFormula, out DeltaEFormulaType v) ? v : DeltaEFormulaType.CIE1976; }
            set { SpotDeltaEFormula = value.ToString(); }
        }

        public IlluminantType IlluminantType
        {
            get { return Enum.TryParse(Illuminant, out IlluminantType v) ? v : IlluminantType.D50; }
            set { Illuminant = value.ToString(); }
        }

        public ObserverType ObserverType
        {
            get { return Enum.TryParse(Observer, out ObserverType v) ? v : ObserverType.CIE_1931; }
            set { Observer = value.ToString(); }
        }

        public MeasurementConditionType MeasurementConditionType
        {
            get { return Enum.TryParse(MeasurementCondition, out MeasurementConditionType v) ? v : MeasurementConditionType.M0; }
            set { MeasurementCondition = value.ToString(); }
        }

        public FilterType DensityFilterType
        {
            get { return Enum.TryParse(DensityFilter, out FilterType v) ? v : FilterType.Unknown; }
            set { DensityFilter = value.ToString(); }
        }

        public FilterType SpotDensityFilterType
        {
            get { return Enum.TryParse(SpotDensityFilter, out FilterType v) ? v : FilterType.Unknown; }
            set { SpotDensityFilter = value.ToString(); }
        }

        public TintFormulaType TintFormulaType
        {
            get { return Enum.TryParse(TintFormula, out TintFormulaType v) ? v : TintFormulaType.NONE; }
            set { TintFormula = value.ToString(); }
        }

        /// <summary>
        /// Splits ColorDriveServerInfo at its first colon into server type and address.
        /// </summary>
        public void GetColorDriveServerTypeAndAddress(ref string serverType, ref string serverAddress)
        {
            string info = ColorDriveServerInfo ?? string.Empty;
            int colon = info.IndexOf(':');
            serverType = colon < 0 ? info : info.Substring(0, colon);
            serverAddress = colon < 0 ? string.Empty : info.Substring(colon + 1);
        }

        public void SetColorDriveServerTypeAndAddress(string serverType, string serverAddress)
        {
            ColorDriveServerInfo = serverType + ":" + serverAddress;
        }

        public static string SpotColorToneValueTypeToDisplayString(SpotColorToneValueType type)
        {
            switch (type)
            {
                case SpotColorToneValueType.Murray_Davis: return "Murray-Davies";
                case SpotColorToneValueType.SCTV_ISO_20654: return "SCTV (ISO 20654)";
                default: return type.ToString();
            }
        }
    }
}
