/*
 * A data-contract record for one named string value, with its id, a creation time and a
 * modification time that stays null until set.
 */
using System;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class AdminData
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string DataName { get; set; }
        [DataMember]
        public string Data { get; set; }
        [DataMember]
        public DateTime CreateDate { get; set; }
        [DataMember]
        public DateTime? ModifiedDate { get; set; }
    }
}
