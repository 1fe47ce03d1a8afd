// Stand-in for the Vintasoft barcode library (not served by any registry); decoding is done by ZXing.Net.
using ZXing;

namespace Vintasoft.Barcode.BarcodeInfo
{
    /// <summary>A recognized linear barcode.</summary>
    public class BarcodeInfo1D : IBarcodeInfo
    {
        internal BarcodeInfo1D(BarcodeFormat format, string value, double confidence, BarcodeRegion region, bool testInformationCollected)
        {
            Format = format;
            Value = value;
            Confidence = confidence;
            Region = region;
            TestInformationCollected = testInformationCollected;
        }

        internal BarcodeFormat Format { get; private set; }

        internal bool TestInformationCollected { get; private set; }

        public BarcodeInfoClass BarcodeInfoClass
        {
            get { return BarcodeInfoClass.Barcode1D; }
        }

        public BarcodeType BarcodeType
        {
            get { return ZXingSymbologies.ToType(Format); }
        }

        public string Value { get; private set; }

        public double Confidence { get; private set; }

        public double ReadingQuality
        {
            get { return Confidence / 100; }
        }

        public BarcodeRegion Region { get; private set; }
    }
}
