/*
 * Reduces a CMYK reading to one density value: K by default, or the strongest channel when it
 * clearly outweighs the weakest one.
 */
using Zalterix.Log;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Zalterix
{
    class Color
    {
        public static double CMYKToMainDensity(double C, double M, double Y, double K)
        {
            double density = K;
            double chromaticMin = C;
            double chromaticMax = C;

            chromaticMin = System.Math.Min(chromaticMin, M); chromaticMin = System.Math.Min(chromaticMin, Y); chromaticMin = System.Math.Min(chromaticMin, K);
            chromaticMax = System.Math.Max(chromaticMax, M); chromaticMax = System.Math.Max(chromaticMax, Y); chromaticMax = System.Math.Max(chromaticMax, K);

            // Min and max span all four channels, K included. For example, C=1.2, M=0.3, Y=0.2,
            // K=0.1 gives 1.2 > 1.66*0.1, so 1.2 is returned; with all four at 0.5 the ratio test
            // fails and K is kept.
            if (chromaticMin > 1.50)
            { density = K; }
            else if (chromaticMax < 0.04)
            { density = K; }
            else if (chromaticMax > (1.66 * chromaticMin))
            { density = chromaticMax; }

            return density;
        }                                            
    }
}
