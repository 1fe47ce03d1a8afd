/*
 * Holds an ink colour standard whose colour lives either as a 31-value remission spectrum or as a
 * Lab value, with the Type field saying which one counts. The class converts that record to and
 * from comma-separated strings, positional string arrays, XML elements and device measurements.
 * When a spectral ink has no density, checkDensity derives one from the spectrum and the current
 * filter. Equals compares names, data and settings, with spectral values rounded. The file also
 * declares a small struct of four dashboard cell slots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Drawing;

using Zalterix.ZalterixDevices;
using Zalterix.ColorLibrary;

namespace PelvaNix
{
    /// <summary>
    /// One ink standard: name, maker, substrate, colour data of the kind Type names, and the
    /// viewing and measuring settings used to read it. Only the data matching Type is written out
    /// or compared; the other kind keeps its defaults.
    /// </summary>
    public class Ink
    {
        /// <summary>
        /// Counts the fields one positional record holds: four header fields (name, maker,
        /// substrate, type), the colour data, then five trailing fields (illuminant, observer,
        /// density, filter, spot flag). For a spectral ink that is 4 + 31 + 5 = 40, the count
        /// initFromStringArray reads for such a record.
        /// </summary>
        public int NumProperties
        {
            get
            {
                int n = 9;

                if (Type == DataType.Ref31)
                    n += 31;
                else if (Type == DataType.Lab)
                    n += ColorLib.NumLabProperties;

                return n;
            }
        }

        public ToleranceType ToleranceType
        {
            get
            {
                return m_tolType;
            }

            set
            {
                m_tolType = value;
            }
        }

        public string PantoneLivePaletteID
        {
            get
            {
                return m_pantoneLivePaletteID;
            }

            set
            {
                m_pantoneLivePaletteID = value;
            }
        }

        public string PantoneLiveColorID
        {
            get
            {
                return m_pantoneLiveColorID;
            }

            set
            {
                m_pantoneLiveColorID = value;
            }
        }

        #region Enum
        public enum DataType
        {
            Ref31 = 0,
            Lab = 1
        }
        #endregion

        #region Property

        public string StdNote
        {
            get
            {
                return m_stdNote;
            }

            set
            {
                m_stdNote = value;
            }
        }

        public bool IsSpot
        {
            get
            {
                return m_isSpot;
            }

            set
            {
                m_isSpot = value;
            }
        }
        public string Name
        {
            get
            {
                return m_name;
            }

            set
            {
                m_name = value;
            }
        }

        public string Manufacturer
        {
            get
            {
                return m_manufacturer;
            }

            set
            {
                m_manufacturer = value;
            }
        }

        public string Substrate
        {
            get
            {
                return m_substrate;
            }

            set
            {
                m_substrate = value;
            }
        }

        public DataType Type
        {
            get
            {
                return m_type;
            }

            set
            {
                m_type = value;
            }
        }

        /// <summary>
        /// The setter copies values into the ink's own 31-slot array rather than keeping the
        /// caller's array, and switches Type to Ref31. A null value is ignored and leaves Type
        /// unchanged. A longer array makes CopyTo throw. A shorter array leaves the remaining slots
        /// as they were.
        /// </summary>
        public double[] Ref31
        {
            get
            {
                return m_ref31;
            }

            set
            {
                if (value != null)
                {
                    value.CopyTo(m_ref31, 0);
                    m_type = DataType.Ref31;
                }
            }
        }

        /// <summary>
        /// The setter keeps the given object itself, not a copy, so it fills an unknown illuminant
        /// or observer with D50 and the 1931 observer on the caller's object too. Only a non-null
        /// value switches Type to Lab.
        /// </summary>
        public Lab Lab
        {
            get
            {
                return m_lab;
            }

            set
            {
                m_lab = value;
                if (m_lab != null)
                {
                    m_type = DataType.Lab;
                    if (m_lab.Illuminant == IlluminantType.Unknown)
                        m_lab.Illuminant = IlluminantType.D50;
                    if (m_lab.Observer == ObserverType.Unknown)
                        m_lab.Observer = ObserverType.CIE_1931;
                }
            }
        }

        public double Density
        {
            get
            {
                return m_density;
            }

            set
            {
                m_density = value;
            }
        }

        public FilterType Filter
        {
            get
            {
                return m_filter;
            }

            set
            {
                m_filter = value;
            }
        }

        private bool m_isSpot;

        //if the measurement is using remission array, check if there is valid value
        public bool HasValidRef31Data
        {
            get
            {
                // A spectrum of all zeros, which is what init leaves, sums to 0 and counts as no
                // data.
                return (m_ref31.Sum() > 0);
            }
        }

        public IlluminantType Illuminant
        {
            get
            {
                return m_illuminant;
            }

            set
            {
                m_illuminant = value;
            }
        }

        public ObserverType Observer
        {
            get
            {
                return m_observer;
            }

            set
            {
                m_observer = value;
            }
        }

        public Zalterix.ColorLibrary.MeasurementConditionType MeasurementCondition
        {
            get
            {
                return m_mc;
            }

            set
            {
                m_mc = value;
            }
        }

        public int? OrigId
        {
            get;
            set;
        }

        public DateTime? OrigDate
        {
            get;
            set;
        }

        /// <summary>
        /// The copy constructor shares this array with its source, and Equals compares only its
        /// length.
        /// </summary>
        public object[] DrawDownValues
        {
            get;
            set;
        }
        public int Id
        {
            get;
            set;
        }
        #endregion

        #region Variable
        /// <summary>
        /// init never sets this, so a new ink starts as the enum's zero value, Ref31, with an
        /// all-zero spectrum.
        /// </summary>
        private DataType m_type;
        private string m_name = "";
        private string m_substrate = "";
        private string m_manufacturer = "";
        /// <summary>
        /// Allocated once by init at 31 entries. Every writer, including the Ref31 setter and the
        /// XML reader, fills this same array in place.
        /// </summary>
        private double[] m_ref31; //Remission Data
        private Lab m_lab;
        private IlluminantType m_illuminant;
        private ObserverType m_observer;
        private double m_density;
        private FilterType m_filter;
        private bool m_colorEditMode;
        private MeasurementConditionType m_mc;
        private ToleranceType m_tolType;
        private string m_stdNote = "";

        private string m_pantoneLivePaletteID;
        private string m_pantoneLiveColorID;
        #endregion

        #region Initialize
        /// <summary>
        /// Every constructor calls this first, so later steps can write into the spectrum array and
        /// the Lab object without null checks. The defaults are white Lab (100, 0, 0) under D50 and
        /// the 1931 observer, measurement condition M1, no filter, density 0 and Id -1.
        /// </summary>
        private void init()
        {
            m_ref31 = new double[31];
            m_lab = new Lab(100, 0, 0);
            m_lab.Illuminant = IlluminantType.D50;
            m_lab.Observer = ObserverType.CIE_1931;
            m_illuminant = IlluminantType.D50;
            m_observer = ObserverType.CIE_1931;
            m_density = 0;
            m_filter = FilterType.NONE_FILTER;
            m_isSpot = false;
            m_colorEditMode = false;
            m_mc = MeasurementConditionType.M1;
            m_tolType = ToleranceType.NONE;
            m_stdNote = "";
            DrawDownValues = new object[0];
            Id = -1;
        }
        #endregion

        #region Constructor
        public Ink()
        {
            init();
        }

        /// <summary>
        /// Copies fields one by one. Type is copied before the data so that the matching setter
        /// runs, and each setter sets Type again. The spectrum is copied into this ink's own array,
        /// but the Lab object and DrawDownValues are the source's own objects. ToleranceType and
        /// the PantoneLive IDs are not copied. A null source gives a default ink.
        /// </summary>
        public Ink(Ink inCopy)
        {
            init();
            if (inCopy != null)
            {
                Id = inCopy.Id;
                Name = inCopy.Name;
                StdNote = inCopy.StdNote;
                Manufacturer = inCopy.Manufacturer;
                Substrate = inCopy.Substrate;
                Type = inCopy.Type;
                Illuminant = inCopy.Illuminant;
                Observer = inCopy.Observer;
                MeasurementCondition = inCopy.MeasurementCondition;
                Density = inCopy.Density;
                Filter = inCopy.Filter;
                IsSpot = inCopy.IsSpot;

                if (Type == DataType.Ref31)
                    Ref31 = inCopy.Ref31;
                else if (Type == DataType.Lab)
                    Lab = inCopy.Lab;
                // Density was already copied, so a value is derived here only when the source had
                // 0 and holds a spectrum.
                checkDensity();
                OrigDate = inCopy.OrigDate;
                OrigId = inCopy.OrigId;
                DrawDownValues = inCopy.DrawDownValues;
            }
        }

        /// <summary>
        /// inRef31.Values goes through the Ref31 setter, so its values are copied and Filter is
        /// still NONE_FILTER when checkDensity derives a density.
        /// </summary>
        public Ink(string inName, string inManufacturer, string inSubstrate, Ref31 inRef31){
            init();
            Name = inName;
            Manufacturer = inManufacturer;
            Substrate = inSubstrate;
            Type = DataType.Ref31;
            Ref31 = inRef31.Values;
            checkDensity();
        }

        /// <summary>
        /// Sets no colour data, so the ink stays a Ref31 ink with an all-zero spectrum until data
        /// is assigned.
        /// </summary>
        public Ink(ToleranceType inColorType, string inName, string inManufacturer, string inSubstrate)
        {
            init();
            ToleranceType = inColorType;
            Name = inName;
            Manufacturer = inManufacturer;
            Substrate = inSubstrate;
        }

        /// <summary>
        /// checkDensity changes nothing here, because a Lab ink never gets a derived density.
        /// </summary>
        public Ink(string inName, string inManufacturer, string inSubstrate, Lab inLab)
        {
            init();
            Name = inName;
            Manufacturer = inManufacturer;
            Substrate = inSubstrate;
            Type = DataType.Lab;
            Lab = inLab;
            checkDensity();
        }

        /// <summary>
        /// Parses a comma-separated record in this order: name, maker, substrate, type, data,
        /// illuminant, observer, PantoneLive palette ID, PantoneLive colour ID. Each field is read
        /// only if present, so a short string leaves the remaining fields at their init defaults.
        /// </summary>
        public Ink(string inString)
        {
            init();
            string[] parts = inString.Split(',');
            int ind = 0;
            if (parts.Length > ind) Name = parts[ind++];
            if (parts.Length > ind) Manufacturer = parts[ind++];
            if (parts.Length > ind) Substrate = parts[ind++];
            // With no type field the record counts as Lab (1). An unparsable type returns at once,
            // leaving the PantoneLive IDs null.
            int tempType = 1;
            if (parts.Length > ind)
            {
                if (!int.TryParse(parts[ind++], out tempType))
                    return;
            }
            Type = (DataType)tempType;
            if (Type == DataType.Ref31)
            {
                // The test needs more than 31 fields left, so at least one field must follow the
                // spectrum. After four header fields that means 36 parts or more. If it fails, ind
                // is not advanced, so the illuminant and observer are then read from where the
                // spectrum would have begun.
                if (parts.Length > ind + 31)
                {
                    for (int n = 0; n < 31; n++)
                    {
                        Ref31[n] = double.Parse(parts[ind++], Culture.USCultInfo);
                    }
                }
            }
            else if (Type == DataType.Lab)
            {
                // Likewise, at least one field must follow the five Lab fields (L, a, b,
                // illuminant, observer). These write into the existing Lab object directly,
                // without going through the setter.
                if (parts.Length > ind + 5)
                {
                    Lab.L = double.Parse(parts[ind++], Culture.USCultInfo);
                    Lab.a = double.Parse(parts[ind++], Culture.USCultInfo);
                    Lab.b = double.Parse(parts[ind++], Culture.USCultInfo);
                    Lab.Illuminant = (IlluminantType)int.Parse(parts[ind++]);
                    Lab.Observer = (ObserverType)int.Parse(parts[ind++]);
                }
            }
            // Values that are not integers are skipped. The field is still consumed, so the fields
            // after it keep their positions.
            if (parts.Length > ind)
            {
                int tempIlluminant = -1;
                if (int.TryParse(parts[ind++], out tempIlluminant))
                    Illuminant = (IlluminantType)tempIlluminant;
            }

            if (parts.Length > ind)
            {
                int tempObserver = -1;
                if (int.TryParse(parts[ind++], out tempObserver))
                    Observer = (ObserverType)tempObserver;
            }

            if (parts.Length > ind) PantoneLivePaletteID = parts[ind++];
            if (parts.Length > ind) PantoneLiveColorID = parts[ind++];

            // A colour ID that is missing, blank, or shorter than 36 characters after trimming
            // clears both IDs to "". Once parsing gets past the type field, neither ID is left
            // null.
            if (string.IsNullOrWhiteSpace(PantoneLiveColorID) || PantoneLiveColorID.Trim().Length < 36)
            {
                PantoneLiveColorID = "";
                PantoneLivePaletteID = "";
            }
        }

        public Ink(SDMeasurement meas)
        {
            init();
            // Takes the name from the measurement's Info bytes as UTF-8 only when the first byte
            // is non-zero. Otherwise it uses meas.Name.
            if (meas.Info != null && meas.Info.Length > 0 && meas.Info[0] != 0)
                Name = Encoding.UTF8.GetString(meas.Info);
            else
                Name = meas.Name;

            Manufacturer = "";
            Substrate = "";
            // A valid spectrum wins over a Lab value. If neither is valid, the ink stays a Ref31
            // ink with zeros, yet still takes the settings and density below.
            if (ColorLib.hasValidRemissionValue(meas))
            {
                Type = DataType.Ref31;
                meas.RemissionValue.Values.CopyTo(Ref31, 0);
            }
            else if (ColorLib.hasValidLabValue(meas))
            {
                Type = DataType.Lab;
                // A Lab value with no illuminant of its own takes the measurement's illuminant and
                // observer, before the Lab setter fills an unknown one with D50, 2 degrees.
                if (meas.LabValue.Illuminant == IlluminantType.Unknown)
                {
                    meas.LabValue.Illuminant = meas.Illuminant;
                    meas.LabValue.Observer = meas.Observer;
                }
                // Keeps the measurement's own Lab object, not a copy.
                Lab = meas.LabValue;
            }
            Illuminant = meas.Illuminant;
            Observer = meas.Observer;
            MeasurementCondition = meas.MeasurementCondition;

            // A CMYK value with only K set holds a density, which is how ToMeasurement writes one,
            // so a round trip gets it back here first. Next comes the measured main density. Last,
            // for a spectral ink, a value is derived from the measurement's filter.
            if (meas.CMYKValue.C == 0 && meas.CMYKValue.M == 0 && meas.CMYKValue.Y == 0 && meas.CMYKValue.K > 0)
            {
                Density = meas.CMYKValue.K;
            }
            else if (ColorLib.hasValidDensityValue(meas))
            {
                Density = meas.MainDensity;
            }
            else if (ColorLib.hasValidRemissionValue(meas))
            {
                Density = calcDensity(meas.Filter);
            }
            Filter = meas.Filter;
        }

        /// <summary>
        /// The index returned by initFromStringArray is not used here.
        /// </summary>
        public Ink(string[] strs, int startIndex)
        {
            init();
            initFromStringArray(strs, startIndex);
        }

        public Ink(XmlNode node)
        {
            init();
            // Reads child elements by name in document order and ignores unknown names. A missing
            // element leaves its init default. The Type element alone decides the kind, because
            // the data elements below write the array and Lab fields directly without changing
            // Type.
            for (int n = 0; n < node.ChildNodes.Count; n++)
            {
                XmlNode curNode = node.ChildNodes[n];
                if (curNode.Name.Equals("Name"))
                    Name = curNode.InnerText;
                else if (curNode.Name.Equals("Manufacturer"))
                    Manufacturer = curNode.InnerText;
                else if (curNode.Name.Equals("Substrate"))
                    Substrate = curNode.InnerText;
                else if (curNode.Name.Equals("Type"))
                    Type = (DataType)int.Parse(curNode.InnerText);
                else if (curNode.Name.Equals("Ref16"))
                {
                    string[] refs = curNode.InnerText.Split(',');
                    double[] ref16 = new double[16];
                    for (int k = 0; k < 16; k++)
                        ref16[k] = double.Parse(refs[k], Culture.USCultInfo);
                    // Sixteen comma-separated values are widened to the 31-slot spectrum by
                    // ColorLib.Ref16ToRef31, then copied into the ink's own array.
                    ColorLib.Ref16ToRef31(ref16).CopyTo(m_ref31, 0);
                }
                else if (curNode.Name.Equals("Ref31"))
                {
                    string[] refs = curNode.InnerText.Split(',');
                    for (int k = 0; k < 31; k++)
                        m_ref31[k] = double.Parse(refs[k], Culture.USCultInfo);
                }
                else if (curNode.Name.Equals("Lab"))
                {
                    // Expects five comma-separated parts: L, a, b, illuminant number and observer
                    // number. They overwrite the fields of the current Lab object.
                    string[] labs = curNode.InnerText.Split(',');
                    Lab.L = double.Parse(labs[0], Culture.USCultInfo);
                    Lab.a = double.Parse(labs[1], Culture.USCultInfo);
                    Lab.b = double.Parse(labs[2], Culture.USCultInfo);
                    Lab.Illuminant = (IlluminantType)int.Parse(labs[3]);
                    Lab.Observer = (ObserverType)int.Parse(labs[4]);
                }
                else if (curNode.Name.Equals("Illuminant"))
                {
                    Illuminant = (IlluminantType)int.Parse(curNode.InnerText);
                }
                else if (curNode.Name.Equals("Observer"))
                {
                    Observer = (ObserverType)int.Parse(curNode.InnerText);
                }
                else if (curNode.Name.Equals("Density"))
                    Density = double.Parse(curNode.InnerText);
                else if (curNode.Name.Equals("Filter"))
                    Filter = (FilterType)int.Parse(curNode.InnerText);
                else if (curNode.Name.Equals("IsSpot"))
                    IsSpot = bool.Parse(curNode.InnerText);
            }
            // Runs after all elements are read, so the Filter element is in place before a missing
            // density of a spectral ink is derived.
            checkDensity();
        }
        #endregion

        #region Function(Private)
        /// <summary>
        /// Reads one ink from consecutive array entries starting at startIndex. The header and data
        /// fields are required, with no bounds check. The five trailing fields are each optional
        /// but must keep their order. Returns the index just past the last field read.
        /// </summary>
        private int initFromStringArray(string[] strs, int startIndex)
        {
            int n = startIndex;
            Name = strs[n++];
            Manufacturer = strs[n++];
            Substrate = strs[n++];
            Type = (DataType)int.Parse(strs[n++]);
            if (Type == DataType.Ref31)
            {
                for (int k = 0; k < 31; k++)
                {
                    Ref31[k] = double.Parse(strs[n++], Culture.USCultInfo);
                }
            }
            else if (Type == DataType.Lab)
            {
                Lab.L = double.Parse(strs[n++], Culture.USCultInfo);
                Lab.a = double.Parse(strs[n++], Culture.USCultInfo);
                Lab.b = double.Parse(strs[n++], Culture.USCultInfo);
                Lab.Illuminant = (IlluminantType)int.Parse(strs[n++]);
                Lab.Observer = (ObserverType)int.Parse(strs[n++]);
            }
            // The trailing fields follow the same order that ToString writes after the data.
            if (n < strs.Length) Illuminant = (IlluminantType)int.Parse(strs[n++], Culture.USCultInfo);
            if (n < strs.Length) Observer = (ObserverType)int.Parse(strs[n++], Culture.USCultInfo);
            if (n < strs.Length) Density = double.Parse(strs[n++], Culture.USCultInfo);
            if (n < strs.Length) Filter = (FilterType)int.Parse(strs[n++], Culture.USCultInfo);
            if (n < strs.Length) IsSpot = bool.Parse(strs[n++]);
            checkDensity();
            return n;
        }

        /// <summary>
        /// Fills in density only when it is exactly 0 and the ink is spectral. Filter must already
        /// be set, because it decides which density is computed.
        /// </summary>
        private void checkDensity()
        {
            if (Density == 0 && Type == DataType.Ref31)
            {
                Density = calcDensity(Filter);
            }
        }
        #endregion

        #region Function(XmlNode)
        /// <summary>
        /// Builds an Ink element with Name, Manufacturer, Substrate, Type, one data element,
        /// Illuminant, Observer, Density, Filter and IsSpot, which the XmlNode constructor reads
        /// back. StdNote, ToleranceType, MeasurementCondition, Id and the PantoneLive IDs are not
        /// written.
        /// </summary>
        public XmlNode ToXmlNode(XmlDocument doc)
        {
            XmlElement node = doc.CreateElement("Ink");
            XmlElement xmlName = doc.CreateElement("Name");
            xmlName.InnerText = Name;
            node.AppendChild(xmlName);

            XmlElement xmlManufacturer = doc.CreateElement("Manufacturer");
            xmlManufacturer.InnerText = Manufacturer;
            node.AppendChild(xmlManufacturer);

            XmlElement xmlSubstrate = doc.CreateElement("Substrate");
            xmlSubstrate.InnerText = Substrate;
            node.AppendChild(xmlSubstrate);

            XmlElement xmlType = doc.CreateElement("Type");
            xmlType.InnerText = ((int)Type).ToString();
            node.AppendChild(xmlType);

            // Only the data of the current Type is written. An ink whose Type is neither value
            // gets no data element.
            if (Type == DataType.Ref31)
            {
                XmlElement xmlRef31 = doc.CreateElement("Ref31");
                xmlRef31.InnerText = ColorLib.ref31TocsvString(m_ref31);
                node.AppendChild(xmlRef31);
            }
            else if (Type == DataType.Lab)
            {
                XmlElement xmlRef31 = doc.CreateElement("Lab");
                xmlRef31.InnerText = ColorLib.LabToString(m_lab);
                node.AppendChild(xmlRef31);
            }

            XmlElement xmlIlluminant = doc.CreateElement("Illuminant");
            xmlIlluminant.InnerText = ((int)Illuminant).ToString();
            node.AppendChild(xmlIlluminant);

            XmlElement xmlObserver = doc.CreateElement("Observer");
            xmlObserver.InnerText = ((int)Observer).ToString();
            node.AppendChild(xmlObserver);

            XmlElement xmlDensity = doc.CreateElement("Density");
            // Four decimals are kept, so 1.23456 becomes "1.2346".
            xmlDensity.InnerText = Math.Round(Density, 4).ToString("F4");
            node.AppendChild(xmlDensity);

            XmlElement xmlFilter = doc.CreateElement("Filter");
            xmlFilter.InnerText = ((int)Filter).ToString();
            node.AppendChild(xmlFilter);

            XmlElement xmlIsSpot = doc.CreateElement("IsSpot");
            xmlIsSpot.InnerText = IsSpot.ToString();
            node.AppendChild(xmlIsSpot);

            return node;
        }
        #endregion

        #region Functions(csv)
        /// <summary>
        /// Writes name, maker, substrate, type number, data, illuminant, observer, density, filter
        /// and spot flag, separated by commas. The text fields are not escaped, so a comma inside
        /// one shifts every later field for a reader that splits on commas.
        /// </summary>
        public override string ToString()
        {
            string retStr = Name;
            retStr += ",";
            retStr += Manufacturer;
            retStr += ",";
            retStr += Substrate;
            retStr += ",";
            retStr += ((int)Type).ToString();

            if (Type == DataType.Ref31)
            {
                retStr += ",";
                retStr += ColorLib.ref31TocsvString(m_ref31);
            }
            else if (Type == DataType.Lab)
            {
                retStr += ",";
                retStr += ColorLib.LabToString(m_lab);
            }

            retStr += ",";
            retStr += ((int)Illuminant).ToString();
            retStr += ",";
            retStr += ((int)Observer).ToString();
            retStr += ",";
            // Uses USCultInfo so the decimal separator matches what the parsers expect.
            retStr += Math.Round(Density, 4).ToString("F4", Culture.USCultInfo);
            retStr += ",";

            retStr += ((int)Filter).ToString();
            retStr += ",";
            retStr += IsSpot.ToString();
            return retStr;
        }
        #endregion

        #region Functions
        /// <summary>
        /// Gives white when Type is neither known kind.
        /// </summary>
        public Color calcScreenColor()
        {
            if (Type == DataType.Ref31)
            {
                return ColorLib.Ref31ToColor(Ref31);
            }
            else if (Type == DataType.Lab)
            {
                return ColorLib.LabToColor(Lab);
            }
            return Color.White;
        }

        /// <summary>
        /// Only a spectral ink computes density for the given filter. Any other ink returns its
        /// stored Density whatever filter is asked for.
        /// </summary>
        public double calcDensity(FilterType type)
        {
            double d = 0;

            if (Type == DataType.Ref31)
            {
                d = ColorLib.Ref31ToDensity(Ref31, type);
            }
            else
            {
                d = Density;
            }
            return d;
        }

        /// <summary>
        /// For a spectrum, the Lab is computed for the requested illuminant and observer. The first
        /// three values from Ref31ToLabCh become L, a and b.
        /// </summary>
        public Lab calcLabColor(IlluminantType illum, ObserverType obs)
        {
            if (Type == DataType.Ref31)
            {
                Lab lab = new Lab();
                var labCh = ColorLib.Ref31ToLabCh(Ref31, illum, obs);
                lab.L = labCh[0];
                lab.a = labCh[1];
                lab.b = labCh[2];
                lab.Illuminant = illum;
                lab.Observer = obs;
                return lab;
            }
            else if (Type == DataType.Lab)
            {
                // A stored Lab with matching conditions is returned as the same object. Otherwise
                // a new Lab with the same L, a and b is only relabelled with the requested
                // conditions, and its values are not converted.
                if(Lab.Illuminant == illum && Lab.Observer == obs)
                    return Lab;
                else
                    return new Lab(Lab.L, Lab.a, Lab.b) { Illuminant = illum, Observer = obs };
            }
            // Reached only when Type holds a number outside the two kinds, for example one cast
            // from a parsed field.
            return null;
        }

        /// <summary>
        /// Starts from ColorLib's default measurement with no polarisation filter, and stores the
        /// name both as Name and as UTF-8 Info bytes, which the SDMeasurement constructor prefers
        /// when reading back.
        /// </summary>
        public SDMeasurement ToMeasurement()
        {
            SDMeasurement meas = ColorLib.NewDefaultMeasurement;
            meas.Polfilter = PolfilterType.NONE;
            meas.Name = Name;
            meas.Info = Encoding.UTF8.GetBytes(Name);
            meas.Illuminant = Illuminant;
            meas.Observer = Observer;
            meas.MeasurementCondition = MeasurementCondition;
            meas.Filter = Filter;
            if (Type == DataType.Ref31)
            {
                meas.RemissionValue = ColorLib.CreateRemission31(Ref31, ColorLib.Ref31WaveLengths);
            }
            else if (Type == DataType.Lab)
            {
                // A known illuminant or observer on the Lab overrides the ink's own setting for
                // the measurement.
                if (Lab.Illuminant != IlluminantType.Unknown)
                    meas.Illuminant = Lab.Illuminant;
                if (Lab.Observer != ObserverType.Unknown)
                    meas.Observer = Lab.Observer;
                // This is the ink's own Lab object, so the next two lines also change the ink's
                // stored Lab.
                meas.LabValue = Lab;
                meas.LabValue.Illuminant = meas.Illuminant;
                meas.LabValue.Observer = meas.Observer;
            }
            // A positive density goes out as K-only CMYK, the form the SDMeasurement constructor
            // checks first.
            if (Density > 0)
            {
                meas.CMYKValue.C = 0;
                meas.CMYKValue.M = 0;
                meas.CMYKValue.Y = 0;
                meas.CMYKValue.K = Density;
                meas.CMYKValue.IsValid = true;
            }
            return meas;
        }
        #endregion

        /// <summary>
        /// Compares name, substrate, maker, type, the data of that type, illuminant, observer,
        /// measurement condition, spot flag, DrawDownValues length and StdNote. Density, filter,
        /// Id, ToleranceType and the PantoneLive IDs are not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if ((obj is Ink) == false)
                return false;

            Ink inCompare = ((Ink)obj);
            // An empty or null name makes the comparison fail, so such an ink does not equal even
            // itself.
            if (String.IsNullOrEmpty(Name) || (Name.Equals(inCompare.Name)) == false)
            {
                return false;
            }

            if (Substrate.Equals(inCompare.Substrate) == false)
            {
                return false;
            }

            if (Manufacturer.Equals(inCompare.Manufacturer) == false)
            {
                return false;
            }

            if (Type != inCompare.Type)
            {
                return false;
            }
            if (Type == DataType.Ref31)
            {
                for (int i = 0; i < Ref31.Length; i++)
                {
                    // Each spectral value is rounded to four decimals, so 0.12344 and 0.12341 both
                    // become 0.1234 and match.
                    if (Math.Round(Ref31[i], 4) != Math.Round(inCompare.Ref31[i], 4))
                    {
                        return false;
                    }
                }
            }
            else if (Type == DataType.Lab)
            {
                if (ColorLib.EqualLab(Lab, inCompare.Lab) == false)
                {
                    return false;
                }
            }
            if (Illuminant != inCompare.Illuminant)
            {
                return false;
            }

            if (Observer != inCompare.Observer)
            {
                return false;
            }

            if (MeasurementCondition != inCompare.MeasurementCondition)
            {
                return false;
            }
            if (IsSpot != inCompare.IsSpot)
            {
                return false;
            }
            // Only the number of draw-down values is compared, not their contents.
            if (DrawDownValues.Length != inCompare.DrawDownValues.Length)
            {
                return false;
            }

            if (StdNote != inCompare.StdNote)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Names one dashboard cell type for each of four corner positions.
    /// </summary>
    public struct DashboardLayoutStruct
    {
        public DashboardCellType UpperLeft;
        public DashboardCellType UpperRight;
        public DashboardCellType LowerRight;
        public DashboardCellType LowerLeft;

        /// <summary>
        /// Sets every corner to None. A default-constructed struct instead holds the enum's zero
        /// value in each field.
        /// </summary>
        public void Init()
        {
            UpperLeft = DashboardCellType.None;
            UpperRight = DashboardCellType.None;
            LowerRight = DashboardCellType.None;
            LowerLeft = DashboardCellType.None;
        }
    }
}
