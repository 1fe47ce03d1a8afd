/*
 * Turns an SDK ReturnMessage into a MessageCode and a readable text. GetMessageCode checks whether
 * the raw code is a defined enum value and falls back to KmEr when it is not. GetMessageString
 * looks that code up in a static table, so every raw code finds a text as long as the table covers
 * each MessageCode member.
 */
using Dradevio;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zalterix.DradeVio
{
    class MessageUtilities
    {
        /// <summary>
        /// Holds one entry for each MessageCode member. A member added to the enum without an entry
        /// here would make GetMessageString throw KeyNotFoundException. Each text keeps the leading
        /// word Description, which ends up in KonicaSpectro.LastError.
        /// </summary>
        private static readonly Dictionary<MessageCode, String> map = new Dictionary<MessageCode, String>
        {
            {MessageCode.KmSuccess,         "Description The processing was completed normally." },
            {MessageCode.KmErNoConnect,     "Description No instrument is connected to the specified virtual COM port." },
            {MessageCode.KmErInvalidParameter,  "Description The specified parameter is incorrect." },
            {MessageCode.KmErCannotCommand, "Description The current instrument does not support the specified function." },
            {MessageCode.KmErNoData,        "Description No data" },
            {MessageCode.KmErDataProtected, "Description The data is protected." },
            {MessageCode.KmErOutOfRangeValue,   "Description The value is outside the range that can be measured by the instrument." },
            {MessageCode.KmErConnectFailed, "Description Failed to connect to the instrument. Or, connection is not established using Connect." },
            {MessageCode.KmErDevice,        "Description A device in the instrument is malfunctioning." },
            {MessageCode.KmErAd,            "Description The A/D converter in the instrument has malfunctioned." },
            {MessageCode.KmErCharge,        "Description Charging of the light emission circuit in the instrument has malfunctioned." },
            {MessageCode.KmErFlash,         "Description The light emission circuit in the instrument has malfunctioned." },
            {MessageCode.KmErFinder,        "Description Operation is not possible because the finder is open." },
            {MessageCode.KmErCalculation,   "Description The calculation cannot be performed because the required information is lacking." },
            {MessageCode.KmErCalibration,   "Description Calibration was not executed in the correct procedure." },
            {MessageCode.KmErCalibrationRequired,   "Description Necessary calibration was not executed beforehand." },
            {MessageCode.KmErNoCalibrationData,     "Description Calibration data is not set." },
            {MessageCode.KmErNotUse,        "Description This setting cannot be used due to its combination with another setting." },
            {MessageCode.KmErDisagreeCond,  "Description This cannot be set because the conditions do not agree." },
            {MessageCode.KmErUvAdjust,      "Description The measurement sample does not contain fluorescence." },
            {MessageCode.KmErBattery,       "Description Low battery voltage." },
            {MessageCode.KmErMemory,        "Description Reading or writing the memory in the instrument has failed." },
            {MessageCode.KmErMotor,         "Description The motor in the instrument has malfunctioned." },
            {MessageCode.KmErNotSupported,  "Description The instrument supports the function, but the function cannot be used." },
            {MessageCode.KmErCalculateColor,    "Description A color value cannot be calculated from reflectance." },
            {MessageCode.KmErCalculateCoef, "Description The fluorescence coefficient cannot be calculated." },
            {MessageCode.KmEr,              "Description An unexpected error has occurred." },
        };

        public static MessageCode GetMessageCode(ReturnMessage message)
        {
            // Example: a raw code of 45 is defined and returns KmErNoData, while a raw code of 999
            // is not defined and returns KmEr. The cast itself accepts any int, which is why the
            // IsDefined check is needed.
            if (!System.Enum.IsDefined(typeof(MessageCode), (MessageCode)message.errorCode))
                return MessageCode.KmEr;
            else
                return (MessageCode)message.errorCode;
        }

        public static String GetMessageString(ReturnMessage message)
        {
            // The lookup cannot miss, because GetMessageCode returns only defined members and map
            // lists every one of them.
            return map[GetMessageCode(message)];
        }
    }
}
