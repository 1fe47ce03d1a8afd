// Stand-in for the Vintasoft barcode library (not served by any registry); decoding is done by ZXing.Net.
namespace Vintasoft.Barcode
{
    /// <summary>Kind of a recognized barcode; this stand-in reads linear barcodes only.</summary>
    public enum BarcodeInfoClass
    {
        Barcode1D,
    }
}
