/*
 * Parses an ISO-style CSV print standard into nine ColorObject entries: solid black, cyan, magenta
 * and yellow, the paper, the M+Y, C+Y and C+M overprints, and the C+M+Y gray balance.
 * FromStreamReader reads rows in order and keeps two pieces of running state. The first is the
 * ColorSpecification and delta-E formula from the latest "Measure Conditions" row. The second is a
 * flag, switched by each "Ink Name" row, that decides whether later rows are target values or
 * tolerances. Target rows build a new ColorObject through the parse*Standard methods, and
 * tolerance rows attach ColorDifferenceValues to the object already in the same slot, so targets
 * must come before their tolerances.
 */
using System;
using System.IO;
using System.Text;
using Zalterix.Object;
using Zalterix.ZalterixDevices;
using Zalterix.ColorLibrary;
using System.Globalization;
using System.Collections.Generic;
namespace SelmeRia
{
    public class ISO_CSVFile
    {
        /// <summary>
        /// Prepended to the names of solids, overprints and gray balance; this class leaves it
        /// empty. The Cyan/Magenta/Yellow/Black tests in parseSolidStandard run on the prefixed
        /// name.
        /// </summary>
        protected string 		m_prefix 		= "";
        protected string		m_standardName 	= string.Empty;
        protected string		m_paperName 	= string.Empty;
        /// <summary>
        /// Set only from a "Midtone Spread" row; stays 0 otherwise.
        /// </summary>
        protected double		m_midToneSpread;
        protected ColorObject[] m_colors 		= null;

        public string 		StandardName 	{ get { return m_standardName; } }
        public string 		PaperName 		{ get { return m_paperName; } }
        public double 		MidToneSpread 	{ get { return m_midToneSpread; } }

        /// <summary>
        /// Gives Colors an empty array before any parsing. FromStreamReader replaces it with a
        /// nine-slot array whose slots stay null for rows that never appear.
        /// </summary>
        protected virtual void init()
        {
            m_colors = new ColorObject[0];
        }

        public ColorObject[] Colors
        {
            get
            {
                return m_colors;
            }
        }

        protected ISO_CSVFile()
        {
            init();
        }

        /// <summary>
        /// Linear search by exact, case-sensitive name; returns the first match, or null when none
        /// matches.
        /// </summary>
        protected ColorObject findColorObjectByName(List<ColorObject> colorList, string name)
        {
            foreach(ColorObject obj in colorList)
            {
                if(obj.Name == name)
                {
                    return obj;
                }
            }
            return null;
        }

        /// <summary>
        /// Each column is optional and falls back to D50, the 1931 observer, M0 and CIE2000.
        /// Illuminant and measurement condition must be exact enum member names once spaces and
        /// quotes are trimmed, or Enum.Parse throws. An observer cell starting with "2" selects CIE
        /// 1931, and anything else selects CIE 1964. The formula cell is tested by substring in the
        /// order 76, 2000, CMC, 94, so "dE76" gives CIE1976; a cell that matches none keeps
        /// CIE2000.
        /// </summary>
        protected void parseMeasureConditions(string[] vals, out IlluminantType illum, out ObserverType obs, out MeasurementConditionType mc, out DeltaEFormulaType deForm)
        {
            string str = string.Empty;

            illum		= IlluminantType.D50;
            obs 		= ObserverType.CIE_1931;
            mc 			= MeasurementConditionType.M0;
            deForm 		= DeltaEFormulaType.CIE2000;

            if(vals.Length > 1)
            {
                str = vals[1].Trim();
                str = str.Trim('\"');
                illum = (IlluminantType)Enum.Parse(typeof(IlluminantType), str);
            }
            if(vals.Length > 2)
            {
                str = vals[2].Trim().Trim('\"');
                obs = str.StartsWith("2")? ObserverType.CIE_1931: ObserverType.CIE_1964;
            }
            if(vals.Length > 3)
            {
                str = vals[3].Trim().Trim('\"');
                mc = (MeasurementConditionType)Enum.Parse(typeof(MeasurementConditionType), str);
            }
            if(vals.Length > 4)
            {
                str = vals[4].Trim();
                if(str.Contains("76"))
                {
                    deForm = DeltaEFormulaType.CIE1976;
                }
                else if(str.Contains("2000"))
                {
                    deForm = DeltaEFormulaType.CIE2000;
                }
                else if(str.Contains("CMC"))
                {
                    deForm = DeltaEFormulaType.CMC;
                }
                else if(str.Contains("94"))
                {
                    deForm = DeltaEFormulaType.CIE1994;
                }
            }
        }

        /// <summary>
        /// Columns are name, density, L*, a*, b* and an optional TVI curve name, so a row with
        /// fewer than six cells throws IndexOutOfRangeException. Unparsable numbers become 0.
        /// </summary>
        protected ColorObject parseSolidStandard(ColorSpecification cspec, string[] vals)
        {
            string str;

            double density = 0.0;
            double.TryParse(vals[1], NumberStyles.Any, CultureInfo.InvariantCulture, out density);
            // A density of 0, or one that fails to parse, means the object gets no density value.
            bool hasDens = density > 0.0;

            double lab_l = 0.0;
            double lab_a = 0.0;
            double lab_b = 0.0;
            double.TryParse(vals[2], NumberStyles.Any, CultureInfo.InvariantCulture, out lab_l);
            double.TryParse(vals[3], NumberStyles.Any, CultureInfo.InvariantCulture, out lab_a);
            double.TryParse(vals[4], NumberStyles.Any, CultureInfo.InvariantCulture, out lab_b);

            ColorTVI tvi = null;
            str = vals[5].Trim(new char[]{'\"',' '});
            if(str.Length > 0)
            {
                tvi = ColorTVI.FindISOColorTVIByName(str);
            }

            int index = 0;

            // The array always holds a Lab entry and a CMYK slot, plus one entry each for density
            // and TVI when present. With density 1.45 and a known curve name it has 4 entries
            // (Lab, density, CMYK, TVI); with neither it has 2.
            index = 2;
            if(hasDens == true)
            {
                index++;
            }
            if(tvi != null)
            {
                index++;
            }

            ColorObject colorObject = new ColorObject();
            colorObject.Name = m_prefix + vals[0];
            colorObject.ObjectType = ColorObjectType.Standard;

            colorObject.ColorValues = new ColorValue[index];
            index = 0;
            colorObject.ColorValues[index++] = new ColorValue(cspec, new ColorCIELab(lab_l, lab_a, lab_b));
            if(hasDens == true)
            {
                colorObject.ColorValues[index++] = new ColorValue(cspec, density, FilterType.NONE_FILTER);
            }
            // The process colour comes from the name, checked in the order Cyan, Magenta, Yellow,
            // Black, and sets 100 % of that one channel.
            if(colorObject.Name.Contains("Cyan"))
            {
                colorObject.ColorValues[index++] = new ColorValue(cspec, new ColorCMYKPlusN(100.0, 0.0, 0.0, 0.0));
            }
            else if(colorObject.Name.Contains("Magenta"))
            {
                colorObject.ColorValues[index++] = new ColorValue(cspec, new ColorCMYKPlusN(0.0, 100.0, 0.0, 0.0));
            }
            else if(colorObject.Name.Contains("Yellow"))
            {
                colorObject.ColorValues[index++] = new ColorValue(cspec, new ColorCMYKPlusN(0.0, 0.0, 100.0, 0.0));
            }
            else if(colorObject.Name.Contains("Black"))
            {
                colorObject.ColorValues[index++] = new ColorValue(cspec, new ColorCMYKPlusN(0.0, 0.0, 0.0, 100.0));
            }
            if(tvi != null)
            {
                colorObject.ColorValues[index++] = new ColorValue(cspec, tvi);
            }

            return colorObject;
        }
        /// <summary>
        /// Names the substrate from m_paperName, so it carries whatever name an earlier "Paper:"
        /// row set. Column 1 is not read.
        /// </summary>
        protected ColorObject parsePaperStandard(ColorSpecification cspec, string[] vals)
        {
            double lab_l = 0.0;
            double lab_a = 0.0;
            double lab_b = 0.0;
            double.TryParse(vals[2], NumberStyles.Any, CultureInfo.InvariantCulture, out lab_l);
            double.TryParse(vals[3], NumberStyles.Any, CultureInfo.InvariantCulture, out lab_a);
            double.TryParse(vals[4], NumberStyles.Any, CultureInfo.InvariantCulture, out lab_b);

            ColorObject colorObject = new ColorObject();

            colorObject.Name 		= m_paperName;
            colorObject.ObjectType 	= ColorObjectType.Substrate;
            colorObject.ColorValues = new ColorValue[1];
            colorObject.ColorValues[0] = new ColorValue(cspec, new ColorCIELab(lab_l, lab_a, lab_b));

            return colorObject;
        }
        /// <summary>
        /// Reads Lab from columns 2–4 and a coverage from column 6, stored as a
        /// ColorValueType.Density value, so the row needs seven cells. The callers pass only rows
        /// labelled exactly M+Y, C+Y or C+M, so one branch below always fills the third slot with
        /// 100 % of both inks.
        /// </summary>
        protected ColorObject parseOverprintStandard(ColorSpecification cspec, string[] vals)
        {
            double lab_l = 0.0;
            double lab_a = 0.0;
            double lab_b = 0.0;
            double.TryParse(vals[2], NumberStyles.Any, CultureInfo.InvariantCulture, out lab_l);
            double.TryParse(vals[3], NumberStyles.Any, CultureInfo.InvariantCulture, out lab_a);
            double.TryParse(vals[4], NumberStyles.Any, CultureInfo.InvariantCulture, out lab_b);

            double coverage = 0.0;
            double.TryParse(vals[6], NumberStyles.Any, CultureInfo.InvariantCulture, out coverage);

            ColorObject colorObject = new ColorObject();
            colorObject.Name 		= m_prefix + vals[0];
            colorObject.ObjectType 	= ColorObjectType.Standard;
            colorObject.ColorValues = new ColorValue[3];
            colorObject.ColorValues[0] = new ColorValue(cspec, new ColorCIELab(lab_l, lab_a, lab_b));
            colorObject.ColorValues[1] = new ColorValue(cspec, ColorValueType.Density, coverage);

            if(vals[0].Contains("M+Y"))
            {
                colorObject.ColorValues[2] = new ColorValue(cspec, new ColorCMYKPlusN(0.0, 100.0, 100.0, 0.0));
            }
            else if(vals[0].Contains("C+Y"))
            {
                colorObject.ColorValues[2] = new ColorValue(cspec, new ColorCMYKPlusN(100.0, 0.0, 100.0, 0.0));
            }
            else if(vals[0].Contains("C+M"))
            {
                colorObject.ColorValues[2] = new ColorValue(cspec, new ColorCMYKPlusN(100.0, 100.0, 0.0, 0.0));
            }

            return colorObject;
        }

        /// <summary>
        /// The second value is a CMYKPlusN built from the CMY colour type, which marks the patch as
        /// a three-colour gray.
        /// </summary>
        protected ColorObject parseGrayBalanceStandard(ColorSpecification cspec, string[] vals)
        {
            double lab_l 	= 0.0;
            double lab_a 	= 0.0;
            double lab_b 	= 0.0;
            double.TryParse(vals[2], NumberStyles.Any, CultureInfo.InvariantCulture, out lab_l);
            double.TryParse(vals[3], NumberStyles.Any, CultureInfo.InvariantCulture, out lab_a);
            double.TryParse(vals[4], NumberStyles.Any, CultureInfo.InvariantCulture, out lab_b);

            ColorObject colorObject = new ColorObject();
            colorObject.Name 		= m_prefix + vals[0];
            colorObject.ObjectType  = ColorObjectType.Standard;
            colorObject.ColorValues = new ColorValue[2];
            colorObject.ColorValues[0] = new ColorValue(cspec, new ColorCIELab(lab_l, lab_a, lab_b));
            colorObject.ColorValues[1] = new ColorValue(cspec, new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.CMY));

            return colorObject;
        }

        /// <summary>
        /// Columns are the default TVI tolerance (1), the delta-E tolerance (2) and per-range TVI
        /// tolerances (6–8), so a row needs at least nine cells. Any earlier array is replaced, not
        /// extended. Entry 0 is delta-E with the given formula, entry 1 is the default ΔTVI, and
        /// entries from 2 on hold one tolerance per tone range. With the three ranges from
        /// FromStreamReader, a 5 in column 7 becomes the tolerance for the 30–60 range.
        /// </summary>
        protected void parseSolidTolerance(ref ColorObject std, TVIToneRange[] tviRanges, DeltaEFormulaType deForm, string[] vals)
        {
            double[] tvi = new double[3];
            double tvi_defaultValue;
            double.TryParse(vals[1], NumberStyles.Any, CultureInfo.InvariantCulture, out tvi_defaultValue);
            double deValue;
            double.TryParse(vals[2], NumberStyles.Any, CultureInfo.InvariantCulture, out deValue);
            double.TryParse(vals[6], NumberStyles.Any, CultureInfo.InvariantCulture, out tvi[0]);
            double.TryParse(vals[7], NumberStyles.Any, CultureInfo.InvariantCulture, out tvi[1]);
            double.TryParse(vals[8], NumberStyles.Any, CultureInfo.InvariantCulture, out tvi[2]);

            std.ColorDifferenceValues = new ColorDifferenceValue[2 + tviRanges.Length];
            std.ColorDifferenceValues[0] = new ColorDifferenceValue(std.GetColorType(), std.Name, deValue, deForm, null);
            std.ColorDifferenceValues[1] = new ColorDifferenceValue(std.GetColorType(), std.Name,ColorDifferenceValueType.DeltaTVI, tvi_defaultValue);
            if(0 < tviRanges.Length)
            {
                std.ColorDifferenceValues[2] = new ColorDifferenceValue(std.GetColorType(), std.Name, tviRanges[0], tvi[0]);
            }
            if(1 < tviRanges.Length)
            {
                std.ColorDifferenceValues[3] = new ColorDifferenceValue(std.GetColorType(), std.Name, tviRanges[1], tvi[1]);
            }
            if(2 < tviRanges.Length)
            {
                std.ColorDifferenceValues[4] = new ColorDifferenceValue(std.GetColorType(), std.Name, tviRanges[2], tvi[2]);
            }
        }
        /// <summary>
        /// Reads the a*b* tolerance, optical brightness and fluorescence from columns 3–5 into one
        /// difference value; columns 1 and 2 are not read.
        /// </summary>
        private void parsePaperTolerance(ref ColorObject std, string[] vals)
        {
            double abTolerance;
            double.TryParse(vals[3], NumberStyles.Any, CultureInfo.InvariantCulture, out abTolerance);
            double opticalBrightness;
            double.TryParse(vals[4], NumberStyles.Any, CultureInfo.InvariantCulture, out opticalBrightness);
            double fluor;
            double.TryParse(vals[5], NumberStyles.Any, CultureInfo.InvariantCulture, out fluor);

            std.ColorDifferenceValues = new ColorDifferenceValue[1];
            std.ColorDifferenceValues[0] = new ColorDifferenceValue(std.GetColorType(), std.Name, abTolerance, opticalBrightness, fluor);
        }

        /// <summary>
        /// Delta-E comes from column 2 and the trap tolerance from column 9, so an overprint
        /// tolerance row needs ten cells.
        /// </summary>
        protected void parseOverprintTolerance(ref ColorObject std, DeltaEFormulaType deForm, string[] vals)
        {
            double deValue;
            double.TryParse(vals[2], NumberStyles.Any, CultureInfo.InvariantCulture, out deValue);
            double deltaCoverage;
            double.TryParse(vals[9], NumberStyles.Any, CultureInfo.InvariantCulture, out deltaCoverage);

            std.ColorDifferenceValues = new ColorDifferenceValue[2];
            std.ColorDifferenceValues[0] = new ColorDifferenceValue(std.GetColorType(), std.Name, deValue, deForm, null);
            std.ColorDifferenceValues[1] = new ColorDifferenceValue(std.GetColorType(), std.Name, ColorDifferenceValueType.DeltaTrap, deltaCoverage);
        }
        /// <summary>
        /// Keeps only a delta-E tolerance from column 2, with the formula from the latest Measure
        /// Conditions row.
        /// </summary>
        protected void parseGrayBalanceTolerance(ref ColorObject std, DeltaEFormulaType deForm, string[] vals)
        {
            double deValue;
            double.TryParse(vals[2], NumberStyles.Any, CultureInfo.InvariantCulture, out deValue);

            std.ColorDifferenceValues = new ColorDifferenceValue[1];
            std.ColorDifferenceValues[0] = new ColorDifferenceValue(std.GetColorType(), std.Name, deValue, deForm, null);
        }


        public static ISO_CSVFile FromString(string str)
        {
            using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(str)))
            {
                using (var streamReader = new StreamReader(stream))
                {
                    return FromStreamReader(streamReader);
                }
            }
        }

        public static ISO_CSVFile FromStream(Stream stream)
        {
            using (var streamReader = new StreamReader(stream))
            {
                return FromStreamReader(streamReader);
            }
        }
        /// <summary>
        /// Reads rows top to bottom with no lookahead, so row order matters. A Measure Conditions
        /// row affects only the objects built after it, and a tolerance row whose slot is still
        /// null is ignored.
        /// </summary>
        public static ISO_CSVFile FromStreamReader(StreamReader streamReader)
        {
            ISO_CSVFile file = new ISO_CSVFile();

            bool isSimple 	= true;
            // Its fields are overwritten in place by each Measure Conditions row.
            var colorSpec 	= new ColorSpecification();
            // Used until a Measure Conditions row is read. That row then sets it, and falls back
            // to CIE2000 if it has no formula column.
            DeltaEFormulaType deForm 	= DeltaEFormulaType.CIE1976;

            // The three tone ranges for per-range TVI tolerances, paired in order with columns 6,
            // 7 and 8 of solid tolerance rows.
            TVIToneRange[] tviRanges = new TVIToneRange[3];
            tviRanges[0] = new TVIToneRange(0, 29);
            tviRanges[1] = new TVIToneRange(30, 60);
            tviRanges[2] = new TVIToneRange(61, 100);

            // Slots: 0 Black, 1 Cyan, 2 Magenta, 3 Yellow, 4 Paper, 5 M+Y, 6 C+Y, 7 C+M, 8 C+M+Y.
            file.m_colors = new ColorObject[9];

            while(true)
            {
                string str = streamReader.ReadLine();
                if(str == null) break;

                string[] vals = str.Split(',');
                if(vals.Length == 0)
                {
                    continue;
                }

                // The first matching test wins. Any row whose first cell contains "Standard" is
                // taken as the standard name, and "Paper:" is tested before the plain "Paper" data
                // row so the header does not build a substrate.
                if(vals[0].Contains("Standard"))
                {
                    file.m_standardName = vals[1].Trim();
                }
                else if(vals[0].Contains("Paper:"))
                {
                    file.m_paperName = vals[1].Trim(new char[]{' ', '\"'});
                }
                else if(vals[0].Contains("Measure Conditions"))
                {
                    IlluminantType 				illum;
                    ObserverType 				obs;
                    MeasurementConditionType 	mc;

                    file.parseMeasureConditions(vals, out illum, out obs, out mc, out deForm);

                    colorSpec.IlluminantType = illum;
                    colorSpec.ObserverType = obs;
                    colorSpec.MeasurementConditionType = mc;
                }
                else if(vals[0].Contains("Ink Name"))
                {
                    // Works as a section header: a second cell containing "Density" starts the
                    // target section, and any other text starts the tolerance section. Data rows
                    // before the first such header are read as targets.
                    isSimple = vals[1].Contains("Density");
                }
                else if(vals[0].Contains("Midtone Spread"))
                {
                    // Parses straight into the field; an unparsable value sets it to 0.
                    double.TryParse(vals[1], NumberStyles.Any, CultureInfo.InvariantCulture, out file.m_midToneSpread);
                }
                else if(vals[0].Contains("Black"))
                {
                    if(isSimple == true)
                    {
                        file.m_colors[0] = file.parseSolidStandard(colorSpec, vals);
                    }
                    else
                    {
                        // A tolerance row can only add to an existing target and never creates an
                        // object on its own.
                        if(file.m_colors[0] != null)
                        {
                            file.parseSolidTolerance(ref file.m_colors[0], tviRanges, deForm, vals);
                        }
                    }
                }
                else if(vals[0].Contains("Cyan"))
                {
                    if(isSimple == true)
                    {
                        file.m_colors[1] = file.parseSolidStandard(colorSpec, vals);
                    }
                    else
                    {
                        if(file.m_colors[1] != null)
                        {
                            file.parseSolidTolerance(ref file.m_colors[1], tviRanges, deForm, vals);
                        }
                    }
                }
                else if(vals[0].Contains("Magenta"))
                {
                    if(isSimple == true)
                    {
                        file.m_colors[2] = file.parseSolidStandard(colorSpec, vals);
                    }
                    else
                    {
                        if(file.m_colors[2] != null)
                        {
                            file.parseSolidTolerance(ref file.m_colors[2], tviRanges, deForm, vals);
                        }
                    }
                }
                else if(vals[0].Contains("Yellow"))
                {
                    if(isSimple == true)
                    {
                        file.m_colors[3] = file.parseSolidStandard(colorSpec, vals);
                    }
                    else
                    {
                        if(file.m_colors[3] != null)
                        {
                            file.parseSolidTolerance(ref file.m_colors[3], tviRanges, deForm, vals);
                        }
                    }
                }
                else if(vals[0].Contains("Paper"))
                {
                    if(isSimple == true)
                    {
                        file.m_colors[4] = file.parsePaperStandard(colorSpec, vals);
                    }
                    else
                    {
                        if(file.m_colors[4] != null)
                        {
                            file.parsePaperTolerance(ref file.m_colors[4], vals);
                        }
                    }
                }
                else if(vals[0].Equals("M+Y"))
                {
                    if(isSimple == true)
                    {
                        // Overprint labels are compared with Equals, so "C+M+Y" does not land in
                        // the C+M branch and reaches the Contains test further down. A label with
                        // extra spaces matches no overprint branch.
                        file.m_colors[5] = file.parseOverprintStandard(colorSpec, vals);
                    }
                    else
                    {
                        if(file.m_colors[5] != null)
                        {
                            file.parseOverprintTolerance(ref file.m_colors[5], deForm, vals);
                        }
                    }
                }
                else if(vals[0].Equals("C+Y"))
                {
                    if(isSimple == true)
                    {
                        file.m_colors[6] = file.parseOverprintStandard(colorSpec, vals);
                    }
                    else
                    {
                        if(file.m_colors[6] != null)
                        {
                            file.parseOverprintTolerance(ref file.m_colors[6], deForm, vals);
                        }
                    }
                }
                else if(vals[0].Equals("C+M"))
                {
                    if(isSimple == true)
                    {
                        file.m_colors[7] = file.parseOverprintStandard(colorSpec, vals);
                    }
                    else
                    {
                        if(file.m_colors[7] != null)
                        {
                            file.parseOverprintTolerance(ref file.m_colors[7], deForm, vals);
                        }
                    }
                }
                else if(vals[0].Contains("C+M+Y"))
                {
                    if(isSimple == true)
                    {
                        // Reached only for labels containing "C+M+Y" that contain none of the
                        // earlier colour or paper words.
                        file.m_colors[8] = file.parseGrayBalanceStandard(colorSpec, vals);
                    }
                    else
                    {
                        if(file.m_colors[8] != null)
                        {
                            file.parseGrayBalanceTolerance(ref file.m_colors[8], deForm, vals);
                        }
                    }
                }
            }

            // Returns the file even when no row matched; Colors then has nine null slots.
            return file;
        }

        public static ISO_CSVFile FromFile(string filePath)
        {
            // File.OpenText reads the file as UTF-8, and the reader is disposed once parsing
            // returns.
            using (var streamReader = File.OpenText(filePath))
            {
                return FromStreamReader(streamReader);
            }
        }
    }
}
