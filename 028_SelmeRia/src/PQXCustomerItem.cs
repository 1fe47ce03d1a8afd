/*
 * Represents one customer item: an Id and IdDisplayName pair carried as attributes, an optional
 * nested customer, brand, product and description text, and any number of agents and quality
 * specifications. Reading walks the node's children once and hands Customer, Agent and
 * QualitySpecEmployed children to the matching class constructors. Writing calls each nested
 * object's ToXMLElement on the same XmlDocument and appends the results. Both constructors leave
 * the two arrays non-null, since init sets them to empty and reading replaces them with the
 * collected lists.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace SelmeRia
{
    public class PQXCustomerItem
    {
        public string Id;
        public CustomerItemIdType IdDisplayName;
        public PQXCustomer Customer;
        public string Brand;
        public string Product;
        public PQXAgent[] Agent;
        public PQXQualitySpecEmployed[] QualitySpecEmployed;
        public string ItemDescription;

        /// <summary>
        /// Customer stays null until a Customer child is read or the field is assigned.
        /// ToXMLElement checks Customer for null but loops over the two arrays directly, so they
        /// must not be null.
        /// </summary>
        void init()
        {
            this.Id = String.Empty;
            this.IdDisplayName = CustomerItemIdType.other;
            this.Customer = null;
            this.Brand = String.Empty;
            this.Product = String.Empty;
            this.Agent = Array.Empty<PQXAgent>();
            this.QualitySpecEmployed = Array.Empty<PQXQualitySpecEmployed>();
            this.ItemDescription = String.Empty;   
        }
           
        public PQXCustomerItem()
        {
            init();
        }
        
        /// <summary>
        /// IdDisplayName is required: if it is missing or not a member name, Enum.Parse throws and
        /// the whole item fails to load. Agent and QualitySpecEmployed children are read in
        /// document order.
        /// </summary>
        public PQXCustomerItem(XmlNode node)
        {
            init(); 
            this.Id = PQXFile.XMLFindAttributeValueByLocalName(node, "Id");
            String tmp = PQXFile.XMLFindAttributeValueByLocalName(node, "IdDisplayName");
            this.IdDisplayName = (CustomerItemIdType)Enum.Parse(typeof(CustomerItemIdType), tmp);
            // Agents and specs are collected in lists during the scan because their count is
            // unknown until every child has been seen; the lists are copied to arrays at the end.
            List<PQXAgent> agentList = new List<PQXAgent>();
            List<PQXQualitySpecEmployed> qualitySpecList = new List<PQXQualitySpecEmployed>();
            for (int n = 0; n < node.ChildNodes.Count; n++)
            {
                // Only one Customer is kept: if several Customer children appear, the last one
                // wins.
                if (node.ChildNodes[n].LocalName == "Customer")
                {
                    this.Customer = new PQXCustomer(node.ChildNodes[n]);
                }
                else if (node.ChildNodes[n].LocalName == "Brand")
                {
                    this.Brand = node.ChildNodes[n].InnerText;
                }
                else if (node.ChildNodes[n].LocalName == "Product")
                {
                    this.Product = node.ChildNodes[n].InnerText;
                }
                else if (node.ChildNodes[n].LocalName == "Agent")
                {
                    agentList.Add(new PQXAgent(node.ChildNodes[n]));
                }
                else if (node.ChildNodes[n].LocalName == "QualitySpecEmployed")
                {
                    qualitySpecList.Add(new PQXQualitySpecEmployed(node.ChildNodes[n]));
                }
                else if (node.ChildNodes[n].LocalName == "ItemDescription")
                {
                    this.ItemDescription = node.ChildNodes[n].InnerText;
                }
            }
            this.Agent = agentList.ToArray();
            this.QualitySpecEmployed = qualitySpecList.ToArray();
        }
        /// <summary>
        /// Id is always written, even when empty. Children come out in a fixed order: Customer,
        /// Brand, Product, all Agents, all QualitySpecEmployed, then ItemDescription. Every array
        /// element must be non-null, and each nested element is created in the same doc, which
        /// AppendChild requires.
        /// </summary>
        public XmlElement ToXMLElement(XmlDocument doc)
        {
            XmlElement mainNode = doc.CreateElement("CustomerItem");
            mainNode.SetAttribute("Id", this.Id);
            mainNode.SetAttribute("IdDisplayName", this.IdDisplayName.ToString());
            if (this.Customer != null)
            {
                mainNode.AppendChild(this.Customer.ToXMLElement(doc));
            }
            if (!String.IsNullOrEmpty(this.Brand))
            {
                XmlElement elem3 = doc.CreateElement("Brand");
                elem3.InnerText = this.Brand;
                mainNode.AppendChild(elem3);
            }
            if (!String.IsNullOrEmpty(this.Product))
            {
                XmlElement elem4 = doc.CreateElement("Product");
                elem4.InnerText = this.Product;
                mainNode.AppendChild(elem4);
            }
            for (int n=0; n<Agent.Length;n++)
            {
                mainNode.AppendChild(Agent[n].ToXMLElement(doc));
            }
            for (int n = 0; n < QualitySpecEmployed.Length; n++)
            {
                mainNode.AppendChild(QualitySpecEmployed[n].ToXMLElement(doc));
            }
            if (!String.IsNullOrEmpty(this.ItemDescription))
            {
                XmlElement elem6 = doc.CreateElement("ItemDescription");
                elem6.InnerText = this.ItemDescription;
                mainNode.AppendChild(elem6);
            }

            return mainNode;
        }
    }
}
