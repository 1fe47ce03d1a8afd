using System.Drawing;
using System.Globalization;
using System.Xml;

namespace Zalterix.OpenColor
{
    public class OCColor
    {
        /// <summary>
        /// Fixed en-US culture so Lab values always parse with a period as the decimal separator,
        /// whatever the machine's locale.
        /// </summary>
        private static readonly CultureInfo UsCulture = CultureInfo.CreateSpecificCulture("en-US");

        /// <summary>
        /// Color name as stored in Open Color
        /// </summary>
        public string Name { get; private set; } = string.Empty;

        /// <summary>
        /// Display color as red, green, blue bytes
        /// </summary>
        public byte[] Rgb { get; private set; } = new byte[] { 255, 255, 255 };

        /// <summary>
        /// Lab values of the color
        /// </summary>
        public float[] Lab { get; private set; } = new float[] { 100f, 0f, 0f };

        /// <summary>
        /// Create a color object from an XML node of the REST API response
        /// </summary>
        /// <param name="node"></param>
        public OCColor(XmlNode node)
        {
            // Unknown child elements are ignored; missing ones keep the defaults of white RGB and
            // Lab 100,0,0.
            foreach (XmlNode c in node.ChildNodes)
            {
                switch (c.Name)
                {
                    case "name":
                        Name = c.InnerText;
                        break;
                    case "rgb":
                        Rgb = StringToRgb(c.InnerText);
                        break;
                    case "lab":
                        Lab = StringToLab(c.InnerText);
                        break;
                }
            }
        }

        private static byte[] StringToRgb(string rgbString)
        {
            // Accepts HTML color syntax such as "#FF8000" or a known color name; unparsable text
            // throws from here and out of the constructor.
            Color color = ColorTranslator.FromHtml(rgbString);
            return new byte[] { color.R, color.G, color.B };
        }

        private static float[] StringToLab(string inLabString)
        {
            // Expects "L,a,b", e.g. "52.1,-3.4,40" gives {52.1, -3.4, 40}. Fewer than three parts
            // yields null, which replaces the default Lab.
            string[] parts = inLabString.Split(',');
            if (parts.Length < 3)
            {
                return null;
            }

            float l;
            // A part that fails to parse silently becomes 0 because the TryParse result is not
            // checked.
            float.TryParse(parts[0], NumberStyles.Any, UsCulture, out l);
            float a;
            float.TryParse(parts[1], NumberStyles.Any, UsCulture, out a);
            float b;
            float.TryParse(parts[2], NumberStyles.Any, UsCulture, out b);
            return new float[] { l, a, b };
        }
    }
}
