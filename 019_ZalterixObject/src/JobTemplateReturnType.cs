namespace Zalterix.Object
{
    /// <summary>
    /// The JobBatchParams.JobTemplateReturnType a job list is loaded with.
    /// </summary>
    public static class JobTemplateReturnType
    {
        /// <summary>The job list of the spec and match windows: jobs and templates.</summary>
        public const int BatchJobSummary = (int)JobTemplateType.JobsAndTemplates;
        /// <summary>The job list of the reports: jobs only.</summary>
        public const int BatchJobReport = (int)JobTemplateType.JobsOnly;
    }

    /// <summary>
    /// The JobBatchParams.JobReturnType a job list is loaded with.
    /// </summary>
    public static class QueryReturn
    {
        /// <summary>The jobs together with their sampled (scan) data.</summary>
        public const int JobScans = JobBatchParams.WITH_DATA;
    }
}
