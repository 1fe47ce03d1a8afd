/*
 * Defines two serializable result shapes that share a ReturnList of field info. QueryOutput
 * carries the rows as a DataTable, and CompressedQueryOutput carries them as a string in
 * CompressedData. Both constructors leave every property null.
 */
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class QueryOutput
    {
        [DataMember]
        public DataTable Data { get; set; }

        [DataMember]
        public List<QueryFieldInfo> ReturnList { get; set; }

        public QueryOutput() { }
    }
    
    [DataContract]
    public class CompressedQueryOutput
    {
        [DataMember]
        public string CompressedData { get; set; }

        [DataMember]
        public List<QueryFieldInfo> ReturnList { get; set; }

        public CompressedQueryOutput(){ }
    }
    
    
}
