using Zalterix.ColorLibrary;

namespace Zalterix.Object
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Object of JOB_SPOT_REFERENCE.
    /// </summary>
    [DataContract]
    public class JobSpotReference
    {
        /// <summary>
        /// Account GUID.
        /// </summary>
        [DataMember]
        public string AccountGuid { get; set; }

        /// <summary>
        /// Job spot reference ID.
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Account ID.
        /// </summary>
        [DataMember]
        public int AccountId { get; set; }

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
        /// Job ID.
        /// </summary>
        [DataMember]
        public int JobId { get; set; }

        /// <summary>
        /// Job name.
        /// </summary>
        [DataMember]
        public string JobName { get; set; }

        /// <summary>
        /// Group list.
        /// </summary>
        [DataMember]
        public string GroupList { get; set; }

        /// <summary>
        /// Job UTC created date.
        /// </summary>
        [DataMember]
        public DateTime? JobUtcCreateDate { get; set; }

        /// <summary>
        /// Job UTC client last modified date.
        /// </summary>
        [DataMember]
        public DateTime? JobUtcClientLastModified { get; set; }

        /// <summary>
        /// User name.
        /// </summary>
        [DataMember]
        public string UserName { get; set; }

        /// <summary>
        /// Standard index value.
        /// </summary>
        [DataMember]
        public int StandardIndex { get; set; }

        /// <summary>
        /// Color object ID.
        /// </summary>
        [DataMember]
        public int? ColorObjectId { get; set; }

        /// <summary>
        /// Color object original ID.
        /// </summary>
        [DataMember]
        public int? ColorObjectOrigId { get; set; }

        /// <summary>
        /// Color name.
        /// </summary>
        [DataMember]
        public string ColorName { get; set; }

        /// <summary>
        /// Measurement condition type.
        /// </summary>
        [DataMember]
        public MeasurementConditionType MeasurementCondition { get; set; }

        /// <summary>
        /// Illuminant type.
        /// </summary>
        [DataMember]
        public IlluminantType Illuminant { get; set; }

        /// <summary>
        /// Observer type.
        /// </summary>
        [DataMember]
        public ObserverType Observer { get; set; }

        /// <summary>
        /// Density filter.
        /// </summary>
        [DataMember]
        public FilterType? DensityFilter { get; set; }

        /// <summary>
        /// Delta E formula.
        /// </summary>
        [DataMember]
        public DeltaEFormulaType DeltaEFormula { get; set; }

        /// <summary>
        /// Delta E: L factor.
        /// </summary>
        [DataMember]
        public double? DeltaE_LFactor { get; set; }

        /// <summary>
        /// Delta E: C factor.
        /// </summary>
        [DataMember]
        public double? DeltaE_CFactor { get; set; }

        /// <summary>
        /// Delta E: H factor.
        /// </summary>
        [DataMember]
        public double? DeltaE_HFactor { get; set; }

        /// <summary>
        /// L value.
        /// </summary>
        [DataMember]
        public double? L { get; set; }

        /// <summary>
        /// a value.
        /// </summary>
        [DataMember]
        public double? a { get; set; }

        /// <summary>
        /// b value.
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
        /// Density value.
        /// </summary>
        [DataMember]
        public double? Density { get; set; }

        /// <summary>
        /// Max delta E value.
        /// </summary>
        [DataMember]
        public double? MaxDeltaE { get; set; }

        /// <summary>
        /// Max delta D value.
        /// </summary>
        [DataMember]
        public double? MaxDeltaD { get; set; }

        /// <summary>
        /// Average delta E value for job.
        /// </summary>
        [DataMember]
        public double? AvgDeltaEForJob { get; set; }

        /// <summary>
        /// Max delta E value for job.
        /// </summary>
        [DataMember]
        public double? MaxDeltaEForJob { get; set; }
    }
}
