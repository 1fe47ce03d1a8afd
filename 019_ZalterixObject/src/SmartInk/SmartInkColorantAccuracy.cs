/*
 * Data contract enum that grades a colorant's strength as Ok, slightly or very strong, or slightly
 * or very weak, with NotEvaluated for a colorant that was not graded.
 */
using System;
using System.Runtime.Serialization;

namespace Zalterix.Object.SmartInk
{
    [DataContract]
    public enum SmartInkColorantAccuracy
    {
        [EnumMember]
        Ok = 0,
        [EnumMember]
        SlightlyStrong = 1,
        [EnumMember]
        VeryStrong = 2,
        [EnumMember]
        SlightlyWeak = 3,
        [EnumMember]
        VeryWeak = 4,
        [EnumMember]
        NotEvaluated = 5,
    }
}
