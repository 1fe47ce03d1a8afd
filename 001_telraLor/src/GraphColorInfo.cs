/*
 * Holds one color-graph entry (patch type, ink index, dot percent, display color and CMY value).
 * The entry is read from and written to an XML element, and it can be matched against the patches
 * of a job's color bar. The XML constructor reads child elements by name, and ToXmlNode writes
 * those same names back. ColorNameFromJob uses DoesPatchMatch to find the first matching patch,
 * then looks up a description by that patch's position.
 */
using System;
using PelvaNix;
using System.Xml;
using System.Drawing;

namespace telraLor
{
    public class GraphColorInfo
    {
        public PatchType m_PatchType;
        public int m_InkIndex;
        public double m_DotPercent;
        public Color m_Color;
        public CMY m_CMY;

        /// <summary>
        /// Both constructors share these defaults. The XML constructor calls this first, so any
        /// element missing from the node keeps its default, and m_InkIndex and m_DotPercent stay at
        /// 0.
        /// </summary>
        private void init()
        {
            m_PatchType = PatchType.NONE;
            m_Color = Color.White;
            m_CMY = new CMY();
        }

        public GraphColorInfo()
        {
            init();
        }

        public GraphColorInfo(XmlNode xmlNode)
        {
            init();

            // Child elements with other names are ignored. If a name appears twice, the later
            // element overwrites the earlier value.
            for (int i = 0; i < xmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = xmlNode.ChildNodes[i];
                if (node.Name.Equals("PatchType"))
                    m_PatchType = Patch.StringToPatchType(node.InnerText);
                else if (node.Name.Equals("InkIndex"))
                {
                    int t;
                    // When the text does not parse, TryParse leaves the current value in place
                    // instead of throwing.
                    if (int.TryParse(node.InnerText, out t))
                        m_InkIndex = t;
                }
                else if (node.Name.Equals("DotPercent"))
                {
                    double t;
                    if (double.TryParse(node.InnerText, out t))
                        m_DotPercent = t;
                }
                else if (node.Name.Equals("Color"))
                {
                    // This needs at least three comma-separated integers: "255,128,0" gives R=255,
                    // G=128, B=0. Fewer tokens or non-numeric text throw here, and the
                    // three-argument FromArgb sets alpha to 255.
                    string[] tokens = node.InnerText.Split(',');
                    m_Color = Color.FromArgb(int.Parse(tokens[0]), int.Parse(tokens[1]), int.Parse(tokens[2]));
                }
                else if (node.Name.Equals("CMY"))
                {
                    m_CMY = new CMY(node.InnerText);
                }
            }
        }


        public XmlNode ToXmlNode(XmlDocument doc)
        {
            XmlElement parentElement = doc.CreateElement("GraphColorInfo");
            XmlElement childElement;

            childElement = doc.CreateElement("PatchType");
            childElement.InnerText = m_PatchType.ToString();
            parentElement.AppendChild(childElement);

            childElement = doc.CreateElement("InkIndex");
            childElement.InnerText = m_InkIndex.ToString();
            parentElement.AppendChild(childElement);

            childElement = doc.CreateElement("DotPercent");
            // The value is written with two decimals, so 33.333 is stored as "33.33" and reads
            // back as that rounded value, which is what the DP branch of DoesPatchMatch then
            // compares exactly.
            childElement.InnerText = m_DotPercent.ToString("F2");
            parentElement.AppendChild(childElement);

            childElement = doc.CreateElement("Color");
            // Only R, G and B are written, which matches the three tokens the XML constructor
            // reads.
            childElement.InnerText = String.Format("{0:D},{1:D},{2:D}", m_Color.R, m_Color.G, m_Color.B);
            parentElement.AppendChild(childElement);

            childElement = doc.CreateElement("CMY");
            childElement.InnerText = m_CMY.ToString();
            parentElement.AppendChild(childElement);


            return parentElement;
        }

        public bool DoesPatchMatch(Patch patch)
        {
            //first test is whether they are the same type of patch
            if (patch.PatchType != m_PatchType)
                return false;

            //now check the important parameters for each patch type to see if they match
            bool matched = false;
            // Each type compares only the fields that identify it: SD by ink index, DP by ink
            // index and dot percent, BAL by CMY. PAP, BSUMono and Grayscale match on type alone,
            // and any other type, NONE included, never matches.
            switch (m_PatchType)
            {
                case PatchType.SD:
                    if (m_InkIndex == patch.InkIndex)
                        matched = true;
                    break;
                case PatchType.DP:
                    if (m_InkIndex == patch.InkIndex && m_DotPercent == patch.DotPercent)
                        matched = true;
                    break;
                case PatchType.PAP:
                case PatchType.BSUMono:
                case PatchType.Grayscale:
                    matched = true;
                    break;
                case PatchType.BAL:
                    // This relies on the == operator as defined for CMY.
                    if (m_CMY == patch.CMY)
                        matched = true;
                    break;
                default:
                    break;
            }

            return matched;
        }

        public string ColorNameFromJob(Job job)
        {
            string colorName = "";
            // If the color bar has patches, the first match wins and its index i is passed as the
            // lookup position. If no patch matches, "" is returned. If the bar has no patches, the
            // stored ink index is used instead.
            if (job.ColorBar.PatchCount > 0)
            {
                for (int i = 0; i < job.ColorBar.PatchCount; i++)
                {
                    if (DoesPatchMatch(job.ColorBar.Patches[i]))
                    {
                        colorName = JobUtils.findColorDescription(job, i, false);
                        break;
                    }
                }
            }
            else
            {
                colorName = JobUtils.findColorDescription(job, m_InkIndex, false);
            }
            return colorName;
        }
    }
}
