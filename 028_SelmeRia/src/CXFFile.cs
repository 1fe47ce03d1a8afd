/*
 * Reads and writes a CXF color specification as XML. Reading runs Parse, then
 * findRemissionConditionID, which picks the first Conditions element that declares a Remission
 * spectrum with at least 16 points. Each SampleSet then becomes a ColorLibrary, and its Sample
 * elements become measurements carrying the spectrum tagged with that condition ID. Writing runs
 * Save, then ToXMLElement, which emits one SampleSet per library and a single Conditions block
 * whose ID matches the Conditions attribute on every written Spectrum, so the reader finds a saved
 * file again. The library collection is the shared state: Parse clears and refills it, and
 * ToXMLElement reads it.
 */
using System;
using System.Xml;
using System.IO;
using Zalterix.ColorLibrary;
using Zalterix.ZalterixDevices;

namespace SelmeRia
{
    //
    //  CXF color specification file
    //
    public class CXFFile
    {
        /// <summary>
        /// Bounds of the spectrum written on save: 380 to 730 nm in 10 nm steps, which
        /// NumOutputWaveLengths turns into 36 points.
        /// </summary>
        private const int m_minWaveLength = 380;
        private const int m_maxWaveLength = 730;
        private const int m_waveLengthIncr = 10;
        /// <summary>
        /// Fewest spectral data points a Conditions block may declare and still be chosen for
        /// reading.
        /// </summary>
        private const int m_minWavelengths = 16;

        /// <summary>
        /// Set only by Save and FromFile, so it stays null for objects built from a string or
        /// stream.
        /// </summary>
        private string m_pathName;

        public string PathName
        {
            get { return m_pathName; }
        }
        /// <summary>
        /// Written both as the Conditions ID and as each Spectrum's Conditions attribute; the two
        /// must agree for a saved file to read back.
        /// </summary>
        private string m_conditionsID = "1";
        private string m_cxfVersion = "1.0";

        /// <summary>
        /// Null until Parse runs or the internal setter assigns it, and ToXMLElement iterates it,
        /// so it must be set before saving.
        /// </summary>
        private ColorLibraryCollection m_colorLibraryCollection;

        /// <summary>
        /// Internal, so outside code gets instances through the static From* factories.
        /// </summary>
        internal CXFFile()
        {
        }

        public ColorLibraryCollection ColorLibraries
        {
            get { return m_colorLibraryCollection; }
            internal set { m_colorLibraryCollection = value; }
        }

        /// <summary>
        /// Builds one library from a SampleSet element: a Name child names it and each Sample child
        /// adds a measurement.
        /// </summary>
        private ColorLibrary colorLibraryFromXMLNode(XmlNode node, string conditionID)
        {
            ColorLibrary lib = new ColorLibrary();

            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                XmlNode z = node.ChildNodes[i];
                if (z.Name.Equals("Name"))
                {
                    lib.Name = z.InnerText;
                    // An empty Name falls back to a label built from the child's index within this
                    // SampleSet, not the set's position; a Name as the first child gives "Sample
                    // Set 1".
                    if (lib.Name.Length == 0)
                        lib.Name = string.Format("Sample Set {0:D}", i + 1);
                    continue;
                }
                if (z.Name.Equals("Sample"))
                {
                    SDMeasurement m = measurementFromXMLNode(z, conditionID);
                    if (m != null)
                        lib.Measurements.Add(m);
                }
            }
            return lib;
        }

        /// <summary>
        /// Returns false when no Conditions element qualifies, and by then the collection has
        /// already been emptied, so a failed parse leaves no libraries.
        /// </summary>
        public bool Parse(XmlDocument doc)
        {
            readColorSpecifications(doc);

            if (m_colorLibraryCollection==null)
            {
                m_colorLibraryCollection = new ColorLibraryCollection();
            }
            else
            {
                m_colorLibraryCollection.Clear();
            }
            // The chosen ID decides which Spectrum inside each Sample is read.
            string id = findRemissionConditionID(doc);

            if (id.Length < 1)
                return false;
            
            XmlNodeList nodes = doc.GetElementsByTagName("SampleSet");
            if (nodes==null)
                return false;

            for (int i = 0; i < nodes.Count; i++)
            {
                ColorLibrary lib = colorLibraryFromXMLNode(nodes[i],id);
                m_colorLibraryCollection.Add(lib);
            }

            return true;
        }

        public void readColorSpecifications(XmlDocument doc)
        {
            XmlNodeList allNodes = doc.GetElementsByTagName("ColorSpecification");
        }

        /// <summary>
        /// Returns the ID of one Conditions element only when it declares SpectrumType Remission
        /// and at least m_minWavelengths data points; otherwise it returns the empty string.
        /// Example: Remission with 36 points yields its ID, while Remission with 8 points, or any
        /// other spectrum type, yields "".
        /// </summary>
        private string remissionIDFromConditionsXMLNode(XmlNode node)
        {
            string conditionID = "";

            int pointCount = 0;
            string spectrumType = "";
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                XmlNode z = node.ChildNodes[i];
                if (z.Name.Equals("ID"))
                {
                    conditionID = z.InnerText;
                    continue;
                }
                if (z.Name.Equals("Attribute"))
                {
                    XmlAttributeCollection c = z.Attributes;
                    for (int j = 0; j < c.Count; j++)
                    {
                        // Matches on the value of any attribute, so the key may sit in any
                        // attribute of the Attribute element, such as Name.
                        if (c[j].Value.Equals("Physical.SpectrumType"))
                        {
                            spectrumType = z.InnerText;
                        }
                        else if (c[j].Value.Equals("Physical.NumberOfDataPointsSpectrum"))
                        {
                            // int.Parse throws on a non-numeric count, and the exception passes
                            // out through Parse.
                            pointCount = int.Parse(z.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
                        }
                    }
                }

            }
            if (!spectrumType.Equals("Remission"))
                conditionID = "";
            else if (pointCount < m_minWavelengths)
                conditionID = "";

            return conditionID;
        }

        /// <summary>
        /// Takes the first Conditions element in document order that passes the check; later ones
        /// are not examined.
        /// </summary>
        private string findRemissionConditionID(XmlDocument doc)
        {
            string id = "";

            XmlNodeList nodes = doc.GetElementsByTagName("Conditions");
            if (nodes == null)
                return id;

            for (int i = 0; i < nodes.Count; i++)
            {                
                id = remissionIDFromConditionsXMLNode(nodes[i]);
                if (id.Length > 0)
                    break;
            }
            return id;
        }

        /// <summary>
        /// Fills a default measurement from a Sample's children; Info keeps the name as UTF-8
        /// bytes, which createSampleSet prefers when writing the name back.
        /// </summary>
        private SDMeasurement measurementFromXMLNode(XmlNode node, string conditionID)
        {
            SDMeasurement m = PelvaNix.ColorLib.NewDefaultMeasurement;

            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                XmlNode z = node.ChildNodes[i];

                if (z.Name.Equals("Name"))
                {
                    m.Name = z.InnerText;
                    m.Info = System.Text.Encoding.UTF8.GetBytes(z.InnerText);    // might not be utf8...
                    continue;
                }
                
                if (z.Name.Equals("SampleAttribute"))
                {
                    // A later SampleAttribute overwrites the remission taken from an earlier one,
                    // and sets it to null when it holds no matching spectrum.
                    m.RemissionValue = remissionFromSampleAttributeXMLNode(z, conditionID);
                    continue;
                }
               
            }
            return m;
        }

        /// <summary>
        /// Reads a Spectrum into a fixed 31-point grid from 400 to 700 nm. Value elements whose
        /// Name lies outside that grid, such as 380 or 730, are ignored, and grid points with no
        /// Value stay 0.
        /// </summary>
        private Remission remissionFromSpectrumXMLNode(XmlNode node)
        {
            double[] vals = new double[31];
            double[] ws = new double[31];
            for (int i = 0; i < ws.Length; i++)
            {
                // ToString on these whole-number doubles gives text like "400", which is what the
                // Name attribute is compared against.
                ws[i] = 400 + i * m_waveLengthIncr;
            }
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                XmlNode z = node.ChildNodes[i];
                // Only the first attribute is checked, and it must be called Name.
                if (z.Name.Equals("Value") && z.Attributes[0].Name.Equals("Name"))
                {
                    for (int j = 0; j < ws.Length; j++)
                    {
                        if (z.Attributes[0].InnerText.Equals(ws[j].ToString()))
                        {
                            vals[j] = double.Parse(z.InnerText,
                                System.Globalization.NumberStyles.Any,
                                System.Globalization.CultureInfo.InvariantCulture);
                            break;
                        }
                    }
                }
            }
            return PelvaNix.ColorLib.CreateRemission31(vals, ws);
        }

        /// <summary>
        /// Returns the spectrum of the first Spectrum child whose first attribute is Conditions
        /// with the selected ID, or null when none matches.
        /// </summary>
        private Remission remissionFromSampleAttributeXMLNode(XmlNode node, string conditionID) 
        {
            Remission rem = null;
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                XmlNode z = node.ChildNodes[i];
                if (z.Name.Equals("Spectrum") &&
                    z.Attributes[0].Name.Equals("Conditions"))
                {
                    if (z.Attributes[0].InnerText.Equals(conditionID))
                    {
                        rem = remissionFromSpectrumXMLNode(z);
                        break;
                    }
                }
            }
            return rem;
        }


        /// <summary>
        /// Root children go in this order: one SampleSet per library first, then Conditions.
        /// </summary>
        public XmlElement ToXMLElement(string name, XmlDocument doc)
        {
            // Both timestamps are the current time, so no earlier creation date is carried over.
            XmlElement cxf = createNameCreateModifiedElement(doc, "CXF", name, DateTime.Now, DateTime.Now);
            cxf.SetAttribute("Version", m_cxfVersion);
            
            for (int i = 0; i < m_colorLibraryCollection.Count; i++)
            {
                XmlNode sampleSet = createSampleSet(doc, m_colorLibraryCollection[i]);
                cxf.AppendChild(sampleSet);
            }
            // One Conditions block describes every spectrum written above, since all of them use
            // m_conditionsID.
            XmlNode lut = createConditions(doc);
            cxf.AppendChild(lut);

            return cxf;            
        }

        /// <summary>
        /// Builds a fresh document with a UTF-8 declaration and names the CXF root after the file
        /// name without its extension, e.g. "out/swatches.cxf" gives "swatches". The path is
        /// recorded only after doc.Save returns.
        /// </summary>
        public void Save(string filePath)
        {
            XmlDocument doc = new XmlDocument();
            XmlDeclaration xmldecl;
            xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            doc.AppendChild(xmldecl);
            
            XmlElement elem = ToXMLElement(Path.GetFileNameWithoutExtension(filePath),doc);
            doc.AppendChild(elem);

            doc.Save(filePath);
            m_pathName = filePath;
        }
        
        private XmlNode createConditions(XmlDocument doc)
        {
            XmlElement lut = doc.CreateElement("Conditions");
            
            XmlElement id = doc.CreateElement("ID");
            id.InnerText = m_conditionsID;
            lut.AppendChild(id);

            XmlElement filter = createConditionsAttribute(doc,"Physical.Filter","Unknown");
            lut.AppendChild(filter);
            // NumOutputWaveLengths is 36, which clears the 16-point threshold the reader applies.
            XmlElement numdatap = createConditionsAttribute(doc, "Physical.NumberOfDataPointsSpectrum",NumOutputWaveLengths.ToString());
            lut.AppendChild(numdatap);
            XmlElement spectype = createConditionsAttribute(doc, "Physical.SpectrumType", "Remission");
            lut.AppendChild(spectype);
            // Written with a unit suffix, e.g. "730nm"; the reader does not look at the min and
            // max attributes.
            XmlElement maxw = createConditionsAttribute(doc, "Physical.WavelengthSpectrumMax", string.Format("{0:D}nm",m_maxWaveLength));
            lut.AppendChild(maxw);
            XmlElement minw = createConditionsAttribute(doc, "Physical.WavelengthSpectrumMin", string.Format("{0:D}nm", m_minWaveLength));
            lut.AppendChild(minw);

            return lut;
        }

        private XmlElement createConditionsAttribute(XmlDocument doc, string name, string value)
        {
            XmlElement attr = doc.CreateElement("Attribute");
            attr.SetAttribute("Name",name);
            attr.InnerText = value;
            return attr;
        }    

        private XmlNode createSampleSet(XmlDocument doc, ColorLibrary lib)
        {
            XmlElement ss = createNameCreateModifiedElement(doc, "SampleSet", lib.Name, DateTime.Now, DateTime.Now);
            if (lib.Measurements != null)
            {
                for (int i = 0; i < lib.Measurements.Count; i++)
                {
                    SDMeasurement m = lib.Measurements[i];
                    // Prefers the UTF-8 text in Info unless it is empty or starts with a zero
                    // byte, and otherwise falls back to Name.
                    string name = (m.Info.Length > 0) && (m.Info[0]!=0)? System.Text.Encoding.UTF8.GetString(m.Info) : m.Name;
                    XmlElement samp = createSample(doc, name, m_conditionsID, m.RemissionValue);
                    ss.AppendChild(samp);
                }
            }
            return ss;
        }

        /// <summary>
        /// Stretches a remission onto the N-point output grid that starts at 380 nm. The first
        /// value is copied into the slots below 400 nm, then all values follow, and the last value
        /// fills the rest. Example with N=36 and 31 values: two copies of the first value, the 31
        /// values, then three copies of the last. When the lengths already match, rem.Values itself
        /// is returned.
        /// </summary>
        private double[] refNFromRemission(int N, Remission rem)
        {
            double[] refn = new double[N];
            int j = 0;
            if (N==rem.Values.Length) 
            { 
                return rem.Values;
            }
            // Runs for 380 and 390, the points below the 400 nm start of the read grid.
            for (int i = m_minWaveLength; i < 400; i += m_waveLengthIncr)
            {
                refn[j++] = rem.Values[0];
            }
            for (int i = 0; i < rem.Values.Length; i++) 
            {
                refn[j++] = rem.Values[i];
            }
            while (j<refn.Length)
            {
                refn[j++] = rem.Values[rem.Values.Length-1];
            }

            return refn;
        }

        private int NumOutputWaveLengths
        {
            // (730 - 380) / 10 + 1 = 36.
            get { return (m_maxWaveLength-m_minWaveLength)/m_waveLengthIncr + 1;}
        }
        
    
        
        /// <summary>
        /// Writes Created and Modified stamps, then one Value per output wavelength, named by its
        /// nm number from 380 upward.
        /// </summary>
        private XmlElement createSpectrum(XmlDocument doc, string conditions_id, Remission rem)
        {
            XmlElement spectrum = doc.CreateElement("Spectrum");
            spectrum.SetAttribute("Conditions", conditions_id);

            XmlElement created = doc.CreateElement("Created");
            created.InnerText = dateTimeString(DateTime.Now);
            spectrum.AppendChild(created);

            XmlElement modified = doc.CreateElement("Modified");
            modified.InnerText = dateTimeString(DateTime.Now);
            spectrum.AppendChild(modified);

            int wl = m_minWaveLength;
            double[] refn = refNFromRemission(NumOutputWaveLengths, rem);
            // A fixed culture keeps the decimal point a period, e.g. 0.5 is written "0.500000".
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
            for (int i = 0; i < refn.Length; i++)
            {
                XmlElement value = doc.CreateElement("Value");
                value.SetAttribute("Name",wl.ToString());
                value.InnerText = refn[i].ToString("0.000000",ci);
                spectrum.AppendChild(value);
                wl += m_waveLengthIncr;
            }
            return spectrum;
        }

        /// <summary>
        /// Nests the spectrum inside a SampleAttribute, which is the layout measurementFromXMLNode
        /// and remissionFromSampleAttributeXMLNode look for when reading.
        /// </summary>
        private XmlElement createSample(XmlDocument doc, string name, string conditionsID, Remission rem)
        {
            XmlElement sample = createNameCreateModifiedElement(doc, "Sample", name, DateTime.Now, DateTime.Now);

            XmlElement spectrum = createSpectrum(doc, conditionsID, rem);

            
            XmlElement samplea = doc.CreateElement("SampleAttribute");
            samplea.AppendChild(spectrum);

            sample.AppendChild(samplea);

            return sample;
        }        

        /// <summary>
        /// Creates an element whose first three children are Name, Created and Modified, the header
        /// shared by the CXF, SampleSet and Sample elements.
        /// </summary>
        private XmlElement createNameCreateModifiedElement(XmlDocument doc, string key, string name, DateTime createDate, DateTime modDate)
        { 
            XmlElement element = doc.CreateElement(key);
           
            XmlElement xname = doc.CreateElement("Name");
            xname.InnerText = name;
            element.AppendChild(xname);

            XmlElement created = doc.CreateElement("Created");
            created.InnerText = dateTimeString(createDate);
            element.AppendChild(created);

            XmlElement modified = doc.CreateElement("Modified");
            modified.InnerText = dateTimeString(modDate);
            element.AppendChild(modified);
            return element;
        }

        private string dateTimeString(DateTime dt)
        {
            // In a custom format string, '/' and ':' stand for the current culture's date and time
            // separators, so the exact text depends on the culture.
            return dt.ToString("yyyy-MM-dd/HH:mm:ss");
        }


        /// <summary>
        /// LoadXml throws on malformed XML. The result of Parse is not passed on, so a document
        /// without a usable Remission condition still yields an object with an empty collection.
        /// </summary>
        public static CXFFile FromString(string str)
        {
            CXFFile lut = new CXFFile();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(str);
            lut.Parse(doc);
            return lut;
        }

        public static CXFFile FromStream(System.IO.Stream stream)
        {
            // Disposing the reader also closes the caller's stream.
            using (StreamReader reader = new StreamReader(stream))
            {
                return FromStreamReader(reader);
            }
        }

        public static CXFFile FromStreamReader(StreamReader streamReader)
        {
            string str = streamReader.ReadToEnd();
            return FromString(str);
        }

        /// <summary>
        /// Stores the absolute path, so PathName no longer depends on the working directory.
        /// </summary>
        public static CXFFile FromFile(string filePath)
        {
            using (StreamReader reader = File.OpenText(filePath))
            {
                CXFFile sr = FromStreamReader(reader);
                if (sr == null)
                    return null;
                sr.m_pathName = Path.GetFullPath(filePath);
                return sr;
            }
        }
    }
}
