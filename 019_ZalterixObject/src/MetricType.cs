namespace Zalterix.Object
{
    /// <summary>
    /// The tolerance type.
    /// </summary>
    public enum MetricType
    {
        /// <summary>
        /// The delta-E metric.
        /// </summary>
        METRIC_DE = 1,
        /// <summary>
        /// The Delta-D metric.
        /// </summary>
        METRIC_DD,
        /// <summary>
        /// The Delta-TVI (25% tint) metric.
        /// </summary>
        METRIC_DTVI25,
        /// <summary>
        /// The Delta-TVI (50% tint) metric.
        /// </summary>
        METRIC_DTVI50,
        /// <summary>
        /// The Delta-TVI (75% tint) metric.
        /// </summary>
        METRIC_DTVI75,
        /// <summary>
        /// The Delta-Trap metric.
        /// </summary>
        METRIC_DTRAP,
        /// <summary>
        /// The Mid-Tone spread metric.
        /// </summary>
        METRIC_MTS,
        /// <summary>
        /// The average chroma and hue metric.
        /// </summary>
        METRIC_AVG_CMY_DCH,
        /// <summary>
        /// The max chroma and hue metric.
        /// </summary>
        METRIC_MAX_CMY_DCH,
        /// <summary>
        /// The average delta-L metric.
        /// </summary>
        METRIC_AVG_CMY_DL,
        /// <summary>
        /// The max delta-L metric.
        /// </summary>
        METRIC_MAX_CMY_DL,
        /// <summary>
        /// The average delta-L metric for K patches.
        /// </summary>
        METRIC_AVG_K_DL,
        /// <summary>
        /// The max delta-L metric for K patches.
        /// </summary>
        METRIC_MAX_K_DL,
        /// <summary>
        /// The grey balance delta-E 25% metric.
        /// </summary>
        METRIC_GB_DE_25CMY,
        /// <summary>
        /// The grey balance delta-E 50% metric.
        /// </summary>
        METRIC_GB_DE_50CMY,
        /// <summary>
        /// The grey balance delta-E 75% metric.
        /// </summary>
        METRIC_GB_DE_75CMY,
        /// <summary>
        /// The grey balance delta-E 100% metric.
        /// </summary>
        METRIC_GB_DE_100CMY,
        /// <summary>
        /// The Process CMYK delta-E metric.
        /// </summary>
        METRIC_PROCESS_DE,
        /// <summary>
        /// The Process CMYK delta-D metric.
        /// </summary>
        METRIC_PROCESS_DD,
        /// <summary>
        /// The Spot Color delta-E metric.
        /// </summary>
        METRIC_SPOT_DE,
        /// <summary>
        /// The Spot Color delta-D metric.
        /// </summary>
        METRIC_SPOT_DD,
        /// <summary>
        /// The total ink metric; score cards of this metric get no weight.
        /// </summary>
        Metric_Total_Ink
    }
}
