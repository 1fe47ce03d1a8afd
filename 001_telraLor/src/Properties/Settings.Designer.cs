namespace telraLor.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        public static Settings UserSettings {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AllowDeselectColorsAtRunTime {
            get {
                return ((bool)(this["AllowDeselectColorsAtRunTime"]));
            }
            set {
                this["AllowDeselectColorsAtRunTime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AllowOKSheet {
            get {
                return ((bool)(this["AllowOKSheet"]));
            }
            set {
                this["AllowOKSheet"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoCalculateColorDrive {
            get {
                return ((bool)(this["AutoCalculateColorDrive"]));
            }
            set {
                this["AutoCalculateColorDrive"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ChromaProductType {
            get {
                return ((int)(this["ChromaProductType"]));
            }
            set {
                this["ChromaProductType"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ColorStandard {
            get {
                return ((string)(this["ColorStandard"]));
            }
            set {
                this["ColorStandard"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CreateNewScansManually {
            get {
                return ((bool)(this["CreateNewScansManually"]));
            }
            set {
                this["CreateNewScansManually"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DensityFilter {
            get {
                return ((string)(this["DensityFilter"]));
            }
            set {
                this["DensityFilter"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("US")]
        public string DistanceAndSpeedUnits {
            get {
                return ((string)(this["DistanceAndSpeedUnits"]));
            }
            set {
                this["DistanceAndSpeedUnits"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DoNotShowGettingStartedDlg {
            get {
                return ((bool)(this["DoNotShowGettingStartedDlg"]));
            }
            set {
                this["DoNotShowGettingStartedDlg"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EnableScoreCard {
            get {
                return ((bool)(this["EnableScoreCard"]));
            }
            set {
                this["EnableScoreCard"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool GearIsOnRight {
            get {
                return ((bool)(this["GearIsOnRight"]));
            }
            set {
                this["GearIsOnRight"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double ImportDE {
            get {
                return ((double)(this["ImportDE"]));
            }
            set {
                this["ImportDE"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ImportDEFormula {
            get {
                return ((string)(this["ImportDEFormula"]));
            }
            set {
                this["ImportDEFormula"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1.00;1.00;1.00")]
        public string ImportDELCHFactors {
            get {
                return ((string)(this["ImportDELCHFactors"]));
            }
            set {
                this["ImportDELCHFactors"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string InkCorrection_BaseInkSet {
            get {
                return ((string)(this["InkCorrection_BaseInkSet"]));
            }
            set {
                this["InkCorrection_BaseInkSet"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool InkCorrection_IsAuto {
            get {
                return ((bool)(this["InkCorrection_IsAuto"]));
            }
            set {
                this["InkCorrection_IsAuto"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("g")]
        public string InkCorrection_Units {
            get {
                return ((string)(this["InkCorrection_Units"]));
            }
            set {
                this["InkCorrection_Units"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:8733/ipc/")]
        public string IpcSocketServerAddress {
            get {
                return ((string)(this["IpcSocketServerAddress"]));
            }
            set {
                this["IpcSocketServerAddress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsDemoKey {
            get {
                return ((bool)(this["IsDemoKey"]));
            }
            set {
                this["IsDemoKey"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("EN")]
        public string Language {
            get {
                return ((string)(this["Language"]));
            }
            set {
                this["Language"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastColorLibraryDirectory {
            get {
                return ((string)(this["LastColorLibraryDirectory"]));
            }
            set {
                this["LastColorLibraryDirectory"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int LicenseType {
            get {
                return ((int)(this["LicenseType"]));
            }
            set {
                this["LicenseType"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MeasureSubstrateBeforeEveryScan {
            get {
                return ((bool)(this["MeasureSubstrateBeforeEveryScan"]));
            }
            set {
                this["MeasureSubstrateBeforeEveryScan"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OmitDecodabilityGrade {
            get {
                return ((bool)(this["OmitDecodabilityGrade"]));
            }
            set {
                this["OmitDecodabilityGrade"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OmitDecodeGrade {
            get {
                return ((bool)(this["OmitDecodeGrade"]));
            }
            set {
                this["OmitDecodeGrade"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OmniSimEnable {
            get {
                return ((bool)(this["OmniSimEnable"]));
            }
            set {
                this["OmniSimEnable"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8080")]
        public int OmniSimPort {
            get {
                return ((int)(this["OmniSimPort"]));
            }
            set {
                this["OmniSimPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Both")]
        public string OverprintsDeltaLab_Sides {
            get {
                return ((string)(this["OverprintsDeltaLab_Sides"]));
            }
            set {
                this["OverprintsDeltaLab_Sides"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Both")]
        public string OverprintsTable_Sides {
            get {
                return ((string)(this["OverprintsTable_Sides"]));
            }
            set {
                this["OverprintsTable_Sides"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Both")]
        public string OverprintsTrend_Sides {
            get {
                return ((string)(this["OverprintsTrend_Sides"]));
            }
            set {
                this["OverprintsTrend_Sides"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PantoneLIVEServer {
            get {
                return ((string)(this["PantoneLIVEServer"]));
            }
            set {
                this["PantoneLIVEServer"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5, 5")]
        public global::System.Drawing.SizeF PatchSize_mm {
            get {
                return ((global::System.Drawing.SizeF)(this["PatchSize_mm"]));
            }
            set {
                this["PatchSize_mm"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("25")]
        public int ProcessDotPercent1 {
            get {
                return ((int)(this["ProcessDotPercent1"]));
            }
            set {
                this["ProcessDotPercent1"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int ProcessDotPercent2 {
            get {
                return ((int)(this["ProcessDotPercent2"]));
            }
            set {
                this["ProcessDotPercent2"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("75")]
        public int ProcessDotPercent3 {
            get {
                return ((int)(this["ProcessDotPercent3"]));
            }
            set {
                this["ProcessDotPercent3"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int ProcessDotPercent4 {
            get {
                return ((int)(this["ProcessDotPercent4"]));
            }
            set {
                this["ProcessDotPercent4"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfDatabaseConfig xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Generic.List<global::telraLor.DatabaseConfig> RecentDatabases {
            get {
                return ((global::System.Collections.Generic.List<global::telraLor.DatabaseConfig>)(this["RecentDatabases"]));
            }
            set {
                this["RecentDatabases"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><string>http://127.0.0.1:8090/</string></ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection RecentServerAddresses {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["RecentServerAddresses"]));
            }
            set {
                this["RecentServerAddresses"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("InkCorrection.rez")]
        public string RezFileName {
            get {
                return ((string)(this["RezFileName"]));
            }
            set {
                this["RezFileName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RezFolderLocation {
            get {
                return ((string)(this["RezFolderLocation"]));
            }
            set {
                this["RezFolderLocation"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SVFEnabled {
            get {
                return ((bool)(this["SVFEnabled"]));
            }
            set {
                this["SVFEnabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SVFHotFolderPath {
            get {
                return ((string)(this["SVFHotFolderPath"]));
            }
            set {
                this["SVFHotFolderPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SVFProcessedOption {
            get {
                return ((int)(this["SVFProcessedOption"]));
            }
            set {
                this["SVFProcessedOption"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::telraLor.DatabaseConfig SelectedDatabase {
            get {
                return ((global::telraLor.DatabaseConfig)(this["SelectedDatabase"]));
            }
            set {
                this["SelectedDatabase"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SelectedDatabaseGuid {
            get {
                return ((string)(this["SelectedDatabaseGuid"]));
            }
            set {
                this["SelectedDatabaseGuid"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SelectedDatabaseProductKey {
            get {
                return ((string)(this["SelectedDatabaseProductKey"]));
            }
            set {
                this["SelectedDatabaseProductKey"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8090/")]
        public string ServerAddress {
            get {
                return ((string)(this["ServerAddress"]));
            }
            set {
                this["ServerAddress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SetImpressionSizeAtRuntime {
            get {
                return ((bool)(this["SetImpressionSizeAtRuntime"]));
            }
            set {
                this["SetImpressionSizeAtRuntime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowAvgMeasurement {
            get {
                return ((bool)(this["ShowAvgMeasurement"]));
            }
            set {
                this["ShowAvgMeasurement"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowColorWheelGrid {
            get {
                return ((bool)(this["ShowColorWheelGrid"]));
            }
            set {
                this["ShowColorWheelGrid"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowDatabaseIDAtLogin {
            get {
                return ((bool)(this["ShowDatabaseIDAtLogin"]));
            }
            set {
                this["ShowDatabaseIDAtLogin"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowLCH {
            get {
                return ((bool)(this["ShowLCH"]));
            }
            set {
                this["ShowLCH"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SmartInkShowCups {
            get {
                return ((bool)(this["SmartInkShowCups"]));
            }
            set {
                this["SmartInkShowCups"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SmartInkUseLCh {
            get {
                return ((bool)(this["SmartInkUseLCh"]));
            }
            set {
                this["SmartInkUseLCh"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.6")]
        public double SmartInk_InternalSurfaceReflectance {
            get {
                return ((double)(this["SmartInk_InternalSurfaceReflectance"]));
            }
            set {
                this["SmartInk_InternalSurfaceReflectance"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public decimal SmartInk_MaxAddWeight {
            get {
                return ((decimal)(this["SmartInk_MaxAddWeight"]));
            }
            set {
                this["SmartInk_MaxAddWeight"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SmartInk_OptimizationMethod {
            get {
                return ((int)(this["SmartInk_OptimizationMethod"]));
            }
            set {
                this["SmartInk_OptimizationMethod"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public decimal SmartInk_StartingWeight {
            get {
                return ((decimal)(this["SmartInk_StartingWeight"]));
            }
            set {
                this["SmartInk_StartingWeight"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.04")]
        public double SmartInk_SurfaceReflectance {
            get {
                return ((double)(this["SmartInk_SurfaceReflectance"]));
            }
            set {
                this["SmartInk_SurfaceReflectance"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Both")]
        public string SolidsChromaHue_Sides {
            get {
                return ((string)(this["SolidsChromaHue_Sides"]));
            }
            set {
                this["SolidsChromaHue_Sides"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Both")]
        public string SolidsCurves_Sides {
            get {
                return ((string)(this["SolidsCurves_Sides"]));
            }
            set {
                this["SolidsCurves_Sides"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Both")]
        public string SolidsDeltaDTrend_Sides {
            get {
                return ((string)(this["SolidsDeltaDTrend_Sides"]));
            }
            set {
                this["SolidsDeltaDTrend_Sides"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Both")]
        public string SolidsDeltaD_Sides {
            get {
                return ((string)(this["SolidsDeltaD_Sides"]));
            }
            set {
                this["SolidsDeltaD_Sides"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Both")]
        public string SolidsDeltaETrend_Sides {
            get {
                return ((string)(this["SolidsDeltaETrend_Sides"]));
            }
            set {
                this["SolidsDeltaETrend_Sides"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Both")]
        public string SolidsDeltaE_Sides {
            get {
                return ((string)(this["SolidsDeltaE_Sides"]));
            }
            set {
                this["SolidsDeltaE_Sides"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Both")]
        public string SolidsInkCheck_Sides {
            get {
                return ((string)(this["SolidsInkCheck_Sides"]));
            }
            set {
                this["SolidsInkCheck_Sides"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Both")]
        public string SolidsSmartInk_Sides {
            get {
                return ((string)(this["SolidsSmartInk_Sides"]));
            }
            set {
                this["SolidsSmartInk_Sides"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Both")]
        public string SolidsSpiderGamut_Sides {
            get {
                return ((string)(this["SolidsSpiderGamut_Sides"]));
            }
            set {
                this["SolidsSpiderGamut_Sides"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Both")]
        public string SolidsTable_Sides {
            get {
                return ((string)(this["SolidsTable_Sides"]));
            }
            set {
                this["SolidsTable_Sides"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public float SpacerPatchSize_mm {
            get {
                return ((float)(this["SpacerPatchSize_mm"]));
            }
            set {
                this["SpacerPatchSize_mm"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string SpectroDensIP {
            get {
                return ((string)(this["SpectroDensIP"]));
            }
            set {
                this["SpectroDensIP"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("25")]
        public int SpotDotPercent1 {
            get {
                return ((int)(this["SpotDotPercent1"]));
            }
            set {
                this["SpotDotPercent1"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int SpotDotPercent2 {
            get {
                return ((int)(this["SpotDotPercent2"]));
            }
            set {
                this["SpotDotPercent2"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("75")]
        public int SpotDotPercent3 {
            get {
                return ((int)(this["SpotDotPercent3"]));
            }
            set {
                this["SpotDotPercent3"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int SpotDotPercent4 {
            get {
                return ((int)(this["SpotDotPercent4"]));
            }
            set {
                this["SpotDotPercent4"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string StockAlignment {
            get {
                return ((string)(this["StockAlignment"]));
            }
            set {
                this["StockAlignment"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double StockWidth_mm {
            get {
                return ((double)(this["StockWidth_mm"]));
            }
            set {
                this["StockWidth_mm"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TVI_Curve_C {
            get {
                return ((string)(this["TVI_Curve_C"]));
            }
            set {
                this["TVI_Curve_C"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TVI_Curve_K {
            get {
                return ((string)(this["TVI_Curve_K"]));
            }
            set {
                this["TVI_Curve_K"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TVI_Curve_M {
            get {
                return ((string)(this["TVI_Curve_M"]));
            }
            set {
                this["TVI_Curve_M"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TVI_Curve_P5 {
            get {
                return ((string)(this["TVI_Curve_P5"]));
            }
            set {
                this["TVI_Curve_P5"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TVI_Curve_P6 {
            get {
                return ((string)(this["TVI_Curve_P6"]));
            }
            set {
                this["TVI_Curve_P6"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TVI_Curve_P7 {
            get {
                return ((string)(this["TVI_Curve_P7"]));
            }
            set {
                this["TVI_Curve_P7"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TVI_Curve_P8 {
            get {
                return ((string)(this["TVI_Curve_P8"]));
            }
            set {
                this["TVI_Curve_P8"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TVI_Curve_S1 {
            get {
                return ((string)(this["TVI_Curve_S1"]));
            }
            set {
                this["TVI_Curve_S1"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TVI_Curve_S2 {
            get {
                return ((string)(this["TVI_Curve_S2"]));
            }
            set {
                this["TVI_Curve_S2"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TVI_Curve_S3 {
            get {
                return ((string)(this["TVI_Curve_S3"]));
            }
            set {
                this["TVI_Curve_S3"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TVI_Curve_S4 {
            get {
                return ((string)(this["TVI_Curve_S4"]));
            }
            set {
                this["TVI_Curve_S4"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TVI_Curve_S5 {
            get {
                return ((string)(this["TVI_Curve_S5"]));
            }
            set {
                this["TVI_Curve_S5"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TVI_Curve_S6 {
            get {
                return ((string)(this["TVI_Curve_S6"]));
            }
            set {
                this["TVI_Curve_S6"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TVI_Curve_S7 {
            get {
                return ((string)(this["TVI_Curve_S7"]));
            }
            set {
                this["TVI_Curve_S7"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TVI_Curve_S8 {
            get {
                return ((string)(this["TVI_Curve_S8"]));
            }
            set {
                this["TVI_Curve_S8"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TVI_Curve_Y {
            get {
                return ((string)(this["TVI_Curve_Y"]));
            }
            set {
                this["TVI_Curve_Y"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Both")]
        public string TintsCurves_Sides {
            get {
                return ((string)(this["TintsCurves_Sides"]));
            }
            set {
                this["TintsCurves_Sides"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Both")]
        public string TintsTable_Sides {
            get {
                return ((string)(this["TintsTable_Sides"]));
            }
            set {
                this["TintsTable_Sides"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Both")]
        public string TintsTrend_Sides {
            get {
                return ((string)(this["TintsTrend_Sides"]));
            }
            set {
                this["TintsTrend_Sides"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("BiDirectional")]
        public string TransportType {
            get {
                return ((string)(this["TransportType"]));
            }
            set {
                this["TransportType"] = value;
            }
        }
    }
}
