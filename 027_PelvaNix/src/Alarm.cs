using System.Xml;

namespace PelvaNix
{
    /// <summary>
    /// The alarm settings of a job, kept as the content of its "Alarm" element so that a job read
    /// from a file writes the same alarm back.
    /// </summary>
    public class Alarm
    {
        private string m_content = string.Empty;

        public Alarm()
        {
        }

        public Alarm(Alarm inCopy)
        {
            if (inCopy == null)
                return;

            m_content = inCopy.m_content;
        }

        /// <summary>
        /// The XmlNode to construct this instance from.
        /// </summary>
        public Alarm(XmlNode node)
        {
            m_content = node.InnerXml;
        }

        /// <summary>
        /// Converts an instance of this class to an XmlNode.
        /// </summary>
        /// <param name="doc">The XML document to insert the node into.</param>
        public XmlNode ToXmlNode(XmlDocument doc)
        {
            XmlElement alarmNode = doc.CreateElement("Alarm");
            alarmNode.InnerXml = m_content;
            return alarmNode;
        }

        public override bool Equals(object obj)
        {
            Alarm testObj = obj as Alarm;
            if (testObj == null)
                return false;

            return m_content.Equals(testObj.m_content);
        }
    }
}
