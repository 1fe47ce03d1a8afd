using System.Drawing;
using ZXing;
using ZXing.Common;
using Xunit;

namespace Zalterix.BarCode.Tests
{
    public class BarCodeTests
    {
        private static Bitmap Code128(string text)
        {
            BarcodeWriter writer = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_128,
                Options = new EncodingOptions { Width = 600, Height = 200, Margin = 40 },
            };
            return writer.Write(text);
        }

        [Fact]
        public void ReadsBackADrawnCode128()
        {
            using (Bitmap image = Code128("TLR-0042-CYAN"))
            {
                BarCodeResult[] results = BarCode.ScanImageForBarCodes(image);

                BarCodeResult result = Assert.Single(results);
                Assert.Equal("TLR-0042-CYAN", result.DecodedValue);
                Assert.Equal("Code128", result.Type);
                Assert.True(result.HasISOQualityResult);
                Assert.Equal(4, result.OverallScore);
            }
        }

        [Fact]
        public void BlankImageGivesNoResults()
        {
            using (Bitmap image = new Bitmap(600, 200))
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.White);

                Assert.Empty(BarCode.ScanImageForBarCodes(image));
            }
        }
    }
}
