using System;
using Zalterix.ColorLibrary;
using PelvaNix;

namespace Zalterix.Object
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Object of JOB_PATCH_REF.
    /// </summary>
    [DataContract]
    public class JobPatchRef
    {
        /// <summary>
        /// Account GUID.
        /// </summary>
        [DataMember]
        public string AccountGuid { get; set; }

        /// <summary>
        /// Job patch reference ID.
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
        /// Color bar ID.
        /// </summary>
        [DataMember]
        public int ColorBarId { get; set; }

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
        /// Group list.
        /// </summary>
        [DataMember]
        public string GroupList { get; set; }

        /// <summary>
        /// Color type.
        /// </summary>
        [DataMember]
        public string ColorType { get; set; }

        /// <summary>
        /// Color Bar Name.
        /// </summary>
        [DataMember]
        public string ColorBarName { get; set; }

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
        /// Density filter process.
        /// </summary>
        [DataMember]
        public FilterType? DensityFilterProcess { get; set; }

        /// <summary>
        /// Density filter spot.
        /// </summary>
        [DataMember]
        public FilterType? DensityFilterSpot { get; set; }

        /// <summary>
        /// Density filter.
        /// </summary>
        [DataMember]
        public FilterType? DensityFilter { get; set; }

        /// <summary>
        /// Spot color tone value.
        /// </summary>
        [DataMember]
        public SpotColorToneValueType? SpotColorToneValue { get; set; }

        /// <summary>
        /// Delta E formula.
        /// </summary>
        [DataMember]
        public DeltaEFormulaType DeltaEFormula { get; set; }

        /// <summary>
        /// Tolerance type.
        /// </summary>
        [DataMember]
        public ToleranceType ToleranceType { get; set; }

        /// <summary>
        /// Patch type.
        /// </summary>
        [DataMember]
        public string PatchType { get; set; }

        /// <summary>
        /// Patch type detail.
        /// </summary>
        [DataMember]
        public string PatchTypeDetail { get; set; }

        /// <summary>
        /// Color name.
        /// </summary>
        [DataMember]
        public string ColorName { get; set; }

        /// <summary>
        /// Diaply color name.
        /// </summary>
        [DataMember]
        public string DisplayColorName { get; set; }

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
        /// TVI value.
        /// </summary>
        [DataMember]
        public double? TVI { get; set; }

        /// <summary>
        /// Max delta TVI value.
        /// </summary>
        [DataMember]
        public double? MaxDeltaTVI { get; set; }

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
        /// Max trap value.
        /// </summary>
        [DataMember]
        public double? MaxTrap { get; set; }

        /// <summary>
        /// Min trap value.
        /// </summary>
        [DataMember]
        public double? MinTrap { get; set; }

        /// <summary>
        /// Tvi curve name.
        /// </summary>
        [DataMember]
        public string TviCurveName { get; set; }

        /// <summary>
        /// Enable color drive value.
        /// </summary>
        [DataMember]
        public bool? EnableColorDrive { get; set; }

        /// <summary>
        /// User name.
        /// </summary>
        [DataMember]
        public string UserName { get; set; }

        /// <summary>
        /// Job score value.
        /// </summary>
        [DataMember]
        public double? JobScore { get; set; }

        /// <summary>
        /// Minimum passing score value.
        /// </summary>
        [DataMember]
        public double? MinimumPassingScore { get; set; }

        /// <summary>
        /// SCCA value.
        /// </summary>
        [DataMember]
        public bool? SCCA { get; set; }

        /// <summary>
        /// Job type.
        /// </summary>
        [DataMember]
        public string JobType { get; set; }

        /// <summary>
        /// Max mea ref delta E value.
        /// </summary>
        [DataMember]
        public double? MaxMeaRefDeltaE { get; set; }

        /// <summary>
        /// Ave delta E value.
        /// </summary>
        [DataMember]
        public double? AveDeltaE { get; set; }

        /// <summary>
        /// Max mea delta E value.
        /// </summary>
        [DataMember]
        public double? MaxMeaDeltaE { get; set; }

        /// <summary>
        /// Max mea delta E color name.
        /// </summary>
        [DataMember]
        public string MaxMeaDeltaEColorName { get; set; }

        /// <summary>
        /// Max mea delta E RGB.
        /// </summary>
        [DataMember]
        public string MaxMeaDeltaERGB { get; set; }

        /// <summary>
        /// Is pantone live value.
        /// </summary>
        [DataMember]
        public bool IsPantoneLive { get; set; }

        /// <summary>
        /// Color Object ID.
        /// </summary>
        [DataMember]
        public int? ColorObjectId { get; set; }

        /// <summary>
        /// Color object original ID.
        /// </summary>
        [DataMember]
        public int? ColorObjectOrigId { get; set; }

    }
}
