/*
 * Declares the ES5000 enumerations: numeric message identifiers, version types, trigger status
 * values and temperature-calibration states. Only the message ids set explicit values.
 */
namespace Zalterix.ES5000
{
    public enum tk_message_id
    {
        msg_None = 0,
        msg_Measure = 2,
        msg_Version = 4,
        msg_PatchDef = 6,
        msg_PostFile = 8,
        msg_GetFile = 10,
        msg_Config = 12,
        msg_XPosition = 16,
        msg_Date = 32,
        msg_ADTest = 64,
        msg_CalDate = 128,
        msg_SlopeOffs = 256,
        msg_RestorePressCal = 512,
        msg_CalTemp = 1024,
        msg_Correction = 2048,
        msg_VLEDWhiteWarmup = 4096,
        msg_AutoAlign = 8192,
        msg_LampTime = 16384,
        msg_PatchDef2 = 32768,
        /// <summary>
        /// This value is not a separate bit: 40960 equals msg_PatchDef2 (32768) plus msg_AutoAlign
        /// (8192), and the next two ids also overlap earlier ones, so compare ids as exact values
        /// rather than testing them as flags.
        /// </summary>
        msg_XPositionArray = 40960,
        msg_Temperature = 49152,
        msg_Lamp = 57344,
        /// <summary>
        /// From 131072 on, ids step by two, skipping 131080 and 131092.
        /// </summary>
        msg_MediaSpeed = 131072,
        msg_IPAddr = 131074,
        msg_LEDSettings = 131076,
        msg_MediaSpeedChg = 131078,
        msg_MeasCondition = 131082,
        msg_VLEDSlopeOffs = 131084,
        msg_VLEDLimit = 131086,
        msg_LampCompInfo = 131088,
        msg_DutyCycle = 131090,
        msg_LEDAllSettings = 131094
    };

    /// <summary>
    /// Members take implicit values 0 to 3 in declaration order, so reordering them changes their
    /// numbers.
    /// </summary>
    public enum tk_vers_type
    {
        tkvers_alpha,
        tkvers_beta,
        tkvers_release,
        tkvers_debug
    };

    /// <summary>
    /// ES5000 trigger status
    /// </summary>
    public enum trigger_status
    {
        trig_ok,
        trig_lampOff,
        trig_busy,
        trig_mediaSpeedChg
    }

    public enum tk_temp_cal_state
    {
        tktemp_start,
        tktemp_end,
        tktemp_abort
    }
}
