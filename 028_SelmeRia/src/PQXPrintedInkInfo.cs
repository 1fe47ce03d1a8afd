/*
 * Records which ink a printed area uses and at what tint, mapping a PrintedInkInfo element with
 * InkIdLink, TintValue and PQXSolidInkParentIdLink children to three fields. The two link fields
 * are kept as raw strings, and nothing here checks them against other elements.
 */
using System;
using System.Xml;

namespace SelmeRia
{
    public class PQXPrintedInkInfo // xml: PrintedInkInfo 
    {
        public String InkIdLink;
        public int TintValue;
        public String PQXSolidInkParentIdLink;  // String

        void init()
        {
            InkIdLink = String.Empty;
            TintValue = 0;
            PQXSolidInkParentIdLink = String.Empty;
        }

        public PQXPrintedInkInfo()
        {
            init();
        }
        public PQXPrintedInkInfo(XmlNode node)
        {
            init();

            // Children are matched by local name in any order, and a repeated child overwrites the
            // earlier one.
            for (int n = 0; n < node.ChildNodes.Count; n++)
            {
                if (node.ChildNodes[n].LocalName == "InkIdLink")
                {
                    this.InkIdLink = node.ChildNodes[n].InnerText;
                }
                else if (node.ChildNodes[n].LocalName == "TintValue")
                {
                    // Uses int.TryParse with the current culture and no fraction allowed, so a
                    // value such as "50.5", or any non-numeric text, becomes 0.
                    int tintValue;
                    int.TryParse(node.ChildNodes[n].InnerText ,out tintValue);
                    this.TintValue = tintValue;
                    
                }
                else if (node.ChildNodes[n].LocalName == "PQXSolidInkParentIdLink")
                {
                    this.PQXSolidInkParentIdLink = node.ChildNodes[n].InnerText;
                }
            }
        }

        public XmlElement ToXMLElement(XmlDocument doc)
        {
            XmlElement mainNode = doc.CreateElement("PrintedInkInfo");
            if (!String.IsNullOrEmpty(this.InkIdLink))
            {
                XmlElement elem1 = doc.CreateElement("InkIdLink");
                elem1.InnerText = this.InkIdLink;
                mainNode.AppendChild(elem1);
            }
            // 0 counts as unset and is not written, so a stored tint of 0 and a missing TintValue
            // element read back the same.
            if (this.TintValue != 0)
            {
                XmlElement elem2 = doc.CreateElement("TintValue");
                elem2.InnerText = this.TintValue.ToString();
                mainNode.AppendChild(elem2);
            }
            if (!String.IsNullOrEmpty(this.PQXSolidInkParentIdLink))
            {
                XmlElement elem4 = doc.CreateElement("PQXSolidInkParentIdLink");
                elem4.InnerText = this.PQXSolidInkParentIdLink;
                mainNode.AppendChild(elem4);
            }
            return mainNode;

        }
    }
}
