/*
 * Wraps the native CMMISDK calls for UV adjustment and for common measurement settings in instance
 * methods that return a ReturnMessage rather than a raw error code. Every method follows one path.
 * InstrumentNumberFromComPort maps the comPort to an instrument number, and a null result ends the
 * call with the code from ErrorCodeFromFomPort. Otherwise the managed arguments are cast or packed
 * into API structs and the matching CMMISDK_API function runs. Most getters copy results into
 * their out parameters or the passed object only when ErrorDefine.IsNormalCode accepts the code,
 * and any exception raised inside the try becomes a ReturnMessage through
 * ReturnMessageFromException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using API = Dradevio.CMMISDK.API;

namespace Dradevio
{
    /// <summary>
    /// ColorManagementMISDK クラスは .NET サンプルプログラムで使用されるソースコードです、<br/>
    /// ソースコードを本番用プログラムにコピー後、利用してください。<br/>
    /// ----------------------------------------------------<br/>
    /// 2021年1月 製品名変更、比較モードサポートに伴いItemを修正<br/>
    /// 機能では、戻り値を Int32型から ReturnMessageに変更<br/>
    /// Int32型でのエラーコード取得は、返し値のエラーコードを参照してください。<br/>
    /// 関数名はCMMISDK_XXを省略して記載しています。
    /// </summary>
    public partial class ColorManagementMISDK
    {

        #region UV
        /// <summary>
        /// This function acquires the iso brightness.
        /// Decimal value is required. 
        /// (Example) D50 = 0.965720 , D65 = 1.047506
        /// </summary>
        /// <param name="data">Format of the Decimal Valiable</param>
        /// <param name="comPort">Port number to connect</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage GetIsoBrightnessForUvAdjust(UvAdjustIndex data, int comPort = 0)
        {
            // The whole body sits inside the try, so a failure in the port lookup, the native call
            // or the copy of results reaches the caller as a ReturnMessage instead of a thrown
            // exception. Every public method in this class follows this same shape, which keeps
            // one return type for device errors and managed failures alike.
            try
            {
                // errorCode is declared without a value. Each branch of the if below assigns it,
                // and the compiler checks that, so any new branch added here must also set it
                // before the final return.
                int errorCode;
                // instrumentNumber is nullable, and null means comPort does not map to an
                // instrument. The same value, null or not, is passed to ReturnMessageFromErrorCode
                // at the end, so both the port error and the native result are reported against
                // it.
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    // No native call is made for an unknown port. The error code comes from
                    // ErrorCodeFromFomPort instead, and data is left exactly as the caller passed
                    // it.
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // A fresh API struct receives the result by ref. Its fields are read only
                    // after the code has been checked, so nothing from a failed call reaches data.
                    API.CMMISDK_UvAdjustIndex apiData = new API.CMMISDK_UvAdjustIndex();
                    // The cast of instrumentNumber to int cannot fail here, because the null case
                    // was taken by the other branch of the if.
                    errorCode = API.CMMISDK_API.CMMISDK_GetIsoBrightnessForUvAdjust((int)instrumentNumber, ref apiData);

                    // This check gates the copy-back. On any code that ErrorDefine.IsNormalCode
                    // rejects, value and tolerance in data keep whatever the caller had set, so
                    // the ReturnMessage must be checked before those fields are trusted.
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // value and tolerance are copied field by field from the API struct into
                        // data. data therefore serves as the output of the method even though it
                        // is an ordinary parameter and not an out parameter.
                        data.value = apiData.value;
                        data.tolerance = apiData.tolerance;
                    }
                }
                // The code from either branch, port error or native result, becomes the returned
                // message, together with the instrument number, which is still null in the
                // port-error case.
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                // Exceptions are reported through ReturnMessageFromException, so the caller
                // handles a managed failure through the same ReturnMessage type as a device error.
                return ReturnMessageFromException(ex);
            }
        }
        /// <summary>
        /// This function acquires the iso brightness.
        /// Decimal value is required. 
        /// (Example) D50 = 0.965720 , D65 = 1.047506
        /// </summary>
        /// <param name="comPort">Port number to connect</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage GetIsoBrightnessForUvAdjust(UvAdjustDataType uvtype,UvAdjustIndex data, int comPort = 0)
        {
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    // As in the overload without uvtype, an unknown port skips the native call,
                    // and data is not touched.
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    API.CMMISDK_UvAdjustIndex apiData = new API.CMMISDK_UvAdjustIndex();
                    // This overload differs from the first only in its native entry point. uvtype
                    // is cast to int and passed as an extra argument to
                    // CMMISDK_GetEachIsoBrightnessForUvAdjust, while the struct, the normal-code
                    // check and the copy-back are the same.
                    errorCode = API.CMMISDK_API.CMMISDK_GetEachIsoBrightnessForUvAdjust((int)instrumentNumber,(int)uvtype, ref apiData);

                    // The same gate applies as in the overload without uvtype. On failure, data
                    // keeps its previous value and tolerance.
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        data.value = apiData.value;
                        data.tolerance = apiData.tolerance;
                    }
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// This function sets the WI/Tint of glazings for the UV instrument. 
        ///
        /// </summary>
        /// <param name="comPort">Port number to connect</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage SetGanzForUvAdjust(UvAdjustGG data, int comPort = 0)
        {
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // The API struct is built from the caller's object. count is copied as it is,
                    // and WI and Tint each go through ArrayFromList with 5 as the length argument.
                    // That size is used for both arrays wherever this class builds a UvAdjustGG to
                    // send.
                    API.CMMISDK_UvAdjustGG apiData = new API.CMMISDK_UvAdjustGG()
                    {
                        count = data.count,
                        WI = ArrayFromList<double>(data.WI, 5),
                        Tint = ArrayFromList<double>(data.Tint, 5)
                    };

                    // A set copies nothing back. apiData goes by ref but is not read after the
                    // call, so the error code is the only result of this method.
                    errorCode = API.CMMISDK_API.CMMISDK_SetGanzForUvAdjust((int)instrumentNumber, ref apiData);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// This function sets the WI/Tint of glazings for the UV instrument. 
        ///
        /// </summary>
        /// <param name="comPort">Port number to connect</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage SetGanzForUvAdjust(UvAdjustDataType uvtype, UvAdjustGG data, int comPort = 0)
        {
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    // An unknown port yields the port error code, and no struct is built, so
                    // ArrayFromList never runs on this path.
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // The packing matches the overload without uvtype: count is copied as it is,
                    // and WI and Tint are converted with 5 as the length argument.
                    API.CMMISDK_UvAdjustGG apiData = new API.CMMISDK_UvAdjustGG()
                    {
                        count = data.count,
                        WI = ArrayFromList<double>(data.WI, 5),
                        Tint = ArrayFromList<double>(data.Tint, 5)
                    };

                    // This is the per-type variant. uvtype, cast to int, is passed to
                    // CMMISDK_SetEachGanzForUvAdjust between the instrument number and the struct,
                    // and the error code is again the only result.
                    errorCode = API.CMMISDK_API.CMMISDK_SetEachGanzForUvAdjust((int)instrumentNumber, (int)uvtype, ref apiData);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// This function gets the WI/Tint of glazings for the UV instrument. 
        /// </summary>
        /// <param name="comPort">Port number to connect</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage GetGanzForUvAdjust(UvAdjustGG data, int comPort = 0)
        {
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // The struct starts empty and is filled by the native call. Its arrays are
                    // read only after a normal code.
                    API.CMMISDK_UvAdjustGG apiData = new API.CMMISDK_UvAdjustGG();
                    errorCode = API.CMMISDK_API.CMMISDK_GetGanzForUvAdjust((int)instrumentNumber, ref apiData);

                    // On a code that is not normal, count, WI and Tint in data stay as the caller
                    // left them.
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // count is copied separately from the lists, and the lists are not trimmed
                        // to it. WI and Tint get every element of the returned arrays, so with a
                        // count of 3 and five-element arrays both lists still hold five values.
                        data.count = apiData.count;
                        // ToList builds new lists and replaces the WI and Tint references in data
                        // rather than filling the existing lists. A list the caller kept a
                        // reference to before the call is therefore not changed.
                        data.WI = apiData.WI.ToList<double>();
                        data.Tint = apiData.Tint.ToList<double>();
                    }
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);

            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// This function gets the WI/Tint of glazings for the UV instrument. 
        /// </summary>
        /// <param name="comPort">Port number to connect</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage GetGanzForUvAdjust(UvAdjustDataType uvtype,UvAdjustGG data, int comPort = 0)
        {
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    API.CMMISDK_UvAdjustGG apiData = new API.CMMISDK_UvAdjustGG();
                    // uvtype, cast to int, selects the per-type native getter
                    // CMMISDK_GetEachGanzForUvAdjust. The copy-back below matches the overload
                    // without uvtype, including the replacement of the WI and Tint lists.
                    errorCode = API.CMMISDK_API.CMMISDK_GetEachGanzForUvAdjust((int)instrumentNumber, (int)uvtype, ref apiData);

                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        data.count = apiData.count;
                        data.WI = apiData.WI.ToList<double>();
                        data.Tint = apiData.Tint.ToList<double>();
                    }
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);

            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// This function sets the Calibration(or Measurement) data for the UV instrument. 
        /// </summary>
        /// <param name="dataFull">full data</param>
        /// <param name="dataCut">cut data</param>
        /// <param name="comPort">Port number to connect</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage SetDataForUvAdjust(UvAdjustDataType datatype,int num, List<double> dataFull, List<double> dataCut, int comPort = 0)
        {
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // dataFull and dataCut are each packed into their own CMMISDK_Data through
                    // ArrayFromList, with 39 as the length argument. That is the same size
                    // SetCoefForUvAdjust uses for coefficient and correction.
                    API.CMMISDK_Data apiDataFull = new API.CMMISDK_Data()
                    {
                        data = ArrayFromList<double>(dataFull, 39)
                    };
                    API.CMMISDK_Data apiDataCut = new API.CMMISDK_Data()
                    {
                        data = ArrayFromList<double>(dataCut, 39)
                    };
                    // datatype is cast to int, and num is passed unchanged, with no range check in
                    // this wrapper. The full struct goes before the cut struct, and that order has
                    // to match the native signature because both have the same type.
                    errorCode = API.CMMISDK_API.CMMISDK_SetDataForUvAdjust((int)instrumentNumber,(int)datatype, num, ref apiDataFull, ref apiDataCut);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// This function gets the Calibration(or Measurement) data for the UV instrument. 
        /// </summary>
        /// <param name="dataFull">full data</param>
        /// <param name="dataCut">cut data</param>
        /// <param name="comPort">Port number to connect</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage GetDataForUvAdjust(UvAdjustDataType datatype, int num,out List<double> dataFull, out List<double> dataCut, int comPort = 0)
        {
            // Both outs start as null before the try, so they are assigned on every exit,
            // including the exception path. They stay null unless the native call returns a normal
            // code, so a caller must test the ReturnMessage before using either list.
            dataFull = null;
            dataCut = null;
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    API.CMMISDK_Data apiDataFull = new API.CMMISDK_Data();
                    API.CMMISDK_Data apiDataCut = new API.CMMISDK_Data();
                    // Two separate structs receive the full and cut data in one call. The ref
                    // arguments go full first, then cut, and the copies below follow that order.
                    // Because both are CMMISDK_Data, swapping them would still compile and would
                    // exchange the two results.
                    errorCode = API.CMMISDK_API.CMMISDK_GetDataForUvAdjust((int)instrumentNumber, (int)datatype, num, ref apiDataFull, ref apiDataCut);

                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // Each list gets every element of its returned array, so its length is
                        // that of the struct's array, not a count supplied by the caller.
                        dataFull = apiDataFull.data.ToList<double>();
                        dataCut = apiDataCut.data.ToList<double>();
                    }
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// This function executes the UV calibration.
        /// </summary>
        /// <param name="cond">Calibration condition</param>
        /// <param name="comPort">Port number to connect</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage PerformUvAdjust(CondUvAdjust cond, int comPort = 0)
        {
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // cond is passed as its int value. Like the other actions in this region, the
                    // method returns only the error code and writes nothing back.
                    errorCode = API.CMMISDK_API.CMMISDK_PerformUvAdjust((int)instrumentNumber, (int)cond);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// This function executes the UV calibration using cal and cor data.
        /// </summary>
        /// <param name="cond">target condition</param>
        /// <param name="comPort">Port number to connect</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage PerformUvAdjustUsingData(CondUvAdjust cond, int comPort = 0)
        {
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // This method takes the same CondUvAdjust as PerformUvAdjust but calls
                    // CMMISDK_PerformUvAdjustUsingData instead. The rest of the wrapper path is
                    // identical.
                    errorCode = API.CMMISDK_API.CMMISDK_PerformUvAdjustUsingData((int)instrumentNumber, (int)cond);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// This function erases Item Number #coefficient+# and #correction+# 
        /// for the coefficient and correction data used in the UV calibration.
        /// </summary>
        /// <param name="comPort">Port number to connect</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage ClearCoefForUvAdjust(int comPort = 0)
        {
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // Only the instrument number is passed, so this call has no argument selecting
                    // an area, data type or condition, unlike SetCoefForUvAdjust and
                    // GetCoefForUvAdjust.
                    errorCode = API.CMMISDK_API.CMMISDK_ClearCoefForUvAdjust((int)instrumentNumber);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// This function writes the coefficient and correction data used in UV-adjustment.
        /// </summary>
        /// <param name="area">Measurement area</param>
        /// <param name="uvtype">UV-adjust data type</param>
        /// <param name="cond">UV-adjust condition</param>
        /// <param name="coef">Coeffecient and correction data</param>
        /// <param name="comPort">Port number to connect</param>
        /// <returns>ReturnMessage</returns>

        public ReturnMessage SetCoefForUvAdjust(
            MeasArea area,
            UvAdjustDataType uvtype,
            CondUvAdjust cond,
            UvAdjustCoef coef,
            int comPort = 0)
        {
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // coefficient and correction are packed with 39 as the length argument, and
                    // param with 7. The date is split into six ints in the order year, month, day,
                    // hour, minute, second. Milliseconds and DateTimeKind are not sent, so a time
                    // of 10:20:30.500 goes out as hour 10, minute 20, second 30, and reads back
                    // later as 10:20:30.000.
                    API.CMMISDK_UvAdjustCoef apiData = new API.CMMISDK_UvAdjustCoef()
                    {
                        coefficient = ArrayFromList<double>(coef.coefficient, 39),
                        correction = ArrayFromList<double>(coef.correction, 39),
                        param = ArrayFromList<double>(coef.param, 7),
                        date = new int[] {
                                coef.date.Year,
                                coef.date.Month,
                                coef.date.Day,
                                coef.date.Hour,
                                coef.date.Minute,
                                coef.date.Second
                        }
                    };
                    // area, uvtype and cond are each cast to int and passed in that order before
                    // the struct. All three are plain ints at this boundary, so the compiler
                    // cannot catch a change in their order.
                    errorCode = API.CMMISDK_API.CMMISDK_SetCoefForUvAdjust(
                        (int)instrumentNumber, (int)area,(int) uvtype, (int)cond,ref apiData);

                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// This function gets the coefficient (+corr.adjmnt) and correction data used in UV-adjustment.
        /// </summary>
        /// <param name="area">Measurement area</param>
        /// <param name="uvtype">UV-adjust data type</param>
        /// <param name="cond">UV-adjust condition</param>
        /// <param name="coef">coef.coefficient is coefficient <br/>
        /// coef.correction is correction</param>
        /// <param name="comPort">Port number to connect</param>
        /// <returns>ReturnMessage</returns>

        public ReturnMessage GetCoefForUvAdjust(
            MeasArea area,
            UvAdjustDataType uvtype,
            out CondUvAdjust cond,
            UvAdjustCoef coef,
            int comPort = 0)
        {
            // cond is preset to UVADJ_NONE before the try, so it has a value on every exit:
            // unknown port, failed call or exception.
            cond = CondUvAdjust.UVADJ_NONE;
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // condValue is cast into cond only when the call reports a normal code. On any other
                    // code cond keeps UVADJ_NONE from the top of the method, and the -1 is never
                    // exposed.
                    int condValue = -1;
                    // coef is filled in place rather than returned. The caller supplies the object
                    // and sees its lists and date replaced only after a normal code.
                    API.CMMISDK_UvAdjustCoef apiData = new API.CMMISDK_UvAdjustCoef();
                    errorCode = API.CMMISDK_API.CMMISDK_GetCoefForUvAdjust(
                        (int)instrumentNumber, (int)area, (int)uvtype,ref condValue, ref apiData);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // The int is cast to the enum without validation. A number that matches no
                        // CondUvAdjust member is kept as that number rather than rejected.
                        cond = (CondUvAdjust)condValue;
                        coef.coefficient = apiData.coefficient.ToList<double>();
                        coef.correction = apiData.correction.ToList<double>();
                        coef.param = apiData.param.ToList<double>();
                        // The six ints are read back in the order SetCoefForUvAdjust writes them.
                        // If they do not form a valid date, for example a month of 0, the DateTime
                        // constructor throws ArgumentOutOfRangeException. The catch then returns
                        // an exception message even though the native code was normal, and by that
                        // point cond, coefficient, correction and param have already been updated.
                        coef.date = new DateTime(apiData.date[0], apiData.date[1], apiData.date[2],apiData.date[3], apiData.date[4], apiData.date[5]);
                    }
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        #endregion

        #region common
        /// <summary>
        /// 数値出力 - 出力値のマイナス出力制限スイッチ
        /// </summary>
        /// <param name="enable">On/Off</param>
        /// <param name="comPort">接続するPort番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage SetOutputMinus(OnOff enable, int comPort = 0)
        {
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // OnOff is sent as its int value. The only effect is the setting on the
                    // instrument, which GetOutputMinus reads back.
                    errorCode = API.CMMISDK_API.CMMISDK_SetOutputMinus((int)instrumentNumber, (int)enable);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);

            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 数値出力 - 出力値のマイナス出力制限スイッチの取得
        /// </summary>
        /// <param name="enable">結果 - On/Off</param>
        /// <param name="comPort">接続するPort番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage GetOutputMinus(out OnOff enable, int comPort = 0)
        {
            // OFF is what the caller sees whenever the port is unknown, the code is not normal or
            // an exception occurs. OFF on its own therefore does not show that the setting was
            // read.
            enable = OnOff.OFF;
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // The native call writes into a plain int, which is cast to OnOff only after
                    // the check. This keeps the out value at OFF on failure, whatever the call may
                    // have left in temp.
                    int temp = 0;
                    errorCode = API.CMMISDK_API.CMMISDK_GetOutputMinus((int)instrumentNumber, ref temp);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // The cast does not validate the value, so a number outside OnOff's
                        // members passes through as that number.
                        enable = (OnOff)temp;
                    }
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);

            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定の条件 - 表面反射成分測定の測定エリア
        /// </summary>
        /// <param name="area">測定エリア</param>
        /// <param name="comPort">接続するPort番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage SetMeasurementArea(MeasArea area, int comPort = 0)
        {
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // area is sent as its int value. GetMeasurementArea reads the same setting
                    // back.
                    errorCode = API.CMMISDK_API.CMMISDK_SetMeasurementArea((int)instrumentNumber, (int)area);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定の条件 - 表面反射成分測定の測定エリアの取得
        /// </summary>
        /// <param name="area">結果 - 測定エリア</param>
        /// <param name="comPort">接続するPort番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage GetMeasurementArea(out MeasArea area, int comPort = 0)
        {
            // AREA_MAV is the fallback on any failure. It is also a value a successful read can
            // return, so only the ReturnMessage tells the two cases apart.
            area = MeasArea.AREA_MAV;
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    int temp = 0;
                    errorCode = API.CMMISDK_API.CMMISDK_GetMeasurementArea((int)instrumentNumber, ref temp);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        area = (MeasArea)temp;
                    }
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);

            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定の条件 - 測定タイプ
        /// </summary>
        /// <param name="inType">測定タイプ - 測定指標を設定</param>
        /// <param name="comPort">接続するPort番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage SetMeasurementType(MeasType inType, int comPort = 0)
        {
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // The enum is converted to int in a local before the call. The value itself is
                    // not changed.
                    int type = (int)inType;
                    errorCode = API.CMMISDK_API.CMMISDK_SetMeasurementType((int)instrumentNumber, type);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);

            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定の条件 - 測定タイプの取得
        /// </summary>
        /// <param name="outType">測定タイプ - 測定指標を受け取る</param>
        /// <param name="comPort">接続するPort番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage GetMeasurementType(out MeasType outType, int comPort = 0)
        {
            // MEASTYPE_REF stays in outType when the port is unknown, the call fails or an
            // exception occurs.
            outType = MeasType.MEASTYPE_REF;
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    int temp = 0;
                    errorCode = API.CMMISDK_API.CMMISDK_GetMeasurementType((int)instrumentNumber, ref temp);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        outType = (MeasType)temp;
                    }
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);

            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定の条件 - 入射角と受光角
        /// </summary>
        /// <param name="angle">入射角と受光角</param>
        /// <param name="comPort">接続するPort番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage SetMeasurementAngle(MeasAngle angle, int comPort = 0)
        {
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // angle is passed as its int value.
                    errorCode = API.CMMISDK_API.CMMISDK_SetMeasurementAngle((int)instrumentNumber, (int)angle);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定の条件 - 入射角と受光角の取得
        /// </summary>
        /// <param name="angle">結果 - 入射角と受光角</param>
        /// <param name="comPort">接続するPort番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage GetMeasurementAngle(out MeasAngle angle, int comPort = 0)
        {
            // Angle_45x0 is left in angle on every failure path, because the device value is cast
            // and assigned only inside the normal-code branch below.
            angle = MeasAngle.Angle_45x0; //default value
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // temp starts at 0, but that 0 is never exposed. The cast to MeasAngle happens
                    // only after a normal code.
                    int temp = 0;
                    errorCode = API.CMMISDK_API.CMMISDK_GetMeasurementAngle((int)instrumentNumber, ref temp);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        angle = (MeasAngle)temp;
                    }
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);

            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定の条件 - 校正タイルの傾きの検知スイッチ
        /// </summary>
        /// <param name="tilt">On/Off</param>
        /// <param name="comPort">接続するPort番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage SetTiltDetection(OnOff tilt, int comPort = 0)
        {
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // tilt is sent as its int value, with OnOff shared with the output-minus
                    // setting.
                    errorCode = API.CMMISDK_API.CMMISDK_SetTiltDetection((int)instrumentNumber, (int)tilt);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定の条件 - 校正タイルの傾きの検知スイッチの取得
        /// </summary>
        /// <param name="tilt">結果 - On/Off</param>
        /// <param name="comPort">接続するPort番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage GetTiltDetection(out OnOff tilt, int comPort = 0)
        {
            // tilt is OFF on every failure path, in the same way as in GetOutputMinus.
            tilt = OnOff.OFF;
            try
            {
                int errorCode;

                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    int temp = 0;
                    errorCode = API.CMMISDK_API.CMMISDK_GetTiltDetection((int)instrumentNumber, ref temp);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        tilt = (OnOff)temp;
                    }
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定の条件 - 測定ﾓｰﾄﾞの設定(Colorﾓｰﾄﾞ/Glossﾓｰﾄﾞ/Color&Glossﾓｰﾄﾞ)
        /// </summary>
        /// <param name="Mode">測定ﾓｰﾄﾞ(Colorﾓｰﾄﾞ/Glossﾓｰﾄﾞ/Color&Glossﾓｰﾄﾞ)</param>
        /// <param name="comPort">接続するPort番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage SetMeasurementMode(MeasCondMode Mode, int comPort = 0)
        {
            try
            {
                int errorCode;

                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // Mode is sent as its int value to the native call.
                    errorCode = API.CMMISDK_API.CMMISDK_SetMeasurementMode((int)instrumentNumber, (int)Mode);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定の条件 - 測定ﾓｰﾄﾞの取得
        /// </summary>
        /// <param name="Mode">測定ﾓｰﾄﾞの取得</param>
        /// <param name="comPort">接続するPort番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage GetMeasurementMode(out MeasCondMode Mode, int comPort = 0)
        {
            // MeasModeColorAndGloss is assigned before the try, so Mode has a value when the port
            // is unknown or an exception occurs.
            Mode = MeasCondMode.MeasModeColorAndGloss;//defaultValue
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    int temp = 0;
                    errorCode = API.CMMISDK_API.CMMISDK_GetMeasurementMode((int)instrumentNumber, ref temp);
                    Mode = (MeasCondMode)temp;

                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);

            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定の条件 - SCE/SCI成分測定の設定
        /// </summary>
        /// <param name="scie">測定ﾓｰﾄﾞ</param>
        /// <param name="comPort">接続するPort番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage SetSpecularComponent(MeasCondScie scie, int comPort = 0)
        {
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // scie is sent as its int value.
                    errorCode = API.CMMISDK_API.CMMISDK_SetSpecularComponent((int)instrumentNumber, (int)scie);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }
        /// <summary>
        /// 測定の条件 - 表面反射成分測定の取得
        /// </summary>
        /// <param name="scie">測定ﾓｰﾄﾞ</param>
        /// <param name="comPort">接続するPort番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage GetSpecularComponent(out MeasCondScie scie, int comPort = 0)
        {
            // SC_SCI stays in scie when the read fails. The device value replaces it only after a
            // normal code.
            scie = MeasCondScie.SC_SCI; //default value
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    int temp = 0;
                    errorCode = API.CMMISDK_API.CMMISDK_GetSpecularComponent((int)instrumentNumber, ref temp);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        scie = (MeasCondScie)temp;
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);

            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定の条件 - UV成分の設定
        /// </summary>
        /// <param name="uv">UV成分カット</param>
        /// <param name="comPort">接続するPort番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage SetUv(MeasCondUv uv, int comPort = 0)
        {
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // uv is sent as its int value.
                    errorCode = API.CMMISDK_API.CMMISDK_SetUv((int)instrumentNumber, (int)uv);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定の条件 - UV成分の取得
        /// </summary>
        /// <param name="uv">UV成分カット</param>
        /// <param name="comPort">接続するPort番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage GetUv(out MeasCondUv uv, int comPort = 0)
        {
            // UV_100 stays in uv on any failure. The device value replaces it only inside the
            // normal-code branch.
            uv = MeasCondUv.UV_100;
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    int temp = 0;
                    errorCode = API.CMMISDK_API.CMMISDK_GetUv((int)instrumentNumber, ref temp);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        uv = (MeasCondUv)temp;
                    }
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定の条件 - 自動測定の測定回数の設定
        /// </summary>
        /// <param name="times">測定回数<br/>
        /// 1回の場合はSTD測定(通常測定),2以上の場合はAVG測定</param>
        /// <param name="comPort">接続するPort番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage SetAutoAverageTimes(int times, int comPort = 0)
        {
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // times is passed unchanged. The wrapper does not check it against the rule of
                    // 1 for STD and 2 or more for AVG, so 0 or a negative number reaches the
                    // native call as it is.
                    errorCode = API.CMMISDK_API.CMMISDK_SetAutoAverageTimes((int)instrumentNumber, times);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定の条件 - 自動測定の測定回数の取得
        /// </summary>
        /// <param name="times">測定回数<br/>
        /// 1回の場合はSTD測定(通常測定),2以上の場合はAVG測定</param>
        /// <param name="comPort">接続するPort番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage GetAutoAverageTimes(out int times, int comPort = 0)
        {
            // times starts at 0 before the try, so the out parameter is assigned even when the
            // port is unknown or an exception occurs.
            times = 0;
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // Unlike the enum getters, no temporary and no normal-code check are used
                    // here. times goes to the call by ref, starts at 0 and keeps whatever the call
                    // leaves in it.
                    errorCode = API.CMMISDK_API.CMMISDK_GetAutoAverageTimes((int)instrumentNumber, ref times);
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定の条件 - 手動測定の測定回数の設定
        /// </summary>
        /// <param name="times">測定回数<br/>
        /// 1回の場合はSTD測定(通常測定),2以上の場合はAVG測定</param>
        /// <param name="comPort">接続するPort番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage SetManualAverageTimes(int times, int comPort = 0)
        {
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // times is passed unchanged, with no range check in this wrapper, the same as
                    // for the automatic count.
                    errorCode = API.CMMISDK_API.CMMISDK_SetManualAverageTimes((int)instrumentNumber, times);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定の条件 - 手動測定の測定回数の取得
        /// </summary>
        /// <param name="times">測定回数<br/>
        /// 1回の場合はSTD測定(通常測定),2以上の場合はAVG測定</param>
        /// <param name="comPort">接続するPort番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage GetManualAverageTimes(out int times, int comPort = 0)
        {
            // times starts at 0, so an unknown port or an exception returns 0 along with the error
            // message.
            times = 0;
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // times is handed to the native call by ref directly, without a temporary,
                    // just like in GetAutoAverageTimes.
                    errorCode = API.CMMISDK_API.CMMISDK_GetManualAverageTimes((int)instrumentNumber, ref times);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定の条件 - 手動平均測定データ保存条件の設定
        /// </summary>
        /// <param name="mode">保存条件</param>
        /// <param name="comPort">接続するPort番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage SetManualAverageSaveMode(SaveMode mode, int comPort = 0)
        {
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // mode is sent as its int value.
                    errorCode = API.CMMISDK_API.CMMISDK_SetManualAverageSaveMode((int)instrumentNumber, (int)mode);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定の条件 - 手動平均測定データ保存条件の取得
        /// </summary>
        /// <param name="mode">結果 - 保存条件</param>
        /// <param name="comPort">接続するPort番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage GetManualAverageSaveMode(out SaveMode mode, int comPort = 0)
        {
            // SAVEMODE_AUTO is the fallback left in mode on every failure path.
            mode = SaveMode.SAVEMODE_AUTO;
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    int temp = 0;
                    errorCode = API.CMMISDK_API.CMMISDK_GetManualAverageSaveMode((int)instrumentNumber, ref temp);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        mode = (SaveMode)temp;
                    }

                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);

            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定の条件 - 自動測定のSMC条件の設定
        /// </summary>
        /// <param name="smc">On/Off</param>
        /// <param name="comPort">接続するPort番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage SetCondSMC(MeasCondSMC smc, int comPort = 0)
        {
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // The managed MeasCondSMC is flattened into the API struct: enable goes from
                    // OnOff to int, and threshold and times are copied as they are. smc is a
                    // reference type, so a null smc throws here, and the method returns through
                    // ReturnMessageFromException without making a native call.
                    API.CMMISDK_CondSMC apiData = new API.CMMISDK_CondSMC()
                    {
                        enable = (int)smc.enable,
                        threshold = smc.threshold,
                        times = smc.times
                    };


                    // The struct goes by ref, but nothing is read back after a set.
                    errorCode = API.CMMISDK_API.CMMISDK_SetCondSMC((int)instrumentNumber, ref apiData);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定の条件 - 自動測定のSMC条件の取得
        /// </summary>
        /// <param name="smc">On/Off</param>
        /// <param name="comPort">接続するPort番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage GetCondSMC(out MeasCondSMC smc, int comPort = 0)
        {
            // smc is null on every failure path rather than a default object. Callers must check
            // the ReturnMessage before touching its members, or they will get a
            // NullReferenceException.
            smc = null;//defaultValue
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    API.CMMISDK_CondSMC apiData = new API.CMMISDK_CondSMC();
                    errorCode = API.CMMISDK_API.CMMISDK_GetCondSMC(
                        (int)instrumentNumber, ref apiData);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // A new MeasCondSMC is created only on success. enable is cast back from
                        // int to OnOff without validation, the reverse of the packing in
                        // SetCondSMC, and threshold and times are copied as they are.
                        smc = new MeasCondSMC()
                        {
                            enable = (OnOff)apiData.enable,
                            threshold = apiData.threshold,
                            times = apiData.times
                        };
                    }

                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定結果の表示フォーマットの設定
        /// </summary>
        /// <param name="displayType">表示タイプ</param>
        /// <param name="comPort">接続するPort番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage SetDisplayType(DisplayType displayType, int comPort = 0)
        {
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // displayType is sent as its int value.
                    errorCode = API.CMMISDK_API.CMMISDK_SetDisplayType((int)instrumentNumber, (int)displayType);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定結果の表示フォーマットの取得
        /// </summary>
        /// <param name="displayType">表示タイプ:L*a*b* XYZ / L*a*b* / LCH / XYZ</param>
        /// <param name="comPort">接続するPort番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage GetDisplayType(out DisplayType displayType, int comPort = 0)
        {
            // DPTYPE_LabXYZ stays in displayType when the read fails. The device value replaces it
            // only after a normal code.
            displayType = DisplayType.DPTYPE_LabXYZ;
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    int temp = 0;
                    errorCode = API.CMMISDK_API.CMMISDK_GetDisplayType((int)instrumentNumber, ref temp);
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        displayType = (DisplayType)temp;
                    }
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定の条件 - 比較グループと測定条件の設定  
        /// </summary>
        /// <param name="num">比較グループ番号</param>
        /// <param name="obs">測定視野</param>
        /// <param name="ill">光源</param>
        /// <param name="comPort">Port番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage SetObserverAndIlluminant(int num, Observer obs, Illuminant ill, int comPort = 0)
        {
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // num is passed unchanged after the instrument number, and obs and ill follow
                    // it as ints in that order. GetObserverAndIlluminant uses the same order when
                    // reading them back.
                    errorCode = API.CMMISDK_API.CMMISDK_SetObserverAndIlluminant(
                        (int)instrumentNumber,
                        num,
                        (int)obs,
                        (int)ill);
                }
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 測定の条件 - 比較グループと測定条件の取得  
        /// </summary>
        /// <param name="num">比較グループ番号</param>
        /// <param name="obs">結果 - 測定視野</param>
        /// <param name="ill">結果 - 光源</param>
        /// <param name="comPort">Port番号</param>
        /// <returns>ReturnMessage</returns>
        public ReturnMessage GetObserverAndIlluminant(int num, out Observer obs, out Illuminant ill, int comPort = 0)
        {
            // Deg02 and ILL_None are left in the outs on any failure, set before the try so that
            // the exception path also returns defined values.
            obs = Observer.Deg02;//Default
            ill = Illuminant.ILL_None;//Default
            try
            {
                int errorCode;
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // Both temporaries start at 0 and are exposed only through the casts after a
                    // normal code.
                    int observerValue = 0;
                    int illuminantValue = 0;

                    // observerValue receives the observer and illuminantValue the illuminant. Both are plain
                    // ints, so swapping them would still compile and would mix up the two results.
                    errorCode = API.CMMISDK_API.CMMISDK_GetObserverAndIlluminant(
                        (int)instrumentNumber,
                        num,
                        ref observerValue,
                        ref illuminantValue);

                    // Both values are cast together, and only after a normal code. A caller
                    // therefore never gets one value from the device and the other from the
                    // defaults.
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        obs = (Observer)observerValue;
                        ill = (Illuminant)illuminantValue;
                    }

                }
                // The message is built the same way as in every other method: from the final error
                // code and the possibly null instrument number.
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }
        #endregion
    }
}
