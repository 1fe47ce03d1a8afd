using System.Runtime.Serialization;

namespace Zalterix.Object
{



    /// <summary>
    /// Authentication Result
    /// </summary>
    [DataContract(Name = "AuthorizationResultCondition")]
    public enum AuthorizationResult
    {
        /// <summary>
        /// OK
        /// </summary>
        [EnumMember]
        OK = 0,
        /// <summary>
        /// Failed logon
        /// </summary>
        [EnumMember]
        Failed = 1,
        /// <summary>
        /// Bad Username or Password
        /// </summary>
        [EnumMember]
        BadUsernameOrPassword = 2,
        /// <summary>
        /// Max Logons Reached
        /// </summary>
        [EnumMember]
        MaxNumberOfLogonsReached = 3,
        /// <summary>
        /// Logon already active for this user
        /// </summary>
        [EnumMember]
        AlreadyLoggedOn = 4,
        /// <summary>
        /// Eval license expired
        /// </summary>
        [EnumMember]
        EvalLicenseExpired = 5,
        /// <summary>
        /// Error
        /// </summary>
        [EnumMember]
        Error = 6,
    }
}
