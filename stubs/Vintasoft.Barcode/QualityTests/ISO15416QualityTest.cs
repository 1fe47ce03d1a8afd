// Stand-in for the Vintasoft barcode library (not served by any registry); decoding is done by ZXing.Net.
using System;
using System.Collections.Generic;
using System.Drawing;
using Vintasoft.Barcode.BarcodeInfo;

namespace Vintasoft.Barcode.QualityTests
{
    /// <summary>
    /// Print quality test of a linear barcode after ISO/IEC 15416: ten scan reflectance profiles, evenly
    /// spaced over the middle 80 % of the bar height, each running across the symbol and its quiet zones.
    /// Reflectance is taken from the pixels' luminance (0 to 100 %).
    /// </summary>
    public class ISO15416QualityTest
    {
        private const int ScanLineCount = 10;

        public ISO15416QualityTest(BarcodeInfo1D barcodeInfo, Image image)
        {
            if (!barcodeInfo.TestInformationCollected)
            {
                throw new InvalidOperationException("The reader did not collect test information (ReaderSettings.CollectTestInformation).");
            }

            Bitmap bitmap = image as Bitmap ?? new Bitmap(image);
            try
            {
                Rectangle r = barcodeInfo.Region.Rectangle;
                bool vertical = ((int)Math.Round(barcodeInfo.Region.Angle)) % 180 != 0;
                int start = vertical ? r.Top : r.Left, length = vertical ? r.Height : r.Width;
                int across = vertical ? r.Left : r.Top, height = vertical ? r.Width : r.Height;
                int limit = vertical ? bitmap.Height : bitmap.Width;
                int from = Math.Max(0, start - length / 10), to = Math.Min(limit, start + length + length / 10);

                List<ISO15416ScanReflectanceProfile> profiles = new List<ISO15416ScanReflectanceProfile>();
                for (int i = 0; i < ScanLineCount; i++)
                {
                    int line = across + (int)(height * (0.1 + 0.8 * (i + 0.5) / ScanLineCount));
                    double[] reflectance = new double[Math.Max(0, to - from)];
                    for (int k = 0; k < reflectance.Length; k++)
                    {
                        Color c = vertical ? bitmap.GetPixel(line, from + k) : bitmap.GetPixel(from + k, line);
                        reflectance[k] = (0.299 * c.R + 0.587 * c.G + 0.114 * c.B) / 255 * 100;
                    }
                    profiles.Add(ISO15416ScanReflectanceProfile.Measure(reflectance, barcodeInfo.Format, barcodeInfo.Value));
                }
                SymbolComponentQualityTests = new[] { new ISO15416SymbolComponentQualityTest(ISO15416ScanReflectanceProfile.Average(profiles)) };
            }
            finally
            {
                if (!ReferenceEquals(bitmap, image))
                {
                    bitmap.Dispose();
                }
            }
        }

        public ISO15416SymbolComponentQualityTest[] SymbolComponentQualityTests { get; private set; }
    }
}
