/*
 * Wraps a native measuring-instrument API (CMMISDK_API) behind one shared object whose instrument
 * methods take a COM port number and return a ReturnMessage instead of throwing. Connect opens a
 * native connection and records the port, the native instrument number and the instrument info in
 * ConnectedInstrumentNumbers. The per-instrument calls map their port back to that number through
 * InstrumentNumberFromComPort, where port 0 stands for the instrument chosen by auto-detection.
 * GetDeviceList finds candidate ports through WMI and probes each one with a short native connect
 * and disconnect. Native result codes and caught exceptions become ReturnMessage values through
 * two static helpers, and static converters move strings, lists and dates to and from the
 * fixed-size shapes of the native structs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;
using Dradevio.CMMISDK.API;

namespace Dradevio
{
    public partial class ColorManagementMISDK
    {
        /// <summary>
        /// Shared object handed out by GetInstance; the static constructor starts it as null, so
        /// the first GetInstance call builds it.
        /// </summary>
        protected static ColorManagementMISDK Instance { get; set; }

        /// <summary>
        /// One element per tracked connection. Connect adds an element only after both the native
        /// connect and the info read succeed; Connect on the same port or DisConnect of the same
        /// instrument number removes it. Lookups take the first match, so port and instrument
        /// number act as keys.
        /// </summary>
        protected List<ConnectedInstrumentNumbersElement> ConnectedInstrumentNumbers { get; set; }

        /// <summary>
        /// Substrings a WMI device name must contain, compared in lower case, for GetDeviceList to
        /// list it when isAll is false; the constructor sets a single entry.
        /// </summary>
        protected IEnumerable<string> SupportPnPDeviceNames { get; set; }

        /// <summary>
        /// Instrument number that port 0 resolves to. It is set only by a successful auto-detecting
        /// Connect and is null when nothing is auto-selected. Connect(0) refuses to run while it is
        /// set.
        /// </summary>
        protected int? AutoSelectedInstrumentNumber { get; set; }

        static ColorManagementMISDK()
        {
            Instance = null;
        }

        /// <summary>
        /// Protected, so outside code obtains the object through GetInstance or a subclass; it
        /// starts with no tracked instruments.
        /// </summary>
        protected ColorManagementMISDK()
        {
            ConnectedInstrumentNumbers = new List<ConnectedInstrumentNumbersElement>();
            SupportPnPDeviceNames = new string[] { "Measuring Instruments" };
        }

        /// <summary>
        /// Creates the shared object on the first call and returns that same object on later calls,
        /// so all callers share one tracking list and one auto-selection.
        /// </summary>
        public static ColorManagementMISDK GetInstance()
        {
            if (Instance != null)
            {
                return Instance;
            }

            Instance = new ColorManagementMISDK();

            return Instance;
        }

        /// <summary>
        /// Native code 1 is reported to callers as 0. Only in that case, and only when an
        /// instrument number is known, is the instrument's warning word read; each set bit from 0
        /// through 13 then adds a tag, bit n giving "WR{n+1}". For example, a warning word of 0x05
        /// has bits 0 and 2 set and yields ["WR1", "WR3"]. Any other code passes through unchanged,
        /// and errorMessage is left as ReturnMessage initialises it.
        /// </summary>
        protected static ReturnMessage ReturnMessageFromErrorCode(int errorCode, int? instrumentNumber)
        {
            var ret = new ReturnMessage()
            {
                errorCode = (errorCode == 1) ? 0 : errorCode
            };

            try
            {
                if (errorCode == 1 && instrumentNumber != null)
                {
                    // The list is created before the warning read, so a code-1 result with a known
                    // instrument carries a list even when the read fails or no bit is set; the
                    // list is then empty.
                    ret.errorMessage = new List<string>();

                    int warning = 0;
                    int res = CMMISDK_API.CMMISDK_GetWarning((int)instrumentNumber, ref warning);

                    // A failing warning read is ignored: the message keeps errorCode 0 and an
                    // empty tag list.
                    if (ErrorDefine.IsNormalCode(res))
                    {
                        if ((warning & 0x00000001) != 0)
                        {
                            ret.errorMessage.Add("WR1");
                        }
                        if ((warning & 0x00000002) != 0)
                        {
                            ret.errorMessage.Add("WR2");
                        }
                        if ((warning & 0x00000004) != 0)
                        {
                            ret.errorMessage.Add("WR3");
                        }
                        if ((warning & 0x00000008) != 0)
                        {
                            ret.errorMessage.Add("WR4");
                        }
                        if ((warning & 0x00000010) != 0)
                        {
                            ret.errorMessage.Add("WR5");
                        }
                        if ((warning & 0x00000020) != 0)
                        {
                            ret.errorMessage.Add("WR6");
                        }
                        if ((warning & 0x00000040) != 0)
                        {
                            ret.errorMessage.Add("WR7");
                        }
                        if ((warning & 0x00000080) != 0)
                        {
                            ret.errorMessage.Add("WR8");
                        }
                        if ((warning & 0x00000100) != 0)
                        {
                            ret.errorMessage.Add("WR9");
                        }

                        if ((warning & 0x00000200) != 0)
                        {
                            ret.errorMessage.Add("WR10");
                        }

                        if ((warning & 0x00000400) != 0)
                        {
                            ret.errorMessage.Add("WR11");
                        }
                        if ((warning & 0x00000800) != 0)
                        {
                            ret.errorMessage.Add("WR12");
                        }
                        if ((warning & 0x00001000) != 0)
                        {
                            ret.errorMessage.Add("WR13");
                        }

                        // Bits above 0x2000 add no tag.
                        if ((warning & 0x00002000) != 0)
                        {
                            ret.errorMessage.Add("WR14");
                        }
                    }
                }
            }
            catch { }

            // Any exception while reading warnings is swallowed by the empty catch, which returns
            // the tags gathered so far with the already mapped error code.
            return ret;
        }

        /// <summary>
        /// Maps exceptions caught by the public methods to a code. Null-reference, missing-key,
        /// argument-null and out-of-range exceptions, plus the SDK's own CMMISDKException (such as
        /// a too-long string from ByteArrayFromString), become ErrorDefine.CMMISDK_PARAM. Anything
        /// else, such as a plain ArgumentException, an InvalidOperationException or a WMI failure,
        /// becomes 200. No message text is attached.
        /// </summary>
        protected static ReturnMessage ReturnMessageFromException(System.Exception ex)
        {
            int errorCode;
            if (ex is NullReferenceException
                || ex is CMMISDKException
                || ex is ArgumentNullException
                || ex is ArgumentOutOfRangeException
                || ex is KeyNotFoundException)
            {
                errorCode = ErrorDefine.CMMISDK_PARAM;
            }
            else
            {
                errorCode = 200;
            }

            var ret = new ReturnMessage()
            {
                errorCode = errorCode
            };

            return ret;
        }

        /// <summary>
        /// Resolves a caller's port to the native instrument number. Port 0 means the auto-selected
        /// instrument, or null when there is none. Any other port means the first tracked element
        /// on it, or null when that port is not connected. A null result makes callers skip the
        /// native call and report ErrorCodeFromFomPort instead.
        /// </summary>
        protected int? InstrumentNumberFromComPort(int comPort)
        {
            if (comPort == 0)
            {
                return AutoSelectedInstrumentNumber;
            }

            var connectedInstrumentNumbersElement = ConnectedInstrumentNumbers.Where((ele) => ele.ComPort == comPort).FirstOrDefault();
            if (connectedInstrumentNumbersElement == null)
            {
                return null;
            }

            return connectedInstrumentNumbersElement.InstrumentNumber;
        }

        /// <summary>
        /// Returns the Model stored with the first tracked element that carries this instrument
        /// number, or null when that number is not tracked.
        /// </summary>
        protected InstrumentModel? InstrumentModelFromInstrumentNumber(int instrumentNumber)
        {
            var connectedInstrumentNumbersElement = ConnectedInstrumentNumbers.Where((ele) => ele.InstrumentNumber == instrumentNumber).FirstOrDefault();
            if (connectedInstrumentNumbersElement == null)
            {
                return null;
            }

            return connectedInstrumentNumbersElement.Model;
        }

        /// <summary>
        /// Gives the code reported when InstrumentNumberFromComPort finds nothing: 100 for port 0
        /// and 10 for an explicit port. The same 100 is returned by Connect(0) when an
        /// auto-selection already exists, and the same 10 by GetDeviceList when no device was
        /// listed.
        /// </summary>
        protected int ErrorCodeFromFomPort(int comPort)
        {
            if (comPort == 0)
            {
                return 100;
            }
            else
            {
                return 10;
            }
        }

        /// <summary>
        /// Encodes str as ASCII into a zero-filled buffer of exactly ArrayLength bytes; null counts
        /// as empty. Input longer than the buffer throws CMMISDKException(TooLongLength), which
        /// ReturnMessageFromException maps to the parameter error. For example, "COM3" with length
        /// 32 gives 'C','O','M','3' followed by 28 zero bytes. A string of exactly ArrayLength
        /// characters fills the buffer with no trailing zero. Encoding.ASCII writes characters
        /// outside ASCII as '?'.
        /// </summary>
        public static byte[] ByteArrayFromString(string str, int ArrayLength)
        {
            if (str == null)
            {
                str = string.Empty;
            }

            byte[] byteArray = Encoding.ASCII.GetBytes(str);
            if (byteArray.Length > ArrayLength)
            {
                throw new CMMISDKException(ExceptionCode.TooLongLength);
            }

            byte[] resultArray = new byte[ArrayLength];
            Array.Clear(resultArray, 0, resultArray.Length);
            // After the length check, the copy count equals byteArray.Length, and the rest of the
            // buffer stays zero.
            Array.Copy(byteArray, resultArray, Math.Min(resultArray.Length, byteArray.Length));

            return resultArray;
        }

        /// <summary>
        /// Decodes ASCII up to the first zero byte, the reverse of ByteArrayFromString. For
        /// example, {0x41, 0x42, 0x00, 0x43} gives "AB", a buffer that starts with zero gives an
        /// empty string, and a buffer with no zero byte is decoded whole. A null array makes Select
        /// throw ArgumentNullException, which the public callers map to the parameter error.
        /// </summary>
        public static string StringFromByteArray(byte[] array)
        {
            // The anonymous pair keeps each byte's index, so the position of the first zero is
            // known. FirstOrDefault on these objects yields null when no zero byte exists, which a
            // plain byte search could not tell apart from a zero byte found.
            var nullInfo = array.Select((code, index) => new { code = code, index = index }).FirstOrDefault(info => info.code == (byte)0);
            if (nullInfo == null)
            {
                return Encoding.ASCII.GetString(array);
            }

            if (nullInfo.index == 0)
            {
                return string.Empty;
            }

            return Encoding.ASCII.GetString(array, 0, nullInfo.index);
        }

        /// <summary>
        /// Copies the list into a new array of exactly ArrayLength elements and leaves the unused
        /// tail at default(T). For example, three items copied into length 5 give [a, b, c,
        /// default, default]. More items than ArrayLength throw CMMISDKException(TooLongLength),
        /// and a null list throws NullReferenceException; ReturnMessageFromException maps both to
        /// the parameter error.
        /// </summary>
        public static T[] ArrayFromList<T>(List<T> list, int ArrayLength)
        {
            if (list.Count > ArrayLength)
            {
                throw new CMMISDKException(ExceptionCode.TooLongLength);
            }

            T[] resultArray = new T[ArrayLength];
            list.CopyTo(0, resultArray, 0, Math.Min(resultArray.Length, list.Count));

            return resultArray;
        }

        /// <summary>
        /// Rejects more than keyLen keys with CMMISDKException(TooLongLength), then joins the value
        /// lists into one array in ascending key order. For example, {2:[c], 1:[a, b]} gives [a, b,
        /// c]. The result has exactly as many elements as all the lists hold together. Keys are
        /// ordered with the default comparer for Tkey, and a null list value makes AddRange throw
        /// ArgumentNullException.
        /// </summary>
        public static T[] ArrayFromDictionary<T, Tkey>(Dictionary<Tkey, List<T>> dic, int keyLen, int valueLen)
        {
            //Max lenght over
            if (dic.Keys.Count > keyLen)
            {
                throw new CMMISDKException(ExceptionCode.TooLongLength);
            }

            var list = new List<T>();

            var pairs = dic.OrderBy(x => x.Key);
            foreach (var pair in pairs)
            {
                list.AddRange(pair.Value);
            }

            return list.ToArray();
        }

        /// <summary>
        /// Converts the native date struct. Month 0 is read as "no date" and gives
        /// DateTime.MinValue. With ignoreTime the hour, minute and second are dropped. Other
        /// out-of-range fields, such as month 13, make the DateTime constructor throw
        /// ArgumentOutOfRangeException, which is not caught here.
        /// </summary>
        public static DateTime ToDateTime(CMMISDK_DateTime apiDateTime, bool ignoreTime = false)
        {
            if (apiDateTime.month == 0)
            {
                return DateTime.MinValue;
            }

            if (!ignoreTime)
            {
                return new DateTime(apiDateTime.year, apiDateTime.month, apiDateTime.day, apiDateTime.hour, apiDateTime.minute, apiDateTime.second);
            }
            else
            {
                return new DateTime(apiDateTime.year, apiDateTime.month, apiDateTime.day);
            }
        }

        /// <summary>
        /// Parses the first eight characters as a four-digit year, a two-digit month and a
        /// two-digit day; characters after the eighth are ignored. Any failure, such as a null or
        /// short string, non-digits or an impossible date, returns DateTime.MinValue instead of
        /// throwing.
        /// </summary>
        public static DateTime ToDateTime(string str)
        {
            try
            {
                return new DateTime(int.Parse(str.Substring(0, 4)), int.Parse(str.Substring(4, 2)), int.Parse(str.Substring(6, 2)));
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Builds the native date struct from a DateTime; with ignoreTime the hour, minute and
        /// second are sent as 0. DateTime.MinValue becomes year 1, month 1, day 1, not the month-0
        /// "no date" value that ToDateTime checks for.
        /// </summary>
        public static CMMISDK_DateTime ToApiDateTime(DateTime dateTime, bool ignoreTime = false)
        {
            return new CMMISDK_DateTime()
            {
                year = dateTime.Year,
                month = dateTime.Month,
                day = dateTime.Day,
                hour = ignoreTime ? 0 : dateTime.Hour,
                minute = ignoreTime ? 0 : dateTime.Minute,
                second = ignoreTime ? 0 : dateTime.Second
            };
        }

        /// <summary>
        /// Connect to measuring instruments
        /// </summary>
        /// <param name="comPort">
        /// Port number of the COM port<para />
        /// If 0 is specified, auto-detect is performed.
        /// </param>
        /// <returns>
        /// <see cref="ReturnMessage"/><para />
        /// Processing results
        /// </returns>
        public ReturnMessage Connect(int comPort = 0)
        {
            // Port 0 means auto-detect. It is refused with code 100 while an auto-selected
            // instrument exists; otherwise GetDeviceList probes the supported devices and the
            // lowest listed port is used. For example, a list with ports 7 and 3 connects COM3.
            // Every path leaves through END with ret set, and unexpected exceptions are mapped by
            // ReturnMessageFromException.
            ReturnMessage ret;
            try
            {
                bool isAutoDetect = false;
                if (comPort == 0)
                {
                    if (AutoSelectedInstrumentNumber != null)
                    {
                        // Code 100 passes through ReturnMessageFromErrorCode unchanged, and
                        // nothing is connected or untracked on this path.
                        ret = ReturnMessageFromErrorCode(100, null);
                        goto END;
                    }

                    Dictionary<int, string> deviceList;
                    // GetDeviceList reports 10 when no supported device answered, and that code is
                    // returned here. As a side effect, it also reconnects the first tracked port
                    // before returning.
                    ret = GetDeviceList(out deviceList);
                    if (!ErrorDefine.IsNormalCode(ret.errorCode))
                    {
                        goto END;
                    }

                    // Keys are taken in ascending order. First() on an empty list would throw
                    // InvalidOperationException, which the outer catch maps to 200.
                    comPort = deviceList.OrderBy((pair) => pair.Key).First().Key;
                    isAutoDetect = true;
                }

                // An instrument still tracked on this port is disconnected natively before its
                // entry is dropped, so a failed connect leaves no open connection untracked; one
                // that was auto-selected is auto-selected again when the connect succeeds.
                foreach (var tracked in ConnectedInstrumentNumbers.Where((ele) => ele.ComPort == comPort))
                {
                    CMMISDK_API.CMMISDK_Disconnect(tracked.InstrumentNumber);
                    isAutoDetect |= tracked.InstrumentNumber == AutoSelectedInstrumentNumber;
                }
                ConnectedInstrumentNumbers.RemoveAll((ele) => ele.ComPort == comPort);
                // On the port 0 path the auto-selection is already null, as checked above. On an
                // explicit port it is cleared only when the auto-selected instrument was tracked
                // on that port.
                if (isAutoDetect)
                {
                    AutoSelectedInstrumentNumber = null;
                }

                CMMISDK_Port port;
                try
                {
                    // The native port is named "COM" plus the decimal number, zero-padded to 32
                    // bytes; port 12, for example, gives "COM12".
                    port = new CMMISDK_Port()
                    {
                        port_name = ByteArrayFromString(string.Format("COM{0}", comPort), 32)
                    };
                }
                catch (CMMISDKException ex)
                {
                    ret = ReturnMessageFromException(ex);
                    goto END;
                }

                // -1 is the starting value passed to the native connect. Whatever number the call
                // leaves is handed to ReturnMessageFromErrorCode, which uses it only when the code
                // is 1.
                int instrumentNumber = -1;
                int res = CMMISDK_API.CMMISDK_Connect(ref port, ref instrumentNumber);
                if (ErrorDefine.IsNormalCode(res))
                {
                    CMMISDK_InstrumentInfo info = new CMMISDK_InstrumentInfo();

                    // The instrument is tracked only when both the connect and the info read
                    // succeed. The element stores the raw native info struct, with ComPort and
                    // InstrumentNumber as the lookup keys.
                    res = CMMISDK_API.CMMISDK_GetInstrumentInfo(instrumentNumber, ref info);
                    if (ErrorDefine.IsNormalCode(res))
                    {
                        ConnectedInstrumentNumbers.Add(new ConnectedInstrumentNumbersElement()
                        {
                            ComPort = comPort,
                            InstrumentNumber = instrumentNumber,
                            InstrumentInfo = info
                        });

                        // Only an auto-detected connect, or a reconnect of the port that held the
                        // auto-selection, becomes what port 0 resolves to.
                        if (isAutoDetect)
                        {
                            AutoSelectedInstrumentNumber = instrumentNumber;
                        }
                    }
                }

                // The last native code decides the result. A failed info read reports its own code
                // even though the native connect succeeded. Code 1 from either call becomes 0 plus
                // warning tags.
                ret = ReturnMessageFromErrorCode(res, instrumentNumber);
            }
            catch (System.Exception ex)
            {
                ret = ReturnMessageFromException(ex);
            }

            END:
            return ret;
        }

        /// <summary>
        /// Disconnect measuring instruments.
        /// </summary>
        /// <param name="comPort">
        /// Port number of the COM port<para />
        /// If zero is specified, process the measuring instruments that were "auto-connected".
        /// </param>
        /// <returns>
        /// <see cref="ReturnMessage"/><para />
        /// Processing results
        /// </returns>
        public ReturnMessage DisConnect(int comPort = 0)
        {
            try
            {
                // Port 0 resolves to the auto-selected instrument. An unknown port, or port 0 with
                // no auto-selection, returns 10 or 100 without a native call.
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }

                int res = CMMISDK_API.CMMISDK_Disconnect((int)instrumentNumber);

                ReturnMessage ret = ReturnMessageFromErrorCode(res, instrumentNumber);

                // A failed native disconnect leaves tracking and auto-selection untouched, so the
                // instrument stays reachable through its port.
                if (!ErrorDefine.IsNormalCode(res))
                {
                    return ret;
                }

                // A disconnect made through port 0, or of the auto-selected instrument by its
                // explicit port number, clears the auto-selection.
                if (comPort == 0 || instrumentNumber == AutoSelectedInstrumentNumber)
                {
                    AutoSelectedInstrumentNumber = null;
                }

                // Removal goes by instrument number rather than by port, so every element with
                // that number is dropped, whichever port it was tracked under.
                ConnectedInstrumentNumbers.RemoveAll((ele) => ele.InstrumentNumber == instrumentNumber);

                return ret;
            }
            catch (System.Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Get a list of measuring instruments.
        /// </summary>
        /// <param name="deviceList">
        /// [Out]
        /// Device list<para />
        /// "key" is the port number, and "value" is the instrument name (serial number).<para />
        /// </param>
        /// <param name="isAll">
        /// If true, it will be a list of all devices connected to the port.<para />
        /// If false, it will be a list of devices that are supported by this SDK.
        /// </param>
        /// <returns>
        /// <see cref="ReturnMessage"/><para />
        /// Processing results
        /// </returns>
        public ReturnMessage GetDeviceList(out Dictionary<int, string> deviceList, bool isAll = false)
        {
            // deviceList is created before the try, so the caller gets a dictionary, possibly
            // partly filled, even when an exception is mapped to an error code.
            deviceList = new Dictionary<int, string>();
            try
            {
                // Matches "COM" followed by one to three digits that do not start with 0, so a WMI
                // name such as "USB Serial Device (COM12)" yields port 12. Only the first match in
                // a name is used.
                Regex regex = new Regex(@"COM(?<Number>[1-9][0-9]?[0-9]?)");

                // Win32_PnPEntity is the WMI class that lists Plug and Play devices; each
                // instance's Name is searched for a COM port.
                using (ManagementClass mc = new ManagementClass("Win32_PnPEntity"))
                {
                    foreach (ManagementObject mo in mc.GetInstances())
                    {
                        var nameObject = mo.GetPropertyValue("Name");
                        if (nameObject != null)
                        {
                            var nameStr = nameObject.ToString();

                            var match = regex.Match(nameStr);
                            if (match.Success)
                            {
                                if (!isAll)
                                {
                                    // Unless isAll is set, a device is kept only when its
                                    // lower-cased name contains one of SupportPnPDeviceNames, also
                                    // lower-cased.
                                    if (!SupportPnPDeviceNames.Where((support) => nameStr.ToLower().Contains(support.ToLower())).Any())
                                    {
                                        continue;
                                    }
                                }

                                //get serial number
                                var comPort = int.Parse(match.Groups["Number"].Value);
                                var port = new CMMISDK_Port()
                                {
                                    port_name = ByteArrayFromString(string.Format("COM{0}", comPort), 32)
                                };

                                int number = 0;
                                // Each candidate port is probed with a temporary native connect,
                                // an info read and a disconnect. Ports where the connect fails are
                                // left out of the list, and the disconnect result is not checked.
                                int res = CMMISDK_API.CMMISDK_Connect(ref port, ref number);
                                if (ErrorDefine.IsNormalCode(res))
                                {
                                    CMMISDK_InstrumentInfo info = new CMMISDK_InstrumentInfo();
                                    res = CMMISDK_API.CMMISDK_GetInstrumentInfo(number, ref info);
                                    if (ErrorDefine.IsNormalCode(res))
                                    {
                                        var name = StringFromByteArray(info.InstrumentName);
                                        // The listed name is the instrument name up to its first
                                        // zero byte, followed by the serial number in parentheses;
                                        // name "X" with serial 123, for example, gives "X(123)".
                                        name += "(" + info.SerialNo.ToString() + ")";
                                        // Add throws ArgumentException when two device names
                                        // resolve to the same port. That ends the scan, and
                                        // ReturnMessageFromException reports 200.
                                        deviceList.Add(comPort, name);
                                    }
                                    res = CMMISDK_API.CMMISDK_Disconnect(number);
                                }
                            }
                        }
                    }
                }

                // When instruments are tracked, the first tracked port is passed to Connect.
                // Connect disconnects the instrument tracked there, opens a new connection and
                // keeps its auto-selection. The result of that call is discarded, and other
                // tracked ports are not touched.
                if (ConnectedInstrumentNumbers.Count > 0)
                {
                    Connect(ConnectedInstrumentNumbers[0].ComPort);
                }

                // The result is 0 when at least one device was listed and 10 when none was; it
                // does not reflect the reconnect above.
                return new ReturnMessage() { errorCode = (deviceList.Any()) ? 0 : 10 };
            }
            catch (System.Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Get measuring instruments information.
        /// </summary>
        /// <param name="info">
        /// [Out]
        /// Instrument information
        /// </param>
        /// <param name="comPort">
        /// Port number of the COM port<para />
        /// If zero is specified, process the measuring instruments that were "auto-connected".
        /// </param>
        /// <returns>
        /// <see cref="ReturnMessage"/><para />
        /// Processing results
        /// </returns>
        public ReturnMessage GetInstrumentInfo(out InstrumentInfo info, int comPort = 0)
        {
            // info stays null unless the extended lookup succeeds. On success only the name,
            // serial number and version string are copied from InstrumentInfoEx.
            info = null;

            try
            {
                InstrumentInfoEx infoEx;

                // The extended overload does the port lookup and the native call, and its
                // ReturnMessage, including any warning tags, is returned as is.
                var ret = GetInstrumentInfo(out infoEx, comPort);
                if (ErrorDefine.IsNormalCode(ret.errorCode))
                {
                    info = new InstrumentInfo()
                    {
                        Name = infoEx.Name,
                        SerialNum = infoEx.SerialNum,
                        Version = infoEx.Version
                    };
                }

                return ret;
            }
            catch (System.Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Get measuring instruments information.
        /// </summary>
        /// <param name="info">
        /// [Out]
        /// Instrument information
        /// </param>
        /// <param name="comPort">
        /// Port number of the COM port<para />
        /// If zero is specified, process the measuring instruments that were "auto-connected".
        /// </param>
        /// <returns>
        /// <see cref="ReturnMessage"/><para />
        /// Processing results
        /// </returns>
        public ReturnMessage GetInstrumentInfo(out InstrumentInfoEx info, int comPort = 0)
        {
            info = null;

            try
            {
                int res;

                // An unresolved port gives code 10 or 100, and info stays null.
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    res = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    CMMISDK_InstrumentInfo apiInfo = new CMMISDK_InstrumentInfo();

                    res = CMMISDK_API.CMMISDK_GetInstrumentInfo((int)instrumentNumber, ref apiInfo);
                    if (ErrorDefine.IsNormalCode(res))
                    {
                        // Version is formatted as the major part, a two-digit minor part and a
                        // four-digit free field; 1, 2 and 34, for example, give "1.02.0034".
                        // StringFromByteArray cuts the name at its first zero byte. The wavelength
                        // fields and DataSize are copied unchanged.
                        info = new InstrumentInfoEx()
                        {
                            SerialNum = apiInfo.SerialNo,
                            WaveLengthStart = apiInfo.WaveLengthStart,
                            WaveLengthEnd = apiInfo.WaveLengthEnd,
                            WaveLengthPitch = apiInfo.WaveLengthPitch,
                            DataSize = apiInfo.DataSize,
                            Version = string.Format("{0}.{1:00}.{2:0000}", apiInfo.VersionMajor, apiInfo.VersionMinor, apiInfo.VersionFree),
                            Name = StringFromByteArray(apiInfo.InstrumentName)
                        };
                    }
                }

                // Code 1 from the info call is returned as 0 with warning tags. When the port did
                // not resolve, instrumentNumber is null and no warnings are read.
                return ReturnMessageFromErrorCode(res, instrumentNumber);
            }
            catch (System.Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Get SDK version.
        /// </summary>
        /// <param name="version">
        /// [Out]
        /// SDK version
        /// </param>
        /// <returns>
        /// <see cref="ReturnMessage"/><para />
        /// Processing results
        /// </returns>
        public ReturnMessage GetSDKVersion(out string version)
        {
            version = null;

            try
            {
                int code;

                Version sdkVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                if (sdkVersion == null)
                {
                    // A missing assembly version reports 200 and leaves version null.
                    code = 200;
                }
                else
                {
                    version = string.Format("CM-MISDK : {0}.{1}.{2}.{3}", sdkVersion.Major, sdkVersion.Minor, sdkVersion.Build, sdkVersion.Revision);
                    code = 0;
                }
                return ReturnMessageFromErrorCode(code, null);
            }
            catch (System.Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Get current calibration state.
        /// </summary>
        /// <param name="calStatus">
        /// [Out]
        /// Current calibration status.
        /// Refer to <see cref="CalStatus"/> for more information.
        /// </param>
        /// <param name="comPort">
        /// Port number of the COM port<para />
        /// If zero is specified, process the measuring instruments that were "auto-connected".
        /// </param>
        /// <returns>
        /// <see cref="ReturnMessage"/><para />
        /// Processing results
        /// </returns>
        public ReturnMessage GetCalibrationStatus(out CalStatus calStatus, int comPort = 0)
        {
            // StatusZero is what the caller sees when the port does not resolve or an exception is
            // caught.
            calStatus = CalStatus.StatusZero;

            try
            {
                int res;

                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    res = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    int calStatusRes = 0;
                    res = CMMISDK_API.CMMISDK_GetCalibrationStatus((int)instrumentNumber, ref calStatusRes);
                    // The native integer is cast to CalStatus without a range check, even when res
                    // is a failure code. The value is then whatever the native call left in
                    // calStatusRes, or 0 if the call left it unchanged.
                    calStatus = (CalStatus)calStatusRes;
                }

                return ReturnMessageFromErrorCode(res, instrumentNumber);
            }
            catch (System.Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Execute zero calibration.
        /// </summary>
        /// <param name="comPort">
        /// Port number of the COM port<para />
        /// If zero is specified, process the measuring instruments that were "auto-connected".
        /// </param>
        /// <returns>
        /// <see cref="ReturnMessage"/><para />
        /// Processing results
        /// </returns>
        public ReturnMessage PerformZeroCalibration(int comPort = 0)
        {
            try
            {
                int res;

                // Resolves the port, calls the native routine only when an instrument is found,
                // and maps the code, reading warnings when the code is 1.
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    res = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    res = CMMISDK_API.CMMISDK_PerformZeroCalibration((int)instrumentNumber);
                }

                return ReturnMessageFromErrorCode(res, instrumentNumber);
            }
            catch (System.Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Execute white calibration.
        /// </summary>
        /// <param name="comPort">
        /// Port number of the COM port<para />
        /// If zero is specified, process the measuring instruments that were "auto-connected".
        /// </param>
        /// <returns>
        /// <see cref="ReturnMessage"/><para />
        /// Processing results
        /// </returns>
        public ReturnMessage PerformWhiteCalibration(int comPort = 0)
        {
            try
            {
                int res;

                // Follows the same lookup-then-call pattern as zero calibration; an unresolved
                // port yields 10 or 100 with no native call.
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    res = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    res = CMMISDK_API.CMMISDK_PerformWhiteCalibration((int)instrumentNumber);
                }

                return ReturnMessageFromErrorCode(res, instrumentNumber);
            }
            catch (System.Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Execute gloss calibration.
        /// </summary>
        /// <param name="comPort">
        /// Port number of the COM port<para />
        /// If zero is specified, process the measuring instruments that were "auto-connected".
        /// </param>
        /// <returns>
        /// <see cref="ReturnMessage"/><para />
        /// Processing results
        /// </returns>
        public ReturnMessage PerformGlossCalibration(int comPort = 0)
        {
            try
            {
                int res;

                // Follows the same lookup-then-call pattern; code 1 from the native gloss
                // calibration is reported as 0 with its warning tags.
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    res = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    res = CMMISDK_API.CMMISDK_PerformGlossCalibration((int)instrumentNumber);
                }

                return ReturnMessageFromErrorCode(res, instrumentNumber);
            }
            catch (System.Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Execute user calibration.
        /// </summary>
        /// <param name="comPort">
        /// Port number of the COM port<para />
        /// If zero is specified, process the measuring instruments that were "auto-connected".
        /// </param>
        /// <returns>
        /// <see cref="ReturnMessage"/><para />
        /// Processing results
        /// </returns>
        public ReturnMessage PerformUserCalibration(int comPort = 0)
        {
            try
            {
                int res;

                // Follows the same lookup-then-call pattern; an exception in the lookup or the
                // call is mapped by ReturnMessageFromException.
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    res = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    res = CMMISDK_API.CMMISDK_PerformUserCalibration((int)instrumentNumber);
                }

                return ReturnMessageFromErrorCode(res, instrumentNumber);
            }
            catch (System.Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Perform measurement.
        /// </summary>
        /// <param name="comPort">
        /// Port number of the COM port<para />
        /// If zero is specified, process the measuring instruments that were "auto-connected".
        /// </param>
        /// <returns>
        /// <see cref="ReturnMessage"/><para />
        /// Processing results
        /// </returns>
        public ReturnMessage PerformMeasurement(int comPort = 0)
        {
            try
            {
                int res;

                // Follows the same lookup-then-call pattern. The measurement state is read
                // afterwards with PollingMeasurement, and a running measurement can be stopped
                // with CancelMeasurement.
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    res = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    res = CMMISDK_API.CMMISDK_PerformMeasurement((int)instrumentNumber);
                }

                return ReturnMessageFromErrorCode(res, instrumentNumber);
            }
            catch (System.Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Get the state of the measurement.
        /// </summary>
        /// <param name="measStatus">
        /// [Out]
        /// Measuring status
        /// Refer to <see cref="MeasStatus"/> for more information.
        /// </param>
        /// <param name="comPort">
        /// Port number of the COM port<para />
        /// If zero is specified, process the measuring instruments that were "auto-connected".
        /// </param>
        /// <returns>
        /// <see cref="ReturnMessage"/><para />
        /// Processing results
        /// </returns>
        public ReturnMessage PollingMeasurement(out MeasStatus measStatus, int comPort = 0)
        {
            // Idling is what the caller sees when the port does not resolve or an exception is
            // caught.
            measStatus = MeasStatus.Idling;

            try
            {
                int res;

                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    res = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    int measStatusRes = 0;
                    res = CMMISDK_API.CMMISDK_PollingMeasurement((int)instrumentNumber, ref measStatusRes);
                    // As with calibration status, the native integer is cast to MeasStatus without
                    // a range check, even when res is a failure code; the value is 0 if the call
                    // left it unchanged.
                    measStatus = (MeasStatus)measStatusRes;
                }

                return ReturnMessageFromErrorCode(res, instrumentNumber);
            }
            catch (System.Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Stops the measurement.
        /// </summary>
        /// <param name="comPort">
        /// Port number of the COM port<para />
        /// If zero is specified, process the measuring instruments that were "auto-connected".
        /// </param>
        /// <returns>
        /// <see cref="ReturnMessage"/><para />
        /// Processing results
        /// </returns>
        public ReturnMessage CancelMeasurement(int comPort = 0)
        {
            try
            {
                int res;

                // Follows the same lookup-then-call pattern; the instrument stays connected and
                // tracked after a cancel.
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    res = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    res = CMMISDK_API.CMMISDK_CancelMeasurement((int)instrumentNumber);
                }

                return ReturnMessageFromErrorCode(res, instrumentNumber);
            }
            catch (System.Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }
    }
}
