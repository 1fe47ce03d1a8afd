/*
 * Names one quality specification and its version, stored as the QualitySpecName and
 * QualitySpecVersion attributes of a QualitySpecEmployed element rather than as child elements.
 */
using System;
using System.Xml;

namespace SelmeRia
{
    public class PQXQualitySpecEmployed
    {
        public string Name;
        public string Version;

        public PQXQualitySpecEmployed()
        {
            this.Name = String.Empty;
            this.Version = String.Empty;
        }

        public PQXQualitySpecEmployed(XmlNode node)
        {
            this.Name = PQXFile.XMLFindAttributeValueByLocalName(node, "QualitySpecName");
            this.Version = PQXFile.XMLFindAttributeValueByLocalName(node, "QualitySpecVersion");
        }

        /// <summary>
        /// Both attributes are always written, even when empty. The fields must not be null here,
        /// because ToString is called on them.
        /// </summary>
        public XmlElement ToXMLElement(XmlDocument doc)
        {
            XmlElement mainNode = doc.CreateElement("QualitySpecEmployed");
            mainNode.SetAttribute("QualitySpecName", this.Name.ToString());
            mainNode.SetAttribute("QualitySpecVersion", this.Version.ToString());
            return mainNode;
        }
    }
}
