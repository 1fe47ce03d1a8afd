// Stand-in for the Vintasoft barcode library (not served by any registry); decoding is done by ZXing.Net.
namespace Vintasoft.Barcode.QualityTests
{
    /// <summary>Letter grades of ISO/IEC 15416.</summary>
    public enum ISO15416QualityGrade
    {
        A,
        B,
        C,
        D,
        F,
    }
}
