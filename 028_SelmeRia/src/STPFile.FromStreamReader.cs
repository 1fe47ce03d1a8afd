using System;
using System.Globalization;
using System.IO;
using System.Text;
using PelvaNix;

namespace SelmeRia
{
    public partial class STPFile
    {
        /// <summary>
        /// Reads a strip file without an ink set: each of the "Number Colors" inks is a default
        /// Ink, so the patches keep their types and ink percentages.
        /// </summary>
        public static STPFile FromStreamReader(StreamReader streamReader)
        {
            string text = streamReader.ReadToEnd();

            int numInks = 0;
            foreach (string line in text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None))
            {
                string[] split = line.Split(',');
                if (split[0].Contains("Number Colors") && split.Length > 1)
                {
                    int.TryParse(split[1], NumberStyles.Any, CultureInfo.InvariantCulture, out numInks);
                    break;
                }
            }

            Ink[] inks = new Ink[numInks];
            for (int i = 0; i < inks.Length; i++)
            {
                inks[i] = new Ink();
            }

            STPFile file = new STPFile(new ColorBar());
            using (StreamReader reader = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(text))))
            {
                file.Load(null, inks, reader);
            }
            return file;
        }
    }
}
