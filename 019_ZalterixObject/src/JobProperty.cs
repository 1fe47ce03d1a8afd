using System.Runtime.Serialization;

namespace Zalterix.Object
{


	/// <summary>
	/// JobProperty Enumeration
	/// </summary>
    [DataContract(Name = "JobProperty")]
    public enum JobProperty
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
        /// <summary>
        /// Jobs without scan child objects
        /// </summary>
        [EnumMember]
        WithoutScans = 2,
        /// <summary>
        /// Jobs without scan child objects with lock information
        /// </summary>
        [EnumMember]
        WithoutScansWithLock = 3,
        /// <summary>
        /// Jobs ordered by Latest Last Modified
        /// </summary>
        [EnumMember]
        LastModified = 4
    }


}
