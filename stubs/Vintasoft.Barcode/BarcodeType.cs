// Stand-in for the Vintasoft barcode library (not served by any registry); decoding is done by ZXing.Net.
using System;

namespace Vintasoft.Barcode
{
    /// <summary>The linear symbologies that this stand-in reads (one flag each).</summary>
    [Flags]
    public enum BarcodeType : long
    {
        None = 0,
        Code39 = 1,
        Code128 = 2,
        Codabar = 4,
        EAN8 = 8,
        EAN13 = 16,
        UPCA = 32,
        UPCE = 64,
        Interleaved2of5 = 128,
        Code93 = 256,
        MSI = 512,
        Plessey = 1024,
        RSS14 = 4096,
        RSSExpanded = 8192,
    }
}
