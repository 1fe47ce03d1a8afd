/*
 * Defines the numeric request codes that the VeldeVan class uses for USB traffic, the
 * event-argument and pipe/connection types shared through Types, and a helper that reads one file
 * out of a zip archive as a string. Service request codes fall into ranges that start at explicit
 * values, and each member without a value counts up from the one before it. UpdateEventArgs is
 * filled once by a constructor and then only read: an id, an index, a pipe, an optional byte
 * payload and a last-event flag. UpdateFileReader runs a fixed sequence of actions on one
 * CDUnZipNET instance and checks ErrorCode after each action.
 */
using System;
using System.Dynamic;
using Zalterix.ColorLibrary;
using USBIOCOMLib;
using System.Xml.Serialization;

namespace Zalterix.ZalterixDevices
{
    public partial class VeldeVan : IMeasurementDevice, IDisposable
    {
        /* -------------------------------------------------------
          Enums
        ------------------------------------------------------- */
        internal enum USB_SERVICE_REQUESTS
        {
            /// <summary>
            /// Every member without an explicit value takes the previous value plus one. The
            /// largest code is 0xF100, so every code fits a 16-bit field.
            /// </summary>
            USB_SERVICE_REQUEST_DATA_FORMAT = 0x01,
            USB_SERVICE_REQUEST_ACKN_PC = 0x02,
            USB_SERVICE_REQUEST_ACKN_ERROR = 0x03,

            USB_SERVICE_REQUEST_KEEP_ALIVE = 0x04,

            USB_SERVICE_REQUEST_REFERENZ_MESSEN = 0x1000,
            USB_SERVICE_REQUEST_PROBE_MESSEN = 0x1001,

            USB_SERVICE_REQUEST_CAL_AUTO = 0x1002,
            USB_SERVICE_REQUEST_CAL_PAP = 0x1003,
            USB_SERVICE_REQUEST_CAL_ABS = 0x1004,
            USB_SERVICE_REQUEST_CAL_ABS_PAP = 0x1005,

            USB_SERVICE_REQUEST_SCAN = 0x1006,
            USB_SERVICE_REQUEST_STOP_SCAN = 0x1007,
            USB_SERVICE_REQUEST_SCAN_START = 0x1008,
            USB_SERVICE_REQUEST_SCAN_ERROR = 0x1009,






            /// <summary>
            /// The members after TASTE_START count up from it, so ESC is 0x1101 and ENTER is
            /// 0x1104.
            /// </summary>
            USB_SERVICE_TASTE_START = 0x1100,
            USB_SERVICE_TASTE_ESC,
            USB_SERVICE_TASTE_UP,
            USB_SERVICE_TASTE_DOWN,
            USB_SERVICE_TASTE_ENTER,

            USB_SERVICE_REQUEST_SD_BUSY = 0x1200,
            /// <summary>
            /// The following error codes run from 0x1301 (PROBE_ERROR) to 0x1305 (LAMP_ERROR).
            /// </summary>
            USB_SERVICE_REQUEST_REFERENZ_ERROR = 0x1300,
            USB_SERVICE_REQUEST_PROBE_ERROR,
            USB_SERVICE_REQUEST_CAL_TARGET_ERROR,
            USB_SERVICE_REQUEST_POWER_LOW,
            USB_SERVICE_REQUEST_POWER_FAIL,
            USB_SERVICE_REQUEST_LAMP_ERROR,





            /// <summary>
            /// This run ends at FIRMWARE_DATUM = 0x2004. The next three members have explicit
            /// values and leave gaps between them.
            /// </summary>
            USB_SERVICE_REQUEST_SERIENNUMMER = 0x2000,
            USB_SERVICE_REQUEST_DEVICE_TYPE,
            USB_SERVICE_REQUEST_HARDWARE_VERSION,
            USB_SERVICE_REQUEST_FIRMWARE_VERSION,
            USB_SERVICE_REQUEST_FIRMWARE_DATUM,
            USB_SERVICE_REQUEST_CODE_SNR_DEV = 0x2600,
            USB_SERVICE_REQUEST_CODE_UPGRADE = 0x2800,
            USB_SERVICE_REQUEST_UNLOCK_SRN_DEV = 0x2FF0,

            /// <summary>
            /// Inserting a member inside this run changes the code of every later implicit member.
            /// As written, EXPRESSO_MODE is 0x3014.
            /// </summary>
            USB_SERVICE_REQUEST_MESSMODE = 0x3000,
            USB_SERVICE_REQUEST_POLFILTER,
            USB_SERVICE_REQUEST_WEISSBEZUG,
            USB_SERVICE_REQUEST_DICHTEFILTER,
            USB_SERVICE_REQUEST_YULE_NIELSEN_FAKTOR,
            USB_SERVICE_REQUEST_FA_FORMEL,
            USB_SERVICE_REQUEST_LICHTART,
            USB_SERVICE_REQUEST_WINKEL,
            USB_SERVICE_REQUEST_DE_FORMEL,
            USB_SERVICE_REQUEST_PASS_FAIL_TOLERANZ,
            USB_SERVICE_REQUEST_TZ_SETUP,
            USB_SERVICE_REQUEST_DKL_SETUP,
            USB_SERVICE_REQUEST_MEDIAWEDGE_SETUP,
            USB_SERVICE_REQUEST_D_REF,
            USB_SERVICE_REQUEST_ISO_PT,
            USB_SERVICE_REQUEST_MESSBEDINGUNG,
            USB_SERVICE_REQUEST_ISOCHECK_STRIP,
            USB_SERVICE_REQUEST_W_Y_SETUP,
            USB_SERVICE_REQUEST_DKL_REF,
            USB_SERVICE_REQUEST_DE_CMC_COEFF,
            USB_SERVICE_REQUEST_EXPRESSO_MODE,

            /// <summary>
            /// The run ends at APERTURE_SIZE = 0x4011, below the explicit 0x4100. An implicit run
            /// that grew past the next explicit start would give two names the same value, and C#
            /// accepts duplicate enum values without error.
            /// </summary>
            USB_SERVICE_REQUEST_BEEP_ENABLE = 0x4000,
            USB_SERVICE_REQUEST_AUTO_WEISSKALIBRATION,
            USB_SERVICE_REQUEST_DISPLAYKONTRAST,
            USB_SERVICE_REQUEST_SPRACHE,
            USB_SERVICE_REQUEST_DATUM,
            USB_SERVICE_REQUEST_UHRZEIT,
            USB_SERVICE_REQUEST_SLOPE,
            USB_SERVICE_REQUEST_WEISSREFERENZ_KANAL,
            USB_SERVICE_REQUEST_WEISSREFERENZ_10NM,
            USB_SERVICE_REQUEST_D_REF_ENABLE,
            USB_SERVICE_REQUEST_RESOLUTION,
            USB_SERVICE_REQUEST_BACKLIGHT,
            USB_SERVICE_REQUEST_AUTO_DOT_FLG,
            USB_SERVICE_REQUEST_BATTERIE_STATUS,
            USB_SERVICE_REQUEST_DATUM_SERVICE,
            USB_SERVICE_REQUEST_DATUM_DEVICE_CHECK,
            USB_SERVICE_REQUEST_DATUM_ABS_CAL,
            USB_SERVICE_REQUEST_APERTURE_SIZE,

            USB_SERVICE_REQUEST_BUTTON_ENABLE = 0x4100,
            USB_SERVICE_REQUEST_DISABLE_DISPLAY_FUNCTIONS,

            /*----- Request für die Kalibration -----*/
            USB_SERVICE_REQUEST_RESET = 0x5000,
            /// <summary>
            /// This is the longest implicit run, so positions decide the values: POWERDOWN is
            /// 0x5001, AD_WERTE is 0x5007 and LED_DAC is 0x5020. Count the members before
            /// reordering or inserting here.
            /// </summary>
            USB_SERVICE_REQUEST_POWERDOWN,
            USB_SERVICE_REQUEST_LAMPENSPANNUNGSOLL,
            USB_SERVICE_REQUEST_LADESTROM,
            USB_SERVICE_REQUEST_FAKTOR_U_LAMPE,
            USB_SERVICE_REQUEST_U_AKKU,
            USB_SERVICE_REQUEST_FAKTOR_I_AKKU,
            USB_SERVICE_REQUEST_AD_WERTE,
            USB_SERVICE_REQUEST_DIODENKORREKTUR,
            USB_SERVICE_REQUEST_DIODEN_WELLENLAENGE,
            USB_SERVICE_REQUEST_ANZAHL_MESSUNGEN,
            USB_SERVICE_REQUEST_DISPLAYKONTRAST_DEFAULT,

            USB_SERVICE_REQUEST_SEND_DISPLAYDATA,
            USB_SERVICE_REQUEST_UPDATE_DISPLAY,

            USB_SERVICE_REQUEST_AD_CAL,
            USB_SERVICE_REQUEST_SWAP_520_580,
            USB_SERVICE_REQUEST_AD_DELTA,
            USB_SERVICE_REQUEST_INDEX_AD_ANZ,
            USB_SERVICE_REQUEST_LAMPEN_DAC,
            USB_SERVICE_REQUEST_LAMPEN_PAR,
            USB_SERVICE_REQUEST_RESET_DIODENKORREKTUR,
            USB_SERVICE_REQUEST_COEFF_NOPOL,
            USB_SERVICE_REQUEST_RESET_COEFF_NO_POL,

            USB_SERVICE_REQUEST_LADEN_U_AKKU,
            USB_SERVICE_REQUEST_RESET_EEPROM,
            USB_SERVICE_REQUEST_AUTO_FD_LEVEL,

            USB_SERVICE_REQUEST_R410_FILTER_FLG,
            USB_SERVICE_REQUEST_AD_POTI,
            USB_SERVICE_REQUEST_DIODENKORREKTUR_V2,
            USB_SERVICE_REQUEST_FILTER_TEST,
            USB_SERVICE_REQUEST_SENSOR_TEST,
            USB_SERVICE_REQUEST_LED_TEST,
            USB_SERVICE_REQUEST_LED_DAC,
            USB_SERVICE_REQUEST_LED_ON_OFF,
            USB_SERVICE_REQUEST_AD_MONITOR,
            USB_SERVICE_REQUEST_LED_DRIFT_FAKTOR,

            USB_SERVICE_REQUEST_DUNKEL_OFFSET,
            USB_SERVICE_REQUEST_SET_DUNKEL_OFFSET,

            USB_SERVICE_REQUEST_FAKTOR_AD,
            USB_SERVICE_REQUEST_LCD_GAMMA,

            USB_SERVICE_REQUEST_U_LED_TEST,
            USB_SERVICE_REQUEST_EEPROM_TEST,
            USB_SERVICE_REQUEST_LCD_TYPE,

            USB_SERVICE_REQUEST_CA12880_COEFF,
            USB_SERVICE_REQUEST_AD_RAW,
            USB_SERVICE_REQUEST_AD_UV,
            USB_SERVICE_REQUEST_UV_COEFF_BULK,
            USB_SERVICE_REQUEST_UV_CALWERT_BULK,
            USB_SERVICE_REQUEST_UV_CAL_TEST_BULK,
            USB_SERVICE_REQUEST_INTEGRATION_SPECT,

            USB_SERVICE_REQUEST_DIODEN_NUMMER_BULK,
            USB_SERVICE_REQUEST_U_LED_CALIBRATION,
            USB_SERVICE_REQUEST_REM_OFFSET_BULK,
            USB_SERVICE_REQUEST_TEMP_DRIFT_AD_BULK,
            USB_SERVICE_REQUEST_TEMP_DRIFT_DARK_VAL_BULK,
            USB_SERVICE_REQUEST_C12880_DRIFT_FAKTOR_BULK,
            USB_SERVICE_REQUEST_DARK_VAL_POWER_ON_BULK,
            USB_SERVICE_REQUEST_dU_R_AKKU,

            /*----- Request des Probenspeichers -----*/
            USB_SERVICE_REQUEST_PROBE_AKTUELL = 0x6000,
            /// <summary>
            /// The run ends at PROBE_SCAN_M0_M1_M2 = 0x600C.
            /// </summary>
            USB_SERVICE_REQUEST_PROBE_LISTE,
            USB_SERVICE_REQUEST_PROBE_AKT_SPEICHERN,
            USB_SERVICE_REQUEST_PROBE_AUTO_SPEICHERN,
            USB_SERVICE_REQUEST_PROBE_LOESCHEN,
            USB_SERVICE_REQUEST_PROBE_ALLE_LOESCHEN,
            USB_SERVICE_REQUEST_PROBE_SPEICHER,
            USB_SERVICE_REQUEST_PROBE_SPEICHER_HINZUFUEGEN,
            USB_SERVICE_REQUEST_PROBE_SPEICHER_VAR,
            USB_SERVICE_REQUEST_PROBE_SCAN_AKTUELL,
            USB_SERVICE_REQUEST_PROBE_SCAN_AKT_SPEICHERN,
            USB_SERVICE_REQUEST_PROBE_M0_M1_M2,
            USB_SERVICE_REQUEST_PROBE_SCAN_M0_M1_M2,

            /*----- Request des Referenzspeichers -----*/
            USB_SERVICE_REQUEST_REFERENZ_AKTUELL = 0x7000,
            /// <summary>
            /// The run ends at REFERENZ_M0_M1_M2 = 0x700B.
            /// </summary>
            USB_SERVICE_REQUEST_REFERENZ_LISTE,
            USB_SERVICE_REQUEST_REF_AKT_SPEICHERN,
            USB_SERVICE_REQUEST_REFERENZ_AUTO_SPEICHERN,
            USB_SERVICE_REQUEST_REFERENZ_AUTO_SUCHEN,
            USB_SERVICE_REQUEST_REFERENZ_AUSWAEHLEN,
            USB_SERVICE_REQUEST_REFERENZ_LOESCHEN,
            USB_SERVICE_REQUEST_REFERENZ_ALLE_LOESCHEN,
            USB_SERVICE_REQUEST_REFERENZ_SPEICHER,
            USB_SERVICE_REQUEST_REFERENZ_SPEICHER_HINZUFUEGEN,
            USB_SERVICE_REQUEST_REFERENZ_SPEICHER_VAR,
            USB_SERVICE_REQUEST_REFERENZ_M0_M1_M2,

            /*----- Request der Bibliothek -----*/
            USB_SERVICE_REQUEST_LIB_WAEHLEN = 0x8000,
            /// <summary>
            /// LIB_SCHREIBEN comes out as 0x8008. The error member that follows is pinned to 0x8100
            /// and does not continue the run.
            /// </summary>
            USB_SERVICE_REQUEST_LIB_WERT_IN_REF_LADEN,
            USB_SERVICE_REQUEST_LIB_SPEICHER,
            USB_SERVICE_REQUEST_LIB_KOPIEREN,
            USB_SERVICE_REQUEST_LIB_STATUS,
            USB_SERVICE_REQUEST_LIB_LOESCHEN,
            USB_SERVICE_REQUEST_LIB_ALLE_LOESCHEN,
            USB_SERVICE_REQUEST_LIB_LESEN,
            USB_SERVICE_REQUEST_LIB_SCHREIBEN,
            USB_SERVICE_REQUEST_LIB_LOESCHEN_ERROR = 0x8100,

            /*----- PANTONE - REF 8300 -----*/
            // Neue USB-request zum lesen der PANTONE-Bibliothek 
            USB_SERVICE_REQUEST_PANTONE_LIB_LESEN = 0x8200,

            /*----- Request für den DELTA-Mode -----*/
            USB_SERVICE_REQUEST_DELTA_MODE = 0x9000,
            /// <summary>
            /// AVG_MODE is 0x9001 and AVG_ANZAHL is 0x9002.
            /// </summary>
            USB_SERVICE_REQUEST_AVG_MODE,
            USB_SERVICE_REQUEST_AVG_ANZAHL,

            /*----- Request für die WLAN-Kommunikation -----*/
            USB_SERVICE_REQUEST_WLAN_ENABLE = 0xA000,
            /// <summary>
            /// The run ends at WLAN_DISCONNECT = 0xA00C. The firmware-update and error members are
            /// pinned separately at 0xAFFE and 0xAFFF.
            /// </summary>
            USB_SERVICE_REQUEST_SCAN_WLAN,
            USB_SERVICE_REQUEST_WLAN_CHANNEL,
            USB_SERVICE_REQUEST_WLAN_SSID,
            USB_SERVICE_REQUEST_WLAN_IP_ADR,
            USB_SERVICE_REQUEST_WLAN_NETMASK,
            USB_SERVICE_REQUEST_WLAN_SECURITY_MODE,
            USB_SERVICE_REQUEST_WLAN_PASSWORD,
            USB_SERVICE_REQUEST_WLAN_DHCP_ENABLE,
            USB_SERVICE_REQUEST_NETWORK_TYPE,
            USB_SERVICE_REQUEST_QUERY_IP_ADR,
            USB_SERVICE_REQUEST_QUERY_NETMASK,
            USB_SERVICE_REQUEST_WLAN_DISCONNECT,

            /*----- Request für die WLAN-Firmwareupdate -----*/
            USB_SERVICE_REQUEST_WLAN_UPDATE_FW = 0xAFFE,
            USB_SERVICE_REQUEST_WLAN_ERROR = 0xAFFF,

            /*----- Request zum Update des TS12 -----*/
            USB_SERVICE_REQUEST_EXT_FLASH = 0xF000,
            /// <summary>
            /// INT_FLASH is 0xF001 and ERASE_UPDATE_BUFF is 0xF002. The erase error member is
            /// pinned at 0xF100.
            /// </summary>
            USB_SERVICE_REQUEST_INT_FLASH,
            USB_SERVICE_REQUEST_ERASE_UPDATE_BUFF,
            USB_SERVICE_REQUEST_ERASE_UPDATE_BUFF_ERROR = 0xF100
        };

        private enum USB_VENDOR_REQUESTS
        {
            /// <summary>
            /// The implicit members run 0x11, 0x12, 0x13, 0x14, matching the decimal 20 noted for
            /// READ_FLASH. The last two members have explicit values. Unlike the internal service
            /// codes, this enum is private to VeldeVan.
            /// </summary>
            USB_VENDOR_READ_STATUS = 0x10, // 16
            USB_VENDOR_REQ_PROG_FLASH_MODE,
            USB_VENDOR_REQ_BLOCK_ERASE,
            USB_VENDOR_REQ_WRITE_FLASH,
            USB_VENDOR_REQ_READ_FLASH,       // 20
            USB_VENDER_REQ_PROG_FLASH_EXT = 0x28,      // 40
            USB_SERVICE_REQUEST = 0x40        // 64
        };

        internal enum WiFiNetworkType
        {
            /// <summary>
            /// AdHocOpen is 0 and Infrastructure is 1 by declaration order.
            /// </summary>
            AdHocOpen,
            Infrastructure
        }

        public enum WiFiSecurityMode
        {
            /// <summary>
            /// Declaration order fixes the integer values, NONE 0 through WEP 3. Reordering or
            /// inserting members changes the number behind each name.
            /// </summary>
            NONE = 0,
            WPA,
            WPA2,
            WEP
        }
    }

    public partial class Types
    {
        public Types()
        {
        }

        /// <summary>
        /// All fields are protected and have only getters, so outside code cannot change an
        /// instance after construction; only subclasses can set the fields.
        /// </summary>
        public class UpdateEventArgs : EventArgs
        {
            protected UInt16 id_;
            protected UInt16 index_;
            protected Byte[] values_;
            protected USBPipe pipe_;
            protected bool lastEvent_;

            /// <summary>
            /// Without a payload the pipe defaults to Pipe_Interrupt, Index to 0 and Values to
            /// null. Handlers must check Values for null before reading it.
            /// </summary>
            public UpdateEventArgs(UInt16 id)
            {
                id_ = id;
                index_ = 0;
                pipe_ = USBPipe.Pipe_Interrupt;
                values_ = null;
                lastEvent_ = false;
            }
            public UpdateEventArgs(UInt16 id, bool lastevent)
            {
                id_ = id;
                index_ = 0;
                pipe_ = USBPipe.Pipe_Interrupt;
                values_ = null;
                lastEvent_ = lastevent;
            }
            /// <summary>
            /// This overload does not assign index_, so Index keeps the field default of 0.
            /// </summary>
            public UpdateEventArgs(UInt16 id, USBPipe pipe, Byte[] values)
            {
                id_ = id;
                pipe_ = pipe;
                // The array reference is stored as given, not copied. Changes the caller makes to
                // the array afterwards are visible through Values.
                values_ = values;
                lastEvent_ = false;
            }
            public UpdateEventArgs(UInt16 id, UInt16 index, USBPipe pipe, Byte[] values)
            {
                id_ = id;
                index_ = index;
                pipe_ = pipe;
                values_ = values;
                lastEvent_ = false;
            }
            public UpdateEventArgs(UInt16 id, UInt16 index, USBPipe pipe, Byte[] values, bool lastevent)
            {
                id_ = id;
                index_ = index;
                pipe_ = pipe;
                values_ = values;
                lastEvent_ = lastevent;
            }

            public UInt16 ID
            {
                get { return id_; }
            }
            public UInt16 Index
            {
                get { return index_; }
            }
            public USBPipe Pipe
            {
                get { return pipe_; }
            }
            public Byte[] Values
            {
                get { return values_; }
            }
            /// <summary>
            /// LastEvent is false unless a constructor taking lastevent was given true.
            /// </summary>
            public bool LastEvent
            {
                get { return lastEvent_; }
            }
        }

        public enum USBPipe
        {
            /// <summary>
            /// Pipe_None is 0 and so is the default USBPipe value. No constructor here picks it
            /// unless the caller passes it.
            /// </summary>
            Pipe_None,
            Pipe_Bulk,
            Pipe_Interrupt
        };
        public enum USBConnectionState
        {
            Disconnected,
            Connected,
            NoFlashProgram
        };
    }


    internal static class UpdateFileReader
    {
        /// <summary>
        /// Returns the extracted text, or an empty string as soon as any zip action reports a
        /// nonzero ErrorCode. An empty result therefore cannot be told apart from an empty file.
        /// </summary>
        public static string GetZippedFileString(string zipFile, string stringFile)
        {
            CDUnZipNET uz = new CDUnZipNET();
            uz.ZIPFile = zipFile;
            uz.Filespec = stringFile;
            // The size starts at 1 and the offsets at zero. The size is replaced with the entry's
            // reported size before the extracting action runs.
            uz.UnZIPStringSize = 1;
            uz.UnZIPStringSizeH = 0;
            uz.UnZIPStringOffset = 0;
            uz.UnZIPStringOffsetH = 0;
            uz.DecryptFlag = true;
            uz.DecryptCode = "<ZIP_DECRYPT_CODE>";
            uz.QuietFlag = true;

            // The code reads ErrorCode right after every ActionDZ assignment, treating each
            // assignment as a step whose outcome must be checked before the next one.
            uz.ActionDZ = CDUnZipNET.DUZACTION.DUZ_VIEW_FIRST;   //[3]

            if ((uint)uz.ErrorCode != 0)
            {
                return "";
            }


            // The string extraction below relies on the entry state left by this second view step,
            // so both view steps must stay in this order.
            uz.ActionDZ = CDUnZipNET.DUZACTION.DUZ_VIEW_NEXT;
            if ((uint)uz.ErrorCode != 0)
            {
                return "";
            }

            // zi_oSize is read after the view steps, so UnZIPStringSize matches the viewed entry
            // rather than the initial value of 1.
            uz.UnZIPStringSize = uz.zi_oSize;
            uz.ActionDZ = CDUnZipNET.DUZACTION.DUZ_UNZIP_STRING;
            if ((uint)uz.ErrorCode != 0)
            {
                return "";
            }

            // The method reaches this return only after all three actions report an ErrorCode of
            // zero.
            return uz.UnZIPString;
        }
    }
}
