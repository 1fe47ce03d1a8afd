using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Net.Http;
using Zalterix.Object;
using Zalterix.Object.QualityRules;
using Zalterix.ColorLibrary;
using Zalterix.Utility;
using Zalterix.Proxy;

using Array = System.Array;
using Component = System.ComponentModel.Component;
using Count = System.Int32;
using DateTime = System.DateTime;
using Double = System.Double;
using Exception = System.Exception;
using Image = System.Drawing.Image;
using Int32 = System.Int32;
using FontStyle = System.Drawing.FontStyle;
using SystemIcons = System.Drawing.SystemIcons;
using UInt32 = System.UInt32;

namespace telraLor
{
    public partial class ChromaDatabase
    {
        public static string DefaultAddress = "https://qa-service.example/";
        public static string DefaultAddressAbx = "https://abx.qa-service.example/";
        /// <summary>
        /// Entries are upper case, and the set uses the default case-sensitive comparer, so any
        /// address is normalised to upper case before lookup.
        /// </summary>
        public static HashSet<string> LegacyAddresses = new HashSet<string> { "HTTPS://LEGACY-US.EXAMPLE", "HTTP://203.0.113.10/WEBSERVICES", 
                                                                                "HTTPS://LEGACY-HOST.EXAMPLE/WEBSERVICES", "HTTP://203.0.113.20/WEBSERVICES", 
                                                                                "HTTPS://LEGACY-EU.EXAMPLE" };
        public static HashSet<string> LegacyAddressesAbx = new HashSet<string> { "HTTPS://LEGACY-ABX-US.EXAMPLE", "HTTP://203.0.113.10/WEBSERVICES_ABX", 
                                                                                "HTTPS://LEGACY-HOST.EXAMPLE/WEBSERVICES_ABX" };
        //analytics address
        public static string WEBANALYTICS_ADDRESS = "https://analytics.example/login";
        public static string WEBANALYTICS_ABX_ADDRESS = "https://analytics-abx.example/login";
        public static string TRAINING_VIDEO_AUTH_GENERATE = "https://howto.example/auth/generate";
        public static string TRAINING_VIDEO_ABX_AUTH_GENERATE = "https://howto-abx.example/auth/generate";
        public static string TIMEOUT_MESSAGE = Strings.StringConstants.TimedOut;
        public static string ERROR_MESSAGE = Strings.MasterLocalizationList.ErrorProblemAccessingDbMsg;
        private static string[] ColorDrive_JobInfoNames { get; } = new string[] { "Brand", "Printer", "Location", "CompanyName", "Product", "JobDescription", "ItemDescription" };
        /// <summary>
        /// The mandatory job fields are Brand, Printer and Location, the first three job info
        /// names.
        /// </summary>
        public static string[] ColorDrive_MandatoryJobInfoNames { get; } = new string[] { ColorDrive_JobInfoNames[0], ColorDrive_JobInfoNames[1], ColorDrive_JobInfoNames[2] };
        private static string[] ColorDrive_ProductionInfoNames { get; } = new string[] { "Lot", "RunLength", "ItemsPerMeter", "TotalRollsOrSheets", "PrintMethod" };
        private static string[] ColorDrive_MeasurementInfoNames { get; } = new string[] { "PrintedOn", "MeasuredOn", "ReceivedOn", "Panel", "RollOrSheet", "MeasurementDevice" };

        public Zalterix.Object.ColorBar CreateDefaultColorBar()
        {

            var colorBar = new Zalterix.Object.ColorBar();

            // NumRowPatches holds one row of four patches. The Patches array is sized from the
            // same count, so the four assignments below fill it exactly.
            colorBar.NumPatchesAcross = 4;
            colorBar.NumRowPatches = new int[] { colorBar.NumPatchesAcross };
            colorBar.PatchHeight = 5d;
            colorBar.PatchWidth = 5d;
            colorBar.Name = string.Empty;

            colorBar.Patches = new Zalterix.Object.Patch[colorBar.NumPatchesAcross];
            colorBar.Groups = User.Groups;

            // All four process colours share one specification object.
            var colorSpec = new Zalterix.Object.ColorSpecification();

            Zalterix.Object.ColorObject blackObject, cyanObject, magentaObject, yellowObject;

            blackObject = CreateColorObject(Zalterix.Object.ColorCMYKPlusN.ColorType.K, Color.Black, colorSpec);
            cyanObject = CreateColorObject(Zalterix.Object.ColorCMYKPlusN.ColorType.C, Color.Cyan, colorSpec);
            magentaObject = CreateColorObject(Zalterix.Object.ColorCMYKPlusN.ColorType.M, Color.Magenta, colorSpec);
            yellowObject = CreateColorObject(Zalterix.Object.ColorCMYKPlusN.ColorType.Y, Color.Yellow, colorSpec);

            colorBar.Patches[0] = new Zalterix.Object.Patch(blackObject);
            colorBar.Patches[1] = new Zalterix.Object.Patch(cyanObject);
            colorBar.Patches[2] = new Zalterix.Object.Patch(magentaObject);
            colorBar.Patches[3] = new Zalterix.Object.Patch(yellowObject);

            Zalterix.Object.GlobalPreference globalPrefs = GetGlobalPreference(false, false);
            colorBar.ReportMetrics = new ReportMetrics(globalPrefs);
            // Marked Default so these metrics are known to come from global preferences, not from
            // a saved bar.
            colorBar.ReportMetrics.Source = ReportMetrics.SourceType.Prefs;

            return colorBar;
        }

        private struct LockInfo
        {
            public int Id;
            public string lockedBy;
        }
#region MeasurementCondition and ProcessColorProfile

        public bool SaveProcessColorProfile(ProcessColorProfile profile)
        {
            // An Id of -1 marks a profile that has never been stored; any other Id is updated on
            // the service.
            if(profile.Id != -1)
            {
                return HandleErrors(() =>
                {
                    ProcessColorProfileServiceProxy.Update(m_chromaQA, profile);
                    // The cached list is patched only after the service call returns, so a failed
                    // update leaves the cache unchanged. A profile missing from the cache is not
                    // added here.
                    int index = LocalProfileList?.FindIndex(p => p.Id == profile.Id) ?? -1;
                    if (index != -1)
                        LocalProfileList[index] = profile;
                    return true;
                }, false, false, "SaveProcessColorProfile");
            }
            else
            {
                return HandleErrors(() =>
                {
                    int id = ProcessColorProfileServiceProxy.Create(m_chromaQA, profile);
                    // The Id assigned by the service is written back before caching, so a later
                    // save of the same object takes the update branch.
                    profile.Id = id;
                    LocalProfileList?.Add(profile);
                    return true;
                }, false, false, "SaveProcessColorProfile");
            }
        }

        public ProcessColorProfile[] SelectAllProcessColorProfiles()
        {
            List<ProcessColorProfile> fullList = new List<ProcessColorProfile>();
            // If the service call fails, HandleErrors leaves fullList as the empty list created
            // above, so the local cache is cleared and an empty array is returned.
            HandleErrors(() => fullList = ProcessColorProfileServiceProxy.GetAll(m_chromaQA).ToList(), (List<ProcessColorProfile>)null, false, "SelectAllProcessColorProfiles");
            // The cache is cleared in place rather than replaced, so earlier references to the
            // list see the refreshed contents.
            if (LocalProfileList == null)
                LocalProfileList = new List<ProcessColorProfile>();
            else 
                LocalProfileList.Clear();
            foreach (var profile in fullList)
            {
                //check that user has permission to view at least one of the groups this profile belongs to
                Group[] notViewable;
                Group[] view = FilterGroupsForUser(profile.GroupIds, out notViewable);
                // A profile is kept when at least one of its groups is viewable by the user. With
                // three group ids and three not viewable it is dropped; with two not viewable it
                // is kept. A profile with no group ids is always dropped, since 0 < 0 fails.
                if(notViewable.Length < profile.GroupIds.Length)
                    LocalProfileList.Add(profile);

            }
            return LocalProfileList.ToArray();
        }

        public void DeleteProcessColorProfile(ProcessColorProfile profile)
        {
            HandleErrors(() =>
            {
                ProcessColorProfileServiceProxy.Delete(m_chromaQA, profile.Id);
                // Remove matches by reference or the profile's own Equals, not by Id, so a
                // different object with the same Id may stay in the cache.
                LocalProfileList?.Remove(profile);
            }, false, "DeleteProcessColorProfile");
        }

        public ProcessColorProfile FindProcessColorProfileByNameInLocalList(string name)
        {
            // The first lookup fills the cache from the service; the null-conditional still covers
            // the case where the cache is null after that call.
            if (LocalProfileList == null)
                SelectAllProcessColorProfiles();

            return LocalProfileList?.FirstOrDefault(p => p.Name == name);
        }

        List<ProcessColorProfile> LocalProfileList { get; set; }
        #endregion

        #region create default job

        public Job CreateDefaultJob()
        {

            Job job = new Job();

            GlobalPreference globalPreferences = GetGlobalPreference(false, false);
            GlobalTolerance globalTolerances = GetTolerance(false, false);

            if (globalPreferences != null)
            {
                job.SetIlluminant(globalPreferences.IlluminantType);
                job.SetObserver(globalPreferences.ObserverType);
                job.DensityFilter = globalPreferences.DensityFilterType;
                job.ProcessColorToneValue = globalPreferences.ProcessColorToneValueType;

                // CMC uses its ratio, every other formula gets the DE2000 k-factors. The same rule
                // applies to the spot and G7 formulas below.
                double[] processParams = globalPreferences.ProcessDeltaEFormulaType == DeltaEFormulaType.CMC ? globalPreferences.ProcessCMCRatio : globalPreferences.ProcessDE2000KFactors;
                job.SetProcessDeltaEFormula(globalPreferences.ProcessDeltaEFormulaType, processParams);
                job.SpotDensityFilter = globalPreferences.SpotDensityFilterType;

                job.SpotColorToneValue = globalPreferences.SpotColorToneValueType;
                double[] spotParams = globalPreferences.SpotDeltaEFormulaType == DeltaEFormulaType.CMC ? globalPreferences.SpotCMCRatio : globalPreferences.SpotDE2000KFactors;
                job.SetSpotDeltaEFormula(globalPreferences.SpotDeltaEFormulaType, spotParams);

                double[] g7Params = globalPreferences.G7DeltaEFormulaType == DeltaEFormulaType.CMC ? globalPreferences.G7CMCRatio : globalPreferences.G7DE2000KFactors;
                job.SetG7DeltaEFormula(globalPreferences.G7DeltaEFormulaType, g7Params);

                job.CMCRatio = globalPreferences.CMCRatio;

                job.AllowOKSheet = telraLor.Properties.Settings.UserSettings.AllowOKSheet;
                job.AllowSubstrateDE = globalPreferences.AllowSubstrateDE;
                job.AllowProcessSolidsDE = globalPreferences.AllowProcessSolidsDE;
                job.AllowProcessSolidsDD = globalPreferences.AllowProcessSolidsDD;
                job.AllowSpotSolidsDE = globalPreferences.AllowSpotSolidsDE;
                job.AllowSpotSolidsDD = globalPreferences.AllowSpotSolidsDD;
                job.AllowTintsTVI = globalPreferences.AllowTintsTVI;
                job.AllowTintsMTS = globalPreferences.AllowTintsMTS;
                job.AllowOverprintsDE = globalPreferences.AllowOverprintsDE;
                job.AllowOverprintsTrap = globalPreferences.AllowOverprintsTrap;
                job.AllowGrayBalanceDE = globalPreferences.AllowGrayBalanceDE;
                job.AllowG7DLCh = globalPreferences.AllowG7DLCh;

                job.JobType = determineDefaultJobType(globalPreferences);

                job.IsTemplate = true;
                // Tolerances are read only inside the preferences block and are not null-checked
                // there.
                job.EnableWarningThreshold = globalTolerances.WarningThresholdOn;
                job.SpecWarningThreshold = globalTolerances.WarningThreshold;

                // A fresh value object replaces whatever value the loaded custom-field data
                // carried, so a new job starts with empty values.
                job.JobCustomFieldData = SelectJobCustomFieldData(false, 0);
                job.JobCustomFieldData.JobCustomFieldValue = new JobCustomFieldValue();

                // SpectroEdge jobs always use the Viewing measurement condition, whatever the
                // global preference says.
                if (job.JobType == JobType.SpectroEdge)
                    job.SetMeasurementCondition(MeasurementConditionType.Viewing);
                else
                    job.SetMeasurementCondition(globalPreferences.MeasurementConditionType);
            }
            // These settings are applied even when global preferences are null. Patch size comes
            // from user settings in millimetres.
            job.Groups = User.Groups;
            job.ColorBar.PatchWidth = (double)telraLor.Properties.Settings.UserSettings.PatchSize_mm.Width;
            job.ColorBar.PatchHeight = (double)telraLor.Properties.Settings.UserSettings.PatchSize_mm.Height;

            job.ScoreCardType = telraLor.Properties.Settings.UserSettings.EnableScoreCard ? ScoreCardType.Zalterix.ToString() : ScoreCardType.None.ToString();

            job.ColorStandardFileName = telraLor.Properties.Settings.UserSettings.ColorStandard;
            // An empty colour standard setting falls back to the Custom label.
            if (job.ColorStandardFileName.Length == 0)
                job.ColorStandardFileName = Strings.StringConstants.Custom;

            return job;
        }

        private JobType determineDefaultJobType(GlobalPreference prefs)
        {
            JobType type = JobType.None;

            int numberOfDevicesSelected = 0;
            if (prefs.SpectroDensDevice) numberOfDevicesSelected++;
            if (prefs.SpectroEdgeDevice) numberOfDevicesSelected++;
            if (prefs.SpectroEdge2Device) numberOfDevicesSelected++;
            if (prefs.DradeVioDevice) numberOfDevicesSelected++;

            // When more than one of these four devices is enabled, the stored default device
            // decides, cast straight to JobType. DatacolorPSeriesDevice is not counted, so it is
            // chosen only when none of the four is enabled.
            if (numberOfDevicesSelected > 1)
            {
                type = (JobType)prefs.DefaultDeviceSelected;
            }
            else if (prefs.SpectroDensDevice)
            {
                type = JobType.Basic;
            }
            else if (prefs.SpectroEdgeDevice)
            {
                type = JobType.SpectroEdge;
            }
            else if (prefs.SpectroEdge2Device)
            {
                type = JobType.SpectroEdge2;
            }
            else if (prefs.DradeVioDevice)
            {
                type = JobType.DradeVio;
            }
            else if (prefs.DatacolorPSeriesDevice)
            {
                type = JobType.DatacolorPSeries;
            }
            else
                type = JobType.None;

            return type;
        }

        private void validateJobMetrics(ref Job job)
        {
            // Metrics are filled only when missing; a job with no colour bar is left untouched.
            if (job.ColorBar == null) return;
            if (job.ColorBar.ReportMetrics == null)
            {
                // A new job takes a copy of its template bar's metrics, or global preferences if
                // the bar has none, and writes them into the job. An existing job rebuilds its
                // metrics from its own stored settings.
                if (job.Id == Constants.NEW_DATABASE_ID)
                {
                    Zalterix.Object.ColorBar template = SelectColorBar(job.ColorBar.Id);
                    if (template != null && template.ReportMetrics != null)
                    {
                        job.ColorBar.ReportMetrics = new ReportMetrics(template.ReportMetrics);
                    }
                    else
                    {
                        job.ColorBar.ReportMetrics = new ReportMetrics(GetGlobalPreference(false, false));
                    }
                    job.ColorBar.ReportMetrics.SaveToJob(ref job);
                }
                else
                {
                    job.ColorBar.ReportMetrics = new ReportMetrics(job);
                }
            }
        }
        #endregion

    }
    public class ColorLibraryComparer : IComparer<Zalterix.Object.ColorLibrary>
    {
        public int Compare(Zalterix.Object.ColorLibrary lib1, Zalterix.Object.ColorLibrary lib2)
        {
            // Libraries are sorted by name using culture-sensitive string comparison; a null name
            // throws.
            return lib1.Name.CompareTo(lib2.Name);
        }
    }

    public class ColorFieldSetComparer : IEqualityComparer<Zalterix.Object.ColorFieldSet>
    {
        /// <summary>
        /// Only the first value of each field is compared, and fields must appear in the same order
        /// in both sets.
        /// </summary>
        public bool Equals(ColorFieldSet set1, ColorFieldSet set2)
        {
            // check if fields are the same (names and values)
            if (set1.ColorFields.Length != set2.ColorFields.Length)
                return false;
            else
            {
                for (int i = 0; i < set1.ColorFields.Length; i++)
                {
                    if (set1.ColorFields[i].Name != set2.ColorFields[i].Name)
                        return false;
                    if (set1.ColorFields[i].Values.Length != set2.ColorFields[i].Values.Length)
                        return false;
                    if (set1.ColorFields[i].Values.Length > 0)
                        if (set1.ColorFields[i].Values[0] != set2.ColorFields[i].Values[0])
                            return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Every set hashes to 0, so hashing collections put all sets in one bucket and fall back
        /// to Equals for every lookup.
        /// </summary>
        public int GetHashCode(ColorFieldSet set)
        {
            return 0;
        }
    }

    public class OnTheFlyPtComparer : IComparer<Zalterix.Vision.Data.OnTheFlyPoint>
    {
        public int Compare(Zalterix.Vision.Data.OnTheFlyPoint pt1, Zalterix.Vision.Data.OnTheFlyPoint pt2)
        {
            // Points are ordered by patch index only; points with the same index compare equal.
            if (pt1.PatchIndex > pt2.PatchIndex)
                return 1;
            else if(pt1.PatchIndex < pt2.PatchIndex)
                return -1;

            return 0;
        }
    }
    struct GraphData
    {
        public int patchIndex;
        public System.Drawing.Color barColor;
        public string topLabel;
        public string barLabel;
        public double scanDeltaE;
        public double tgtDeltaE;
        public double bestDeltaE;
        public Zalterix.ColorLibrary.Lab scanLab;
        public Zalterix.ColorLibrary.Lab tgtLab;
        public Zalterix.ColorLibrary.Lab bestLab;
        public double bestDeltaD;
        public int bestWavelength;

        public void Init()
        {
            // A patch index of -1 means the entry is not bound to a patch yet. Each Lab starts at
            // white (100, 0, 0) marked invalid, so it is not treated as a measured value.
            patchIndex = -1;
            scanDeltaE = 0;
            bestDeltaE = 0;
            tgtDeltaE = 0;
            barColor = System.Drawing.Color.White;
            barLabel = "";
            scanLab = new Lab(100, 0, 0);
            scanLab.IsValid = false;
            tgtLab = new Lab(100, 0, 0);
            tgtLab.IsValid = false;
            bestLab = new Lab(100, 0, 0);
            bestLab.IsValid = false;
            bestDeltaD = 0;
            bestWavelength = 0;
        }
    }
}
