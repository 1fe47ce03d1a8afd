using System.Xml;

namespace telraLor
{
    /// <summary>
    /// One score family of a ColorDrive response (a &lt;Family&gt; element): its id, name, patch
    /// type, tint and attribute type as text, and, once scored, its score.
    /// </summary>
    public class ColorDriveFamily
    {
        public string id = string.Empty;
        public string name = string.Empty;
        public string patchType = string.Empty;
        public string tint = string.Empty;
        public string attributeType = string.Empty;
        public string score = string.Empty;

        /// <summary>
        /// Builds the &lt;Family&gt; element in the attribute names ColorDriveUtils reads back.
        /// </summary>
        public XmlNode ToXmlNode(XmlDocument xmlDoc)
        {
            XmlElement node = xmlDoc.CreateElement("Family");
            node.SetAttribute("Id", id);
            node.SetAttribute("Name", name);
            node.SetAttribute("PatchType", patchType);
            node.SetAttribute("Tint", tint);
            node.SetAttribute("AttributeType", attributeType);
            if (!string.IsNullOrEmpty(score))
                node.SetAttribute("Score", score);
            return node;
        }
    }

    /// <summary>
    /// A ColorDrive score of a sample or a family. backColor is the HTML colour the server gives
    /// the score, empty when none was given.
    /// </summary>
    public class ColorDriveScore
    {
        public string id = string.Empty;
        public string name = string.Empty;
        public string score = string.Empty;
        public string backColor = string.Empty;
        public string exempt = string.Empty;

        /// <summary>
        /// Builds a &lt;Sample&gt; element in the attribute names SampleScoresFromScan reads.
        /// </summary>
        public XmlNode ToXmlNode(XmlDocument xmlDoc)
        {
            XmlElement node = xmlDoc.CreateElement("Sample");
            node.SetAttribute("Id", id);
            node.SetAttribute("PatchName", name);
            node.SetAttribute("Score", score);
            if (!string.IsNullOrEmpty(backColor))
                node.SetAttribute("BackgroundColor", backColor);
            if (!string.IsNullOrEmpty(exempt))
                node.SetAttribute("ScoreExempt", exempt);
            return node;
        }
    }

    /// <summary>
    /// A visual defect of a scan, written as &lt;Defect Type="..."/&gt;.
    /// </summary>
    public class ColorDriveDefect
    {
        public string type = string.Empty;

        public XmlNode ToXmlNode(XmlDocument xmlDoc)
        {
            XmlElement node = xmlDoc.CreateElement("Defect");
            node.SetAttribute("Type", type);
            return node;
        }
    }
}
