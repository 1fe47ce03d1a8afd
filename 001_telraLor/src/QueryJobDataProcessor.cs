/*
 * Turns a job into flat query rows: one reference row per standard or colour-bar patch, and one
 * measured row per drawdown sample or per scan and patch. Each row carries Lab, LCh, density, tone
 * value, trap and delta values. ProcessSpotJob builds the spot references first, then samples from
 * production sets compared against job-wide and per-set averaged readings, then stamps the
 * job-wide max and average delta E onto every reference. ProcessJob and ProcessJobArr convert the
 * job once to the PelvaNix model and read both models side by side at the same patch index.
 * Reference rows are built before scan rows, because each scan row reads its patch's reference and
 * writes back into it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalterix.Object;
using PelvaNix;
using Zalterix.ColorLibrary;
using Job = Zalterix.Object.Job;
using ScoreCard = Zalterix.Object.ScoreCard;
using ColorLib = Zalterix.Object.ColorLib;
using Tolerance = PelvaNix.Tolerance;
using Patch = PelvaNix.Patch;
using PatchType = PelvaNix.PatchType;
using Ink = PelvaNix.Ink;
using ToleranceType = PelvaNix.ToleranceType;
using ScoreCardType = Zalterix.Object.ScoreCardType;
using SpotColorToneValueType = Zalterix.Object.SpotColorToneValueType;

namespace telraLor
{
    /// <summary>
    /// Holds no fields, so each call works only on the job, cards and lists passed to it.
    /// </summary>
    public class QueryJobDataProcessor
    {
        /// <summary>
        /// Averaged Lab and density of one job standard across all production sets, indexed in step
        /// with the set's standards, paper included.
        /// </summary>
        private struct LabDensity
        {
            public double L;
            public double a;
            public double b;
            /// <summary>
            /// D is the averaged density under the job's spot density filter; L, a and b come from
            /// the averaged reflectance of each set.
            /// </summary>
            public double D;
        }

        #region Spot Job Processing
        /// <summary>
        /// Builds one reference per entry of StandardsNoSubstrate, so StandardIndex here is the
        /// position among non-paper standards. Job identity, viewing conditions and the delta E
        /// settings are copied onto each reference. Lab, LCh and density are rounded to two
        /// decimals.
        /// </summary>
        private List<JobSpotReference> processSpotJobRefs(Job job)
        {
            List<JobSpotReference> references = new List<JobSpotReference>();
            ColorObject[] standards = job.StandardsNoSubstrate;

            for (int i = 0; i < standards.Length; i++)
            {
                JobSpotReference reference = new JobSpotReference();
                reference.JobId = job.Id;
                reference.JobName = job.Name;
                reference.JobUtcCreateDate = job.CreateDate;
                reference.JobUtcClientLastModified = job.ClientLastModified;

                reference.UserName = job.UserName;

                reference.StandardIndex = i;
                reference.ColorName = standards[i].Name;

                reference.ColorObjectId = standards[i].Id;
                reference.ColorObjectOrigId = standards[i].OrigId;

                reference.GroupList = job.GroupNameList;

                // When the job has no delta E tolerance for this colour type, MaxDeltaE stays
                // unset. processSpotMaxAvgDeltaE then writes no job-wide values if the worst
                // standard's reference is one of these.
                Zalterix.Object.Tolerance t = job.FindToleranceByColorTypeAndDifferenceType(job.StandardsNoSubstrate[i].GetColorType(), ColorDifferenceValueType.DeltaE);
                if (t != null)
                {
                    reference.MaxDeltaE = t.ColorObject.GetDeltaE();
                }

                reference.Illuminant = job.GetIlluminant();
                reference.Observer = job.GetObserver();
                reference.MeasurementCondition = job.GetMeasurementCondition();

                reference.DeltaEFormula = job.GetSpotDeltaEFormula();
                // The factors are always read for CIE2000, whatever formula the job reports. They
                // are read as L, C and H factors in that order, so the array must hold at least
                // three values.
                double[] lchFactors = job.GetSpotDeltaEFormulaLCHFactors(DeltaEFormulaType.CIE2000);
                reference.DeltaE_LFactor = lchFactors[0];
                reference.DeltaE_CFactor = lchFactors[1];
                reference.DeltaE_HFactor = lchFactors[2];


                reference.DensityFilter = job.SpotDensityFilter;

                double[] refLab = standards[i].GetLab(reference.Illuminant, reference.Observer);
                // The LabCh array is read as L, a, b, C, H in positions 0 to 4.
                double[] refLch = ColorLib.LabToLabCh(refLab[0], refLab[1], refLab[2]);
                reference.L = Math.Round(refLch[0], 2);
                reference.a = Math.Round(refLch[1], 2);
                reference.b = Math.Round(refLch[2], 2);
                reference.C = Math.Round(refLch[3], 2);
                reference.H = Math.Round(refLch[4], 2);
                reference.Density = Math.Round(standards[i].GetDensity(job.SpotDensityFilter), 2);

                references.Add(reference);
            }

            return references;
        }

        /// <summary>
        /// Works in two passes. The first averages every standard of the first set across all
        /// production sets. The second makes one sample for each non-null drawdown that has a
        /// Ref31, in each production set. Each sample gets three comparisons, all measured from the
        /// standard's own Lab: against the job-wide average, against the average for its set, and
        /// against the drawdown reading itself. A job with no sets returns an empty list. Progress
        /// ticks once per standard and once per non-null set.
        /// </summary>
        private List<JobSpotSample> processSpotJobSamples(Job job, WaitDlg waitDlg = null)
        {
            List<JobSpotSample> samples = new List<JobSpotSample>();
            if (job.Sets.Length < 1) return samples;

            // The first set's standard list fixes how many job-wide averages exist. Later lookups
            // by a set's standard index rely on each set's standards lining up with these.
            ColorObject[] jobStds = job.Sets[0].StandardSet;

            List<LabDensity> labd = new List<LabDensity>();

            // get avg std lab for job
            for (int i = 0; i < jobStds.Length; i++)
            {
                if (waitDlg != null) waitDlg.IncrementProgress(1);
                // Paper standards are averaged too: jobStdAvglabs[std] is indexed below by the
                // set's full standard index, paper included.
                double[] avglab = new double[3];
                double avgD = 0.0;
                calcSpotAvgLabAndDensityForJobStandard(job, i, out avglab, out avgD);
                LabDensity l;
                l.L = avglab[0];
                l.a = avglab[1];
                l.b = avglab[2];
                l.D = avgD;
                labd.Add(l);
            }

            LabDensity[] jobStdAvglabs = labd.ToArray();

            // calc Sample De's
            for (int si = 0; si < job.Sets.Length; si++)
            {
                SampleSet set = job.Sets[si];
                if (set == null) continue;
                if (waitDlg != null) waitDlg.IncrementProgress(1);

                // Non-production sets still tick progress but yield no samples.
                if (!set.IsProduction) continue;

                ColorObject[] setStds = set.StandardSet;

                for (int std = 0; std < setStds.Length; std++)
                {
                    if (setStds[std] == null) continue;
                    // Standards with no drawdowns are skipped before any averaging, so they
                    // produce no rows.
                    if (setStds[std].DrawDownValues.Length == 0) continue;

                    double[] setLab = new double[5];
                    double setD = 0.0;
                    calcSpotAvgLabAndDensityForSetStandard(job, si, std, out setLab, out setD);

                    // stdLab and stdDensity are the standard's stored values. They are passed
                    // first to all three Set calls below, so every delta is taken from the
                    // standard.
                    double[] stdLab = setStds[std].GetLab(job.GetIlluminant(), job.GetObserver());
                    double stdDensity = setStds[std].GetDensity(job.SpotDensityFilter);

                    for (int dd = 0; dd < setStds[std].DrawDownValues.Length; dd++)
                    {
                        if (setStds[std].DrawDownValues[dd] == null) continue;
                        if (setStds[std].DrawDownValues[dd].Ref31 == null) continue;

                        JobSpotSample sampleObj = new JobSpotSample();
                        // DateTime.Now gives local clock time at processing, not a time read from
                        // the job.
                        sampleObj.UtcClientLastModified = DateTime.Now;
                        sampleObj.JobId = job.Id;
                        sampleObj.SetIndex = si;
                        sampleObj.StandardIndex = std;
                        sampleObj.SampleIndex = dd;

                        sampleObj.IsProduction = set.IsProduction;
                        // Substrate standards still produce samples, flagged as paper;
                        // processSpotMaxAvgDeltaE passes over them.
                        sampleObj.IsPaper = setStds[std].ObjectType == ColorObjectType.Substrate;
                        sampleObj.Notes = setStds[std].DrawDownValues[dd].Note;

                        // Job-wide averages for this standard.
                        double[] stdLch = { (double)jobStdAvglabs[std].L, (double)jobStdAvglabs[std].a, (double)jobStdAvglabs[std].b };
                        double stdLchD = jobStdAvglabs[std].D;

                        sampleObj.SetStdValues(stdLab, stdDensity, stdLch, stdLchD, job.GetSpotDeltaEFormula(), job.GetSpotDeltaEFormulaLCHFactors(DeltaEFormulaType.CIE2000));

                        sampleObj.SetSetValues(stdLab, stdDensity, setLab, setD, job.GetSpotDeltaEFormula(), job.GetSpotDeltaEFormulaLCHFactors(DeltaEFormulaType.CIE2000));

                        // The drawdown's own 31-band reflectance is converted with the job's
                        // illuminant, observer and spot filter, the same way the set and job
                        // averages are converted.
                        double[] dsLab = ColorLib.Ref31ToLab(setStds[std].DrawDownValues[dd].Ref31.Values, job.GetIlluminant(), job.GetObserver());
                        double dsDensity = ColorLib.Ref31ToDensity(setStds[std].DrawDownValues[dd].Ref31.Values, job.SpotDensityFilter);

                        sampleObj.SetSampleValues(stdLab, stdDensity, dsLab, dsDensity, job.GetSpotDeltaEFormula(), job.GetSpotDeltaEFormulaLCHFactors(DeltaEFormulaType.CIE2000));

                        samples.Add(sampleObj);
                    }
                }
            }

            return samples;
        }

        /// <summary>
        /// Sums L, a and b over the samples of one set and one standard that carry an L value, and
        /// assumes a and b are present whenever L is. It then divides by the count when there are
        /// two or more; a single sample is its own average, and none leaves zeros.
        /// </summary>
        private void processSpotAvgDeltaEForStandard(Job job, ref List<JobSpotSample> sampleList, int setIndex, int stdIndex)
        {
            double[] avgLab = new double[3];
            int count = 0;

            for (int i = 0; i < sampleList.Count; i++)
            {
                if (sampleList[i].SetIndex == setIndex)
                {
                    if (sampleList[i].StandardIndex == stdIndex)
                    {
                        if (sampleList[i].L.HasValue)
                        {
                            avgLab[0] += (double)sampleList[i].L.Value;
                            avgLab[1] += (double)sampleList[i].a.Value;
                            avgLab[2] += (double)sampleList[i].b.Value;
                            count++;
                        }
                    }
                }
            }

            if (count > 1)
            {
                avgLab[0] /= count;
                avgLab[1] /= count;
                avgLab[2] /= count;
            }
        }

        /// <summary>
        /// Averages the per-set results for one standard, so each qualifying production set counts
        /// once whatever its number of drawdowns. For example, set A averaging L 50 over three
        /// drawdowns and set B reading L 54 from one give L 52. A null job, or no qualifying set,
        /// leaves Lab and density at zero.
        /// </summary>
        private void calcSpotAvgLabAndDensityForJobStandard(Job job, int stdIndex, out double[] avgLab, out double avgDensity)
        {
            avgLab = new double[3];
            avgDensity = 0.0;
            if (job == null) return;

            int count = 0;
            for (int i = 0; i < job.Sets.Length; i++)
            {
                // A set without the standard (the paper is kept in the first set only) is passed
                // over; StandardSet[stdIndex] itself has no null check.
                if (!job.Sets[i].IsProduction) continue;
                // The length test guards the index before StandardSet is read. Sets whose standard
                // has no drawdowns are left out, so they do not enter the count.
                if (stdIndex >= job.Sets[i].StandardSet.Length || job.Sets[i].StandardSet[stdIndex].DrawDownValues.Length == 0) continue;

                double[] lab;
                double d;
                calcSpotAvgLabAndDensityForSetStandard(job, i, stdIndex, out lab, out d);
                // lab is null only when the per-set calculation returns early, for a null standard
                // or an index out of range; such sets are not counted.
                if (lab != null)
                {
                    avgLab[0] += (double)lab[0];
                    avgLab[1] += (double)lab[1];
                    avgLab[2] += (double)lab[2];
                    avgDensity += d;
                    count++;
                }
            }

            // A count of one leaves the sums as they are, and zero leaves zeros.
            if (count > 1)
            {
                avgLab[0] /= count;
                avgLab[1] /= count;
                avgLab[2] /= count;
                avgDensity /= count;
            }
        }

        /// <summary>
        /// Averages the 31-band reflectance curves of the standard's drawdowns band by band, then
        /// converts that mean curve once to Lab and density instead of averaging Lab values. avgLab
        /// stays null when the job is null, either index is out of range, or the standard is null,
        /// so callers must check it. If no drawdown has a Ref31, n stays 0 and the all-zero curve
        /// is converted.
        /// </summary>
        private void calcSpotAvgLabAndDensityForSetStandard(Job job, int setIndex, int stdIndex, out double[] avgLab, out double avgDensity)
        {
            avgLab = null;
            avgDensity = 0.0;
            if (job == null) return;

            if (setIndex < 0 || setIndex >= job.Sets.Length) return;
            if (stdIndex < 0 || stdIndex >= job.Sets[setIndex].StandardSet.Length) return;

            ColorObject standard = job.Sets[setIndex].StandardSet[stdIndex];
            if (standard == null) return;

            double[] avgR31 = new double[31];

            int n = 0;
            // Each Ref31.Values array is read at indexes 0 to 30, so it must hold at least 31
            // bands.
            for (int ii = 0; ii < standard.DrawDownValues.Length; ii++)
            {
                if (standard.DrawDownValues[ii] != null && standard.DrawDownValues[ii].Ref31 != null)
                {
                    n++;
                    for (int kk = 0; kk < 31; kk++)
                        avgR31[kk] += standard.DrawDownValues[ii].Ref31.Values[kk];
                }
            }

            // For example, two readings of 0.40 and 0.44 in one band give 0.42. With a single
            // reading the sum is already the mean.
            if (n > 1)
            {
                for (int mm = 0; mm < 31; mm++)
                    avgR31[mm] /= n;
            }

            avgLab = ColorLib.Ref31ToLab(avgR31, job.GetIlluminant(), job.GetObserver());
            avgDensity = ColorLib.Ref31ToDensity(avgR31, job.SpotDensityFilter);
        }

        /// <summary>
        /// Runs the per-set pass for every production set and ticks progress once per such set.
        /// </summary>
        private void processSpotAvgDeltaEForJob(Job job, ref List<JobSpotSample> spotSampleList, WaitDlg waitDlg = null)
        {
            for (int s = 0; s < job.Sets.Length; s++)
            {
                if (!job.Sets[s].IsProduction) continue;

                processSpotAvgDeltaEForSet(job, ref spotSampleList, s);
                if (waitDlg != null) waitDlg.IncrementProgress(1);
            }
        }

        /// <summary>
        /// Loops over the count of non-paper standards and passes each count position on as a set
        /// standard index.
        /// </summary>
        private void processSpotAvgDeltaEForSet(Job job, ref List<JobSpotSample> spotSampleList, int index)
        {
            for (int std = 0; std < job.StandardsNoSubstrate.Length; std++)
            {
                processSpotAvgDeltaEForStandard(job, ref spotSampleList, index, std);
            }
        }

        /// <summary>
        /// The order matters. References are built first so the max and average step can look them
        /// up by standard index, and samples must exist before that step reads their Std_DeltaE.
        /// Progress ticks four times here, plus the ticks inside sample processing.
        /// </summary>
        public void ProcessSpotJob(Job job, out List<JobSpotReference> spotRefList, out List<JobSpotSample> spotSampleList, WaitDlg waitDlg = null)
        {
            if (waitDlg != null) waitDlg.IncrementProgress(1);

            spotRefList = processSpotJobRefs(job);

            if (waitDlg != null) waitDlg.IncrementProgress(1);

            spotSampleList = processSpotJobSamples(job, waitDlg);

            if (waitDlg != null) waitDlg.IncrementProgress(1);

            processSpotMaxAvgDeltaE(job, ref spotRefList, ref spotSampleList);

            if (waitDlg != null) waitDlg.IncrementProgress(1);
        }

        /// <summary>
        /// For each non-paper standard index, scans the samples in list order. The first
        /// production, non-paper sample with a Std_DeltaE is compared with the running maximum and
        /// added to the sum, and the break then moves on to the next standard. The average is
        /// therefore over standards, not samples: first values of 1.2 and 2.0 give an average of
        /// 1.6 and a maximum of 2.0.
        /// </summary>
        private void processSpotMaxAvgDeltaE(Job job, ref List<JobSpotReference> referenceList, ref List<JobSpotSample> sampleObjList)
        {
            if (sampleObjList == null || sampleObjList.Count < 1) return;

            double? maxDeltaE = null;
            double? aveDeltaE = null;
            double? prodStdCount = 0.0;
            JobSpotReference maxDeltaERef = null;

            for (int i = 0; i < job.StandardsNoSubstrate.Length; i++)
            {
                for (int s = 0; s < sampleObjList.Count; s++)
                {
                    if (sampleObjList[s].StandardIndex == i)
                    {
                        JobSpotSample currentSample = sampleObjList[s];

                        if (currentSample.IsPaper) continue;
                        if (sampleObjList[s].Std_DeltaE != null)
                        {
                            // The maximum starts at 0 once any delta exists, so it stays null only
                            // when no sample had one.
                            if (maxDeltaE == null) maxDeltaE = 0.0;

                            if (currentSample.Std_DeltaE > maxDeltaE && currentSample.IsProduction && !currentSample.IsPaper)
                            {
                                maxDeltaERef = findRefFromIndex(referenceList, currentSample.StandardIndex);

                                maxDeltaE = currentSample.Std_DeltaE;
                            }

                            if (currentSample.Std_DeltaE != null && currentSample.IsProduction && !currentSample.IsPaper)
                            {
                                if (aveDeltaE == null) aveDeltaE = 0.0;

                                prodStdCount += 1.0;


                                aveDeltaE += currentSample.Std_DeltaE;

                                break;
                            }
                        }
                    }
                }
            }

            if (prodStdCount > 0.0)
            {
                aveDeltaE /= prodStdCount;
            }

            JobSpotReference sRef = null;
            if (maxDeltaERef != null)
            {
                sRef = referenceList.Find(r => r.StandardIndex == maxDeltaERef.StandardIndex);
            }

            // Nothing is written when no maximum was found, or when the worst standard's reference
            // has no MaxDeltaE tolerance.
            if (sRef == null || sRef.MaxDeltaE == null) return;

            // Every reference receives the same job-wide pair, so any row can report the job
            // result.
            foreach (JobSpotReference r in referenceList)
            {
                if (aveDeltaE != null)
                {
                    r.AvgDeltaEForJob = aveDeltaE;
                }
                if (maxDeltaERef != null)
                {
                    r.MaxDeltaEForJob = maxDeltaE;
                }
            }
        }

        /// <summary>
        /// Linear search that returns the first reference with the given standard index, or null.
        /// </summary>
        private JobSpotReference findRefFromIndex(List<JobSpotReference> references, int index)
        {
            for (int i = 0; i < references.Count; i++)
            {
                if (references[i].StandardIndex == index) return references[i];
            }
            return null;
        }
        #endregion

        #region Process Job

        /// <summary>
        /// First refreshes the colour bar from the standards and makes the PelvaNix copy. It then
        /// builds one reference per patch and scan rows for every scan and patch, and finally
        /// stamps the job-wide delta E summary onto the references. References must come first,
        /// because ProcessScanPatch reads jprs[p] by patch index and updates it. Returns references
        /// and scan rows as a pair.
        /// </summary>
        public Tuple<List<JobPatchRef>, List<JobScanPatch>> ProcessJob(Job job, ScoreCard[] cards, WaitDlg waitDlg = null)
        {
            PelvaNix.Job oldJob = null;

            try
            {
                job.UpdateColorBarFromStandards(false);

                // The PelvaNix copy supplies patch types, tolerances, inks, filters and Ref31
                // readings. Both colour bars are read with the same index p, so the conversion
                // must keep the patch count and order.
                oldJob = ObjectConverter.NewJobToOldJob(job);

                if (waitDlg != null) waitDlg.IncrementProgress(1);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            List<JobPatchRef> jprList = new List<JobPatchRef>();

            for (int p = 0; p < job.ColorBar.Patches.Length; p++)
            {
                JobPatchRef jpr = ProcessRefPatch(p, oldJob, job);
                jprList.Add(jpr);
            }

            if (waitDlg != null) waitDlg.IncrementProgress(1);

            List<JobScanPatch> jspList = ProcessScans(jprList, oldJob, job, cards, waitDlg);

            // Runs after all scans because it needs every scan row's DeltaE and make-ready flag.
            ProcessMaxAveDeltaE(ref jprList, ref jspList);

            if (waitDlg != null) waitDlg.IncrementProgress(1);

            return new Tuple<List<JobPatchRef>, List<JobScanPatch>>(jprList, jspList);
        }

        /// <summary>
        /// Only scan rows whose IsMakeReady is known and false count. The average runs over all
        /// such rows with a DeltaE, and the row with the largest DeltaE picks the reference whose
        /// target delta E, colour name and RGB are copied to every reference row. Both row types
        /// store PatchIndex 1-based, so the Find lines up: a worst patch at position 0 has
        /// PatchIndex 1 in both.
        /// </summary>
        private void ProcessMaxAveDeltaE(ref List<JobPatchRef> jprs, ref List<JobScanPatch> jsps)
        {
            if (jsps == null || jsps.Count < 1) return;

            double? maxMeaDeltaE = null;
            double? aveMeaDeltaE = null;
            double? prodCount = 0.0;
            JobScanPatch maxDeltaEPatch = null;

            foreach (JobScanPatch p in jsps)
            {
                // Set on the first row, so the maximum starts at 0 rather than null.
                if (maxMeaDeltaE == null) maxMeaDeltaE = 0.0;

                if (p.DeltaE > maxMeaDeltaE && p.IsMakeReady.HasValue && !p.IsMakeReady.Value)
                {
                    maxDeltaEPatch = p;
                    maxMeaDeltaE = p.DeltaE;
                }

                if (p.DeltaE != null && p.IsMakeReady.HasValue && !p.IsMakeReady.Value)
                {
                    if (aveMeaDeltaE == null) aveMeaDeltaE = 0.0;

                    prodCount += 1.0;

                    aveMeaDeltaE += p.DeltaE;
                }
            }

            if (prodCount > 0.0)
            {
                aveMeaDeltaE /= prodCount;
            }

            JobPatchRef jpr = null;
            if (maxDeltaEPatch != null)
            {
                jpr = jprs.Find(r => r.PatchIndex == maxDeltaEPatch.PatchIndex);
            }

            // No summary is written when no production row qualified, or when the worst patch's
            // reference has no MaxDeltaE.
            if (jpr == null || jpr.MaxDeltaE == null) return;

            foreach (JobPatchRef r in jprs)
            {
                if (aveMeaDeltaE != null)
                {
                    r.AveDeltaE = aveMeaDeltaE;
                }
                if (maxDeltaEPatch != null)
                {
                    r.MaxMeaDeltaE = maxMeaDeltaE;
                    r.MaxMeaRefDeltaE = jpr.MaxDeltaE;
                    r.MaxMeaDeltaEColorName = jpr.ColorName;
                    // The colour is written as R, G and B each followed by a semicolon; R 12, G 34
                    // and B 56 give "12;34;56;".
                    r.MaxMeaDeltaERGB = jpr.R.ToString() + ";" + jpr.G.ToString() + ";" + jpr.B.ToString() + ";";
                }
            }
        }

        /// <summary>
        /// Does the same per-patch work as ProcessJob but returns arrays, with scan rows as
        /// jspArr[scan][patch]. It does not refresh the colour bar, report progress or stamp the
        /// job-wide delta E summary.
        /// </summary>
        public Tuple<JobPatchRef[], JobScanPatch[][]> ProcessJobArr(Job job, ScoreCard[] cards)
        {
            PelvaNix.Job oldJob = null;

            try
            {
                oldJob = ObjectConverter.NewJobToOldJob(job);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            JobPatchRef[] jprArr = new JobPatchRef[job.ColorBar.Patches.Length];

            for (int p = 0; p < job.ColorBar.Patches.Length; p++)
            {
                JobPatchRef jpr = ProcessRefPatch(p, oldJob, job);
                jprArr[p] = jpr;
            }

            JobScanPatch[][] jspArr = ProcessScansArr(jprArr, oldJob, job, cards);

            return new Tuple<JobPatchRef[], JobScanPatch[][]>(jprArr, jspArr);
        }

        /// <summary>
        /// Builds a flat list in scan-major order, so the row for scan s and patch p sits at s
        /// times the patch count plus p. With 10 patches, scan 1 patch 4 is row 14. The score and
        /// both measured papers are found once per scan and shared by all its patches. Progress
        /// ticks once per scan.
        /// </summary>
        private List<JobScanPatch> ProcessScans(List<JobPatchRef> jprs, PelvaNix.Job OldJob, Job NewJob, ScoreCard[] cards, WaitDlg waitDlg)
        {
            List<JobScanPatch> jspList = new List<JobScanPatch>();

            // Found once for both press sides and passed to every patch call.
            List<int> validPatchIndexes = JobUtils2.FindValidPatchesForSides(NewJob, PressSideType.Both);

            for (int s = 0; s < NewJob.Scans.Length; s++)
            {
                double totScore = GetScoreCardData(cards, NewJob, s);
                // The paper is looked up under the spot filter and under the process filter
                // separately, so the tint and density steps can use the one that matches the
                // patch.
                ColorObject spotMeasPaper = NewJob.FindMeasuredColorForSubstrate(s, OldJob.SpotDensityFilter);
                
                ColorObject processMeasPaper = NewJob.FindMeasuredColorForSubstrate(s, OldJob.Filter);

                for (int p = 0; p < NewJob.ColorBar.Patches.Length; p++)
                {
                    JobScanPatch jsp = ProcessScanPatch(s, p, jprs[p], OldJob, NewJob, totScore, validPatchIndexes, spotMeasPaper, processMeasPaper);
                    jspList.Add(jsp);
                }
                if (waitDlg != null) waitDlg.IncrementProgress(1);
            }
            return jspList;
        }

        /// <summary>
        /// Same per-scan work as ProcessScans, but it fills a jagged array indexed [scan][patch]
        /// and reports no progress.
        /// </summary>
        private JobScanPatch[][] ProcessScansArr(JobPatchRef[] jprs, PelvaNix.Job OldJob, Job NewJob, ScoreCard[] cards)
        {
            JobScanPatch[][] jspLists = new JobScanPatch[NewJob.Scans.Length][];

            List<int> validPatchIndexes = JobUtils2.FindValidPatchesForSides(NewJob, PressSideType.Both);

            for (int s = 0; s < NewJob.Scans.Length; s++)
            {
                jspLists[s] = new JobScanPatch[NewJob.ColorBar.Patches.Length];

                double totScore = GetScoreCardData(cards, NewJob, s);
                ColorObject spotMeasPaper = NewJob.FindMeasuredColorForSubstrate(s, OldJob.SpotDensityFilter);
                ColorObject processMeasPaper = NewJob.FindMeasuredColorForSubstrate(s, OldJob.Filter);

                for (int p = 0; p < NewJob.ColorBar.Patches.Length; p++)
                {
                    JobScanPatch jsp = ProcessScanPatch(s, p, jprs[p], OldJob, NewJob, totScore, validPatchIndexes, spotMeasPaper, processMeasPaper);
                    jspLists[s][p] = jsp;
                }
            }

            return jspLists;
        }

        /// <summary>
        /// Builds the reference row for one patch from the new-model patch, the PelvaNix patch at
        /// the same index, the matching standard and the patch's tolerance. The patch category
        /// flags decide which targets are filled. Colour name, Lab, LCh, density and delta targets
        /// are set only when a tolerance is found for the patch.
        /// </summary>
        private JobPatchRef ProcessRefPatch(int patchIndex, PelvaNix.Job OldJob, Job NewJob)
        {
            JobPatchRef jpr = new JobPatchRef();

            Zalterix.Object.Patch patch = NewJob.ColorBar.Patches[patchIndex];
            PelvaNix.Patch oldPatch = OldJob.ColorBar.Patches[patchIndex];

            // The G7 and gray-balance flags depend on job permissions, so a BAL patch counts as G7
            // only when AllowG7DD is set and as gray balance only when AllowGrayBalanceDE is set.
            bool isG7 = isPatchForG7(oldPatch, NewJob.AllowG7DD);
            bool isGrayBal = isPatchForGB(oldPatch, NewJob.AllowGrayBalanceDE);
            bool isSolid = isPatchForSolid(oldPatch);
            bool isSubstrate = (oldPatch.PatchType == PatchType.PAP);
            bool isTint = isPatchForTint(oldPatch);
            bool isOverprint = isPatchForOverprint(oldPatch);

            bool isSpot = patch.IsSpot();

            DeltaEFormulaType process_de = OldJob.ProcessDeltaEFormula;
            double[] process_de_factors = OldJob.ProcessDeltaEFormulaLCHFactors;

            // Spot patches take the spot formula first. Otherwise G7 and gray-balance patches take
            // the G7 formula, and all others keep the process formula.
            if (isSpot)
            {
                process_de = OldJob.SpotDeltaEFormula;
                process_de_factors = OldJob.SpotDeltaEFormulaLCHFactors;
            }
            else if (isG7 || isGrayBal)
            {
                process_de = OldJob.G7DeltaEFormula;
                process_de_factors = OldJob.G7DeltaEFormulaLCHFactors;
            }

            ColorObject co = NewJob.FindStandardForPatch(NewJob.ColorBar.Patches[patchIndex]);
            if (co != null)
            {
                jpr.Illuminant = co.GetIlluminantType();
                jpr.Observer = co.GetObserverType();

                // The display name is matched by the enum name and is empty when no entry matches.
                // Substrate patches override it with "Substrate".
                QueryFieldId qcoln = QueryFieldInfoCreator.ColorTypeDisplay().FirstOrDefault(x => x.Name == co.GetColorType().ToString());
                jpr.ColorType = qcoln != null ? qcoln.DisplayName : string.Empty;
                if (isSubstrate) jpr.ColorType = "Substrate";

                jpr.ColorObjectId = co.Id;
                jpr.ColorObjectOrigId = co.OrigId;
            }

            // True only when a standard is found and its PantoneColorID is not blank.
            if (co != null) jpr.IsPantoneLive = !string.IsNullOrWhiteSpace(co.PantoneColorID);
            else jpr.IsPantoneLive = false;

            // Only tint patches carry the job's tone value type; it is cleared for all others.
            if (isTint)
            {
                jpr.SpotColorToneValue = NewJob.SpotColorToneValue;
            }
            else
            {
                jpr.SpotColorToneValue = null;
            }

            jpr.JobId = NewJob.Id;
            jpr.JobName = NewJob.Name;

            jpr.ColorBarId = NewJob.ColorBar.Id;
            jpr.ColorBarName = OldJob.ColorBar.Name;

            jpr.PatchId = patch.Id;
            // PatchIndex is stored 1-based, so patch 0 becomes 1. Scan rows use the same
            // convention, which lets ProcessMaxAveDeltaE match them.
            jpr.PatchIndex = patchIndex + 1;
            jpr.DisplayColorName = oldPatch.Label;

            jpr.EnableColorDrive = NewJob.EnableColorDrive;

            jpr.GroupList = NewJob.GroupNameList;

            jpr.JobUtcClientLastModified = NewJob.ClientLastModified;
            jpr.JobUtcCreateDate = NewJob.CreateDate;

            jpr.DeltaEFormula = process_de;

            jpr.DensityFilterProcess = NewJob.DensityFilter;
            jpr.DensityFilterSpot = NewJob.SpotDensityFilter;
            jpr.MeasurementCondition = NewJob.GetMeasurementCondition();

            QueryFieldId qptd = QueryFieldInfoCreator.PatchTypeDetailDisplay().FirstOrDefault(x => x.Name == NewJob.ColorBar.Patches[patchIndex].PatchType.ToString());
            jpr.PatchTypeDetail = qptd != null ? qptd.DisplayName : string.Empty;

            QueryFieldId qpt = QueryFieldInfoCreator.PatchTypeDisplay().FirstOrDefault(x => x.Name == OldJob.ColorBar.Patches[patchIndex].PatchType.ToString());
            jpr.PatchType = qpt != null ? qpt.DisplayName : string.Empty;

            jpr.UserName = NewJob.UserName;

            // JobScore is left null when the job's score card type string equals the name of
            // ScoreCardType.Zalterix.
            jpr.JobScore = (NewJob.ScoreCardType != ScoreCardType.Zalterix.ToString()) ? NewJob.JobScore : null;
            jpr.MinimumPassingScore = NewJob.MinPassingScore;
            jpr.SCCA = NewJob.SCCA;

            jpr.JobType = Job.JobTypeToString(NewJob.JobType);

            // All targets below depend on this tolerance. Without one, the colour name, Lab,
            // density, TVI and delta limits stay unset for this patch.
            Tolerance t = JobUtils.findToleranceForPatch(OldJob, oldPatch);

            if (t != null)
            {
                Ink ink = JobUtils.findInkByToleranceType(OldJob, t.ToleranceType);
                // The ink's name is preferred when it is not blank; otherwise the tolerance's own
                // name is used.
                if (ink != null && !string.IsNullOrWhiteSpace(ink.Name))
                {
                    jpr.ColorName = ink.Name;
                }
                else
                {
                    jpr.ColorName = t.Name;
                }
                // ToleranceType comes from the ink, and is NONE when no ink is found.
                jpr.ToleranceType = ink != null ? ink.ToleranceType : ToleranceType.NONE;

                // Spot tolerance types are recognised by a name starting with "S". These keep only
                // the spot density filter, and every other type, including NONE, keeps only the
                // process filter.
                if (jpr.ToleranceType.ToString().StartsWith("S"))
                {
                    jpr.DensityFilterProcess = null;

                    jpr.DensityFilterSpot = NewJob.SpotDensityFilter;
                    jpr.DensityFilter = NewJob.SpotDensityFilter;
                }
                else
                {
                    jpr.DensityFilterProcess = NewJob.DensityFilter;

                    jpr.DensityFilterSpot = null;

                    jpr.DensityFilter = NewJob.DensityFilter;
                }

                // The Lab target is rounded to two decimals first, and chroma and hue are derived
                // from the rounded values.
                if (isG7 || isGrayBal || isSubstrate || isOverprint || isSolid || isTint)
                {
                    double[] lab = new double[3];
                    lab[0] = Math.Round(t.Lab.L, 2);
                    lab[1] = Math.Round(t.Lab.a, 2);
                    lab[2] = Math.Round(t.Lab.b, 2);

                    jpr.L = lab[0];
                    jpr.a = lab[1];
                    jpr.b = lab[2];

                    double L_db = (double)lab[0];
                    double a_db = (double)lab[1];
                    double b_db = (double)lab[2];

                    double c_db = Math.Sqrt(Math.Pow(a_db, 2.0) + Math.Pow(b_db, 2.0));
                    // Chroma is capped at 128; a 100 and b 100 give 141.4, which is stored as 128.
                    if (c_db > 128.0) c_db = 128.0;

                    // Math.Atan2 returns between -180 and 180 degrees here, so only the lower loop
                    // ever changes the value: a 0 and b -10 give -90, stored as 270.
                    double? h_db = (180.0 * Math.Atan2(b_db, a_db) / Math.PI);
                    while (h_db > 360.0)
                    {
                        h_db -= 360.0;
                    }
                    while (h_db < 0.0)
                    {
                        h_db += 360.0;
                    }

                    jpr.C = c_db;
                    jpr.H = h_db.Value;

                    // The display RGB comes from the standard when one was found, else from the
                    // patch's RGB array.
                    if (co != null)
                    {
                        jpr.R = (int)co.GetColor().R;
                        jpr.G = (int)co.GetColor().G;
                        jpr.B = (int)co.GetColor().B;
                    }
                    else
                    {
                        jpr.R = oldPatch.RGB[0];
                        jpr.G = oldPatch.RGB[1];
                        jpr.B = oldPatch.RGB[2];
                    }

                }

                if (isTint)
                {
                    // The TVI target and its tolerance are looked up at the patch's dot percent
                    // and rounded to two decimals.
                    jpr.TVI = Math.Round(t.findDotGainTarget(oldPatch.DotPercent), 2);
                    jpr.MaxDeltaTVI = Math.Round(t.findDotGainTolerance(oldPatch.DotPercent), 2);
                    // Rounding to two decimals and then casting to int drops the fraction, so 3.78
                    // becomes 3.
                    jpr.MidToneSpread = (int)Math.Round(OldJob.MidToneSpread, 2);

                    if (co != null)
                    {
                        ColorTVI sctv = co.GetTVI();
                        if (sctv != null)
                        {
                            jpr.TviCurveName = sctv.Name;
                        }
                        else if (jpr.ColorType == "K")
                        {
                            ColorObject[] oldStandards = NewJob.GetStandards();
                            for (int stds = 0; stds < oldStandards.Length; stds++)
                            {
                                if (oldStandards[stds].GetColorType() == ColorCMYKPlusN.ColorType.CMY)
                                {
                                    ColorTVI cmyksctv = oldStandards[stds].GetTVI();
                                    if (cmyksctv != null)
                                    {
                                        jpr.TviCurveName = cmyksctv.Name;
                                    }
                                }
                            }
                        }
                    }
                }

                if (isOverprint)
                {
                    jpr.MinTrap = Math.Round(t.MinD, 2);
                    jpr.MaxTrap = Math.Round(t.MaxD, 2);
                }

                // Tints are excluded, so among G7 patches only the BAL ones get a density target.
                // Solids need a process or spot solid density permission, and G7 patches need
                // AllowG7DD.
                if ((isSolid || isG7) && !isTint)
                {
                    bool b = isSolid ? NewJob.AllowProcessSolidsDD || NewJob.AllowSpotSolidsDD : NewJob.AllowG7DD;
                    jpr.Density = (b == true) ? (double?)t.Density : null;
                }

                if (isSolid || isOverprint || isSubstrate || isGrayBal)
                {
                    // A substrate tolerance that uses delta Lab clears MaxDeltaE. When the job has
                    // no substrate tolerance, MaxDeltaE is left unset.
                    if (isSubstrate)
                    {
                        Zalterix.Object.Tolerance substTol = NewJob.FindToleranceForSubstrate();

                        if (substTol != null && substTol.ColorObject != null)
                        {
                            if (substTol.ColorObject.HasDeltaLab)
                            {
                                jpr.MaxDeltaE = null;
                            }
                            else
                            {
                                jpr.MaxDeltaE = (NewJob.AllowProcessSolidsDE || NewJob.AllowSpotSolidsDE) == true ? (double?)t.DeltaE : null;
                            }
                        }
                    }
                    else
                    {
                        // Any one of the four delta E permissions enables the tolerance's DeltaE
                        // for solids, overprints and gray balance alike.
                        jpr.MaxDeltaE = (NewJob.AllowProcessSolidsDE || NewJob.AllowSpotSolidsDE || NewJob.AllowOverprintsDE || NewJob.AllowGrayBalanceDE) == true ? (double?)t.DeltaE : null;
                    }

                }

                if (isSolid)
                {
                    // MaxDeltaD is the larger distance from the target to either bound. Density
                    // 1.40 with limits 1.30 and 1.55 gives max(0.10, 0.15) = 0.15.
                    jpr.MaxDeltaD = (NewJob.AllowProcessSolidsDD || NewJob.AllowSpotSolidsDD) == true ? Math.Round(Math.Max(t.Density - t.MinD, t.MaxD - t.Density), 2) : (double?)null;
                }

                if (isG7)
                {
                    try
                    {
                        // The G7 averages and maxima come from the job's G7_CMY and G7_K
                        // tolerances, and the colour name is replaced by the G7 patch name.
                        Tolerance cmy_g7 = JobUtils.findToleranceByType(OldJob, ToleranceType.G7_CMY);
                        Tolerance k_g7 = JobUtils.findToleranceByType(OldJob, ToleranceType.G7_K);

                        if (cmy_g7 != null)
                        {
                            jpr.AvgWeightedDeltaCh = cmy_g7.AvgDeltaCH;
                            jpr.MaxWeightedDeltaCh = cmy_g7.MaxDeltaCH;

                            jpr.CMYMaxWeightedDeltaL = cmy_g7.MaxDeltaL;
                            jpr.CMYAvgWeightedDeltaL = cmy_g7.AvgDeltaL;
                        }
                        if (k_g7 != null)
                        {
                            jpr.KAvgWeightedDeltaL = k_g7.AvgDeltaL;
                            jpr.KMaxWeightedDeltaL = k_g7.MaxDeltaL;
                        }

                        jpr.ColorName = getG7NameFromPatch(oldPatch);
                    }
                    catch (Exception exc)
                    {
                        throw exc;
                    }
                }

                if (isGrayBal)
                {
                    // Runs after the G7 block, so a BAL patch that is both G7 and gray balance
                    // ends with its label as the colour name.
                    jpr.ColorName = oldPatch.Label;
                }

                if (isSubstrate)
                {
                    // The substrate name comes from an Ink built from the job's substrate, with
                    // each '&' turned into ','.
                    Ink substrateInk = new Ink(OldJob.Substrate);

                    if (substrateInk != null)
                    {
                        jpr.ColorName = substrateInk.Name.Replace('&', ',');
                    }
                }
            }

            return jpr;
        }

        /// <summary>
        /// Builds the measured row for one scan and one patch, comparing its reading with the
        /// reference row jpr. It also writes ToleranceType, PatchType and SpotColorToneValue back
        /// into jpr, which is the same object for every scan of that patch, so these writes show in
        /// the returned reference list. Scan and patch indexes are stored 1-based.
        /// </summary>
        private JobScanPatch ProcessScanPatch(int scanIndex, int patchIndex, JobPatchRef jpr, PelvaNix.Job OldJob, Job NewJob, double totScore, List<int> validPatchIndexe, ColorObject spotMeasPaper, ColorObject processMeasPaper)
        {
            JobScanPatch jsp = new JobScanPatch();
            Zalterix.Object.Patch patch = NewJob.ColorBar.Patches[patchIndex];
            PelvaNix.Patch tdbPatch = OldJob.ColorBar.Patches[patchIndex];

            jsp.ScanUtcClientLastModified = DateTime.Now;

            bool isG7 = isPatchForG7(tdbPatch, NewJob.AllowG7DD);
            bool isGrayBal = isPatchForGB(tdbPatch, NewJob.AllowGrayBalanceDE);
            bool isSolid = isPatchForSolid(tdbPatch);
            bool isSubstrate = (tdbPatch.PatchType == PatchType.PAP);
            bool isTint = isPatchForTint(tdbPatch);
            bool isOverprint = isPatchForOverprint(tdbPatch);

            bool isSpot = patch.IsSpot();

            DeltaEFormulaType process_de = OldJob.ProcessDeltaEFormula;
            double[] process_de_factors = OldJob.ProcessDeltaEFormulaLCHFactors;

            if (isSpot)
            {
                process_de = OldJob.SpotDeltaEFormula;
                process_de_factors = OldJob.SpotDeltaEFormulaLCHFactors;
            }
            else if (isG7 || isGrayBal)
            {
                process_de = OldJob.G7DeltaEFormula;
                process_de_factors = OldJob.G7DeltaEFormulaLCHFactors;
            }

            // The measured colour supplies the row's RGB and the density used for DeltaD below.
            ColorObject measuredColor = NewJob.FindMeasuredColorForPatch(scanIndex, patchIndex, NewJob.GetColorSpecification());

            jsp.JobId = NewJob.Id;
            jsp.ScanIndex = scanIndex + 1;
            jsp.ScanId = NewJob.Scans[scanIndex].Id;

            jsp.PatchId = NewJob.ColorBar.Patches[patchIndex].Id;
            jsp.PatchIndex = patchIndex + 1;

            jsp.ScanUtcClientLastModified = NewJob.Scans[scanIndex].ClientLastModified;
            jsp.ScanUtcCreateDate = NewJob.Scans[scanIndex].CreateDate;
            jsp.SubmitDate = NewJob.Scans[scanIndex].SubmitDate;

            jsp.ScanNotes = NewJob.Scans[scanIndex].Comment;
            if (!string.IsNullOrWhiteSpace(NewJob.Scans[scanIndex].UserName))
                jsp.UserName = NewJob.Scans[scanIndex].UserName;

            // Roll details are kept only when the roll number is 1 or more. The description must
            // be non-blank and the distance zero or more.
            if (NewJob.Scans[scanIndex].RollNumber >= 1)
            {
                jsp.RollNumber = NewJob.Scans[scanIndex].RollNumber;

                if (!string.IsNullOrWhiteSpace(NewJob.Scans[scanIndex].RollDescription))
                    jsp.RollDescription = NewJob.Scans[scanIndex].RollDescription;

                if (NewJob.Scans[scanIndex].RollDistance_mm >= 0)
                    jsp.RollDistance_mm = NewJob.Scans[scanIndex].RollDistance_mm;
            }

            if (measuredColor != null)
            {
                jsp.R = (int)measuredColor.GetColor().R;
                jsp.G = (int)measuredColor.GetColor().G;
                jsp.B = (int)measuredColor.GetColor().B;
            }


            PelvaNix.Ref31 sample = null;

            // A reading is taken only when the scan holds exactly one Ref31 per patch, so position
            // p belongs to this patch. Otherwise, or when the cast fails, sample stays null and
            // the Lab, delta E and density steps are skipped.
            if (OldJob.Scans[scanIndex].Ref31s.Count == NewJob.ColorBar.Patches.Length)
            {
                if (OldJob.Scans[scanIndex].Ref31s.Count > 0)
                {
                    try
                    {
                        sample = (PelvaNix.Ref31)OldJob.Scans[scanIndex].Ref31s[patchIndex];
                    }
                    catch { }
                }
            }

            Tolerance t = JobUtils.findToleranceForPatch(OldJob, tdbPatch);

            // Only the scan whose index equals the job's OK sheet index is flagged.
            jsp.IsOkSheet = scanIndex == OldJob.OKSheetIndex && scanIndex > -1 ? true : false;

            // ProcessMaxAveDeltaE reads this flag to leave make-ready scans out of the job's max
            // and average.
            jsp.IsMakeReady = OldJob.Scans[scanIndex].IsMakeReady;

            // The Lab comparison needs a paper reference on the scan and a tolerance for the
            // patch. Tint patches are not part of this block.
            if ((isG7 || isGrayBal || isSubstrate || isOverprint || isSolid) && OldJob.Scans[scanIndex].PaperRef != null && t != null)
            {
                // Replaces the ink-derived tolerance type from ProcessRefPatch with the
                // tolerance's own type.
                jpr.ToleranceType = t.ToleranceType;

                QueryFieldId qpt = QueryFieldInfoCreator.PatchTypeDisplay().FirstOrDefault(x => x.Name == tdbPatch.PatchType.ToString());
                jpr.PatchType = qpt != null ? qpt.DisplayName : string.Empty;

                if (sample != null)
                {
                    Zalterix.ColorLibrary.Lab colorLab = PelvaNix.ColorLib.Ref31ToLab(sample.Values, OldJob.Illuminant, OldJob.Observer);

                    jsp.L = Math.Round(colorLab.L, 2);
                    jsp.a = Math.Round(colorLab.a, 2);
                    jsp.b = Math.Round(colorLab.b, 2);

                    // a, c and e are the reference L, a and b; b, d and f are the sample's L, a
                    // and b.
                    double? maingrid_a = jpr.L;
                    double? maingrid_b = colorLab.L;
                    double? maingrid_c = jpr.a;
                    double? maingrid_d = colorLab.a;
                    double? maingrid_e = jpr.b;
                    double? maingrid_f = colorLab.b;

                    // g is the reference chroma and h the sample chroma, both capped at 128 as in
                    // ProcessRefPatch.
                    double? maingrid_g = Math.Sqrt(Math.Pow((double)maingrid_c, 2.0) + Math.Pow((double)maingrid_e, 2.0));
                    double? maingrid_h = Math.Sqrt(Math.Pow((double)maingrid_d, 2.0) + Math.Pow((double)maingrid_f, 2.0));

                    if (maingrid_g > 128) maingrid_g = 128;
                    if (maingrid_h > 128) maingrid_h = 128;

                    // i and j are the reference and sample hues in degrees, wrapped into 0 to 360.
                    double? maingrid_i = (180.0 * Math.Atan2((double)maingrid_e, (double)maingrid_c) / Math.PI);

                    while (maingrid_i > 360.0)
                    {
                        maingrid_i -= 360.0;
                    }
                    while (maingrid_i < 0.0)
                    {
                        maingrid_i += 360.0;
                    }

                    double? maingrid_j = (180.0 * Math.Atan2((double)maingrid_f, (double)maingrid_d) / Math.PI);

                    while (maingrid_j > 360.0)
                    {
                        maingrid_j -= 360.0;
                    }
                    while (maingrid_j < 0.0)
                    {
                        maingrid_j += 360.0;
                    }

                    // Each delta is an absolute difference, since sqrt of a square is |x|. The hue
                    // delta is the smaller angle between the hues in degrees: 350 against 10 gives
                    // 20.
                    double? deltaL = Math.Sqrt(Math.Pow(((double)maingrid_a - (double)maingrid_b), 2.0));
                    double? deltaa = Math.Sqrt(Math.Pow(((double)maingrid_c) - ((double)maingrid_d), 2.0));
                    double? deltab = Math.Sqrt(Math.Pow(((double)maingrid_e) - ((double)maingrid_f), 2.0));
                    double? deltaC = Math.Sqrt(Math.Pow(((double)maingrid_g - (double)maingrid_h), 2.0));
                    double? deltaH = Math.Sqrt(Math.Pow(((double)maingrid_i - (double)maingrid_j), 2.0));
                    if (deltaH > 180.0) deltaH = 360.0 - deltaH;

                    // The row stores the sample's own chroma and hue; the differences go into the
                    // delta fields.
                    jsp.C = (double?)maingrid_h;
                    jsp.H = (double?)maingrid_j;
                    jsp.DeltaL = deltaL;
                    jsp.Deltaa = deltaa;
                    jsp.Deltab = deltab;
                    jsp.DeltaC = deltaC;
                    jsp.DeltaH = deltaH;

                    // Delta E is computed for every solid, and for gray balance and overprints
                    // only when their permission is set. The reference Lab goes first and the
                    // sample second, and the result is rounded to two decimals. It is stored only
                    // when the reference has a MaxDeltaE, so patches without a delta E target keep
                    // a null DeltaE.
                    if (isSolid || (isGrayBal && NewJob.AllowGrayBalanceDE) || (isOverprint && NewJob.AllowOverprintsDE))
                    {
                        double[] process_lab = new double[3] { (double)maingrid_b, (double)maingrid_d, (double)maingrid_f };
                        double[] jobspec_lab = new double[3] { (double)maingrid_a, (double)maingrid_c, (double)maingrid_e };

                        double de_paptoll = Math.Round(PelvaNix.ColorLib.DeltaE(jobspec_lab, process_lab, process_de, process_de_factors), 2);

                        if (jpr.MaxDeltaE != null)
                        {
                            jsp.DeltaE = de_paptoll;
                        }
                    }

                    // Substrate delta E needs AllowSubstrateDE and a positive tolerance DeltaE. It
                    // compares the unrounded tolerance Lab with the sample Lab and is not rounded;
                    // otherwise DeltaE is cleared.
                    if (isSubstrate && NewJob.AllowSubstrateDE)
                    {
                        if (t.DeltaE > 0.0)
                        {
                            double[] substrateLab = new double[2] { 0.0, t.DeltaE };
                            substrateLab[0] = PelvaNix.ColorLib.DeltaE(t.Lab, colorLab, process_de, process_de_factors);


                            jsp.DeltaE = substrateLab[0];
                        }
                        else
                        {
                            jsp.DeltaE = null;
                        }
                    }

                    // For G7 patches not typed PATCH_TYPE_G7, DeltaCH is the distance in the a-b
                    // plane. Reference a 1, b -1 against sample a 2, b 1 gives sqrt(1 + 4) = 2.24.
                    if (isG7)
                    {
                        if (NewJob.ColorBar.Patches[patchIndex].PatchType != Zalterix.Object.PatchType.PATCH_TYPE_G7)
                        {
                            double[] process = new double[3] { (double)maingrid_b, (double)maingrid_d, (double)maingrid_f };
                            double[] spec = new double[3] { (double)maingrid_a, (double)maingrid_c, (double)maingrid_e };

                            double deltaCH = Math.Sqrt(Math.Pow((process[1] - spec[1]), 2.0) + Math.Pow((process[2] - spec[2]), 2.0));
                            deltaCH = Math.Abs(Math.Round(deltaCH, 2));

                            jsp.DeltaCH = deltaCH;
                        }
                    }
                }
            }

            if (isTint)
            {
                double k_CurveResult = 0.0;
                double r_Result = 0.0;
                
                // The TVI target is read at the patch's dot percent, and is 0 when the patch has
                // no tolerance.
                double target_Result = t == null ? 0 : Math.Round(t.findDotGainTarget(tdbPatch.DotPercent), 2);
                
                // The ISO 20654 tone value is used when the setting for the patch's kind, spot or
                // process, selects it. This path always passes the spot-filter paper, and any
                // exception is rethrown, failing the whole job. DeltaTVI is rounded to one
                // decimal: 18.37 against a target of 15.0 gives 3.4.
                if((isSpot && NewJob.SpotColorToneValue == SpotColorToneValueType.SCTV_ISO_20654) || (!isSpot && NewJob.ProcessColorToneValue == SpotColorToneValueType.SCTV_ISO_20654))
                {
                    try
                    {                        
                        r_Result = JobUtils.findScanSCTVForQuery(OldJob, scanIndex, patchIndex, isSpot, spotMeasPaper);
                        
                        k_CurveResult = Math.Round(r_Result, 2);
                        jsp.TVI = k_CurveResult;

                        jsp.DeltaTVI = t == null ? 0 : Math.Round(r_Result - target_Result, 1);
                    }
                    catch
                    {
                        throw;
                    }
                }
                else
                {
                    try
                    {
                        // The other path passes the process-filter paper. An exception here is
                        // swallowed, leaving TVI and DeltaTVI unset for this row.
                        jsp.TVI = Math.Round(JobUtils.findScanTVIForQuery(OldJob, scanIndex, patchIndex, isSpot, processMeasPaper), 2);

                        jsp.DeltaTVI = t == null ? 0 : Math.Round( (double)jsp.TVI - target_Result,1);
                    }
                    catch
                    {
                    }
                }

                if (NewJob.AllowTintsMTS)
                {
                    // The spread is rounded to one decimal before the test. The -1 it can return
                    // is stored as null.
                    double avgMTSpread = Math.Round(JobUtils.calcMidToneSpread(OldJob, scanIndex), 1);
                    
                    if (avgMTSpread == -1)
                    {
                        jsp.MidToneSpread = null;
                    }
                    else
                    {
                        jsp.MidToneSpread = avgMTSpread;
                    }
                }
                else
                {
                    jsp.MidToneSpread = null;
                }
            }

            if (isOverprint)
            {
                double trapResult;
                try
                {
                    // A result of -1 or an infinite value is stored as 0. An exception leaves Trap
                    // unset.
                    trapResult = Math.Round(JobUtils.findPatchTrapPercent(OldJob, scanIndex, patchIndex), 2);
                    if (trapResult == -1 || double.IsInfinity(trapResult) || double.IsNegativeInfinity(trapResult)) trapResult = 0.0;
                    jsp.Trap = trapResult;
                }
                catch { }

                // Sets the shared reference row's tone value type to MAX on every scan of an
                // overprint patch.
                jpr.SpotColorToneValue = SpotColorToneValueType.MAX;
            }

            if (isSolid || isG7)
            {
                try
                {
                    ColorObject measPaper = new ColorObject();
                    // The paper measured under the matching filter is chosen by whether the patch
                    // is spot.
                    if (isSpot) measPaper = spotMeasPaper;
                    else measPaper = processMeasPaper;

                    bool b = isSolid ? NewJob.AllowProcessSolidsDD || NewJob.AllowSpotSolidsDD : NewJob.AllowG7DD;
                    // Density is read from the sample curve under the spot or process filter. It
                    // is null when the permission is off or there is no reading.
                    jsp.Density = (b == true && sample != null) ? (double?)PelvaNix.ColorLib.Ref31ToDensity(sample.Values, isSpot ? OldJob.SpotDensityFilter : OldJob.Filter) : null;


                    // DeltaD starts from the measured colour's density, not the sample density
                    // above. G7 patches subtract the paper's density under the job's process
                    // filter, then the reference target is taken away: 1.45 minus paper 0.08 is
                    // 1.37, and against a target of 1.30 that gives 0.07. If the reference has no
                    // target density, the cast throws and the catch leaves DeltaD unset.
                    if (b && jsp.Density != null && measuredColor != null)
                    {
                        double stdDensity = measuredColor.GetDensity(isSpot ? OldJob.SpotDensityFilter : OldJob.Filter);
                        stdDensity = Math.Round(stdDensity, 2);

                        if (measPaper != null && isG7)
                        {
                            double measDensity = measPaper.GetDensity(NewJob.DensityFilter);
                            measDensity = Math.Round(measDensity, 2);
                            stdDensity -= measDensity;
                        }
                        jsp.DeltaD = (double)(stdDensity - jpr.Density);
                    }
                }
                catch { }
            }

            if (isG7)
            {
                if (t != null)
                {
                    // Only the presence of each G7 tolerance is checked; the averages and maxima
                    // themselves are recomputed from this scan's G7 tables.
                    Tolerance gb_tol = JobUtils.findToleranceByType(OldJob, ToleranceType.G7_CMY);
                    Tolerance cmyk7_tol = JobUtils.findToleranceByType(OldJob, ToleranceType.G7_K);

                    if (gb_tol != null)
                    {
                        G7TablePanel.AvgMax grayBalResults = new G7TablePanel.AvgMax();

                        grayBalResults = G7TablePanel.loadGrayBalTableFromScan(NewJob, scanIndex);
                        
                        jsp.AvgWeightedDeltaCh = grayBalResults.Avg;
                        jsp.MaxWeightedDeltaCh = grayBalResults.Max;

                        grayBalResults = G7TablePanel.loadCMYRowsOfNPDCTableFromScan(NewJob, scanIndex);

                        jsp.CMYAvgWeightedDeltaL = grayBalResults.Avg;
                        jsp.CMYMaxWeightedDeltaL = grayBalResults.Max;
                    }

                    if (cmyk7_tol != null)
                    {
                        G7TablePanel.AvgMax kResults = new G7TablePanel.AvgMax();
                        kResults = G7TablePanel.loadKRowsOfNPDCTableFromScan(NewJob, scanIndex);

                        jsp.KAvgWeightedDeltaL = kResults.Avg;
                        jsp.KMaxWeightedDeltaL = kResults.Max;
                    }
                }
            }

            // Every patch row of a scan carries the same total score.
            jsp.TotalScore = totScore;
            return jsp;
        }

        /// <summary>
        /// Returns the first card whose patch has the given PelvaNix patch type. When none matches,
        /// sc is null and the result is false.
        /// </summary>
        bool GetScoreCard(PelvaNix.PatchType pt, PelvaNix.ScoreCard[] cards, out PelvaNix.ScoreCard sc)
        {
            foreach (PelvaNix.ScoreCard card in cards)
            {
                if (card.Patch.PatchType == pt)
                {
                    sc = card;
                    return true;
                }
            }

            sc = null;
            return false;
        }

        /// <summary>
        /// Same search for the new-model cards, comparing the card's integer patch type with the
        /// enum cast to int.
        /// </summary>
        bool GetScoreCard(Zalterix.Object.PatchType pt, Zalterix.Object.ScoreCard[] cards, out Zalterix.Object.ScoreCard sc)
        {
            foreach (Zalterix.Object.ScoreCard card in cards)
            {
                if (card.PatchType == (int)pt)
                {
                    sc = card;
                    return true;
                }
            }

            sc = null;
            return false;
        }

        /// <summary>
        /// The total score is 0 when no cards are given.
        /// </summary>
        private double GetScoreCardData(Zalterix.Object.ScoreCard[] cards, Zalterix.Object.Job job, int scanIndex)
        {
            double t = 0.0;
            if (cards != null)
            {
                ScoreCalculator calc = new ScoreCalculator(cards, job);
                calc.CalcTotalScore(scanIndex, out t);
            }
            return t;
        }

        #region Hackery

        /// <summary>
        /// A patch is G7 only when AllowG7 is set and it is either a BAL patch or a DP patch whose
        /// K percent is exactly 25, 50 or 75. Any exception, such as a short CMYKPercents array,
        /// yields false.
        /// </summary>
        private bool isPatchForG7(Patch patch, bool AllowG7)
        {
            try
            {
                if (patch.PatchType == PatchType.BAL && AllowG7) return true;
                if (patch.PatchType == PatchType.DP && AllowG7 &&
                    (patch.CMYKPercents[3] == 25.0 || patch.CMYKPercents[3] == 50.0 || patch.CMYKPercents[3] == 75.0))
                {
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// A BAL patch counts as gray balance only while AllowGrayBal is set; an exception yields
        /// false.
        /// </summary>
        private bool isPatchForGB(Patch patch, bool AllowGrayBal)
        {
            try
            {
                if (patch.PatchType == PatchType.BAL && AllowGrayBal) return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Only the CM, CY and MY two-colour types count as overprints.
        /// </summary>
        private bool isPatchForOverprint(Patch patch)
        {
            try
            {
                if (patch.PatchType == PatchType.CM || patch.PatchType == PatchType.CY || patch.PatchType == PatchType.MY)
                {
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        private bool isPatchForSolid(Patch patch)
        {
            if (patch.PatchType == PatchType.SD)
            {
                return true;
            }

            return false;
        }

        private bool isPatchForTint(Patch patch)
        {
            if (patch.PatchType == PatchType.DP)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True when the job names a non-empty substrate.
        /// </summary>
        private bool isPatchForSubstrate(PelvaNix.Job job)
        {
            if (job.Substrate != null && job.Substrate.Length > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A DP patch is named by its whole dot percent, so 50.0 gives "50% K". A BAL patch with
        /// equal CMY at 25, 50, 75 or 100 gets its fixed name. Anything else falls back to the
        /// patch label.
        /// </summary>
        private string getG7NameFromPatch(Patch patch)
        {
            if (patch.PatchType == PatchType.DP)
            {
                return string.Format("{0:D}% K", (int)patch.DotPercent);
            }
            if (patch.PatchType == PatchType.BAL)
            {
                if (patch.CMYKPercents[0] == 25.0 && patch.CMYKPercents[1] == 25.0 && patch.CMYKPercents[2] == 25.0)
                {
                    return "25% CMY (HC)";
                }
                if (patch.CMYKPercents[0] == 50.0 && patch.CMYKPercents[1] == 50.0 && patch.CMYKPercents[2] == 50.0)
                {
                    return "50% CMY (HR)";
                }
                if (patch.CMYKPercents[0] == 75.0 && patch.CMYKPercents[1] == 75.0 && patch.CMYKPercents[2] == 75.0)
                {
                    return "75% CMY (SC)";
                }
                if (patch.CMYKPercents[0] == 100.0 && patch.CMYKPercents[1] == 100.0 && patch.CMYKPercents[2] == 100.0)
                {
                    return "100% CMY";
                }
            }
            return patch.Label;
        }
        #endregion

        #endregion
    }
}
