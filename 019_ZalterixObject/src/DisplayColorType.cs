namespace Zalterix.Object
{
    /// <summary>
    /// Display Color Type
    /// </summary>
    public enum DisplayColorType
    {
        /// <summary>
        /// Lab Calorimetic
        /// </summary>
        Lab = 0,
        /// <summary>
        /// LCH Calorimetic
        /// </summary>
        Lch = 1,
        /// <summary>
        /// Maximum COLOR Display Types
        /// </summary>
        MAX = 2
    }


}
