/*
 * Holds the settings for a trend graph (line or bar, the data type, and for each of five color
 * groups a show flag plus a list of GraphColorInfo entries) and converts them to and from XML. The
 * XmlNode constructor walks the children of a node and matches them by element name. ToXmlNode
 * writes the same element names under a TrendGraphOptions element. In both directions, each color
 * entry reads or writes its own node through GraphColorInfo, so the two formats must stay in step.
 */
using System.Xml;

namespace telraLor
{
    public class TrendGraphOptions
    {
        /// <summary>
        /// Written as lowercase "true" or "false"; on reading, only the exact text "true" counts as
        /// true.
        /// </summary>
        public bool m_IsLine;                   // Line or bar chart
        /// <summary>
        /// Defaults to "Density" in init and is read and written as free text, with no check
        /// against a fixed set of values.
        /// </summary>
        public string m_DataType;

        /// <summary>
        /// The show flags are not set in init, so each keeps the bool default false unless its
        /// element appears in the XML.
        /// </summary>
        public bool m_ShowSolids;
        public GraphColorInfo[] m_WhichSolids;  // solids

        public bool m_ShowTints;                // tints
        public GraphColorInfo[] m_WhichTints;

        public bool m_ShowOverprints;           // overprints
        public GraphColorInfo[] m_WhichOverprints;

        public bool m_ShowGrayBals;
        public GraphColorInfo[] m_WhichGrayBals;

        public bool m_ShowSubstrate;
        public GraphColorInfo[] m_WhichSubstrate;

        public int[] m_scanIndexes;

        /// <summary>
        /// Stored in XML as a BarColor element that wraps a single GraphColorInfo node.
        /// </summary>
        public GraphColorInfo m_BarColor;

        /// <summary>
        /// Supplies the defaults shared by both constructors. The lists start as empty arrays
        /// rather than null, so ToXmlNode's loops can run on lists the XML never supplied.
        /// </summary>
        private void init()
        {
            m_IsLine = false;
            m_DataType = "Density";
            m_WhichSolids = new GraphColorInfo[0];
            m_WhichTints = new GraphColorInfo[0];
            m_WhichOverprints = new GraphColorInfo[0];
            m_WhichGrayBals = new GraphColorInfo[0];
            m_WhichSubstrate = new GraphColorInfo[0];
        }

        public TrendGraphOptions()
        {
            init();
        }

        /// <summary>
        /// Any field whose element is absent keeps its init default, and unrecognised elements are
        /// skipped. If an element appears twice, the later one overwrites the earlier. Name
        /// matching is case-sensitive.
        /// </summary>
        public TrendGraphOptions(XmlNode xmlNode)
        {
            init();

            for (int i = 0; i < xmlNode.ChildNodes.Count; i++)
            {
                XmlNode thisNode = xmlNode.ChildNodes[i];
                if (thisNode.Name.Equals("IsLine"))
                {
                    // A strict text test: "true" gives true, while "True", "1" or " true" all give
                    // false.
                    m_IsLine = (thisNode.InnerText == "true");
                }
                else if (thisNode.Name.Equals("DataType"))
                {
                    m_DataType = thisNode.InnerText;
                }
                else if (thisNode.Name.Equals("ShowSolids"))
                {
                    m_ShowSolids = (thisNode.InnerText == "true");
                }
                else if (thisNode.Name.Equals("WhichSolids"))
                {
                    // Replaces the empty default outright, with one entry per child node. For
                    // example, a WhichSolids element with three children yields a three-entry
                    // array in document order.
                    m_WhichSolids = new GraphColorInfo[thisNode.ChildNodes.Count];
                    for (int j = 0; j < m_WhichSolids.Length; j++)
                    {
                        m_WhichSolids[j] = new GraphColorInfo(thisNode.ChildNodes[j]);
                    }
                }
                else if (thisNode.Name.Equals("ShowTints"))
                {
                    m_ShowTints = (thisNode.InnerText == "true");
                }
                else if (thisNode.Name.Equals("WhichTints"))
                {
                    m_WhichTints = new GraphColorInfo[thisNode.ChildNodes.Count];
                    for (int j = 0; j < m_WhichTints.Length; j++)
                    {
                        m_WhichTints[j] = new GraphColorInfo(thisNode.ChildNodes[j]);
                    }
                }
                else if (thisNode.Name.Equals("ShowOverprints"))
                {
                    m_ShowOverprints = (thisNode.InnerText == "true");
                }
                else if (thisNode.Name.Equals("WhichOverprints"))
                {
                    m_WhichOverprints = new GraphColorInfo[thisNode.ChildNodes.Count];
                    for (int j = 0; j < m_WhichOverprints.Length; j++)
                    {
                        m_WhichOverprints[j] = new GraphColorInfo(thisNode.ChildNodes[j]);
                    }
                }
                else if (thisNode.Name.Equals("ShowGrayBals"))
                {
                    m_ShowGrayBals = (thisNode.InnerText == "true");
                }
                else if (thisNode.Name.Equals("WhichGrayBals"))
                {
                    m_WhichGrayBals = new GraphColorInfo[thisNode.ChildNodes.Count];
                    for (int j = 0; j < m_WhichGrayBals.Length; j++)
                    {
                        m_WhichGrayBals[j] = new GraphColorInfo(thisNode.ChildNodes[j]);
                    }
                }
                else if (thisNode.Name.Equals("ShowSubstrate"))
                {
                    m_ShowSubstrate = (thisNode.InnerText == "true");
                }
                else if (thisNode.Name.Equals("WhichSubstrate"))
                {
                    m_WhichSubstrate = new GraphColorInfo[thisNode.ChildNodes.Count];
                    for (int j = 0; j < m_WhichSubstrate.Length; j++)
                    {
                        m_WhichSubstrate[j] = new GraphColorInfo(thisNode.ChildNodes[j]);
                    }
                }
                else if (thisNode.Name.Equals("BarColor"))
                {
                    // Reads only the first child, matching the single node that ToXmlNode places
                    // inside BarColor.
                    m_BarColor = new GraphColorInfo(thisNode.ChildNodes[0]);
                }
            }
        }

        /// <summary>
        /// Creates the element with doc but does not attach it, so the caller must append the
        /// result. The order of the children is fixed here, but the parser matches by name and does
        /// not depend on it. An empty list still produces an empty element, which parses back to an
        /// empty array.
        /// </summary>
        public XmlNode ToXmlNode(XmlDocument doc)
        {
            XmlElement topNode = doc.CreateElement("TrendGraphOptions");

            XmlElement isLineNode = doc.CreateElement("IsLine");
            // Writes lowercase words so that the parser's exact "true" test reads the value back
            // unchanged.
            isLineNode.InnerText = (m_IsLine ? "true" : "false");
            topNode.AppendChild(isLineNode);

            XmlElement dataTypeNode = doc.CreateElement("DataType");
            dataTypeNode.InnerText = m_DataType;
            topNode.AppendChild(dataTypeNode);

            XmlElement showSolidsNode = doc.CreateElement("ShowSolids");
            showSolidsNode.InnerText = (m_ShowSolids ? "true" : "false");
            topNode.AppendChild(showSolidsNode);

            XmlElement whichSolidsNode = doc.CreateElement("WhichSolids");
            // Each entry serialises itself, and array order is kept, so parsing the output
            // rebuilds the list in the same order.
            for (int i = 0; i < m_WhichSolids.Length; i++)
            {
                XmlNode childNode = m_WhichSolids[i].ToXmlNode(doc);
                whichSolidsNode.AppendChild(childNode);
            }
            topNode.AppendChild(whichSolidsNode);

            XmlElement showTintsNode = doc.CreateElement("ShowTints");
            showTintsNode.InnerText = (m_ShowTints ? "true" : "false");
            topNode.AppendChild(showTintsNode);

            XmlElement whichTintsNode = doc.CreateElement("WhichTints");
            for (int i = 0; i < m_WhichTints.Length; i++)
            {
                XmlNode childNode = m_WhichTints[i].ToXmlNode(doc);
                whichTintsNode.AppendChild(childNode);
            }
            topNode.AppendChild(whichTintsNode);

            XmlElement showOverprintsNode = doc.CreateElement("ShowOverprints");
            showOverprintsNode.InnerText = (m_ShowOverprints ? "true" : "false");
            topNode.AppendChild(showOverprintsNode);

            XmlElement whichOverprintsNode = doc.CreateElement("WhichOverprints");
            for (int i = 0; i < m_WhichOverprints.Length; i++)
            {
                XmlNode childNode = m_WhichOverprints[i].ToXmlNode(doc);
                whichOverprintsNode.AppendChild(childNode);
            }
            topNode.AppendChild(whichOverprintsNode);

            XmlElement showGrayBalsNode = doc.CreateElement("ShowGrayBals");
            showGrayBalsNode.InnerText = (m_ShowGrayBals ? "true" : "false");
            topNode.AppendChild(showGrayBalsNode);

            XmlElement whichGrayBalsNode = doc.CreateElement("WhichGrayBals");
            for (int i = 0; i < m_WhichGrayBals.Length; i++)
            {
                XmlNode childNode = m_WhichGrayBals[i].ToXmlNode(doc);
                whichGrayBalsNode.AppendChild(childNode);
            }
            topNode.AppendChild(whichGrayBalsNode);

            XmlElement showSubstrateNode = doc.CreateElement("ShowSubstrate");
            showSubstrateNode.InnerText = (m_ShowSubstrate ? "true" : "false");
            topNode.AppendChild(showSubstrateNode);

            XmlElement whichSubstrateNode = doc.CreateElement("WhichSubstrate");
            for (int i = 0; i < m_WhichSubstrate.Length; i++)
            {
                XmlNode childNode = m_WhichSubstrate[i].ToXmlNode(doc);
                whichSubstrateNode.AppendChild(childNode);
            }
            topNode.AppendChild(whichSubstrateNode);

            XmlElement barColorNode = doc.CreateElement("BarColor");
            // Nested inside BarColor so that the parser can find the color as that element's first
            // child.
            XmlNode barColorInfoNode = m_BarColor.ToXmlNode(doc);
            barColorNode.AppendChild(barColorInfoNode);
            topNode.AppendChild(barColorNode);

            // The result round-trips through the XmlNode constructor for every field it writes.
            return topNode;
        }
    }
}
