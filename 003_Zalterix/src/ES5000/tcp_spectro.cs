/*
 * Declares the spectro event delegate and event kinds, plus enums whose numeric values are sent to
 * or received from the ES5000. SpectroMessage casts these values into command records and tests
 * them when decoding data, so each member's number is part of the message format. Several enums
 * are bit masks that are combined with OR, while the rest are plain ordinals, some with -1
 * reserved for undefined or get requests.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;

using Zalterix;
using Zalterix.Log;

namespace Zalterix.ES5000
{
    /// <summary>
    /// Standard .NET event signature. The spectro data is not part of EventArgs itself.
    /// </summary>
    public delegate void SpectroEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Uses the same numbers as TCPEventType, so a value of one can be cast to the other without
    /// changing meaning.
    /// </summary>
    public enum SpectroEventType
    {
        none        = 0,
        connect     = 1,
        send        = 2,
        receive     = 3,
        disconnect  = 4,
        error       = 5,
    }
    #region ES5000 Enums
    // the following enums must match <common.h> for spectro C-API
    public enum cfg_taos_threshold
    {
        none = 0,
        min = 1,
        max = 2
    }
    public enum tk_LED_index
    {
        /// <summary>
        /// -1 lies outside the 0 to 2 range of real LED indexes.
        /// </summary>
        undefined = -1,
        Blue = 0,
        White = 1,
        UV = 2
    }

    /*
     * remote_file_sync_constants.h is the header, that has the value of 4096 but no define or enum.
     * There are some constants defined in C# in a separate file, above.
     */

    public enum tk_ad_reg
    {
        /// <summary>
        /// The member order sets the indexes used by internalRegistersFromInts: offsets 0 and 1,
        /// Vcc 2 and 3, temperatures 4 and 5, gains 6 and 7, refs 8 and 9. Those arrays therefore
        /// need 10 entries.
        /// </summary>
        tkreg_Offs1 = 0,
        tkreg_Offs2,
        tkreg_Vcc1,
        tkreg_Vcc2,
        tkreg_Temp1,
        tkreg_Temp2,
        tkreg_Gain1,
        tkreg_Gain2,
        tkreg_Ref1,
        tkreg_Ref2
    }

    public enum tk_cal_mode
    {
        tkcal_full      = 0,
        tkcal_white     = 1,
        tkcal_check     = 2,
        tkcal_cancel    = 3,
    }

    public enum tk_cfg_flags
    {
        /// <summary>
        /// The flags combine with OR and are sent through SpectroMessage(tk_cfg_flags); for
        /// example, logging plus LED is 0x0101. cfg_get_flags is -1, with every bit set, which
        /// makes it a separate request rather than one of the combinations.
        /// </summary>
        cfg_none                    = 0x0000,   // send this to clear all flags
        cfg_logging_on              = 0x0001,
        cfg_use_tftp                = 0x0002,
        cfg_force_lampcomp          = 0x0004,
        cfg_disable_smoothed_taos   = 0x0008,
        cfg_use_old_pattern_rec     = 0x0010,
        cfg_use_rotated_sensor      = 0x0020,
        cfg_use_tach_count          = 0x0040,   // single encoder on left of page
        cfg_use_transport           = 0x0080,
        cfg_use_LED                 = 0x0100,
        cfg_disable_stepcorrection  = 0x0200,
        cfg_use_small_aperture      = 0x0400,   // smaller aperture for 2.85mm targets on smaller
                                                // unrounded media (sample cards)
        cfg_sim_spot_trigger        = 0x0800,   // simulates RS422 spot command when using TCP mode API
        cfg_console_logging_on      = 0x1000,   // enables console logging using linux printf
        cfg_idle_flash_led          = 0x2000,   // flashes led as idle indicator
        cfg_use_martins_correction  = 0x4000,   // temperature correction
        cfg_get_flags               = -1,       // send this to retrieve flags
    }

    public enum tk_data_type
    {
        /// <summary>
        /// These are bit values ORed into measCmd.dataTypes. doublesFromTk_data tests them to
        /// choose a decoded layout, while hasRawExtraData compares the whole field to tk_rawExtra
        /// on newer firmware.
        /// </summary>
        tk_none             = 0x0000,
        tk_raw16            = 0x0001,
        tk_taos4            = 0x0002,
        tk_ref16            = 0x0004,
        tk_ref31            = 0x0008,
        tk_labch            = 0x0010,
        tk_density          = 0x0020,
        tk_cal              = 0x0040,
        tk_labMainDSpecD    = 0x0080,     // mutually-exclusive with tk_labchAll
        tk_darkAvg          = 0x0100,
        tk_labdensity       = 0x0200,     // requires 3 labch data sets
        tk_factoryCal       = 0x0400,
        tk_labchAll         = 0x0800,
        tk_pressCal         = 0x1000,
        tk_rawExtra         = 0x2000,     // invalid flag; used for debug
        tk_lampVolts        = 0x4000,     // used to send raw adc count of current lamp volts
        tk_ref16LampCompOnly= 0x8000,     // send ref16 for ref16on phase, and 0's for ref16off phase
        tk_labFast          = 0x10000,    // minimal LAB html coloring data for high speed measuremens
        tk_ref16Short        = 0x20000,    // same as ref16 but each value in flt-pt, 0.0f to 32.0f (full scale taos4)
        tk_lab              = 0x40000,    // minimal LAB html coloring data for high speed measuremens
        tk_ref16ShortAll    = 0x80000,    // all ref16 on and off flt-pt, 0.0f to 16.0f
    }

    public enum tk_dens_status
    {
        tk_DIN_16536    = 0,
        tk_DIN_16536_NB = 1,
        tk_ISO_I        = 2,
        tk_ISO_T        = 3,
        tk_ISO_E        = 4,
    }

    // common/include/spectro.h errors
    public enum tk_error
    {
        /// <summary>
        /// Members after tkerr_none take consecutive values by implicit increment, so inserting one
        /// would shift every later code. tkerr_last has the same value as tkerr_uvLEDTooHot.
        /// </summary>
        tkerr_none          = 0,
        tkerr_notopen,
        tkerr_busy,
        tkerr_memalloc,
        tkerr_read,
        tkerr_bufoverflow,
        tkerr_lamp,
        tkerr_uninitBuf,
        tkerr_badBufIndex,
        tkerr_abort,
        tkerr_lamptimeout,
        tkerr_memdealloc,
        tkerr_badfd,
        tkerr_init,
        tkerr_unsupported,
        tkerr_status,
        tkerr_pthread,      // thread create, cancel, or join failed
        tkerr_missingdata,  // expected data record is missing
        tkerr_baddata,      // data not in sequential order
        tkerr_checksum,     // checksum error
        tkerr_dirtyCalRef,  // calibration needs refreshing
        tkerr_write,
        tkerr_taoscfg,      // taoscfg file has bad record size
        tkerr_wavelengthmap,// wavelength map doesn't match mapping function
        tkerr_positiontimeout,
        tkerr_badposition,
        tkerr_transportalarm,
        tkerr_temperature,
        tkerr_noPatchesFound,
        tkerr_firstPatchNotFound,
        tkerr_lastPatchNotFound,
        tkerr_allPatchesNotFound,
        tkerr_allTargetsNotFound,
        tkerr_readTimeout,
        tkerr_notConfigured,
        tkerr_queueoverflow,
        tkerr_badMediaSpeed,
        tkerr_whiteLEDTooHot,
        tkerr_badBlueLEDVoltage,
        tkerr_badWhiteLEDVoltage,
        tkerr_badUVLEDVoltage,
        tkerr_blueLEDTooHot,
        tkerr_uvLEDTooHot,
        tkerr_last          = tkerr_uvLEDTooHot,  // for bounds checking only
    }

    public enum tk_file_flags
    {
        /// <summary>
        /// Passed as the int flags of the post-file command.
        /// </summary>
        none        = 0x0000,
        no_restart  = 0x0001,   // does not restart UDP mode after file transfer
    }

    public enum tk_illum_obs
    {
        /// <summary>
        /// The eight members take values 0 to 7.
        /// </summary>
        tk_A_2      = 0,
        tk_A_10     = 1,
        tk_C_2      = 2,
        tk_C_10     = 3,
        tk_D50_2    = 4,
        tk_D50_10   = 5,
        tk_D65_2    = 6,
        tk_D65_10   = 7,
    }

    public enum tk_meas_condition
    {
        /// <summary>
        /// -1 lies outside the M0 to M2 range.
        /// </summary>
        undefined = -1,
        M0 = 0,
        M1 = 1,
        M2 = 2
    }

    public enum tk_meas_direction
    {
        tkdir_y = 0,   // default
        tkdir_x = 1,   // landscape
    }

    /// <summary>
    /// tkmeas_spot - spot mode; trigger cannot be false
    /// </summary>
    public enum tk_meas_mode
    {
        /// <summary>
        /// Cast to int and stored in measCmd.mode.
        /// </summary>
        tkmeas_immediate            =  0,
        tkmeas_afterSync            =  1,
        tkmeas_cancel               =  2,
        tkmeas_spot                 =  3,
        tkmeas_rs422_tach_cue       =  4,
        tkmeas_rs422_ng             =  5,
        tkmeas_rs422_ng_np          =  6,
        tkmeas_rs422_ng_npnp        =  7,
        tkmeas_rs422_spot           =  8,
        tkmeas_sw_trigger           =  9,   // starts high rate dark/light/dark sequence trigger via software;
                                            //trigger with tkmeas_spot
        tkmeas_immediate_step       = 10,   // takes a reading and then steps one patch up
    }
    #endregion ES5000 Enums
}
