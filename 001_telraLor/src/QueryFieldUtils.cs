/*
 * Turns query-builder category names, field descriptors and operator types into localized display
 * text from the Strings resources, and turns localized operator text back into the enum. Category
 * lookups fall back to an empty string, and field lookups fall back to the name passed in. Both
 * operator conversions default to Contains, so when the resource strings differ from each other,
 * StringFromOperatorType and OperatorTypeFromString map each value back to itself. Plain field
 * text is localized by finding its key in the en-US resource set, then reading that key in the
 * current UI culture.
 */
using Zalterix.Object;

namespace telraLor
{
    public class QueryFieldUtils
    {
        public static string GetCategoryDisplayName(string category)
        {
            // Unknown or null categories match no case and yield an empty string, not the input.
            // "Color Bar" and "Color Bar Info" share one display string, as do "Reference" and
            // "Ref Data".
            var result = string.Empty;
            switch (category)
            {
                case "Job Info":
                    result = Strings.QueryStrings.Category_JobInfo;
                    break;
                case "Measurement Info":
                    result = Strings.QueryStrings.Category_MeasurementInfo;
                    break;
                case "Color Bar":
                    result = Strings.QueryStrings.Category_ColorBar;
                    break;
                case "Color Bar Info":
                    result = Strings.QueryStrings.Category_ColorBar;
                    break;
                case "Groups":
                    result = Strings.QueryStrings.Category_Group;
                    break;
                case "Reference":
                    result = Strings.QueryStrings.Category_Reference;
                    break;
                case "Ref Data":
                    result = Strings.QueryStrings.Category_Reference;
                    break;
                case "Tolerance":
                    result = Strings.QueryStrings.Category_Tolerances;
                    break;
                case "Measured":
                    result = Strings.QueryStrings.Category_Measured;
                    break;
                case "Custom Fields":
                    result = Strings.QueryStrings.Category_CustomFields;
                    break;
                case "ColorDrive Fields":
                    result = Strings.QueryStrings.Category_ColorDriveFields;
                    break;
            }

            return result;
        }

        public static string GetFieldDisplayName(string defaultString)
        {
            var culture = "en-US";
            // Under en-US the incoming English text is already the display text, so the resource
            // scan is skipped.
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == culture)
                return defaultString;

            // The en-US set is loaded so the English text can be matched back to its resource key;
            // every call scans it linearly. For example, if key K holds "Job Name" in en-US,
            // GetString(K) then returns K's text for the current UI culture.
            var resourceSet = Strings.QueryFieldStrings.ResourceManager.GetResourceSet(new System.Globalization.CultureInfo(culture), true, true);

            foreach (System.Collections.DictionaryEntry item in resourceSet)
            {
                var value = item.Value as string;
                // The first entry whose value matches wins. If several keys share the same English
                // text, the key used depends on the enumeration order of the resource set.
                if (value == defaultString)
                {
                    string key = item.Key.ToString();
                    var localized = Strings.QueryFieldStrings.ResourceManager.GetString(key);
                    // A missing or empty translation falls back to the English text rather than
                    // returning blank.
                    if (!string.IsNullOrEmpty(localized))
                        return localized;

                    return defaultString;
                }
            }

            return defaultString;
        }

        public static string GetFieldDisplayName(QueryFieldInfo field)
        {
            // Fields from the JobField table are returned by their FieldName with no resource
            // lookup.
            if (field.TableName == "JobField")
            {
                return field.FieldName;
            }
            else
            {
                var key = string.Empty;
                // "Job Name" gets a fixed key whatever its table. Other fields use
                // TableName_ColumnName, so table "Patch" with column "L" looks up "Patch_L". If
                // either part is null, the key stays empty and FieldName is returned.
                if (field.FieldName == "Job Name")
                    key = "JobPatchRef_JobName";
                else if (field.TableName != null && field.ColumnName != null)
                    key = field.TableName + "_" + field.ColumnName;

                if (string.IsNullOrEmpty(key))
                    return field.FieldName;

                var value = Strings.QueryFieldStrings.ResourceManager.GetString(key);
                if (string.IsNullOrEmpty(value))
                    value = field.FieldName;

                return value;
            }
        }

        public static string StringFromOperatorType(QueryOperatorType opType)
        {
            // Contains is the starting value, so enum members not listed in the switch produce the
            // Contains text.
            string theString = Strings.QueryStrings.Contains;

            switch (opType)
            {
                case QueryOperatorType.Between:
                    theString = Strings.QueryStrings.Range;
                    break;
                case QueryOperatorType.Contains:
                    theString = Strings.QueryStrings.Contains;
                    break;
                case QueryOperatorType.Equals:
                    theString = Strings.QueryStrings.QEquals;
                    break;
                case QueryOperatorType.GreaterThan:
                    theString = Strings.QueryStrings.GreaterThan;
                    break;
                case QueryOperatorType.LessThan:
                    theString = Strings.QueryStrings.LessThan;
                    break;
                case QueryOperatorType.NotContains:
                    theString = Strings.QueryStrings.DoesNotContain;
                    break;
                case QueryOperatorType.NotEquals:
                    theString = Strings.QueryStrings.DoesNotEqual;
                    break;
                case QueryOperatorType.StartsWith:
                    theString = Strings.QueryStrings.StartsWith;
                    break;
            }
            return theString;
        }

        public static QueryOperatorType OperatorTypeFromString(string str)
        {
            // Null or unrecognized text parses as Contains. The == comparison is exact and ordinal
            // against current-culture resources, so text produced under another UI culture will
            // not match.
            var theOp = QueryOperatorType.Contains;

            // If two resources ever share the same text, the earlier branch in this chain wins.
            if (str == Strings.QueryStrings.Range)
                theOp = QueryOperatorType.Between;
            else if (str == Strings.QueryStrings.Contains)
                theOp = QueryOperatorType.Contains;
            else if (str == Strings.QueryStrings.QEquals)
                theOp = QueryOperatorType.Equals;
            else if (str == Strings.QueryStrings.GreaterThan)
                theOp = QueryOperatorType.GreaterThan;
            else if (str == Strings.QueryStrings.LessThan)
                theOp = QueryOperatorType.LessThan;
            else if (str == Strings.QueryStrings.DoesNotContain)
                theOp = QueryOperatorType.NotContains;
            else if (str == Strings.QueryStrings.DoesNotEqual)
                theOp = QueryOperatorType.NotEquals;
            else if (str == Strings.QueryStrings.StartsWith)
                theOp = QueryOperatorType.StartsWith;

            return theOp;
        }
    }
}
