using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace SelmeRia
{
    public partial class RezFile
    {
        /// <summary>
        /// Reads what Save writes: the recipe ID and Quantity, each [ComponentN] ID and Part, and
        /// the measured ([MeasValue]) and recipe ([ActRecipe]) spectra. Keys and values are
        /// separated by tabs; numbers are read with the invariant culture, as Save writes them, or
        /// else with the current culture, as earlier versions wrote them. A spectrum of 36 values
        /// (380 to 730 nm) gives the 31 values from 400 to 700 nm.
        /// </summary>
        public static RezFile FromStreamReader(StreamReader streamReader)
        {
            RezFile rez = new RezFile();
            string section = string.Empty;
            string componentID = null;

            string line;
            while ((line = streamReader.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = line.Substring(1, line.Length - 2);
                    continue;
                }

                int eq = line.IndexOf('=');
                if (eq < 0)
                    continue;

                string key = line.Substring(0, eq).Trim();
                string[] values = line.Substring(eq + 1).Split(new[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
                string value = values.Length > 0 ? values[0].Trim() : string.Empty;

                if (section == "Recipe")
                {
                    if (key == "ID")
                        rez.ID = value;
                    else if (key == "Quantity" && value.Length > 0)
                        rez.Quantity = parseNumber(value);
                }
                else if (section.StartsWith("Component"))
                {
                    if (key == "ID")
                        componentID = value;
                    else if (key == "Part" && value.Length > 0)
                        rez.AddComponent(componentID, parseNumber(value));
                }
                else if (key == "Remission" && values.Length > 0)
                {
                    double[] ref36 = values.Select(v => parseNumber(v)).ToArray();
                    double[] ref31 = ref36.Length == 36 ? ref36.Skip(2).Take(31).ToArray() : ref36;
                    if (section == "MeasValue")
                        rez.MeasuredRef31 = ref31;
                    else if (section == "ActRecipe")
                        rez.RecipeRef31 = ref31;
                }
            }

            return rez;
        }

        private static double parseNumber(string value)
        {
            double number;
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : double.Parse(value);
        }
    }
}
