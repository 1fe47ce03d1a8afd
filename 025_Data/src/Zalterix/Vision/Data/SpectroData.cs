/*
 * Holds spectro connection constants and sample rate, and computes the smallest patch the spectro
 * can measure at a given press speed.
 */
using System;
using Zalterix.ES5000;
using Zalterix.BarCode;

namespace Zalterix.Vision.Data
{
    public class SpectroData
    {
        public const int PORT = 6666;
        public const string IP_ADDR_1 = "192.168.200.230";
        public const string IP_ADDR_2 = "192.168.200.231";
        public const int SAMPLES_PER_SECOND = 2962;

        public static double MinPatchWidth_mm { get{ return 3.75; } }

        /// <summary>
        /// Height is 1.5 mm plus 0.785 plus the distance travelled in two sample periods, rounded
        /// to 0.01 mm. At 2000 mm/s the delay is about 1.35 mm, giving 3.64 mm. Width is always
        /// MinPatchWidth_mm.
        /// </summary>
        public static void CalcMinPatchSize(double pressSpeed_mmPerSec, out double width_mm, out double height_mm)
        {
            double samplesPerSec = Zalterix.Vision.Data.SpectroData.SAMPLES_PER_SECOND;
            double lightWarmUpDelay_mm = 1.5;
            double aperture = 0.785;
            double initDelay_sec = 2.0 / samplesPerSec;
            double initDelay_mm = (double)pressSpeed_mmPerSec * initDelay_sec;

            double heightPlusDelays_mm = lightWarmUpDelay_mm + aperture + initDelay_mm;

            width_mm = Zalterix.Vision.Data.SpectroData.MinPatchWidth_mm;
            height_mm = Math.Round(heightPlusDelays_mm, 2);
        }

    }
}
