/*
 * Lazily builds one shared en-US culture that formats numbers with no digit grouping and a period
 * as the decimal point.
 */
namespace PelvaNix
{
    public class Culture
    {
        private static System.Globalization.CultureInfo s_usCultInfo;
        public static System.Globalization.CultureInfo USCultInfo
        {
            get
            {
                if (s_usCultInfo == null)
                {
                    s_usCultInfo = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
                    // With an empty group separator, 1234.5 prints as "1234.5" and not "1,234.5".
                    s_usCultInfo.NumberFormat.NumberGroupSeparator = "";
                    s_usCultInfo.NumberFormat.NumberDecimalSeparator = ".";
                }
                return (s_usCultInfo);
            }
        }
    }

}
