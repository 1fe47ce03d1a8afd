// Stand-in for the Vintasoft barcode library (not served by any registry); decoding is done by ZXing.Net.
using System.Collections.Generic;
using Vintasoft.Barcode.SymbologySubsets;

namespace Vintasoft.Barcode
{
    /// <summary>What the reader looks for and how.</summary>
    public class ReaderSettings
    {
        private readonly List<BarcodeSymbologySubset> m_scanBarcodeSubsets = new List<BarcodeSymbologySubset>();

        /// <summary>Symbologies to look for.</summary>
        public BarcodeType ScanBarcodeTypes { get; set; }

        /// <summary>Subsets to look for (read as their base symbology).</summary>
        public List<BarcodeSymbologySubset> ScanBarcodeSubsets
        {
            get { return m_scanBarcodeSubsets; }
        }

        /// <summary>Reading directions to accept.</summary>
        public ScanDirection ScanDirection { get; set; } = ScanDirection.LeftToRight;

        /// <summary>When set, an image is also read with a second, global threshold (for uneven lighting and contrast).</summary>
        public bool AutomaticRecognition { get; set; }

        /// <summary>The image is resampled by this factor before it is read.</summary>
        public double ImageScaleFactor { get; set; } = 1;

        /// <summary>When set, the found barcodes keep what a quality test needs.</summary>
        public bool CollectTestInformation { get; set; }

        /// <summary>Number of barcodes to return at most (0: all that are found).</summary>
        public int ExpectedBarcodes { get; set; }
    }
}
