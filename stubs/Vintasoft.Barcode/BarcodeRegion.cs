// Stand-in for the Vintasoft barcode library (not served by any registry); decoding is done by ZXing.Net.
using System.Drawing;

namespace Vintasoft.Barcode
{
    /// <summary>Where a barcode lies in the image.</summary>
    public class BarcodeRegion
    {
        internal BarcodeRegion(Rectangle rectangle, double angle)
        {
            Rectangle = rectangle;
            Angle = angle;
        }

        /// <summary>Bounding rectangle of the symbol, in pixels of the read image.</summary>
        public Rectangle Rectangle { get; private set; }

        /// <summary>Reading direction in degrees, clockwise: 0 left to right, 90 top to bottom, 180, 270.</summary>
        public double Angle { get; private set; }
    }
}
