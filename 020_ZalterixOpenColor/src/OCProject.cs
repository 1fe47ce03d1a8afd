using System;
using System.Linq;
using System.Xml;

namespace Zalterix.OpenColor
{
    public class OCProject
    {
        public bool IsFilled
        {
            get
            {
                // True when the project has at least one ink or spot color database, which only
                // the ink-configuration response appears to fill.
                return Inks.Any() || SpotColorDbs.Any();
            }
        }

        /// <summary>
        /// Name of the Open Color Project
        /// </summary>
        public string Name { get; private set; } = string.Empty;
        /// <summary>
        /// Id of the Open Color Project
        /// </summary>
        public string Id { get; private set; } = string.Empty;
        /// <summary>
        /// Last modified date of the project
        /// </summary>
        public DateTime LastModified { get; private set; } = DateTime.Now;
        /// <summary>
        /// Project process as stored in Open Color
        /// </summary>
        public string Process { get; private set; } = string.Empty;
        /// <summary>
        /// Project media as stored in Open Color
        /// </summary>
        public string Media { get; private set; } = string.Empty;
        /// <summary>
        /// Open Color colors in the project, excluding spot colors
        /// </summary>
        public OCColor[] Inks { get; set; } = Array.Empty<OCColor>();
        /// <summary>
        /// Open Color spot color databases referenced by this project
        /// </summary>
        public OCMeasure[] SpotColorDbs { get; set; } = Array.Empty<OCMeasure>();

        /// <summary>
        /// Constructs a new OpenColorProject from an XmlNode returned from the /projects/project API
        /// </summary>
        /// <param name="xmlNode"></param>
        public OCProject(XmlNode xmlNode)
        {
            // iteratively assign members based on description string
            foreach (XmlNode c in xmlNode.ChildNodes)
            {
                switch (c.Name)
                {
                    case "projectId":
                        Id = c.InnerText;
                        break;
                    case "projectName":
                        Name = c.InnerText;
                        break;
                    case "projectProcess":
                        Process = c.InnerText;
                        break;
                    case "projectMedia":
                        Media = c.InnerText;
                        break;
                    case "projectLastChange":
                        // The exact format is "yyyyMMdd_HHmmss", e.g. "20240131_154500". Any other
                        // format throws, and a null provider means the current culture is used.
                        LastModified = DateTime.ParseExact(c.InnerText, "yyyyMMdd_HHmmss", null);
                        break;
                    case "projectInks":
                        // Only "color" children become inks, so whitespace or other nodes are
                        // ignored.
                        Inks = c.ChildNodes.Cast<XmlNode>()
                            .Where(node => node.Name == "color")
                            .Select(node => new OCColor(node)).ToArray();
                        break;
                    case "projectSpotColorDbs":
                        SpotColorDbs = c.ChildNodes.Cast<XmlNode>()
                            .Where(node => node.Name == "measure")
                            .Select(node => new OCMeasure(node)).ToArray();
                        break;
                }
            }
        }
    }
}
