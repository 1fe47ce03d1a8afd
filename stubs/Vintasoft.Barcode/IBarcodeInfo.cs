// Stand-in for the Vintasoft barcode library (not served by any registry); decoding is done by ZXing.Net.
namespace Vintasoft.Barcode
{
    /// <summary>A recognized barcode.</summary>
    public interface IBarcodeInfo
    {
        BarcodeInfoClass BarcodeInfoClass { get; }

        BarcodeType BarcodeType { get; }

        string Value { get; }

        /// <summary>Percentage of the scan lines across the symbol that decode to <see cref="Value"/>.</summary>
        double Confidence { get; }

        /// <summary>The same share as <see cref="Confidence"/>, from 0 to 1.</summary>
        double ReadingQuality { get; }

        BarcodeRegion Region { get; }
    }
}
