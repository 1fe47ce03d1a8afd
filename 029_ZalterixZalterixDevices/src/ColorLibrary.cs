/*
 * Holds a named library of colour measurements, clones it, orders libraries by name, and converts
 * it to and from XML. ToXml writes the name as a value element named "Name", then each
 * SDMeasurement inside a Measurements element. FromXml reads that shape back, handing each
 * Measurement subtree to SDMeasurement.FromXml and taking the library name from the text of the
 * element whose name attribute is "Name". Names are cut to below ANZAHL_ZEICHEN_NAME characters on
 * every assignment through Name.
 */
using System;
using System.Linq;
using System.Xml;
using System.IO;

namespace Zalterix.ZalterixDevices
{
    [Serializable]
    public class ColorLibrary : IComparable, ICloneable
    {
        #region Constants
        /// <summary>
        /// Name length limit: a name of this length or longer is cut to one character less, so 16
        /// gives at most 15 stored characters.
        /// </summary>
        private const int ANZAHL_ZEICHEN_NAME = 16;
        #endregion

        #region Private member variables
        /// <summary>
        /// Raw stored name; null characters are only stripped when the setter truncates or when the
        /// getter reads it.
        /// </summary>
        private String name_;
        private MeasurementCollection colMeasurements_;
        /// <summary>
        /// Changed only through IsLoaded; Clone does not carry it over, so a clone starts as false.
        /// </summary>
        private bool isLoaded_ = false;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public ColorLibrary()
        {
            name_ = "";
            colMeasurements_ = new MeasurementCollection();
        }

        /// <summary>
        /// Constructor with setters
        /// </summary>
        /// <param name="name"></param>
        public ColorLibrary(string name)
        {
            // Goes through the Name setter so truncation applies; a null name throws there because
            // its Length is read.
            this.Name = name;
            colMeasurements_ = new MeasurementCollection();
        }

        /// <summary>
        /// Constructor with setters
        /// </summary>
        /// <param name="name"></param>
        /// <param name="measurements"></param>
        public ColorLibrary(string name, MeasurementCollection measurements)
        {
            this.Name = name;
            // Stores the result of measurements.Clone() rather than the passed object; a null
            // collection throws here.
            colMeasurements_ = (MeasurementCollection)measurements.Clone() ;
        }
        #endregion

        #region Clone-Method from the interface System.ICloneable
        public object Clone()
        {
            // Rebuilds through the two-argument constructor, so the measurement collection is
            // cloned again and the name passes the setter again.
            return new ColorLibrary(name_, colMeasurements_);
        }
        #endregion

        #region public properties

        public string Name
        {
            get
            {
                // Strips null characters from both ends, so padded names compare and serialise
                // without them.
                return name_.Trim('\0');
            }
            set
            {
                name_ = value;
                // Example: a 20-character name keeps its first 15 characters, and so does a name
                // of exactly 16; any null characters at its ends are then removed.
                if (name_.Length >= ANZAHL_ZEICHEN_NAME) name_ = name_.Substring(0, ANZAHL_ZEICHEN_NAME - 1).Trim('\0');
            }
        }

        public MeasurementCollection Measurements
        {
            get 
            { 
                return colMeasurements_; 
            }
            set 
            { 
                // Stores the given reference as is, unlike the constructor, which clones it.
                colMeasurements_ = value; 
            }
        }

        /// <summary>
        /// Specifies whether this Library is loaded to the device or not
        /// </summary>
        public bool IsLoaded
        {
            get
            {
                return isLoaded_;
            }
            set
            {
                isLoaded_ = value;
            }
        }

 
        #endregion

        #region Interface-definition for IComparable

        public int CompareTo(object o)
        {
            // Orders by the trimmed name using string.CompareTo; an argument that is not a
            // ColorLibrary throws InvalidCastException, and null throws NullReferenceException.
            return this.Name.CompareTo(((ColorLibrary)o).Name);
        }
        #endregion

        #region Export/Import to/from XML
        
        /// <summary>
        /// Builds the XML in memory and returns it as a string, with no XML declaration since
        /// WriteStartDocument is never called; every item in Measurements is cast to SDMeasurement,
        /// and measMode is passed to each one.
        /// </summary>
        public String ToXml(MeasurementModeType measMode)
        {
            StringWriter strW = new StringWriter();
            XmlTextWriter xw = new XmlTextWriter(strW);
            xw.WriteStartElement("ColorLibrary");
                WriteValueElement(xw, "Name", Name);
                xw.WriteStartElement("Measurements");
                foreach (SDMeasurement meas in Measurements)
                {
                    xw.WriteStartElement("Measurement");
                    meas.ToXml(xw, measMode, true);
                    xw.WriteEndElement();
                }
                xw.WriteEndElement();
            xw.WriteEndElement();
            return strW.ToString();
        }

        public String ToXml()
        {
            // CIELab is the default mode when none is given.
            return ToXml(MeasurementModeType.CIELab);
        }

        /// <summary>
        /// Creates XML elem'nt on form <val name="name">name</val> and writes it to xmlwriter
        /// </summary>
        /// <param name="xw">Ref to xml-singelton</param>
        /// <param name="name">Value name</param>
        /// <param name="text">Value of value</param>
        private void WriteValueElement(XmlWriter xw, string name, string text)
        {
            // Produces the element form that FromXml reads back: the name attribute becomes the
            // key and the text becomes the value.
            xw.WriteStartElement("value");
            xw.WriteAttributeString("name", name);
            xw.WriteString(text);
            xw.WriteEndElement();
        }
        /// <summary>
        /// Read settings from xml stream
        /// </summary>
        /// <param name="xmlStr">Xml string containing the data</param>
        /// <param name="errorText">Error description</param>
        public static ColorLibrary FromXml(string xmlStr, ref string errorText)
        {
            ColorLibrary library = new ColorLibrary();
            /// Type of element
            String name = "";
            /// Values of element
            String text = "";
            /// type of Attr
            String attrName = "";

            // The using block disposes the reader on every return path, including the early null
            // returns inside it.
            using(XmlReader reader = XmlReader.Create(new StringReader(xmlStr)))
            {  
                try
                {
                    //read until end of file
                    while (reader.Read())
                    {
                        switch (reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                // For a Measurement element, this name is reset below by the
                                // attribute check, because Measurement carries no attributes.
                                name = reader.Name;			// element name
                                if (name == "Measurement")
                                {
                                    XmlReader subReader = reader.ReadSubtree();
                                    // A null result aborts the whole load, so one bad measurement
                                    // discards the entire library.
                                    SDMeasurement meas = SDMeasurement.FromXml(ref errorText, subReader);
                                    if (meas == null)
                                        return null;
                                    library.Measurements.Add(meas);
                                }
                                if (reader.HasAttributes) //if attributes exist
                                {
                                    // For <value name="Name">, this sets name to "Name", so the
                                    // following text node is taken as the library name.
                                    name = reader.GetAttribute("name");
                                    if (name == null)
                                    {
                                        reader.MoveToFirstAttribute();
                                        attrName = reader.Name;
                                    }
                                }
                                else
                                    name = "";
                                break;

                            case XmlNodeType.Text:
                                text = reader.Value;
                                // Assigning through the setter truncates an over-long name read
                                // from XML just as it would any other.
                                if (name == "Name")
                                    library.Name = text;
                                break;

                            case XmlNodeType.EndElement:
                                break;
                        }
                    }
                }
                catch
                {
                    // Any exception during parsing is reported through errorText, and null is
                    // returned instead of a partial library.
                    errorText = ("Error 0x00005110: " + Environment.NewLine + "Description: Parsing XML library data failed.");
                    return null;
                }
            } // using

            return library;
        }
        #endregion
    } // class
} // namespace
