/*
 * Reads and writes a text curve set of "CurveN Color = name" and "CurveN = values" lines. Reading
 * tracks only the next expected number: a colour line stores a pending name, and the matching
 * curve line builds a curve with it, advances the number and clears the name. Writing emits a
 * fixed header with the set name and the current time, then DropOff, Color and value lines for
 * each curve numbered from 1, then a Comments line.
 */
using System;
using System.IO;
using Zalterix.Object;
using System.Globalization;
using System.Collections.Generic;
using System.Text;

namespace Zalterix.CommonControls.ExportTVICurves
{
    class HarmonyCurvesFile
    {
        CultureInfo m_usCulture;

        public ColorTVI[] Curves { get; private set; }

        public HarmonyCurvesFile(String filePath)
        {
            m_usCulture = CultureInfo.CreateSpecificCulture("en-US");
            var curves = new List<ColorTVI>();

            var constCurveColorText = @"Curve{0:D} Color = ";
            var constCurveText = @"Curve{0:D} = ";
            // Expected prefixes for curve 1. "Curve1 = " can't match "Curve1 Color = " or "Curve10
            // = " because the character after "Curve1" differs.
            var curveColorText = string.Format(constCurveColorText, curves.Count + 1);
            var curveText = string.Format(constCurveText, curves.Count + 1);
            var curveColorName = string.Empty;

            using (StreamReader reader = new StreamReader(filePath))
            {
                while (true)
                {
                    var line = reader.ReadLine();
                    if (line == null)
                        break;

                    // Lines for any other number are ignored, so a gap in numbering (Curve1 then
                    // Curve3) drops Curve3 and every curve after it.
                    if (line.StartsWith(curveColorText))
                    {
                        curveColorName = line.Substring(curveColorText.Length);
                    }
                    else if (line.StartsWith(curveText))
                    {
                        var curveString = line.Substring(curveText.Length);
                        curveString = curveString.Replace(',', '.');
                        var curve = new ColorTVI();
                        // Uses the last colour line seen since the previous curve, or an empty
                        // name if there was none.
                        curve.Name = ColorTypeNameFromColorName(curveColorName);
                        parseCurveValues(curveString, ref curve);
                        curves.Add(curve);

                        curveColorText = string.Format(constCurveColorText, curves.Count + 1);
                        curveText = string.Format(constCurveText, curves.Count + 1);
                        // Clears the name so a curve with no colour line of its own doesn't
                        // inherit the previous one.
                        curveColorName = string.Empty;
                    }
                }
            }

            Curves = curves.ToArray();
        }

        public HarmonyCurvesFile(TviCurveSet curveSet)
        {
            m_usCulture = CultureInfo.CreateSpecificCulture("en-US");
            Curves = curveSet.Curves;
        }

        public void Save(string filePath)
        {
            // The file name without extension becomes the CurveSet value in the header.
            var curveSetName = Path.GetFileNameWithoutExtension(filePath);
            var output = toFileString(curveSetName);
            File.WriteAllText(filePath, output);
        }

        /// <summary>
        /// Maps a colour word anywhere in the name, ignoring case, to the enum member name, e.g.
        /// "Process Cyan" gives "C"; other names pass through unchanged.
        /// </summary>
        private string ColorTypeNameFromColorName(string colorName)
        {
            var colorNameLc = colorName.ToLower();

            if (colorNameLc.Contains("cyan"))
                return ColorCMYKPlusN.ColorType.C.ToString();
            else if (colorNameLc.Contains("magenta"))
                return ColorCMYKPlusN.ColorType.M.ToString();
            else if (colorNameLc.Contains("yellow"))
                return ColorCMYKPlusN.ColorType.Y.ToString();
            else if (colorNameLc.Contains("black"))
                return ColorCMYKPlusN.ColorType.K.ToString();

            return colorName;
        }

        private void parseCurveValues(string curveString, ref ColorTVI curve)
        {
            // Tokens alternate between x and y; with an odd count the final x has no partner and
            // is skipped.
            var toks = curveString.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var pnts = new ColorTVI.TVIPoint[toks.Length / 2];
            // Values are stored as the 0..1 fraction times 100000, so 50000 on disk becomes 50 (the
            // 0..100 that curves hold in memory).
            var scale = 1000.0;
            // Index into pnts, which advances once per pair consumed.
            var i = 0;

            for (int j = 0; j + 1 < toks.Length; j += 2)
            {
                double p1, p2;
                // A token that fails to parse leaves 0, so a bad value yields a zero coordinate
                // instead of dropping the point. Commas were already turned into points by the
                // caller.
                double.TryParse(toks[j], NumberStyles.Any, m_usCulture, out p1);
                double.TryParse(toks[j + 1], NumberStyles.Any, m_usCulture, out p2);
                pnts[i].x = p1 / scale;
                pnts[i].y = p2 / scale;
                i++;
            }

            curve.Points = pnts;
        }

        private string toFileString(string curveSetName)
        {
            // Lines containing {0:S} are filled in below; all the others are copied as they are.
            var template = new string[] {
                "[ E CTP compensation, {0:S} ]",
                "FirstName = CTP compensation",
                @"ID =",
                @"Enabled = FALSE",
                @"CurveSet = {0:S}",
                @"DateTime = {0:S}",
                @"Time =",
                @"MediumUsed = FALSE",
                @"Medium =",
                @"ScreeningTypeUsed = FALSE",
                @"ScreeningType =",
                @"ResolutionUsed = FALSE",
                @"Resolution =",
                @"FrequencyUsed = FALSE",
                @"FreqFrom =",
                @"FreqTo =",
                @"SpotFunctionUsed = FALSE",
                @"SpotFunction =",
                @"SpotFunctionMode = UserDefined",
                @"DefaultMedium =",
                @"DefaultResolution =",
                @"DefaultFrequency =",
                @"DefaultSpotFunction ="
            };

            var dateTime = DateTime.Now;
            // Formats with the current culture, so the month name follows the machine's language
            // settings.
            var dateTimeString = dateTime.ToString("dd MMMM yyyy HH:mm:ss"); //"25 September 2017 09:56:01"
            // Joins the curve names, so curves named C, M, Y, K give "CMYK" for the header line.
            var curveSetDes = string.Empty;
            foreach (var curve in Curves)
            {
                curveSetDes += curve.Name;
            }

            var sb = new StringBuilder();

            foreach (var line in template)
            {
                // Template lines are matched by prefix to decide which value fills their
                // placeholder.
                if (line.StartsWith("[ E CTP compensation"))
                {
                    sb.Append(string.Format(line, curveSetDes));

                }
                else if (line.StartsWith(@"CurveSet"))
                {
                    sb.Append(string.Format(line, curveSetName));
                }
                else if (line.StartsWith(@"DateTime"))
                {
                    sb.Append(string.Format(line, dateTimeString));
                }
                else
                {
                    sb.Append(line);
                }
                sb.Append('\n');
            }

            // Numbering starts at 1, the number the reader expects first.
            var curveNumber = 1;
            foreach (var curve in Curves)
            {
                sb.Append(string.Format("Curve{0:D} DropOff = 0", curveNumber));
                sb.Append('\n');
                sb.Append(string.Format("Curve{0:D} Color = {1:S}", curveNumber, curve.Name));
                sb.Append('\n');
                sb.Append(string.Format("Curve{0:D} = {1:S}", curveNumber, makeCurveString(curve)));
                sb.Append('\n');
                curveNumber++;
            }

            sb.Append("Comments =");
            sb.Append('\n');

            return sb.ToString();
        }

        /// <summary>
        /// Multiplies each 0..100 coordinate by 1000 and writes the pairs space-separated, e.g.
        /// (50, 48.5) becomes "50000 48500". The trailing space is trimmed off.
        /// </summary>
        private string makeCurveString(ColorTVI curve)
        {
            StringBuilder sb = new StringBuilder();

            var scale = 1000.0;
            foreach (var point in curve.Points)
            {
                // The cast truncates rather than rounds, so 12.3456 becomes 12345.
                var x = (int)(scale * point.x);
                var y = (int)(scale * point.y);
                sb.Append(x.ToString(m_usCulture));
                sb.Append(' ');
                sb.Append(y.ToString(m_usCulture));
                sb.Append(' ');
            }

            return sb.ToString().Trim();
        }
    }
}
