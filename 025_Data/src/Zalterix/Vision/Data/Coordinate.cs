/*
 * Converts between image pixels, millimetres and a finer integer unit, assuming a fixed scan
 * resolution of 300 dots per inch. The scale factors are computed on first use and cached in
 * static fields, so every conversion shares the same pair of factors. Millimetre-to-pixel methods
 * multiply by PixelPerMM, and the reverse methods multiply by its reciprocal, MMPerPixel. Some
 * overloads truncate toward zero while others round, so the same input can land one pixel apart
 * depending on which one is called.
 */
using System;
using System.Drawing;

namespace Zalterix.Vision.Data
{
    class Coordinate
    {
        const    double   MICRON_TO_METER      = 100000.0;
        const    double   MICRON_TO_MM         = 100.0;
        const    int      MICRON_TO_TENTHMM    = 10;
        const    int      DPI_X                = 300;
        const    int      DPI_Y                = 300;
        /// <summary>
        /// Lazily filled caches for the two scale factors; null means the factor has not been
        /// computed yet.
        /// </summary>
        static   PointF?  s_pixelPerMM         = null;
        static   PointF?  s_mmPerPixel         = null;

        static PointF PixelPerMM
        {
            get
            {
                if (s_pixelPerMM == null)
                {
                    // 300 / 25.4 gives about 11.811 pixels per millimetre on each axis.
                    s_pixelPerMM = new PointF(DPI_X / 25.4f, DPI_X / 25.4f);
                }
                return s_pixelPerMM.Value;
            }
        }
        static PointF MMPerPixel
        {
            get
            {
                if (s_mmPerPixel == null)
                {
                    // Reciprocal of PixelPerMM, about 0.08467 mm per pixel; reading PixelPerMM
                    // here fills that cache first if it is still empty.
                    s_mmPerPixel = new PointF(1 / PixelPerMM.X, 1 / PixelPerMM.Y);
                }
                return s_mmPerPixel.Value;
            }
        }

        public static Point MMtoPixel(PointF MMValue)
        {
            Point pixelValue = new Point();
            // The int cast truncates toward zero: 1.0 mm gives 11.811 and is stored as 11, and
            // -1.0 mm gives -11.
            pixelValue.X = (int)(MMValue.X * PixelPerMM.X);
            pixelValue.Y = (int)(MMValue.Y * PixelPerMM.Y);
            return pixelValue;
        }

        public static Size MMtoPixel(SizeF MMValue)
        {
            Size pixelValue = new Size();
            pixelValue.Width = (int)(MMValue.Width * PixelPerMM.X);
            pixelValue.Height = (int)(MMValue.Height * PixelPerMM.Y);
            return pixelValue;
        }

        public static PointF PixeltoMM(Point pixelValue)
        {
            PointF MMValue = new PointF();
            MMValue.X = pixelValue.X * MMPerPixel.X;
            MMValue.Y = pixelValue.Y * MMPerPixel.Y;
            return MMValue;
        }

        public static SizeF PixeltoMM(Size pixelValue)
        {
            SizeF MMValue = new SizeF();
            MMValue.Width = pixelValue.Width * MMPerPixel.X;
            MMValue.Height = pixelValue.Height * MMPerPixel.Y;
            return MMValue;
        }

        /// <summary>
        /// Differs from MMtoPixel(SizeF) only in rounding instead of truncating: a width of 2.0 mm
        /// gives 23.622, so this returns 24 where MMtoPixel returns 23. Math.Round sends exact
        /// halves to the even neighbour.
        /// </summary>
        public static Size MMToPixel(SizeF size_mm)
        {
            Size size_px = new Size();
            size_px.Width = (int)Math.Round(size_mm.Width * PixelPerMM.X);
            size_px.Height = (int)Math.Round(size_mm.Height * PixelPerMM.Y);
            return size_px;
        }

        public static double XPixeltoMM(int pixelValue)
        {
            return pixelValue * MMPerPixel.X;
        }
        public static double YPixeltoMM(int pixelValue)
        {
            return pixelValue * MMPerPixel.Y;
        }

        public static Rectangle MicronToPixel(Rectangle micronRect)
        {
            Rectangle pixelRect = new Rectangle();
            // Each field is scaled by pixels per millimetre and divided by MICRON_TO_MM (100)
            // before rounding: an X of 1000 becomes 1000 × 11.811 / 100 = 118.11, which rounds to
            // 118.
            pixelRect.X = (int)Math.Round((micronRect.X * PixelPerMM.X) / MICRON_TO_MM);
            pixelRect.Y = (int)Math.Round((micronRect.Y * PixelPerMM.Y) / MICRON_TO_MM);
            pixelRect.Width = (int)Math.Round((micronRect.Width * PixelPerMM.X) / MICRON_TO_MM);
            pixelRect.Height = (int)Math.Round((micronRect.Height * PixelPerMM.Y) / MICRON_TO_MM);
            return pixelRect;
        }

        public static Rectangle PixelToMicron(Rectangle pixelRect)
        {
            Rectangle micronRect = new Rectangle();
            // Inverse of MicronToPixel: 118 pixels × 0.08467 × 100 = 999.1, which rounds to 999,
            // so a round trip can drift slightly from the starting value.
            micronRect.X = (int)Math.Round(pixelRect.X * MMPerPixel.X * MICRON_TO_MM);
            micronRect.Y = (int)Math.Round(pixelRect.Y * MMPerPixel.Y * MICRON_TO_MM);
            micronRect.Width = (int)Math.Round((double)pixelRect.Width * MMPerPixel.X * MICRON_TO_MM);
            micronRect.Height = (int)Math.Round((double)pixelRect.Height * MMPerPixel.X * MICRON_TO_MM);
            return micronRect;
        }

    }
}
