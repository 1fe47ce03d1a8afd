using System;
using System.Linq;
using System.Xml;

namespace PelvaNix
{
    /// <summary>
    ///Defines a custom attribute showed in a ticket independent of the project's attributes
    /// </summary>
    public class JobInfoField
    {
        /// <summary>
        /// param title the name of the custom attribute (e.g. "color page", "account number", "costumer", etc.)
        /// </summary>
        private string m_title;
        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        /// <summary>
        /// param value
        /// </summary>
        private string m_default;
        public string Default
        {
            get { return m_default; }
            set { m_default = value; }
        }

        private string[] m_values;
        public string[] Values
        {
            get { return m_values; }
            set { m_values = value; }
        }

        private bool m_locked;
        public bool Locked
        {
            get { return m_locked; }
            set { m_locked = value; }
        }

        private bool m_required;
        public bool Required
        {
            get { return m_required; }
            set { m_required = value; }
        }

        /// <summary>
        /// Every constructor starts here so no field is null before copying or parsing; Values is
        /// an empty array, not null.
        /// </summary>
        private void init()
        {
            m_title = "";
            m_default = "";
            m_values = new string[0];
            m_locked = false;
            m_required = false;
        }

        public JobInfoField()
        {
            init();
        }

        public JobInfoField(String title)
        {
            init();
            Title = title;
        }

        /// <summary>
        /// A copy constructor for JobInfoField.
        /// </summary>
        /// <param name="inCopy">The object to construct this instance from.</param>
        public JobInfoField(JobInfoField inCopy)
        {
            init();
            Title = inCopy.Title;
            Default = inCopy.Default;
            // The Values array is shared with the source, so changing an element shows in both
            // fields.
            Values = inCopy.Values;
            Locked = inCopy.Locked;
            Required = inCopy.Required;
        }

        /// <summary>
        /// An xml constructor for JobInfoField.
        /// </summary>
        /// <param name="node">The XmlNode to construct this instance from.</param>
        public JobInfoField(XmlNode node)
        {
            init();
            // Unknown child elements are ignored, and fields with no element keep the defaults
            // from init.
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                var child = node.ChildNodes[i];
                if (child.Name.Equals("Title"))
                {
                    Title = child.InnerText;
                }
                if (child.Name.Equals("Default"))
                {
                    Default = child.InnerText;
                }
                if (child.Name.Equals("Locked"))
                {
                    bool temp;
                    // A value that is not "True" or "False" (any case) reads as false.
                    bool.TryParse(child.InnerText, out temp);
                    Locked = temp;
                }
                if (child.Name.Equals("Required"))
                {
                    bool temp;
                    bool.TryParse(child.InnerText, out temp);
                    Required = temp;
                }
                else if (child.Name.Equals("Values"))
                {
                    // Every child counts as a value, including text or comment nodes, whatever
                    // their element name.
                    string[] values = new string[child.ChildNodes.Count];

                    for (int j = 0; j < child.ChildNodes.Count; j++)
                    {
                        values[j] = child.ChildNodes[j].InnerText;
                    }
                    Values = values;
                }
            }
        }

        /// <summary>
        /// Converts this instance to an Xml node by appending child nodes to the document element.
        /// </summary>
        /// <param name="doc">The document element of the xml node.</param>
        public XmlNode ToXmlNode(XmlDocument doc)
        {
            XmlElement jobInfoNode = doc.CreateElement("JobInfoField");
            // Title
            XmlElement titleNode = doc.CreateElement("Title");
            titleNode.InnerText = Title;
            jobInfoNode.AppendChild(titleNode);
            // Default
            XmlElement defaultNode = doc.CreateElement("Default");
            defaultNode.InnerText = Default;
            jobInfoNode.AppendChild(defaultNode);
            // Locked
            XmlElement lockedNode = doc.CreateElement("Locked");
            // Written as "True" or "False", which bool.TryParse reads back.
            lockedNode.InnerText = Locked.ToString();
            jobInfoNode.AppendChild(lockedNode);
            // Required
            XmlElement requiredNode = doc.CreateElement("Required");
            requiredNode.InnerText = Required.ToString();
            jobInfoNode.AppendChild(requiredNode);
            // Values
            XmlElement valuesNode = doc.CreateElement("Values");
            // Values must not be null here; the constructors always set it, but the setter allows
            // null.
            for (int i = 0; i < Values.Length; i++)
            {
                XmlElement valueNode = doc.CreateElement("Value");
                valueNode.InnerText = Values[i];
                valuesNode.AppendChild(valueNode);
            }
            jobInfoNode.AppendChild(valuesNode);

            return jobInfoNode;
        }

        /// <summary>
        /// Provides the equality operator for JOBINFOField.
        /// </summary>
        /// <param name="obj">The JOBINFOField to compare this instance against.</param>
        public override bool Equals(object obj)
        {
            JobInfoField testObj = obj as JobInfoField;
            if (testObj == null)
                return false;
            // Comparison is case-sensitive and ordinal; a null Title or Default throws rather than
            // comparing.
            if (!Title.Equals(testObj.Title))
                return false;
            if (!Default.Equals(testObj.Default))
                return false;
            if (Locked != testObj.Locked)
                return false;
            if (Required != testObj.Required)
                return false;
            if (Values.Length != testObj.Values.Length)
                return false;
            // Values must match in the same order to be equal.
            for (int i = 0; i < Values.Length; i++)
            {
                if (!Values[i].Equals(testObj.Values[i]))
                    return false;
            }
            return true;
        }

    }
}
