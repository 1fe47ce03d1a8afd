/*
 * Turns a job's measurements into weighted quality scores, one per score card. CalcTotalScore
 * walks the cards and asks findScoreWeight for the job's weight for each card's patch and metric
 * pair, skipping pairs whose weight is not positive. For each kept card, calcMetricValue
 * dispatches by patch type and metric type to a metric helper: once with all scan indexes together
 * and once per scan index. MetricToScoreValue then maps the per-scan average onto the card's score
 * range. Every metric helper reads the job held in m_job, and most of the helpers that take an
 * index array round their values to two decimals. The weighted scores are summed into the total
 * returned through the out parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace telraLor
{
    /// <summary>
    /// Holds the cards and job passed to the constructor and keeps no other state. Repeated
    /// CalcTotalScore calls with the same indexes therefore give the same results while the job's
    /// measurements stay unchanged.
    /// </summary>
    public class ScoreCalculator 
    {
        /// <summary>
        /// Job whose settings, standards, color bar and measurements every metric helper reads. It
        /// is dereferenced without a null check as soon as at least one card exists.
        /// </summary>
        private Zalterix.Object.Job m_job = null;
        /// <summary>
        /// Score cards to evaluate, in the order their results are returned. A null array makes
        /// CalcTotalScore return an empty array with a total of 0.
        /// </summary>
        private Zalterix.Object.ScoreCard[] m_cards = null;
        /// <summary>
        /// Stores both references as given. Nothing is validated or computed until CalcTotalScore
        /// runs.
        /// </summary>
        public ScoreCalculator(Zalterix.Object.ScoreCard[] cards, Zalterix.Object.Job job)
        {
            m_job = job;
            m_cards = cards;
        }

        // scanIndex may be -1 for un-measured job
        public ScoreResults[] CalcTotalScore(int scanIndex, out double totalScore)
        {
            // Wraps the index in a one-element array, so a single scan takes the same path as a
            // selection. An index of -1 fails the range check in the per-scan calcMetricValue,
            // which leaves validCount at 0 and gives the card its worst score value.
            return CalcTotalScore(new int[] { scanIndex }, out totalScore);
        }

        // scanIndexes is measurement indexes in selected job
        public ScoreResults[] CalcTotalScore(int[] scanIndexes, out double totalScore)
        {
            // Holds one ScoreResults per card with positive weight, in card order. Cards with zero
            // weight leave no entry, so the result can be shorter than m_cards.
            var scoreList = new List<ScoreResults>();
            totalScore = 0;
            if (m_cards != null)
            {
                for (int s = 0; s < m_cards.Length; s++)
                {
                    // A weight of 0 or less means the job does not score this patch and metric
                    // pair: its Allow flag is off or the pair has no mapping. The card is then
                    // skipped entirely and adds nothing to the total.
                    double scoreWeightExtPrefs = findScoreWeight(m_cards[s]);
                    if (scoreWeightExtPrefs > 0)
                    {
                        var score = new ScoreResults();

                        score.patchType = (Zalterix.Object.PatchType)m_cards[s].PatchType;
                        score.metricType = (Zalterix.Object.MetricType)m_cards[s].MetricType;

                        // Combined metric over the whole selection, computed by the array helpers
                        // from averaged measurements. It is reported only as measValue and does
                        // not drive the score.
                        double metricValue = calcMetricValue(m_cards[s], scanIndexes);

                        double metricAvgValue = 0.0;
                        int validCount = 0;
                        // A scan index outside the job's scans, or a metric that cannot be
                        // computed, makes calcMetricValue return -1, which is left out of the average.
                        foreach (var scanIndex in scanIndexes)
                        {
                            double scanValue = calcMetricValue(m_cards[s], scanIndex);
                            if (scanValue < 0)
                                continue;
                            metricAvgValue += scanValue;
                            validCount++;
                        }

                        // With a single value the sum is already the average; the guard skips a
                        // divide by one. With no value the metric stays -1.
                        if (validCount > 1)
                            metricAvgValue /= validCount;
                        else if (validCount == 0)
                            metricAvgValue = -1.0;

                        // Adding 0.001 before rounding to two decimals pushes midpoints upward.
                        // 0.125 becomes 0.126 and rounds to 0.13, not the 0.12 that Math.Round's
                        // default to-even rule would give. A metric left at -1 rounds from -0.999
                        // to -1.0.
                        score.value = Math.Round(metricAvgValue + 0.001, 2);

                        // Uses the same nudge and rounding as value. measValue ends up at -1.0
                        // whenever the array dispatch returns -1 for the card's metric.
                        score.measValue = Math.Round(metricValue + 0.001, 2);

                        // The score is interpolated from the rounded average, not from measValue.
                        // With no valid scan the card gets its WorstScoreValue directly.
                        score.score = validCount > 0 ? MetricToScoreValue(m_cards[s], score.value) : m_cards[s].WorstScoreValue;

                        score.weight = scoreWeightExtPrefs;

                        // The weight acts as a percentage: weight 20 and score 85 give 0.01 × 20 ×
                        // 85 = 17.0, rounded to one decimal.
                        score.weightedScore = Math.Round(0.01 * score.weight * score.score, 1);

                        scoreList.Add(score);

                        // Rounding happens per card before this sum, not on the total.
                        totalScore += score.weightedScore;
                    }
                }
            }
            return scoreList.ToArray();
        }

        /// <summary>
        /// Looks up the job's weight for the card's patch and metric pair. It returns 0 when the
        /// matching Allow flag is off, when the metric is not listed under that patch type, or when
        /// the patch type has no case. Each branch reads one field of job.ScoreWeights. The sign is
        /// not checked here; CalcTotalScore keeps only positive weights.
        /// </summary>
        private double findScoreWeight(Zalterix.Object.ScoreCard card)
        {
            var job = m_job;
            double scoreWeight = 0;

            switch ((Zalterix.Object.PatchType)card.PatchType)
            {
                case Zalterix.Object.PatchType.PATCH_TYPE_SOLIDS:
                    {
                        // Total ink cards under solids never receive a weight. Each inner check
                        // repeats its enclosing Allow flag, so each of the four metrics is gated
                        // by exactly its own flag. The metric types differ, so at most one
                        // assignment applies.
                        if (card.MetricType != (int)Zalterix.Object.MetricType.Metric_Total_Ink)
                        {
                            if (job.AllowProcessSolidsDE)
                            {
                                if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_PROCESS_DE && job.AllowProcessSolidsDE)
                                    scoreWeight = job.ScoreWeights.Process_DeltaE_Solids;
                            }
                            if (job.AllowProcessSolidsDD)
                            {
                                if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_PROCESS_DD && job.AllowProcessSolidsDD)
                                    scoreWeight = job.ScoreWeights.Process_DeltaD_Solids;
                            }
                            if (job.AllowSpotSolidsDE)
                            {
                                if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_SPOT_DE && job.AllowSpotSolidsDE)
                                    scoreWeight = job.ScoreWeights.Spot_DeltaE_Solids;
                            }
                            if (job.AllowSpotSolidsDD)
                            {
                                if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_SPOT_DD && job.AllowSpotSolidsDD)
                                    scoreWeight = job.ScoreWeights.Spot_DeltaD_Solids;
                            }
                        }
                        break;
                    }
                case Zalterix.Object.PatchType.PATCH_TYPE_TINTS:
                    {
                        // When TVI is allowed, all three tone bands and the midtone spread take
                        // weights whatever AllowTintsMTS says. The midtone spread flag on its own
                        // only unlocks METRIC_MTS.
                        if (job.AllowTintsTVI)
                        {
                            if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_DTVI25)
                                scoreWeight = job.ScoreWeights.TVI25_Tints;
                            else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_DTVI50)
                                scoreWeight = job.ScoreWeights.TVI50_Tints;
                            else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_DTVI75)
                                scoreWeight = job.ScoreWeights.TVI75_Tints;
                            else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_MTS)
                                scoreWeight = job.ScoreWeights.MidToneSpread_Tints;
                        }
                        else if (job.AllowTintsMTS && !job.AllowTintsTVI)
                        {
                            if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_MTS)
                                scoreWeight = job.ScoreWeights.MidToneSpread_Tints;
                        }
                        break;
                    }
                case Zalterix.Object.PatchType.PATCH_TYPE_OVERPRINTS:
                    {
                        // Delta E and trap each need their own flag. Any other overprint metric
                        // gets 0.
                        if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_DE && job.AllowOverprintsDE)
                            scoreWeight = job.ScoreWeights.DeltaE_Overprints;
                        else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_DTRAP && job.AllowOverprintsTrap)
                            scoreWeight = job.ScoreWeights.TrapPercent_Overprints;
                        break;
                    }
                case Zalterix.Object.PatchType.PATCH_TYPE_GRAYBAL:
                    {
                        // These four checks are separate ifs, but they test distinct metric types,
                        // so at most one assigns. A single flag covers all four gray balance
                        // levels.
                        if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_GB_DE_25CMY && job.AllowGrayBalanceDE)
                            scoreWeight = job.ScoreWeights.GB_DE_25CMY;
                        if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_GB_DE_50CMY && job.AllowGrayBalanceDE)
                            scoreWeight = job.ScoreWeights.GB_DE_50CMY;
                        if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_GB_DE_75CMY && job.AllowGrayBalanceDE)
                            scoreWeight = job.ScoreWeights.GB_DE_75CMY;
                        if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_GB_DE_100CMY && job.AllowGrayBalanceDE)
                            scoreWeight = job.ScoreWeights.GB_DE_100CMY;
                        break;
                    }
                case Zalterix.Object.PatchType.PATCH_TYPE_G7:
                    {
                        // One flag gates all six G7 metrics: the average and maximum of the CMY
                        // chroma and lightness deltas, and of the K lightness delta.
                        if (job.AllowG7DLCh)
                        {
                            if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_AVG_CMY_DCH)
                                scoreWeight = job.ScoreWeights.Avg_CMY_deltaCh_G7;
                            else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_AVG_CMY_DL)
                                scoreWeight = job.ScoreWeights.Avg_CMY_deltaL_G7;
                            else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_AVG_K_DL)
                                scoreWeight = job.ScoreWeights.Avg_K_deltaL_G7;
                            else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_MAX_CMY_DCH)
                                scoreWeight = job.ScoreWeights.Max_CMY_deltaCh_G7;
                            else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_MAX_CMY_DL)
                                scoreWeight = job.ScoreWeights.Max_CMY_deltaL_G7;
                            else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_MAX_K_DL)
                                scoreWeight = job.ScoreWeights.Max_K_deltaL_G7;
                        }
                        break;
                    }
                case Zalterix.Object.PatchType.PATCH_TYPE_SUBSTRATE:
                    {
                        // Substrate cards use the substrate patch type and score only for delta E.
                        if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_DE && job.AllowSubstrateDE)
                            scoreWeight = job.ScoreWeights.DeltaE_Substrates;
                        break;
                    }
            }
            return scoreWeight;
        }
        /// <summary>
        /// Maps a metric linearly onto the card's score range. The metric is clamped to the card's
        /// range and turned into a fraction that is 1 at the best metric value and 0 at the worst.
        /// That fraction moves the score from WorstScoreValue toward BestScoreValue. Example: best
        /// metric 0, worst 5, best score 100, worst score 0 and a metric of 2 give 2/5 = 0.4,
        /// flipped to 0.6, for a score of 60. The card's best and worst metric values must differ,
        /// or the fraction divides by zero.
        /// </summary>
        public static double MetricToScoreValue(Zalterix.Object.ScoreCard card, double metricVal)
        {
            double val=0;

            double bestMetricValue = Math.Min(card.WorstMetricValue, card.BestMetricValue);
            double worstMetricValue = Math.Max(card.WorstMetricValue, card.BestMetricValue);
            double bestScoreValue = Math.Min(card.WorstScoreValue, card.BestScoreValue);
            double worstScoreValue = Math.Max(card.WorstScoreValue, card.BestScoreValue);
            
            // After clamping, a metric beyond the worst value scores exactly the worst score, and
            // one beyond the best value exactly the best score. A metric of 7 on a 0 to 5 range
            // counts as 5.
            metricVal = Math.Max(Math.Min(metricVal, worstMetricValue), bestMetricValue);

            val = (metricVal - bestMetricValue) / (worstMetricValue - bestMetricValue);

            // The fraction is measured from the smaller end of the range. When lower metrics are
            // better, that end is the best value, so the fraction is flipped to make 1 mean best.
            // When higher metrics are better, the smaller end is the worst value and no flip is
            // needed.
            if (card.BestMetricValue < card.WorstMetricValue)
                val = 1 - val;

            double score = 0;
            // Both branches move from WorstScoreValue toward BestScoreValue by the fraction of
            // their distance: upward when the best score is higher, downward otherwise. With best
            // score 0, worst score 10 and a fraction of 0.6, the else branch gives 10 - 6 = 4.
            if (card.BestScoreValue > card.WorstScoreValue)
                score = card.WorstScoreValue + (val * Math.Abs(card.BestScoreValue - card.WorstScoreValue));
            else
                score = card.WorstScoreValue - (val * Math.Abs(card.BestScoreValue - card.WorstScoreValue));

            return score;
        }


        /// <summary>
        /// Computes one card's metric for a single measurement. Returns -1 when the index is out of
        /// range or the card's metric type is not handled for its patch type; callers leave this
        /// value out of the average.
        /// </summary>
        private double calcMetricValue(Zalterix.Object.ScoreCard card, int scanIndex)
        {
            // Starting at -1 means any patch and metric pair without a branch below reports no
            // value.
            double metricValue = -1.0;

            var job = m_job;

            // Scan indexes are range-checked here. The array overload performs no such check
            // itself.
            if (scanIndex < 0 || scanIndex >= job.ScanCount)
                return metricValue;

            switch ((Zalterix.Object.PatchType)card.PatchType)
            {
                case Zalterix.Object.PatchType.PATCH_TYPE_SOLIDS:
                    {
                        if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_PROCESS_DE)
                            metricValue = calcDeltaEForProcessSolids(scanIndex);
                        else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_PROCESS_DD)
                            metricValue = calcDeltaDForProcessSolids(scanIndex);
                        else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_SPOT_DE)
                            metricValue = calcDeltaEForSpotSolids(scanIndex);
                        else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_SPOT_DD)
                            metricValue = calcDeltaDForSpotSolids(scanIndex);
                        break;
                    }
                case Zalterix.Object.PatchType.PATCH_TYPE_TINTS:
                    {
                        if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_DTVI25)
                            metricValue = calcDeltaTVI25ForTints(scanIndex);
                        else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_DTVI50)
                            metricValue = calcDeltaTVI50ForTints(scanIndex);
                        else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_DTVI75)
                            metricValue = calcDeltaTVI75ForTints(scanIndex);
                        else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_MTS)
                        {
                            // Midtone spread is computed by JobUtils on the PelvaNix job type, so
                            // the job is converted each time this branch runs. The measured spread
                            // minus the tolerance's own spread is clamped at 0, so a spread at or
                            // below that value scores 0. With no tolerance found, the metric stays
                            // -1 and the scan is left out of the average.
                            PelvaNix.Job oldJob = ObjectConverter.NewJobToOldJob(job);
                            double val = JobUtils.calcMidToneSpread(oldJob, scanIndex);
                            Zalterix.Object.Tolerance t = job.FindToleranceForMidToneSpread();
                            if (t != null)
                            {
                                metricValue = Math.Max(0, val - t.ColorObject.GetMidToneSpread());
                            }
                        }
                        break;
                    }
                case Zalterix.Object.PatchType.PATCH_TYPE_OVERPRINTS:
                    {
                        // Every overprint metric other than METRIC_DE is treated as trap, so the
                        // trap helper runs for any other metric type under this patch type.
                        if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_DE)
                            metricValue = calcDeltaEForOverprints(scanIndex);
                        else
                            metricValue = calcDeltaTrapForOverprints(scanIndex);

                        break;
                    }
                case Zalterix.Object.PatchType.PATCH_TYPE_GRAYBAL:
                    {
                        // Each gray balance metric maps to a CMY color type and its dot percent:
                        // 25, 50, 75, or 100 for the full CMY type.
                        if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_GB_DE_25CMY)
                            metricValue = calcDeltaEForGrayBalanceDP(scanIndex, Zalterix.Object.ColorCMYKPlusN.ColorType.CMY25, 25);
                        if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_GB_DE_50CMY)
                            metricValue = calcDeltaEForGrayBalanceDP(scanIndex, Zalterix.Object.ColorCMYKPlusN.ColorType.CMY50, 50);
                        if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_GB_DE_75CMY)
                            metricValue = calcDeltaEForGrayBalanceDP(scanIndex, Zalterix.Object.ColorCMYKPlusN.ColorType.CMY75, 75);
                        if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_GB_DE_100CMY)
                            metricValue = calcDeltaEForGrayBalanceDP(scanIndex, Zalterix.Object.ColorCMYKPlusN.ColorType.CMY, 100);
                        break;
                    }
                case Zalterix.Object.PatchType.PATCH_TYPE_G7:
                    {
                        // Each G7 metric runs the whole weighted-delta helper and keeps one of its
                        // outputs. The CMY helper yields the average and maximum for chroma and
                        // lightness; the K helper yields the average and maximum lightness.
                        if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_AVG_CMY_DCH)
                        {
                            double wdCh = 0, wdL = 0, maxWdCh = 0, maxWdL = 0;
                            calcCMYWeightedDeltasForG7(scanIndex, out wdCh, out wdL, out maxWdCh, out maxWdL);
                            metricValue = wdCh;
                        }
                        else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_AVG_CMY_DL)
                        {
                            double wdCh = 0, wdL = 0, maxWdCh = 0, maxWdL = 0;
                            calcCMYWeightedDeltasForG7(scanIndex, out wdCh, out wdL, out maxWdCh, out maxWdL);
                            metricValue = wdL;
                        }
                        else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_AVG_K_DL)
                        {
                            double wdL = 0, maxWdL = 0;
                            calcKWeightedDeltasForG7(scanIndex, out wdL, out maxWdL);
                            metricValue = wdL;
                        }
                        else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_MAX_CMY_DCH)
                        {
                            double wdCh = 0, wdL = 0, maxWdCh = 0, maxWdL = 0;
                            calcCMYWeightedDeltasForG7(scanIndex, out wdCh, out wdL, out maxWdCh, out maxWdL);
                            metricValue = maxWdCh;
                        }
                        else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_MAX_CMY_DL)
                        {
                            double wdCh = 0, wdL = 0, maxWdCh = 0, maxWdL = 0;
                            calcCMYWeightedDeltasForG7(scanIndex, out wdCh, out wdL, out maxWdCh, out maxWdL);
                            metricValue = maxWdL;
                        }
                        else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_MAX_K_DL)
                        {
                            double wdL = 0, maxWdL = 0;
                            calcKWeightedDeltasForG7(scanIndex, out wdL, out maxWdL);
                            metricValue = maxWdL;
                        }
                        else
                        {
                            metricValue = -1.0;
                        }
                        break;
                    }
                case Zalterix.Object.PatchType.PATCH_TYPE_SUBSTRATE:
                    {
                        // Substrate cards take delta E whatever their metric type. The weight
                        // lookup is what limits them to METRIC_DE.
                        metricValue = calcDeltaEForSubstrate(scanIndex);
                        break;
                    }
            }

            return metricValue;
        }

        /// <summary>
        /// Same dispatch as the per-scan overload, but on the whole selection, using the helpers
        /// that work on measurements across several scans. Indexes are not range-checked here. For
        /// midtone spread it returns JobUtils.calcAvgMidToneSpread directly, without the tolerance
        /// subtraction the per-scan path applies.
        /// </summary>
        private double calcMetricValue(Zalterix.Object.ScoreCard card, int[] scanIndexes)
        {
            double metricValue = -1.0;

            var job = m_job;

            switch ((Zalterix.Object.PatchType)card.PatchType)
            {
                case Zalterix.Object.PatchType.PATCH_TYPE_SOLIDS:
                    {
                        if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_PROCESS_DE)
                            metricValue = calcDeltaEForProcessSolids(scanIndexes);
                        else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_PROCESS_DD)
                            metricValue = calcDeltaDForProcessSolids(scanIndexes);
                        else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_SPOT_DE)
                            metricValue = calcDeltaEForSpotSolids(scanIndexes);
                        else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_SPOT_DD)
                            metricValue = calcDeltaDForSpotSolids(scanIndexes);
                        break;
                    }
                case Zalterix.Object.PatchType.PATCH_TYPE_TINTS:
                    {
                        if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_DTVI25)
                            metricValue = calcDeltaTVI25ForTints(scanIndexes);
                        else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_DTVI50)
                            metricValue = calcDeltaTVI50ForTints(scanIndexes);
                        else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_DTVI75)
                            metricValue = calcDeltaTVI75ForTints(scanIndexes);
                        else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_MTS)
                        {
                            PelvaNix.Job oldJob = ObjectConverter.NewJobToOldJob(job);
                            metricValue = JobUtils.calcAvgMidToneSpread(oldJob, scanIndexes);
                        }
                        break;
                    }
                case Zalterix.Object.PatchType.PATCH_TYPE_OVERPRINTS:
                    {
                        if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_DE)
                            metricValue = calcDeltaEForOverprints(scanIndexes);
                        else
                            metricValue = calcDeltaTrapForOverprints(scanIndexes);

                        break;
                    }
                case Zalterix.Object.PatchType.PATCH_TYPE_GRAYBAL:
                    {
                        if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_GB_DE_25CMY)
                            metricValue = calcDeltaEForGrayBalanceDP(scanIndexes, Zalterix.Object.ColorCMYKPlusN.ColorType.CMY25, 25);
                        if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_GB_DE_50CMY)
                            metricValue = calcDeltaEForGrayBalanceDP(scanIndexes, Zalterix.Object.ColorCMYKPlusN.ColorType.CMY50, 50);
                        if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_GB_DE_75CMY)
                            metricValue = calcDeltaEForGrayBalanceDP(scanIndexes, Zalterix.Object.ColorCMYKPlusN.ColorType.CMY75, 75);
                        if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_GB_DE_100CMY)
                            metricValue = calcDeltaEForGrayBalanceDP(scanIndexes, Zalterix.Object.ColorCMYKPlusN.ColorType.CMY, 100);
                        break;
                    }
                case Zalterix.Object.PatchType.PATCH_TYPE_G7:
                    {
                        if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_AVG_CMY_DCH)
                        {
                            double wdCh = 0, wdL = 0, maxWdCh = 0, maxWdL = 0;
                            calcCMYWeightedDeltasForG7(scanIndexes, out wdCh, out wdL, out maxWdCh, out maxWdL);
                            metricValue = wdCh;
                        }
                        else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_AVG_CMY_DL)
                        {
                            double wdCh = 0, wdL = 0, maxWdCh = 0, maxWdL = 0;
                            calcCMYWeightedDeltasForG7(scanIndexes, out wdCh, out wdL, out maxWdCh, out maxWdL);
                            metricValue = wdL;
                        }
                        else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_AVG_K_DL)
                        {
                            double wdL = 0, maxWdL = 0;
                            calcKWeightedDeltasForG7(scanIndexes, out wdL, out maxWdL);
                            metricValue = wdL;
                        }
                        else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_MAX_CMY_DCH)
                        {
                            double wdCh = 0, wdL = 0, maxWdCh = 0, maxWdL = 0;
                            calcCMYWeightedDeltasForG7(scanIndexes, out wdCh, out wdL, out maxWdCh, out maxWdL);
                            metricValue = maxWdCh;
                        }
                        else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_MAX_CMY_DL)
                        {
                            double wdCh = 0, wdL = 0, maxWdCh = 0, maxWdL = 0;
                            calcCMYWeightedDeltasForG7(scanIndexes, out wdCh, out wdL, out maxWdCh, out maxWdL);
                            metricValue = maxWdL;
                        }
                        else if (card.MetricType == (int)Zalterix.Object.MetricType.METRIC_MAX_K_DL)
                        {
                            double wdL = 0, maxWdL = 0;
                            calcKWeightedDeltasForG7(scanIndexes, out wdL, out maxWdL);
                            metricValue = maxWdL;
                        }
                        else
                        {
                            metricValue = -1.0;
                        }
                        break;
                    }
                case Zalterix.Object.PatchType.PATCH_TYPE_SUBSTRATE:
                    {
                        metricValue = calcDeltaEForSubstrate(scanIndexes);
                        break;
                    }
            }

            return metricValue;
        }

        /// <summary>
        /// Averages delta E between each non-spot solid standard and its measurement in one scan,
        /// using the job's process delta E formula and LCH factors. Standards with no measurement
        /// are skipped. Dividing only when count exceeds 1 leaves a single value as it is, and
        /// leaves 0 when nothing matched. That 0 is not negative, so CalcTotalScore counts it as a
        /// valid reading.
        /// </summary>
        private double calcDeltaEForProcessSolids(int scanIndex)
        {
            var job = m_job;

            double deltaESum = 0.0;
            int count = 0;

            Zalterix.ColorLibrary.DeltaEFormulaType deltaEFormulaType = job.GetProcessDeltaEFormula();
            double[] lchFactors = job.GetProcessDeltaEFormulaLCHFactors();

            foreach (Zalterix.Object.ColorObject standardColor in job.GetStandards())
            {
                if (standardColor != null && standardColor.IsSolid && !standardColor.IsSpot())
                {
                    Zalterix.Object.ColorObject measuredColor = job.FindMeasuredColorForStandard(standardColor, scanIndex);
                    if (measuredColor != null)
                    {
                        var measuredLAB = measuredColor.GetLab();
                        var standardLAB = standardColor.GetLab();

                        deltaESum += Zalterix.Object.ColorLib.DeltaE(standardLAB, measuredLAB, deltaEFormulaType, lchFactors);
                        count++;
                    }
                }
            }

            if (count > 1)
                deltaESum /= count;

            return deltaESum;
        }

        /// <summary>
        /// Selection version: the measurement is the job's average over the scan indexes. Both Lab
        /// triples and each delta E are rounded to two decimals before summing. Example: deltas
        /// 1.234 and 2.346 enter as 1.23 and 2.35 and average to 1.79.
        /// </summary>
        private double calcDeltaEForProcessSolids(int[] scanIndexes)
        {
            var job = m_job;

            double deltaESum = 0.0;
            int count = 0;

            Zalterix.ColorLibrary.DeltaEFormulaType deltaEFormulaType = job.GetProcessDeltaEFormula();
            double[] lchFactors = job.GetProcessDeltaEFormulaLCHFactors();

            foreach (Zalterix.Object.ColorObject standardColor in job.GetStandards())
            {
                if (standardColor != null && standardColor.IsSolid && !standardColor.IsSpot())
                {
                    var standardLAB = standardColor.GetLab();
                    standardLAB[0] = Math.Round(standardLAB[0], 2);
                    standardLAB[1] = Math.Round(standardLAB[1], 2);
                    standardLAB[2] = Math.Round(standardLAB[2], 2);

                    Zalterix.Object.ColorObject measuredColor = job.FindAvgMeasuredColorForStandard(standardColor, scanIndexes);
                    if (measuredColor != null)
                    {
                        var measuredLAB = measuredColor.GetLab();
                        measuredLAB[0] = Math.Round(measuredLAB[0], 2);
                        measuredLAB[1] = Math.Round(measuredLAB[1], 2);
                        measuredLAB[2] = Math.Round(measuredLAB[2], 2);

                        deltaESum += Math.Round(Zalterix.Object.ColorLib.DeltaE(standardLAB, measuredLAB, deltaEFormulaType, lchFactors), 2);
                        count++;
                    }
                }
            }

            if (count > 1)
                deltaESum /= count;

            return deltaESum;
        }

        /// <summary>
        /// Mean absolute density difference of non-spot solids over the averaged measurement, read
        /// through job.DensityFilter. Unlike the delta E helpers, only the final mean is rounded to
        /// two decimals: differences 0.034 and 0.051 average 0.0425 and return 0.04.
        /// </summary>
        private double calcDeltaDForProcessSolids(int[] scanIndexes)
        {
            var job = m_job;

            double deltaDSum = 0.0;
            int count = 0;

            Zalterix.ColorLibrary.FilterType filterType = job.DensityFilter;

            foreach (Zalterix.Object.ColorObject standardColor in job.GetStandards())
            {
                if (standardColor != null && standardColor.IsSolid && !standardColor.IsSpot())
                {
                    Zalterix.Object.ColorObject measuredColor = job.FindAvgMeasuredColorForStandard(standardColor, scanIndexes);
                    if (measuredColor != null)
                    {
                        var measuredDensity = measuredColor.GetDensity(filterType);
                        var standardDensity = standardColor.GetDensity(filterType);

                        deltaDSum += Math.Abs(measuredDensity - standardDensity);
                        count++;
                    }
                }
            }

            if (count > 1)
                deltaDSum /= count;

            deltaDSum = Math.Round(deltaDSum, 2);

            return deltaDSum;
        }

        /// <summary>
        /// Spot counterpart of the density helper above. It uses only spot solids, read through
        /// SpotDensityFilter, with the same final rounding of the mean.
        /// </summary>
        private double calcDeltaDForSpotSolids(int[] scanIndexes)
        {
            var job = m_job;

            double deltaDSum = 0.0;
            int count = 0;

            Zalterix.ColorLibrary.FilterType filterType = job.SpotDensityFilter;

            foreach (Zalterix.Object.ColorObject standardColor in job.GetStandards())
            {
                if (standardColor != null && standardColor.IsSolid && standardColor.IsSpot())
                {
                    Zalterix.Object.ColorObject measuredColor = job.FindAvgMeasuredColorForStandard(standardColor, scanIndexes);
                    if (measuredColor != null)
                    {
                        var measuredDensity = measuredColor.GetDensity(filterType);
                        var standardDensity = standardColor.GetDensity(filterType);

                        deltaDSum += Math.Abs(measuredDensity - standardDensity);
                        count++;
                    }
                }
            }

            if (count > 1)
                deltaDSum /= count;

            deltaDSum = Math.Round(deltaDSum, 2);

            return deltaDSum;
        }

        /// <summary>
        /// Spot counterpart of the single-scan process delta E. It uses spot solids only, with the
        /// job's spot delta E formula and spot LCH factors.
        /// </summary>
        private double calcDeltaEForSpotSolids(int scanIndex)
        {
            var job = m_job;

            double deltaESum = 0.0;
            int count = 0;

            Zalterix.ColorLibrary.DeltaEFormulaType deltaEFormulaType = job.GetSpotDeltaEFormula();
            double[] lchFactors = job.GetSpotDeltaEFormulaLCHFactors();

            foreach (Zalterix.Object.ColorObject standardColor in job.GetStandards())
            {
                if (standardColor != null && standardColor.IsSolid && standardColor.IsSpot())
                {
                    Zalterix.Object.ColorObject measuredColor = job.FindMeasuredColorForStandard(standardColor, scanIndex);
                    if (measuredColor != null)
                    {
                        var measuredLAB = measuredColor.GetLab();
                        var standardLAB = standardColor.GetLab();

                        deltaESum += Zalterix.Object.ColorLib.DeltaE(standardLAB, measuredLAB, deltaEFormulaType, lchFactors);
                        count++;
                    }
                }
            }

            if (count > 1)
                deltaESum /= count;

            return deltaESum;
        }

        /// <summary>
        /// Selection version for spot solids. Like the process version, it rounds the Lab values
        /// and each delta E to two decimals.
        /// </summary>
        private double calcDeltaEForSpotSolids(int[] scanIndexes)
        {
            var job = m_job;

            double deltaESum = 0.0;
            int count = 0;

            Zalterix.ColorLibrary.DeltaEFormulaType deltaEFormulaType = job.GetSpotDeltaEFormula();
            double[] lchFactors = job.GetSpotDeltaEFormulaLCHFactors();

            foreach (Zalterix.Object.ColorObject standardColor in job.GetStandards())
            {
                if (standardColor != null && standardColor.IsSolid && standardColor.IsSpot())
                {
                    var standardLAB = standardColor.GetLab();
                    standardLAB[0] = Math.Round(standardLAB[0], 2);
                    standardLAB[1] = Math.Round(standardLAB[1], 2);
                    standardLAB[2] = Math.Round(standardLAB[2], 2);

                    Zalterix.Object.ColorObject measuredColor = job.FindAvgMeasuredColorForStandard(standardColor, scanIndexes);
                    if (measuredColor != null)
                    {
                        var measuredLAB = measuredColor.GetLab();
                        measuredLAB[0] = Math.Round(measuredLAB[0], 2);
                        measuredLAB[1] = Math.Round(measuredLAB[1], 2);
                        measuredLAB[2] = Math.Round(measuredLAB[2], 2);

                        deltaESum += Math.Round(Zalterix.Object.ColorLib.DeltaE(standardLAB, measuredLAB, deltaEFormulaType, lchFactors), 2);
                        count++;
                    }
                }
            }

            if (count > 1)
                deltaESum /= count;

            return deltaESum;
        }

        /// <summary>
        /// Single-scan process density delta. Unlike the selection version, the mean is returned
        /// unrounded.
        /// </summary>
        private double calcDeltaDForProcessSolids(int scanIndex)
        {
            var job = m_job;

            double deltaDSum = 0.0;
            int count = 0;

            foreach (Zalterix.Object.ColorObject standardColor in job.GetStandards())
            {
                if (standardColor != null && standardColor.IsSolid && !standardColor.IsSpot())
                {
                    Zalterix.Object.ColorObject measuredColor = job.FindMeasuredColorForStandard(standardColor, scanIndex);
                    if (measuredColor != null)
                    {
                        var measuredDensity = measuredColor.GetDensity(job.DensityFilter);
                        var standardDensity = standardColor.GetDensity(job.DensityFilter);

                        deltaDSum += Math.Abs(measuredDensity - standardDensity);
                        count++;
                    }
                }
            }

            if (count > 1)
                deltaDSum /= count;

            return deltaDSum;
        }

        /// <summary>
        /// Single-scan spot density delta, read through SpotDensityFilter and also returned
        /// unrounded.
        /// </summary>
        private double calcDeltaDForSpotSolids(int scanIndex)
        {
            var job = m_job;

            double deltaDSum = 0.0;
            int count = 0;

            foreach (Zalterix.Object.ColorObject standardColor in job.GetStandards())
            {
                if (standardColor != null && standardColor.IsSolid && standardColor.IsSpot())
                {
                    Zalterix.Object.ColorObject measuredColor = job.FindMeasuredColorForStandard(standardColor, scanIndex);
                    if (measuredColor != null)
                    {
                        var measuredDensity = measuredColor.GetDensity(job.SpotDensityFilter);
                        var standardDensity = standardColor.GetDensity(job.SpotDensityFilter);

                        deltaDSum += Math.Abs(measuredDensity - standardDensity);
                        count++;
                    }
                }
            }

            if (count > 1)
                deltaDSum /= count;

            return deltaDSum;
        }

        /// <summary>
        /// The three tone bands cover dot percents 0 to 29, 30 to 60 and 61 to 100, all inclusive.
        /// A tint at a fractional percent between bands, such as 29.5 or 60.5, belongs to none of
        /// them.
        /// </summary>
        private double calcDeltaTVI25ForTints(int scanIndex)
        {
            return (calcDeltaTVIForTints(scanIndex, 0, 29));
        }

        private double calcDeltaTVI25ForTints(int[] scanIndexes)
        {
            return (calcDeltaTVIForTints(scanIndexes, 0, 29));
        }

        private double calcDeltaTVI50ForTints(int scanIndex)
        {
            return (calcDeltaTVIForTints(scanIndex, 30, 60));
        }

        private double calcDeltaTVI50ForTints(int[] scanIndexes)
        {
            return (calcDeltaTVIForTints(scanIndexes, 30, 60));
        }

        private double calcDeltaTVI75ForTints(int scanIndex)
        {
            return (calcDeltaTVIForTints(scanIndex, 61, 100));
        }

        private double calcDeltaTVI75ForTints(int[] scanIndexes)
        {
            return (calcDeltaTVIForTints(scanIndexes, 61, 100));
        }

        /// <summary>
        /// Mean absolute gap between measured and standard tone value over the tint patches of one
        /// band in one scan. For each tint, the tint, the substrate and the 100% solid of the same
        /// color type are looked up in that scan. The tone value comes from CalcSCTV when the job's
        /// spot or process tone setting is ISO 20654, and from CalcTVI otherwise. It is compared
        /// with the standard solid's stored TVI at the same dot percent. Any missing piece skips
        /// the patch.
        /// </summary>
        private double calcDeltaTVIForTints(int scanIndex, double fromDotPercent, double toDotPercent)
        {
            double deltaTVISum = 0.0;
            int count = 0;
            var job = m_job;

            // Patches are visited in color bar order. Two tint patches with the same color type
            // and dot percent look up the same averaged measurement, and both count.
            foreach (Zalterix.Object.Patch patch in job.ColorBar.Patches)
            {
                if (patch.PatchType == Zalterix.Object.PatchType.PATCH_TYPE_TINTS)
                {
                    double dotPercent = patch.ColorObject.GetDotPercent();
                    if (dotPercent >= fromDotPercent && dotPercent <= toDotPercent)
                    {
                        Zalterix.Object.ColorObject measuredColor = job.FindAvgMeasuredColorByTypeAndDotPercent(scanIndex, patch.ColorObject.GetColorType(), dotPercent);
                        if (measuredColor != null)
                        {
                            // Spot tints read the substrate through the spot density filter, and
                            // process tints through job.DensityFilter.
                            var densityFilterType = patch.IsSpot() ? job.SpotDensityFilter : job.DensityFilter;
                            Zalterix.Object.ColorObject substrateColor = job.FindMeasuredColorForSubstrate(scanIndex, densityFilterType);
                            if (substrateColor == null)
                            {
                                continue;
                            }
                            Zalterix.Object.ColorObject solidColor = job.FindAvgMeasuredColorByTypeAndDotPercent(scanIndex, patch.ColorObject.GetColorType(), 100);
                            if (solidColor != null)
                            {
                                double val = 0;
                                Zalterix.Object.SpotColorToneValueType toneType = patch.IsSpot() ? job.SpotColorToneValue : job.ProcessColorToneValue;
                                if (toneType == Zalterix.Object.SpotColorToneValueType.SCTV_ISO_20654)
                                    val = job.CalcSCTV(substrateColor, solidColor, measuredColor, dotPercent);
                                else //TVI
                                    val = job.CalcTVI(substrateColor, solidColor, measuredColor, dotPercent);

                                Zalterix.Object.ColorObject standardsolidColor = job.FindStandardByColorTypeAndDotPercent(patch.ColorObject.GetColorType(), 100);

                                // read stored TVI
                                if (standardsolidColor != null)
                                {
                                    Zalterix.Object.ColorTVI tvi = standardsolidColor.GetTVI();
                                    if (tvi  != null)
                                    {
                                        double standardTVI = tvi.FindTVIForDotPercent(dotPercent);
                                        double deltaTVI = val - standardTVI;

                                        deltaTVISum += Math.Abs(deltaTVI);
                                        count++;
                                    }
                                }
                            }
                        }
                    }
                }

            }
            if (count > 1)
                deltaTVISum /= count;

            return deltaTVISum;
        }
        /// <summary>
        /// Selection version: tone values are computed per scan, rounded to two decimals and
        /// averaged, then compared with the standard TVI rounded to two decimals. A patch whose
        /// standard solid or TVI curve is missing is skipped before any scan is read. Example: scan
        /// values 14.236 and 15.1 become 14.24 and 15.10 and average 14.67; against a standard of
        /// 16.0 the delta is 1.33.
        /// </summary>
        private double calcDeltaTVIForTints(int[] scanIndexes, double fromDotPercent, double toDotPercent)
        {
            double deltaTVISum = 0.0;
            int count = 0;
            var job = m_job;

            foreach (Zalterix.Object.Patch patch in job.ColorBar.Patches)
            {
                if (patch.PatchType == Zalterix.Object.PatchType.PATCH_TYPE_TINTS)
                {
                    double dotPercent = patch.ColorObject.GetDotPercent();
                    if (dotPercent >= fromDotPercent && dotPercent <= toDotPercent)
                    {
                        var densityFilterType = patch.IsSpot() ? job.SpotDensityFilter : job.DensityFilter;
                        Zalterix.Object.SpotColorToneValueType toneType = patch.IsSpot() ? job.SpotColorToneValue : job.ProcessColorToneValue;

                        Zalterix.Object.ColorTVI standardTVI = null;
                        Zalterix.Object.ColorObject standardsolidColor = job.FindStandardByColorTypeAndDotPercent(patch.ColorObject.GetColorType(), 100);
                        if (standardsolidColor == null)
                        {
                            continue;
                        }
                        standardTVI = standardsolidColor.GetTVI();
                        if (standardTVI == null)
                        {
                            continue;
                        }

                        double allScansTVI = 0;
                        int allScanTVICount = 0;

                        // A scan missing the solid, the tint or the substrate is skipped for this
                        // patch only. Other scans still count.
                        foreach (var scanIndex in scanIndexes)
                        {

                            Zalterix.Object.ColorObject solidColor = job.FindAvgMeasuredColorByTypeAndDotPercent(scanIndex, patch.ColorObject.GetColorType(), 100);
                            if (solidColor == null)
                            {
                                continue;
                            }

                            Zalterix.Object.ColorObject tintColor = job.FindAvgMeasuredColorByTypeAndDotPercent(scanIndex, patch.ColorObject.GetColorType(), dotPercent);
                            if (tintColor == null)
                            {
                                continue;
                            }

                            Zalterix.Object.ColorObject substrateColor = job.FindMeasuredColorForSubstrate(scanIndex, densityFilterType);
                            if (substrateColor == null)
                            {
                                continue;
                            }

                            double val = 0;
                            if (toneType == Zalterix.Object.SpotColorToneValueType.SCTV_ISO_20654)
                                val = job.CalcSCTV(substrateColor, solidColor, tintColor, dotPercent);
                            else //TVI
                                val = job.CalcTVI(substrateColor, solidColor, tintColor, dotPercent);

                            // round
                            allScansTVI += Math.Round(val, 2);
                            allScanTVICount++;
                        }
                        // If no scan produced a value, the sum stays 0 and the patch still counts
                        // below, contributing the absolute standard TVI as its delta.
                        if (allScanTVICount > 1)
                            allScansTVI /= allScanTVICount;

                        double standardAvgScansTVI = Math.Round(standardTVI.FindTVIForDotPercent(dotPercent), 2);
                        double deltaTVI = allScansTVI - standardAvgScansTVI;

                        deltaTVISum += Math.Abs(deltaTVI);
                        count++;
                    }
                }
            }

            if (count > 1)
                deltaTVISum /= count;

            // The band mean is rounded to two decimals.
            return Math.Round(deltaTVISum, 2);
        }

        /// <summary>
        /// Mean delta E over all overprint standards measured in this scan, using the process delta
        /// E formula and LCH factors.
        /// </summary>
        private double calcDeltaEForOverprints(int scanIndex)
        {
            var job = m_job;

            double deltaESum = 0.0;
            int count = 0;

            Zalterix.ColorLibrary.DeltaEFormulaType deltaEFormulaType = job.GetProcessDeltaEFormula();
            double[] lchFactors = job.GetProcessDeltaEFormulaLCHFactors();

            foreach (Zalterix.Object.ColorObject standardColor in job.GetStandards())
            {
                if (standardColor != null && standardColor.IsOverprint)
                {
                    Zalterix.Object.ColorObject measuredColor = job.FindMeasuredColorForStandard(standardColor, scanIndex);
                    if (measuredColor != null)
                    {
                        var measuredLAB = measuredColor.GetLab();
                        var standardLAB = standardColor.GetLab();

                        deltaESum += Zalterix.Object.ColorLib.DeltaE(standardLAB, measuredLAB, deltaEFormulaType, lchFactors);
                        count++;
                    }
                }
            }
            if (count > 1)
                deltaESum /= count;

            return deltaESum;
        }

        /// <summary>
        /// Selection version for overprints. It rounds the Lab values and each delta E to two
        /// decimals, as the solid helpers do.
        /// </summary>
        private double calcDeltaEForOverprints(int[] scanIndexes)
        {
            double deltaESum = 0.0;
            int count = 0;
            var job = m_job;

            Zalterix.ColorLibrary.DeltaEFormulaType deltaEFormulaType = job.GetProcessDeltaEFormula();
            double[] lchFactors = job.GetProcessDeltaEFormulaLCHFactors();

            foreach (Zalterix.Object.ColorObject standardColor in job.GetStandards())
            {
                if (standardColor != null && standardColor.IsOverprint)
                {
                    var standardLAB = standardColor.GetLab();
                    standardLAB[0] = Math.Round(standardLAB[0], 2);
                    standardLAB[1] = Math.Round(standardLAB[1], 2);
                    standardLAB[2] = Math.Round(standardLAB[2], 2);

                    Zalterix.Object.ColorObject measuredColor = job.FindAvgMeasuredColorForStandard(standardColor, scanIndexes);
                    if (measuredColor != null)
                    {
                        var measuredLAB = measuredColor.GetLab();
                        measuredLAB[0] = Math.Round(measuredLAB[0], 2);
                        measuredLAB[1] = Math.Round(measuredLAB[1], 2);
                        measuredLAB[2] = Math.Round(measuredLAB[2], 2);

                        deltaESum += Math.Round(Zalterix.Object.ColorLib.DeltaE(standardLAB, measuredLAB, deltaEFormulaType, lchFactors), 2);
                        count++;
                    }
                }
            }
            if (count > 1)
                deltaESum /= count;

            return deltaESum;
        }

        /// <summary>
        /// Mean absolute difference between measured and standard trap over the overprints of one
        /// scan. Trap needs the substrate, both underlying 100% solids and the overprint, all as
        /// Ref31 data from the same scan. These are passed to ColorLib.CalcTrapPercent with
        /// job.DensityFilter.
        /// </summary>
        private double calcDeltaTrapForOverprints(int scanIndex)
        {
            double deltaTrapSum = 0.0;
            int count = 0;
            var job = m_job;

            // The substrate is looked up once for the scan. If it is missing, no overprint counts
            // and the result is 0.
            Zalterix.Object.ColorObject substrateColor = job.FindMeasuredColorForSubstrate(scanIndex, job.DensityFilter);

            foreach (Zalterix.Object.ColorObject standardColor in job.GetStandards())
            {
                if (standardColor != null && standardColor.IsOverprint)
                {
                    Zalterix.Object.ColorObject measuredColor = job.FindMeasuredColorForStandard(standardColor, scanIndex);
                    if (measuredColor != null)
                    {
                        Zalterix.Object.ColorObject firstColor = null;
                        Zalterix.Object.ColorObject secondColor = null;

                        // Only CM, CY and MY overprints get their two solids, named in that order.
                        // Any other overprint type leaves both null and is skipped by the check
                        // below.
                        if (standardColor.GetColorType() == Zalterix.Object.ColorCMYKPlusN.ColorType.CM)
                        {
                            Zalterix.Object.ColorObject firstColorStd = job.FindStandardByColorTypeAndDotPercent(Zalterix.Object.ColorCMYKPlusN.ColorType.C, 100.0);
                            firstColor = job.FindMeasuredColorForStandard(firstColorStd, scanIndex);

                            Zalterix.Object.ColorObject secondColorStd = job.FindStandardByColorTypeAndDotPercent(Zalterix.Object.ColorCMYKPlusN.ColorType.M, 100.0);
                            secondColor = job.FindMeasuredColorForStandard(secondColorStd, scanIndex);
                        }
                        else if (standardColor.GetColorType() == Zalterix.Object.ColorCMYKPlusN.ColorType.CY)
                        {
                            Zalterix.Object.ColorObject firstColorStd = job.FindStandardByColorTypeAndDotPercent(Zalterix.Object.ColorCMYKPlusN.ColorType.C, 100.0);
                            firstColor = job.FindMeasuredColorForStandard(firstColorStd, scanIndex);

                            Zalterix.Object.ColorObject secondColorStd = job.FindStandardByColorTypeAndDotPercent(Zalterix.Object.ColorCMYKPlusN.ColorType.Y, 100.0);
                            secondColor = job.FindMeasuredColorForStandard(secondColorStd, scanIndex);
                        }
                        else if (standardColor.GetColorType() == Zalterix.Object.ColorCMYKPlusN.ColorType.MY)
                        {
                            Zalterix.Object.ColorObject firstColorStd = job.FindStandardByColorTypeAndDotPercent(Zalterix.Object.ColorCMYKPlusN.ColorType.M, 100.0);
                            firstColor = job.FindMeasuredColorForStandard(firstColorStd, scanIndex);

                            Zalterix.Object.ColorObject secondColorStd = job.FindStandardByColorTypeAndDotPercent(Zalterix.Object.ColorCMYKPlusN.ColorType.Y, 100.0);
                            secondColor = job.FindMeasuredColorForStandard(secondColorStd, scanIndex);
                        }

                        if (substrateColor != null && firstColor != null && secondColor != null)
                        {
                            var val = Zalterix.Object.ColorLib.CalcTrapPercent(substrateColor.GetRef31(), firstColor.GetRef31(), secondColor.GetRef31(), measuredColor.GetRef31(), job.DensityFilter);

                            // calc delta trap
                            double deltaTrap = Math.Abs(val - standardColor.GetTrap());

                            deltaTrapSum += deltaTrap;
                            count++;
                        }
                    }
                }
            }
            if (count > 1)
                deltaTrapSum /= count;

            return deltaTrapSum;
        }

        /// <summary>
        /// Selection version of trap: the substrate, the overprint and both solids are each the
        /// job's average over the scan indexes. Neither the trap nor its difference is rounded.
        /// </summary>
        private double calcDeltaTrapForOverprints(int[] scanIndexes)
        {
            double deltaTrapSum = 0.0;
            int count = 0;
            var job = m_job;

            foreach (Zalterix.Object.ColorObject standardColor in job.GetStandards())
            {
                if (standardColor != null && standardColor.IsOverprint)
                {
                    Zalterix.Object.ColorObject firstColorStd = null;
                    Zalterix.Object.ColorObject secondColorStd = null;
                    Zalterix.Object.ColorObject firstColor = null;
                    Zalterix.Object.ColorObject secondColor = null;

                    if (standardColor.GetColorType() == Zalterix.Object.ColorCMYKPlusN.ColorType.CM)
                    {
                        firstColorStd = job.FindStandardByColorTypeAndDotPercent(Zalterix.Object.ColorCMYKPlusN.ColorType.C, 100.0);
                        secondColorStd = job.FindStandardByColorTypeAndDotPercent(Zalterix.Object.ColorCMYKPlusN.ColorType.M, 100.0);
                    }
                    else if (standardColor.GetColorType() == Zalterix.Object.ColorCMYKPlusN.ColorType.CY)
                    {
                        firstColorStd = job.FindStandardByColorTypeAndDotPercent(Zalterix.Object.ColorCMYKPlusN.ColorType.C, 100.0);
                        secondColorStd = job.FindStandardByColorTypeAndDotPercent(Zalterix.Object.ColorCMYKPlusN.ColorType.Y, 100.0);
                    }
                    else if (standardColor.GetColorType() == Zalterix.Object.ColorCMYKPlusN.ColorType.MY)
                    {
                        firstColorStd = job.FindStandardByColorTypeAndDotPercent(Zalterix.Object.ColorCMYKPlusN.ColorType.M, 100.0);
                        secondColorStd = job.FindStandardByColorTypeAndDotPercent(Zalterix.Object.ColorCMYKPlusN.ColorType.Y, 100.0);
                    }

                    // The averaged substrate is fetched inside the loop, once for each overprint
                    // standard.
                    Zalterix.Object.ColorObject substrateColor = job.FindAvgMeasuredColorForSubstrate(scanIndexes, job.DensityFilter);
                    Zalterix.Object.ColorObject measuredColor = job.FindAvgMeasuredColorForStandard(standardColor, scanIndexes);
                    // For overprint types other than CM, CY and MY, both solid standards are still
                    // null at this point.
                    firstColor = job.FindAvgMeasuredColorForStandard(firstColorStd, scanIndexes);
                    secondColor = job.FindAvgMeasuredColorForStandard(secondColorStd, scanIndexes);

                    if (substrateColor != null && firstColor != null && secondColor != null && measuredColor != null)
                    {
                        var val = Zalterix.Object.ColorLib.CalcTrapPercent(substrateColor.GetRef31(), firstColor.GetRef31(), secondColor.GetRef31(), measuredColor.GetRef31(), job.DensityFilter);

                        // calc delta trap
                        double deltaTrap = Math.Abs(val - standardColor.GetTrap());

                        deltaTrapSum += deltaTrap;
                        count++;
                    }
                }
            }
            if (count > 1)
                deltaTrapSum /= count;

            return deltaTrapSum;
        }

        /// <summary>
        /// Delta E of one gray balance level in one scan, using the job's G7 delta E formula and
        /// LCH factors. The dot percent only checks that the color bar has a patch of this type and
        /// percent. The comparison uses the single standard found by color type, so count is at
        /// most 1 and the result is that delta E or 0.
        /// </summary>
        private double calcDeltaEForGrayBalanceDP(int scanIndex, Zalterix.Object.ColorCMYKPlusN.ColorType ct, double dotPercent)
        {
            var job = m_job;

            double deltaESum = 0.0;
            int count = 0;

            Zalterix.ColorLibrary.DeltaEFormulaType deltaEFormulaType = job.GetG7DeltaEFormula();
            double[] lchFactors = job.GetG7DeltaEFormulaLCHFactors();

            int[] grayPatches = job.ColorBar.FindPatchIndexesByColorTypeAndDotPercent(ct, dotPercent);
            if (grayPatches.Length > 0)
            {
                Zalterix.Object.ColorObject standardColor = job.FindStandardByColorType(ct);
                if (standardColor != null)
                {
                    Zalterix.Object.ColorObject measuredColor = job.FindMeasuredColorForStandard(standardColor, scanIndex);
                    if (measuredColor != null)
                    {
                        var measuredLAB = measuredColor.GetLab();
                        var standardLAB = standardColor.GetLab();

                        deltaESum += Zalterix.Object.ColorLib.DeltaE(standardLAB, measuredLAB, deltaEFormulaType, lchFactors);
                        count++;
                    }
                }
            }
            if (count > 1)
                deltaESum /= count;

            return deltaESum;
        }

        /// <summary>
        /// Selection version of the gray balance delta E. It rounds both Lab triples and the delta
        /// E to two decimals.
        /// </summary>
        private double calcDeltaEForGrayBalanceDP(int[] scanIndexes, Zalterix.Object.ColorCMYKPlusN.ColorType colorType, double dotPercent)
        {
            var job = m_job;

            double deltaESum = 0.0;
            int count = 0;

            Zalterix.ColorLibrary.DeltaEFormulaType deltaEFormulaType = job.GetG7DeltaEFormula();
            double[] lchFactors = job.GetG7DeltaEFormulaLCHFactors();

            int[] grayPatches = job.ColorBar.FindPatchIndexesByColorTypeAndDotPercent(colorType, dotPercent);
            if (grayPatches.Length > 0)
            {
                Zalterix.Object.ColorObject standardColor = job.FindStandardByColorType(colorType);
                if (standardColor != null)
                {
                    var standardLAB = standardColor.GetLab();
                    standardLAB[0] = Math.Round(standardLAB[0], 2);
                    standardLAB[1] = Math.Round(standardLAB[1], 2);
                    standardLAB[2] = Math.Round(standardLAB[2], 2);

                    Zalterix.Object.ColorObject measuredColor = job.FindAvgMeasuredColorForStandard(standardColor, scanIndexes);
                    if (measuredColor != null)
                    {
                        var measuredLAB = measuredColor.GetLab();
                        measuredLAB[0] = Math.Round(measuredLAB[0], 2);
                        measuredLAB[1] = Math.Round(measuredLAB[1], 2);
                        measuredLAB[2] = Math.Round(measuredLAB[2], 2);

                        deltaESum += Math.Round(Zalterix.Object.ColorLib.DeltaE(standardLAB, measuredLAB, deltaEFormulaType, lchFactors), 2);
                        count++;
                    }
                }
            }
            if (count > 1)
                deltaESum /= count;

            return deltaESum;
        }

        /// <summary>
        /// Delta E between the substrate standard and the scan's substrate measurement, read with
        /// job.DensityFilter and compared with the process delta E formula. At most one value
        /// exists, so the divide guard never fires. A missing standard or measurement yields 0.
        /// </summary>
        private double calcDeltaEForSubstrate(int scanIndex)
        {
            var job = m_job;

            double deltaESum = 0.0;
            int count = 0;

            Zalterix.Object.ColorObject substrateColor = job.FindStandardForSubstrate();
            if (substrateColor != null)
            {
                Zalterix.Object.ColorObject measuredColor = job.FindMeasuredColorForSubstrate(scanIndex, job.DensityFilter);
                if (measuredColor != null)
                {
                    var measuredLAB = measuredColor.GetLab();
                    var standardLAB = substrateColor.GetLab();

                    deltaESum += Zalterix.Object.ColorLib.DeltaE(standardLAB, measuredLAB, job.GetProcessDeltaEFormula(), job.GetProcessDeltaEFormulaLCHFactors());
                    count++;
                }
            }
            if (count > 1)
                deltaESum /= count;

            return deltaESum;
        }

        /// <summary>
        /// Selection version for the substrate: the measurement is averaged over the scans, and the
        /// Lab values and the delta E are rounded to two decimals.
        /// </summary>
        private double calcDeltaEForSubstrate(int[] scanIndexes)
        {
            double deltaESum = 0.0;
            int count = 0;
            var job = m_job;

            var deltaEFormula = job.GetProcessDeltaEFormula();
            var deltaEFormularLhcFactors = job.GetProcessDeltaEFormulaLCHFactors();

            Zalterix.Object.ColorObject substrateColor = job.FindStandardForSubstrate();
            if (substrateColor != null)
            {
                var standardLAB = substrateColor.GetLab();
                standardLAB[0] = Math.Round(standardLAB[0], 2);
                standardLAB[1] = Math.Round(standardLAB[1], 2);
                standardLAB[2] = Math.Round(standardLAB[2], 2);

                Zalterix.Object.ColorObject measuredColor = job.FindAvgMeasuredColorForSubstrate(scanIndexes, job.DensityFilter);
                if (measuredColor != null)
                {
                    var measuredLAB = measuredColor.GetLab();
                    measuredLAB[0] = Math.Round(measuredLAB[0], 2);
                    measuredLAB[1] = Math.Round(measuredLAB[1], 2);
                    measuredLAB[2] = Math.Round(measuredLAB[2], 2);

                    deltaESum += Math.Round(Zalterix.Object.ColorLib.DeltaE(standardLAB, measuredLAB, deltaEFormula, deltaEFormularLhcFactors), 2);
                    count++;
                }
            }
            if (count > 1)
                deltaESum /= count;

            return deltaESum;
        }

        /// <summary>
        /// Weighted chroma and lightness deltas over every gray balance standard measured in one
        /// scan, returned as averages and maxima. Each delta is scaled by a factor based on the
        /// standard's cyan percentage. The factor is 1 up to 50% cyan and falls linearly to 0.25 at
        /// 100%; at 75% cyan it is 1 - 0.5 × 0.75 = 0.625. Standards without a CMYKPlusN value are
        /// skipped.
        /// </summary>
        private void calcCMYWeightedDeltasForG7(int scanIndex, out double avg_wdCh, out double avg_wdL, out double max_wdCh, out double max_wdL)
        {
            var job = m_job;

            avg_wdCh = 0.0;
            avg_wdL = 0.0;
            max_wdCh = 0.0;
            max_wdL = 0.0;

            int count = 0;

            foreach (Zalterix.Object.ColorObject standardColor in job.GetStandards())
            {
                if (standardColor != null && standardColor.IsGrayBalance)
                {
                    Zalterix.Object.ColorObject measuredColor = job.FindMeasuredColorForStandard(standardColor, scanIndex);
                    if (measuredColor != null)
                    {
                        Zalterix.Object.ColorValue cmyk = standardColor.GetColorValueByType(Zalterix.Object.ColorValueType.CMYKPlusN);
                        if (cmyk != null)
                        {
                            double cyan = cmyk.ColorCMYKPlusN.Cyan;
                            var measuredLabCh = measuredColor.GetLabch();
                            var standardLabCh = standardColor.GetLabch();

                            // The chroma delta is the Euclidean distance over components 1 and 2
                            // of the two GetLabch arrays. The lightness delta below is the
                            // absolute difference of component 0, since the square root of a
                            // square gives the magnitude.
                            double deltaCh = Math.Sqrt((measuredLabCh[1] - standardLabCh[1]) * (measuredLabCh[1] - standardLabCh[1]) + (measuredLabCh[2] - standardLabCh[2]) * (measuredLabCh[2] - standardLabCh[2]));
                            double wdCh = deltaCh * (1.0 - Math.Max(0, ((cyan - 50.0) / 50.0) * 0.75));

                            avg_wdCh += wdCh;
                            max_wdCh = Math.Max(max_wdCh, wdCh);

                            double deltaL = Math.Sqrt((measuredLabCh[0] - standardLabCh[0]) * (measuredLabCh[0] - standardLabCh[0]));
                            double wdL = deltaL * (1.0 - Math.Max(0, ((cyan - 50.0) / 50.0) * 0.75));

                            avg_wdL += wdL;
                            max_wdL = Math.Max(max_wdL, wdL);

                            count++;
                        }
                    }
                }
            }
            // Only the averages are divided. The maxima stay the largest single weighted delta in
            // the scan.
            if (count > 1)
            {
                avg_wdCh /= count;
                avg_wdL /= count;
            }
        }

        /// <summary>
        /// Selection version: each scan is evaluated on its own, with two-decimal Lab rounding. The
        /// per-scan averages and maxima are then averaged over the scans, so the returned maximum
        /// is the mean of the per-scan maxima: maxima 2.0 and 3.0 give 2.5. Every index counts
        /// toward the divisor, including scans where no standard was measured, which add 0.
        /// </summary>
        private void calcCMYWeightedDeltasForG7(int[] scanIndexes, out double avg_wdCh, out double avg_wdL, out double max_wdCh, out double max_wdL)
        {
            var job = m_job;

            avg_wdCh = 0.0;
            avg_wdL = 0.0;
            max_wdCh = 0.0;
            max_wdL = 0.0;

            int count = 0;

            foreach (var scanIndex in scanIndexes)
            {
                double _avg_wdCh = 0.0;
                double _max_wdCh = 0.0;
                double _avg_wdL = 0.0;
                double _max_wdL = 0.0;
                double _scansCnt = 0;

                foreach (Zalterix.Object.ColorObject standardColor in job.GetStandards())
                {
                    if (standardColor != null && standardColor.IsGrayBalance)
                    {
                        Zalterix.Object.ColorObject measuredColor = job.FindMeasuredColorForStandard(standardColor, scanIndex);
                        if (measuredColor != null)
                        {
                            Zalterix.Object.ColorValue cmyk = standardColor.GetColorValueByType(Zalterix.Object.ColorValueType.CMYKPlusN);
                            if (cmyk != null)
                            {
                                double cyan = cmyk.ColorCMYKPlusN.Cyan;

                                // Unlike the single-scan version, this reads GetLab rounded to two
                                // decimals and takes the chroma delta over its components 1 and 2.
                                var measuredLab = measuredColor.GetLab();
                                measuredLab[0] = Math.Round(measuredLab[0], 2);
                                measuredLab[1] = Math.Round(measuredLab[1], 2);
                                measuredLab[2] = Math.Round(measuredLab[2], 2);

                                var standardLab = standardColor.GetLab();
                                standardLab[0] = Math.Round(standardLab[0], 2);
                                standardLab[1] = Math.Round(standardLab[1], 2);
                                standardLab[2] = Math.Round(standardLab[2], 2);

                                double deltaCh = Math.Sqrt((measuredLab[1] - standardLab[1]) * (measuredLab[1] - standardLab[1]) + (measuredLab[2] - standardLab[2]) * (measuredLab[2] - standardLab[2]));
                                double wdCh = deltaCh * (1.0 - Math.Max(0, ((cyan - 50.0) / 50.0) * 0.75));

                                _avg_wdCh += wdCh;
                                _max_wdCh = Math.Max(_max_wdCh, wdCh);

                                double deltaL = Math.Sqrt((measuredLab[0] - standardLab[0]) * (measuredLab[0] - standardLab[0]));
                                double wdL = deltaL * (1.0 - Math.Max(0, ((cyan - 50.0) / 50.0) * 0.75));

                                _avg_wdL += wdL;
                                _max_wdL = Math.Max(_max_wdL, wdL);

                                _scansCnt++;
                            }
                        }
                    }
                }
                // Within a scan, the sums are divided whenever at least one standard matched, so a
                // single match is its own average.
                if (_scansCnt > 0.0)
                {
                    _avg_wdCh /= _scansCnt;
                    _avg_wdL /= _scansCnt;
                }

                avg_wdCh += _avg_wdCh;
                max_wdCh += _max_wdCh;
                avg_wdL += _avg_wdL;
                max_wdL += _max_wdL;

                count++;
            }

            if (count > 1)
            {
                avg_wdCh /= count;
                max_wdCh /= count;
                avg_wdL /= count;
                max_wdL /= count;
            }
        }

        /// <summary>
        /// Weighted lightness deltas of the K tints at exactly 25, 50 and 75 percent in one scan.
        /// The factor uses the dot percent the way the CMY helper uses cyan: 1 for 25 and 50, and
        /// 0.625 for 75. Measurements are looked up by color type and dot percent, so repeated K
        /// patches at the same percent each count.
        /// </summary>
        private void calcKWeightedDeltasForG7(int scanIndex, out double avg_wdL, out double max_wdL)
        {
            var job = m_job;

            avg_wdL = 0.0;
            max_wdL = 0.0;

            int count = 0;

            foreach (Zalterix.Object.Patch patch in job.ColorBar.Patches)
            {
                if (patch.PatchType == Zalterix.Object.PatchType.PATCH_TYPE_TINTS)
                {
                    if (patch.ColorObject.GetColorType() == Zalterix.Object.ColorCMYKPlusN.ColorType.K)
                    {
                        double dotPercent = patch.ColorObject.GetDotPercent();
                        // The exact equality test means a K tint at 74.9 percent, for instance, is
                        // not included.
                        if (dotPercent == 25.0 || dotPercent == 50.0 || dotPercent == 75.0)
                        {
                            Zalterix.Object.ColorObject measuredColor = job.FindAvgMeasuredColorByTypeAndDotPercent(scanIndex, patch.ColorObject.GetColorType(), dotPercent);
                            Zalterix.Object.ColorObject standardColor = job.FindStandardByColorTypeAndDotPercent(Zalterix.Object.ColorCMYKPlusN.ColorType.K, dotPercent);
                            if (measuredColor != null && standardColor != null)
                            {
                                var measuredLAB = measuredColor.GetLab();
                                var standardLAB = standardColor.GetLab();

                                double deltaL = Math.Sqrt((measuredLAB[0] - standardLAB[0]) * (measuredLAB[0] - standardLAB[0]));

                                double wdL = deltaL * (1.0 - Math.Max(0, ((dotPercent - 50.0) / 50.0) * 0.75));

                                avg_wdL += wdL;
                                max_wdL = Math.Max(max_wdL, wdL);

                                count++;
                            }
                        }
                    }
                }
            }
            if (count > 1)
            {
                avg_wdL /= count;
            }
        }

        /// <summary>
        /// Selection version for K. For each scan it reads each qualifying patch's own measurement
        /// by patch position and the job's color specification, rounds Lab to two decimals, and
        /// averages. The per-scan averages and maxima are then averaged over all indexes, as in the
        /// CMY version.
        /// </summary>
        private void calcKWeightedDeltasForG7(int[] scanIndexes, out double avg_wdL, out double max_wdL)
        {
            var job = m_job;

            avg_wdL = 0.0;
            max_wdL = 0.0;

            int count = 0;

            var colorSpec = job.GetColorSpecification();

            foreach (var scanIndex in scanIndexes)
            {
                double _avg_wdL = 0, _max_wdL = 0;
                double _scansCnt = 0;
                // patchIndex counts every patch in the color bar, not only K tints, so it stays
                // equal to the patch's position for FindMeasuredColorForPatch.
                int patchIndex = 0;

                foreach (Zalterix.Object.Patch patch in job.ColorBar.Patches)
                {
                    if (patch.PatchType == Zalterix.Object.PatchType.PATCH_TYPE_TINTS)
                    {
                        if (patch.ColorObject.GetColorType() == Zalterix.Object.ColorCMYKPlusN.ColorType.K)
                        {
                            double dotPercent = patch.ColorObject.GetDotPercent();
                            if (dotPercent == 25.0 || dotPercent == 50.0 || dotPercent == 75.0)
                            {
                                Zalterix.Object.ColorObject standardColor = job.FindStandardByColorTypeAndDotPercent(Zalterix.Object.ColorCMYKPlusN.ColorType.K, dotPercent);
                                if (standardColor != null)
                                {
                                    Zalterix.Object.ColorObject measuredColor = job.FindMeasuredColorForPatch(scanIndex, patchIndex, colorSpec);
                                    if (measuredColor != null)
                                    {
                                        var measuredLAB = measuredColor.GetLab();
                                        measuredLAB[0] = Math.Round(measuredLAB[0], 2);
                                        measuredLAB[1] = Math.Round(measuredLAB[1], 2);
                                        measuredLAB[2] = Math.Round(measuredLAB[2], 2);

                                        var standardLAB = standardColor.GetLab();
                                        standardLAB[0] = Math.Round(standardLAB[0], 2);
                                        standardLAB[1] = Math.Round(standardLAB[1], 2);
                                        standardLAB[2] = Math.Round(standardLAB[2], 2);

                                        double deltaL = Math.Sqrt((measuredLAB[0] - standardLAB[0]) * (measuredLAB[0] - standardLAB[0]));

                                        double wdL = deltaL * (1.0 - Math.Max(0, ((dotPercent - 50.0) / 50.0) * 0.75));

                                        _avg_wdL += wdL;
                                        _max_wdL = Math.Max(_max_wdL, wdL);

                                        _scansCnt++;
                                    }
                                }
                            }
                        }
                    }
                    // Incremented for every patch, including those skipped above, so the index
                    // stays aligned with the color bar.
                    patchIndex++;
                }

                if (_scansCnt > 0.0)
                {
                    _avg_wdL /= _scansCnt;
                }

                avg_wdL += _avg_wdL;
                max_wdL += _max_wdL;

                count++;
            }

            if (count > 1)
            {
                avg_wdL /= count;

                max_wdL /= count;
            }
        }
    }
}
