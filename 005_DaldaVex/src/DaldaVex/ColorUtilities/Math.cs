/*
 * Numeric helpers: a hypotenuse that scales by the larger side, radian/degree conversion, and
 * clamping of values or sequences.
 */
using System.Collections.Generic;
using System.Linq;

namespace DaldaVex.ColorUtilities;

internal static class Math
{
    #region Hypotenuse / Side

    public static double Hypotenuse(double a, double b)
    {
        // Dividing by the larger magnitude keeps the squared ratio at most 1; e.g. a=3, b=4 gives
        // m=0.75, 4*sqrt(1.5625)=5.
        if (System.Math.Abs(a) > System.Math.Abs(b))
        {
            double ratio = b / a;
            return System.Math.Abs(a) * System.Math.Sqrt(1.0 + ratio * ratio);
        }
        // Here |a| <= |b|, so b of zero means both are zero; returning avoids 0/0.
        if (b == 0.0)
        {
            return 0.0;
        }
        double m = a / b;
        return System.Math.Abs(b) * System.Math.Sqrt(1.0 + m * m);
    }

    #endregion

    #region Radian / Degree

    public static double RadianToDegree(double radian) =>  radian / (System.Math.PI/180.0);
    public static double DegreeToRadian(double degree) => degree * (System.Math.PI/180.0);
    #endregion

    #region Clamp

    public static double Clamp(this double value, double min, double max) =>
        value > max ? max :
        value < min ? min :
        value;
    public static IEnumerable<double> Clamp(
        this IEnumerable<double> values,
        double min,
        double max) => values.Select(value => Clamp(value,min, max));

    #endregion
}
