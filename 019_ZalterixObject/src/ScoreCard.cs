/*
 * Describes one scoring rule: a patch type and a metric type, stored as Int32 values of their
 * enums, plus two anchor pairs that tie a best metric value to a best score and a worst metric
 * value to a worst score. By default solids are measured by delta E, with metric 0 scoring 100 and
 * metric 10 scoring 0.
 */
using System;
using Zalterix.ProductRegistration.Data;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class ScoreCard : Base
    {
        [DataMember]
        public Int32 PatchType { get; set; }
        [DataMember]
        public Int32 MetricType { get; set; }
        [DataMember]
        public Double BestMetricValue { get; set; }
        [DataMember]
        public Double WorstMetricValue { get; set; }
        [DataMember]
        public Double BestScoreValue { get; set; }
        [DataMember]
        public Double WorstScoreValue { get; set; }

        public ScoreCard()
        {
            Id = -1;
            this.PatchType = (Int32)Zalterix.Object.PatchType.PATCH_TYPE_SOLIDS;
            this.MetricType = (Int32)Zalterix.Object.MetricType.METRIC_DE;
            this.BestMetricValue = 0;
            this.WorstMetricValue = 10;
            this.BestScoreValue = 100;
            this.WorstScoreValue = 0;
        }

        /// <summary>
        /// Unlike the default constructor it does not set Id to -1 first; Id comes only from the
        /// base-class copy.
        /// </summary>
        public ScoreCard(ScoreCard inCopy)
        {
            this.copy(inCopy);
            this.PatchType = inCopy.PatchType;
            this.MetricType = inCopy.MetricType;
            this.BestMetricValue = inCopy.BestMetricValue;
            this.WorstMetricValue = inCopy.WorstMetricValue;
            this.BestScoreValue = inCopy.BestScoreValue;
            this.WorstScoreValue = inCopy.WorstScoreValue;
        }
    }
}
