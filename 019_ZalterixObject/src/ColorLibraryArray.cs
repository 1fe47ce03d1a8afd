/*
 * Wraps an array of color libraries as one serializable data contract.
 */
using System;
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class ColorLibraryArray
    {
        [DataMember]
        public ColorLibrary[] ColorLibraries { get; set; }
    }
}
