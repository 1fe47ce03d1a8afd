/*
 * Reads and writes a bracket-sectioned text format of spectral measurements. Save writes file and
 * customer headers, then, for each measurement of the first library, a [STANDARD] section with the
 * name and illuminant/observer followed by a [MEASUREMENT] section with the spectrum.
 * FromStreamReader reverses this with a small section state machine: it collects NAME and TOLR
 * from a standard or sample section, then creates a measurement when the ANGL= line of the
 * following measurement section arrives. Remission values are multiplied by 100 on write and
 * divided by 100 on read.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Globalization;

using Zalterix.ZalterixDevices;
using PelvaNix;
using Zalterix.ColorLibrary;

namespace SelmeRia
{
    public class MIFFile
    {
        /// <summary>
        /// Save reads only the library at index 0, and parsing fills only index 0.
        /// </summary>
        private ColorLibraryCollection m_colorLibraryCollection;

        /// <summary>
        /// Set only by FromFile; every other way of creating the object leaves it empty.
        /// </summary>
        public string PathName
        {
            get
            {
                return m_pathName;
            }
        }
        /// <summary>
        /// Written to the SOURCE key by Save; parsing never reads it back.
        /// </summary>
        public string Source
        {
            get
            {
                return m_source;
            }
            set
            {
                m_source = value;
            }
        }
        public ColorLibraryCollection ColorLibraries
        {
            get
            {
                return m_colorLibraryCollection;
            }
        }

        private string m_source = "";
        private string m_pathName = "";

        /// <summary>
        /// For internal use only
        /// </summary>
        private MIFFile()
        {

        }
        public MIFFile(ColorLibraryCollection clc)
        {
            this.m_colorLibraryCollection = clc;
        }
        public MIFFile(Ink[] inks)
        {
            this.m_colorLibraryCollection = ColorLib.InksToColorLibraryCollection(inks);
        }
        /// <summary>
        /// The collection must hold at least one library, because index 0 is read for the COMP key
        /// and for the measurements.
        /// </summary>
        public void Save(string filePath)
        {
            StreamWriter sw = new StreamWriter(filePath);

            sw.WriteLine("[FILE INFO]");
            sw.WriteLine("VERSION=Version 2000");
            sw.WriteLine("TIME=0");
            sw.WriteLine("ANGLE=45");
            sw.WriteLine(string.Format("SOURCE={0:S}", m_source));

            sw.WriteLine("[CUSTOMER]");
            sw.WriteLine("IDNT=1");
            sw.WriteLine(string.Format("COMP={0:S}", m_colorLibraryCollection[0].Name));
            sw.WriteLine("ADD1=");
            sw.WriteLine("ADD2=");
            sw.WriteLine("CITY=");
            sw.WriteLine("STAT=");
            sw.WriteLine("ZIPC=");
            sw.WriteLine("COUN=");
            sw.WriteLine("PROV=");
            sw.WriteLine("CONT=");
            sw.WriteLine("PHON=");
            sw.WriteLine("FAXN=");
            sw.WriteLine("EMAIL=");

            for(int i=0; i<m_colorLibraryCollection[0].Measurements.Count; i++)
            {
                SDMeasurement m = m_colorLibraryCollection[0].Measurements[i];

                sw.WriteLine("[STANDARD]");
                sw.WriteLine("CUST=1");
                // Info is preferred as the name unless it is empty or starts with a zero byte. The
                // result is cut to 30 characters, so a 35-character name keeps its first 30.
                string info = m.Info.Length > 0 && m.Info[0] != 0 ? System.Text.Encoding.UTF8.GetString(m.Info) : m.Name;
                if (info.Length > 30)
                {
                    info = info.Substring(0, 30);
                }
                sw.WriteLine(string.Format("NAME={0:S}", info));
                sw.WriteLine("DESC=Original Data");
                // Produces lines such as "TOLR=45 DE D50/2 2.0000000e+000". FromStreamReader
                // splits on spaces and takes the third piece, "D50/2", as illuminant and observer.
                sw.WriteLine(string.Format("TOLR=45 DE {0:S}/{1:S} 2.0000000e+000", illuminantTypeToString(m.Illuminant), observerTypeToString(m.Observer)));

                sw.WriteLine("[MEASUREMENT]");
                // Writes the current local time in ticks, not a time stored with the measurement.
                sw.WriteLine(string.Format("TIME={0:D}", DateTime.Now.Ticks));
                sw.WriteLine("TYPE=S");
                sw.WriteLine("APER=0");
                sw.WriteLine("CAGE=0");
                sw.WriteLine("AVGS=1");
                sw.WriteLine("INST=0");

                // Without a valid spectrum no ANGL line is written, so on reload that entry
                // produces no measurement.
                if (ColorLib.hasValidRemissionValue(m))
                {
                    string values = "ANGL=45";
                    for (int j = 0; j < m.NumberRemissionValues; j++)
                    {
                        // A fraction of 0.4567 is written as " 45.67000000"; the invariant culture
                        // keeps a decimal point whatever the system settings. 31 values make 32
                        // space-separated pieces, a count FromStreamReader accepts.
                        values += string.Format(CultureInfo.InvariantCulture, " {0:F8}", m.RemissionValue.Values[j] * 100);
                    }
                    sw.WriteLine(values);
                }
            }
            sw.Close();
        }
        public static IlluminantType stringToIlluminantType(string illum)
        {
            return PelvaNix.ColorLib.stringToIlluminantType(illum);
        }

        public static string illuminantTypeToString(IlluminantType illumType)
        {
            return illumType.ToString();
        }

        /// <summary>
        /// "10" is tested first and "2" gives 1931. Anything else, including the empty string that
        /// observerTypeToString writes for other types, gives Unknown.
        /// </summary>
        public static ObserverType stringToObserverType(string obs)
        {
            if (obs.Contains("10"))
            {
                return ObserverType.CIE_1964;
            }
            if (obs.Contains("2"))
            {
                return ObserverType.CIE_1931;
            }
            return ObserverType.Unknown;
        }
        public static string observerTypeToString(ObserverType obsType)
        {
            if (obsType == ObserverType.CIE_1931)
            {
                return "2";
            }
            if (obsType == ObserverType.CIE_1964)
            {
                return "10";
            }
            return "";
        }

        public static MIFFile FromString(string str)
        {
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(str)))
            {
                using (StreamReader sr = new StreamReader(ms))
                {
                    return FromStreamReader(sr);
                }
            }
        }
        public static MIFFile FromStream(Stream stream)
        {
            using (StreamReader sr = new StreamReader(stream))
            {
                return FromStreamReader(sr);
            }
        }
        /// <summary>
        /// Illuminant, observer and filter start from NewDefaultMeasurement and carry over between
        /// entries, so a later standard without a TOLR line reuses the previous values. The name,
        /// by contrast, is reset to empty after each measurement.
        /// </summary>
        public static MIFFile FromStreamReader(StreamReader streamReader)
        {
            MIFFile mifFile = new MIFFile();
            // A newly constructed MIFFile has no collection, so a fresh empty one is made here.
            if (mifFile.m_colorLibraryCollection == null)
            {
                mifFile.m_colorLibraryCollection = new ColorLibraryCollection();
            }
            else
            {
                mifFile.m_colorLibraryCollection.Clear();
            }

            bool standardFound = false;
            bool measurementFound = false;

            string name = "";

            SDMeasurement m = ColorLib.NewDefaultMeasurement;
            IlluminantType illum = m.Illuminant;
            ObserverType obs = m.Observer;
            FilterType filter = m.Filter;

            while (true)
            {
                string line = streamReader.ReadLine();
                if (line == null)
                {
                    break;
                }
                line = line.Trim();
                // Contains is used rather than equality, so a marker with text around it still
                // counts; [SAMPLE] is treated the same as [STANDARD].
                if (line.Contains("[STANDARD]") || line.Contains("[SAMPLE]"))
                {
                    standardFound = true;
                    measurementFound = false;
                }
                else if (line.Contains("[MEASUREMENT]"))
                {
                    measurementFound = true;
                    standardFound = false;
                }
                else if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    standardFound = false;
                    measurementFound = false;
                }
                else if (standardFound)
                {
                    if (line.StartsWith("NAME="))
                    {
                        name = line.Substring(5);
                    }
                    else if (line.StartsWith("TOLR="))
                    {
                        string[] columns = line.Split(' ');
                        if (columns.Length >= 3)
                        {
                            string[] columns2 = columns[2].Split('/');
                            if (columns2.Length >= 2)
                            {
                                illum = stringToIlluminantType(columns2[0]);
                                obs = stringToObserverType(columns2[1]);
                            }
                        }
                    }
                }
                else if (measurementFound)
                {
                    if (line.StartsWith("ANGL="))
                    {
                        string[] columns = line.Split(' ');
                        // Only 31 or 16 values are accepted (32 or 17 pieces counting the ANGL
                        // key); any other count skips the line. A doubled space adds an empty
                        // piece and changes the count.
                        if (!(columns.Length == 32 || columns.Length == 17))
                        {
                            continue;
                        }
                        double[] values = new double[columns.Length - 1];
                        for (int j = 0; j < values.Length; j++)
                        {
                            // double.Parse throws on a value that is not a number, which ends the
                            // whole parse with an exception.
                            values[j] = double.Parse(columns[j + 1], NumberStyles.Any, CultureInfo.InvariantCulture) / 100.0;
                        }

                        SDMeasurement nm = ColorLib.NewDefaultMeasurement;
                        nm.Name = name;
                        nm.Info = Encoding.UTF8.GetBytes(name);
                        nm.Illuminant = illum;
                        nm.Observer = obs;
                        nm.Filter = filter;
                        nm.RemissionValue.Values = values;
                        // The library is created with the first measurement, so a file without any
                        // accepted ANGL line yields an empty collection.
                        if (mifFile.m_colorLibraryCollection.Count == 0)
                        {
                            mifFile.m_colorLibraryCollection.Add(new ColorLibrary());
                        }
                        mifFile.m_colorLibraryCollection[0].Measurements.Add(nm);

                        // Leaving measurement mode here means a second ANGL line in the same
                        // section is ignored.
                        standardFound = false;
                        measurementFound = false;
                        name = "";
                    }
                }
            }
            return mifFile;
        }
        /// <summary>
        /// Parses like FromStreamReader and also records the path in PathName.
        /// </summary>
        public static MIFFile FromFile(string filePath)
        {
            using (StreamReader sr = File.OpenText(filePath))
            {
                MIFFile ret = FromStreamReader(sr);
                ret.m_pathName = filePath;
                return ret;
            }
        }
    }
}
