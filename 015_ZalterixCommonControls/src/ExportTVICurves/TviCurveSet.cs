/*
 * A named array of curves that XML serialization can handle; the constructor sets an empty name
 * and an empty array, so neither is null until a caller assigns one.
 */
using System.Xml.Serialization;
using Zalterix.Object;

namespace Zalterix.CommonControls.ExportTVICurves
{
    public class TviCurveSet
    {
        [XmlElement]
        public string Name { get; set; }

        [XmlElement]
        public ColorTVI[] Curves { get; set; }

        public TviCurveSet()
        {
            Name = string.Empty;
            Curves = new ColorTVI[0];
        }
    }
}
