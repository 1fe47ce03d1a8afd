namespace Zalterix.ZalterixDevices.WiFiProxy
{
    /// <summary>
    /// The 16-bit words the device sends on its interrupt endpoint (EP2) or over the WiFi event
    /// channel. They are the codes of the service requests whose state they report.
    /// </summary>
    public enum INTERRUPT_ID
    {
        GENERIC = 0x0002,
        GENERIC_ERROR = 0x0003,
        CALIBRATION_PAPER = 0x1003,
        CALIBRATION_ABSOLUTE = 0x1004,
        SCAN_STARTED = 0x1008,
        SCAN_ERROR = 0x1009,
        DEVICE_BUSY = 0x1200,
        MEASUREMENT_FAILED = 0x1301,
        CALIBRATION_ERROR = 0x1302,
        DEVICE_POWERLOW = 0x1303,
        DEVICE_POWERFAIL = 0x1304,
        LAMP_ERROR = 0x1305,
        CALIBRATION_ERROR_INVALID = 0x1306,
        MEASUREMENT_CHANGED = 0x3000,
        POLAFILTER_CHANGED = 0x3001,
        WHITEREFERENCE_CHANGED = 0x3002,
        FILTER_CHANGED = 0x3003,
        ILLUMINANT_CHANGED = 0x3006,
        OBSERVER_CHANGED = 0x3007,
        DELTAMETHOD_CHANGED = 0x3008,
        MEASURECONDITION_CHANGED = 0x300F,
        AUTO_PAPER_WHITE_CALIBRATION_CHANGED = 0x4001,
        SAMPLE_CHANGED = 0x6002,
        SAMPLE_DELETED = 0x6004,
        SAMPLE_DELETED_ALL = 0x6005,
        REFERENCE_CHANGED = 0x7002,
        REFERENCE_DELETED = 0x7006,
        REFERENCE_DELETED_ALL = 0x7007,
        DELTA_CHANGED = 0x9000,
        DISCONNECT_DEVICE = 0xA00C,
        LEAVE_WIFINETWORK = 0xA00D,
    }

    /// <summary>
    /// The IDs that open a bulk (EP1) block: the code of the request whose data it carries.
    /// </summary>
    public enum BULK_ID
    {
        SAMPLE = 0x6000,
        SCANSAMPLE = 0x6009,
        SAMPLE_M02 = 0x600B,
        SCANSAMPLE_M02 = 0x600C,
        REFERENCE = 0x7000,
        REFERENCE_M02 = 0x700B,
    }

    /// <summary>
    /// Framing of the messages exchanged with the device.
    /// </summary>
    public static class TKMessage
    {
        /// <summary>Bytes ahead of the data in every bulk block.</summary>
        public const int HEADER_LENGTH = 10;

        /// <summary>Vendor request under which a bulk transfer is requested.</summary>
        public const int USB_REQU_BULK = 0x40;
    }
}
