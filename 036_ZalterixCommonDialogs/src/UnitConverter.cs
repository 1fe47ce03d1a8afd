using System.Globalization;

namespace Zalterix.CommonDialogs
{
    /// <summary>
    /// Converts lengths between millimetres and the user's units: inches where the user's region
    /// does not use the metric system, else millimetres.
    /// </summary>
    public static class UnitConverter
    {
        private const double MillimetresPerInch = 25.4;

        private static bool UserUnitsAreInches
        {
            // The region of the specific culture of the current one: the program may set a neutral
            // culture ("EN"), whose region Mono does not give.
            get { return !new RegionInfo(CultureInfo.CreateSpecificCulture(CultureInfo.CurrentCulture.Name).Name).IsMetric; }
        }

        /// <summary>The name of the user's units, as the program's unit labels write it.</summary>
        public static string UserUnits
        {
            get { return UserUnitsAreInches ? "inches" : "mm"; }
        }

        public static double mm_to_UserUnits(double mm)
        {
            return UserUnitsAreInches ? mm / MillimetresPerInch : mm;
        }

        public static double UserUnits_to_mm(double userUnits)
        {
            return UserUnitsAreInches ? userUnits * MillimetresPerInch : userUnits;
        }
    }
}
