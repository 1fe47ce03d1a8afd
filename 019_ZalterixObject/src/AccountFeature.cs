/*
 * Carries one account-to-feature link, marked both as a data contract and [Serializable]. It holds
 * the two ids, an active flag, two activation counters and an optional end date, plus the
 * account's GUID and name.
 */
using System;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    [Serializable]
    public class AccountFeature
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int AccountId { get; set; }

        [DataMember]
        public int FeatureId { get; set; }

        [DataMember]
        public bool Active { get; set; }

        [DataMember]
        public int ActivationCount { get; set; }

        [DataMember]
        public int ActivatedCount { get; set; }

        [DataMember]
        public DateTime? EndActivationDate { get; set; }

        [DataMember]
        public string AccountGUID { get; set; }

        [DataMember]
        public string AccountName { get; set; }
    }
}
