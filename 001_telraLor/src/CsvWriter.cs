/*
 * Exports colour measurement data as comma-separated text. SaveMeasurementSetsToFile writes one
 * header row, then one row per non-null drawdown of each standard in each job set. Each row pairs
 * the standard's reference spectrum and Lab with the measured spectrum, Lab and colour difference.
 * The method returns true or false, and on failure it stores the exception message in the shared
 * static LastError, which a later successful save does not reset. WriteToString and WriteToStream
 * serialise any DataTable, sending every cell through WriteItem so quoting follows one rule.
 */
using System;
using System.Data;
using System.IO;
using Zalterix.Object;
using Zalterix.ColorLibrary;

namespace telraLor
{
    public class CsvWriter
    {
        public static bool SaveMeasurementSetsToFile(Job job, string filePath)
        {
            bool ret = false;
            // The en-US culture makes numbers print with a dot as the decimal separator, so no
            // decimal comma can split a value across two columns.
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
            try
            {
                using (StreamWriter sw = new StreamWriter(filePath))
                {
                    string line;

                    line = "SetNumber,StandardName,MeasNumber,MeasDate";
                    // Steps of 10 from 400 to 700 give (700-400)/10+1 = 31 columns, which matches
                    // the 31 reference values written for each row.
                    for (int i = 400; i <= 700; i += 10)
                        line += ",Ref_" + i;
                    line += ",Ref_L,Ref_a,Ref_b,Illuminant,Observer,DeltaEFormula,CMC_L,CMC_C";
                    for (int i = 400; i <= 700; i += 10)
                        line += ",Meas_" + i;
                    line += ",Meas_L,Meas_a,Meas_b,DeltaE,Production";

                    sw.WriteLine(line);

                    // Standards are matched to set.StandardSet by index, so position j in both
                    // arrays must refer to the same standard.
                    var CCTypes = job.StandardsNoSubstrate;
                    var deltaFormat = job.GetSpotDeltaEFormula();
                    var cmcRatio = job.CMCRatio;


                    // The set number written is i+1, so a skipped null set leaves a gap in the
                    // numbering.
                    for (int i = 0; i < job.Sets.Length; ++i)
                    {
                        var set = job.Sets[i];
                        if (set == null)
                            continue;

                        for (int j = 0; j < set.StandardSet.Length; ++j)
                        {
                            // If a set has more standards than the job's standard list, the extra
                            // ones are not exported.
                            if (j >= CCTypes.Length)
                                break;

                            var origin = CCTypes[j];
                            if (origin == null)
                                continue;

                            IlluminantType curIlluminant = origin.GetIlluminantType();
                            ObserverType curObserver = origin.GetObserverType();

                            double[] originRef = origin.GetRef31();
                            // When the standard itself has no Lab, the set's own standard Lab is
                            // used further down to compute the colour difference.
                            double[] originLab = origin.GetLab(null, null);

                            ColorObject item = set.StandardSet[j];
                            for (int k = 0; k < item.DrawDownValues.Length; ++k)
                            {
                                ColorDrawDown drw = item.DrawDownValues[k];
                                if (drw == null)
                                    continue;

                                double[] itemRef = drw.Ref31.Values;
                                // The measured Lab uses the standard's illuminant and observer, so
                                // both sides of the colour difference share the same viewing
                                // conditions.
                                double[] itemLab = ColorLib.Ref31ToLab(itemRef, curIlluminant, curObserver);
                                // A value of -1 is written when neither the standard nor the set's
                                // standard supplies a Lab.
                                double deltaE = -1;

                                if (originLab == null)
                                {
                                    double[] stdLab = set.StandardSet[j].GetLab(null, null);
                                    if(stdLab != null)
                                        deltaE = Math.Round(ColorLib.DeltaE(stdLab, itemLab, deltaFormat, cmcRatio), 2);
                                }
                                else
                                    deltaE = Math.Round(ColorLib.DeltaE(originLab, itemLab, deltaFormat, cmcRatio), 2);

                                // Rounding happens after the colour difference is computed, so
                                // deltaE uses the unrounded measured Lab.
                                itemLab[0] = Math.Round(itemLab[0], 2);
                                itemLab[1] = Math.Round(itemLab[1], 2);
                                itemLab[2] = Math.Round(itemLab[2], 2);

                                line = (i + 1).ToString();

                                // The name is quoted only when it contains a quote, comma or line
                                // break, and inner quotes are doubled. A null name produces an
                                // empty field.
                                line += "," + (origin.Name != null && origin.Name.IndexOfAny("\",\n\r".ToCharArray()) > -1 ? "\"" + origin.Name.Replace("\"", "\"\"") + "\"" : origin.Name);
                                line += "," + (k + 1).ToString();
                                line += "," + drw.ClientLastModified.ToString();

                                // If the standard has no reference spectrum, 31 empty fields are
                                // still written so that later columns stay aligned with the
                                // header.
                                for (int n = 0; n < 31; n++)
                                {
                                    line += ",";
                                    if (originRef != null)
                                        line += originRef[n].ToString(culture);
                                }
                                line += ",";
                                if (originLab != null)
                                    line += Math.Round(originLab[0], 2).ToString(culture);
                                line += ",";
                                if (originLab != null)
                                    line += Math.Round(originLab[1], 2).ToString(culture);
                                line += ",";
                                if (originLab != null)
                                    line += Math.Round(originLab[2], 2).ToString(culture);

                                line += "," + curIlluminant.ToString();
                                line += "," + curObserver.ToString();
                                line += "," + deltaFormat.ToString();

                                // The two CMC ratio values are filled only for the CMC formula.
                                // Otherwise ",," keeps the CMC_L and CMC_C columns empty.
                                if (deltaFormat == DeltaEFormulaType.CMC)
                                {
                                    line += "," + cmcRatio[0].ToString(culture);
                                    line += "," + cmcRatio[1].ToString(culture);
                                }
                                else
                                    line += ",,";

                                // One field is written per measured value. The header reserves 31
                                // Meas_ columns for them.
                                for (int n = 0; n < itemRef.Length; ++n)
                                {
                                    line += "," + itemRef[n].ToString(culture);
                                }

                                line += "," + itemLab[0].ToString(culture);
                                line += "," + itemLab[1].ToString(culture);
                                line += "," + itemLab[2].ToString(culture);

                                line += "," + deltaE.ToString(culture);
                                line += "," + (set.IsProduction ? "TRUE" : "FALSE");

                                sw.WriteLine(line);
                            }
                        }
                    }
                }
                // This is reached only after the using block has disposed the writer without an
                // exception.
                ret = true;
            }
            catch (Exception e)
            {
                // Rows written before the exception remain in the file, and the method returns
                // false.
                LastError = e.Message;
            }
            return ret;
        }
        public static String WriteToString(DataTable table, bool header, bool quoteall)
        {
            // Builds the whole CSV in memory and returns it as one string.
            StringWriter writer = new StringWriter();
            WriteToStream(writer, table, header, quoteall);
            return writer.ToString();
        }

        /// <summary>
        /// The header uses each column's Caption. Fields are separated by commas and each record
        /// ends in CRLF. A table with no columns writes nothing.
        /// </summary>
        public static void WriteToStream(TextWriter stream, DataTable table, bool header, bool quoteall)
        {
            if (header)
            {
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    WriteItem(stream, table.Columns[c].Caption, quoteall);
                    if (c < table.Columns.Count - 1)
                        stream.Write(',');
                    else
                        stream.Write("\r\n");
                }
            }

            foreach (DataRow row in table.Rows)
            {
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    WriteItem(stream, row[c], quoteall);
                    if (c < table.Columns.Count - 1)
                        stream.Write(',');
                    else
                        stream.Write("\r\n");
                }

            }
        }

        /// <summary>
        /// A null item writes an empty field. Otherwise, for example, He said "hi" becomes "He said
        /// ""hi""", and with quoteall even plain text is wrapped in quotes.
        /// </summary>
        private static void WriteItem(TextWriter stream, object item, bool quoteall)
        {
            if (item == null)
                return;
            string s = item.ToString();
            if (quoteall || s.IndexOfAny("\",\n\r".ToCharArray()) > -1)
                stream.Write("\"" + s.Replace("\"", "\"\"") + "\"");
            else
                stream.Write(s);
        }

        public static string LastError = string.Empty;
    }
}
