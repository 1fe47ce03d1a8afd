using System.Xml;

namespace PelvaNix
{
    /// <summary>
    /// The status of a scan's ColorDrive XML, kept as the content of its "ColorDriveXmlStatus"
    /// element so that a scan read from a job file writes the same status back.
    /// </summary>
    public class ColorDriveXmlStatus
    {
        private string m_content = string.Empty;

        public ColorDriveXmlStatus()
        {
        }

        /// <summary>
        /// The XmlNode to construct this instance from.
        /// </summary>
        public ColorDriveXmlStatus(XmlNode node)
        {
            m_content = node.InnerXml;
        }

        /// <summary>
        /// Converts an instance of this class to an XmlNode.
        /// </summary>
        /// <param name="doc">The XML document to insert the node into.</param>
        public XmlNode ToXmlNode(XmlDocument doc)
        {
            XmlElement statusNode = doc.CreateElement("ColorDriveXmlStatus");
            statusNode.InnerXml = m_content;
            return statusNode;
        }
    }
}
