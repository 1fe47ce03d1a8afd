/*
 * Data contract enum for the smart ink optimization preference: automatic, lowest delta E or
 * lowest addition.
 */
using System;
using System.Runtime.Serialization;

namespace Zalterix.Object.SmartInk
{
    [DataContract]
    public enum OptimizationMethod
    {
        [EnumMember]
        Automatic = 0,
        [EnumMember]
        PreferLowestDeltaE = 1,
        [EnumMember]
        PreferLowestAddition = 2
    }
}
