/*
 * Reads and writes a colon-separated ink text format as a ColorLibraryCollection of SDMeasurement
 * spectra. Load reads the lines as a small state machine: a "Name" line starts a measurement, the
 * first "Colorbook name" line creates the single library, and 31 "RemissionValues entry" lines
 * complete each measurement and store it. Save goes the other way for the first library only, and
 * derives a density filter and a packed RGB integer from each spectrum. The static From* helpers
 * wrap their input in a StreamReader for FromStreamReader.
 */
using System;
using System.IO;
using System.Globalization;
using Zalterix.ZalterixDevices;
using Zalterix.ColorLibrary;
using PelvaNix;
namespace SelmeRia
{
    public partial class INKFile
    {
        /// <summary>
        /// Stays null when the path constructor cannot open its file, because Load returns before
        /// creating a collection; ColorLibraries then returns null.
        /// </summary>
        private ColorLibraryCollection	m_colorLibraryCollection = null;

        public string 					PathName { get { return m_pathName; } }
        public ColorLibraryCollection 	ColorLibraries { get { return m_colorLibraryCollection; } }

        private string m_pathName = "";

        public INKFile(string filePath)
        {
            m_pathName = filePath;
            Load(filePath);
        }

        public INKFile(ColorLibraryCollection clc)
        {
            m_colorLibraryCollection = clc;
        }
        public INKFile(Ink[] inks)
        {
            m_colorLibraryCollection = ColorLib.InksToColorLibraryCollection(inks);
        }
        /// <summary>
        /// Returns 400 + 10·i for the index i of the lowest remission value below 5.0, or 0 when no
        /// value is below 5.0. For values {0.9, 0.3, 0.3, 0.6}, the minimum 0.3 is first met at
        /// index 1, giving 410. The later equal value does not replace it because the test is
        /// strict.
        /// </summary>
        private int calcDensityFilter(SDMeasurement meas)
        {
            int retVal = 0;

            double minVal = 5.0;
            int count = ColorLib.NewDefaultMeasurement.RemissionValue.Values.Length;

            for(int i=0; i<meas.RemissionValue.Values.Length; i++)
            {
                if(meas.RemissionValue.Values[i] < minVal)
                {
                    minVal = meas.RemissionValue.Values[i];
                    retVal = 400 + (i * 10);
                }
            }

            return retVal;
        }
        /// <summary>
        /// Packs the converted RGB into one ARGB integer with alpha fixed at 0xFF and each channel
        /// masked to 8 bits. For R=255, G=128, B=0 the bits are 0xFFFF8000, which as a signed int
        /// is -32768, and Save writes that negative decimal.
        /// </summary>
        private int calcRGBValue(SDMeasurement meas)
        {
            Zalterix.ColorLibrary.RGB rgb = ColorLib.MeasToRGB(meas);

            int retVal =	(     0) |
                           ((rgb.R & 0xFF) << 16) |
                           ((rgb.G & 0xFF) << 8) |
                           ((rgb.B & 0xFF) << 0) |
                            unchecked((int)0xFF000000);
    

            return retVal;
        }

        /// <summary>
        /// Writes one block per measurement of library 0 only, so a collection with no libraries
        /// throws on the index. The colorbook name comes from the target file name, not from the
        /// library.
        /// </summary>
        public void Save(string filePath)
        {
            var writer = new StreamWriter(filePath);

            for(int i=0; i<m_colorLibraryCollection[0].Measurements.Count; i++)
            {
                SDMeasurement meas = m_colorLibraryCollection[0].Measurements[i];

                writer.WriteLine(string.Format("Identifier:: {0:S}",(meas.Name)));
                writer.WriteLine(string.Format("Name:: {0:S}",(meas.Name)));
                writer.WriteLine(string.Format("Type:: "));
                writer.WriteLine(string.Format("OverPrint:: "));
                writer.WriteLine(string.Format("Manufacturer:: "));
                writer.WriteLine(string.Format("Protected:: "));
                writer.WriteLine(string.Format("Colorbook name:: {0:S}",Path.GetFileNameWithoutExtension(filePath)));
                writer.WriteLine(string.Format("DensityFilter:: {0:D}", calcDensityFilter(meas)));
                writer.WriteLine(string.Format("RGB value:: {0:D}", calcRGBValue(meas)));

                // Without a valid spectrum the header lines are still written, but no remission
                // lines and no "End of ink::" terminator follow for that ink.
                if(ColorLib.hasValidRemissionValue(meas))
                {
                    for(int j=0; j<meas.NumberRemissionValues; j++)
                    {
                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "RemissionValues entry:: {0:F4}", meas.RemissionValue.Values[j]));
                    }
                    // Repeats the same remission values under a second key; Load ignores these
                    // lines because their key is not "RemissionValues entry".
                    for(int j=0; j<meas.NumberRemissionValues; j++)
                    {
                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "ColorimetricRemissionValues entry:: {0:F4}", meas.RemissionValue.Values[j]));
                    }

                    writer.WriteLine("End of ink::");
                    writer.WriteLine("");
                }
            }
            writer.Close();
        }

        /// <summary>
        /// Returns false only when no reader can be obtained; lines it cannot use are skipped. A
        /// reader passed in is used as is and is still closed at the end.
        /// </summary>
        private bool Load(string filePath, StreamReader streamReader = null)
        {
            StreamReader reader = null;
            try
            {
                reader = streamReader ?? new StreamReader(filePath);
            }
            catch(Exception) 
            {
                reader = null;
            }
            if(reader == null)
            {
                return false;
            }

            // Clears an existing collection, so loading replaces earlier libraries rather than
            // appending to them.
            if(m_colorLibraryCollection == null)
            {
                m_colorLibraryCollection = new ColorLibraryCollection();
            }
            else
            {
                m_colorLibraryCollection.Clear();
            }
            bool isColorbook 	= false;
            bool isMeasurement 	= false;

            int remissionValueCount = 0;

            SDMeasurement meas = null;
            while(true)
            {
                string str = reader.ReadLine();
                if(str == null) break;

                string	left 	= "";
                string	right 	= "";

                // "Name:: Blue" splits into "Name", "" and " Blue", so the key is piece 0 and the
                // value is piece 2. Text after any further colon is not part of the value, and
                // lines with fewer than two colons are skipped.
                string[] vals = str.Split(':');
                if(vals.Length >= 3)
                {
                    left 	= vals[0].Trim();
                    right 	= vals[2].Trim();

                    if(isMeasurement == false)
                    {
                        if(left == "Name")
                        {
                            isMeasurement = true;

                            meas = ColorLib.NewDefaultMeasurement;

                            meas.Name = right;
                        }
                    }
                    else
                    {
                        // isColorbook is never reset, so every later measurement goes into the one
                        // library created here and later colorbook names are ignored.
                        if(isColorbook == false)
                        {
                            if(left == "Colorbook name")
                            {
                                isColorbook = true;

                                m_colorLibraryCollection.Add(new ColorLibrary(right));
                            }
                        }
                        else
                        {
                            // Unparsable entries are not counted toward the 31, and a measurement
                            // still short of 31 values at end of input is never added.
                            if(remissionValueCount < 31)
                            {
                                if(left == "RemissionValues entry")
                                {							
                                    double val;
                                    if(Double.TryParse(right, NumberStyles.Any, CultureInfo.InvariantCulture, out val))
                                    {
                                        meas.RemissionValue.Values[remissionValueCount++] = val;
                                    }

                                    if(remissionValueCount >= 31)
                                    {
                                        m_colorLibraryCollection[m_colorLibraryCollection.Count-1].Measurements.Add(meas);
                                        isMeasurement = false;
                                        remissionValueCount = 0;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            reader.Close();
            return true;
        }

        /// <summary>
        /// Encodes the text as UTF-8 so the StreamReader can read it back line by line; both
        /// streams are disposed when parsing returns.
        /// </summary>
        public static INKFile FromString(string str)
        {
            using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(str)))
            {
                using (var streamReader = new StreamReader(stream))
                {
                    return FromStreamReader(streamReader);
                }
            }
        }

        public static INKFile FromStream(Stream stream)
        {
            using (var streamReader = new StreamReader(stream))
            {
                return FromStreamReader(streamReader);
            }
        }

        public static INKFile FromFile(string filePath)
        {
            using (var streamReader = File.OpenText(filePath))
            {
                return FromStreamReader(streamReader);
            }
        }
    }
}
