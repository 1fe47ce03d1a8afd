using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Xml;
using Zalterix.ColorLibrary;

namespace Zalterix.ZalterixDevices
{
    /// <summary>
    /// One SpectroDens measurement: the classification the device sends with it and the colour
    /// values derived from its spectrum. Values holds the raw record as the device reports it,
    /// keyed by upper-case names; the properties hold the converted measurement.
    /// </summary>
    [Serializable]
    public class SDMeasurement : ICloneable
    {
        private string name_ = "";
        private byte mode_ = 0;

        public SDMeasurement()
        {
            Date = DateTime.Now;
            RemissionValue = new Remission();
            PaperDensity = new GraphD();
            GraphDValue = new GraphD();
            LabValue = new Lab();
            Lab99Value = new Lab99();
            LChabValue = new LChab();
            LuvValue = new Luv();
            LChuvValue = new LChuv();
            XYZValue = new XYZ();
            xyYValue = new xyY();
            CMYKValue = new CMYK();
            SlopeValue = new CMYK();
            SlopeValue.C = 1;
            SlopeValue.M = 1;
            SlopeValue.Y = 1;
            SlopeValue.K = 1;
            Info = new byte[Description.ANZAHL_INFO_BYTES];
            VarMeasurements = new float[Description.ANZAHL_VARIABLE_MESSWERTE];
            Values = new ListDictionary();
        }

        #region properties

        public DeviceType Device { get; set; }
        public byte Status { get; set; }
        public uint ID { get; set; }
        public DateTime Date { get; set; }

        public string Name
        {
            get { return name_; }
            set { name_ = value ?? ""; }
        }

        /// <summary>Characters of a name that the device stores.</summary>
        public int NumberCharactersName
        {
            get { return Description.ANZAHL_ZEICHEN_NAME; }
        }

        /// <summary>Spectral values 400 nm to 700 nm in 10 nm steps.</summary>
        public int NumberRemissionValues
        {
            get { return Description.ANZAHL_SPEKT_WERTE; }
        }

        public Remission RemissionValue { get; set; }
        public GraphD PaperDensity { get; set; }
        public GraphD GraphDValue { get; set; }
        public Lab LabValue { get; set; }
        public Lab99 Lab99Value { get; set; }
        public LChab LChabValue { get; set; }
        public Luv LuvValue { get; set; }
        public LChuv LChuvValue { get; set; }
        public XYZ XYZValue { get; set; }
        public xyY xyYValue { get; set; }
        public CMYK CMYKValue { get; set; }
        public CMYK SlopeValue { get; set; }
        public double DeltaE { get; set; }

        /// <summary>Density of the main colour of the measurement.</summary>
        public double MainDensity
        {
            get { return CMYKValue.MainDensity; }
        }

        public byte DensityMax { get; set; }
        public byte Color { get; set; }
        public IlluminantType Illuminant { get; set; }
        public ObserverType Observer { get; set; }
        public FilterType Filter { get; set; }
        public WhiteRefType WhiteRef { get; set; }
        public DeltaEFormulaType DeltaEFormula { get; set; }
        public MeasurementConditionType MeasurementCondition { get; set; }
        public PolfilterType Polfilter { get; set; }
        public byte PassFail { get; set; }
        public byte[] Info { get; set; }
        public float[] VarMeasurements { get; set; }

        /// <summary>
        /// The device sends the mode as one byte: bit 7 marks a fixed (density) measurement mode,
        /// the lower seven bits are the mode number.
        /// </summary>
        public MeasurementModeType MeasurementMode
        {
            get { return (MeasurementModeType)(mode_ & 0x7F); }
            set { mode_ = (byte)((int)value & 0xFF); }
        }

        public bool IsFixedMeasurementMode
        {
            get { return (mode_ & 0x80) != 0; }
            set
            {
                if (value)
                    mode_ |= 0x80;
                else
                    mode_ &= 0x7F;
            }
        }

        /// <summary>The mode byte as the device stores it, fixed-mode bit included.</summary>
        public byte MeasurementModeNumber
        {
            get { return mode_; }
        }

        /// <summary>The record as read from the device, keyed by upper-case value names.</summary>
        public ListDictionary Values { get; set; }

        #endregion

        /// <summary>Seconds from 1 January 2000 to the measurement date.</summary>
        public uint SecondsSinceMillenium()
        {
            double seconds = (Date - new DateTime(2000, 1, 1)).TotalSeconds;
            return seconds <= 0 ? 0 : (uint)seconds;
        }

        /// <summary>True when the text holds a character outside ASCII.</summary>
        public static bool containsUnallowedCharacters(string text)
        {
            foreach (char c in text)
            {
                if (c > 127)
                    return true;
            }
            return false;
        }

        public object Clone()
        {
            SDMeasurement m = (SDMeasurement)MemberwiseClone();
            m.Info = (byte[])Info.Clone();
            m.VarMeasurements = (float[])VarMeasurements.Clone();
            return m;
        }

        #region Export/Import to/from XML

        private static readonly CultureInfo s_culture = CultureInfo.InvariantCulture;

        public string ToXml()
        {
            return ToXml(MeasurementModeType.CIELab);
        }

        /// <summary>Returns one Measurement element with the values of the given mode.</summary>
        public string ToXml(MeasurementModeType measMode)
        {
            StringWriter strW = new StringWriter();
            XmlTextWriter xw = new XmlTextWriter(strW);
            ToXml(xw, measMode, false);
            return strW.ToString();
        }

        /// <summary>
        /// Writes the classification and the values of the given mode as value elements. With
        /// embedded set the caller has already opened the Measurement element.
        /// </summary>
        public void ToXml(XmlWriter xw, MeasurementModeType measMode, bool embedded)
        {
            if (!embedded)
                xw.WriteStartElement("Measurement");

            WriteValueElement(xw, "Name", Name);
            WriteValueElement(xw, "ID", ID.ToString(s_culture));
            WriteValueElement(xw, "Date", Date.ToString("s", s_culture));
            WriteValueElement(xw, "Mode", measMode.ToString());
            WriteValueElement(xw, "Illuminant", Illuminant.ToString());
            WriteValueElement(xw, "Observer", Observer.ToString());
            WriteValueElement(xw, "Filter", Filter.ToString());
            WriteValueElement(xw, "WhiteReference", WhiteRef.ToString());
            WriteValueElement(xw, "MeasurementCondition", MeasurementCondition.ToString());
            WriteValueElement(xw, "Polarizationfilter", Polfilter.ToString());
            WriteValueElement(xw, "DeltaEFormula", DeltaEFormula.ToString());

            switch (measMode)
            {
                case MeasurementModeType.Remission_Curve:
                    for (int i = 0; i < NumberRemissionValues; i++)
                        WriteValueElement(xw, string.Format("R[{0:D}]", 400 + i * 10), RemissionValue.Values[i].ToString("F4", s_culture));
                    break;
                case MeasurementModeType.Density_Graph:
                    for (int i = 0; i < NumberRemissionValues; i++)
                        WriteValueElement(xw, string.Format("D[{0:D}]", 400 + i * 10), GraphDValue.Values[i].ToString("F4", s_culture));
                    break;
                case MeasurementModeType.CIEXYZ:
                    WriteValueElement(xw, "X", XYZValue.X.ToString("F2", s_culture));
                    WriteValueElement(xw, "Y", XYZValue.Y.ToString("F2", s_culture));
                    WriteValueElement(xw, "Z", XYZValue.Z.ToString("F2", s_culture));
                    break;
                case MeasurementModeType.Automatic_Density:
                case MeasurementModeType.Densities_CMYK:
                    WriteValueElement(xw, "Cyan", CMYKValue.C.ToString("F2", s_culture));
                    WriteValueElement(xw, "Magenta", CMYKValue.M.ToString("F2", s_culture));
                    WriteValueElement(xw, "Yellow", CMYKValue.Y.ToString("F2", s_culture));
                    WriteValueElement(xw, "Black", CMYKValue.K.ToString("F2", s_culture));
                    break;
                default:
                    WriteValueElement(xw, "L*", LabValue.L.ToString("F2", s_culture));
                    WriteValueElement(xw, "a*", LabValue.a.ToString("F2", s_culture));
                    WriteValueElement(xw, "b*", LabValue.b.ToString("F2", s_culture));
                    break;
            }

            if (!embedded)
                xw.WriteEndElement();
        }

        /// <summary>Returns a Measurements element holding one Measurement element per entry.</summary>
        public static string listToXml(List<SDMeasurement> list)
        {
            StringWriter strW = new StringWriter();
            XmlTextWriter xw = new XmlTextWriter(strW);
            xw.WriteStartElement("Measurements");
            foreach (SDMeasurement m in list)
                m.ToXml(xw, MeasurementModeType.CIELab, false);
            xw.WriteEndElement();
            return strW.ToString();
        }

        private static void WriteValueElement(XmlWriter xw, string name, string text)
        {
            xw.WriteStartElement("value");
            xw.WriteAttributeString("name", name);
            xw.WriteString(text);
            xw.WriteEndElement();
        }

        /// <summary>Reads a measurement from the XML that ToXml writes.</summary>
        public static SDMeasurement FromXml(string xmlStr, ref string errorText)
        {
            try
            {
                using (XmlReader reader = XmlReader.Create(new StringReader(xmlStr)))
                {
                    return FromXml(ref errorText, reader);
                }
            }
            catch (Exception)
            {
                errorText = "Error: 0x00005031" + Environment.NewLine + "Description: Parsing XML measurement data failed.";
                return null;
            }
        }

        /// <summary>
        /// Reads the value elements of one measurement. Lab, XYZ or a spectrum, whichever is
        /// given, sets the colour; from a spectrum the other values are computed. Returns null and
        /// sets errorText when the XML cannot be read.
        /// </summary>
        public static SDMeasurement FromXml(ref string errorText, XmlReader reader)
        {
            SDMeasurement m = new SDMeasurement();
            m.Device = DeviceType.NewXml;
            bool hasRemission = false;
            bool hasXYZ = false;
            try
            {
                string name = "";
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        name = reader.GetAttribute("name") ?? "";
                        continue;
                    }
                    if (reader.NodeType != XmlNodeType.Text)
                        continue;

                    string text = reader.Value;
                    switch (name)
                    {
                        case "Name": m.Name = text; break;
                        case "ID": m.ID = uint.Parse(text, s_culture); break;
                        case "Date": m.Date = DateTime.Parse(text, s_culture); break;
                        case "Mode": m.MeasurementMode = (MeasurementModeType)Enum.Parse(typeof(MeasurementModeType), text); break;
                        case "Illuminant": m.Illuminant = (IlluminantType)Enum.Parse(typeof(IlluminantType), text); break;
                        case "Observer": m.Observer = (ObserverType)Enum.Parse(typeof(ObserverType), text); break;
                        case "Filter": m.Filter = (FilterType)Enum.Parse(typeof(FilterType), text); break;
                        case "WhiteReference": m.WhiteRef = (WhiteRefType)Enum.Parse(typeof(WhiteRefType), text); break;
                        case "MeasurementCondition": m.MeasurementCondition = (MeasurementConditionType)Enum.Parse(typeof(MeasurementConditionType), text); break;
                        case "Polarizationfilter": m.Polfilter = (PolfilterType)Enum.Parse(typeof(PolfilterType), text); break;
                        case "DeltaEFormula": m.DeltaEFormula = (DeltaEFormulaType)Enum.Parse(typeof(DeltaEFormulaType), text); break;
                        case "L*": m.LabValue.L = double.Parse(text, s_culture); break;
                        case "a*": m.LabValue.a = double.Parse(text, s_culture); break;
                        case "b*": m.LabValue.b = double.Parse(text, s_culture); break;
                        case "X": m.XYZValue.X = double.Parse(text, s_culture); hasXYZ = true; break;
                        case "Y": m.XYZValue.Y = double.Parse(text, s_culture); hasXYZ = true; break;
                        case "Z": m.XYZValue.Z = double.Parse(text, s_culture); hasXYZ = true; break;
                        case "Cyan": m.CMYKValue.C = double.Parse(text, s_culture); break;
                        case "Magenta": m.CMYKValue.M = double.Parse(text, s_culture); break;
                        case "Yellow": m.CMYKValue.Y = double.Parse(text, s_culture); break;
                        case "Black": m.CMYKValue.K = double.Parse(text, s_culture); break;
                        default:
                            if (name.Length == 6 && (name.StartsWith("R[") || name.StartsWith("D[")) && name.EndsWith("]"))
                            {
                                int index = (int.Parse(name.Substring(2, 3), s_culture) - 400) / 10;
                                if (name[0] == 'R')
                                {
                                    m.RemissionValue.Values[index] = double.Parse(text, s_culture);
                                    hasRemission = true;
                                }
                                else
                                    m.GraphDValue.Values[index] = double.Parse(text, s_culture);
                            }
                            break;
                    }
                }

                if (hasRemission)
                {
                    m.XYZValue = ColorTransform.RemissionToXYZ(m.RemissionValue, m.Illuminant, m.Observer);
                    m.LabValue = ColorTransform.XYZToLab(m.XYZValue);
                    m.GraphDValue = ColorTransform.RemissionToGraphD(m.RemissionValue);
                }
                else if (hasXYZ)
                {
                    m.LabValue = ColorTransform.XYZToLab(m.XYZValue);
                }
                m.LChabValue = ColorTransform.LabToLChab(m.LabValue);
            }
            catch (Exception)
            {
                errorText = "Error: 0x00005031" + Environment.NewLine + "Description: Parsing XML measurement data failed.";
                return null;
            }
            return m;
        }

        #endregion
    }
}
