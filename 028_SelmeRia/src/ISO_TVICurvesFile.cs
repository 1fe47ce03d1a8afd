/*
 * Reads a CSV table of tone value curves into ColorTVI objects. The header row names one curve per
 * column after the first. Each later row gives a tone value in its first cell followed by one
 * value per curve. Each curve's CurveType is the tintFormulaYear value plus the curve's column
 * position.
 */
using System;
using System.IO;
using System.Text;
using Zalterix.Object;
using Zalterix.ColorLibrary;
using System.Collections.Generic;
using Zalterix.ZalterixDevices;
using System.Globalization;
namespace SelmeRia
{
    public class ISO_TVICurvesFile
    {
        public ColorTVI[] Curves { get; private set; }

        private ISO_TVICurvesFile()
        {

        }

        public static ISO_TVICurvesFile FromString(string str, TintFormulaYear tintFormulaYear)
        {
            using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(str)))
            {
                using (var streamReader = new StreamReader(stream))
                {
                    return FromStreamReader(streamReader, tintFormulaYear);
                }
            }
        }

        public static ISO_TVICurvesFile FromStream(Stream stream, TintFormulaYear tintFormulaYear)
        {
            using (var streamReader = new StreamReader(stream))
            {
                return FromStreamReader(streamReader, tintFormulaYear);
            }
        }
        public static ISO_TVICurvesFile FromStreamReader(StreamReader streamReader, TintFormulaYear tintFormulaYear)
        {
            ISO_TVICurvesFile file = new ISO_TVICurvesFile();

            // Empty input returns an object whose Curves is null.
            string str = streamReader.ReadLine();
            if(str == null)
            {
                return file;
            }

            string[] vals = str.Split(',');
            string[] names = new string[vals.Length-1];
            for(int i=0; i<names.Length; i++)
            {
                names[i] = vals[i+1];
            }

            List<string> lines = new List<string>();
            while(true)
            {
                str = streamReader.ReadLine();
                if(str == null) break;

                lines.Add(str);
            }

            // The first cell of every data row forms the x-axis shared by all curves; unparsable
            // cells become 0.
            double[] powerValues = new double[lines.Count];
            for(int j=0; j<powerValues.Length; j++)
            {
                double.TryParse(lines[j].Split(',')[0], NumberStyles.Any, CultureInfo.InvariantCulture, out powerValues[j]);
            }

            file.Curves = new ColorTVI[names.Length];
            for(int i=0; i<file.Curves.Length; i++)
            {
                double[] tviValues = new double[lines.Count];

                for(int j=0; j<tviValues.Length; j++)
                {
                    // A data row with fewer cells than the header throws IndexOutOfRangeException.
                    double.TryParse(lines[j].Split(',')[i+1], NumberStyles.Any, CultureInfo.InvariantCulture, out tviValues[j]);
                }

                // Curve i gets enum value year + i. With three curves and a year whose underlying
                // value is n, the values n, n+1 and n+2 must all be defined in TintFormulaType, or
                // the whole load fails.
                if(!Enum.IsDefined(typeof(TintFormulaType), (int)tintFormulaYear + i))
                {
                    throw new Exception("Invalid tint formula type");
                }
                file.Curves[i] = new ColorTVI(names[i], powerValues, tviValues);
                file.Curves[i].CurveType = (TintFormulaType)((int)tintFormulaYear + i);
            }

            return file;
        }

        public static ISO_TVICurvesFile FromFile(string filePath, TintFormulaYear tintFormulaYear)
        {
            using (var streamReader = File.OpenText(filePath))
            {
                return FromStreamReader(streamReader, tintFormulaYear);
            }
        }
    }
}
