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
            get { return !RegionInfo.CurrentRegion.IsMetric; }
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
