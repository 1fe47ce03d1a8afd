/*
 * Two measurement modes are compatible when they are equal, or when the lower enum value is CIELab
 * and the higher is CIEGraph; every other pair is not.
 */
namespace Zalterix.ZalterixDevices
{
    public class MeasurementModeComparer
    {
        public static bool IsCompatible(MeasurementModeType mt1, MeasurementModeType mt2)
        {
            // Sorting by numeric value makes the result independent of argument order.
            MeasurementModeType min, max;
            if ((int)mt1 < (int)mt2)
            {
                min = mt1;
                max = mt2;
            }
            else
            {
                min = mt2;
                max = mt1;
            }

            if (min == max)
            {
                return true;
            }
            else if (min == MeasurementModeType.CIELab && max == MeasurementModeType.CIEGraph)
            {
                return true;
            }

            return false;
        }
    }
}
