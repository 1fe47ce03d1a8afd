/*
 * Wraps native instrument calls from CMMISDK_JIG_API in methods that return a ReturnMessage
 * instead of a raw integer code. Each method takes the same path: it resolves comPort to an
 * instrument number and, if that works, calls one native function. If it does not, it takes the
 * code from ErrorCodeFromFomPort instead. The final code and the instrument number go to
 * ReturnMessageFromErrorCode, and any exception inside the try block goes to
 * ReturnMessageFromException instead of reaching the caller. Out parameters get defaults before
 * the try block, and every capability getter runs through one of the two GetCapabilitySub
 * overloads.
 */
using Dradevio.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using API = Dradevio.CMMISDK.API;
using ApiMethod = Dradevio.CMMISDK.API.CMMISDK_JIG_API;


namespace Dradevio
{
    /// <summary>
    /// This class is simply corresponded to a native dll.
    /// </summary>
    public partial class ColorManagementMISDK
    {
        /// <summary>
        /// Reads three lamp ratios from the instrument behind comPort; the ratios are only
        /// meaningful when the returned message reports a normal code.
        /// </summary>
        public ReturnMessage CheckLampIntensity(out int ratio1, out int ratio2, out int ratio3, int comPort = 0)
        {
            // The chained assignment zeroes all three outputs before the try block, because the
            // catch path returns without touching them and C# requires out parameters to be
            // assigned on every path.
            ratio1 = (int)(ratio2 = ratio3 = 0);
            // apiRet starts at CMMISDK_PARAM and is always overwritten on both branches below, so
            // that start value is never what this method reports.
            try
            {
                //---------------------------------------------
                int apiRet = ErrorDefine.CMMISDK_PARAM;
                //---------------------------------------------
                int? instNo = InstrumentNumberFromComPort(comPort);
                // A null instrument number means no native call is made; the code from
                // ErrorCodeFromFomPort replaces the placeholder, and the null instNo is still
                // handed to ReturnMessageFromErrorCode.
                if (instNo == null)
                {
                    apiRet = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // The out variables are passed by ref, so the native call writes the ratios
                    // straight into the caller's variables; nothing clears them when the code is
                    // abnormal, so callers check the message before using them.
                    apiRet = ApiMethod.CMMISDK_CheckLampIntensity(instNo.Value, ref ratio1, ref ratio2, ref ratio3);
                }
                //---------------------------------------------
                ReturnMessage retMessage = ColorManagementMISDK.ReturnMessageFromErrorCode(apiRet, instNo);
                return retMessage;
            }
            catch (Exception ex)
            {
                // Exceptions from the interop call or elsewhere become a ReturnMessage; the ratios
                // keep whatever values they held when the exception was thrown.
                return ColorManagementMISDK.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Writes each metric in the dictionary to the instrument with one native call per entry.
        /// </summary>
        public ReturnMessage SetMetrics(Dictionary<MetricsId, uint> info, int comPort = 0)
        {
            try
            {
                //---------------------------------------------
                int apiRet = ErrorDefine.CMMISDK_PARAM;
                //---------------------------------------------
                int? instNo = InstrumentNumberFromComPort(comPort);
                if (instNo == null)
                {
                    apiRet = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // With a null or empty dictionary nothing is sent and apiRet keeps its
                    // CMMISDK_PARAM start value, so the caller gets that code back rather than a
                    // success.
                    if (info != null && info.Any())
                    {
                        // Entries are sent in the dictionary's enumeration order, each key cast to
                        // int as the metric id and each value passed unchanged.
                        foreach (var item in info)
                        {
                            apiRet = ApiMethod.CMMISDK_SetMetrics(instNo.Value, (int)item.Key, item.Value);

                            // The first abnormal code ends the loop and is the one reported.
                            // Entries sent before it stay written and later ones are never sent:
                            // with three entries where the second fails, the first is applied, the
                            // third is not attempted, and the second's code comes back.
                            if (ErrorDefine.IsNormalCode(apiRet) == false)
                            {
                                break;
                            }
                        }
                    }
                }
                //---------------------------------------------
                ReturnMessage retMessage = ColorManagementMISDK.ReturnMessageFromErrorCode(apiRet, instNo);
                return retMessage;
            }
            catch (Exception ex)
            {
                return ColorManagementMISDK.ReturnMessageFromException(ex);
            }
        }

        public ReturnMessage GetMetrics(out Dictionary<MetricsId, uint> info, int comPort = 0)
        {
            // info stays null when the port does not resolve, so a null dictionary means no
            // instrument was queried.
            info = null;
            try
            {
                //---------------------------------------------
                int apiRet = ErrorDefine.CMMISDK_PARAM;
                //---------------------------------------------
                int? instNo = InstrumentNumberFromComPort(comPort);
                if (instNo == null)
                {
                    apiRet = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // The dictionary is created once an instrument is known, so a non-null result
                    // can still be partial when the message reports an error.
                    info = new Dictionary<MetricsId, uint>();
                    // The ids to query come from the native enum API._CMMISDK_MetricsId, not from
                    // MetricsId; each id is cast to MetricsId when stored, so the two enums need
                    // the same numeric values.
                    var allItems = typeof(API._CMMISDK_MetricsId).GetEnumValues();
                    // Unboxing each enum value as int needs the enum's underlying type to be int;
                    // otherwise the cast throws and the catch block turns it into the returned
                    // message.
                    foreach (int item in allItems)
                    {
                        uint value = 0;
                        apiRet = ApiMethod.CMMISDK_GetMetrics(instNo.Value, item, ref value);
                        // Only a normal code stores a value; a CMMISDK_PARAM reply skips that id
                        // and moves to the next, so metrics the instrument rejects that way are
                        // simply absent from info.
                        if (ErrorDefine.IsNormalCode(apiRet) == true)
                        {
                            info[(MetricsId)item] = value;
                        }
                        else if (apiRet != ErrorDefine.CMMISDK_PARAM)
                        {
                            // Any code other than normal or CMMISDK_PARAM stops the loop; metrics
                            // read before it stay in info and that code is what the caller
                            // receives.
                            break;
                        }
                    }
                    // When the loop runs to the end, the result passed on is 0, so skipped metrics
                    // do not turn into an error. If the loop stopped on an abnormal code, that code
                    // is reported. The caller sees only the metrics that went into the dictionary.
                    if (apiRet == ErrorDefine.CMMISDK_PARAM || ErrorDefine.IsNormalCode(apiRet))
                    {
                        // If the enum had no values the loop would not run, and the CMMISDK_PARAM
                        // start value would also be replaced by CMMISDK_NORMAL here.
                        apiRet = ErrorDefine.CMMISDK_NORMAL;
                    }
                }
                //---------------------------------------------
                ReturnMessage retMessage = ColorManagementMISDK.ReturnMessageFromErrorCode(apiRet, instNo);
                return retMessage;
            }
            catch (Exception ex)
            {
                return ColorManagementMISDK.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Sends one on/off operation mode setting to the instrument.
        /// </summary>
        public ReturnMessage SetOperationMode(OnOff mode, int comPort = 0)
        {
            try
            {
                //---------------------------------------------
                int apiRet = ErrorDefine.CMMISDK_PARAM;
                //---------------------------------------------
                int? instNo = InstrumentNumberFromComPort(comPort);
                if (instNo == null)
                {
                    apiRet = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // The OnOff value is sent as its integer, so the enum's numbers are what the
                    // native call receives.
                    apiRet = ApiMethod.CMMISDK_SetOperationMode(instNo.Value, (int)mode);
                }
                //---------------------------------------------
                ReturnMessage retMessage = ColorManagementMISDK.ReturnMessageFromErrorCode(apiRet, instNo);
                return retMessage;
            }
            catch (Exception ex)
            {
                return ColorManagementMISDK.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Sends a single key press to the instrument.
        /// </summary>
        public ReturnMessage PressKey(KeyInfo key_info, int comPort = 0)
        {
            try
            {
                //---------------------------------------------
                int apiRet = ErrorDefine.CMMISDK_PARAM;
                //---------------------------------------------
                int? instNo = InstrumentNumberFromComPort(comPort);
                if (instNo == null)
                {
                    apiRet = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // KeyInfo is passed as its integer value, with no check here that it names a
                    // defined member.
                    apiRet = ApiMethod.CMMISDK_PressKey(instNo.Value, (int)key_info);
                }
                //---------------------------------------------
                ReturnMessage retMessage = ColorManagementMISDK.ReturnMessageFromErrorCode(apiRet, instNo);
                return retMessage;
            }
            catch (Exception ex)
            {
                return ColorManagementMISDK.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Fetches the instrument's screen image into the supplied ImageInfo.
        /// </summary>
        public ReturnMessage GetScreenImage(ImageInfo image_info, int comPort = 0)
        {
            try
            {
                //---------------------------------------------
                int apiRet = ErrorDefine.CMMISDK_PARAM;
                //---------------------------------------------
                int? instNo = InstrumentNumberFromComPort(comPort);
                if (instNo == null)
                {
                    apiRet = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // The unmanaged buffer is built from the CMMISDK_Image type and disposed when
                    // the using block ends, so everything taken from it is copied out inside the
                    // block.
                    using (var imageStruct = new SafeUnmanagedPtr(typeof(API.CMMISDK_Image)))
                    {
                        apiRet = ApiMethod.CMMISDK_GetScreenImage(instNo.Value, imageStruct.Ptr);
                        // image_info is written only on a normal code; on any other code its
                        // fields keep what the caller put in them.
                        if (ErrorDefine.IsNormalCode(apiRet))
                        {
                            // ToStructure gives a managed copy of the native structure, and ToList
                            // copies its data array into a new list, so image_info holds nothing
                            // tied to the freed buffer.
                            var image = imageStruct.ToStructure<API.CMMISDK_Image>();
                            image_info.width = image.width;
                            image_info.height = image.height;
                            image_info.data = image.data.ToList();
                        }
                    }
                }
                //---------------------------------------------
                ReturnMessage retMessage = ColorManagementMISDK.ReturnMessageFromErrorCode(apiRet, instNo);
                return retMessage;
            }
            catch (Exception ex)
            {
                return ColorManagementMISDK.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Enables or disables instrument functions, one native call per dictionary entry.
        /// </summary>
        public ReturnMessage SetFunctionEnable(Dictionary<FunctionId, OnOff> func_info, int comPort = 0)
        {
            try
            {
                //---------------------------------------------
                int apiRet = ErrorDefine.CMMISDK_PARAM;
                //---------------------------------------------
                int? instNo = InstrumentNumberFromComPort(comPort);
                if (instNo == null)
                {
                    apiRet = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // A null or empty dictionary sends nothing and returns the CMMISDK_PARAM start
                    // value, the same as SetMetrics.
                    if (func_info != null && func_info.Any())
                    {
                        foreach (var item in func_info)
                        {
                            // Both the function id and its OnOff state are cast to int. The loop
                            // stops on the first abnormal code, leaving earlier entries applied
                            // and later ones unsent.
                            apiRet = ApiMethod.CMMISDK_SetFunctionEnable(instNo.Value, (int)item.Key, (int)item.Value);
                            if (ErrorDefine.IsNormalCode(apiRet) == false)
                            {
                                break;
                            }
                        }
                    }
                }
                //---------------------------------------------
                ReturnMessage retMessage = ColorManagementMISDK.ReturnMessageFromErrorCode(apiRet, instNo);
                return retMessage;
            }
            catch (Exception ex)
            {
                return ColorManagementMISDK.ReturnMessageFromException(ex);
            }
        }

        public ReturnMessage GetFunctionEnable(out Dictionary<FunctionId, OnOff> func_info, int comPort = 0)
        {
            // func_info stays null unless an instrument number is found.
            func_info = null;
            try
            {
                //---------------------------------------------
                int apiRet = ErrorDefine.CMMISDK_PARAM;
                //---------------------------------------------
                int? instNo = InstrumentNumberFromComPort(comPort);
                if (instNo == null)
                {
                    apiRet = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // The dictionary is created before any query, so it is returned even when the
                    // loop ends on an error.
                    func_info = new Dictionary<FunctionId, OnOff>();
                    // The queried ids are every value of the native API._CMMISDK_FunctionId enum,
                    // each cast to FunctionId when stored.
                    var allItems = typeof(API._CMMISDK_FunctionId).GetEnumValues();
                    foreach (int item in allItems)
                    {
                        // tmpRet is kept apart from apiRet, so a skipped id does not change the
                        // reported result; apiRet changes only on a success or on the code that
                        // stops the loop.
                        int tmpValue = 0;
                        int tmpRet = ApiMethod.CMMISDK_GetFunctionEnable(instNo.Value, item, ref tmpValue);
                        if (ErrorDefine.IsNormalCode(tmpRet) == true)
                        {
                            // The native integer is cast to OnOff without checking it is a defined
                            // member.
                            func_info[(FunctionId)item] = (OnOff)tmpValue;
                            apiRet = tmpRet;
                        }
                        else if (tmpRet == ErrorDefine.CMMISDK_PARAM
                            || tmpRet == 190)
                        {
                            // Ids answered with CMMISDK_PARAM or 190 are skipped, and nothing
                            // resets apiRet afterwards as GetMetrics does. If every id is skipped,
                            // the CMMISDK_PARAM start value is reported with an empty dictionary.
                            // For ids A, B, C answering normal, 190, CMMISDK_PARAM, func_info
                            // holds only A and A's normal code is returned.
                            continue;
                        }
                        else
                        {
                            // A failing code replaces any earlier success code, and the entries
                            // read before it stay in func_info.
                            apiRet = tmpRet;
                            break;
                        }
                    }
                }
                //---------------------------------------------
                ReturnMessage retMessage = ColorManagementMISDK.ReturnMessageFromErrorCode(apiRet, instNo);
                return retMessage;
            }
            catch (Exception ex)
            {
                return ColorManagementMISDK.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Writes the annual calibration date to the instrument.
        /// </summary>
        public ReturnMessage SetAnnualCalibrationDate(DateTime date, int comPort = 0)
        {
            try
            {
                //---------------------------------------------
                int apiRet = ErrorDefine.CMMISDK_PARAM;
                //---------------------------------------------
                int? instNo = InstrumentNumberFromComPort(comPort);
                if (instNo == null)
                {
                    apiRet = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // ToApiDateTime converts the date before the call; the struct goes by ref
                    // because the native signature declares it so.
                    API.CMMISDK_DateTime value = ToApiDateTime(date, true);
                    apiRet = ApiMethod.CMMISDK_SetAnnualCalibrationDate(instNo.Value, ref value);
                }
                //---------------------------------------------
                ReturnMessage retMessage = ColorManagementMISDK.ReturnMessageFromErrorCode(apiRet, instNo);
                return retMessage;
            }
            catch (Exception ex)
            {
                return ColorManagementMISDK.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Reads the annual calibration date from the instrument.
        /// </summary>
        public ReturnMessage GetAnnualCalibrationDate(out DateTime date, int comPort = 0)
        {
            // date stays DateTime.MinValue unless the native read succeeds, so MinValue on return
            // means no date was obtained.
            date = DateTime.MinValue;
            try
            {
                //---------------------------------------------
                int apiRet = ErrorDefine.CMMISDK_PARAM;
                //---------------------------------------------
                int? instNo = InstrumentNumberFromComPort(comPort);
                if (instNo == null)
                {
                    apiRet = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    API.CMMISDK_DateTime value = new API.CMMISDK_DateTime();
                    apiRet = ApiMethod.CMMISDK_GetAnnualCalibrationDate(instNo.Value, ref value);
                    if (ErrorDefine.IsNormalCode(apiRet))
                    {
                        // The conversion uses the same true second argument as ToApiDateTime in
                        // SetAnnualCalibrationDate.
                        date = ToDateTime(value, true);
                    }
                }
                //---------------------------------------------
                ReturnMessage retMessage = ColorManagementMISDK.ReturnMessageFromErrorCode(apiRet, instNo);
                return retMessage;
            }
            catch (Exception ex)
            {
                return ColorManagementMISDK.ReturnMessageFromException(ex);
            }
        }

        public ReturnMessage SetAnnualCalibrationInterval(int interval, int comPort = 0)
        {
            try
            {
                //---------------------------------------------
                int apiRet = ErrorDefine.CMMISDK_PARAM;
                //---------------------------------------------
                int? instNo = InstrumentNumberFromComPort(comPort);
                if (instNo == null)
                {
                    apiRet = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // No range check is made here; the interval reaches the native call unchanged.
                    apiRet = ApiMethod.CMMISDK_SetAnnualCalibrationInterval(instNo.Value, interval);
                }
                //---------------------------------------------
                ReturnMessage retMessage = ColorManagementMISDK.ReturnMessageFromErrorCode(apiRet, instNo);
                return retMessage;
            }
            catch (Exception ex)
            {
                return ColorManagementMISDK.ReturnMessageFromException(ex);
            }
        }

        public ReturnMessage GetAnnualCalibrationInterval(out int interval, int comPort = 0)
        {
            // interval is zeroed first, which is the value the caller sees when the port does not
            // resolve.
            interval = 0;
            try
            {
                //---------------------------------------------
                int apiRet = ErrorDefine.CMMISDK_PARAM;
                //---------------------------------------------
                int? instNo = InstrumentNumberFromComPort(comPort);
                if (instNo == null)
                {
                    apiRet = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // interval is passed by ref and returned with whatever the native call left in
                    // it; apiRet is not checked first, so the value is used only after the message
                    // is checked.
                    apiRet = ApiMethod.CMMISDK_GetAnnualCalibrationInterval(instNo.Value, ref interval);
                }
                //---------------------------------------------
                ReturnMessage retMessage = ColorManagementMISDK.ReturnMessageFromErrorCode(apiRet, instNo);
                return retMessage;
            }
            catch (Exception ex)
            {
                return ColorManagementMISDK.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 定義 GetCapability の委譲型
        /// </summary>
        /// <param name="instNum">Instrument no.</param>
        /// <param name="cap">Capability</param>
        /// <returns>Result</returns>
        protected delegate int GetCapabilityDelegate(int instNum, ref API.CMMISDK_Capability cap);

        /// <summary>
        /// Shared body of the capability getters that take no extra argument. The delegate picks
        /// which native query runs, and port resolution, error mapping and exception handling are
        /// the same for all of them.
        /// </summary>
        protected ReturnMessage GetCapabilitySub(
            GetCapabilityDelegate getCapability,
            out CapType capType,
            out List<int> capList,
            int comPort = 0)
        {
            // CAPTYPE_LIST_SINGLE and null are the results on every failure path, so a null
            // capList, not capType, shows that nothing was read.
            capType = CapType.CAPTYPE_LIST_SINGLE;
            capList = null;
            try
            {
                //---------------------------------------------
                int apiRet = ErrorDefine.CMMISDK_PARAM;
                //---------------------------------------------
                int? instNo = InstrumentNumberFromComPort(comPort);
                if (instNo == null)
                {
                    apiRet = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // A fresh struct is passed by ref and filled by the native query through the
                    // delegate.
                    API.CMMISDK_Capability cap = new API.CMMISDK_Capability();
                    apiRet = getCapability.Invoke(instNo.Value, ref cap);
                    if (ErrorDefine.IsNormalCode(apiRet))
                    {
                        // cap_type is cast straight to CapType, so the managed enum relies on the
                        // native numbering.
                        capType = (CapType)cap.cap_type;
                        // Take(cap_size) keeps only the reported entries of the list array. A
                        // cap_size of 3 gives its first three elements; 0 or a negative value
                        // gives an empty list; a size beyond the array's length stops at its end.
                        capList = cap.list.Take(cap.cap_size).ToList();
                    }
                }
                //---------------------------------------------
                ReturnMessage retMessage = ColorManagementMISDK.ReturnMessageFromErrorCode(apiRet, instNo);
                return retMessage;
            }
            catch (Exception ex)
            {
                return ColorManagementMISDK.ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        ///  定義 GetCapabilityWithNum の委譲型
        /// </summary>
        /// <param name="instNum">Instrument no.</param>
        /// <param name="num"></param>
        /// <param name="cap">Capability</param>
        /// <returns>Result</returns>
        protected delegate int GetCapabilityWithNumDelegate(int instNum, int num, ref API.CMMISDK_Capability cap);

        /// <summary>
        /// Same as the overload above, except that num is forwarded as the native call's second
        /// argument. Only GetCapabilityOfObserver and GetCapabilityOfIlluminant use it.
        /// </summary>
        protected ReturnMessage GetCapabilitySub(
            GetCapabilityWithNumDelegate getCapability,
            int num,
            out CapType capType,
            out List<int> capList,
            int comPort = 0)
        {
            capType = CapType.CAPTYPE_LIST_SINGLE;
            capList = null;
            try
            {
                //---------------------------------------------
                int apiRet = ErrorDefine.CMMISDK_PARAM;
                //---------------------------------------------
                int? instNo = InstrumentNumberFromComPort(comPort);
                if (instNo == null)
                {
                    apiRet = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    API.CMMISDK_Capability cap = new API.CMMISDK_Capability();
                    // num is not validated here; it reaches the native query as given.
                    apiRet = getCapability.Invoke(instNo.Value, num, ref cap);
                    if (ErrorDefine.IsNormalCode(apiRet))
                    {
                        capType = (CapType)cap.cap_type;
                        // The same Take(cap_size) trimming applies, so capList never has more
                        // entries than the list array.
                        capList = cap.list.Take(cap.cap_size).ToList();
                    }
                }
                //---------------------------------------------
                ReturnMessage retMessage = ColorManagementMISDK.ReturnMessageFromErrorCode(apiRet, instNo);
                return retMessage;
            }
            catch (Exception ex)
            {
                return ColorManagementMISDK.ReturnMessageFromException(ex);
            }
        }

        // 取得 UV キャリブレーション条件
        public ReturnMessage GetCapabilityOfUvAdjustCond(out CapType capType, out List<int> capList, int comPort = 0)
        {
            // Each public getter builds a delegate over one static native method and passes it to
            // GetCapabilitySub. The native method's signature must match GetCapabilityDelegate
            // exactly or the line does not compile.
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfUvAdjustCond);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 測定エリア
        public ReturnMessage GetCapabilityOfMeasArea(out CapType capType, out List<int> capList, int comPort = 0)
        {
            // Results come back through capType and capList under the rules in GetCapabilitySub:
            // null capList on failure, trimmed to cap_size on success.
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfMeasArea);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 測定モード
        public ReturnMessage GetCapabilityOfMeasType(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfMeasType);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 測定幾何条件
        public ReturnMessage GetCapabilityOfMeasAngle(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfMeasAngle);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 傾き検出
        public ReturnMessage GetCapabilityOfTiltDetection(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfTiltDetection);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 測定モード
        public ReturnMessage GetCapabilityOfMeasMode(out CapType capType, out List<int> capList, int comPort = 0)
        {
            // GetCapabilityOfMeasType above and this getter share the same Japanese label but call
            // different native queries, CMMISDK_GetCapabilityOfMeasType and
            // CMMISDK_GetCapabilityOfMeasMode.
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfMeasMode);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 正反射処理
        public ReturnMessage GetCapabilityOfSpecularComponent(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfSpecularComponent);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 紫外成分
        public ReturnMessage GetCapabilityOfUv(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfUv);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 自動測定時の平均化回数
        public ReturnMessage GetCapabilityOfAutoAverageTimes(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfAutoAverageTimes);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 手動測定時の平均化回数
        public ReturnMessage GetCapabilityOfManuAverageTimes(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfManuAverageTimes);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 手動測定時のデータ保存方式
        public ReturnMessage GetCapabilityOfManuAverageSaveMode(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfManuAverageSaveMode);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 数値表示フォーマット
        public ReturnMessage GetCapabilityOfDisplayType(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfDisplayType);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 カスタムインデックス#N の観察条件
        public ReturnMessage GetCapabilityOfObserver(int num, out CapType capType, out List<int> capList, int comPort = 0)
        {
            // Uses the with-num delegate, so num is passed unchanged to
            // CMMISDK_GetCapabilityOfObserver as its second argument.
            GetCapabilityWithNumDelegate getCapability = new GetCapabilityWithNumDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfObserver);
            return GetCapabilitySub(getCapability, num, out capType, out capList, comPort);
        }

        //      取得 カスタムインデックス#N の光源条件
        public ReturnMessage GetCapabilityOfIlluminant(int num, out CapType capType, out List<int> capList, int comPort = 0)
        {
            // Like the observer getter, num goes unchanged to CMMISDK_GetCapabilityOfIlluminant,
            // and no range check is made on this side.
            GetCapabilityWithNumDelegate getCapability = new GetCapabilityWithNumDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfIlluminant);
            return GetCapabilitySub(getCapability, num, out capType, out capList, comPort);
        }

        // 取得 色空間選択
        public ReturnMessage GetCapabilityOfColorSpace(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfColorSpace);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 色差式選択
        public ReturnMessage GetCapabilityOfEquation(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfEquation);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // カスタムインデックス#N の色指標
        public ReturnMessage GetCapabilityOfCustomItem(out CapType capType, out List<int> capList, int comPort = 0)
        {
            // The public name and the native entry point differ: this getter calls
            // CMMISDK_GetCapabilityOfCustomIndex.
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfCustomIndex);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 数値表示指標
        public ReturnMessage GetCapabilityOfDisplayData(out CapType capType, out List<int> capList, int comPort = 0)
        {
            // The public name and the native entry point differ: this getter calls
            // CMMISDK_GetCapabilityOfDirection.
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfDirection);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 測定時にキャリブレーション対象になるターゲットカラー
        public ReturnMessage GetCapabilityOfSample(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfSample);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 決価方式
        public ReturnMessage GetCapabilityOfTarget(out CapType capType, out List<int> capList, int comPort = 0)
        {
            // Calls CMMISDK_GetCapabilityOfTarget; the delegate path and the failure defaults are
            // the same as for the other getters.
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfTarget);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 自動決価方式
        public ReturnMessage GetCapabilityOfAutoTarget(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfAutoTarget);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 自動決価方式のしきい値
        public ReturnMessage GetCapabilityOfAutoTargetThreshold(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfAutoTargetThreshold);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 決価フィルタ
        public ReturnMessage GetCapabilityOfTargetFilter(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfTargetFilter);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 決価データ上書き防止
        public ReturnMessage GetCapabilityOfTargetProtect(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfTargetProtect);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 許容値判定項目
        public ReturnMessage GetCapabilityOfToleranceItem(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfToleranceItem);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 測定時の許容差超過表示条件
        public ReturnMessage GetCapabilityOfWarningLevel(out CapType capType, out List<int> capList, int comPort = 0)
        {
            // Calls CMMISDK_GetCapabilityOfWarningLevel and passes comPort through unchanged for
            // port resolution.
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfWarningLevel);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 電源 ON 時のモード選択
        public ReturnMessage GetCapabilityOfInstrumentMode(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfInstrumentMode);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        //      取得 ユーザー情報の種類
        public ReturnMessage GetCapabilityOfUserType(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfUserType);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 自動印刷オン / オフ
        public ReturnMessage GetCapabilityOfAutoPrint(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfAutoPrint);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 インターフェース : 画面輝度
        public ReturnMessage GetCapabilityOfBrightness(out CapType capType, out List<int> capList, int comPort = 0)
        {
            // Calls CMMISDK_GetCapabilityOfBrightness; capList holds the entries the native query
            // reports, trimmed to cap_size.
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfBrightness);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 インターフェース : 液晶表示方向
        public ReturnMessage GetCapabilityOfScreenDirection(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfScreenDirection);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 インターフェース : 操作音
        public ReturnMessage GetCapabilityOfSound(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfSound);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 キャリブレーション定期確認時期
        public ReturnMessage GetCapabilityOfCalibrationInterval(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfCalibrationInterval);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 年次キャリブレーション機能
        public ReturnMessage GetCapabilityOfAnnualCalibration(out CapType capType, out List<int> capList, int comPort = 0)
        {
            // Calls CMMISDK_GetCapabilityOfAnnualCalibration; the date and interval for that
            // feature are read and written by the annual calibration methods earlier in this
            // class.
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfAnnualCalibration);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 ゼロ校正のスキップ
        public ReturnMessage GetCapabilityOfZeroCalibrationSkip(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfZeroCalibrationSkip);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 日時設定 : 日時の表記順
        public ReturnMessage GetCapabilityOfDateFormat(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfDateFormat);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 言語選択
        public ReturnMessage GetCapabilityOfLanguage(out CapType capType, out List<int> capList, int comPort = 0)
        {
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfLanguage);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 自動電源オフ
        public ReturnMessage GetCapabilityOfAutoPowerOff(out CapType capType, out List<int> capList, int comPort = 0)
        {
            // The public name and the native entry point differ: this getter calls
            // CMMISDK_GetCapabilityOfPowerSaving.
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfPowerSaving);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 測定機能の有効化
        public ReturnMessage GetCapabilityOfFunction(out CapType capType, out List<int> capList, int comPort = 0)
        {
            // Calls CMMISDK_GetCapabilityOfFunction, which is separate from the per-function
            // on/off states that GetFunctionEnable reads.
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfFunction);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }

        // 取得 分光マトリクス補正機能の有効化
        public ReturnMessage GetCapabilityOfSmcEnable(out CapType capType, out List<int> capList, int comPort = 0)
        {
            // Calls CMMISDK_GetCapabilityOfSmcEnable; as with every getter here, an exception is
            // turned into the returned message and capList stays null.
            GetCapabilityDelegate getCapability = new GetCapabilityDelegate(Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetCapabilityOfSmcEnable);
            return GetCapabilitySub(getCapability, out capType, out capList, comPort);
        }
    }
}
