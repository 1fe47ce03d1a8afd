/*
 * Reads a comma-separated print-standard table, row by row, into nine color objects: four solid
 * inks, paper, three two-color overprints and a three-color gray balance. Load sends each row to a
 * branch chosen by its first field. Header rows set the paper name, the measurement conditions or
 * the midtone spread, or they switch between reading target values and reading tolerance values. A
 * target row creates an object in a fixed slot of Colors. A later tolerance row adds
 * color-difference limits to the object already in that slot, so target rows must come before
 * their tolerance rows. Instances come only from the static From* methods, and each one runs Load
 * on a new object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Globalization;

namespace SelmeRia
{
    public sealed class FOGRA_CSVFile
    {
        private const string m_prefix = "";
        /// <summary>
        /// Set by a row whose first field contains "Paper:", with spaces and quotes trimmed.
        /// ParsePaperStandard uses it as the substrate's name, so that row must come before the
        /// paper measurement row.
        /// </summary>
        private string PaperName{ get; set; } = string.Empty;

        /// <summary>
        /// Private, so instances come only from the static factories. Colors starts as an empty
        /// array until Load replaces it with nine slots.
        /// </summary>
        private FOGRA_CSVFile()
        {
            init();
        }
        /// <summary>
        /// Fixed slots once loaded: 0 Black, 1 Cyan, 2 Magenta, 3 Yellow, 4 Paper, 5 M+Y, 6 C+Y, 7
        /// C+M, 8 C+M+Y. A slot whose target row never appears stays null.
        /// </summary>
        public Zalterix.Object.ColorObject[] Colors { get; private set; }
        /// <summary>
        /// Taken from the second field of a "Midtone Spread" row using invariant culture. It stays
        /// 0 if the row is absent or its number does not parse.
        /// </summary>
        public double MidToneSpread { get; private set; }
        private void init()
        {
            this.Colors = new Zalterix.Object.ColorObject[] { };
        }

        /// <summary>
        /// Reads a "Measure Conditions" row: field 1 is the illuminant name, field 2 the observer,
        /// field 3 the measurement condition and field 4 the color-difference formula. A missing
        /// field keeps the default set in the first lines, so a row with only an illuminant still
        /// gives CIE 1931, M0 and CIE2000.
        /// </summary>
        private static void ParseMeasureConditions(string[] vals,
            out Zalterix.ColorLibrary.IlluminantType illum,
            out Zalterix.ColorLibrary.ObserverType obs,
            out Zalterix.ColorLibrary.MeasurementConditionType mc,
            out Zalterix.ColorLibrary.DeltaEFormulaType de)
        {
            illum = Zalterix.ColorLibrary.IlluminantType.D50;
            obs = Zalterix.ColorLibrary.ObserverType.CIE_1931;
            mc = Zalterix.ColorLibrary.MeasurementConditionType.M0;
            de = Zalterix.ColorLibrary.DeltaEFormulaType.CIE2000;

            string val;
            if (vals.Length > 1)
            {
                val = vals[1].Trim();
                // Quotes on both sides are stripped before Enum.Parse. An unknown name makes
                // Enum.Parse throw, and the exception ends the whole load.
                val = val.Trim('"');
                illum = (Zalterix.ColorLibrary.IlluminantType)Enum.Parse(typeof(Zalterix.ColorLibrary.IlluminantType), val);
            }
            if (vals.Length > 2)
            {
                val = vals[2].Trim().Trim('"');
                // Any value starting with "2", as in a 2-degree observer, selects CIE 1931. Every
                // other value, including an empty one, selects CIE 1964.
                obs = val.StartsWith("2") ? Zalterix.ColorLibrary.ObserverType.CIE_1931 : Zalterix.ColorLibrary.ObserverType.CIE_1964;
            }
            if (vals.Length > 3)
            {
                val = vals[3].Trim().Trim('"');
                // Parsed as strictly as the illuminant, so this field must match a
                // MeasurementConditionType name exactly, including letter case.
                mc = (Zalterix.ColorLibrary.MeasurementConditionType)Enum.Parse(typeof(Zalterix.ColorLibrary.MeasurementConditionType), val);
            }
            if (vals.Length > 4)
            {
                val = vals[4].Trim();
                // Matched by substring in this order, and the first match wins: "dE76" gives
                // CIE1976 and "CIE2000" gives CIE2000. Text that matches none of the four keeps
                // the CIE2000 default. Quotes are not stripped here because the substring tests do
                // not need it.
                if (val.Contains("76"))
                {
                    de = Zalterix.ColorLibrary.DeltaEFormulaType.CIE1976;
                }
                else if (val.Contains("2000"))
                {
                    de = Zalterix.ColorLibrary.DeltaEFormulaType.CIE2000;
                }
                else if (val.Contains("CMC"))
                {
                    de = Zalterix.ColorLibrary.DeltaEFormulaType.CMC;
                }
                else if (val.Contains("94"))
                {
                    de = Zalterix.ColorLibrary.DeltaEFormulaType.CIE1994;
                }
            }
        }

        /// <summary>
        /// Builds a solid ink target from field 1 (density), fields 2–4 (L, a, b) and field 5 (TVI
        /// name). The row needs at least six fields, or indexing throws. The value array is sized
        /// exactly: Lab and the CMYK slot are always present, density is added when it parses above
        /// zero, and TVI is added when the name resolves.
        /// </summary>
        private Zalterix.Object.ColorObject ParseSolidStandard(Zalterix.Object.ColorSpecification cspec, string[] vals)
        {
            double density;
            double.TryParse(vals[1], NumberStyles.Any, CultureInfo.InvariantCulture, out density);
            // A blank or unparsable density becomes 0, and any value at or below 0 is left out of
            // the object.
            bool hasDensity = density > 0.0;
            double lval, aval, bval;
            double.TryParse(vals[2], NumberStyles.Any, CultureInfo.InvariantCulture, out lval);
            double.TryParse(vals[3], NumberStyles.Any, CultureInfo.InvariantCulture, out aval);
            double.TryParse(vals[4], NumberStyles.Any, CultureInfo.InvariantCulture, out bval);
            Zalterix.Object.ColorTVI tvi = null;
            string tviName = vals[5].Trim(new char[] { '"', ' ' });
            if (tviName.Length > 0)
            {
                // A null result reserves no TVI slot in the array below.
                tvi = Zalterix.Object.ColorTVI.FindISOColorTVIByName(tviName);
            }

            // Example: density "1.45" and a TVI name that is found give 2 + 1 + 1 = 4 values, in
            // the order Lab, density, CMYK, TVI. An empty density and an empty name give 2.
            int pos = 2;
            if (hasDensity) pos++;
            if (tvi != null) pos++;
            Zalterix.Object.ColorObject colObject = new Zalterix.Object.ColorObject
            {
                Name = vals[0] ?? "",
                ObjectType = Zalterix.Object.ColorObjectType.Standard,
                ColorValues = new Zalterix.Object.ColorValue[pos]
            };
            // pos is reused as the write index, so each optional value goes right after the
            // previous one.
            pos = 0;
            colObject.ColorValues[pos++] = new Zalterix.Object.ColorValue
                            (cspec, new Zalterix.Object.ColorCIELab(lval, aval, bval));

            if (hasDensity)
            {
                colObject.ColorValues[pos++] = new Zalterix.Object.ColorValue
                            (cspec, density, Zalterix.ColorLibrary.FilterType.Visual);
            }

            // The CMYK value is a 100% solid of the ink named in the row. For example, a name
            // containing "Magenta" gives C0 M100 Y0 K0.
            if (colObject.Name.Contains("Cyan"))
            {
                colObject.ColorValues[pos++] = new Zalterix.Object.ColorValue
                            (cspec, new Zalterix.Object.ColorCMYKPlusN(100.0, 0.0, 0.0, 0.0));
            }
            else if (colObject.Name.Contains("Magenta"))
            {
                colObject.ColorValues[pos++] = new Zalterix.Object.ColorValue
                            (cspec, new Zalterix.Object.ColorCMYKPlusN(0.0, 100.0, 0.0, 0.0));
            }
            else if (colObject.Name.Contains("Yellow"))
            {
                colObject.ColorValues[pos++] = new Zalterix.Object.ColorValue
                            (cspec, new Zalterix.Object.ColorCMYKPlusN(0.0, 0.0, 100.0, 0.0));
            }
            else if (colObject.Name.Contains("Black"))
            {
                colObject.ColorValues[pos++] = new Zalterix.Object.ColorValue
                            (cspec, new Zalterix.Object.ColorCMYKPlusN(0.0, 0.0, 0.0, 100.0));
            }

            if (tvi != null)
            {
                // TVI always takes the last slot, which is why pos is not advanced after it.
                colObject.ColorValues[pos] = new Zalterix.Object.ColorValue(cspec, tvi);
            }
            return colObject;
        }

        /// <summary>
        /// Paper target: Lab from fields 2–4, stored as a single value in a Substrate object. Field
        /// 1 is not read, and the name comes from PaperName rather than from the row.
        /// </summary>
        private Zalterix.Object.ColorObject ParsePaperStandard(Zalterix.Object.ColorSpecification cspec, string[] vals)
        {
            double lval, aval, bval;
            double.TryParse(vals[2], NumberStyles.Any, CultureInfo.InvariantCulture, out lval);
            double.TryParse(vals[3], NumberStyles.Any, CultureInfo.InvariantCulture, out aval);
            double.TryParse(vals[4], NumberStyles.Any, CultureInfo.InvariantCulture, out bval);
            Zalterix.Object.ColorObject colObject = new Zalterix.Object.ColorObject
            {
                Name = PaperName,
                ObjectType = Zalterix.Object.ColorObjectType.Substrate,
                ColorValues = new Zalterix.Object.ColorValue[1]
            };
            colObject.ColorValues[0] = new Zalterix.Object.ColorValue
                        (cspec, new Zalterix.Object.ColorCIELab(lval, aval, bval));
            return colObject;
        }

        /// <summary>
        /// Two-color overprint target: Lab from fields 2–4 and density from field 6, so the row
        /// needs at least seven fields. A density that fails to parse is stored as 0 rather than
        /// left out, unlike in ParseSolidStandard.
        /// </summary>
        private Zalterix.Object.ColorObject ParseOverprintStandard(Zalterix.Object.ColorSpecification cspec, string[] vals)
        {
            double lval, aval, bval;
            double.TryParse(vals[2], NumberStyles.Any, CultureInfo.InvariantCulture, out lval);
            double.TryParse(vals[3], NumberStyles.Any, CultureInfo.InvariantCulture, out aval);
            double.TryParse(vals[4], NumberStyles.Any, CultureInfo.InvariantCulture, out bval);
            double density;
            double.TryParse(vals[6], NumberStyles.Any, CultureInfo.InvariantCulture, out density);
            Zalterix.Object.ColorObject colObject = new Zalterix.Object.ColorObject
            {
                Name = vals[0] ?? "",
                ObjectType = Zalterix.Object.ColorObjectType.Standard,
                ColorValues = new Zalterix.Object.ColorValue[3]
            };
            colObject.ColorValues[0] = new Zalterix.Object.ColorValue
                        (cspec, new Zalterix.Object.ColorCIELab(lval, aval, bval));
            colObject.ColorValues[1] = new Zalterix.Object.ColorValue
                        (cspec, Zalterix.Object.ColorValueType.Density, density);

            // Load calls this only for rows whose first field equals one of these three names, so
            // exactly one branch fills slot 2. For example, "C+Y" gives C100 M0 Y100 K0.
            if (vals[0].Contains("M+Y"))
            {
                colObject.ColorValues[2] = new Zalterix.Object.ColorValue
                            (cspec, new Zalterix.Object.ColorCMYKPlusN(0.0, 100.0, 100.0, 0.0));
            }
            else if (vals[0].Contains("C+Y"))
            {
                colObject.ColorValues[2] = new Zalterix.Object.ColorValue
                            (cspec, new Zalterix.Object.ColorCMYKPlusN(100.0, 0.0, 100.0, 0.0));
            }
            else if (vals[0].Contains("C+M"))
            {
                colObject.ColorValues[2] = new Zalterix.Object.ColorValue
                            (cspec, new Zalterix.Object.ColorCMYKPlusN(100.0, 100.0, 0.0, 0.0));
            }

            return colObject;
        }

        /// <summary>
        /// Gray balance is stored as a Standard object holding Lab values plus a CMY-type CMYK value.
        /// </summary>
        private Zalterix.Object.ColorObject ParseGrayBalanceStandard(Zalterix.Object.ColorSpecification cspec, string[] vals)
        {
            double lval, aval, bval;
            double.TryParse(vals[2], NumberStyles.Any, CultureInfo.InvariantCulture, out lval);
            double.TryParse(vals[3], NumberStyles.Any, CultureInfo.InvariantCulture, out aval);
            double.TryParse(vals[4], NumberStyles.Any, CultureInfo.InvariantCulture, out bval);

            Zalterix.Object.ColorObject colObject = new Zalterix.Object.ColorObject
            {
                Name = vals[0] ?? "",
                ObjectType = Zalterix.Object.ColorObjectType.Standard,
                ColorValues = new Zalterix.Object.ColorValue[2]
            };
            colObject.ColorValues[0] = new Zalterix.Object.ColorValue
                        (cspec, new Zalterix.Object.ColorCIELab(lval, aval, bval));
            colObject.ColorValues[1] = new Zalterix.Object.ColorValue
                        (cspec, new Zalterix.Object.ColorCMYKPlusN(Zalterix.Object.ColorCMYKPlusN.ColorType.CMY));
            return colObject;
        }

        /// <summary>
        /// Adds tolerances to a solid target: field 1 is delta density, field 2 is delta E under
        /// deForm, and fields 6–8 give one TVI tolerance per tone range. The array holds the two
        /// fixed entries and then one entry per range. With the three ranges Load passes, it has
        /// five entries, and range i takes field 6 + i.
        /// </summary>
        private void ParseSolidTolerance(ref Zalterix.Object.ColorObject std, Zalterix.Object.TVIToneRange[] tviRanges,
            Zalterix.ColorLibrary.DeltaEFormulaType deForm,
            string[] vals)
        {
            double[] tviTolerance = new double[3];
            double density, deLab;
            // Fields that fail to parse become tolerances of 0 rather than being left out, unlike
            // in ParsePaperTolerance.
            double.TryParse(vals[1], NumberStyles.Any, CultureInfo.InvariantCulture, out density);
            double.TryParse(vals[2], NumberStyles.Any, CultureInfo.InvariantCulture, out deLab);
            double.TryParse(vals[6], NumberStyles.Any, CultureInfo.InvariantCulture, out tviTolerance[0]);
            double.TryParse(vals[7], NumberStyles.Any, CultureInfo.InvariantCulture, out tviTolerance[1]);
            double.TryParse(vals[8], NumberStyles.Any, CultureInfo.InvariantCulture, out tviTolerance[2]);
            std.ColorDifferenceValues = new Zalterix.Object.ColorDifferenceValue[2 + tviRanges.Length];

            std.ColorDifferenceValues[0] = new Zalterix.Object.ColorDifferenceValue
                (std.GetColorType(),
                std.Name,
                deLab,
                deForm);

            std.ColorDifferenceValues[1] = new Zalterix.Object.ColorDifferenceValue
                (std.GetColorType(),
                std.Name,
                Zalterix.Object.ColorDifferenceValueType.DeltaDensity,
                density);

            // Each range is guarded, so a shorter tviRanges array fills only the entries it sized.
            if (tviRanges.Length > 0)
            {
                std.ColorDifferenceValues[2] = new Zalterix.Object.ColorDifferenceValue
                    (std.GetColorType(),
                    std.Name,
                    tviRanges[0],
                    tviTolerance[0]);
            }

            if (tviRanges.Length > 1)
            {
                std.ColorDifferenceValues[3] = new Zalterix.Object.ColorDifferenceValue
                    (std.GetColorType(),
                    std.Name,
                    tviRanges[1],
                    tviTolerance[1]);
            }

            if (tviRanges.Length > 2)
            {
                std.ColorDifferenceValues[4] = new Zalterix.Object.ColorDifferenceValue
                    (std.GetColorType(),
                    std.Name,
                    tviRanges[2],
                    tviTolerance[2]);
            }
        }

        /// <summary>
        /// Paper tolerances are kept only for fields that parse, so the array has zero, one or two
        /// entries: a delta E from field 2, and an a/b/deAB group from fields 3–5.
        /// </summary>
        private void ParsePaperTolerance(ref Zalterix.Object.ColorObject std,
            Zalterix.ColorLibrary.DeltaEFormulaType deForm,
            string[] vals)
        {
            List<Zalterix.Object.ColorDifferenceValue> listDiff = new List<Zalterix.Object.ColorDifferenceValue>();
            double deLab;
            if (double.TryParse(vals[2], NumberStyles.Any, CultureInfo.InvariantCulture, out deLab))
            {
                listDiff.Add(new Zalterix.Object.ColorDifferenceValue
                    (std.GetColorType(), std.Name, deLab, deForm));
            }
            double aval, bval, deAB;
            // The single & runs all three parses. The group is added only when all three succeed,
            // so an empty field 4 drops it while the field 2 entry stays.
            if (double.TryParse(vals[3], NumberStyles.Any, CultureInfo.InvariantCulture, out aval) &
                double.TryParse(vals[4], NumberStyles.Any, CultureInfo.InvariantCulture, out bval) &
                double.TryParse(vals[5], NumberStyles.Any, CultureInfo.InvariantCulture, out deAB))
            {
                listDiff.Add(new Zalterix.Object.ColorDifferenceValue(std.GetColorType(), std.Name, aval, bval, deAB));
            }

            std.ColorDifferenceValues = listDiff.ToArray();
        }

        /// <summary>
        /// Overprint tolerances: delta E from field 2 and delta density from field 9, so the row
        /// needs ten fields. Fields that do not parse become 0.
        /// </summary>
        private void ParseOverprintTolerance(ref Zalterix.Object.ColorObject std,
            Zalterix.ColorLibrary.DeltaEFormulaType deForm,
            string[] vals)
        {
            double deLab, density;
            double.TryParse(vals[2], NumberStyles.Any, CultureInfo.InvariantCulture, out deLab);
            double.TryParse(vals[9], NumberStyles.Any, CultureInfo.InvariantCulture, out density);
            std.ColorDifferenceValues = new Zalterix.Object.ColorDifferenceValue[2];

            std.ColorDifferenceValues[0] = new Zalterix.Object.ColorDifferenceValue
                (std.GetColorType(),
                std.Name,
                deLab,
                deForm);

            std.ColorDifferenceValues[1] = new Zalterix.Object.ColorDifferenceValue
                (std.GetColorType(),
                std.Name,
                Zalterix.Object.ColorDifferenceValueType.DeltaDensity,
                density);
        }

        /// <summary>
        /// Gray balance gets only a delta E limit, read from field 2.
        /// </summary>
        private void ParseGrayBalanceTolerance(ref Zalterix.Object.ColorObject std,
            Zalterix.ColorLibrary.DeltaEFormulaType deForm,
            string[] vals)
        {
            double deLab;
            double.TryParse(vals[2], NumberStyles.Any, CultureInfo.InvariantCulture, out deLab);
            std.ColorDifferenceValues = new Zalterix.Object.ColorDifferenceValue[1];

            std.ColorDifferenceValues[0] = new Zalterix.Object.ColorDifferenceValue
                (std.GetColorType(),
                std.Name,
                deLab,
                deForm);
        }

        /// <summary>
        /// Returns true on every path that finishes. An unknown enum name or a row that is too
        /// short throws out of here and out of the factory. The tone ranges and deForm set here
        /// apply to every tolerance row read later.
        /// </summary>
        private bool Load(StreamReader sr)
        {
            bool bStandard = true;
            Zalterix.Object.ColorSpecification cspec = new Zalterix.Object.ColorSpecification();
            // Used as is only when no "Measure Conditions" row appears. Such a row replaces it,
            // with CIE2000 if the row's formula field is missing.
            Zalterix.ColorLibrary.DeltaEFormulaType deForm =
                Zalterix.ColorLibrary.DeltaEFormulaType.CIE1976;
            // Three tone ranges whose order matches TVI tolerance fields 6, 7 and 8 of solid
            // tolerance rows.
            Zalterix.Object.TVIToneRange[] tviRange = new Zalterix.Object.TVIToneRange[3]
            {
                new Zalterix.Object.TVIToneRange(0, 29),
                new Zalterix.Object.TVIToneRange(30, 60),
                new Zalterix.Object.TVIToneRange(61, 100)
            };
            // Nine fixed slots; the mapping is given on Colors.
            this.Colors = new Zalterix.Object.ColorObject[9];

            while (true)
            {
                var svals = sr.ReadLine();
                if (svals == null) break;

                // Splitting on every comma means a quoted field that contains a comma is cut in
                // two, which shifts every later field index.
                string[] vals = svals.Split(',');

                if (vals.Length == 0) continue;
                // Branch order matters, because a row goes to the first test its first field
                // passes. "Paper:" must be tested before "Paper", and rows not matched by any test
                // are ignored.
                if (vals[0].Contains("Standard"))
                {
                    vals[1] = vals[1].Trim();
                    continue;
                }
                else if (vals[0].Contains("Paper:"))
                {
                    this.PaperName = vals[1].Trim(new char[] { ' ', '"' });
                    continue;
                }
                else if (vals[0].Contains("Measure Conditions"))
                {
                    Zalterix.ColorLibrary.IlluminantType illum;
                    Zalterix.ColorLibrary.ObserverType obs;
                    Zalterix.ColorLibrary.MeasurementConditionType mc;
                    ParseMeasureConditions(vals,
                        out illum,
                        out obs,
                        out mc,
                        out deForm);
                    // Later target rows pass cspec into their color values, so these conditions
                    // apply to rows read after this one.
                    cspec.IlluminantType = illum;
                    cspec.ObserverType = obs;
                    cspec.MeasurementConditionType = mc;
                    continue;
                }
                else if (vals[0].Contains("Ink Name"))
                {
                    // A header row that names a Density column switches to target rows. Any other
                    // "Ink Name" row switches to tolerance rows, which last until the next "Ink
                    // Name" row. Reading starts in target mode.
                    bStandard = vals[1].Contains("Density");
                    continue;
                }
                else if (vals[0].Contains("Midtone Spread"))
                {
                    double midtone;
                    double.TryParse(vals[1], NumberStyles.Any, CultureInfo.InvariantCulture, out midtone);
                    this.MidToneSpread = midtone;
                    continue;
                }
                else if (vals[0].Contains("Black"))
                {
                    if (bStandard)
                    {
                        this.Colors[0] = ParseSolidStandard(cspec, vals);
                    }
                    else if (this.Colors[0] != null)
                    {
                        ParseSolidTolerance(ref this.Colors[0], tviRange, deForm, vals);
                    }
                    continue;
                }
                else if (vals[0].Contains("Cyan"))
                {
                    if (bStandard)
                    {
                        this.Colors[1] = ParseSolidStandard(cspec, vals);
                    }
                    else if (this.Colors[1] != null)
                    {
                        ParseSolidTolerance(ref Colors[1], tviRange, deForm, vals);
                    }
                    continue;
                }
                else if (vals[0].Contains("Magenta"))
                {
                    if (bStandard)
                    {
                        this.Colors[2] = ParseSolidStandard(cspec, vals);
                    }
                    else if (this.Colors[2] != null)
                    {
                        ParseSolidTolerance(ref Colors[2], tviRange, deForm, vals);
                    }
                    continue;
                }
                else if (vals[0].Contains("Yellow"))
                {
                    if (bStandard)
                    {
                        this.Colors[3] = this.ParseSolidStandard(cspec, vals);
                    }
                    else if (this.Colors[3] != null)
                    {
                        ParseSolidTolerance(ref Colors[3], tviRange, deForm, vals);
                    }
                    continue;
                }
                else if (vals[0].Contains("Paper"))
                {
                    if (bStandard)
                    {
                        this.Colors[4] = ParsePaperStandard(cspec, vals);
                    }
                    else if (this.Colors[4] != null)
                    {
                        ParsePaperTolerance(ref this.Colors[4], deForm, vals);
                    }
                    continue;
                }
                else if (vals[0].Equals("M+Y"))
                {
                    if (bStandard)
                    {
                        this.Colors[5] = ParseOverprintStandard(cspec, vals);
                    }
                    else if (this.Colors[5] != null)
                    {
                        ParseOverprintTolerance(ref Colors[5], deForm, vals);
                    }
                    continue;
                }
                else if (vals[0].Equals("C+Y"))
                {
                    if (bStandard)
                    {
                        this.Colors[6] = ParseOverprintStandard(cspec, vals);
                    }
                    else if (this.Colors[6] != null)
                    {
                        ParseOverprintTolerance(ref this.Colors[6], deForm, vals);
                    }
                    continue;
                }
                else if (vals[0].Equals("C+M"))
                {
                    if (bStandard)
                    {
                        this.Colors[7] = ParseOverprintStandard(cspec, vals);
                    }
                    else if (this.Colors[7] != null)
                    {
                        ParseOverprintTolerance(ref Colors[7], deForm, vals);
                    }
                    continue;
                }
                else if (vals[0].Contains("C+M+Y"))
                {
                    if (bStandard)
                    {
                        this.Colors[8] = ParseGrayBalanceStandard(cspec, vals);
                    }
                    else if (this.Colors[8] != null)
                    {
                        ParseGrayBalanceTolerance(ref this.Colors[8], deForm, vals);
                    }
                    continue;
                }
            }
            return true;
        }

        /// <summary>
        /// Encodes the text as UTF-8 and reads it through the same StreamReader path as the other
        /// factories.
        /// </summary>
        public static FOGRA_CSVFile FromString(string str)
        {
            using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(str)))
            using (StreamReader sr = new StreamReader(memoryStream))
            {
                return FromStreamReader(sr);
            }
        }
        /// <summary>
        /// Disposing the StreamReader also closes the caller's stream.
        /// </summary>
        public static FOGRA_CSVFile FromStream(Stream stream)
        {
            using (StreamReader sr = new StreamReader(stream))
            {
                return FromStreamReader(sr);
            }
        }
        /// <summary>
        /// Always returns a new instance. Parse errors reach the caller only as exceptions.
        /// </summary>
        public static FOGRA_CSVFile FromStreamReader(StreamReader streamReader)
        {
            FOGRA_CSVFile gravureFile = new FOGRA_CSVFile();
            gravureFile.Load(streamReader);
            return gravureFile;
        }

        /// <summary>
        /// File.OpenText reads the file as UTF-8, and a missing file throws FileNotFoundException.
        /// </summary>
        public static FOGRA_CSVFile FromFile(string filePath)
        {
            using (StreamReader sr = File.OpenText(filePath))
            {
                return FromStreamReader(sr);
            }
        }
    }
}
