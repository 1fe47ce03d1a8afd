using System;
using System.Xml;

namespace SelmeRia
{
    /// <summary>
    /// One reporter of the job, referenced from a measurement set's ReporterIdLink by Id: the
    /// printer's QA, a quality service provider or an automated press control system.
    /// </summary>
    public class PQXReporter
    {
        public string Id;
        public PQXPrinterQA PrinterQA;
        public PQXQualityServiceProvider QualityServiceProvider;
        public PQXAutomatedPressControl AutomatedPressControl;

        void init()
        {
            Id = String.Empty;
            PrinterQA = null;
            QualityServiceProvider = null;
            AutomatedPressControl = null;
        }

        public PQXReporter()
        {
            init();
        }

        /// <summary>
        /// Matches on local name only; a kind of reporter that is absent stays null.
        /// </summary>
        public PQXReporter(XmlNode node)
        {
            init();
            this.Id = PQXFile.XMLFindAttributeValueByLocalName(node, "Id");
            for (int n = 0; n < node.ChildNodes.Count; n++)
            {
                if (node.ChildNodes[n].LocalName == "PrinterQA")
                {
                    this.PrinterQA = new PQXPrinterQA(node.ChildNodes[n]);
                }
                else if (node.ChildNodes[n].LocalName == "QualityServiceProvider")
                {
                    this.QualityServiceProvider = new PQXQualityServiceProvider(node.ChildNodes[n]);
                }
                else if (node.ChildNodes[n].LocalName == "AutomatedPressControl")
                {
                    this.AutomatedPressControl = new PQXAutomatedPressControl(node.ChildNodes[n]);
                }
            }
        }

        /// <summary>
        /// Id is always written; each kind of reporter only when it is set.
        /// </summary>
        public XmlElement ToXMLElement(XmlDocument doc)
        {
            XmlElement mainNode = doc.CreateElement("Reporter");
            mainNode.SetAttribute("Id", this.Id);
            if (this.PrinterQA != null)
            {
                mainNode.AppendChild(this.PrinterQA.ToXMLElement(doc));
            }
            if (this.QualityServiceProvider != null)
            {
                mainNode.AppendChild(this.QualityServiceProvider.ToXMLElement(doc));
            }
            if (this.AutomatedPressControl != null)
            {
                mainNode.AppendChild(this.AutomatedPressControl.ToXMLElement(doc));
            }
            return mainNode;
        }
    }
}
