/*
 * Data contracts for query metadata: an empty filter type and a named category that holds a list
 * of query field descriptions.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class QueryFilter
    {
    }

    [DataContract]
    public class QueryFieldCategory
    {
        [DataMember]
        public string Category { get; set; }

        [DataMember]
        public List<QueryFieldInfo> Fields { get; set; }
    }
}
