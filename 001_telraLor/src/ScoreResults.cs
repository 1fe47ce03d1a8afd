using Zalterix.Object;

namespace telraLor
{
    /// <summary>
    /// One scored metric of a score card: the metric and patch it rates, the averaged value that
    /// gave the score, the pooled measured value, the score, its weight in percent and the
    /// weighted score that adds into the total.
    /// </summary>
    public class ScoreResults
    {
        public PatchType patchType;
        public MetricType metricType;
        public double value;
        public double measValue;
        public double score;
        public double weight;
        public double weightedScore;
    }
}
