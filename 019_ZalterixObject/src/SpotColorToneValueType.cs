namespace Zalterix.Object
{
    /// <summary>
    /// Spot Color Tone value type, default to Murray-Davis, otherwise select from one of the specific solutions
    /// </summary>
    public enum SpotColorToneValueType
    {
        /// <summary>
        /// Murray Davis Equation used by QMA for tone value calculation
        /// </summary>
        Murray_Davis = 0, 
        /// <summary>
        /// ISO 20654 - 2017 Measurement methodology for evaluating tonal sensitivity of halftone color proofs
        /// </summary>
        SCTV_ISO_20654 = 1,
        /// <summary>
        /// Maximum tone value types
        /// </summary>
        MAX = 2
    }
}
