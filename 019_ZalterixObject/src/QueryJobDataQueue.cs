/*
 * Serializable record of one queued query job, linking an account and job to whether its update
 * succeeded and a comment.
 */
using System;
using System.Runtime.Serialization;
using DaldaVex.Extensions;

namespace Zalterix.Object
{
    [DataContract]
    public class QueryJobDataQueue
    {
        [DataMember]
        public long Id { get; set; }
        [DataMember]
        public string AccountGuid { get; set; }
        [DataMember]
        public int JobId { get; set; }
        /// <summary>
        /// CreateDate, ModifiedDate and StatusTypeId have no DataMember attribute, so the data
        /// contract serializer leaves them out.
        /// </summary>
        public DateTime CreateDate;
        public DateTime? ModifiedDate;
        [DataMember]
        public bool SuccessfulUpdate { get; set; }
        [DataMember]
        public string Commet { get; set; }
        public readonly int StatusTypeId;
    }
}
