/*
 * Writes a list of color and book pairs to a CSV file, with the columns picked by an options
 * dictionary that StandardFileFilter wraps. Save writes one header line and then one or more rows
 * per color. When tags are on and custom fields exist, a color gets one row per tag set index, up
 * to the larger of its own and its book's tag set counts. makeTagHeaders builds the tag column
 * names from the global database's custom fields. makeTagValues fills those columns for one index,
 * using findTagValue and falling back to the book's values. removeCommas quotes text so that it
 * stays a single field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Zalterix.Object;
using System.Globalization;
using Zalterix.ColorLibrary;

namespace telraLor
{
    class StandardColorCsvFile
    {
        /// <summary>
        /// The pairs to export, written in list order; pairs whose color is null give no row.
        /// </summary>
        List<Tuple<ColorObject, ColorBook>> m_colorBookPairs = null;

        /// <summary>
        /// These four fixed columns come before the custom field names in the tag header, and
        /// makeTagValues skips this many names to reach the field names.
        /// </summary>
        readonly string[] StandardTagSetHeaders = new string[] {
                        "Tag Set Created", 
                        "Tag Set Created By", 
                        "Tag Set Modified",
                        "Tag Set Modified By"
                    };

        CultureInfo m_usCultInfo = null;

        public StandardColorCsvFile(List<Tuple<ColorObject, ColorBook>> colorBookPairs)
        {
            m_colorBookPairs = colorBookPairs;
            // The culture is set to have no group separator and a "." decimal point, so a
            // reflectance of 0.5 is written as "0.5000" and no number carries a comma that would
            // split a field.
            m_usCultInfo = CultureInfo.CreateSpecificCulture("en-US");
            m_usCultInfo.NumberFormat.NumberGroupSeparator = "";
            m_usCultInfo.NumberFormat.NumberDecimalSeparator = ".";
        }

        /// <summary>
        /// Wraps the text in double quotes when it holds a comma, LF or CR, so "Red, dark" becomes
        /// "\"Red, dark\""; any other text is returned unchanged.
        /// </summary>
        private string removeCommas(string inStr)
        {
            if (inStr.Contains(',') || inStr.Contains('\n') || inStr.Contains('\r'))
            {
                return string.Format("\"{0:S}\"", inStr);
            }
            else
                return inStr;
        }

        public void Save(string filePath, Dictionary<string, bool> options)
        {
            StandardFileFilter filter = new StandardFileFilter(options);

            StreamWriter writer = new StreamWriter(filePath);

            // The tag header is built once and reused for every row, so each row's tag columns
            // match it; it is empty when the database returns no custom fields, and then no tag
            // columns are written.
            string tagHeaders = makeTagHeaders(m_colorBookPairs);
            bool has_tag_headers = !string.IsNullOrWhiteSpace(tagHeaders);
            string csvLine = "";

            if (has_tag_headers && filter.isFilterOptionEnabled("Tags"))
                csvLine = "Tag Set,ColorName";
            else
                csvLine = "Color Name";
            // The header columns are appended in the same order that the row loop appends values,
            // so both blocks must change together.
            if (filter.isFilterOptionEnabled("SpectralData"))
            {
                // Gives 31 bands from 400 nm to 700 nm in 10 nm steps: i = 0 gives 400nm and i =
                // 30 gives 700nm.
                for (int i = 0; i < 31; i++)
                    csvLine = csvLine + "," + (400 + i * 10).ToString() + "nm";
            }
            if(filter.isFilterOptionEnabled("CIELabData"))
            {
                csvLine = csvLine + ",L";
                csvLine = csvLine + ",a";
                csvLine = csvLine + ",b";
            }
            if (filter.isFilterOptionEnabled("IllumObs"))
                csvLine = csvLine + ",Illum/Obs";
            if (filter.isFilterOptionEnabled("MC"))
                csvLine = csvLine + ",MC";
            if (filter.isFilterOptionEnabled("DateCreated"))
                csvLine = csvLine + ",Date Created";
            if(filter.isFilterOptionEnabled("User"))
                csvLine = csvLine + ",User";
            if (has_tag_headers && filter.isFilterOptionEnabled("Tags"))
                csvLine = csvLine + "," + tagHeaders;
            if (filter.isFilterOptionEnabled("Notes"))
                csvLine = csvLine + ",Notes";
            writer.WriteLine(csvLine);

            foreach (var colorBookPair in m_colorBookPairs)
            {
                var colorObj = colorBookPair.Item1;
                var bookObj = colorBookPair.Item2;

                if (colorObj == null)
                    continue;

                // With tags on, a color with 2 tag sets in a book with 3 gives 3 rows; with tags
                // off there is always one row.
                int numTagSets = 1;
                if (has_tag_headers && filter.isFilterOptionEnabled("Tags"))
                {
                    numTagSets = colorObj.ColorFieldSetArray != null ? colorObj.ColorFieldSetArray.Length : 0;

                    if (bookObj.ColorFieldSetArray != null &&
                        (bookObj.ColorFieldSetArray.Length > numTagSets))
                    {
                        numTagSets = bookObj.ColorFieldSetArray.Length;
                    }
                }

                // A color with no tag sets in itself or its book still gets one row.
                if (numTagSets == 0)
                    numTagSets = 1;

                for (int tagSetIndex = 0; tagSetIndex < numTagSets; tagSetIndex++)
                {
                    if (has_tag_headers && filter.isFilterOptionEnabled("Tags"))
                        csvLine = (tagSetIndex + 1).ToString() + ',' + removeCommas(colorObj.Name);
                    else
                        csvLine = removeCommas(colorObj.Name);
                    if(filter.isFilterOptionEnabled("SpectralData"))
                    {
                        // When there is no reflectance array, 31 empty fields are written so the
                        // later columns stay aligned.
                        double[] refl = colorObj.GetRef31();
                        for (int i = 0; i < 31; i++)
                        {
                            if (refl != null)
                                csvLine = csvLine + "," + Math.Round(refl[i], 4).ToString("F4", m_usCultInfo);
                            else
                                csvLine = csvLine + ",";
                        }
                    }
                    if (filter.isFilterOptionEnabled("CIELabData"))
                    {
                        double[] labVal = colorObj.GetLab(null, null);
                        for (int i = 0; i < 3; i++)
                        {
                            if (labVal != null)
                                csvLine = csvLine + "," + Math.Round(labVal[i], 2).ToString("F2", m_usCultInfo);
                            else
                                csvLine = csvLine + ",";
                        }
                    }
                    if (filter.isFilterOptionEnabled("IllumObs"))
                        csvLine = csvLine + "," + colorObj.GetIlluminantType().ToString() + "/" + colorObj.GetObserverType().ToString();
                    if (filter.isFilterOptionEnabled("MC"))
                        csvLine = csvLine + "," + colorObj.GetMeasurementConditionType().ToString();
                    // OrigDate is used when it is set, otherwise CreateDate, each written with its
                    // default ToString under the current culture.
                    if (filter.isFilterOptionEnabled("DateCreated"))
                        if (colorObj.OrigDate.HasValue)
                            csvLine = csvLine + "," + colorObj.OrigDate.ToString();
                        else
                            csvLine = csvLine + "," + colorObj.CreateDate.ToString();

                    if (filter.isFilterOptionEnabled("User"))
                    {
                        if (colorObj.UserName != null)
                            csvLine = csvLine + "," + removeCommas(colorObj.UserName);
                        else
                            csvLine = csvLine + ",";
                    }

                    if (has_tag_headers && filter.isFilterOptionEnabled("Tags"))
                    {
                        csvLine = csvLine + "," + makeTagValues(tagHeaders, colorObj, tagSetIndex, bookObj);
                    }

                    if (filter.isFilterOptionEnabled("Notes"))
                    {
                        if (colorObj.Notes != null)
                            csvLine = csvLine + "," + removeCommas(colorObj.Notes);
                        else
                            csvLine = csvLine + ",";
                    }
                    writer.WriteLine(csvLine);
                }
            }

            writer.Close();
        }

        /// <summary>
        /// The result is the four standard tag set columns followed by each custom field name,
        /// quoted where needed and joined by commas.
        /// </summary>
        private string makeTagHeaders(List<Tuple<ColorObject, ColorBook>> colorObjs)
        {
            var fieldTypes = ChromaDatabase.GlobalChromaDatabase.GetCustomColorFields(false);

            if (fieldTypes == null)
            {
                return string.Empty;
            }

            var standardHeaders = fieldTypes.Select(field => removeCommas(field.Name)).ToArray();

            return string.Join(",", StandardTagSetHeaders.Concat(standardHeaders));
        }

        private string makeTagValues(string tagHeadersCsv, ColorObject colorObj, int tagSetIndex, ColorBook bookObj)
        {
            // Gives empty tag columns when neither the color nor its book has a tag set at this
            // index, so that row stays aligned with the header.
            if ((bookObj.ColorFieldSetArray == null || bookObj.ColorFieldSetArray.Length <= tagSetIndex)
                && (colorObj.ColorFieldSetArray == null || colorObj.ColorFieldSetArray.Length <= tagSetIndex))
                return new string(',', tagHeadersCsv.Split(',').Length - 1);

            // The tag set comes from the color when it has one at this index; otherwise it comes
            // from the book, whose set must then exist because of the check above.
            ColorFieldSet tagSet = new ColorFieldSet();
            bool isBookSet = false;
            if ((colorObj.ColorFieldSetArray == null) || (colorObj.ColorFieldSetArray.Length <= tagSetIndex))
            {
                tagSet = bookObj.ColorFieldSetArray[tagSetIndex];
                isBookSet = true;
            }
            else
            {
                tagSet = colorObj.ColorFieldSetArray[tagSetIndex];
            }

            // Drops the four standard column names, leaving the custom field names in header
            // order, which are matched against quoted field names in findTagValue.
            var tagNames = tagHeadersCsv.Split(',').Skip(StandardTagSetHeaders.Length).ToArray();

            // string.Format writes a null date or user as an empty field; the dates are turned
            // into local time first. The string ends with a comma so the field values can follow.
            string csvLine = string.Format("{0},{1},{2},{3},",
                tagSet.CreatedAt.HasValue ? tagSet.CreatedAt.Value.ToLocalTime() : (DateTime?)null,
                tagSet.CreatedBy,
                tagSet.LastModifiedAt.HasValue ? tagSet.LastModifiedAt.Value.ToLocalTime() : (DateTime?)null,
                tagSet.LastModifiedBy
            );

            // For the color's own tag set, each field that comes back empty is looked up again in
            // the book's set at the same index, so the book supplies defaults.
            if (!isBookSet)
            {
                foreach (var tag in tagNames)
                {
                    string tagValue = findTagValue(tagSet, tag);
                    if ((tagValue == string.Empty) && (bookObj.ColorFieldSetArray != null)
                        && (bookObj.ColorFieldSetArray.Length > tagSetIndex)
                        && (bookObj.ColorFieldSetArray[tagSetIndex] != null))
                    {
                        tagValue = findTagValue(bookObj.ColorFieldSetArray[tagSetIndex], tag);
                    }
                    csvLine = csvLine + tagValue + ",";
                }
            }
            else
            {
                foreach (var tag in tagNames)
                {
                    string tagValue = findTagValue(tagSet, tag);
                    csvLine = csvLine + tagValue + ",";
                }
            }

            // Removes the trailing comma; with two custom fields the result looks like
            // "created,by,modified,by,v1,v2".
            return csvLine.Substring(0, csvLine.Length - 1);
        }

        /// <summary>
        /// Returns the first value of the first field whose quoted name equals tagName. It returns
        /// an empty string when there are no fields or no match, and makeTagValues takes that empty
        /// string as the signal to use the book's value.
        /// </summary>
        private string findTagValue(ColorFieldSet tagSet, string tagName)
        {
            string outStr = string.Empty;

            if (tagSet.ColorFields == null)
                return string.Empty;

            foreach (ColorField field in tagSet.ColorFields)
            {
                if (removeCommas(field.Name) == tagName)
                {
                    outStr = removeCommas(field.Values[0]);
                    break;
                }
            }
            return outStr;
        }
    }

    /// <summary>
    /// Answers whether a named export column is turned on, based on a dictionary of option names
    /// and flags.
    /// </summary>
    class StandardFileFilter
    {
        public const string KEY_NAME = "ColorName";
        public const string KEY_SPECTRAL_DATA = "SpectralData";
        public const string KEY_CIE_LAB_DATA = "CIELabData";
        public const string KEY_ILLUM_OBS = "IllumObs";
        public const string KEY_MEASUREMENT_CONDITION = "MC";
        public const string KEY_DATE_CREATED = "DateCreated";
        public const string KEY_USER = "User";
        public const string KEY_TAGS = "Tags";
        public const string KEY_NOTES = "Notes";
        private Dictionary<string, bool> m_FilterOptions = new Dictionary<string, bool>();

        public StandardFileFilter(Dictionary<string, bool> _optionsRef)
        {
            // Keeps the caller's dictionary itself, so later changes to it show through in
            // isFilterOptionEnabled.
            m_FilterOptions = _optionsRef;
        }
        /// <summary>
        /// True only when the key is present and mapped to true; a missing key, a false value or an
        /// empty dictionary all give false.
        /// </summary>
        public bool isFilterOptionEnabled(string optionKey)
        {
            if (m_FilterOptions.Count == 0)
                return false;
            return m_FilterOptions.Contains(new KeyValuePair<string, bool>(optionKey, true));
        }
    }
}
