/*
 * Describes one ink channel and converts it to and from an Ink XML element: an Id attribute plus
 * optional children for print order, name, channel name, channel type, ink type and print method.
 * Sentinel values mark unset fields: -1 for PrintOrder and the undefined member for each enum.
 * ToXMLElement omits any field still at its sentinel, so unset values never appear in the output.
 */
using System;
using System.Globalization;
using System.Xml;

namespace SelmeRia
{
    public class PQXInk
    {
        public string Id;
        public int PrintOrder;
        public string Name;
        public InkChannelNameType ChannelName;
        public InkChannelTypeType ChannelType;
        public InkTypeType InkType;
        public PrintMethodType PrintMethod;


        void init()
        {
            Id = String.Empty;
            // -1 means no print order; any value of 0 or more is written.
            PrintOrder = -1;
            Name = String.Empty;
            ChannelName = InkChannelNameType.undefined;
            ChannelType = InkChannelTypeType.undefined;
            InkType = InkTypeType.undefined;
            PrintMethod = PrintMethodType.undefined;
        }

        public PQXInk()
        {
            init();
        }
        public PQXInk(XmlNode node)
        {
            init(); 
            this.Id = PQXFile.XMLFindAttributeValueByLocalName(node, "Id");
            for (int n = 0; n < node.ChildNodes.Count; n++)
            {
                if (node.ChildNodes[n].LocalName == "InkPrintOrder")
                {
                    // InkPrintOrder is read with NumberStyles.Any and the invariant culture, so
                    // surrounding spaces, a sign or thousands separators are accepted; for example
                    // " 1,200 " gives 1200. A value that is present but unparseable leaves 0, not
                    // -1, so it is written back as 0.
                    int printOrder = 0;
                    int.TryParse(node.ChildNodes[n].InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out printOrder);
                    this.PrintOrder = printOrder;
                }
                else if (node.ChildNodes[n].LocalName == "InkName")
                {
                    this.Name = node.ChildNodes[n].InnerText;
                }
                else if (node.ChildNodes[n].LocalName == "InkChannelName")
                {
                    // Each of the four enum children is read with Enum.Parse. It is case-sensitive
                    // and throws on a name that is not a member, which aborts reading the whole
                    // Ink. It also accepts a numeric string as the underlying value.
                    this.ChannelName = (InkChannelNameType)Enum.Parse(typeof(InkChannelNameType), node.ChildNodes[n].InnerText);
                }
                else if (node.ChildNodes[n].LocalName == "InkChannelType")
                {
                    this.ChannelType = (InkChannelTypeType)Enum.Parse(typeof(InkChannelTypeType), node.ChildNodes[n].InnerText);
                }
                else if (node.ChildNodes[n].LocalName == "InkType")
                {
                    this.InkType = (InkTypeType)Enum.Parse(typeof(InkTypeType), node.ChildNodes[n].InnerText);
                }
                else if (node.ChildNodes[n].LocalName == "InkPrintMethod")
                 {
                    this.PrintMethod = (PrintMethodType)Enum.Parse(typeof(PrintMethodType), node.ChildNodes[n].InnerText);
                }
            }
        }
        /// <summary>
        /// Id is always written. Every other child is written only when it differs from its
        /// sentinel, and enums are written as member names so the parser above can read them back.
        /// </summary>
        public XmlElement ToXMLElement(XmlDocument doc)
        {
            XmlElement mainNode = doc.CreateElement("Ink");
            mainNode.SetAttribute("Id", this.Id);
            if (this.PrintOrder > -1)
            {
                XmlElement elem1 = doc.CreateElement("InkPrintOrder");
                elem1.InnerText = this.PrintOrder.ToString();
                mainNode.AppendChild(elem1);
            }
            if (!String.IsNullOrEmpty(this.Name))
            {
                XmlElement elem2 = doc.CreateElement("InkName");
                elem2.InnerText = this.Name;
                mainNode.AppendChild(elem2);
            }
            if (this.ChannelName != InkChannelNameType.undefined)
            {
                XmlElement elem3 = doc.CreateElement("InkChannelName");
                elem3.InnerText = this.ChannelName.ToString();
                mainNode.AppendChild(elem3);
            }
            if (this.ChannelType != InkChannelTypeType.undefined)
            {
                XmlElement elem4 = doc.CreateElement("InkChannelType");
                elem4.InnerText = this.ChannelType.ToString();
                mainNode.AppendChild(elem4);
            }
            if (this.InkType != InkTypeType.undefined)
            {
                XmlElement elem5 = doc.CreateElement("InkType");
                elem5.InnerText = this.InkType.ToString();
                mainNode.AppendChild(elem5);
            }
            if (this.PrintMethod != PrintMethodType.undefined)
            {
                XmlElement elem6 = doc.CreateElement("InkPrintMethod");
                elem6.InnerText = this.PrintMethod.ToString();
                mainNode.AppendChild(elem6);
            }
            return mainNode;
        }
    }
}
