namespace Zalterix.Object
{
    /// <summary>
    /// Job file sort
    /// </summary>
    public enum JobFilesSortFitler
    {
        /// <summary>
        /// No Filter
        /// </summary>
        None,
        /// <summary>
        /// Job Name Ascending
        /// </summary>
        JobNameAsc,
        /// <summary>
        /// Job Name Descending
        /// </summary>
        JobNameDesc,
        /// <summary>
        /// Device Name Ascending
        /// </summary>
        DeviceAsc,
        /// <summary>
        /// Device Name Descending
        /// </summary>
        DeviceDesc,
        /// <summary>
        /// Color Count Ascending
        /// </summary>
        ColorsAsc,
        /// <summary>
        /// Color Count Descending
        /// </summary>
        ColorsDesc,
        /// <summary>
        /// Scan count Ascending
        /// </summary>
        ScansAsc,
        /// <summary>
        /// Scan count Descending
        /// </summary>
        ScansDesc,
        /// <summary>
        /// Last Modified Ascending
        /// </summary>
        LastModifiedAsc,
        /// <summary>
        /// Last Modified Descending
        /// </summary>
        LastModifiedDesc
    };


}
