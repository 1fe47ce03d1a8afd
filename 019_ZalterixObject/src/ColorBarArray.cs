/*
 * Data-contract wrapper that carries several color bars as one serializable unit.
 */
using System.Runtime.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public class ColorBarArray
    {
        [DataMember]
        public ColorBar[] ColorBars { get; set; }
    }
}
