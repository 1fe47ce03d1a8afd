using System;
using System.Runtime.Serialization;

namespace Zalterix.ProductRegistration.Data
{
    /// <summary>
    /// Status return from activation system methods
    /// </summary>
    [DataContract()]
    public class ProductAccountInfo
    {
        /// <summary>
        /// Filled by the activation system methods alongside Message, IsError and ErrorCode.
        /// </summary>
        [DataMember]
        public ProductAccount ProductAccount { get; set; }

        [DataMember]
        public AccountActivation AccountActivation { get; set; }

        [DataMember()]
        public string Message { get; set; }

        [DataMember()]
        public bool IsError { get; set; }

        [DataMember()]
        public int ErrorCode { get; set; }

        //consider the computer manufacturer and return a bool representing
        //whether or not it's a VM.
        public bool IsVm(string computerManufacturer)
        {
            // The match is a case-insensitive prefix match, so "VMware, Inc." and "vmware" both
            // count as a VM. Everything else returns false.
            if (computerManufacturer.ToUpper().StartsWith("XEN")
                || computerManufacturer.ToUpper().StartsWith("VMware".ToUpper())
                || computerManufacturer.ToUpper().StartsWith("Microsoft Hyper-V".ToUpper()))
            {
                return true;
            }
            else { return false; }
        }

    }
}
