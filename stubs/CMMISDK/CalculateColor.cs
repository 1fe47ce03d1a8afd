// Stand-in for the measuring-instrument SDK (CMMISDK): colour calculation from a spectrum, which
// needs no instrument.
namespace Dradevio.CMMISDK.API
{
    public static partial class CMMISDK_JIG_API
    {
        /// <summary>
        /// Calculates three colour values (colour space numbered as _CMMISDK_ColorSpace) from a
        /// reflectance spectrum sampled every 10 nm from waveLengthStart to waveLengthEnd, for the
        /// given observer and illuminant, into dataBuf.
        /// </summary>
        public static int CMMISDK_CalculateColor(int observer, int illuminant, int colorSpace, int waveLengthStart, int waveLengthEnd, double[] spectrum, double[] dataBuf)
        {
            // The colour library (030_ZalterixColorLibrary) that does this arithmetic is not
            // there yet; until it is, the calculation is reported as not possible.
            return StandIn.CalculateColorFailed;
        }
    }
}
