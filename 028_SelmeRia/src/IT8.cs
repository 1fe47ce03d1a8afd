/*
 * Reads CGATS/IT8-style tab-delimited measurement text into records, then turns those records into
 * a color library or into spectral lookups by color name. IT8File.load walks the lines once.
 * Header keywords set the file-wide illuminant, observer and Lab column, and every line after
 * BEGIN_DATA up to END_DATA becomes an IT8Record that parses its own CMYK, spectral or Lab cells.
 * Records are built as lines arrive, so the Lab column must be known from a header line before the
 * data block. FindRef31ForColorName parses a name of the kind IT8Record builds back into CMYK and
 * scans the records for an exact match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Zalterix.ZalterixDevices;
using Zalterix.ColorLibrary;
using System.Collections;
using System.IO;

namespace SelmeRia
{
    [Obsolete]
    public class IT8Record
    {
        /// <summary>
        /// Set only when the line has at least six columns; otherwise it stays null, and
        /// ToColorLibraryCollection then writes an empty Info for it.
        /// </summary>
        public string ColorName;
        /// <summary>
        /// CMYK values come from columns 2 to 5. A cell that fails to parse becomes 0, because
        /// TryParse zeroes its out argument, so a malformed cell reads as no ink.
        /// </summary>
        public double CMYK_C;
        public double CMYK_M;
        public double CMYK_Y;
        public double CMYK_K;
        /// <summary>
        /// Holds 31 spectral values from columns 8 to 38, or null when the line has fewer than 42
        /// columns.
        /// </summary>
        public double[] Ref31;
        /// <summary>
        /// Holds three Lab values, read only when Ref31 was not; null when neither is present.
        /// </summary>
        public double[] Lab;

        public IT8Record()
        {

        }

        /// <summary>
        /// Splits on tabs and reads fixed positions: columns 0 and 1 are skipped and columns 2 to 5
        /// hold CMYK. labColumn is the file-wide LAB_L index, or -1 when there is none.
        /// </summary>
        public IT8Record(string tabDelimitedString, int labColumn)
        {
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.InvariantCulture;
            string[] cols = tabDelimitedString.Split('\t');
            if (cols.Length >= 6)
            {
                double.TryParse(cols[2], System.Globalization.NumberStyles.Any, culture, out CMYK_C);
                double.TryParse(cols[3], System.Globalization.NumberStyles.Any, culture, out CMYK_M);
                double.TryParse(cols[4], System.Globalization.NumberStyles.Any, culture, out CMYK_Y);
                double.TryParse(cols[5], System.Globalization.NumberStyles.Any, culture, out CMYK_K);

                ColorName = makeColorNameFromCMYK(CMYK_C, CMYK_M, CMYK_Y, CMYK_K);
            }
            // Spectral data wins: with 42 or more columns the 31 values at columns 8 to 38 are
            // read and any Lab column is ignored. For example, a 45-column line fills Ref31 from
            // cols[8] through cols[38].
            if (cols.Length >= (8 + 34))
            {
                Ref31 = new double[31];
                for (int i = 0; i < 31; i++)
                {
                    double.TryParse(cols[8 + i], System.Globalization.NumberStyles.Any, culture, out Ref31[i]);
                }
            }
            else if ((labColumn >= 0) && ((labColumn + 2) < cols.Length))
            {
                // Reached only when labColumn is non-negative and leaves room for three cells. For
                // example, labColumn 6 needs at least 9 columns and reads cols[6], cols[7] and
                // cols[8].
                Lab = new double[3];
                for (int i = 0; i < 3; i++)
                {
                    double.TryParse(cols[labColumn + i], System.Globalization.NumberStyles.Any, culture, out Lab[i]);
                }
            }
        }

        /// <summary>
        /// Builds the name that FindRef31ForColorName parses back. Branches are tried in order:
        /// single inks come first, and the CMY form applies only when C, M and Y are all positive
        /// and K is 0. Math.Round rounds halves to even, so 2.5 gives 2. (50,0,0,0) gives "C 50%",
        /// (0,100,100,0) gives "Red", (20,30,40,0) gives "C20M30Y40", and (100,50,0,0) falls
        /// through to "C100M50Y0K0".
        /// </summary>
        private string makeColorNameFromCMYK(double C, double M, double Y, double K)
        {
            string res = "";
            if (C == 0 && M == 0 && Y == 0 && K == 0)
            {
                res = "Paper";
            }
            else if (C > 0 && M == 0 && Y == 0 && K == 0)
            {
                res = string.Format("C {0:D}%", (int)Math.Round(C));
            }
            else if (C == 0 && M > 0 && Y == 0 && K == 0)
            {
                res = string.Format("M {0:D}%", (int)Math.Round(M));
            }
            else if (C == 0 && M == 0 && Y > 0 && K == 0)
            {
                res = string.Format("Y {0:D}%", (int)Math.Round(Y));
            }
            else if (C == 0 && M == 0 && Y == 0 && K > 0)
            {
                res = string.Format("K {0:D}%", (int)Math.Round(K));
            }
            else if (C == 0 && M == 100 && Y == 100 && K == 0)
            {
                res = "Red";
            }
            else if (C == 100 && M == 0 && Y == 100 && K == 0)
            {
                res = "Green";
            }
            else if (C == 100 && M == 100 && Y == 0 && K == 0)
            {
                res = "Blue";
            }
            else if (C > 0 && M > 0 && Y > 0 && K == 0)
            {
                res = string.Format("C{0:D}M{1:D}Y{2:D}", (int)Math.Round(C), (int)Math.Round(M), (int)Math.Round(Y));
            }
            else
            {
                res = string.Format("C{0:D}M{1:D}Y{2:D}K{3:D}", (int)Math.Round(C), (int)Math.Round(M), (int)Math.Round(Y), (int)Math.Round(K));
            }
            return res;
        }
    }

    [Obsolete]
    public partial class IT8File
    {
        /// <summary>
        /// False when the file could not be opened or had no lines after BEGIN_DATA.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return (m_records.Length > 0);
            }
        }
        /// <summary>
        /// Holds the message of an exception raised while opening the file, and is empty otherwise;
        /// errors while reading lines are not caught.
        /// </summary>
        public string LastError
        {
            get
            {
                return m_lastError;
            }
        }
        public IlluminantType Illuminant
        {
            get
            {
                return m_illum;
            }
        }
        public ObserverType Observer
        {
            get
            {
                return m_obs;
            }
        }

        /// <summary>
        /// These defaults remain when the file has no ILLUMINATION_NAME or OBSERVER_ANGLE line.
        /// </summary>
        private IlluminantType m_illum = IlluminantType.D50;
        private ObserverType m_obs = ObserverType.CIE_1931;
        /// <summary>
        /// Index of the LAB_L column found on the SAMPLE header line, or -1 when none was found.
        /// </summary>
        private int m_labCol = -1;
        private string m_lastError = "";
        IT8Record[] m_records;

        /// <summary>
        /// On failure the record array is set to empty rather than left null, so the other members
        /// can loop over it, and LastError gives the reason.
        /// </summary>
        public IT8File(string filePath)
        {
            if(!load(filePath))
            {
                m_records = new IT8Record[] { };
            }
        }

        /// <summary>
        /// Search for specified color name in list of records and return its reflectance values
        /// </summary>
        /// <param name="colorName">Color name, e.g. "C 50%", "C100M50Y0K0", "Red" or "Paper"</param>
        /// <returns>31 reflectance values, or null if the name is not recognized or not found</returns>
        public double[] FindRef31ForColorName(string colorName)
        {
            // Matching is case-insensitive because the name is upper-cased first; a null colorName
            // throws here. Each branch fills only the channels it names and leaves the rest at 0.
            string cn = colorName.Trim().ToUpper();
            double[] cmyk = new double[4];

            if (cn.EndsWith("%"))
            {
                // "C 50%" trims to "C 50" and splits into ["C", "50"], which sets cmyk[0] to 50.
                // Anything other than one letter, one space and one number returns null.
                string[] components = cn.Trim(new char[] { '%' }).Split(' ');
                if (components.Length == 2)
                {
                    if (components[0] == "C")
                    {
                        double.TryParse(components[1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out cmyk[0]);
                    }
                    else if (components[0] == "M")
                    {
                        double.TryParse(components[1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out cmyk[1]);
                    }
                    else if (components[0] == "Y")
                    {
                        double.TryParse(components[1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out cmyk[2]);
                    }
                    else if (components[0] == "K")
                    {
                        double.TryParse(components[1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out cmyk[3]);
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            else if (cn.Contains('C') && cn.Contains('M') && cn.Contains('Y') && cn.Contains('K'))
            {
                // "C100M50Y0K0" splits into ["", "100", "50", "0", "0"], so comps[1] to comps[4]
                // are C, M, Y and K. The leading empty piece is why five parts are required.
                string[] comps = cn.Split('C', 'M', 'Y', 'K');
                if (comps.Length >= 5)
                {
                    double.TryParse(comps[1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out cmyk[0]);
                    double.TryParse(comps[2], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out cmyk[1]);
                    double.TryParse(comps[3], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out cmyk[2]);
                    double.TryParse(comps[4], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out cmyk[3]);
                }
                else
                {
                    return null;
                }
            }
            else if (cn.Contains('C') && cn.Contains('M') && cn.Contains('Y'))
            {
                // "C20M30Y40" splits into ["", "20", "30", "40"], and K is fixed at 0 to match the
                // name IT8Record gives to CMY colors without black.
                string[] comps = cn.Split('C', 'M', 'Y');
                if (comps.Length >= 4)
                {
                    double.TryParse(comps[1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out cmyk[0]);
                    double.TryParse(comps[2], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out cmyk[1]);
                    double.TryParse(comps[3], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out cmyk[2]);
                    cmyk[3] = 0;
                }
                else
                {
                    return null;
                }
            }
            else if (cn == "RED")
            {
                cmyk[0] = 0;
                cmyk[1] = 100;
                cmyk[2] = 100;
                cmyk[3] = 0;
            }
            else if (cn == "GREEN")
            {
                cmyk[0] = 100;
                cmyk[1] = 0;
                cmyk[2] = 100;
                cmyk[3] = 0;
            }
            else if (cn == "BLUE")
            {
                cmyk[0] = 100;
                cmyk[1] = 100;
                cmyk[2] = 0;
                cmyk[3] = 0;

            }
            else if (cn == "PAPER" || cn == "SUBSTRATE")
            {
                // "SUBSTRATE" is accepted as well as "PAPER"; both mean no ink at all.
                cmyk[0] = 0;
                cmyk[1] = 0;
                cmyk[2] = 0;
                cmyk[3] = 0;
            }
            else
            {
                return null;
            }
            // A number that fails to parse stays 0, so "C abc%" searches for (0,0,0,0) and finds
            // the paper record.
            return findRef31ForCMYK(cmyk);
        }
        /// <summary>
        /// Linear scan with exact double equality. The first record whose four CMYK values all
        /// match wins, and its Ref31 is returned even when that record had no spectral cells and it
        /// is null.
        /// </summary>
        private double[] findRef31ForCMYK(double[] cmyk)
        {
            for (int i = 0; i < m_records.Length; i++)
            {
                if (m_records[i].CMYK_C == cmyk[0] && m_records[i].CMYK_M == cmyk[1] && m_records[i].CMYK_Y == cmyk[2] && m_records[i].CMYK_K == cmyk[3])
                {
                    return m_records[i].Ref31;
                }
            }
            return null;
        }
        /// <summary>
        /// reader lets a caller pass an already open reader; when it is null the file at filePath
        /// is opened. Either reader is closed at the end.
        /// </summary>
        private bool load(string filePath, StreamReader reader = null)
        {
            StreamReader sr = null;
            try
            {
                // Only opening is guarded: the exception message goes to LastError and false is
                // returned, which the constructor turns into an empty record set.
                sr = reader ?? new StreamReader(filePath);
            }
            catch (Exception ex)
            {
                m_lastError = ex.Message;
                sr = null;
            }
            if (sr == null)
            {
                return false;
            }
            ArrayList recs = new ArrayList();
            bool begin_found = false;
            // Reset so that a Lab column from an earlier load cannot carry over into this one.
            m_labCol = -1;
            while (true)
            {
                string line = sr.ReadLine();
                if (line == null)
                {
                    break;
                }
                line = line.Trim();
                // END_DATA stops reading even if more lines follow; reaching the end of the input
                // without it keeps every line read so far.
                if (line.ToUpper().Equals("END_DATA"))
                {
                    break;
                }
                // Header keywords are tested on every line, data lines included, before the data
                // test below.
                if (line.ToUpper().StartsWith("ILLUMINATION_NAME"))
                {
                    string[] cols = line.Split('\t');
                    if (cols.Length >= 2)
                    {
                        m_illum = PelvaNix.ColorLib.stringToIlluminantType(cols[1].Trim(new char[] { '"' }));
                    }
                }
                // Only a line that starts with SAMPLE and mentions LAB_L is scanned; if LAB_L
                // appears more than once, the last index wins.
                if (line.ToUpper().StartsWith("SAMPLE") && line.ToUpper().Contains("LAB_L"))
                {
                    string[] cols = line.Split('\t');
                    for (int i = 0; i < cols.Length; i++)
                    {
                        if (cols[i].ToUpper().Trim() == "LAB_L")
                        {
                            m_labCol = i;
                        }
                    }
                }
                if (line.ToUpper().StartsWith("OBSERVER_ANGLE"))
                {
                    string[] cols = line.Split('\t');
                    if (cols.Length >= 2)
                    {
                        // Any value containing "10" selects the 1964 observer, and every other
                        // value, "2" included, selects 1931.
                        m_obs = cols[1].Contains("10") ? ObserverType.CIE_1964 : ObserverType.CIE_1931;
                    }
                }
                // The BEGIN_DATA line itself is not stored. Every later line, blank ones included,
                // becomes a record, and a blank line yields a record with a null name and no
                // values.
                if (begin_found)
                {
                    recs.Add(new IT8Record(line, m_labCol));
                }
                else if (line.ToUpper().Equals("BEGIN_DATA"))
                {
                    begin_found = true;
                }
            }
            sr.Close();
            // ArrayList holds plain objects, so CopyTo into a typed array produces the IT8Record[]
            // the rest of the class works with.
            m_records = new IT8Record[recs.Count];
            recs.CopyTo(m_records);
            return true;
        }
        /// <summary>
        /// Places every record, in file order, into one library at index 0, each with the file-wide
        /// illuminant and observer.
        /// </summary>
        public ColorLibraryCollection ToColorLibraryCollection()
        {
            ColorLibraryCollection clc = new ColorLibraryCollection();
            clc.Add(new ColorLibrary());
            for (int i = 0; i < m_records.Length; i++)
            {
                SDMeasurement m = PelvaNix.ColorLib.NewDefaultMeasurement;
                m.Name = m_records[i].ColorName;
                // Info carries the name as UTF-8 bytes, and a null name becomes an empty array.
                m.Info = UTF8Encoding.UTF8.GetBytes(m_records[i].ColorName ?? "");
                m.Illuminant = Illuminant;
                m.Observer = Observer;
                // Spectral data is preferred; a record with neither kind keeps whatever values
                // NewDefaultMeasurement supplies.
                if (m_records[i].Ref31 != null)
                {
                    m.RemissionValue.Values = m_records[i].Ref31;
                }
                else if (m_records[i].Lab != null)
                {
                    m.LabValue = new Lab(m_records[i].Lab[0], m_records[i].Lab[1], m_records[i].Lab[2]);
                    // Tags the Lab value with the same illuminant and observer as its measurement.
                    m.LabValue.Illuminant = m.Illuminant;
                    m.LabValue.Observer = m.Observer;
                }
                clc[0].Measurements.Add(m);
            }
            return clc;
        }

        /// <summary>
        /// Encodes the text as UTF-8 and reads it back through a StreamReader, so string input
        /// takes the same path as streams and files.
        /// </summary>
        public static IT8File FromString(string str)
        {
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(str)))
            {
                using (StreamReader sr = new StreamReader(ms))
                {
                    return FromStreamReader(sr);
                }
            }
        }
        /// <summary>
        /// Disposing the StreamReader also closes the caller's stream.
        /// </summary>
        public static IT8File FromStream(Stream stream)
        {
            using (StreamReader sr = new StreamReader(stream))
            {
                return FromStreamReader(sr);
            }
        }
        /// <summary>
        /// File.OpenText reads the file as UTF-8.
        /// </summary>
        public static IT8File FromFile(string filePath)
        {
            using (StreamReader sr = File.OpenText(filePath))
            {
                return FromStreamReader(sr);
            }
        }
    }
}
