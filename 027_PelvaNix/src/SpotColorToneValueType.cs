/*
 * Tone value methods; MAX equals the number of members before it.
 */
namespace PelvaNix
{
    public enum SpotColorToneValueType
    {
        Murray_Davis = 0,
        SCTV_ISO_20654 = 1,
        MAX = 2
    }
}
