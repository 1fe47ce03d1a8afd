/*
 * Reads and writes a single curve as plain text, one x/y pair per line, with each value a 0..1
 * fraction that is held in memory as 0..100. Reading turns commas into points, splits each line on
 * spaces, tabs or semicolons and keeps lines whose first two tokens both parse. The curve name
 * comes from colour markers in the file name. Writing divides by 100 and prints four decimals.
 * ParseCoreFileName cuts the same markers off a file name.
 */
using System;
using System.IO;
using System.Globalization;
using System.Text;
using Zalterix.Object;
using System.Collections.Generic;

namespace Zalterix.CommonControls.ExportTVICurves
{
    class HPCurveFile
    {
        public ColorTVI Curve { get; private set; }

        CultureInfo m_usCulture;

        public HPCurveFile(String filePath)
        {
            // A fixed en-US culture makes '.' the decimal separator whatever the machine's
            // settings.
            m_usCulture = CultureInfo.CreateSpecificCulture("en-US");
            var points = new List<ColorTVI.TVIPoint>();

            using (StreamReader reader = new StreamReader(filePath))
            {
                while (true)
                {
                    var line = reader.ReadLine();
                    if (line == null)
                        break;

                    // Lets "0,25" parse as 0.25; a comma therefore can't act as a thousands
                    // separator, so "1,000" reads as 1.
                    line = line.Replace(',', '.');
                    var lineToks = line.Split(new char[] { ' ', '\t', ';' }, StringSplitOptions.RemoveEmptyEntries);
                    // Headers and blank lines have fewer than two tokens and are skipped; tokens
                    // after the second are ignored.
                    if(lineToks.Length > 1)
                    {
                        double tmpX = 0;
                        double tmpY = 0;
                        bool okX = double.TryParse(lineToks[0], NumberStyles.Any, m_usCulture, out tmpX);
                        bool okY = double.TryParse(lineToks[1], NumberStyles.Any, m_usCulture, out tmpY);
                        // A line "0.5;0.48" becomes the point (50, 48).
                        if (okX && okY)
                            points.Add(new ColorTVI.TVIPoint(100.0 * tmpX, 100.0 * tmpY));
                    }
                }
            }

            Curve = new ColorTVI();
            // Gives an empty name when the file name has no colour marker.
            Curve.Name = tryParseCurveNameFromFileName(Path.GetFileName(filePath));
            Curve.Points = points.ToArray();
        }

        public HPCurveFile(ColorTVI curve)
        {
            m_usCulture = CultureInfo.CreateSpecificCulture("en-US");
            Curve = curve;
        }

        public void Save(string filePath)
        {
            var output = toFileString();
            File.WriteAllText(filePath, output);
        }

        private string toFileString()
        {
            var sb = new StringBuilder();

            foreach (var point in Curve.Points)
            {
                // Divides by 100 and rounds to four places, so x = 50 is written as "0.5000".
                var tmpX = Math.Round(point.x / 100.0, 4).ToString("F4", m_usCulture);
                sb.Append(tmpX);
                sb.Append(' ');
                var tmpY = Math.Round(point.y / 100.0, 4).ToString("F4", m_usCulture);
                sb.Append(tmpY);
                sb.Append('\n');
            }

            return sb.ToString();
        }

        private string tryParseCurveNameFromFileName(string fileName)
        {
            // Checks C, M, Y, K in that order and the first hit wins, e.g. "BLACK-C.txt" gives
            // "C". The "-C." form requires the dot right after the letter.
            if(fileName.ToUpper().Contains("-C.") || fileName.ToUpper().Contains("CYAN"))
            {
                return "C";
            }
            else if (fileName.ToUpper().Contains("-M.") || fileName.ToUpper().Contains("MAGENTA"))
            {
                return "M";
            }
            else if (fileName.ToUpper().Contains("-Y.") || fileName.ToUpper().Contains("YELLOW"))
            {
                return "Y";
            }
            else if (fileName.ToUpper().Contains("-K.") || fileName.ToUpper().Contains("BLACK"))
            {
                return "K";
            }

            return string.Empty;
        }

        /// <summary>
        /// Searches the patterns one by one, not by position, and cuts at the first one found, e.g.
        /// "press1-C.txt" gives "press1" and "cyan_run-M.txt" gives "" because "CYAN" is tried
        /// before "-M.". A name with no marker is returned unchanged.
        /// </summary>
        public static String ParseCoreFileName(string fileName)
        {
            var result = fileName;

            var markerIndex = fileName.ToUpper().IndexOf("-C.");
            if(markerIndex == -1)
                markerIndex = fileName.ToUpper().IndexOf("CYAN");
            if (markerIndex == -1)
                markerIndex = fileName.ToUpper().IndexOf("-M.");
            if (markerIndex == -1)
                markerIndex = fileName.ToUpper().IndexOf("MAGENTA");
            if (markerIndex == -1)
                markerIndex = fileName.ToUpper().IndexOf("-Y.");
            if (markerIndex == -1)
                markerIndex = fileName.ToUpper().IndexOf("YELLOW");
            if (markerIndex == -1)
                markerIndex = fileName.ToUpper().IndexOf("-K.");
            if (markerIndex == -1)
                markerIndex = fileName.ToUpper().IndexOf("BLACK");

            if(markerIndex != -1)
                result = fileName.Remove(markerIndex);

            return result;
        }
    }
}
