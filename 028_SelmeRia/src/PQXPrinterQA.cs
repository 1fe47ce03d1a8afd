/*
 * Carries the printer's QA report details (reporting person, contact and comments) and converts
 * them to and from a PrinterQA XML element. The node constructor resets all three fields to
 * String.Empty and then copies the text of each recognized child. ToXMLElement writes back only
 * the non-empty fields.
 */
using System;
using System.Xml;

namespace SelmeRia
{
    public class PQXPrinterQA
    {
        public string ReportingPerson;
        public string Contact;
        public string ReporterComments;

        public PQXPrinterQA()
        {
            ReportingPerson = String.Empty;
            Contact = String.Empty;
            ReporterComments = String.Empty;
        }

        public PQXPrinterQA(XmlNode node)
        {
            ReportingPerson = String.Empty;
            Contact = String.Empty;
            ReporterComments = String.Empty;
            // Matching is by local name in any order. Contact is read from a ContactDesignator
            // element, and a repeated child keeps the last value.
            for (int n = 0; n < node.ChildNodes.Count; n++)
            {
                if (node.ChildNodes[n].LocalName == "ReportingPerson")
                {
                    this.ReportingPerson = node.ChildNodes[n].InnerText;
                }
                else if (node.ChildNodes[n].LocalName == "ContactDesignator")
                {
                    this.Contact = node.ChildNodes[n].InnerText;
                }
                else if (node.ChildNodes[n].LocalName == "ReporterComments")
                {
                    this.ReporterComments = node.ChildNodes[n].InnerText;
                }
            }
        }

        /// <summary>
        /// Returns an element owned by doc but not attached. Children appear in the fixed order
        /// ReportingPerson, ContactDesignator, ReporterComments.
        /// </summary>
        public XmlElement ToXMLElement(XmlDocument doc)
        {
            XmlElement mainNode = doc.CreateElement("PrinterQA");
            if (!String.IsNullOrEmpty(this.ReportingPerson))
            {
                XmlElement elem1 = doc.CreateElement("ReportingPerson");
                elem1.InnerText = this.ReportingPerson;
                mainNode.AppendChild(elem1);
            }
            if (!String.IsNullOrEmpty(this.Contact))
            {
                XmlElement elem2 = doc.CreateElement("ContactDesignator");
                elem2.InnerText = this.Contact;
                mainNode.AppendChild(elem2);
            }
            if (!String.IsNullOrEmpty(this.ReporterComments))
            {
                XmlElement elem3 = doc.CreateElement("ReporterComments");
                elem3.InnerText = this.ReporterComments;
                mainNode.AppendChild(elem3);
            }
            return mainNode;
        }
    }
}
