using System;
using System.Collections.Generic;

namespace Zalterix.Object
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Object of JOB_SCAN_PATCH.
    /// </summary>
    [DataContract]
    public class JobScanPatch
    {
        /// <summary>
        /// Account GUID.
        /// </summary>
        [DataMember]
        public string AccountGuid { get; set; }

        /// <summary>
        /// Job scan patch ID.
        /// </summary>
        [DataMember]
        public int? Id { get; set; }

        /// <summary>
        /// Account ID.
        /// </summary>
        [DataMember]
        public int? AccountId { get; set; }

        /// <summary>
        /// UTC created date.
        /// </summary>
        [DataMember]
        public DateTime UtcCreateDate { get; set; }

        /// <summary>
        /// UTC modified date.
        /// </summary>
        [DataMember]
        public DateTime? UtcModifiedDate { get; set; }

        /// <summary>
        /// UTC client last modifie date.
        /// </summary>
        [DataMember]
        public DateTime? UtcClientLastModified { get; set; }

        /// <summary>
        /// Job patch reference ID.
        /// </summary>
        [DataMember]
        public int? JobPatchRef { get; set; }

        /// <summary>
        /// Job ID.
        /// </summary>
        [DataMember]
        public int JobId { get; set; }

        /// <summary>
        /// Scan index.
        /// </summary>
        [DataMember]
        public int? ScanIndex { get; set; }

        /// <summary>
        /// Scan ID.
        /// </summary>
        [DataMember]
        public int? ScanId { get; set; }

        /// <summary>
        /// Scan UTC created date.
        /// </summary>
        [DataMember]
        public DateTime? ScanUtcCreateDate { get; set; }

        /// <summary>
        /// Scan UTC client last modified date.
        /// </summary>
        [DataMember]
        public DateTime? ScanUtcClientLastModified { get; set; }

        /// <summary>
        /// Submit date.
        /// </summary>
        [DataMember]
        public string SubmitDate { get; set; }

        /// <summary>
        /// Patch index.
        /// </summary>
        [DataMember]
        public int PatchIndex { get; set; }

        /// <summary>
        /// Patch ID.
        /// </summary>
        [DataMember]
        public int PatchId { get; set; }

        /// <summary>
        /// Is OK sheet?
        /// </summary>
        [DataMember]
        public bool? IsOkSheet { get; set; }

        /// <summary>
        /// Is make ready?
        /// </summary>
        [DataMember]
        public bool? IsMakeReady { get; set; }

        /// <summary>
        /// L value.
        /// </summary>
        [DataMember]
        public double? L { get; set; }

        /// <summary>
        /// A value.
        /// </summary>
        [DataMember]
        public double? a { get; set; }

        /// <summary>
        /// B value.
        /// </summary>
        [DataMember]
        public double? b { get; set; }

        /// <summary>
        /// C value.
        /// </summary>
        [DataMember]
        public double? C { get; set; }

        /// <summary>
        /// H value.
        /// </summary>
        [DataMember]
        public double? H { get; set; }

        /// <summary>
        /// Delta L value.
        /// </summary>
        [DataMember]
        public double? DeltaL { get; set; }

        /// <summary>
        /// Delta a value.
        /// </summary>
        [DataMember]
        public double? Deltaa { get; set; }

        /// <summary>
        /// Delta b value.
        /// </summary>
        [DataMember]
        public double? Deltab { get; set; }

        /// <summary>
        /// Delta C value.
        /// </summary>
        [DataMember]
        public double? DeltaC { get; set; }

        /// <summary>
        /// Delta H value.
        /// </summary>
        [DataMember]
        public double? DeltaH { get; set; }

        /// <summary>
        /// R value.
        /// </summary>
        [DataMember]
        public int? R { get; set; }

        /// <summary>
        /// G value.
        /// </summary>
        [DataMember]
        public int? G { get; set; }

        /// <summary>
        /// B value.
        /// </summary>
        [DataMember]
        public int? B { get; set; }

        /// <summary>
        /// Density value.
        /// </summary>
        [DataMember]
        public double? Density { get; set; }

        /// <summary>
        /// Delta E value.
        /// </summary>
        [DataMember]
        public double? DeltaE { get; set; }

        /// <summary>
        /// Delta D value.
        /// </summary>
        [DataMember]
        public double? DeltaD { get; set; }

        /// <summary>
        /// Delta C/H value.
        /// </summary>
        [DataMember]
        public double? DeltaCH { get; set; }

        /// <summary>
        /// TVI value.
        /// </summary>
        [DataMember]
        public double? TVI { get; set; }

        /// <summary>
        /// Delta TVI value.
        /// </summary>
        [DataMember]
        public double? DeltaTVI { get; set; }

        /// <summary>
        /// Mid tone spread.
        /// </summary>
        [DataMember]
        public double? MidToneSpread { get; set; }

        /// <summary>
        /// Avg weighted delta C/H value.
        /// </summary>
        [DataMember]
        public double? AvgWeightedDeltaCh { get; set; }

        /// <summary>
        /// Max weighted delta C/H value.
        /// </summary>
        [DataMember]
        public double? MaxWeightedDeltaCh { get; set; }

        /// <summary>
        /// CMY avg weighted delta L value.
        /// </summary>
        [DataMember]
        public double? CMYAvgWeightedDeltaL { get; set; }

        /// <summary>
        /// CMY max weighted delta L value.
        /// </summary>
        [DataMember]
        public double? CMYMaxWeightedDeltaL { get; set; }

        /// <summary>
        /// K avg weighted delta L value.
        /// </summary>
        [DataMember]
        public double? KAvgWeightedDeltaL { get; set; }

        /// <summary>
        /// K max weighted delta L value.
        /// </summary>
        [DataMember]
        public double? KMaxWeightedDeltaL { get; set; }

        /// <summary>
        /// Trap value.
        /// </summary>
        [DataMember]
        public double? Trap { get; set; }

        /// <summary>
        /// Press name.
        /// </summary>
        [DataMember]
        public string PressName { get; set; }

        /// <summary>
        /// Shift value.
        /// </summary>
        [DataMember]
        public string Shift { get; set; }

        /// <summary>
        /// Metric value.
        /// </summary>
        [DataMember]
        public string Metric { get; set; }

        /// <summary>
        /// Score metric value.
        /// </summary>
        [DataMember]
        public double ScoreMetric { get; set; }

        /// <summary>
        /// Score value.
        /// </summary>
        [DataMember]
        public double Score { get; set; }

        /// <summary>
        /// Score weight.
        /// </summary>
        [DataMember]
        public double ScoreWeight { get; set; }

        /// <summary>
        /// Total score value.
        /// </summary>
        [DataMember]
        public double? TotalScore { get; set; }

        /// <summary>
        /// Scan notes value.
        /// </summary>
        [DataMember]
        public string ScanNotes { get; set; }

        /// <summary>
        /// User name.
        /// </summary>
        [DataMember]
        public string UserName { get; set; }

        /// <summary>
        /// Roll number.
        /// </summary>
        [DataMember]
        public int? RollNumber { get; set; }

        /// <summary>
        /// Roll description.
        /// </summary>
        [DataMember]
        public string RollDescription { get; set; }

        /// <summary>
        /// Roll distance (mm).
        /// </summary>
        [DataMember]
        public int? RollDistance_mm { get; set; }

        /// <summary>
        /// Get JobScanPatch[][] with list of list of JobScanPatch.
        /// </summary>
        /// <param name="jsps">List of list of JobScanPatch.</param>
        /// <returns>JobScanPatch[][] with list of list of JobScanPatch.</returns>
        public static JobScanPatch[][] GetJobScanPatchArr2d(List<List<JobScanPatch>> jsps)
        {
            // The outer list must hold at least one row, since the first row is read before the
            // loop; an empty outer list throws ArgumentOutOfRangeException, and a null list or
            // null first row throws NullReferenceException.
            int jspsCount = jsps[0].Count;
            // The result is jagged: it has one array per inner list, in the same order as the
            // outer list, so row i of the result always matches jsps[i].
            var jspsArr = new JobScanPatch[jsps.Count][];
            for (int i = 0; i < jsps.Count; i++)
            {
                jspsArr[i] = new JobScanPatch[jspsCount];
                // Each row takes the length of its own inner list, not the first row's count, so
                // rows of different lengths stay as they are. For example, inner lists of 3 and 5
                // patches give arrays of 3 and 5 entries. The arrays are new, but they hold the
                // same JobScanPatch instances as the lists, so changing a patch through either one
                // shows in both.
                jspsArr[i] = jsps[i].ToArray();
            }

            // A null entry in the outer list fails at ToArray, and a null patch inside a row is
            // kept as a null element.
            return jspsArr;
        }

        /// <summary>
        /// Get List of list of JobScanPatch with JobScanPatch[][].
        /// </summary>
        /// <param name="jsps">JobScanPatch[][] to convert.</param>
        /// <returns>List of list of JobScanPatch.</returns>
        public static List<List<JobScanPatch>> GetJobScanPatchListList(JobScanPatch[][] jsps)
        {
            // This is the inverse of GetJobScanPatchArr2d: rows and patches keep their order and
            // references, so converting to arrays and back gives lists with the same shape and the
            // same objects.
            List<List<JobScanPatch>> jspsList = new List<List<JobScanPatch>>();

            try
            {
                // A null outer array throws at Length, and a null row throws at its own Length
                // once the loop reaches it. An empty outer array returns an empty list.
                for (int r = 0; r < jsps.Length; r++)
                {
                    // A new list is built for each row so the result never shares storage with the
                    // input arrays. Resizing a returned list leaves the array unchanged.
                    List<JobScanPatch> jspsCH = new List<JobScanPatch>();
                    for (int s = 0; s < jsps[r].Length; s++)
                    {
                        var jsp = jsps[r][s];
                        // Null patches are added as they are, so a row's count always equals its
                        // array length. For example, a row of 4 entries with one null still gives
                        // a list of 4.
                        jspsCH.Add(jsp);
                    }

                    jspsList.Add(jspsCH);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return jspsList;
        }
    }
}
