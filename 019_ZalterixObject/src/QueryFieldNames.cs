/*
 * Collects the fixed strings that name reserved query fields for jobs, job reference colors,
 * scans, spot samples, and standard and set summaries. Every member is const, so C# copies each
 * value into every compiled caller, and changing a string means rebuilding those callers. Names
 * within a group follow one pattern, but the patterns differ between groups, so each string must
 * be used exactly as written.
 */
namespace Zalterix.Object
{
    /// <summary>
    /// Names of reserved query fields.
    /// </summary>
    public static class QueryFieldNames
    {
        /// <summary>
        /// The value reads JobUtcClientLastModified rather than the constant's name, and the value
        /// is what any string comparison sees.
        /// </summary>
        public const string JobUtcLastModified = "JobUtcClientLastModified";
        /// <summary>
        /// The lightness, chroma and hue weighting factors and the tolerance are four separate
        /// fields, each named with spaces.
        /// </summary>
        public const string DeltaELFactor = "Delta E L_Factor";
        public const string DeltaECFactor = "Delta E C_Factor";
        public const string DeltaEHFactor = "Delta E H_Factor";
        public const string DeltaETolerance = "Delta E Tolerance";
        /// <summary>
        /// Job ID
        /// </summary>
        public const string JobId = "Job Id Ref";
        /// <summary>
        /// Job Name
        /// </summary>
        public const string JobName = "Job Name";
        /// <summary>
        /// Job-level summary fields: modification date, score, and measured average and maximum
        /// delta E.
        /// </summary>
        public const string JobDateLastModified = "Date Last Modified";
        public const string JobScore = "Job Score";
        public const string JobMeasAvgDeltaE = "Measured - Average Delta E";
        public const string JobMeasMaxDeltaE = "Measured - Max Delta E";

        public const string JobUserName = "Job User Name";

        /// <summary>
        /// Reference color fields put a spaced dash after the word, as in Reference - L; letter
        /// case separates Lab a and b from chroma C and hue H.
        /// </summary>
        public const string JobRefColorOrigId = "Color OrigId";
        public const string JobRefColorName = "Color Name";
        public const string JobRefColorL = "Reference - L";
        public const string JobRefColora = "Reference - a";
        public const string JobRefColorb = "Reference - b";
        public const string JobRefColorC = "Reference - C";
        public const string JobRefColorH = "Reference - H";
        public const string JobRefColorDensity = "Reference - Density";
        public const string JobRefPatchCategory = "Patch Category";
        public const string JobRefPatchDisplayName = "Display Color Name Ref";
        public const string JobRefPatchRGBValue = "Color Patch Value";

        /// <summary>
        /// Scan Score and Scan Index describe a whole scan, unlike the per-patch Measured fields
        /// that follow.
        /// </summary>
        public const string ScanScore = "Scan Score";

        public const string ScanIndex = "Scan Index";

        /// <summary>
        /// Per-patch scan fields share the Measured - prefix, and Measured - Delta E here is a
        /// separate string from the job-level Measured - Average Delta E.
        /// </summary>
        public const string ScanPatchDate = "Scan Date";
        public const string ScanPatchIndex = "Patch Index Meas";
        public const string ScanPatchMeasL = "Measured - L";
        public const string ScanPatchMeasA = "Measured - a";
        public const string ScanPatchMeasB = "Measured - b";
        public const string ScanPatchMeasC = "Measured - C";
        public const string ScanPatchMeasH = "Measured - H";
        public const string ScanPatchMeasDeltaE = "Measured - Delta E";
        public const string ScanPatchMeasDeltaL = "Measured - Delta L";
        public const string ScanPatchMeasDeltaA = "Measured - Delta a";
        public const string ScanPatchMeasDeltaB = "Measured - Delta b";
        public const string ScanPatchMeasDeltaC = "Measured - Delta C";
        public const string ScanPatchMeasDeltaH = "Measured - Delta H";
        public const string ScanPatchMeasTVI = "Measured - TVI";
        public const string ScanPatchMeasDeltaTVI = "Measured - Delta TVI";
        public const string ScanPatchMeasDensity = "Measured - Density";
        public const string ScanPatchMeasDeltaD = "Measured - Delta Density";
        /// <summary>
        /// Holds Production, the same text as SetProduction, so the two constants are
        /// indistinguishable as strings.
        /// </summary>
        public const string ScanProduction = "Production";

        /*JobRef*/
        public const string StandardIndex = "Standard Index";

        /*Scan*/
        public const string SetIndex = "Measurement Set Index";
        /// <summary>
        /// Spot sample fields begin with Sample Measured - , which keeps them apart from the scan
        /// patch strings that begin with Measured - .
        /// </summary>
        public const string SampleDate = "Sample Date";
        public const string SampleIndex = "Sample Index";
        public const string SetProduction = "Production";
        public const string SpotSampleL = "Sample Measured - L";
        public const string SpotSampleA = "Sample Measured - a";
        public const string SpotSampleB = "Sample Measured - b";
        public const string SpotSampleC = "Sample Measured - C";
        public const string SpotSampleH = "Sample Measured - H";
        public const string SpotSampleDeltaE = "Sample Measured - Delta E";
        public const string SpotSampleDeltaL = "Sample Measured - Delta L";
        public const string SpotSampleDeltaa = "Sample Measured - Delta a";
        public const string SpotSampleDeltab = "Sample Measured - Delta b";
        public const string SpotSampleDeltaC = "Sample Measured - Delta C";
        public const string SpotSampleDeltaH = "Sample Measured - Delta H";
        /// <summary>
        /// Density here and DeltaD below carry no prefix, unlike Measured - Density and
        /// Std_Density.
        /// </summary>
        public const string SpotDensity = "Density";

        public const string SpotSampleDeltaD = "DeltaD";

        /*Std Property*/
        public const string Std_L = "Std_L";
        public const string Std_a = "Std_a";
        public const string Std_b = "Std_b";
        public const string Std_C = "Std_C";
        public const string Std_H = "Std_H";
        /// <summary>
        /// Standard summary fields use the Std_ prefix with no spaces; the 14 names match the Set_
        /// group below one for one.
        /// </summary>
        public const string Std_Density = "Std_Density";
        public const string Std_DeltaL = "Std_DeltaL";
        public const string Std_Deltaa = "Std_Deltaa";
        public const string Std_Deltab = "Std_Deltab";
        public const string Std_DeltaC = "Std_DeltaC";
        public const string Std_DeltaH = "Std_DeltaH";
        public const string Std_DeltaE = "Std_DeltaE";
        public const string Std_MaxDeltaE = "Std_MaxDeltaE";
        public const string Std_DeltaD = "Std_DeltaD";

        /*Set Property*/
        public const string Set_L = "Set_L";
        public const string Set_a = "Set_a";
        public const string Set_b = "Set_b";
        public const string Set_C = "Set_C";
        public const string Set_H = "Set_H";
        public const string Set_Density = "Set_Density";
        public const string Set_DeltaL = "Set_DeltaL";
        public const string Set_Deltaa = "Set_Deltaa";
        public const string Set_Deltab = "Set_Deltab";
        public const string Set_DeltaC = "Set_DeltaC";
        public const string Set_DeltaH = "Set_DeltaH";
        public const string Set_DeltaE = "Set_DeltaE";
        public const string Set_MaxDeltaE = "Set_MaxDeltaE";
        public const string Set_DeltaD = "Set_DeltaD";

        /// <summary>
        /// Notes and the three Is flags below are single words with no spaces, in the style of the
        /// Std_ and Set_ names rather than the spaced ones.
        /// </summary>
        public const string Notes = "Notes";

        public const string IsProduction = "IsProduction";

        public const string IsOkSheet = "IsOkSheet";

        public const string IsPaper = "IsPaper";
        public const string StandardName = "Standard Name";
        /// <summary>
        /// Spot reference names leave out the dash, so Reference L and Reference - L are different
        /// fields.
        /// </summary>
        public const string SpotRefL = "Reference L";
        public const string SpotRefa = "Reference a";
        public const string SpotRefb = "Reference b";
        public const string SpotRefC = "Reference C";
        public const string SpotRefH = "Reference H";
        /// <summary>
        /// Job Avg. Delta E and Job Max. Delta E are separate strings from Measured - Average Delta
        /// E and Measured - Max Delta E.
        /// </summary>
        public const string AvgDEForJob = "Job Avg. Delta E";
        public const string MaxDEForJob = "Job Max. Delta E";

        /// <summary>
        /// Operator who performed the scan
        /// </summary>
        public const string ScanUserName = "Scan User Name";

        /// <summary>
        /// Scan Roll Number, scans are ordered by object creation order.
        /// </summary>
        public const string RollNumber = "Roll Number";
        /// <summary>
        /// Any comments added along with roll.
        /// </summary>
        public const string RollDescription = "Roll Description";
        /// <summary>
        /// Roll distance in meters.
        /// </summary>
        public const string RollDistance_m = "Roll Distance (m)";

        /// <summary>
        /// Roll distance in feet.
        /// </summary>
        public const string RollDistance_ft = "Roll Distance (ft)";
    };
}
