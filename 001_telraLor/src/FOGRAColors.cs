/*
 * Looks up reference colors for four FOGRA print standards, each read from a CSV file in a "FOGRA
 * Colors" folder next to the executable. LoadFiles must run first, because until then the four
 * file fields are null. A standard name is mapped to its file by substring. The per-type lookups
 * take the first color of the requested type and return its delta E, density, TVI or trap value,
 * or 0 when nothing is found. HasColor searches all four files, and GlobalFOGRAColors hands out
 * one shared instance.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Zalterix.Object;
using telraLor;

namespace telraLor
{
    public class FOGRAColors
    {
        public FOGRAColors()
        { }

        public static bool IsFOGRAStandard(string fName)
        {
            // This is a case-sensitive prefix test: "FOGRA39 coated" passes but "fogra39" fails.
            // It is stricter than the Contains test in findFOGRAFileForStandard.
            return !string.IsNullOrWhiteSpace(fName) && fName.StartsWith("FOGRA");
        }

        public double FindDeltaEByColorType(string standardName, ColorCMYKPlusN.ColorType ctype)
        {
            var c = FindColorByType(standardName, ctype);

            // A return of 0 means either no color of that type or a real zero deviation; callers
            // can't tell which.
            return c != null ? c.GetDeltaE() : 0;
        }

        public double FindDeltaDensityByColorType(string standardName, ColorCMYKPlusN.ColorType ctype)
        {
            var c = FindColorByType(standardName, ctype);

            return c != null ? c.GetDeltaDensity() : 0;
        }

        public double FindDeltaTVIByColorTypeAndDotPercent(string standardName, ColorCMYKPlusN.ColorType ctype, int dotPercent)
        {
            var c = FindColorByType(standardName, ctype);

            return c != null ? c.GetDeltaTVI(dotPercent) : 0;
        }

        /// <summary>
        /// An unknown name throws ArgumentException, while a known but unloaded standard gives 0.
        /// </summary>
        public double FindMidToneSpreadForStandard(string stdName)
        {
            var f = findFOGRAFileForStandard(stdName);
            return f != null ? f.MidToneSpread : 0;
        }

        public double FindDeltaTrapByColorType(string standardName, ColorCMYKPlusN.ColorType ctype)
        {
            var c = FindColorByType(standardName, ctype);

            return c != null ? c.GetDeltaTrap() : 0;
        }

        public static FOGRAColors GlobalFOGRAColors
        {
            get
            {
                // The instance is created on first access, but its files stay unloaded until
                // LoadFiles is called on it.
                if (s_fograColors == null) s_fograColors = new FOGRAColors();
                return s_fograColors;
            }
        }

        /// <summary>
        /// These four names match the four file fields and the substrings tested in
        /// findFOGRAFileForStandard.
        /// </summary>
        public string[] StandardNames = new[]
        {
            "FOGRA39",
            "FOGRA47",
            "FOGRA51",
            "FOGRA52"
        };

        #region Files

        public bool LoadFiles()
        {
            // There is no try here, so an exception from FromFile propagates and leaves the later
            // fields unset. On normal completion the method returns true.
            m_FOGRA39ColorFile = SelmeRia.FOGRA_CSVFile.FromFile(FOGRA39CsvPath);
            m_FOGRA47ColorFile = SelmeRia.FOGRA_CSVFile.FromFile(FOGRA47CsvPath);
            m_FOGRA51ColorFile = SelmeRia.FOGRA_CSVFile.FromFile(FOGRA51CsvPath);
            m_FOGRA52ColorFile = SelmeRia.FOGRA_CSVFile.FromFile(FOGRA52CsvPath);
            return true;
        }

        public ColorObject[] FindColorsForStandard(string stdName)
        {
            var f = findFOGRAFileForStandard(stdName);
            if (f != null)
            {
                return f.Colors;
            }

            return null;
        }

        public ColorObject FindColorByType(string standardName, ColorCMYKPlusN.ColorType ctype)
        {
            var colors = FindColorsForStandard(standardName);

            if (colors != null)
            {
                // This returns the first match in file order, so later colors of the same type are
                // never reached.
                foreach (var c in colors)
                {
                    if (c.GetColorType() == ctype)
                        return c;
                }
            }

            return null;
        }

        static FOGRAColors s_fograColors;

        public bool HasColor(ColorObject color)
        {
            // The files are searched in order 39, 47, 51, 52, and the search stops at the first
            // match. The method fails if LoadFiles has not run.
            return m_FOGRA39ColorFile.Colors.Any(ColorComparator(color))
                || m_FOGRA47ColorFile.Colors.Any(ColorComparator(color))
                || m_FOGRA51ColorFile.Colors.Any(ColorComparator(color))
                || m_FOGRA52ColorFile.Colors.Any(ColorComparator(color));
        }

        SelmeRia.FOGRA_CSVFile m_FOGRA39ColorFile;
        SelmeRia.FOGRA_CSVFile m_FOGRA47ColorFile;
        SelmeRia.FOGRA_CSVFile m_FOGRA51ColorFile;
        SelmeRia.FOGRA_CSVFile m_FOGRA52ColorFile;

        private SelmeRia.FOGRA_CSVFile findFOGRAFileForStandard(string stdName)
        {
            // The order of the tests decides the file when a name contains several tags. For
            // example, "FOGRA47 vs FOGRA39" selects FOGRA39.
            if (stdName.Contains("FOGRA39"))
                return m_FOGRA39ColorFile;
            else if (stdName.Contains("FOGRA47"))
                return m_FOGRA47ColorFile;
            else if (stdName.Contains("FOGRA51"))
                return m_FOGRA51ColorFile;
            else if (stdName.Contains("FOGRA52"))
                return m_FOGRA52ColorFile;

            throw new ArgumentException("Invalid standard name", "stdName");
        }

        /// <summary>
        /// Two colors match only when the names, the object types and the first three Lab
        /// components are exactly equal, with no tolerance.
        /// </summary>
        static Func<ColorObject, bool> ColorComparator(ColorObject compareTo)
        {
            return (color) =>
            {
                if (compareTo.Name != color.Name) return false;
                if (compareTo.ObjectType != color.ObjectType) return false;
                var compareLab = compareTo.GetLab();
                var colorLab = color.GetLab();
                return (colorLab[0] == compareLab[0]
                    && colorLab[1] == compareLab[1]
                    && colorLab[2] == compareLab[2]);
            };
        }

        #endregion

        #region FOGRA Colors Folder

        /// <summary>
        /// Application.StartupPath is the folder of the running executable, so the CSV files must
        /// be shipped beside it.
        /// </summary>
        public static string FOGRAColorsFolderPath { get => Path.Combine(Application.StartupPath, "FOGRA Colors"); }
        public static string FOGRA39CsvPath { get => Path.Combine(FOGRAColorsFolderPath, "FOGRA39.csv"); }
        public static string FOGRA47CsvPath { get => Path.Combine(FOGRAColorsFolderPath, "FOGRA47.csv"); }
        public static string FOGRA51CsvPath { get => Path.Combine(FOGRAColorsFolderPath, "FOGRA51.csv"); }
        public static string FOGRA52CsvPath { get => Path.Combine(FOGRAColorsFolderPath, "FOGRA52.csv"); }

        #endregion
    }
}
