/*
 * Event data that reports a new X and Y position in millimetres; both values can be changed after
 * construction.
 */
using System;

namespace Zalterix.Vision.Data
{
    public class PositionChangedEventArgs : EventArgs
    {
        public double X_mm { get; set; }
        public double Y_mm { get; set; }
        public PositionChangedEventArgs(double x_mm, double y_mm)
        {
            X_mm = x_mm;
            Y_mm = y_mm;
        }
    }
}
