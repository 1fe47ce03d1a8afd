/*
 * Keeps an ordered array of InkRegistration entries and converts it to and from XML and a
 * comma-joined string. The XML constructor expects what ToXmlNode produces: an InkRegistrationData
 * element holding InkRegistrations, whose InkRegistration children each carry a DateRecorded and
 * one Ink element per name and score. Adding or removing replaces the array instead of editing it,
 * so callers still holding an array from the getter keep seeing the old contents.
 */
using System.Linq;
using System.Xml;

namespace PelvaNix
{
    /// <summary>
    /// Holds the ink registration information.
    /// </summary>
    public class InkRegistrationData
    {
        private InkRegistration[] m_inkRegistrations;
        public InkRegistration[] InkRegistrations
        {
            get { return m_inkRegistrations; }
            set
            {
                // Null stays null; otherwise the references go into a fresh array, so later
                // changes to the caller's array do not show here.
                if (value == null)
                {
                    m_inkRegistrations = null;
                    return;
                }

                m_inkRegistrations = new InkRegistration[value.Count()];
                value.CopyTo(m_inkRegistrations, 0);
            }
        }

        public InkRegistrationData() { m_inkRegistrations = new InkRegistration[0]; }

        public InkRegistrationData(InkRegistrationData inCopy)
        {
            // InkRegistration is a class, so the new array holds the same instances as the source
            // and a change to one entry shows through both.
            InkRegistrations = inCopy.InkRegistrations;
        }

        /// <summary>
        /// The XmlNode to construct this instance from.
        /// </summary>
        public InkRegistrationData(XmlNode node)
        {
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                var child = node.ChildNodes[i];

                if (child.Name.Equals("InkRegistrations"))
                {
                    // GetElementsByTagName matches InkRegistration elements at any depth below
                    // InkRegistrations, not only direct children.
                    var inkRegNodes = ((XmlElement)child).GetElementsByTagName("InkRegistration");


                    if (inkRegNodes != null && inkRegNodes.Count > 0)
                    {
                        m_inkRegistrations = new InkRegistration[inkRegNodes.Count];

                        // Each entry reads its own date, turned to local time, and adds one name
                        // and score pair per Ink child.
                        for (var x = 0; x < m_inkRegistrations.Length; x++)
                            m_inkRegistrations[x] = new InkRegistration(inkRegNodes[x]);
                    }
                }
            }

            // With no InkRegistrations element or no entries inside it, the result is an empty
            // array rather than null.
            if (m_inkRegistrations == null)
                m_inkRegistrations = new InkRegistration[0];
        }

        /// <summary>
        /// Converts an instance of this class to an XmlNode.
        /// </summary>
        /// <param name="doc">The XML document to insert the node into.</param>
        public XmlNode ToXmlNode(XmlDocument doc)
        {
            var ddNode = doc.CreateElement("InkRegistrationData");

            var defNode = doc.CreateElement("InkRegistrations");

            if (m_inkRegistrations != null)
            {
                for (var x = 0; x < m_inkRegistrations.Length; x++)
                {
                    var dNode = m_inkRegistrations[x].ToXmlNode(doc);

                    defNode.AppendChild(dNode);
                }
            }

            ddNode.AppendChild(defNode);

            return ddNode;
        }

        public override string ToString()
        {
            string strout = null;

            if (m_inkRegistrations == null)
                strout += "0";
            else
            {
                // The count comes first, and each entry's own text also holds commas, so one
                // registration with one ink gives "1,<date>,<name>,<score>".
                strout += m_inkRegistrations.Length;

                foreach (InkRegistration inkReg in m_inkRegistrations)
                {
                    strout += ",";
                    strout += inkReg.ToString();
                }
            }

            return strout;
        }

        public override bool Equals(object obj)
        {
            InkRegistrationData testObj = (InkRegistrationData)obj;
            if (InkRegistrations.Length != testObj.InkRegistrations.Length)
                return false;

            for(int i = 0; i < InkRegistrations.Length; i++)
            {
                // InkRegistration.Equals compares only DateRecorded and the number of dictionary
                // pairs, so entries with the same time and ink count match even when names or
                // scores differ.
                if (!(InkRegistrations[i].Equals(testObj.InkRegistrations[i])))
                    return false;
            }

            return true;
        }

        public void AddInkRegistration(InkRegistration inkReg)
        {
            // Each call builds an array one longer and puts the new entry last.
            InkRegistration[] inkRegs = new InkRegistration[m_inkRegistrations.Length + 1];
            m_inkRegistrations.CopyTo(inkRegs, 0);
            inkRegs[inkRegs.Length - 1] = inkReg;
            m_inkRegistrations = inkRegs;
        }

        public void RemoveInkRegistration(int inkRegIndex)
        {
            // An index outside the array is ignored without any change.
            if (inkRegIndex < 0 || inkRegIndex >= m_inkRegistrations.Length)
                return;

            InkRegistration[] newInkRegs = new InkRegistration[m_inkRegistrations.Length - 1];
            for (int i = 0; i < inkRegIndex; i++)
                newInkRegs[i] = new InkRegistration(m_inkRegistrations[i]);
            for (int i = inkRegIndex + 1; i < m_inkRegistrations.Length; i++)
                newInkRegs[i - 1] = new InkRegistration(m_inkRegistrations[i]);
            m_inkRegistrations = newInkRegs;
        }

    }
}
