/*
 * Writes a paint recipe as a sectioned, tab-separated text file and reads one back from a string,
 * stream or file. Callers set ID, Quantity and the two reflectance arrays, add components in
 * order, then call Save. Save writes a fixed [Recipe] header, then one numbered [ComponentN]
 * section per added component, then the measured and the computed spectra under [MeasValue] and
 * [ActRecipe]. All numbers are rounded to five decimals and printed with the invariant culture.
 * The three From methods only build a StreamReader and pass it to FromStreamReader, which does the
 * parsing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace SelmeRia
{
    /// <summary>
    /// 
    /// Реализует чтение и запись .rez файлов
    /// 
    /// </summary>
    public partial class RezFile
    {
        /// <summary>
        /// Components in the order they were added; Save numbers the sections from this order, and
        /// nothing removes or deduplicates entries.
        /// </summary>
        private List<RezFileComponent> m_componentList;


        public RezFile()
        {

            m_componentList = new List<RezFileComponent>();
        }

        /// <summary>
        /// 
        /// Атрибут ID. Имя рецепта
        /// 
        /// </summary>
        public string ID
        {
            get;
            set;
        }

        /// <summary>
        /// 
        /// Атрибут Quantity.  Количество краска, необходимое для достижения окраски
        /// 
        /// </summary>
        public double Quantity
        {
            get;
            set;
        }

        /// <summary>
        /// 
        /// Измеренное отражение для смеси краски
        /// 
        /// </summary>
        public double[] MeasuredRef31
        {
            get;
            set;
        }

        /// <summary>
        /// 
        /// Вычисленная спектр для смеси краски
        /// 
        /// </summary>
        public double[] RecipeRef31
        {
            get;
            set;
        }

        /// <summary>
        /// 
        /// Добавить компоненту в смесь
        /// 
        /// </summary>
        /// <param name="ID">
        /// 
        /// ID компоненты
        /// 
        /// </param>
        /// <param name="part">
        /// 
        /// Часть 
        /// 
        /// </param>
        public void AddComponent(string ID, double part)
        {
            // Neither argument is checked: a null or repeated ID is stored as given and written
            // out unchanged.
            m_componentList.Add(new RezFileComponent(ID, part));
        }
        /// <summary>
        /// 
        /// Создать строку с таблицей отражений
        /// 
        /// </summary>
        /// <param name="ref31"></param>
        /// <returns></returns>
        private string makeRef36String(double[] ref31)
        {
            char sep = '\t';
            // The separator between values is two tab characters, built by appending sep twice;
            // every value except the final one is followed by it.
            string str_sep = "" + sep;
            str_sep += sep;

            // Values are rounded to five decimals and formatted with F5 under the invariant culture,
            // so the decimal separator does not depend on the thread culture.
            string firstValue = Math.Round(ref31[0], 5).ToString("F5", CultureInfo.InvariantCulture);
            // An empty array throws IndexOutOfRangeException on ref31[0]; the caller passes only
            // non-null arrays.
            string lastValue = Math.Round(ref31[ref31.Length - 1], 5).ToString("F5", CultureInfo.InvariantCulture);

            // The row is padded with the first value twice in front and the last value three times
            // at the end, so n inputs give n + 5 values; 31 inputs give 2 + 31 + 3 = 36.
            StringBuilder sb = new StringBuilder();
            sb.Append(firstValue);
            sb.Append(str_sep);
            sb.Append(firstValue);
            sb.Append(str_sep);

            for (int i = 0; i < ref31.Length; ++i)
            {
                sb.Append(Math.Round(ref31[i], 5).ToString("F5", CultureInfo.InvariantCulture));
                sb.Append(str_sep);
            }
            sb.Append(lastValue);
            sb.Append(str_sep);
            sb.Append(lastValue);
            sb.Append(str_sep);
            sb.Append(lastValue);

            return sb.ToString();
        }

        /// <summary>
        /// 
        /// Сохранить в файл
        /// 
        /// </summary>
        /// <param name="filePath"></param>
        public void Save(string filePath)
        {
            char sep = '\t';

            // Passing false overwrites an existing file instead of appending; StreamWriter uses
            // its default UTF-8 encoding.
            using (StreamWriter writer = new StreamWriter(filePath, false))
            {

                writer.WriteLine("[Recipe]");
                writer.WriteLine("ProtocolVersion=" + sep + "1");
                writer.WriteLine("Type=" + sep + "Basic");
                // A null ID concatenates as an empty string, giving "ID=" followed by a lone tab.
                writer.WriteLine("ID=" + sep + this.ID);
                writer.WriteLine("Info=" + sep + "Version 10");

                // Date and time come from the local clock at the moment of saving, not from any
                // property, so saving the same recipe twice gives different Date lines.
                string dateString = DateTime.Now.ToString("dd-MM-yyyy");
                string timeString = DateTime.Now.ToString("HH:mm:ss");

                writer.WriteLine("Date=" + sep + dateString + sep + timeString);
                writer.WriteLine("UseLeftovers=" + sep + "NO");
                writer.WriteLine("Quantity=" + sep + Math.Round(this.Quantity, 5).ToString("F5", CultureInfo.InvariantCulture));

                // These keys and the [Assortment] fields are always written with empty values.
                writer.WriteLine("AddInkQualityFactor=");
                writer.WriteLine("IFT=");
                writer.WriteLine("WeightPerArea=");
                writer.WriteLine("");
                writer.WriteLine("[Assortment]");
                writer.WriteLine("ID=");
                writer.WriteLine("Info=");
                writer.WriteLine("");

                for (int i = 0; i < m_componentList.Count; ++i)
                {
                    // Sections are numbered from 1, so the first added component becomes
                    // [Component1].
                    writer.WriteLine(String.Format("[Component{0:D}]", i + 1));
                    writer.WriteLine("ID=" + sep + m_componentList[i].ID);
                    writer.WriteLine("Info=");
                    writer.WriteLine("Part=" + sep + Math.Round(m_componentList[i].Part, 5).ToString("F5", CultureInfo.InvariantCulture));
                    writer.WriteLine("");
                }

                writer.WriteLine("[MeasValue]");
                writer.WriteLine("M_Cond=" + sep + "NoAbs");

                // A null spectrum still writes the Remission key, with nothing after the equals
                // sign and no tab.
                if (this.MeasuredRef31 != null)
                {
                    writer.WriteLine("Remission=" + sep + makeRef36String(this.MeasuredRef31));
                }
                else
                {
                    writer.WriteLine("Remission=");
                }

                writer.WriteLine("");

                writer.WriteLine("[ActRecipe]");
                writer.WriteLine("M_Cond=" + sep + "NoAbs");

                if (this.RecipeRef31 != null)
                {
                    writer.WriteLine("Remission=" + sep + makeRef36String(this.RecipeRef31));
                }
                else
                {
                    writer.WriteLine("Remission=");
                }
            }
        }

        /// <summary>
        /// 
        /// Прочитать из строки
        /// 
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static RezFile FromString(string str)
        {
            // The string is encoded to UTF-8 bytes and read back through a StreamReader, whose
            // default UTF-8 decoding gives back the same text; reader and stream are disposed
            // after FromStreamReader returns or throws.
            using (var stream = new MemoryStream(UTF8Encoding.UTF8.GetBytes(str)))
            {
                using (var streamReader = new System.IO.StreamReader(stream))
                {
                    return FromStreamReader(streamReader);
                }
            }
        }

        /// <summary>
        /// 
        /// Прочитать из потока
        /// 
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static RezFile FromStream(Stream stream)
        {
            // Disposing the StreamReader also closes the caller's stream, so that stream cannot be
            // used after this returns.
            using (var streamReader = new StreamReader(stream))
            {
                return FromStreamReader(streamReader);
            }
        }

        /// <summary>
        /// 
        /// Прочитать из файла
        /// 
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static RezFile FromFile(string filePath)
        {
            // File.OpenText reads the file as UTF-8 text; the file is closed once FromStreamReader
            // returns or throws.
            using (var streamReader = File.OpenText(filePath))
            {
                return FromStreamReader(streamReader);
            }
        }
    }
}
