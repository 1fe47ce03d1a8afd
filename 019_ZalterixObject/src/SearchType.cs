namespace Zalterix.Object
{
    /// <summary>
    /// Search Type
    /// </summary>
    public enum SearchType
    {
        /// <summary>
        /// All Jobs within a given range
        /// </summary>
        All,
        /// <summary>
        /// Jobs with a matching first letter of a string
        /// </summary>
        Letter,
        /// <summary>
        /// Jobs with a matching portion of a string
        /// </summary>
        PartialName
    };
}
