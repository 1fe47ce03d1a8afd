// Stand-in for the Vintasoft barcode library (not served by any registry); decoding is done by ZXing.Net.
namespace Vintasoft.Barcode.QualityTests
{
    /// <summary>The quality test of one component of a symbol (the main symbol; add-ons are not read).</summary>
    public class ISO15416SymbolComponentQualityTest
    {
        internal ISO15416SymbolComponentQualityTest(ISO15416ScanReflectanceProfile average)
        {
            AverageScanReflectanceProfileValues = average;
        }

        /// <summary>The parameters averaged over the component's scan lines.</summary>
        public ISO15416ScanReflectanceProfile AverageScanReflectanceProfileValues { get; private set; }
    }
}
