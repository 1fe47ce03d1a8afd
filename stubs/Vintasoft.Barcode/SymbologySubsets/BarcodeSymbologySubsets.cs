// Stand-in for the Vintasoft barcode library (not served by any registry); decoding is done by ZXing.Net.
namespace Vintasoft.Barcode.SymbologySubsets
{
    /// <summary>The symbology subsets that can be asked for.</summary>
    public static class BarcodeSymbologySubsets
    {
        public static readonly BarcodeSymbologySubset Code32 = new BarcodeSymbologySubset("Code32");
        public static readonly BarcodeSymbologySubset Code39Extended = new BarcodeSymbologySubset("Code39Extended");
        public static readonly BarcodeSymbologySubset DeutschePostIdentcode = new BarcodeSymbologySubset("DeutschePostIdentcode");
        public static readonly BarcodeSymbologySubset DeutschePostLeitcode = new BarcodeSymbologySubset("DeutschePostLeitcode");
        public static readonly BarcodeSymbologySubset DhlAwb = new BarcodeSymbologySubset("DhlAwb");
        public static readonly BarcodeSymbologySubset EANVelocity = new BarcodeSymbologySubset("EANVelocity");
        public static readonly BarcodeSymbologySubset FedExGround96 = new BarcodeSymbologySubset("FedExGround96");
        public static readonly BarcodeSymbologySubset GS1DataBar = new BarcodeSymbologySubset("GS1DataBar");
        public static readonly BarcodeSymbologySubset GS1DataBarExpanded = new BarcodeSymbologySubset("GS1DataBarExpanded");
        public static readonly BarcodeSymbologySubset GS1DataBarExpandedStacked = new BarcodeSymbologySubset("GS1DataBarExpandedStacked");
        public static readonly BarcodeSymbologySubset GS1DataBarLimited = new BarcodeSymbologySubset("GS1DataBarLimited");
        public static readonly BarcodeSymbologySubset GS1DataBarStacked = new BarcodeSymbologySubset("GS1DataBarStacked");
        public static readonly BarcodeSymbologySubset GS1_128 = new BarcodeSymbologySubset("GS1_128");
        public static readonly BarcodeSymbologySubset Interleaved2of5ChecksumISO16390 = new BarcodeSymbologySubset("Interleaved2of5ChecksumISO16390");
        public static readonly BarcodeSymbologySubset Interleaved2of5ChecksumMod10C = new BarcodeSymbologySubset("Interleaved2of5ChecksumMod10C");
        public static readonly BarcodeSymbologySubset ISBN = new BarcodeSymbologySubset("ISBN");
        public static readonly BarcodeSymbologySubset ISBNPlus2 = new BarcodeSymbologySubset("ISBNPlus2");
        public static readonly BarcodeSymbologySubset ISBNPlus5 = new BarcodeSymbologySubset("ISBNPlus5");
        public static readonly BarcodeSymbologySubset ISMN = new BarcodeSymbologySubset("ISMN");
        public static readonly BarcodeSymbologySubset ISMNPlus2 = new BarcodeSymbologySubset("ISMNPlus2");
        public static readonly BarcodeSymbologySubset ISMNPlus5 = new BarcodeSymbologySubset("ISMNPlus5");
        public static readonly BarcodeSymbologySubset ISSN = new BarcodeSymbologySubset("ISSN");
        public static readonly BarcodeSymbologySubset ISSNPlus2 = new BarcodeSymbologySubset("ISSNPlus2");
        public static readonly BarcodeSymbologySubset ISSNPlus5 = new BarcodeSymbologySubset("ISSNPlus5");
        public static readonly BarcodeSymbologySubset ITF14 = new BarcodeSymbologySubset("ITF14");
        public static readonly BarcodeSymbologySubset JAN13 = new BarcodeSymbologySubset("JAN13");
        public static readonly BarcodeSymbologySubset JAN13Plus2 = new BarcodeSymbologySubset("JAN13Plus2");
        public static readonly BarcodeSymbologySubset JAN13Plus5 = new BarcodeSymbologySubset("JAN13Plus5");
        public static readonly BarcodeSymbologySubset JAN8 = new BarcodeSymbologySubset("JAN8");
        public static readonly BarcodeSymbologySubset JAN8Plus2 = new BarcodeSymbologySubset("JAN8Plus2");
        public static readonly BarcodeSymbologySubset JAN8Plus5 = new BarcodeSymbologySubset("JAN8Plus5");
        public static readonly BarcodeSymbologySubset MailmarkCmdmType29 = new BarcodeSymbologySubset("MailmarkCmdmType29");
        public static readonly BarcodeSymbologySubset MailmarkCmdmType7 = new BarcodeSymbologySubset("MailmarkCmdmType7");
        public static readonly BarcodeSymbologySubset MailmarkCmdmType9 = new BarcodeSymbologySubset("MailmarkCmdmType9");
        public static readonly BarcodeSymbologySubset NumlyNumber = new BarcodeSymbologySubset("NumlyNumber");
        public static readonly BarcodeSymbologySubset OPC = new BarcodeSymbologySubset("OPC");
        public static readonly BarcodeSymbologySubset PPN = new BarcodeSymbologySubset("PPN");
        public static readonly BarcodeSymbologySubset PZN = new BarcodeSymbologySubset("PZN");
        public static readonly BarcodeSymbologySubset SSCC18 = new BarcodeSymbologySubset("SSCC18");
        public static readonly BarcodeSymbologySubset SwissPostParcel = new BarcodeSymbologySubset("SwissPostParcel");
        public static readonly BarcodeSymbologySubset VicsBol = new BarcodeSymbologySubset("VicsBol");
        public static readonly BarcodeSymbologySubset VicsScacPro = new BarcodeSymbologySubset("VicsScacPro");
        public static readonly BarcodeSymbologySubset VIN = new BarcodeSymbologySubset("VIN");
    }
}
