/*
 * Maps a spectrophotometric measurement document to and from XML with XmlSerializer, rooted at a
 * Data element. The root holds a list of color values, each with a type, name, note, optional
 * concentration and a remission curve, plus device settings, print technology and anilox volume.
 * Property setters reject null or unlisted values by throwing InvalidOperationException, and
 * XmlSerializer reports such a throw during reading as an InvalidOperationException from
 * Deserialize. FromString, FromStream and FromFile all wrap FromStreamReader, and only FromFile
 * records the source path. ToFile writes the same shape back through one shared serializer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace SelmeRia
{
    /// <summary>
    /// 
    /// Спектрофотометрический файл Zalterix.
    /// 
    /// </summary>
    [XmlRoot("Data")]
    public class TKCSFile
    {
        /// <summary>
        /// Extension for these files, including the leading dot.
        /// </summary>
        public const string EXTENSION = ".tkcs";

        /// <summary>
        /// Backing fields start null; a property whose element or attribute is missing from the XML
        /// is never assigned, so its setter check does not run and it stays null after reading.
        /// </summary>
        private List<TKCSColorValue> _colorValues;
        private TKCSDevice _device;

        private string _printTechnology;

        /// <summary>
        /// One measured sample, read from a ColorValue element: Type, Name and Note are attributes,
        /// while Concentration and Remission are child elements.
        /// </summary>
        public class TKCSColorValue
        {
            private string _type;
            private string _name;
            private string _note;
            private TKCSRemission _remission;

            [XmlAttribute("Type")]
            public string Type
            {
                get { return _type; }
                set
                {
                    // Null also fails both comparisons, so only the exact, case-sensitive strings
                    // "Clear" and "Colorant" pass.
                    if (value != TYPE_CLEAR && value != TYPE_COLORANT)
                        throw new InvalidOperationException("Type must be one of \"Clear\", \"Colorant\"");
                    _type = value;
                }
            }
            [XmlAttribute("Name")]
            public string Name
            {
                get { return _name; }
                set
                {
                    if (value == null)
                        throw new InvalidOperationException("Name must be defined");
                    _name = value;
                }
            }
            [XmlAttribute("Note")]
            public string Note
            {
                get { return _note; }
                set
                {
                    if (value == null)
                        throw new InvalidOperationException("Note must be defined");
                    _note = value;
                }
            }
            /// <summary>
            /// No setter check here; Concentration may be null, as the nullable decimal allows.
            /// </summary>
            [XmlElement("Concentration")]
            public decimal? Concentration { get; set; }

            [XmlElement("Remission")]
            public TKCSRemission Remission
            {
                get { return _remission; }
                set
                {
                    if (value == null)
                        throw new InvalidOperationException("Remission must be defined");
                    _remission = value;
                }
            }
        }

        /// <summary>
        /// A sampled spectrum: the wavelength range as two integer attributes and the samples as
        /// repeated Value elements, kept in document order. The setters do not compare the number
        /// of values with the range.
        /// </summary>
        public class TKCSRemission
        {
            private List<decimal> values;

            [XmlAttribute("MinWavelength")]
            public int MinWavelength { get; set; }
            [XmlAttribute("MaxWavelength")]
            public int MaxWavelength { get; set; }

            [XmlElement("Value")]
            public List<decimal> Values
            {
                get { return values; }
                set
                {
                    if (value == null)
                        throw new InvalidOperationException(String.Format("{0} must be defined", "Values"));
                    values = value;
                }
            }
        }

        /// <summary>
        /// Device settings, each a child element holding free text; any string, including an empty
        /// one, is accepted, and only null throws.
        /// </summary>
        public class TKCSDevice
        {
            private string _deviceFilter;
            private string _deviceIllumination;
            private string _devicePolarization;

            [XmlElement("DeviceFilter")]
            public string DeviceFilter
            {
                get { return _deviceFilter; }
                set
                {
                    if (value == null)
                        throw new InvalidOperationException("DeviceFilter must be defined");
                    _deviceFilter = value;
                }
            }
            [XmlElement("DeviceIllumination")]
            public string DeviceIllumination
            {
                get { return _deviceIllumination; }
                set
                {
                    if (value == null)
                        throw new InvalidOperationException("DeviceIllumination must be defined");
                    _deviceIllumination = value;
                }
            }
            [XmlElement("DevicePolarization")]
            public string DevicePolarization
            {
                get { return _devicePolarization; }
                set
                {
                    if (value == null)
                        throw new InvalidOperationException("DevicePolarization must be defined");
                    _devicePolarization = value;
                }
            }
        }

        /// <summary>
        /// 
        /// Список измеренных цветов
        /// 
        /// </summary>
        [XmlElement("ColorValue")]
        public List<TKCSColorValue> ColorValues
        {
            // Because the list carries XmlElement, each entry is written as a ColorValue element
            // directly under Data, with no wrapping element.
            get
            {
                return _colorValues;
            }
            set
            {
                if (value == null)
                    throw new InvalidOperationException("ColorValues must be defined");
                _colorValues = value;
            }
        }

        /// <summary>
        /// 
        /// Информация об устрйостве с котоого были взяты измерения
        /// 
        /// </summary>
        [XmlElement("Device")]
        public TKCSDevice Device
        {
            set
            {
                if (value == null)
                    throw new InvalidOperationException("Device must be defined");
                _device = value;
            }
            get
            {
                return _device;
            }
        }

        /// <summary>
        /// 
        /// Печатная технология
        /// 
        /// </summary>
        [XmlElement("PrintTechnology")]
        public string PrintTechnology
        {
            set
            {
                // Null passes here, unlike Type, so code may clear the property; any other value
                // must match one of the four constants exactly, including case.
                if (value != PRINT_TECHNOLOGY_OTHER &&
                    value != PRINT_TECHNOLOGY_FLEXO &&
                    value != PRINT_TECHNOLOGY_OFFSET &&
                    value != PRINT_TECHNOLOGY_GRAVURE &&
                    value != null)
                {
                    throw new InvalidOperationException("PrintTechnology must be one of \"Other\", \"Flexo\", \"Offset\", \"Gravure\"");
                }

                _printTechnology = value;
            }
            get
            {
                return _printTechnology;
            }
        }

        /// <summary>
        /// 
        /// Единицы измерений объема анилокса
        /// 
        /// </summary>
        [XmlElement("AniloxVolumeUnits")]
        public string AniloxVolumeUnits
        {
            // Any string is accepted here, including null and strings other than the
            // ANILOX_VOLUME_UNITS constants.
            get;
            set;
        }

        /// <summary>
        /// 
        /// Объем анилокса
        /// 
        /// </summary>
        [XmlElement("AniloxVolume")]
        public decimal? AniloxVolume
        {
            get;
            set;
        }


        /// <summary>
        /// 
        /// Проставляется при считывании из файла. Символизирует путь из которого был загружен файл
        /// 
        /// </summary>
        internal string SourceFilePath
        {
            // Internal, so XmlSerializer neither writes nor reads it. FromFile sets it; it stays
            // null for a file read from a string or stream.
            get;

            set;
        }

        /// <summary>
        /// 
        /// Считать формат из строки
        /// 
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static TKCSFile FromString(string str)
        {
            using(var stream = new MemoryStream(UTF8Encoding.UTF8.GetBytes(str)))
            {
                using (var streamReader = new System.IO.StreamReader(stream))
                {
                    return FromStreamReader(streamReader);
                }
            }
        }

        /// <summary>
        /// 
        /// Считать формат из потока
        /// 
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static TKCSFile FromStream(Stream stream)
        {
            using (var streamReader = new StreamReader(stream))
            {
                return FromStreamReader(streamReader);
            }
        }

        /// <summary>
        /// 
        /// Считать формат из читателя потока
        /// 
        /// </summary>
        /// <param name="streamReader"></param>
        /// <returns></returns>
        public static TKCSFile FromStreamReader(StreamReader streamReader)
        {
            // Deserialize returns an object, and the as cast yields null only if that object is
            // not a TKCSFile; malformed XML throws instead of returning null.
            return _serializer.Deserialize(streamReader) as TKCSFile;
        }

        /// <summary>
        /// 
        /// Считать формат из файла
        /// 
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static TKCSFile FromFile(string filePath)
        {
            using (var streamReader = File.OpenText(filePath))
            {
                var file = FromStreamReader(streamReader);
                // Reached only if parsing succeeded; the path is stored exactly as passed, whether
                // relative or absolute.
                file.SourceFilePath = filePath;
                return file;
            }
        }

        /// <summary>
        /// 
        /// Записать в файл в формат
        /// 
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public void ToFile(string filePath)
        {
            // File.Create truncates an existing file; null string and object properties are left
            // out of the XML, so reading the file back leaves them null again.
            using(var stream = File.Create(filePath))
            {
                _serializer.Serialize(stream, this);
            }
        }


        /// <summary>
        /// Built once, when the type is first used, and shared by every read and write, since
        /// constructing an XmlSerializer is costly.
        /// </summary>
        private static XmlSerializer _serializer = new XmlSerializer(typeof(TKCSFile));

        /// <summary>
        /// Allowed values for TKCSColorValue.Type, checked by its setter.
        /// </summary>
        public const string TYPE_CLEAR = "Clear";
        public const string TYPE_COLORANT = "Colorant";

        /// <summary>
        /// Allowed non-null values for PrintTechnology, checked by its setter.
        /// </summary>
        public const string PRINT_TECHNOLOGY_OTHER = "Other";
        public const string PRINT_TECHNOLOGY_FLEXO = "Flexo";
        public const string PRINT_TECHNOLOGY_OFFSET = "Offset";
        public const string PRINT_TECHNOLOGY_GRAVURE = "Gravure";

        /// <summary>
        /// Named unit strings for AniloxVolumeUnits, whose setter accepts any string.
        /// </summary>
        public const string ANILOX_VOLUME_UNITS_BCM = "BCM";
        public const string ANILOX_VOLUME_UNITS_CM3M2 = "cm3/m2";
    }
}
