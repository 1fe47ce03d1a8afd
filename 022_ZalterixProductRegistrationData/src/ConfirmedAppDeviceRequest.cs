/*
 * Plain data contract pairing a confirmation GUID string and request date with an AppDeviceRequest
 * id; it has no loader.
 */
using System;
using System.Runtime.Serialization;

namespace Zalterix.ProductRegistration.Data
{
    [DataContract()]
    public class ConfirmedAppDeviceRequest
    {
        [DataMember()]
        public string ConfirmedGuid { get; set; }

        [DataMember()]
        public DateTime RequestDate { get; set; }

        [DataMember()]
        public int AppDeviceRequestId { get; set; }

    }
}
