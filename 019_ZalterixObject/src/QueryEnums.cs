/*
 * Declares the QueryMode flag enum, with Basic as bit 0 and Advanced as bit 1, so both together
 * make 3. Also declares a serializable pair of an operator type and a name.
 */
using System;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [Flags]
    [DataContract]
    public enum QueryMode : ushort
    {
        [EnumMember]
        Basic = (ushort)1 << 0,
        [EnumMember]
        Advanced = (ushort)1 << 1
    }
    [DataContract]
    public struct QueryOperatorStruct
    {
        [DataMember]
        public QueryOperatorType QueryOperatorType { get; set; }
        [DataMember]
        public string Name { get; set; }
    }
}
