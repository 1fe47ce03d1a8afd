namespace Zalterix.Object
{
    /// <summary>
    /// Job Template Type
    /// </summary>
    public enum JobTemplateType
    {
        /// <summary>
        /// Only include template type Jobs
        /// </summary>
        TemplatesOnly = 0,
        /// <summary>
        /// Jobs only included
        /// </summary>
        JobsOnly = 1,
        /// <summary>
        /// Both are included
        /// </summary>
        JobsAndTemplates = 2
    };
}
