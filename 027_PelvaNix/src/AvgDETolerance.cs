using System;
using System.Linq;
using System.Xml;

namespace PelvaNix
{
    /// <summary>
    /// The largest average delta e a job allows, and one apply flag per colour bar patch (or per
    /// ink when the bar has no patches) saying whether that patch counts in the average.
    /// </summary>
    public class AvgDETolerance
    {
        private double m_maxAllowedAvgDE = Job.DEFAULT_MAX_ALLOWED_AVG_DE;
        private bool[] m_applyFlags = new bool[0];

        public AvgDETolerance()
        {
        }

        public AvgDETolerance(AvgDETolerance inCopy)
        {
            m_maxAllowedAvgDE = inCopy.m_maxAllowedAvgDE;
            m_applyFlags = (bool[])inCopy.m_applyFlags.Clone();
        }

        /// <summary>
        /// The XmlNode to construct this instance from.
        /// </summary>
        public AvgDETolerance(XmlNode node)
        {
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                XmlNode child = node.ChildNodes[i];
                if (child.Name.Equals("MaxAllowedAvgDE"))
                {
                    m_maxAllowedAvgDE = double.Parse(child.InnerText, Culture.USCultInfo);
                }
                else if (child.Name.Equals("ApplyFlags"))
                {
                    m_applyFlags = child.InnerText.Length == 0
                        ? new bool[0]
                        : child.InnerText.Split(',').Select(bool.Parse).ToArray();
                }
            }
        }

        /// <summary>
        /// Converts an instance of this class to an XmlNode.
        /// </summary>
        /// <param name="doc">The XML document to insert the node into.</param>
        public XmlNode ToXmlNode(XmlDocument doc)
        {
            XmlElement tolNode = doc.CreateElement("AvgDETolerance");

            XmlElement maxNode = doc.CreateElement("MaxAllowedAvgDE");
            maxNode.InnerText = m_maxAllowedAvgDE.ToString("F2", Culture.USCultInfo);
            tolNode.AppendChild(maxNode);

            XmlElement flagsNode = doc.CreateElement("ApplyFlags");
            flagsNode.InnerText = string.Join(",", m_applyFlags.Select(f => f.ToString()));
            tolNode.AppendChild(flagsNode);

            return tolNode;
        }

        /// <summary>
        /// Starts over with numPatches flags, every patch applied.
        /// </summary>
        public void InitApplyFlags(int numPatches)
        {
            m_applyFlags = Enumerable.Repeat(true, numPatches).ToArray();
        }

        /// <summary>
        /// Keeps the flags of the patches that remain; patches added at the end are applied.
        /// </summary>
        public void SetNumApplyFlags(int numPatches)
        {
            bool[] flags = Enumerable.Repeat(true, numPatches).ToArray();
            Array.Copy(m_applyFlags, flags, Math.Min(m_applyFlags.Length, numPatches));
            m_applyFlags = flags;
        }

        public override bool Equals(object obj)
        {
            AvgDETolerance testObj = obj as AvgDETolerance;
            if (testObj == null)
                return false;

            return m_maxAllowedAvgDE == testObj.m_maxAllowedAvgDE
                && m_applyFlags.SequenceEqual(testObj.m_applyFlags);
        }
    }
}
