// Stand-in for the Vintasoft barcode library (not served by any registry); decoding is done by ZXing.Net.
namespace Vintasoft.Barcode
{
    /// <summary>Library-wide settings of the barcode reader.</summary>
    public static class BarcodeGlobalSettings
    {
        /// <summary>
        /// Registers the reader for a user. The decoder behind this stand-in (ZXing.Net, Apache 2.0)
        /// needs no registration, so there is nothing to check or unlock here.
        /// </summary>
        public static void RegisterBarcodeReader(string userName, string userEmail, string registrationCode)
        {
        }
    }
}
