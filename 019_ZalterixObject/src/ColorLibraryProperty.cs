using System.Runtime.Serialization;

namespace Zalterix.Object
{



	/// <summary>
    /// Color Library Property
	/// </summary>
    [DataContract(Name = "ColorLibraryProperty")]
    public enum ColorLibraryProperty
    {
        /// <summary>
        /// ALL
        /// </summary>
        [EnumMember]
        All = 0,
        /// <summary>
        /// ALL with Lock Information
        /// </summary>
        [EnumMember]
        AllWithLock = 1,
    }


}
