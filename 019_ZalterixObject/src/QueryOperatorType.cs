using System.ComponentModel;

namespace Zalterix.Object
{
    /// <summary>
    /// The query operator type used to query fields.
    /// </summary>
    public enum QueryOperatorType
    {
        /// <summary>
        /// Jobs equal to input text value.
        /// </summary>
        [Description("Equals")]
        Equals = 1,
        /// <summary>
        /// Jobs that do not equal to input text value.
        /// </summary>
        [Description("Not Equals")]
        NotEquals,
        /// <summary>
        /// Jobs that contain the input text value.
        /// </summary>
        [Description("Contains")]
        Contains,
        /// <summary>
        /// Jobs that do not contain the input text value.
        /// </summary>
        [Description("Not Contains")]
        NotContains,
        /// <summary>
        /// Jobs that are greater than the input value.
        /// </summary>
        [Description("Greater Than")]
        GreaterThan,
        /// <summary>
        /// Jobs that are less than the input value.
        /// </summary>
        [Description("Less Than")]
        LessThan,
        /// <summary>
        /// Jobs that are between two input values.
        /// </summary>
        [Description("Between")]
        Between,
        /// <summary>
        /// Jobs that start with the input value.
        /// </summary>
        [Description("Starts With")]
        StartsWith
    }



}
