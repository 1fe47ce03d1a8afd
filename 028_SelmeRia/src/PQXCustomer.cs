/*
 * Holds a customer's parent company, company name, location and contact, and converts them to and
 * from a Customer XML element. PQXCustomerItem calls the node constructor when it meets a Customer
 * child, and calls ToXMLElement to nest the result in its own element. Location and Contact map to
 * the LocationDesignator and ContactDesignator elements.
 */
using System;
using System.Xml;


namespace SelmeRia
{
    public class PQXCustomer
    {
        public string ParentCompany;
        public string CompanyName;
        public string Location;
        public string Contact;

        public PQXCustomer()
        {
            ParentCompany = String.Empty;
            CompanyName = String.Empty;
            Location = String.Empty;
            Contact = String.Empty;
        }

        /// <summary>
        /// Repeats the default initialization instead of chaining, then reads children by local
        /// name in any order. A missing child leaves String.Empty, and a repeated child keeps the
        /// last value.
        /// </summary>
        public PQXCustomer(XmlNode node)
        {
            ParentCompany = String.Empty;
            CompanyName = String.Empty;
            Location = String.Empty;
            Contact = String.Empty;
            for (int n = 0; n < node.ChildNodes.Count; n++)
            {
                if (node.ChildNodes[n].LocalName == "CompanyName")
                {
                    this.CompanyName = node.ChildNodes[n].InnerText;
                }
                else if (node.ChildNodes[n].LocalName == "LocationDesignator")
                {
                    this.Location = node.ChildNodes[n].InnerText;
                }
                else if (node.ChildNodes[n].LocalName == "ParentCompany")
                {
                    this.ParentCompany = node.ChildNodes[n].InnerText;
                }
                else if (node.ChildNodes[n].LocalName == "ContactDesignator")
                {
                    this.Contact = node.ChildNodes[n].InnerText;
                }
            }
        }
        /// <summary>
        /// Writes only non-empty fields, always in the order ParentCompany, CompanyName,
        /// LocationDesignator, ContactDesignator, so an element read in another order comes out in
        /// this order.
        /// </summary>
        public XmlElement ToXMLElement(XmlDocument doc)
        {
            XmlElement mainNode = doc.CreateElement("Customer");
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
