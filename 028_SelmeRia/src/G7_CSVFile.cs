/*
 * Reads a comma-separated G7 target sheet into fifteen color objects. FromStreamReader walks the
 * lines and picks a branch from the first column, testing labels in a fixed order. An "Ink Name"
 * row switches between standard rows, which create objects, and tolerance rows, which add to
 * objects already created in the same slot. Header rows set the standard and paper names, tone
 * ranges, midtone spread, and the shared measurement conditions and Delta E formula used by later
 * rows. parseG7Standard builds the gray-balance and black-tint targets, and the Weighted rows
 * attach dL and dCh limits to them.
 */
using System;
using System.IO;
using System.Globalization;
using Zalterix.ColorLibrary;
using Zalterix.Object;
using System.Text;

namespace SelmeRia
{
    /// <summary>
    /// Relies on inherited parse helpers for solids, paper, overprints and gray balance, and adds
    /// the G7 gray-balance and black-tint rows.
    /// </summary>
    public class G7_CSVFile : ISO_CSVFile
    {
        /// <summary>
        /// An empty prefix leaves object names equal to the CSV labels, e.g. "HR".
        /// </summary>
        protected override void init()
        {
            base.init();
            m_prefix = "";
        }
        /// <summary>
        /// Private, so instances come only from the static From* methods.
        /// </summary>
        private G7_CSVFile()
        {
        }

        /// <summary>
        /// Maps a G7 label to a CMYK tint: HC, HR and SC become CMY25, CMY50 and CMY75 at 100, and
        /// the K rows become K at 25, 50 or 75. Unknown labels return null, and the row needs at
        /// least five columns.
        /// </summary>
        private ColorObject parseG7Standard(ColorSpecification cspec, string[] vals)
        {
            double H = 100;

            // Placeholder; every branch that does not return assigns a real type.
            ColorCMYKPlusN.ColorType solidType = (ColorCMYKPlusN.ColorType)(-1);

            if (vals[0].Equals("HC"))
                solidType = ColorCMYKPlusN.ColorType.CMY25;
            else if (vals[0].Equals("HR"))
                solidType = ColorCMYKPlusN.ColorType.CMY50;
            else if (vals[0].Equals("SC"))
                solidType = ColorCMYKPlusN.ColorType.CMY75;
            else if (vals[0].Equals("25% K"))
            {
                solidType = ColorCMYKPlusN.ColorType.K;
                H = 25;
            }
            else if (vals[0].Equals("50% K"))
            {
                solidType = ColorCMYKPlusN.ColorType.K;
                H = 50;
            }
            else if (vals[0].Equals("75% K"))
            {
                solidType = ColorCMYKPlusN.ColorType.K;
                H = 75;
            }
            else
                return null;

            double L = 0, a = 0, b = 0, DL = 0;

            // Black tint rows carry only L and density, so a and b stay 0.
            if (solidType==ColorCMYKPlusN.ColorType.K)
            {
                double.TryParse(vals[1], NumberStyles.Any, CultureInfo.InvariantCulture, out L);
                double.TryParse(vals[4], NumberStyles.Any, CultureInfo.InvariantCulture, out DL);
            }
            else
            { 
                double.TryParse(vals[1], NumberStyles.Any, CultureInfo.InvariantCulture, out L);
                double.TryParse(vals[2], NumberStyles.Any, CultureInfo.InvariantCulture, out a);
                double.TryParse(vals[3], NumberStyles.Any, CultureInfo.InvariantCulture, out b);
                double.TryParse(vals[4], NumberStyles.Any, CultureInfo.InvariantCulture, out DL);
            }

            int numColors = 1;

            // A value that is missing, unparsable or not positive counts as absent. Example: "50%
            // K,62,,,0.48" gives three values: Lab (62,0,0), density 0.48, and K at 50.
            bool containsLab = L > 0;
           
            bool containsDensity = DL > 0;
            if (containsDensity) numColors++;
            if (containsLab) numColors++;
          
            ColorObject obj = new ColorObject();
            obj.Name = m_prefix + vals[0];
            obj.ObjectType = ColorObjectType.Standard;
            obj.ColorValues = new ColorValue[numColors];

            numColors = 0;
            if (containsLab)
                obj.ColorValues[numColors++] = new ColorValue(cspec, new ColorCIELab(L,a,b));
            if (containsDensity)
                obj.ColorValues[numColors++] = new ColorValue(cspec, DL, FilterType.Unknown);


            // The CMYK tint is always added, and always last, after the optional Lab and density
            // entries.
            obj.ColorValues[numColors++] = new ColorValue(cspec, new ColorCMYKPlusN(solidType, H));

            return obj;
        }

        /// <summary>
        /// Column 1 holds the limit; a label containing "Avg" makes it an average, and any other
        /// label makes it a maximum.
        /// </summary>
        private static void parseG7Weighted_dCh(ref ColorObject std, string[] vals)
        {
            double d;
            double.TryParse(vals[1], NumberStyles.Any, CultureInfo.InvariantCulture, out d);
            ColorDifferenceValueType cdtype = vals[0].Contains("Avg") ? ColorDifferenceValueType.AvgDeltaCH : ColorDifferenceValueType.MaxDeltaCH;
            std.AddColorDifferenceValue(new ColorDifferenceValue(std.GetColorType(), std.Name, cdtype, d));
        }

        private static void parseG7Weighted_dL(ref ColorObject std, string[] vals)
        {
            double d;
            double.TryParse(vals[1], NumberStyles.Any, CultureInfo.InvariantCulture, out d);
            ColorDifferenceValueType cdtype = vals[0].Contains("Avg") ? ColorDifferenceValueType.AvgDeltaL : ColorDifferenceValueType.MaxDeltaL;
            std.AddColorDifferenceValue(new ColorDifferenceValue(std.GetColorType(), std.Name, cdtype, d));
        }

        /// <summary>
        /// Replaces any existing difference values with a single Delta E taken from column 2, in
        /// the sheet's formula.
        /// </summary>
        private void parseG7PaperTolerance(ref ColorObject std, DeltaEFormulaType deForm, string[] vals)
        {
            double de;
            double.TryParse(vals[2], NumberStyles.Any, CultureInfo.InvariantCulture, out de);

            std.ColorDifferenceValues = new ColorDifferenceValue[1];
            std.ColorDifferenceValues[0] = new ColorDifferenceValue(std.GetColorType(), std.Name, de, deForm, null);
        }

        /// <summary>
        /// Turns the string into UTF-8 bytes so it can go through the same StreamReader path as
        /// files and streams.
        /// </summary>
        public static G7_CSVFile FromString(string str)
        {
            using (MemoryStream strStream = new MemoryStream(Encoding.UTF8.GetBytes(str)))
            {
                using (StreamReader stringReader = new StreamReader(strStream))
                    return FromStreamReader(stringReader);
            }
        }

        /// <summary>
        /// Disposing the reader also closes the caller's stream.
        /// </summary>
        public static G7_CSVFile FromStream(System.IO.Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                return FromStreamReader(reader);
            }
        }

        /// <summary>
        /// Slots: 0 to 3 hold black, cyan, magenta and yellow; 4 paper; 5 to 7 the two-color
        /// overprints; 8 to 10 HC, HR and SC; 11 C+M+Y; 12 to 14 the 25, 50 and 75% K tints. Slots
        /// whose rows never appear stay null.
        /// </summary>
        public static G7_CSVFile FromStreamReader(StreamReader streamReader)
        {
            G7_CSVFile iso = new G7_CSVFile();
            // Starts true, so rows before any Ink Name row are read as standards.
            bool isDensity = true;

            ColorSpecification cspec = new ColorSpecification();
            // Stays empty until a Standard row supplies three ranges, so solid tolerance rows seen
            // earlier get no ranges.
            TVIToneRange[] toneranges = new TVIToneRange[0];
            // Keeps this default until a Measure Conditions row supplies a formula.
            DeltaEFormulaType deFormula = DeltaEFormulaType.CIE1976;
            iso.m_colors = new ColorObject[15];
            while (true)
            {
                string line = streamReader.ReadLine();

                if (line == null)
                    break;

                string[] vals = line.Split(',');
                if (vals.Length == 0) continue;
  
                // Branch order matters because most tests use Contains: a label matching two
                // keywords goes to the first one, e.g. "Paper: X" is a name row, not the paper
                // color.
                if (vals[0].Contains("Standard"))
                {
                    iso.m_standardName = vals[1].Trim();
                    toneranges = new TVIToneRange[3];
                    // The ranges 0-29, 30-60 and 61-100 cover 0 to 100 without overlap.
                    toneranges[0] = new TVIToneRange(0,29);toneranges[1] = new TVIToneRange(30,60); toneranges[2] = new TVIToneRange(61,100);
                }
                else if (vals[0].Contains("Paper:"))
                {
                    iso.m_paperName = vals[1].Trim(new char[] {' ','\"'});
                }
                else if (vals[0].Contains("Measure Conditions"))
                {
                    IlluminantType illuminant;
                    ObserverType observer;
                    MeasurementConditionType mtype;

                    iso.parseMeasureConditions(vals, out illuminant, out observer, out mtype, out deFormula);
                    // cspec is one instance passed to every parse call; this row sets its
                    // illuminant, observer and measurement condition.
                    cspec.IlluminantType = illuminant; cspec.ObserverType = observer; cspec.MeasurementConditionType = mtype;
                }
                else if (vals[0].Contains("Ink Name"))
                {
                    // A second column that mentions Density marks the following rows as standards;
                    // any other text marks them as tolerances.
                    isDensity = vals[1].Contains("Density");
                }
                else if (vals[0].Contains("Midtone Spread"))
                {
                    double.TryParse(vals[1], NumberStyles.Any, CultureInfo.InvariantCulture, out iso.m_midToneSpread);
                }
                else if (vals[0].Contains("Black"))
                {
                    // A tolerance row is dropped when no standard row has filled its slot yet.
                    if (isDensity)
                        iso.m_colors[0] = iso.parseSolidStandard(cspec, vals);
                    else if (iso.m_colors[0]!=null)
                        iso.parseSolidTolerance(ref iso.m_colors[0], toneranges, deFormula, vals);
                }
                else if (vals[0].Contains("Cyan"))
                {
                    if (isDensity)
                        iso.m_colors[1] = iso.parseSolidStandard(cspec, vals);
                    else if (iso.m_colors[1] != null)
                        iso.parseSolidTolerance(ref iso.m_colors[1], toneranges, deFormula, vals);
                }
                else if (vals[0].Contains("Magenta"))
                {
                    if (isDensity)
                        iso.m_colors[2] = iso.parseSolidStandard(cspec, vals);
                    else if (iso.m_colors[2] != null)
                        iso.parseSolidTolerance(ref iso.m_colors[2], toneranges, deFormula, vals);
                }
                else if (vals[0].Contains("Yellow"))
                {
                    if (isDensity)
                        iso.m_colors[3] = iso.parseSolidStandard(cspec, vals);
                    else if (iso.m_colors[3] != null)
                        iso.parseSolidTolerance(ref iso.m_colors[3], toneranges, deFormula, vals);
                }
                else if (vals[0].Contains("Paper"))
                {
                    if (isDensity)
                        iso.m_colors[4] = iso.parsePaperStandard(cspec, vals);
                    else if (iso.m_colors[4] != null)
                        iso.parseG7PaperTolerance(ref iso.m_colors[4], deFormula, vals);
                }
                else if (vals[0].Equals("M+Y"))
                {
                    if (isDensity)
                        iso.m_colors[5] = iso.parseOverprintStandard(cspec, vals);
                    else if (iso.m_colors[5] != null)
                        iso.parseOverprintTolerance(ref iso.m_colors[5], deFormula, vals);
                }
                else if (vals[0].Equals("C+Y"))
                {
                    if (isDensity)
                        iso.m_colors[6] = iso.parseOverprintStandard(cspec, vals);
                    else if (iso.m_colors[6] != null)
                        iso.parseOverprintTolerance(ref iso.m_colors[6], deFormula, vals);
                }
                else if (vals[0].Equals("C+M"))
                {
                    if (isDensity)
                        iso.m_colors[7] = iso.parseOverprintStandard(cspec, vals);
                    else if (iso.m_colors[7] != null)
                        iso.parseOverprintTolerance(ref iso.m_colors[7], deFormula, vals);
                }
                else if (vals[0].Contains("C+M+Y"))
                {
                    // Reached for C+M+Y because the overprint branches above compare with Equals,
                    // so "C+M" does not take this label.
                    if (isDensity)
                        iso.m_colors[11] = iso.parseGrayBalanceStandard(cspec, vals);
                    else if (iso.m_colors[11] != null)
                        iso.parseGrayBalanceTolerance(ref iso.m_colors[11], deFormula, vals);
                }
                else if (vals[0].Contains("HC"))
                {
                     // G7 target rows are stored as standards whatever isDensity holds.
                     iso.m_colors[8] = iso.parseG7Standard(cspec, vals);
                }
                else if (vals[0].Contains("HR"))
                {
                    iso.m_colors[9] = iso.parseG7Standard(cspec, vals);
                }
                else if (vals[0].Contains("SC"))
                {
                    iso.m_colors[10] = iso.parseG7Standard(cspec, vals);
                }
                else if (vals[0].Contains("25% K"))
                {
                    iso.m_colors[12] = iso.parseG7Standard(cspec, vals);
                }
                else if (vals[0].Contains("50% K"))
                {
                    iso.m_colors[13] = iso.parseG7Standard(cspec, vals);
                }
                else if (vals[0].Contains("75% K"))
                {
                    iso.m_colors[14] = iso.parseG7Standard(cspec, vals);
                }
                else if (vals[0].Contains("Weighted dCh"))
                {
                    // One dCh row applies the same limit to each of the three gray-balance targets
                    // that exist.
                    if (iso.m_colors[8] != null)
                        parseG7Weighted_dCh(ref iso.m_colors[8], vals);
                    if (iso.m_colors[9] != null)
                        parseG7Weighted_dCh(ref iso.m_colors[9], vals);
                    if (iso.m_colors[10] != null)
                        parseG7Weighted_dCh(ref iso.m_colors[10], vals);
                }
                else if (vals[0].Contains("Weighted dL"))
                {
                    // Labels starting with CMY go to the gray-balance targets, and any other dL
                    // row goes to the black tints.
                    if (vals[0].StartsWith("CMY"))
                    {
                        if (iso.m_colors[8] != null)
                            parseG7Weighted_dL(ref iso.m_colors[8], vals);
                        if (iso.m_colors[9] != null)
                            parseG7Weighted_dL(ref iso.m_colors[9], vals);
                        if (iso.m_colors[10] != null)
                            parseG7Weighted_dL(ref iso.m_colors[10], vals);
                    }
                    else
                    {
                        if (iso.m_colors[12] != null)
                            parseG7Weighted_dL(ref iso.m_colors[12], vals);
                        if (iso.m_colors[13] != null)
                            parseG7Weighted_dL(ref iso.m_colors[13], vals);
                        if (iso.m_colors[14] != null)
                            parseG7Weighted_dL(ref iso.m_colors[14], vals);
                    }
                }
            }
            return iso;
        }

        /// <summary>
        /// Opens the file as UTF-8 text and parses it; unlike CXFFile.FromFile, no path is kept.
        /// </summary>
        public static G7_CSVFile FromFile(string filePath)
        {
            using (StreamReader reader = File.OpenText(filePath))
            {
                return FromStreamReader(reader);
            }
        }
    }
}
