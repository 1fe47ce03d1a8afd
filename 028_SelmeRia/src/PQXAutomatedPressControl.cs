/*
 * Converts a press control system description between an AutomatedPressControl XML element and six
 * string fields, one for each ControlSystem-prefixed child element. Both constructors run init
 * first, so every field starts as String.Empty rather than null. The node constructor then
 * overwrites only the fields whose child elements are present. ToXMLElement emits the same child
 * names and skips empty fields, so an absent value and an empty value look the same after a round
 * trip.
 */
using System;
using System.Xml;

namespace SelmeRia
{
    public class PQXAutomatedPressControl
    {
        public string CompanyName;
        public string Brand;
        public string Product;
        public string Series;
        public string Model;
        public string SoftwareVersion;

        /// <summary>
        /// Shared reset used by both constructors. A field added to the class without a line here
        /// stays null after either constructor.
        /// </summary>
        void init()
        {
            CompanyName = String.Empty;
            Brand = String.Empty;
            Product = String.Empty;
            Series = String.Empty;
            Model = String.Empty;
            SoftwareVersion = String.Empty;
        }
        public PQXAutomatedPressControl()
        {
            init();
        }
        public PQXAutomatedPressControl(XmlNode node)
        {
            init(); 
            // Each child is compared by local name only. The text of a matching element is taken
            // whole through InnerText, which also joins the text of any nested elements. A later
            // duplicate child replaces the earlier value, and unrecognized children are ignored.
            for (int n = 0; n < node.ChildNodes.Count; n++)
            {
                if (node.ChildNodes[n].LocalName == "ControlSystemCompanyName")
                {
                    this.CompanyName = node.ChildNodes[n].InnerText;
                }
                else if (node.ChildNodes[n].LocalName == "ControlSystemBrand")
                {
                    this.Brand = node.ChildNodes[n].InnerText;
                }
                else if (node.ChildNodes[n].LocalName == "ControlSystemProduct")
                {
                    this.Product = node.ChildNodes[n].InnerText;
                }
                else if (node.ChildNodes[n].LocalName == "ControlSystemSeries")
                {
                    this.Series = node.ChildNodes[n].InnerText;
                }
                else if (node.ChildNodes[n].LocalName == "ControlSystemModel")
                {
                    this.Model = node.ChildNodes[n].InnerText;
                }
                else if (node.ChildNodes[n].LocalName == "ControlSystemSoftwareVersion")
                {
                    this.SoftwareVersion = node.ChildNodes[n].InnerText;
                }
            }
        }
        /// <summary>
        /// Returns a new element owned by doc but not yet in the tree. Children are written in a
        /// fixed order (company name, brand, product, series, model, software version), whatever
        /// order they were read in.
        /// </summary>
        public XmlElement ToXMLElement(XmlDocument doc)
        {
            XmlElement mainNode = doc.CreateElement("AutomatedPressControl");
            if (!String.IsNullOrEmpty(this.CompanyName))
            {
                XmlElement elem1 = doc.CreateElement("ControlSystemCompanyName");
                elem1.InnerText = this.CompanyName;
                mainNode.AppendChild(elem1);
            }
            if (!String.IsNullOrEmpty(this.Brand))
            {
                XmlElement elem2 = doc.CreateElement("ControlSystemBrand");
                elem2.InnerText = this.Brand;
                mainNode.AppendChild(elem2);
            }
            if (!String.IsNullOrEmpty(this.Product))
            {
                XmlElement elem3 = doc.CreateElement("ControlSystemProduct");
                elem3.InnerText = this.Product;
                mainNode.AppendChild(elem3);
            }
            if (!String.IsNullOrEmpty(this.Series))
            {
                XmlElement elem4 = doc.CreateElement("ControlSystemSeries");
                elem4.InnerText = this.Series;
                mainNode.AppendChild(elem4);
            }
            if (!String.IsNullOrEmpty(this.Model))
            {
                XmlElement elem5 = doc.CreateElement("ControlSystemModel");
                elem5.InnerText = this.Model;
                mainNode.AppendChild(elem5);
            }
            if (!String.IsNullOrEmpty(this.SoftwareVersion))
            {
                XmlElement elem6 = doc.CreateElement("ControlSystemSoftwareVersion");
                elem6.InnerText = this.SoftwareVersion;
                mainNode.AppendChild(elem6);
            }
            return mainNode;
        }
    }
}
