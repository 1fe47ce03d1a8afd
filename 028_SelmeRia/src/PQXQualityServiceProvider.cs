/*
 * Holds what a quality service provider reports (company, location, reporting person, contact,
 * date received and comments) and converts it to and from a QualityServiceProvider XML element.
 * Both constructors call init, so every field starts as String.Empty. The node constructor then
 * fills fields from recognized children, and ToXMLElement writes only the non-empty ones in a
 * fixed order. All values, including the date, are kept as raw text.
 */
using System;
using System.Xml;


namespace SelmeRia
{
    public class PQXQualityServiceProvider
    {
        public string CompanyName;
        public string Location;
        public string ReportingPerson;
        public string Contact;
        /// <summary>
        /// Kept as the element's text with no date parsing, so whatever format the file uses passes
        /// through unchanged.
        /// </summary>
        public string DateReceivedFromPrinter;
        public string ReporterComments;

        /// <summary>
        /// A field added to the class without a line here would stay null and, being null, would be
        /// skipped by ToXMLElement.
        /// </summary>
        void init()
        {
            CompanyName = String.Empty;
            Location = String.Empty;
            ReportingPerson = String.Empty;
            Contact = String.Empty;
            DateReceivedFromPrinter = String.Empty;
            ReporterComments = String.Empty;
        }

        public PQXQualityServiceProvider()
        {
            init();
        }
       
        public PQXQualityServiceProvider(XmlNode node)
        {
            init();

            // Children are matched by local name in any order. Location and Contact come from
            // LocationDesignator and ContactDesignator, unknown children are skipped, and a
            // duplicate overwrites the earlier value.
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
                else if (node.ChildNodes[n].LocalName == "ReportingPerson")
                {
                    this.ReportingPerson = node.ChildNodes[n].InnerText;
                }
                else if (node.ChildNodes[n].LocalName == "ContactDesignator")
                {
                    this.Contact = node.ChildNodes[n].InnerText;
                }
                else if (node.ChildNodes[n].LocalName == "DateReceivedFromPrinter")
                {
                    this.DateReceivedFromPrinter = node.ChildNodes[n].InnerText;
                }
                else if (node.ChildNodes[n].LocalName == "ReporterComments")
                {
                    this.ReporterComments = node.ChildNodes[n].InnerText;
                }
            }
        }
        /// <summary>
        /// The element is created in doc but not appended anywhere. Output order is CompanyName,
        /// LocationDesignator, ReportingPerson, ContactDesignator, DateReceivedFromPrinter,
        /// ReporterComments, whatever order the input had.
        /// </summary>
        public XmlElement ToXMLElement(XmlDocument doc)
        {
            XmlElement mainNode = doc.CreateElement("QualityServiceProvider");
            if (!String.IsNullOrEmpty(this.CompanyName))
            {
                XmlElement elem1 = doc.CreateElement("CompanyName");
                elem1.InnerText = this.CompanyName;
                mainNode.AppendChild(elem1);
            }
            if (!String.IsNullOrEmpty(this.Location))
            {
                XmlElement elem2 = doc.CreateElement("LocationDesignator");
                elem2.InnerText = this.Location;
                mainNode.AppendChild(elem2);
            }
            if (!String.IsNullOrEmpty(this.ReportingPerson))
            {
                XmlElement elem3 = doc.CreateElement("ReportingPerson");
                elem3.InnerText = this.ReportingPerson;
                mainNode.AppendChild(elem3);
            }
            if (!String.IsNullOrEmpty(this.Contact))
            {
                XmlElement elem4 = doc.CreateElement("ContactDesignator");
                elem4.InnerText = this.Contact;
                mainNode.AppendChild(elem4);
            }
            if (!String.IsNullOrEmpty(this.DateReceivedFromPrinter))
            {
                XmlElement elem5 = doc.CreateElement("DateReceivedFromPrinter");
                elem5.InnerText = this.DateReceivedFromPrinter;
                mainNode.AppendChild(elem5);
            }
            if (!String.IsNullOrEmpty(this.ReporterComments))
            {
                XmlElement elem6 = doc.CreateElement("ReporterComments");
                elem6.InnerText = this.ReporterComments;
                mainNode.AppendChild(elem6);
            }
            return mainNode;
        }
    }
}
