namespace Zalterix.Object
{
    /// <summary>
    /// Specific spot color job type
    /// </summary>
    public enum JobSpotType
    {
        /// <summary>
        /// Non Spot Jobs Only
        /// </summary>
        NonSpot,
        /// <summary>
        /// Spot Jobs Only
        /// </summary>
        Spot,
        /// <summary>
        /// All Types
        /// </summary>
        SpotAndNonSpot
    };
}
