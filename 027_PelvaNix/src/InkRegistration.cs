using System;
using System.Globalization;
using System.Xml;
using System.Collections.Generic;

namespace PelvaNix
{

    /// <summary>
    /// A class representing a single colorant registration occurrence (i.e. a single time the inks registered).
    /// </summary>
    public class InkRegistration
    {
        public static int NumProperties
        {
            get
            {
                return 1;
            }
        }

        private DateTime m_dateRecorded = DateTime.Now;
        /// <summary>
        /// The property that records when this registration occurred.
        /// </summary>
        public DateTime DateRecorded
        {
            get { return m_dateRecorded; }
            set { m_dateRecorded = value; }
        }

        private string m_inkName = "";
        /// <summary>
        /// The name of this ink in the ink registration.
        /// </summary>
        public string InkName
        {
            get { return m_inkName; }
            set { m_inkName = value; }
        }
        private Dictionary<string, string> m_inkRegDict = new Dictionary<string, string>();
        /// <summary>
        /// A dictionary which holds all the ink name and reg score pairs for this instanceof registration data.
        /// </summary>
        public Dictionary<string, string> InkRegDict
        {
            get { return m_inkRegDict; }
            set { m_inkRegDict = value; }
        }
        private int m_regScore;
        /// <summary>
        /// The internal score for all the inks in this instance's dictionary.
        /// </summary>
        public int RegScore
        {
            get { return m_regScore; }
            set { m_regScore = value; }
        }

        /// <summary>
        /// Constructs a new empty instance of an InkRegistration.
        /// </summary>
        public InkRegistration()
        { }

        /// <summary>
        /// Constructs a new instance from an existing InkRegistration.
        /// </summary>
        /// <param name="inCopy">The InkRegistration to construct a new instance from.</param>
        public InkRegistration(InkRegistration inCopy)
        {
            if (inCopy == null)
                return;

            DateRecorded = inCopy.DateRecorded;
            // The dictionary is copied, so changes through either instance do not show in the other.
            m_inkName = inCopy.m_inkName;
            m_regScore = inCopy.m_regScore;
            m_inkRegDict = new Dictionary<string, string>(inCopy.m_inkRegDict);
        }

        /// <summary>
        /// Constructs a new instance from a string.
        /// </summary>
        /// <param name="inString">The string to construct a new instance from.</param>
        public InkRegistration(string inString)
        {
            // The next lines read three fields; a string with fewer than three comma-separated
            // parts leaves this instance empty.
            string[] properties = inString.Split(',');
            if (properties.Length < 3)
                return;

            DateTime dt;
            // A date or score that fails to parse leaves DateTime.MinValue or 0 rather than
            // throwing.
            if (DateTime.TryParse(properties[0], out dt))
                dt = dt.ToLocalTime();
            DateRecorded = dt;

            int score = 0;
            m_inkName = properties[1];
            int.TryParse(properties[2], out score);
            // Only the name and score fields are set here; InkRegDict stays empty for a
            // string-built instance.
            m_regScore = score; 
        }

        /// <summary>
        /// Constructs a new instance from an xml node.
        /// </summary>
        /// /// <param name="node">The xml node to construct a new instance from.</param>
        public InkRegistration(System.Xml.XmlNode node)
        {
            // Each "Ink" child adds one dictionary entry keyed by its Name; a repeated name throws
            // from Dictionary.Add.
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                XmlNode child = node.ChildNodes[i];
                if (child.Name.Equals("DateRecorded"))
                {
                    DateTime result;
                    // The XML time is written as universal time by ToXmlNode and turned back to
                    // local time here.
                    if (DateTime.TryParse(child.InnerText, out result))
                        DateRecorded = result.ToLocalTime();
                }
                else if (child.Name.Equals("Ink"))
                {
                    XmlNodeList inkChildren = child.ChildNodes;
                    if (inkChildren.Count > 0)
                    {
                        for (int j = 0; j < inkChildren.Count; j++)
                        {
                            XmlNode inkChild = inkChildren.Item(j);
                            if (inkChild.Name.Equals("Name"))
                            {
                                InkName = inkChild.InnerText;
                            }
                            else if (inkChild.Name.Equals("RegScore"))
                            {
                                int score;
                                int.TryParse(inkChild.InnerText, out score);
                                RegScore = score;
                            }
                        }
                        // An "Ink" with no Name or RegScore child reuses the values from the
                        // previous ink, so the earlier key can be added again.
                        m_inkRegDict.Add(InkName, RegScore.ToString());
                    }
                }
            }                
        }

        /// <summary>
        /// Converts this instance to an Xml node by appending child nodes to the document element.
        /// </summary>
        /// <param name="doc">The document element of the xml node.</param>
        public XmlNode ToXmlNode(XmlDocument doc)
        {
            XmlElement iregNode = doc.CreateElement("InkRegistration");
            // Date Recorded
            XmlElement dNode = doc.CreateElement("DateRecorded");
            // Times are stored as universal time in the round-trip ("o") format, which reads back
            // under any culture and keeps the full precision.
            dNode.InnerText = DateRecorded.ToUniversalTime().ToString("o", CultureInfo.InvariantCulture);
            iregNode.AppendChild(dNode);
            // Ink List
            foreach(string inkName in m_inkRegDict.Keys)
            {
                XmlElement inkNode = doc.CreateElement("Ink");
                // InkName
                XmlElement nameNode = doc.CreateElement("Name");
                nameNode.InnerText = inkName;
                inkNode.AppendChild(nameNode);
                // Reg Score
                XmlElement regNode = doc.CreateElement("RegScore");
                regNode.InnerText = m_inkRegDict[inkName];
                inkNode.AppendChild(regNode);
                //append to reg node
                iregNode.AppendChild(inkNode);
            }
            return iregNode;
        }

        public override string ToString()
        {
            string strout = DateRecorded.ToUniversalTime().ToString("o", CultureInfo.InvariantCulture);
            strout += ",";
            // No comma separates one ink pair from the next, e.g. "time,CyanC5MagentaM3".
            foreach (string inkName in m_inkRegDict.Keys)
            {
                strout += inkName;
                strout += ",";
                strout += m_inkRegDict[inkName];
            }
            return strout;
        }

        /// <summary>
        /// Provides the equality operator for InkRegistration.
        /// </summary>
        /// <param name="obj">The InkRegistration to compare this instance against.</param>
        public override bool Equals(object obj)
        {
            InkRegistration testObj = (InkRegistration)obj;
            // Equality looks only at the date and the number of inks; names and scores are not
            // compared.
            if (!DateRecorded.Equals(testObj.DateRecorded))
                return false;
            if (InkRegDict.Count != testObj.InkRegDict.Count)
                return false;
            return true;
        }
    }
}
