namespace Zalterix.Object
{
    /// <summary>
    /// Type of data to be recorded for analytics.
    /// </summary>
	public enum WebAnalyticsQueryType
	{
        /// <summary>
        /// Job data.
        /// </summary>
		Job = 0,
        /// <summary>
        /// Color data.
        /// </summary>
		Colors = 1,
        /// <summary>
        /// Job matching data.
        /// </summary>
		MatchJobs = 2,
        /// <summary>
        /// CGATS file sample data (unapproved)
        /// </summary>
		Samples = 3
	}
}
