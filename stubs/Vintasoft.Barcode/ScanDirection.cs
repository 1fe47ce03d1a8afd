// Stand-in for the Vintasoft barcode library (not served by any registry); decoding is done by ZXing.Net.
using System;

namespace Vintasoft.Barcode
{
    /// <summary>Reading directions in which barcodes are looked for.</summary>
    [Flags]
    public enum ScanDirection
    {
        None = 0,
        LeftToRight = 1,
        RightToLeft = 2,
        TopToBottom = 4,
        BottomToTop = 8,
    }
}
