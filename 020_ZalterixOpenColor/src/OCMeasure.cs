using System;
using System.Linq;
using System.Xml;

namespace Zalterix.OpenColor
{
    public class OCMeasure
    {
        /// <summary>
        /// Measure ID as stored in Open Color
        /// </summary>
        public string Id { get; private set; } = string.Empty;

        /// <summary>
        /// Measure name as stored in Open Color
        /// </summary>
        public string Name { get; private set; } = string.Empty;

        /// <summary>
        /// Measure type as stored in Open Color
        /// </summary>
        public string Type { get; set; } = string.Empty;

        /// <summary>
        /// Open Color colors in the measure
        /// </summary>
        public OCColor[] Colors { get; private set; } = Array.Empty<OCColor>();

        /// <summary>
        /// Create a measure object from an XML node of the REST API response
        /// </summary>
        /// <param name="node"></param>
        public OCMeasure(XmlNode node)
        {
            // Only the four known child elements are read; any others are skipped and absent ones
            // keep their empty defaults.
            foreach (XmlNode c in node.ChildNodes)
            {
                switch (c.Name)
                {
                    case "measureID":
                        Id = c.InnerText;
                        break;
                    case "measureName":
                        Name = c.InnerText;
                        break;
                    case "measureType":
                        Type = c.InnerText;
                        break;
                    case "colors":
                        // Every child of "colors" becomes an OCColor with no element-name filter,
                        // so text or comment nodes also produce default white colors.
                        Colors = c.ChildNodes.Cast<XmlNode>().Select(colorNode => new OCColor(colorNode)).ToArray();
                        break;
                }
            }
        }
    }
}
