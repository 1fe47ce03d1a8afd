namespace Zalterix.ES5000
{
    /// <summary>
    /// Layout of a measurement data record (tk_data): the time word holds the sync flag in its top
    /// bit and the time stamp in microseconds below it; a raw16 record starts with the 16 ADC
    /// channels.
    /// </summary>
    public static class tk_measdata_hdr
    {
        public const int DATA_SYNC_TIME_SHIFT = 31;
        public const uint DATA_SYNC_TIME_MASK = 0x7FFFFFFF;
        public const int RAW16_LEN = tk_event_measure.ADC_CHANNELS;
    }

    /// <summary>
    /// Measurement constants: WLS_N is the number of wavelength channels (one slope and one offset
    /// each in tk_resp_slopeOffs).
    /// </summary>
    public static class tk_meas_constants
    {
        public const int WLS_N = tk_event_measure.REF16_CHANNELS;
    }
}
