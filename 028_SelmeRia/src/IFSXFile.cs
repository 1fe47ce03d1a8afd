/*
 * Reads an XML colorant assortment into a flat list of colorant entries, each with a type, a name,
 * a concentration and a 31-value spectrum. loadXmlDoc walks Assortment/AssortmentData and adds the
 * substrate first. It then collects the names of opaque white colorants and turns each calibration
 * sample into a base-ink entry, unless the sample's first colorant is white. Names of second or
 * later colorants in a sample are gathered as extenders, and every listed entry with such a name
 * is retyped Extender at the end. The static factories create the instance with empty lists before
 * parsing, and loadXmlDoc depends on those lists.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SelmeRia
{
    public class IFSXFile
    {
        /// <summary>
        /// Undefined is -1 and the rest count up from 0, so Extender is 1 and BaseInk is 2.
        /// </summary>
        public enum ColorantType
        {
            Undefined = -1,
            Substrate = 0, Extender, BaseInk,
        }

        /// <summary>
        /// With these defaults, a colorant with no matching XML keeps type Undefined, an empty
        /// name, 100 percent and 31 zeros.
        /// </summary>
        public class ColorantData
        {
            public ColorantType Type;
            public string Name;
            public double ConcentrationPercent;
            /// <summary>
            /// Filled by parseSpectrumNode with values from 400 nm upward in 10 nm steps, or left
            /// all zero.
            /// </summary>
            public double[] Ref31;
            public ColorantData()
            {
                Type = IFSXFile.ColorantType.Undefined;
                Name = string.Empty;
                ConcentrationPercent = 100.0;
                Ref31 = new double[31];
            }
        }
        public string FilePath { get; private set; }
        /// <summary>
        /// Must be non-null before loadXmlDoc runs; the factories set it.
        /// </summary>
        public List<ColorantData> ColorantList;
        private IFSXFile()
        {
        }

        /// <summary>
        /// Always returns true. A missing Assortment, AssortmentData, Samples or CalibSamples node
        /// ends parsing early and keeps whatever was added before it. Each lookup goes one level
        /// down by local name and takes only the first direct child with that name.
        /// </summary>
        public bool loadXmlDoc(XmlDocument xmlDoc)
        {
            var whiteColorantNames = new List<string>();
            var assortment = XMLFindChildNodeByLocalName(xmlDoc.DocumentElement, "Assortment");
            if (assortment == null) return true;

            var assortmentData = XMLFindChildNodeByLocalName(assortment, "AssortmentData");
            if (assortmentData == null) return true;

            XmlNode substrate = XMLFindChildNodeByLocalName(assortmentData, "Substrate");
            if (substrate != null)
            {
                ColorantData item = new ColorantData();
                item.Type = ColorantType.Substrate;
                item.ConcentrationPercent = 100.0;

                XmlNode header = XMLFindChildNodeByLocalName(substrate, "Header");
                if (header != null)
                {
                    // Name
                    var elem = XMLFindChildNodeByLocalName(header, "Name");
                    if (elem != null)
                    {
                        item.Name = elem.InnerText;
                    }
                }
                
                // Only the first PaperWithClear measurement supplies the substrate spectrum.
                // Without it, the substrate keeps zeros.
                var paperWithClear = XMLFindChildNodeByLocalName(substrate, "PaperWithClear");
                if (paperWithClear != null)
                {
                    var first = XMLFindChildNodeByLocalName(paperWithClear, "First");
                    if (first != null)
                    {
                        var measurementValue = XMLFindChildNodeByLocalName(first, "MeasurementValue");
                        if (measurementValue != null)
                        {
                            var spectrum = XMLFindChildNodeByLocalName(measurementValue, "Spectrum");
                            if (spectrum != null)
                            {
                                item.Ref31 = parseSpectrumNode(spectrum);
                            }
                        }
                    }
                }

                // The substrate is added even without a name or a spectrum, and always before any
                // ink.
                this.ColorantList.Add(item);
            }

            var colorantsNode = XMLFindChildNodeByLocalName(assortmentData, "Colorants");
            if (colorantsNode != null)
            {
                foreach (XmlNode colorant in colorantsNode.ChildNodes)
                {
                    string colorantName = string.Empty;
                    var header = XMLFindChildNodeByLocalName(colorant, "Header");
                    if (header != null)
                    {
                        var name = XMLFindChildNodeByLocalName(header, "Name");
                        if (name != null)
                        {
                            colorantName = name.InnerText;
                        }
                    }
                    // A colorant counts as white when its Type text, or failing that its name,
                    // contains both "opaque" and "white" in any letter case, such as "Opaque
                    // White". Only the name is kept, and it is used below to drop samples of that
                    // ink.
                    bool isWhite = false;
                    var typeNode = XMLFindChildNodeByLocalName(colorant, "Type");
                    if (typeNode != null)
                    {
                        isWhite = typeNode.InnerText.ToLower().Contains("opaque") &&
                            typeNode.InnerText.ToLower().Contains("white");
                    }
                    if (!isWhite)
                    {
                        isWhite = colorantName.ToLower().Contains("opaque") &&
                            colorantName.ToLower().Contains("white");
                    }
                    if (isWhite)
                    {
                        whiteColorantNames.Add(colorantName);
                    }
                }
            }

            var samples = XMLFindChildNodeByLocalName(assortmentData, "Samples");
            if (samples == null) return true;
            var calibSamples = XMLFindChildNodeByLocalName(samples, "CalibSamples");
            if (calibSamples == null) return true;
            List<string> extenderNames = new List<string>();
            // Each calibration sample becomes its own entry, so several samples of one ink at
            // different concentrations give several entries.
            foreach (XmlNode calibSample in calibSamples.ChildNodes)
            {
                ColorantData item = new ColorantData();
                item.Type = ColorantType.BaseInk;

                int itemIndex = 0;
                foreach (XmlNode componentOrMeasurement in calibSample.ChildNodes)
                {
                    // Children are told apart by their qualified Name here, whereas the lookup
                    // helper compares LocalName.
                    if (componentOrMeasurement.Name == "ColorantComponent")
                    {
                        // Only the first component names the entry and sets its concentration. The
                        // value is read as a fraction, so 0.25 becomes 25 percent; if it does not
                        // parse, the 100 default stays.
                        if (itemIndex == 0)
                        {
                            var header = XMLFindChildNodeByLocalName(componentOrMeasurement, "Header");
                            if (header != null)
                            {
                                var name = XMLFindChildNodeByLocalName(header, "Name");
                                if (name != null)
                                {
                                    item.Name = name.InnerText;
                                }
                                if (whiteColorantNames.Contains(item.Name))
                                {
                                    // Leaves the sample early, so no spectrum is read. The check
                                    // after the loop then keeps this white entry out of the list.
                                    break;
                                }
                            }
                            var concentration = XMLFindChildNodeByLocalName(componentOrMeasurement, "Concentration");
                            double val;
                            if (concentration != null && double.TryParse(concentration.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out val))
                            {
                                item.ConcentrationPercent = val * 100.0;
                            }
                        }
                        else
                        {
                            // Components after the first are recorded by name only, once each, and
                            // do not change this entry.
                            var header = XMLFindChildNodeByLocalName(componentOrMeasurement, "Header");
                            if (header != null)
                            {
                                var name = XMLFindChildNodeByLocalName(header, "Name");
                                if (name != null)
                                {
                                    string extenderName = name.InnerText;
                                    if (!extenderNames.Contains(extenderName))
                                    {
                                        extenderNames.Add(extenderName);
                                    }
                                }
                            }
                        }
                        itemIndex++;
                    }
                    else if (componentOrMeasurement.Name == "SampleColor")
                    {
                        // Only Measurement1 is read. If a sample holds several SampleColor
                        // children, the last one with a spectrum sets Ref31.
                        var measurement1 = XMLFindChildNodeByLocalName(componentOrMeasurement, "Measurement1");
                        if (measurement1 != null)
                        {
                            var measurementValue = XMLFindChildNodeByLocalName(measurement1, "MeasurementValue");
                            if (measurementValue != null)
                            {
                                var spectrum = XMLFindChildNodeByLocalName(measurementValue, "Spectrum");
                                if (spectrum != null)
                                {
                                    item.Ref31 = parseSpectrumNode(spectrum);
                                }
                            }
                        }
                    }
                }

                if (!whiteColorantNames.Contains(item.Name))
                {
                    // Is not white ink
                    this.ColorantList.Add(item);
                }
            }
            // Retyping runs over the whole list, including the substrate. Any entry whose name
            // appeared as a later component anywhere becomes Extender, even if it was the first
            // component of some sample.
            this.ExtenderNames = extenderNames;
            foreach (var item in this.ColorantList.Where(colorantData => extenderNames.Contains(colorantData.Name)))
            {
                item.Type = ColorantType.Extender;
            }

            return true;
        }
        public List<string> ExtenderNames { get; private set; }


        /// <summary>
        /// Collects Start, Resolution and Value children by element name. A Value that does not
        /// parse is stored as 0 rather than skipped, which keeps the positions aligned.
        /// </summary>
        private double[] parseSpectrumNode(XmlNode spectrumNode)
        {
            var spec31 = new List<double>();

            string start = string.Empty, end = string.Empty, resolution = string.Empty;

            foreach (XmlNode spectrumChild in spectrumNode.ChildNodes)
            {
                switch (spectrumChild.Name)
                {
                    case "Start":
                        start = spectrumChild.InnerText;
                        break;
                    case "End":
                        end = spectrumChild.InnerText;
                        break;
                    case "Resolution":
                        resolution = spectrumChild.InnerText;
                        break;

                    case "Value":
                        double val;
                        double.TryParse(spectrumChild.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out val);
                        spec31.Add(val);
                        break;
                }
            }

            double[] Ref31 = new double[31];
            int nStartWave, nResolution;
            // Trailing 'n' and 'm' characters are trimmed, so "380nm" parses as 380. A missing or
            // unparsable field gives 0.
            int.TryParse(start.TrimEnd(new char[] { 'n', 'm' }), NumberStyles.Any, CultureInfo.InvariantCulture, out nStartWave);
            int.TryParse(resolution.TrimEnd(new char[] { 'n', 'm' }), NumberStyles.Any, CultureInfo.InvariantCulture, out nResolution);
            // Copies values only when the spectrum starts at or below 400, steps by exactly 10 and
            // holds enough values; otherwise it returns 31 zeros. For example, a start of 360
            // needs at least 4 + 31 = 35 values.
            if (nStartWave <= 400 && nResolution == 10 && spec31.Count >= (400 - nStartWave) / 10 + Ref31.Length)
            {
                // Number of values to skip to reach 400 nm. For example, a start of 380 skips
                // (400-380)/10 = 2 values. A spectrum that does not run to 700 nm gives all
                // zeros.
                int offset = (400 - nStartWave) / nResolution;
                for (int idx = 0; idx < Ref31.Length; idx++)
                {
                    Ref31[idx] = spec31[idx + offset];
                }
            }

            return Ref31;
        }
        
        /// <summary>
        /// Searches direct children only and returns the first match, or null. It compares
        /// LocalName, so namespace prefixes are ignored.
        /// </summary>
        private static XmlNode XMLFindChildNodeByLocalName(XmlNode node, string localName)
        {
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                if (node.ChildNodes[i].LocalName == localName)
                {
                    return node.ChildNodes[i];
                }
            }

            return null;
        }
        /// <summary>
        /// Goes through UTF-8 bytes and the same path as the other factories, and FilePath stays
        /// null.
        /// </summary>
        public static IFSXFile FromString(string str)
        {
            using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(str)))
            using (StreamReader sr = new StreamReader(memoryStream))
            {
                return FromStreamReader(sr);
            }
        }

        /// <summary>
        /// Disposing the reader also closes the caller's stream.
        /// </summary>
        public static IFSXFile FromStream(Stream stream)
        {
            using (StreamReader sr = new StreamReader(stream))
            {
                return FromStreamReader(sr);
            }
        }

        /// <summary>
        /// Creates the empty lists that loadXmlDoc adds to. XmlResolver is null, so no external DTD
        /// or entity is fetched while loading. Malformed XML throws XmlException.
        /// </summary>
        public static IFSXFile FromStreamReader(StreamReader streamReader)
        {
            IFSXFile gravureFile = new IFSXFile() {
                ExtenderNames = new List<string>(),
                ColorantList = new List<ColorantData>()
            };
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(streamReader);
            gravureFile.loadXmlDoc(xmlDoc);
            return gravureFile;
        }

        /// <summary>
        /// A missing file gives an empty instance with FilePath set, rather than an exception. An
        /// existing file is parsed, and FilePath is stored as a full path.
        /// </summary>
        public static IFSXFile FromFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return new IFSXFile()
                {
                    ExtenderNames = new List<string>(),
                    FilePath = Path.GetFullPath(filePath),
                    ColorantList = new List<ColorantData>()
                };
            }
            using (StreamReader sr = File.OpenText(filePath))
            {
                var file = FromStreamReader(sr);
                file.FilePath = Path.GetFullPath(filePath);
                return file;
            }
        }
    }
}
