/*
 * Keeps an ordered array of Defect entries and converts it to and from XML and a comma-joined
 * string. The XML constructor reads what ToXmlNode writes: a DefectData element holding a Defects
 * element with one child per Defect, each read or written by Defect itself. Adding or removing
 * replaces the whole array, so an array taken earlier from the getter keeps its old contents.
 */
using System.Linq;
using System.Xml;

namespace PelvaNix
{
    /// <summary>
    /// Holds the defect information from a ROI tools QC scan
    /// </summary>
    public class DefectData
    {
        private Defect[] m_defects;
        public Defect[] Defects
        {
            get { return m_defects; }
            // Null stays null; otherwise the entries go into a fresh array, so later changes to
            // the caller's array do not show here.
            set
            {
                if (value == null)
                {
                    m_defects = null;
                    return;
                }

                m_defects = new Defect[value.Count()];
                value.CopyTo(m_defects, 0);
            }
        }

        public DefectData() { m_defects = new Defect[0]; }

        public DefectData(DefectData inCopy)
        {
            // Goes through the setter, so this instance gets its own array holding the same
            // entries.
            Defects = inCopy.Defects;
        }

        /// <summary>
        /// The XmlNode to construct this instance from.
        /// </summary>
        public DefectData(XmlNode node)
        {
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                var child = node.ChildNodes[i];

                if (child.Name.Equals("Defects"))
                {
                    // GetElementsByTagName matches Defect elements at any depth below Defects, not
                    // only direct children.
                    var defectNodes = ((XmlElement)child).GetElementsByTagName("Defect");


                    if (defectNodes != null && defectNodes.Count > 0)
                    {
                        m_defects = new Defect[defectNodes.Count];

                        for (var x = 0; x < m_defects.Length; x++)
                            m_defects[x] = new Defect(defectNodes[x]);
                    }
                }
            }

            // With no Defects element or no Defect inside it, the result is an empty array rather
            // than null.
            if (m_defects == null)
                m_defects = new Defect[0];
        }

        /// <summary>
        /// Converts an instance of this class to an XmlNode.
        /// </summary>
        /// <param name="doc">The XML document to insert the node into.</param>
        public XmlNode ToXmlNode(XmlDocument doc)
        {
            var ddNode = doc.CreateElement("DefectData");

            var defNode = doc.CreateElement("Defects");

            if (m_defects != null)
            {
                for (var x = 0; x < m_defects.Length; x++)
                {
                    var dNode = m_defects[x].ToXmlNode(doc);

                    defNode.AppendChild(dNode);
                }
            }

            ddNode.AppendChild(defNode);

            return ddNode;
        }

        public override string ToString()
        {
            // Appending to a null string treats it as empty, so two defects give
            // "2,<first>,<second>".
            string strout = null;

            if (m_defects == null)
                strout += "0";
            else
            {
                strout += m_defects.Length;

                foreach (Defect defect in m_defects)
                {
                    strout += ",";
                    strout += defect.ToString();
                }
            }

            return strout;
        }

        public override bool Equals(object obj)
        {
            DefectData testObj = (DefectData)obj;
            // Entries are compared pairwise by position, so the same defects in a different order
            // are not equal.
            if (Defects.Length != testObj.Defects.Length)
                return false;

            for(int i = 0; i < Defects.Length; i++)
            {
                if (!(Defects[i].Equals(testObj.Defects[i])))
                    return false;
            }

            return true;
        }

        public void AddDefect(Defect defect)
        {
            // Each call builds an array one longer; with 2 entries the new defect lands at index
            // 2.
            Defect[] defects = new Defect[m_defects.Length + 1];
            m_defects.CopyTo(defects, 0);
            defects[defects.Length - 1] = defect;
            m_defects = defects;
        }

        public void RemoveAllDefects()
        {
            if (m_defects.Length == 0)
                return;

            // Each RemoveDefect(0) call rebuilds the array one shorter until none remain.
            while (m_defects.Length > 0)
                RemoveDefect(0);
        }

        public void RemoveDefect(int defectIndex)
        {
            if (defectIndex < 0 || defectIndex >= m_defects.Length)
                return;

            // With 4 entries and index 1, entry 0 stays at 0 and entries 2 and 3 move to 1 and 2;
            // each kept entry is passed through the Defect constructor.
            Defect[] newDefects = new Defect[m_defects.Length - 1];
            for (int i = 0; i < defectIndex; i++)
                newDefects[i] = new Defect(m_defects[i]);
            for(int i = defectIndex + 1; i < m_defects.Length; i++)
                newDefects[i - 1] = new Defect(m_defects[i]);
            m_defects = newDefects;
        }
    }
}
