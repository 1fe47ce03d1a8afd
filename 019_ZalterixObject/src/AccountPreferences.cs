/*
 * Stores an account's report filter settings as a list of name and on/off pairs. The list is not
 * created here, so it stays null until it is assigned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class ReportFilterPair
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool Value { get; set; }

    }

    [DataContract]
    public class AccountPreferences
    {
        [DataMember]
        public List<ReportFilterPair> ReportFilterSettings { get; set; }
    }
}
