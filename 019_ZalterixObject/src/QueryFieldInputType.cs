namespace Zalterix.Object
{
    /// <summary>
    /// Used to determine how the jobs will be listed and queried by.
    /// </summary>
    public enum QueryFieldInputType
    {
        /// <summary>
        /// Values are entered by the user as text.
        /// </summary>
        Value = 1,
        /// <summary>
        /// Values are entered by the user as text or by selecting from a list.
        /// </summary>
        ValueOption,
        /// <summary>
        /// Values are selected from a list box.
        /// </summary>
        Option
    }



}
