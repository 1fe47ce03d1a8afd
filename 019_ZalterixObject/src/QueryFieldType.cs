namespace Zalterix.Object
{

    /// <summary>
    /// Determines which type of sort to use.
    /// </summary>
    public enum QueryFieldType
    {
        /// <summary>
        /// Used to filter fields.
        /// </summary>
        InputField = 1,
        /// <summary>
        /// Used to order queries.
        /// </summary>
        OrderBy = 2
    }



}
