// Stand-in for the Vintasoft barcode library (not served by any registry); decoding is done by ZXing.Net.
namespace Vintasoft.Barcode.SymbologySubsets
{
    /// <summary>
    /// A named application standard built on a base symbology. This stand-in reads and reports the
    /// base symbology; the subsets asked for are kept in the reader's settings.
    /// </summary>
    public class BarcodeSymbologySubset
    {
        private readonly string m_name;

        internal BarcodeSymbologySubset(string name)
        {
            m_name = name;
        }

        public override string ToString()
        {
            return m_name;
        }
    }
}
