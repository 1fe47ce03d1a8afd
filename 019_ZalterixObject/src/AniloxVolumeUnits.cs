namespace Zalterix.Object
{
    /// <summary>
    /// The units of anilox volume to display
    /// </summary>
    public enum AniloxVolumeUnits
    {
        /// <summary>
        /// The volume in units of billion cubic microns per square inch.
        /// </summary>
        Bcm = 1,
        /// <summary>
        /// The volume in units of milliliters per square meter.
        /// </summary>
        Cm3M2 = 2
    }
}
