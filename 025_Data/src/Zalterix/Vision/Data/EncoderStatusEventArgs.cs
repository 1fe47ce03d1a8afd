/*
 * Event data for an encoder status snapshot. It reports whether a page-mark wait timed out, the
 * transport speed, the distance travelled, the distance left until the next measurement, a
 * direction byte and a repeat length. The constructor sets every value once, and the public
 * setters let handlers or senders change them afterwards. Repeat_mm is the only fractional value;
 * speed and both distances are whole numbers.
 */
using System;

namespace Zalterix.Vision.Data
{
    public class EncoderStatusEventArgs : EventArgs
    {
        public Boolean PageMarkTimedOut         { get; set; }

        public Int32 Speed_mmPerSec             { get; set; }
        public Int32 DistanceTravelled_mm       { get; set; }
        public Int32 DistanceUntilNextMeasurement_mm    { get; set; }
        public Byte Direction                   { get; set; }
        public float Repeat_mm                  { get; set; }

        public EncoderStatusEventArgs(
            Boolean pageMarkTimedOut,
            Int32 speed_mmPerSec,
            Int32 distanceTravelled_mm,
            Int32 distanceUntilNextMeasurement_mm,
            Byte direction,
            float repeat_mm)
        {
            PageMarkTimedOut = pageMarkTimedOut;
            Speed_mmPerSec = speed_mmPerSec;
            DistanceTravelled_mm = distanceTravelled_mm;
            DistanceUntilNextMeasurement_mm = distanceUntilNextMeasurement_mm;
            Direction = direction;
            Repeat_mm = repeat_mm;
        }
    }
}
