namespace Zalterix.Object
{
    /// <summary>
    /// The job field type. Is used to determine which collection of job fields to reference
    /// when listing fields.
    /// </summary>
    public enum JobFieldType
    {
        /// <summary>
        /// null
        /// </summary>
        NONE = -1,
        /// <summary>
        /// User created fields.
        /// </summary>
        CUSTOM = 0,
        /// <summary>
        /// Used fields from Color Drive.
        /// </summary>
        COLORDRIVE_JOBINFO = 1,
        /// <summary>
        /// Product fields from Color Drive.
        /// </summary>
        COLORDRIVE_PRODUCTINFO = 2,
        /// <summary>
        /// Measurement fields from color drive.
        /// </summary>
        COLORDRIVE_MEASINFO = 3,
        /// <summary>
        /// A field from Color Standard
        /// </summary>
        COLORSTANDARD_FIELD = 4,
        SelectMenu = 5,
        UserOperator = 6,
        CampaignName = 7,
        ScheduleDate = 8,
        InspectorName = 9,
        Customer = 10
    }
}
