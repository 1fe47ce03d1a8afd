/*
 * Writes the first color library of a collection as a tab-separated CGATS.17 text file, and reads
 * one back through three static loaders. The loaders each wrap a string, stream or file path in a
 * StreamReader and pass it to FromStreamReader. Save takes its illuminant, observer and filter
 * header values from the first measurement. It then writes one data row per measurement: a 1-based
 * id, a name, XYZ, Lab and padded spectral values.
 */
using System;
using System.Text;
using PelvaNix;
using Zalterix.ColorLibrary;
using Zalterix.ZalterixDevices;
using System.IO;

namespace SelmeRia
{
    public partial class CGATSFile
    {
        private string m_originator = "ChromaQA - Zalterix";
        private string m_instrument = "SpectroDens";
        private string m_descriptor = "";
        private string m_devCalStd = "XRGA";
        /// <summary>
        /// Must match the column list in the data format line: 2 identifiers + 3 XYZ + 3 Lab + 36
        /// spectral columns (380 to 730 nm in 10 nm steps) = 44.
        /// </summary>
        private int m_numFields = 44;
        private ColorLibraryCollection m_colorLibraryCollection;

        public CGATSFile(ColorLibraryCollection clc)
        {
            m_colorLibraryCollection = clc;
        }
        public CGATSFile(Ink[] inks)
        {
            // Ink arrays are turned into a collection up front, so Save works the same way for
            // both constructors.
            m_colorLibraryCollection = ColorLib.InksToColorLibraryCollection(inks);
        }
        /// <summary>
        /// Write-only setters for header text; assign them before Save, or the field defaults are
        /// written.
        /// </summary>
        public string Originator { set { m_originator = value; } }
        public string Instrument { set { m_instrument = value; } }
        public string Descriptor { set { m_descriptor = value; } }
        public ColorLibraryCollection ColorLibraries { get { return m_colorLibraryCollection; } }
        /// <summary>
        /// Needs at least one library holding at least one measurement, because the header reads
        /// element [0] of both before any row is written.
        /// </summary>
        public void Save(string filePath)
        {
            StreamWriter sw;
            sw = new StreamWriter(filePath);
            //CGATS.5 is a format for XYZ data
            //CGATS.17 is a format for spectral data
            sw.WriteLine("CGATS.17");
            sw.WriteLine("");
            //configure the MeasurementSource and IlluminationText based on the current illumination
            string illum = m_colorLibraryCollection[0].Measurements[0].Illuminant.ToString();
            // ObserverType.CIE_1931 becomes "2"; every other observer value becomes "10".
            string obsv = m_colorLibraryCollection[0].Measurements[0].Observer == ObserverType.CIE_1931 ? "2" : "10";
            string wb = "Abs"; //this library doesnt do paper white based measurements at the moment
            string fltr = m_colorLibraryCollection[0].Measurements[0].Filter.ToString();
            string measurementSource = String.Format("Illumination={0}\tObserverAngle={1}\tWhiteBase={2}\tFilter={3}", illum, obsv, wb, fltr);
            sw.WriteLine("ORIGINATOR\t\"" + this.m_originator + "\"");
            sw.WriteLine("INSTRUMENTATION\t\"" + this.m_instrument + "\"");
            sw.WriteLine("DESCRIPTOR\t\"" + this.m_descriptor + "\"");
            sw.WriteLine("MEASUREMENT_SOURCE\t\"" + measurementSource + "\"");
            sw.WriteLine("ILLUMINATION_NAME\t\"" + illum + "\"");
            sw.WriteLine("OBSERVER_ANGLE\t\"" + obsv + "\"");
            sw.WriteLine("FILTER\t\"" + fltr + "\"");
            sw.WriteLine("WEIGHTING_FUNCTION\t\"ILLUMINANT,\t" + illum + "\""); //SpectroDens TFT Lines don't show A or F iluminant weighting data in this field
            sw.WriteLine("WEIGHTING_FUNCTION\t\"OBSERVER,\t" + obsv + " degree\"");
            sw.WriteLine("KEYWORD\t\"DEVCALSTD\"");
            sw.WriteLine("DEVCALSTD\t\"" + this.m_devCalStd + "\"");
            // The "s" format gives sortable local time without a time zone offset.
            sw.WriteLine("CREATED\t\"" + DateTime.Now.ToString("s") +"\"");
            sw.WriteLine("");
            sw.WriteLine(String.Format("NUMBER_OF_FIELDS\t{0:D}", this.m_numFields));
            sw.WriteLine("BEGIN_DATA_FORMAT");
            sw.WriteLine("SAMPLE_ID\tSAMPLE_NAME\tXYZ_X\tXYZ_Y\tXYZ_Z\tLAB_L\tLAB_A\tLAB_B\tSPECTRAL_NM380\tSPECTRAL_NM390\tSPECTRAL_NM400\tSPECTRAL_NM410\tSPECTRAL_NM420\tSPECTRAL_NM430\tSPECTRAL_NM440\tSPECTRAL_NM450\tSPECTRAL_NM460\tSPECTRAL_NM470\tSPECTRAL_NM480\tSPECTRAL_NM490\tSPECTRAL_NM500\tSPECTRAL_NM510\tSPECTRAL_NM520\tSPECTRAL_NM530\tSPECTRAL_NM540\tSPECTRAL_NM550\tSPECTRAL_NM560\tSPECTRAL_NM570\tSPECTRAL_NM580\tSPECTRAL_NM590\tSPECTRAL_NM600\tSPECTRAL_NM610\tSPECTRAL_NM620\tSPECTRAL_NM630\tSPECTRAL_NM640\tSPECTRAL_NM650\tSPECTRAL_NM660\tSPECTRAL_NM670\tSPECTRAL_NM680\tSPECTRAL_NM690\tSPECTRAL_NM700\tSPECTRAL_NM710\tSPECTRAL_NM720\tSPECTRAL_NM730");
            sw.WriteLine("END_DATA_FORMAT");
            sw.WriteLine("");
            // Only library 0 is written; any further libraries in the collection are left out of
            // the file.
            int numChips = m_colorLibraryCollection[0].Measurements.Count;
            sw.WriteLine(String.Format("NUMBER_OF_SETS\t{0:D}", numChips));
            sw.WriteLine("BEGIN_DATA");
            for (int i = 0; i < numChips; i++)
            {
                SDMeasurement meas = m_colorLibraryCollection[0].Measurements[i];
                XYZ xyz = ColorLib.MeasToXYZ(meas);
                Lab lab = ColorLib.MeasToLab(meas);
                // Info bytes are decoded as UTF-8 and used when they are non-empty and do not
                // start with a zero byte; otherwise the measurement's Name is used.
                string name = (meas.Info.Length != 0 && meas.Info[0] != 0) ? Encoding.UTF8.GetString(meas.Info) : meas.Name;
                // SAMPLE_ID is 1-based, so the first row gets 1. The name is quoted, as a name
                // with a blank would otherwise be read back as two fields.
                string measurementLine = String.Format("{0:D}\t\"{1}\"\t", i + 1, name);
                // The values are rounded and then fixed to five decimals, so every XYZ cell has
                // the same width of fraction.
                measurementLine += String.Format("{0:F5}\t{1:F5}\t{2:F5}\t",Math.Round(xyz.X, 5), Math.Round(xyz.Y, 5), Math.Round(xyz.Z, 5));
                measurementLine += String.Format("{0:F2}\t{1:F2}\t{2:F2}\t", Math.Round(lab.L,2), Math.Round(lab.a, 2), Math.Round(lab.b, 2));
                // The first remission value is written twice, filling the 380 and 390 nm columns.
                measurementLine += String.Format("{0:F4}\t", Math.Round(meas.RemissionValue.Values[0], 4));
                measurementLine += String.Format("{0:F4}\t", Math.Round(meas.RemissionValue.Values[0], 4));
                // Each remission value is copied in order after the two padding cells.
                for (int j = 0; j < meas.RemissionValue.Values.Length; j++)
                {
                    measurementLine += String.Format("{0:F4}\t", Math.Round(meas.RemissionValue.Values[j], 4));
                }
                // extrapolate for low and high values
                measurementLine += String.Format("{0:F4}\t", Math.Round(meas.RemissionValue.Values[30], 4));
                measurementLine += String.Format("{0:F4}\t", Math.Round(meas.RemissionValue.Values[30], 4));
                // The final cell has no trailing tab, so the row ends exactly after column 44.
                measurementLine += String.Format("{0:F4}", Math.Round(meas.RemissionValue.Values[30], 4));
                sw.WriteLine(measurementLine);
            }
            sw.WriteLine("END_DATA");
            sw.Close();
        }
        /// <summary>
        /// The text is encoded as UTF-8 bytes into a memory stream, so one parser serves strings,
        /// streams and files.
        /// </summary>
        static public CGATSFile FromString(string str)
        {
            using (MemoryStream m = new MemoryStream(Encoding.UTF8.GetBytes(str)))
            {
                using (StreamReader sr = new StreamReader(m))
                {
                    return FromStreamReader(sr);
                }
            }
        }
        static public CGATSFile FromStream(Stream stream)
        {
            // Disposing this reader also closes the caller's stream, so the stream cannot be used
            // after loading.
            using (StreamReader sr = new StreamReader(stream))
            {
                return FromStreamReader(sr);
            }
        }
        static public CGATSFile FromFile(string filePath)
        {
            // File.OpenText reads the file as UTF-8, the same encoding FromString uses.
            using (StreamReader sr = File.OpenText(filePath))
            {
                return FromStreamReader(sr);
            }
        }
    }
}
