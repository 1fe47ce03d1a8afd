namespace Zalterix.Object
{
    /// <summary>
    /// Used to tell the query which type of query or search to do.
    /// </summary>
    public enum QueryFieldDataType
    {
        None = 0,
        /// <summary>
        /// The string.
        /// </summary>
        String = 1,
        /// <summary>
        /// The integer.
        /// </summary>
        Int,
        /// <summary>
        /// The decimal.
        /// </summary>
        Decimal,
        /// <summary>
        /// The boolean.
        /// </summary>
        Bool,
        /// <summary>
        /// The enum.
        /// </summary>
        Enum,
        /// <summary>
        /// The date time.
        /// </summary>
        DateTime,
        /// <summary>
        /// The date time string.
        /// </summary>
        DateTimeString
    }
}
