using System.Xml;

namespace PelvaNix
{
    /// <summary>
    /// One defect of a ROI tools QC scan: a "Defect" element, named by its Type attribute, with
    /// whatever content the scan gave it.
    /// </summary>
    public class Defect
    {
        private string m_type = string.Empty;
        private string m_content = string.Empty;

        public Defect(Defect inCopy)
        {
            m_type = inCopy.m_type;
            m_content = inCopy.m_content;
        }

        /// <summary>
        /// The XmlNode to construct this instance from.
        /// </summary>
        public Defect(XmlNode node)
        {
            XmlNode typeAttr = node.Attributes == null ? null : node.Attributes.GetNamedItem("Type");
            if (typeAttr != null)
                m_type = typeAttr.InnerText;
            m_content = node.InnerXml;
        }

        /// <summary>
        /// Converts an instance of this class to an XmlNode.
        /// </summary>
        /// <param name="doc">The XML document to insert the node into.</param>
        public XmlNode ToXmlNode(XmlDocument doc)
        {
            XmlElement defectNode = doc.CreateElement("Defect");
            defectNode.SetAttribute("Type", m_type);
            defectNode.InnerXml = m_content;
            return defectNode;
        }

        public override string ToString()
        {
            return m_type;
        }

        public override bool Equals(object obj)
        {
            Defect testObj = obj as Defect;
            if (testObj == null)
                return false;

            return m_type.Equals(testObj.m_type) && m_content.Equals(testObj.m_content);
        }
    }
}
