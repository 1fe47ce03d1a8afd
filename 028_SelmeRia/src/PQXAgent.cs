/*
 * Maps an agent record between an Agent XML element and plain fields. The node constructor reads
 * the Role attribute and four named child elements into the fields, and ToXMLElement writes them
 * back under the same names. Location and Contact are stored in LocationDesignator and
 * ContactDesignator elements. Empty strings are never written, so a field left empty comes back as
 * String.Empty after a round trip.
 */
using System;
using System.Xml;


namespace SelmeRia
{
    public class PQXAgent
    {
        public AgentRoleType Role;
        public string ParentCompany;
        public string CompanyName;
        public string Location;
        public string Contact;

        /// <summary>
        /// Gives every field a known value, so the XML constructor, which chains here, only
        /// overwrites what the node actually contains.
        /// </summary>
        public PQXAgent()
        {
            Role = AgentRoleType.other;
            ParentCompany= String.Empty;
            CompanyName= String.Empty;
            Location= String.Empty;
            Contact= String.Empty;
        }

        /// <summary>
        /// Reads the element written by ToXMLElement. A Role that is not a member name leaves the
        /// default, so the rest of the agent is still kept.
        /// </summary>
        public PQXAgent(XmlNode node) : this()
        {
            AgentRoleType role;
            if (Enum.TryParse(PQXFile.XMLFindAttributeValueByLocalName(node, "Role"), out role))
            {
                this.Role = role;
            }
            // Children are matched by local name in any order, so namespace prefixes are ignored.
            // Unknown children are skipped, and a repeated child overwrites the earlier value.
            for (int n = 0; n < node.ChildNodes.Count; n++)
            {
                if (node.ChildNodes[n].LocalName == "ParentCompany")
                {
                    this.ParentCompany = node.ChildNodes[n].InnerText;
                }
                else if (node.ChildNodes[n].LocalName == "CompanyName")
                {
                    this.CompanyName = node.ChildNodes[n].InnerText;
                }
                else if (node.ChildNodes[n].LocalName == "LocationDesignator")
                {
                    this.Location = node.ChildNodes[n].InnerText;
                }
                else if (node.ChildNodes[n].LocalName == "ContactDesignator")
                {
                    this.Contact = node.ChildNodes[n].InnerText;
                }
            }
        }

        /// <summary>
        /// Builds the element in doc without attaching it, so the caller must append it. Role is
        /// always written as its member name. The four texts are written only when non-empty, in
        /// the fixed order ParentCompany, CompanyName, LocationDesignator, ContactDesignator.
        /// </summary>
        public XmlElement ToXMLElement(XmlDocument doc)
        {
            XmlElement mainNode = doc.CreateElement("Agent");
            mainNode.SetAttribute("Role", this.Role.ToString());
            if (!String.IsNullOrEmpty(this.ParentCompany))
            {
                XmlElement elem1 = doc.CreateElement("ParentCompany");
                elem1.InnerText = this.ParentCompany;
                mainNode.AppendChild(elem1);
            }
            if (!String.IsNullOrEmpty(this.CompanyName))
            {
                XmlElement elem2 = doc.CreateElement("CompanyName");
                elem2.InnerText = this.CompanyName;
                mainNode.AppendChild(elem2);
            }
            if (!String.IsNullOrEmpty(this.Location))
            {
                XmlElement elem3 = doc.CreateElement("LocationDesignator");
                elem3.InnerText = this.Location;
                mainNode.AppendChild(elem3);
            }
            if (!String.IsNullOrEmpty(this.Contact))
            {
                XmlElement elem4 = doc.CreateElement("ContactDesignator");
                elem4.InnerText = this.Contact;
                mainNode.AppendChild(elem4);
            }
            return mainNode;
        }

    }
}
