/*
 * Loads ISO color reference data from CSV files in three year subfolders (2004, 2007, 2013) under
 * the application's startup folder and answers lookups against it. One shared instance is reached
 * through GlobalIsoColors, and LoadCurvesAndFiles fills it after loading the two TVI curve files
 * into ColorTVI. Until LoadFiles runs, every array is empty, so lookups return false, null or 0.0.
 * Searches that span all years go through 2013, then 2007, then 2004, and stop at the first match.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Zalterix.ColorLibrary;
using Zalterix.Object;
using SelmeRia;

namespace telraLor
{
    public class ISOColors
    {
        /// <summary>
        /// Parsed files per year; the constructor sets these to empty arrays and loadISOColors
        /// always returns an array, so they are not null after construction.
        /// </summary>
        ISO_CSVFile[] m_isoColorFiles2004;
        ISO_CSVFile[] m_isoColorFiles2007;
        ISO_CSVFile[] m_isoColorFiles2013;

        /// <summary>
        /// Index i holds the StandardName of file i in the matching file array for the same year.
        /// </summary>
        string[] m_standardNames2004;
        string[] m_standardNames2007;
        string[] m_standardNames2013;

        static ISOColors s_isoColors = null;

        /// <summary>
        /// Case-sensitive prefix test: "ISO 2013" passes, "iso 2013" does not, and null, empty or
        /// whitespace-only names give false.
        /// </summary>
        public static bool IsISOStandard(string fName)
        {
            if (String.IsNullOrWhiteSpace(fName))
                return false;

            return fName.StartsWith("ISO");
        }

        /// <summary>
        /// Resolved against the executable's folder (Application.StartupPath), not the current
        /// working directory.
        /// </summary>
        public static string ISOColorsFolderPath()
        {
            return System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "ISO Colors");
        }

        public static string ISO2004ColorsFolderPath()
        {
            return System.IO.Path.Combine(ISOColorsFolderPath(), "2004");
        }
        public static string ISO2007ColorsFolderPath()
        {
            return System.IO.Path.Combine(ISOColorsFolderPath(), "2007");
        }
        public static string ISO2013ColorsFolderPath()
        {
            return System.IO.Path.Combine(ISOColorsFolderPath(), "2013");
        }

        /// <summary>
        /// Created empty on first read; it finds nothing until LoadFiles or LoadCurvesAndFiles has
        /// run.
        /// </summary>
        public static ISOColors GlobalIsoColors {
            get {
                if (s_isoColors == null)
                    s_isoColors = new ISOColors();

                return s_isoColors;
            }
        }


        /// <summary>
        /// Empty arrays let lookups made before loading loop over nothing instead of dereferencing
        /// null.
        /// </summary>
        public ISOColors()
        {
            m_isoColorFiles2004 = new ISO_CSVFile[0];
            m_isoColorFiles2007 = new ISO_CSVFile[0];
            m_isoColorFiles2013 = new ISO_CSVFile[0];

            m_standardNames2004 = new string[0];
            m_standardNames2007 = new string[0];
            m_standardNames2013 = new string[0];
        }

        /// <summary>
        /// The names are built from the file arrays, so they must be loaded first. It returns true
        /// even when folders are missing, which leaves empty arrays. Calling it again replaces all
        /// six arrays.
        /// </summary>
        public bool LoadFiles()
        {
            m_isoColorFiles2004 = loadISOColors(ISO2004ColorsFolderPath());
            m_isoColorFiles2007 = loadISOColors(ISO2007ColorsFolderPath());
            m_isoColorFiles2013 = loadISOColors(ISO2013ColorsFolderPath());

            m_standardNames2004 = findStandardNames(m_isoColorFiles2004);
            m_standardNames2007 = findStandardNames(m_isoColorFiles2007);
            m_standardNames2013 = findStandardNames(m_isoColorFiles2013);
            return true;
        }

        /// <summary>
        /// Exact match on name, object type and all three Lab components, with no tolerance: L
        /// values of 50.0 and 50.0000001 count as different colors.
        /// </summary>
        private bool areColorsEqual(ColorObject color1, ColorObject color2)
        {
            if (color1.Name != color2.Name)
                return false;

            if (color1.ObjectType != color2.ObjectType)
                return false;

            double[] lab1 = color1.GetLab();
            double[] lab2 = color2.GetLab();
            
            if (lab1[0] != lab2[0])
                return false;
            if (lab1[1] != lab2[1])
                return false;
            if (lab1[2] != lab2[2])
                return false;

            return true;
        }

        /// <summary>
        /// Year order matters only for speed here, since any match returns true.
        /// </summary>
        public bool HasColor(ColorObject color)
        {
            foreach (ISO_CSVFile iso in m_isoColorFiles2013) {
                foreach (ColorObject iColor in iso.Colors)
                {
                    if (areColorsEqual(iColor, color))
                        return true;
                }
            }

            foreach (ISO_CSVFile iso in m_isoColorFiles2007)
            {
                foreach (ColorObject iColor in iso.Colors)
                {
                    if (areColorsEqual(iColor, color))
                        return true;
                }
            }

            foreach (ISO_CSVFile iso in m_isoColorFiles2004)
            {
                foreach (ColorObject iColor in iso.Colors)
                {
                    if (areColorsEqual(iColor, color))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the stored object from the loaded files, not the argument. A color present in
        /// several years resolves to the 2013 copy.
        /// </summary>
        public ColorObject FindColor(ColorObject color)
        {
            foreach (ISO_CSVFile iso in m_isoColorFiles2013)
            {
                foreach (ColorObject iColor in iso.Colors)
                {
                    if (areColorsEqual(iColor, color))
                        return iColor;
                }
            }

            foreach (ISO_CSVFile iso in m_isoColorFiles2007)
            {
                foreach (ColorObject iColor in iso.Colors)
                {
                    if (areColorsEqual(iColor, color))
                        return iColor;
                }
            }

            foreach (ISO_CSVFile iso in m_isoColorFiles2004)
            {
                foreach (ColorObject iColor in iso.Colors)
                {
                    if (areColorsEqual(iColor, color))
                        return iColor;
                }
            }

            return null;
        }

        /// <summary>
        /// Compares names only, with case-sensitive string equality, and returns the first hit in
        /// 2013, 2007, 2004 order.
        /// </summary>
        public ColorObject FindColorByName(string name)
        {
            foreach (ISO_CSVFile iso in m_isoColorFiles2013)
            {
                foreach (ColorObject iColor in iso.Colors)
                {
                    if (iColor.Name == name)
                        return iColor;
                }
            }

            foreach (ISO_CSVFile iso in m_isoColorFiles2007)
            {
                foreach (ColorObject iColor in iso.Colors)
                {
                    if (iColor.Name == name)
                        return iColor;
                }
            }

            foreach (ISO_CSVFile iso in m_isoColorFiles2004)
            {
                foreach (ColorObject iColor in iso.Colors)
                {
                    if (iColor.Name == name)
                        return iColor;
                }
            }

            return null;
        }

        public string[] StandardNames2004 { get { return m_standardNames2004; } }
        public string[] StandardNames2007 { get { return m_standardNames2007; } }
        public string[] StandardNames2013 { get { return m_standardNames2013; } }

        /// <summary>
        /// 0.0 when no loaded file has this exact standard name.
        /// </summary>
        public double FindMidToneSpreadForStandard(string stdName)
        {
            ISO_CSVFile iso = findISOFileForStandard(stdName);
            if (iso != null) {
                return iso.MidToneSpread;
            }
            
            return 0.0;
        }

        /// <summary>
        /// The year is chosen by substring, then the file is found by exact name. "X 2007 Y"
        /// searches the 2007 files. A name containing both "2004" and "2007" searches 2004. Any
        /// name with neither goes to 2013. stdName must not be null because Contains is called on
        /// it.
        /// </summary>
        private ISO_CSVFile findISOFileForStandard(string stdName)
        {
            ISO_CSVFile[] isoColorFiles = null;
            if (stdName.Contains("2004"))
                isoColorFiles = m_isoColorFiles2004;
            else if (stdName.Contains("2007"))
                isoColorFiles = m_isoColorFiles2007;
            else
                isoColorFiles = m_isoColorFiles2013;

            foreach (ISO_CSVFile iso in isoColorFiles)
            {
                if (iso.StandardName == stdName) {
                    return iso;
                }
            }

            return null;
        }

        /// <summary>
        /// null, not an empty array, when the standard is unknown; callers such as FindColorByType
        /// test for that.
        /// </summary>
        public ColorObject[] FindColorsForStandard(string stdName)
        {
            ISO_CSVFile iso = findISOFileForStandard(stdName);
            if (iso != null) {
                return iso.Colors;
            }

            return null;
        }

        /// <summary>
        /// Returns the first color in file order whose GetColorType equals ctype, or null if the
        /// standard or type is absent.
        /// </summary>
        public ColorObject FindColorByType(string standardName, ColorCMYKPlusN.ColorType ctype)
        {
            ColorObject[] colors = FindColorsForStandard(standardName);
            if (colors != null) {
                foreach (ColorObject color in colors) {
                    if (color.GetColorType() == ctype)
                        return color;
                }
            }

            return null;
        }

        /// <summary>
        /// The 0.0 fallback cannot be told apart from a real zero delta E. The three methods below
        /// follow the same pattern.
        /// </summary>
        public double FindDeltaEByColorType(string standardName, ColorCMYKPlusN.ColorType ctype)
        {
            ColorObject color = FindColorByType(standardName, ctype);
            if (color != null)
                return color.GetDeltaE();

            return 0.0;
        }

        public double FindDeltaDensityByColorType(string standardName, ColorCMYKPlusN.ColorType ctype)
        {
            ColorObject color = FindColorByType(standardName, ctype);
            if (color != null)
                return color.GetDeltaDensity();

            return 0.0;
        }

        /// <summary>
        /// dotPercent is passed through unchanged to GetDeltaTVI.
        /// </summary>
        public double FindDeltaTVIByColorTypeAndDotPercent(string standardName, ColorCMYKPlusN.ColorType ctype, int dotPercent)
        {
            ColorObject color = FindColorByType(standardName, ctype);
            if (color != null)
                return color.GetDeltaTVI(dotPercent);

            return 0.0;
        }

        public double FindDeltaTrapByColorType(string standardName, ColorCMYKPlusN.ColorType ctype)
        {
            ColorObject color = FindColorByType(standardName, ctype);
            if (color != null)
                return color.GetDeltaTrap();

            return 0.0;
        }

        /// <summary>
        /// Names keep the file order, so StandardNamesXXXX lines up index-for-index with the file
        /// arrays.
        /// </summary>
        private string[] findStandardNames(ISO_CSVFile[] isoColorFiles)
        {
            List<string> names = new List<string>();

            foreach (ISO_CSVFile isoFile in isoColorFiles)
            {
                names.Add(isoFile.StandardName);
            }

            string[] result = new string[names.Count];
            names.CopyTo(result, 0);
            return result;
        }


        /// <summary>
        /// A missing or unreadable folder hits the outer catch and yields an empty array. A file
        /// that fails to parse leaves a null slot, which the final Where drops. For example, three
        /// CSVs with one bad file give two entries. Order follows directory enumeration and is not
        /// sorted.
        /// </summary>
        private ISO_CSVFile[] loadISOColors(string folderPath)
        {
            ISO_CSVFile[] isos = new ISO_CSVFile[0];
            try
            {
                // ToArray reads the directory once, so Count and ElementAt below do not enumerate
                // it again.
                IEnumerable<string> csvFiles = Directory.EnumerateFiles(folderPath, "*.csv").ToArray();
                isos = new ISO_CSVFile[csvFiles.Count()];

                for (int i = 0; i < isos.Length; i++)
                {
                    try
                    {
                        isos[i] = ISO_CSVFile.FromFile(csvFiles.ElementAt(i));
                    }
                    catch (Exception) { }
                }
            }
            catch (Exception) { }

            return isos.Where(f => f != null).ToArray();
        }
        
        /// <summary>
        /// Each curve file has its own try, so a missing or bad curve file stops neither the other
        /// one nor the color files. On failure, the corresponding ColorTVI curves keep whatever
        /// value they had.
        /// </summary>
        public static void LoadCurvesAndFiles()
        {
            try
            {
                // load CSV TVI Curve that goes with ISO 2004, 2007 color files
                ColorTVI.ISOCurves_2004 = ISO_TVICurvesFile.FromFile(System.IO.Path.Combine(telraLor.ISOColors.ISOColorsFolderPath(), "ISO 2004 2007 TVI Curves.csv"), TintFormulaYear.Y2007).Curves;
            }
            catch (Exception) { }

            try
            {
                // load CSV TVI Curve that goes with 2013 color files
                ColorTVI.ISOCurves_2013 = ISO_TVICurvesFile.FromFile(System.IO.Path.Combine(telraLor.ISOColors.ISOColorsFolderPath(), "ISO 2013 TVI Curves.csv"), TintFormulaYear.Y2013).Curves;
            }
            catch (Exception) { }

            // Runs after both curve attempts, whether or not they succeeded, and fills the shared
            // instance.
            ISOColors.GlobalIsoColors.LoadFiles();
        }
    }
}
