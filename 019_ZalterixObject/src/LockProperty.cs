using System.Runtime.Serialization;

namespace Zalterix.Object
{


	/// <summary>
	/// Lock property enumeration
	/// </summary>
    [DataContract(Name = "LockProperty")]
    public enum LockProperty
    {
        /// <summary>
        /// Unlock
        /// </summary>
        [EnumMember]
        Unlock = 0,
        /// <summary>
        /// Lock
        /// </summary>
        [EnumMember]
        Lock = 1,
        /// <summary>
        /// Get Status
        /// </summary>
        [EnumMember]
        Status = 2,
        /// <summary>
        /// Is Specified Object Locked?
        /// </summary>
        [EnumMember]
        GetStatus = 3
    }


}
