using System;

namespace Zalterix.Object
{
    /// <summary>
    /// Query Mode determines if field names are used or the querying is done through column by column basis.
    /// </summary>
    [Flags]
    public enum QueryMode
    {
        /// <summary>
        /// Basic mode uses field names to determine query.
        /// </summary>
        Basic = 1,
        /// <summary>
        /// Advanced mode querys data by defining what colum.
        /// </summary>
        Advanced = 2
    }
}
