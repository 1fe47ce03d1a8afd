// Stand-in for the Vintasoft barcode library (not served by any registry); decoding is done by ZXing.Net.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZXing;
using ZXing.Common;
using ZXing.OneD;
using Vintasoft.Barcode.BarcodeInfo;

namespace Vintasoft.Barcode
{
    /// <summary>Finds and decodes the linear barcodes of an image (with ZXing.Net).</summary>
    public class BarcodeReader : IDisposable
    {
        private const int MinimumScanLines = 3;

        private readonly ReaderSettings m_settings = new ReaderSettings();

        public ReaderSettings Settings
        {
            get { return m_settings; }
        }

        /// <summary>Reads the barcodes of the image; none found gives an empty array.</summary>
        public IBarcodeInfo[] ReadBarcodes(Image image)
        {
            List<IBarcodeInfo> found = new List<IBarcodeInfo>();
            List<BarcodeFormat> formats = ZXingSymbologies.ToFormats(m_settings.ScanBarcodeTypes);
            if (formats.Count == 0 || m_settings.ScanDirection == ScanDirection.None)
            {
                return found.ToArray();
            }

            double scale = m_settings.ImageScaleFactor > 0 ? m_settings.ImageScaleFactor : 1;
            using (Bitmap bitmap = resample(image, scale))
            {
                LuminanceSource source = new BitmapLuminanceSource(bitmap);
                read(source, formats, scale, s => new HybridBinarizer(s), found);
                if (m_settings.AutomaticRecognition)
                {
                    read(source, formats, scale, s => new GlobalHistogramBinarizer(s), found);
                }
            }

            if (m_settings.ExpectedBarcodes > 0 && found.Count > m_settings.ExpectedBarcodes)
            {
                found.RemoveRange(m_settings.ExpectedBarcodes, found.Count - m_settings.ExpectedBarcodes);
            }
            return found.ToArray();
        }

        public void Dispose()
        {
        }

        private static Bitmap resample(Image image, double scale)
        {
            int width = Math.Max(1, (int)Math.Round(image.Width * scale));
            int height = Math.Max(1, (int)Math.Round(image.Height * scale));
            Bitmap bitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.DrawImage(image, new Rectangle(0, 0, width, height));
            }
            return bitmap;
        }

        private void read(LuminanceSource source, List<BarcodeFormat> formats, double scale,
            Func<LuminanceSource, Binarizer> createBinarizer, List<IBarcodeInfo> found)
        {
            BarcodeReaderGeneric reader = new BarcodeReaderGeneric(null, createBinarizer, null);
            reader.AutoRotate = false;
            reader.Options.TryHarder = true;
            reader.Options.PossibleFormats = formats;
            Result[] results = reader.DecodeMultiple(source);
            if (results == null)
            {
                return;
            }

            LuminanceSource rotatedSource = null;
            foreach (Result result in results)
            {
                if (result.ResultPoints == null || result.ResultPoints.Length < 2)
                {
                    continue;
                }
                // ZXing reports barcodes that it found on the image turned a quarter counter-clockwise.
                bool vertical = result.ResultMetadata != null && result.ResultMetadata.ContainsKey(ResultMetadataType.ORIENTATION)
                    && ((int)result.ResultMetadata[ResultMetadataType.ORIENTATION]) % 180 != 0;
                LuminanceSource oriented = source;
                if (vertical)
                {
                    rotatedSource = rotatedSource ?? source.rotateCounterClockwise();
                    oriented = rotatedSource;
                }

                // the result's ends, on the image turned so that the bars stand upright
                ResultPoint first = result.ResultPoints[0], last = result.ResultPoints[result.ResultPoints.Length - 1];
                float x0 = vertical ? first.Y : first.X, x1 = vertical ? last.Y : last.X;
                float y = vertical ? source.Width - 1 - first.X : first.Y;
                bool forward = x0 <= x1;
                double angle = vertical ? (forward ? 90 : 270) : (forward ? 0 : 180);
                ScanDirection direction = vertical ? (forward ? ScanDirection.TopToBottom : ScanDirection.BottomToTop)
                    : (forward ? ScanDirection.LeftToRight : ScanDirection.RightToLeft);
                if ((m_settings.ScanDirection & direction) == 0)
                {
                    continue;
                }

                Rectangle upright;
                int lines;
                double confidence = measure(new BinaryBitmap(createBinarizer(oriented)), result, (int)Math.Min(x0, x1),
                    (int)Math.Ceiling(Math.Max(x0, x1)), (int)Math.Round(y), out upright, out lines);
                // a read that rests on fewer than three scan lines of the given image is taken for noise
                if (lines < MinimumScanLines * scale)
                {
                    continue;
                }

                // back to the image as given
                Rectangle onSource = vertical
                    ? new Rectangle(source.Width - upright.Bottom, upright.X, upright.Height, upright.Width)
                    : upright;
                Rectangle rectangle = Rectangle.FromLTRB((int)Math.Floor(onSource.Left / scale), (int)Math.Floor(onSource.Top / scale),
                    (int)Math.Ceiling(onSource.Right / scale), (int)Math.Ceiling(onSource.Bottom / scale));

                if (found.Exists(f => f.Value == result.Text && f.BarcodeType == ZXingSymbologies.ToType(result.BarcodeFormat)
                    && f.Region.Rectangle.IntersectsWith(rectangle)))
                {
                    continue;
                }
                found.Add(new BarcodeInfo1D(result.BarcodeFormat, result.Text, confidence,
                    new BarcodeRegion(rectangle, angle), m_settings.CollectTestInformation));
            }
        }

        /// <summary>
        /// Follows the symbol up and down from the line it was found on: the lines that decode to the same
        /// text give its height, and their share of all lines over that height the confidence (percent).
        /// </summary>
        private static double measure(BinaryBitmap image, Result result, int left, int right, int row, out Rectangle region, out int good)
        {
            OneDReader rowReader = ZXingSymbologies.CreateRowReader(result.BarcodeFormat);
            row = Math.Max(0, Math.Min(image.Height - 1, row));
            BitArray line = image.getBlackRow(row, null);
            int maxGap = Math.Max(2, (right - left) / 10);
            int top = row, bottom = row;
            good = 1;
            for (int step = -1; step <= 1; step += 2)
            {
                int lastGood = row;
                for (int y = row + step; y >= 0 && y < image.Height && Math.Abs(y - lastGood) <= maxGap; y += step)
                {
                    int l = -1, r = -1;
                    BitArray scan = image.getBlackRow(y, null);
                    string text = scan == null ? null : ZXingSymbologies.DecodeRow(rowReader, y, scan, out l, out r);
                    if (text == result.Text && l <= right && r >= left)
                    {
                        lastGood = y;
                        good++;
                    }
                }
                if (step < 0) top = lastGood; else bottom = lastGood;
            }

            // ZXing's ends lie inside the start and stop patterns: widen to the outer bars
            int outerLeft = left, outerRight = right;
            if (line != null)
            {
                int module = narrowestRun(line, left, right);
                outerLeft = outerBar(line, left, -1, 6 * module);
                outerRight = outerBar(line, right, 1, 6 * module);
            }
            region = Rectangle.FromLTRB(outerLeft, top, outerRight + 1, bottom + 1);
            return 100.0 * good / (bottom - top + 1);
        }

        private static int narrowestRun(BitArray line, int left, int right)
        {
            int narrowest = int.MaxValue, run = 1;
            for (int x = Math.Max(0, left) + 1; x <= Math.Min(line.Size - 1, right); x++)
            {
                if (line[x] == line[x - 1])
                {
                    run++;
                }
                else
                {
                    narrowest = Math.Min(narrowest, run);
                    run = 1;
                }
            }
            return narrowest == int.MaxValue ? 1 : narrowest;
        }

        private static int outerBar(BitArray line, int from, int step, int maxGap)
        {
            int edge = Math.Max(0, Math.Min(line.Size - 1, from)), gap = 0;
            for (int x = edge; x >= 0 && x < line.Size; x += step)
            {
                if (line[x])
                {
                    edge = x;
                    gap = 0;
                }
                else if (++gap > maxGap)
                {
                    break;
                }
            }
            return edge;
        }
    }
}
