using System.Runtime.Serialization;

namespace Zalterix.Object
{


    /// <summary>
    /// Chroma QA Status
    /// </summary>
    [DataContract(Name = "ChromaQAProperty")]
    public enum ChromaQAProperty
    {
        /// <summary>
        /// Online
        /// </summary>
        [EnumMember]
        Online = 0,
        /// <summary>
        /// Offline
        /// </summary>
        [EnumMember]
        Offline = 1,
        /// <summary>
        /// Logout by admin
        /// </summary>
        [EnumMember]
        LogoutByAdmin = 2,
        /// <summary>
        /// Not a valid user
        /// </summary>
        [EnumMember]
        NotAValidUser = 3,
        /// <summary>
        /// Eval license expired
        /// </summary>
        [EnumMember]
        EvalLicenseExpired = 4,
        /// <summary>
        /// Error
        /// </summary>
        [EnumMember]
        Error = 5,
    }



}
