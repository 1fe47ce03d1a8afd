/*
 * Reads the most recent measurement and the white calibration values from a colour instrument
 * reached through a COM port, using the native CMMISDK_API calls. Every public method follows the
 * same path: resolve the port to an instrument number, look up the instrument model, check or
 * translate the caller's measurement conditions into API enums, call the API, then copy the
 * returned array into the caller's object, trimming it for some models. Each method starts from an
 * error code and overwrites it step by step. The code left at the end, together with the
 * instrument number, becomes the ReturnMessage, and any exception is returned as a ReturnMessage
 * instead of being thrown. ToApiCalDataType and CalibrationDataCount supply the model-specific
 * calibration type and the expected length that the calibration setters and getter check against.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Management;
using Dradevio.CMMISDK.API;

namespace Dradevio
{
    public partial class ColorManagementMISDK
    {
        /// <summary>
        /// Get the latest measured value for reflection spectral data (effective for M6).
        /// </summary>
        /// <param name="dataForm">Measure conditions.</param>
        /// <param name="measurementData">Spectral data.</param>
        /// <param name="comPort">port number.</param>
        /// <returns>ErrorCode</returns>
        public ReturnMessage ReadLatestData(DataForm dataForm, SpecData measurementData, int comPort = 0)
        {
            // Reads the latest spectrum and, in gloss-capable modes, the gloss value. The spectral
            // read and the gloss read share errorCode, so a gloss failure overrides an earlier
            // successful spectral read.
            try
            {
                // Spec is cleared first so that a failed read never leaves the previous
                // measurement in place. Paths that reach the end replace null with an empty list.
                // The early returns taken after a failed GetMeasurementMode or
                // GetSpecularComponent skip that step.
                measurementData.Spec = null;
                int errorCode = ErrorDefine.CMMISDK_NONSUPPORT_COMMAND;

                // get instrument number
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                // A null number means the port could not be resolved, and the reported code then
                // comes from ErrorCodeFromFomPort for the same port.
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // get instrument model
                    var instrumentModel = InstrumentModelFromInstrumentNumber((int)instrumentNumber);
                    if (instrumentModel == null)
                    {
                        // A model the lookup does not recognise is reported as not supported
                        // before the instrument is asked anything.
                        errorCode = ErrorDefine.CMMISDK_NONSUPPORT_COMMAND;
                    }
                    else
                    {
                        // MeasCondMode
                        MeasCondMode modeCond = MeasCondMode.MeasModeColorOnly;
                        // CM_M6, CM_36d and CM_3630A are not asked for their measurement mode and
                        // are handled as colour-only. Every other model is queried, and a failed
                        // query result is returned unchanged.
                        if (instrumentModel.Value != InstrumentModel.CM_M6
                            && instrumentModel.Value != InstrumentModel.CM_36d
                            && instrumentModel.Value != InstrumentModel.CM_3630A)
                        {
                            var ret = GetMeasurementMode(out modeCond, comPort);
                            if (!ErrorDefine.IsNormalCode(ret.errorCode))
                            {
                                return ret;
                            }
                        }

                        // reflection spectral data
                        if (modeCond != MeasCondMode.MeasModeGlossOnly)
                        {
                            // Translates the requested data type and irradiation direction into
                            // the API data type for this instrument. A null result means the
                            // combination has no API equivalent and is reported as a parameter
                            // error.
                            var dataType = ToApiDataType((int)instrumentNumber, dataForm.DataType, dataForm.IrradiationDirection);
                            if (dataType == null)
                            {
                                errorCode = ErrorDefine.CMMISDK_PARAM;
                            }
                            else
                            {
                                CMMISDK_Data measValue = new CMMISDK_Data();
                                errorCode = CMMISDK_API.CMMISDK_ReadLatestDataSpec((int)instrumentNumber, (int)dataType, ref measValue);
                                if (ErrorDefine.IsNormalCode(errorCode))
                                {
                                    // ToList copies the API array into a new list, so the trimming
                                    // below works on the caller's list only.
                                    measurementData.Spec = measValue.data.ToList();

                                    // CM-M6?
                                    if (instrumentModel.Value == InstrumentModel.CM_M6 ||
                                        instrumentModel.Value == InstrumentModel.CM_25d ||
                                        instrumentModel.Value == InstrumentModel.CM_23d)
                                    {
                                        // For these three models the list is cut after index 30.
                                        // With 39 values, RemoveRange(31, 8) drops indices 31 to
                                        // 38 and leaves 31, the same count CalibrationDataCount
                                        // gives for these models. An array shorter than 39 would
                                        // make RemoveRange throw, and the catch block would turn
                                        // that into the returned message.
                                        measurementData.Spec.RemoveRange(31, 8);    // 500-730 -> 400-700
                                    }
                                }
                            }
                        }

                        // gloss
                        if ((modeCond == MeasCondMode.MeasModeGlossOnly || ErrorDefine.IsNormalCode(errorCode))
                            && (modeCond == MeasCondMode.MeasModeColorAndGloss || modeCond == MeasCondMode.MeasModeGlossOnly
                            || (modeCond == MeasCondMode.MeasModeOpacity && instrumentModel.Value == InstrumentModel.CM_26dG))
                            )
                        {
                            // This block runs only in colour-and-gloss mode, in gloss-only mode,
                            // or in opacity mode on CM_26dG. Unless the mode is gloss-only, it
                            // also requires the spectral read to have succeeded. Because the three
                            // unqueried models default to colour-only, they never reach it. The
                            // data type is translated again because in gloss-only mode the
                            // spectral branch did not run.
                            var dataType = ToApiDataType((int)instrumentNumber, dataForm.DataType, dataForm.IrradiationDirection);
                            if (dataType == null)
                            {
                                errorCode = ErrorDefine.CMMISDK_PARAM;
                            }
                            else
                            {
                                // On CM_26dG the BACKWHITE and BACKBLACK data types are refused
                                // for a gloss read with a parameter error.
                                if (instrumentModel.Value == InstrumentModel.CM_26dG &&
                                   (dataType == _CMMISDK_DataType.DATATYPE_BACKWHITE || dataType == _CMMISDK_DataType.DATATYPE_BACKBLACK))
                                {
                                    errorCode = ErrorDefine.CMMISDK_PARAM;
                                }
                                else
                                {
                                    // supported becomes false only when the specular-component
                                    // setting cannot supply the requested data type. CM_3610d
                                    // skips this check and always goes on to the gloss read.
                                    bool supported = true;
                                    if (instrumentModel.Value != InstrumentModel.CM_3610d)
                                    {
                                        // SCI/SCI+SCE/SCE/SCE+SCI
                                        MeasCondScie specComp = MeasCondScie.SC_SCIE;
                                        // Asks the instrument which specular component it is set
                                        // to measure. A failed query returns at once, so Spec
                                        // keeps whatever the spectral read stored and is not
                                        // replaced by an empty list.
                                        var ret = GetSpecularComponent(out specComp, comPort);
                                        if (!ErrorDefine.IsNormalCode(ret.errorCode))
                                        {
                                            return ret;
                                        }
                                        // SPEC data needs an SCI or SCI+SCE setting, and SCE data
                                        // needs SCE or SCI+SCE. Otherwise the request is reported
                                        // as not supported, except in gloss-only mode, where the
                                        // setting is not checked. For example, asking for SPEC
                                        // data while the instrument is set to SCE gives
                                        // CMMISDK_NONSUPPORT_COMMAND and no gloss read.
                                        if (dataType == _CMMISDK_DataType.DATATYPE_SPEC 
                                            && specComp != MeasCondScie.SC_SCIE 
                                            && specComp != MeasCondScie.SC_SCI
                                            && modeCond != MeasCondMode.MeasModeGlossOnly)
                                        {
                                            errorCode = ErrorDefine.CMMISDK_NONSUPPORT_COMMAND;
                                            supported = false;
                                        }
                                        else if (dataType == _CMMISDK_DataType.DATATYPE_SCE
                                            && specComp != MeasCondScie.SC_SCIE
                                            && specComp != MeasCondScie.SC_SCE
                                            && modeCond != MeasCondMode.MeasModeGlossOnly)
                                        {
                                            errorCode = ErrorDefine.CMMISDK_NONSUPPORT_COMMAND;
                                            supported = false;
                                        }
                                    }
                                    if (supported)
                                    {
                                        CMMISDK_Data glossValue = new CMMISDK_Data();
                                        // Gloss is read with data type 0 rather than the
                                        // translated data type.
                                        errorCode = CMMISDK_API.CMMISDK_ReadLatestDataSpec((int)instrumentNumber, 0, ref glossValue);
                                        //sometimes, it will return not supported while it is measure color only.
                                        if ((modeCond == MeasCondMode.MeasModeColorOnly) && (errorCode == ErrorDefine.CMMISDK_NONSUPPORT_COMMAND))
                                        {
                                            //-100 means that no measure date in gloss.
                                            measurementData.Gloss = -100;
                                            errorCode = ErrorDefine.CMMISDK_NORMAL;
                                        }
                                        else if (ErrorDefine.IsNormalCode(errorCode))
                                        {
                                            // Only the first element of the returned array is used
                                            // as the gloss value.
                                            measurementData.Gloss = glossValue.data[0];
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Any path that reaches this point without storing a spectrum still hands callers
                // an empty list instead of null.
                if (measurementData.Spec == null)
                {
                    measurementData.Spec = new List<double>();
                }

                // return
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                // Any exception, including one from RemoveRange on a short array, is reported
                // through the message instead of reaching the caller.
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Get the latest measured value for color values.
        /// </summary>
        /// <param name="dataForm">Measure conditions.</param>
        /// <param name="measurementData">Color values.</param>
        /// <param name="comPort">port number.</param>
        /// <returns>ErrorCode</returns>
        public ReturnMessage ReadLatestData(DataForm dataForm, ColorValue measurementData, int comPort = 0)
        {
            // Reads the latest measurement as one set of colour values in the space named by
            // measurementData.ColorModeId, computed under the observer and illuminant the
            // instrument reports.
            try
            {
                int errorCode = ErrorDefine.CMMISDK_NONSUPPORT_COMMAND;

                // initialize measurementData.Value
                measurementData.Value = new Dictionary<string, double>();
                // All three collections are replaced on every call. Earlier results are therefore
                // discarded, and callers get empty collections when the read fails. AllAngleValue
                // is never filled by this method.
                measurementData.CharValue = new Dictionary<string, string>();
                measurementData.AllAngleValue = new List<Dictionary<string, double>>();

                // get instrument number
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // dataType
                    var dataType = ToApiDataType((int)instrumentNumber, dataForm.DataType, dataForm.IrradiationDirection);
                    // Unlike the spectral overload, the instrument model is not looked up here.
                    // The translated data type alone decides whether the request is made.
                    if (dataType == null)
                    {
                        errorCode = ErrorDefine.CMMISDK_PARAM;
                    }
                    else
                    {
                        int obs = 0;
                        int ill = 0;
                        // The instrument's own observer and illuminant are fetched first (the
                        // second argument is passed as 0) and reused in the colour condition,
                        // instead of fixed values.
                        errorCode = CMMISDK_API.CMMISDK_GetObserverAndIlluminant((int)instrumentNumber, 0, ref obs, ref ill);
                        if (ErrorDefine.IsNormalCode(errorCode))
                        {
                            CMMISDK_Data measValue = new CMMISDK_Data();
                            // colorSpace receives the ColorSpace value cast to int, so the enum
                            // numbers must match what the API expects.
                            CMMISDK_ColorCond colorCond = new CMMISDK_ColorCond() { colorSpace = (int)measurementData.ColorModeId, obs = obs, ill = ill };
                            errorCode = CMMISDK_API.CMMISDK_ReadLatestDataColor((int)instrumentNumber, (int)dataType, ref colorCond, ref measValue);
                            if (ErrorDefine.IsNormalCode(errorCode))
                            {
                                // Only the first three values of the result are used, stored under
                                // fixed keys for each colour space. For example, a COLOR_LAB read
                                // fills Value with L, a and b taken from data[0], data[1] and
                                // data[2].
                                switch (measurementData.ColorModeId)
                                {
                                    case ColorSpace.COLOR_LAB:
                                        measurementData.Value["L"] = measValue.data[0];
                                        measurementData.Value["a"] = measValue.data[1];
                                        measurementData.Value["b"] = measValue.data[2];
                                        break;

                                    case ColorSpace.COLOR_LCH:
                                        measurementData.Value["L"] = measValue.data[0];
                                        measurementData.Value["C"] = measValue.data[1];
                                        measurementData.Value["H"] = measValue.data[2];
                                        break;

                                    case ColorSpace.COLOR_HLAB:
                                        measurementData.Value["HL"] = measValue.data[0];
                                        measurementData.Value["Ha"] = measValue.data[1];
                                        measurementData.Value["Hb"] = measValue.data[2];
                                        break;

                                    case ColorSpace.COLOR_MUNSELL_C:
                                        // Munsell results are stored as text in CharValue,
                                        // formatted with the current culture, and Value stays
                                        // empty.
                                        measurementData.CharValue["MslC"] = measValue.data[0].ToString();
                                        measurementData.CharValue["MslH"] = measValue.data[1].ToString();
                                        measurementData.CharValue["MslV"] = measValue.data[2].ToString();
                                        break;

                                    case ColorSpace.COLOR_YXY:
                                        measurementData.Value["Y"] = measValue.data[0];
                                        measurementData.Value["x"] = measValue.data[1];
                                        measurementData.Value["y"] = measValue.data[2];
                                        break;

                                    case ColorSpace.COLOR_XYZ:
                                        measurementData.Value["X"] = measValue.data[0];
                                        measurementData.Value["Y"] = measValue.data[1];
                                        measurementData.Value["Z"] = measValue.data[2];
                                        break;

                                    // Any other colour space leaves both dictionaries empty while
                                    // the call still reports the API's normal code.
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }

                // return
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Get lastest measured data (effective for M6).
        /// </summary>
        /// <param name="measurementData">Spectral data.</param>
        /// <param name="comPort">port number.</param>
        /// <returns>ErrorCode</returns>
        public ReturnMessage ReadAllLatestData(out Dictionary<MeasDataType, List<double>> measurementData, int comPort = 0)
        {
            // The out dictionary is created before the try block, so the caller always receives a
            // non-null dictionary, even when an exception is caught.
            measurementData = new Dictionary<MeasDataType,List<double>>();
            try
            {
                int errorCode = ErrorDefine.CMMISDK_NONSUPPORT_COMMAND;

                // get instrument number
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // get instrument model
                    var instrumentModel = InstrumentModelFromInstrumentNumber(instrumentNumber.Value);
                    if (instrumentModel == null)
                    {
                        errorCode = ErrorDefine.CMMISDK_NONSUPPORT_COMMAND;
                    }
                    else
                    {
                        // read all
                        errorCode = CMMISDK_API.CMMISDK_LoadLatestData((int)instrumentNumber);
                        // The per-type GetLatestDataSpec reads below are made only after
                        // LoadLatestData has returned a normal code for this instrument.
                        if (ErrorDefine.IsNormalCode(errorCode))
                        {
                            // measurement data types
                            var measDataTypes = ToMeasDataTypes(instrumentModel.Value).Select(item => (MeasDataType)item.dataId).ToArray();

                            // get data
                            bool exitErrorCode = false;
                            bool colorNoSupport = true;
                            // Each data type listed for the model is read in order. A NONSUPPORT
                            // or PARAM error only skips that type. Any other error stops the loop,
                            // and because the reset to normal at the end of the loop body is then
                            // skipped, that error becomes the result unless nothing was stored.
                            foreach (var item in measDataTypes)
                            {
                                // A fresh CMMISDK_Data is used for each type, so every stored list
                                // comes from that type's own read.
                                CMMISDK_Data measValue = new CMMISDK_Data();
                                errorCode = CMMISDK_API.CMMISDK_GetLatestDataSpec((int)instrumentNumber, (int)item, ref measValue);
                                if (!ErrorDefine.IsNormalCode(errorCode))
                                {
                                    // CMMISDK_NONSUPPORT_COMMAND
                                    if (errorCode != ErrorDefine.CMMISDK_NONSUPPORT_COMMAND && errorCode != ErrorDefine.CMMISDK_PARAM)
                                    {
                                        break;
                                    }
                                }
                                if (ErrorDefine.IsNormalCode(errorCode))
                                {

                                    // Types whose id is below 10 are always kept. Types with id 10
                                    // or more are kept only until a SPEC or SCE array has been
                                    // read on a model other than CM_M6. For example, on CM_36d,
                                    // once DTYPE_SPEC has been read, any later item with an id of
                                    // 10 or more is skipped. On CM_M6 the flag never turns on, so
                                    // every readable type is kept.
                                    if ((int)item < 10 ||  !exitErrorCode)
                                    {
                                        // colorNoSupport turns false as soon as any list is
                                        // stored, and it alone decides whether the final code
                                        // becomes not supported.
                                        colorNoSupport = false;
                                        measurementData[item] = measValue.data.ToList();

                                        if (instrumentModel.Value == InstrumentModel.CM_M6 ||
                                            instrumentModel.Value == InstrumentModel.CM_25d ||
                                            instrumentModel.Value == InstrumentModel.CM_23d)
                                        {
                                            // Applies the same 39-to-31 trim as the single read to
                                            // every stored type for these three models.
                                            measurementData[item].RemoveRange(31, 8);    // 500-730 -> 400-700
                                        }
                                    }

                                    if (instrumentModel.Value != InstrumentModel.CM_M6)
                                    {
                                        if (item == MeasDataType.DTYPE_SPEC || item == MeasDataType.DTYPE_SCE)
                                        {
                                            exitErrorCode = true;
                                        }
                                    }
                                }
                                // Resetting here means a skipped type does not change the result.
                                // The final code is normal unless the loop broke or nothing was
                                // stored.
                                errorCode = ErrorDefine.CMMISDK_NORMAL;
                            }

                            //If no support the Color, return error code 45
                            if (colorNoSupport)
                            {
                                // When no type produced data, the result is not supported, even if
                                // the loop had stopped on a different error first.
                                errorCode = ErrorDefine.CMMISDK_NONSUPPORT_COMMAND;
                            }
                        }
                    }
                }

                // return
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Get all the latest measured color value data.
        /// </summary>
        /// <returns>ErrorCode</returns>
        /// <param name="measurementData">Measurement data.</param>
        public ReturnMessage ReadAllLatestData(MeasDataColor measurementData, int comPort = 0)
        {
            // Works like the spectral ReadAllLatestData, but reads every data type as colour
            // values in measurementData.color and keeps only the first three values of each array.
            try
            {
                int errorCode = ErrorDefine.CMMISDK_NONSUPPORT_COMMAND;
                // data is replaced at the start, so a call that fails leaves the caller with an
                // empty dictionary rather than old results.
                measurementData.data = new Dictionary<MeasDataType, List<double>>();
                // get instrument number
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    //get instrument model
                    var instrumentModel = InstrumentModelFromInstrumentNumber(instrumentNumber.Value);
                    if (instrumentModel == null)
                    {
                        errorCode = ErrorDefine.CMMISDK_NONSUPPORT_COMMAND;
                    }
                    else if((int)measurementData.color < 0 || (int)measurementData.color > 4)
                    {
                        // A colour space is accepted only when its numeric value is between 0 and
                        // 4. Any other value is a parameter error raised before the latest data is
                        // loaded.
                        errorCode = ErrorDefine.CMMISDK_PARAM;
                    }
                    else
                    {
                        // read all
                        errorCode = CMMISDK_API.CMMISDK_LoadLatestData((int)instrumentNumber);
                        if (ErrorDefine.IsNormalCode(errorCode))
                        {
                            // measurement data types
                            var measDataTypes = ToMeasDataTypes(instrumentModel.Value).Select(item => (MeasDataType)item.dataId).ToArray();
                            // get data
                            int obs = 0;
                            int ill = 0;
                            // The observer and illuminant are read once and shared by every data
                            // type in the loop.
                            errorCode = CMMISDK_API.CMMISDK_GetObserverAndIlluminant((int)instrumentNumber, 0, ref obs, ref ill);
                            if (ErrorDefine.IsNormalCode(errorCode))
                            {
                                // One colour condition is built here and passed by reference to
                                // every GetLatestDataColor call in the loop.
                                CMMISDK_ColorCond colorCond = new CMMISDK_ColorCond() { colorSpace = (int)measurementData.color, obs = obs, ill = ill };
                                bool exitErrorCode = false;
                                bool colorNoSupport = true;
                                foreach (var item in measDataTypes)
                                {
                                    CMMISDK_Data measValue = new CMMISDK_Data(); 
                                    errorCode = CMMISDK_API.CMMISDK_GetLatestDataColor((int)instrumentNumber, (int)item, ref colorCond, ref measValue);
                                    if (!ErrorDefine.IsNormalCode(errorCode))
                                    {
                                        // CMMISDK_NONSUPPORT_COMMAND
                                        if (errorCode != ErrorDefine.CMMISDK_NONSUPPORT_COMMAND && errorCode != ErrorDefine.CMMISDK_PARAM)
                                        {
                                            break;
                                        }
                                    }
                                    if (ErrorDefine.IsNormalCode(errorCode))
                                    {

                                        // Uses the same keep rule as the spectral version: ids
                                        // below 10 are always kept, and higher ids only until a
                                        // SPEC or SCE array has been read on a model other than
                                        // CM_M6.
                                        if ((int)item < 10 || !exitErrorCode)
                                        {
                                            colorNoSupport = false;
                                            switch (measurementData.color)
                                            {
                                                case ColorSpace.COLOR_LAB:
                                                case ColorSpace.COLOR_LCH:
                                                case ColorSpace.COLOR_HLAB:
                                                case ColorSpace.COLOR_YXY:
                                                case ColorSpace.COLOR_XYZ:
                                                    measurementData.data[item] = measValue.data.ToList();
                                                    // The list is cut to its first three entries. With
                                                    // 39 values, RemoveRange(3, 36) removes indices 3 to
                                                    // 38. An array shorter than 39 would throw here, and
                                                    // the catch block would handle it.
                                                    measurementData.data[item].RemoveRange(3, 36);
                                                    break;
                                                default:
                                                    break;
                                            }
                                        }

                                        if (instrumentModel.Value != InstrumentModel.CM_M6)
                                        {
                                            if (item == MeasDataType.DTYPE_SPEC || item == MeasDataType.DTYPE_SCE)
                                            {
                                                exitErrorCode = true;
                                            }
                                        }
                                    }
                                    // Resetting here keeps a skipped type from deciding the
                                    // result, as in the spectral version.
                                    errorCode = ErrorDefine.CMMISDK_NORMAL;
                                }

                                //If no support the Color, return error code 45
                                if (colorNoSupport)
                                {
                                    // If no data type produced colour values, not supported
                                    // overrides whatever code the loop ended with.
                                    errorCode = ErrorDefine.CMMISDK_NONSUPPORT_COMMAND;
                                }
                            }
                        }
                    }
                }

                // return
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }
        
        /// <summary>
        /// Convert CMMISDK_IMT_XXX to CMMISDK_CalDataType
        /// </summary>
        /// <returns>CMMISDK_CalDataType</returns>
        /// <param name="instrumentModel">Instrument model.</param>
        /// <param name="area">Area.</param>
        /// <param name="dataForm">Data form.</param>
        protected static _CMMISDK_CalDataType? ToApiCalDataType(InstrumentModel instrumentModel, MeasArea area, DataForm dataForm)
        {
            // Starts as null, which means no mapping. Each model branch either assigns a
            // calibration type or leaves null, and both callers shown treat null as a parameter
            // error. Those callers reach this method only for CM_3610d and CM_M6.
            _CMMISDK_CalDataType? type = null;

            switch (instrumentModel)
            {
                case InstrumentModel.CM_3610d:
                    if (dataForm.DataType == DataType.NO_PARAM)
                    {
                        // For CM_3610d only the NO_PARAM data type with area MAV or SAV maps. The
                        // area's own enum value is reused as the calibration type, so the two
                        // enums must share those numbers.
                        type = ((area == MeasArea.AREA_MAV || area == MeasArea.AREA_SAV) ? (_CMMISDK_CalDataType?)area : null);
                    }
                    if (dataForm.IrradiationDirection != IrradiationDirection.NO_PARAM)
                    {
                        // Any irradiation direction other than NO_PARAM cancels the mapping, even
                        // when the area was valid.
                        type = null;
                    }
                    break;

                //  angle
                case InstrumentModel.CM_26dG:
                case InstrumentModel.CM_26d:
                case InstrumentModel.CM_25d:
                case InstrumentModel.CM_23d:
                    // Only SCI and SCE map. The data type value is used directly for MAV and
                    // shifted by 2 for SAV: with a data type value of k, MAV gives k and SAV gives
                    // k + 2.
                    if ((dataForm.DataType == DataType.SC_SCI) || (dataForm.DataType == DataType.SC_SCE))
                    {
                        switch (area)
                        {
                            case MeasArea.AREA_MAV:
                                type = (_CMMISDK_CalDataType?)dataForm.DataType;
                                break;
                            case MeasArea.AREA_SAV:
                                type = (_CMMISDK_CalDataType?)(2 + dataForm.DataType);
                                break;
                            default:
                                type = null;
                                break;
                        }
                    }
                    else
                    {
                        type = null;
                    }
                    break;

                // angle n
                case InstrumentModel.CM_M6:
                    // CM_M6 calibration types are numbered by angle and side. The data type value
                    // minus 3 gives the angle position n; the left direction uses n and the right
                    // direction uses 6 + n. For a data type value of 5, n is 2, so left gives 2
                    // and right gives 8.
                    var n = (int)dataForm.DataType - 3;
                    if (dataForm.IrradiationDirection == IrradiationDirection.LEFT_DIRECTION)
                    {
                        type = (_CMMISDK_CalDataType?)n;
                    }
                    else if (dataForm.IrradiationDirection == IrradiationDirection.RIGHT_DIRECTION)
                    {
                        type = (_CMMISDK_CalDataType?)(6 + n);
                    }
                    else
                    {
                        type = null;
                    }
                    break;

                // angle calibration
                case InstrumentModel.CM_36dG:
                    // CM_36dG maps two groups of data types, each with its own four calibration
                    // types chosen by area. An area outside those four leaves null, and ANGLE_110
                    // ignores the area.
                    switch (dataForm.DataType)
                    {
                        case DataType.SC_SCI_UVFULL:
                        case DataType.ANGLE_15:
                        case DataType.ANGLE_45:
                            switch (area)
                            {
                                case MeasArea.AREA_MAV:
                                    type = _CMMISDK_CalDataType.CALTYPE_MAV;
                                    break;
                                case MeasArea.AREA_SAV:
                                    type = _CMMISDK_CalDataType.CALTYPE_LAV;
                                    break;
                                case MeasArea.AREA_LAV:
                                    type = _CMMISDK_CalDataType.CALTYPE_L_ANGLE_75;
                                    break;
                                case MeasArea.AREA_LMAV:
                                    type = _CMMISDK_CalDataType.CALTYPE_R_ANGLE_M15;
                                    break;
                                default:
                                    break;
                            }
                            break;

                        case DataType.ANGLE_M15:
                        case DataType.ANGLE_25:
                        case DataType.ANGLE_75:
                            switch (area)
                            {
                                case MeasArea.AREA_MAV:
                                    type = _CMMISDK_CalDataType.CALTYPE_SAV;
                                    break;
                                case MeasArea.AREA_SAV:
                                    type = _CMMISDK_CalDataType.CALTYPE_SAV_SCE;
                                    break;
                                case MeasArea.AREA_LAV:
                                    type = _CMMISDK_CalDataType.CALTYPE_L_ANGLE_110;
                                    break;
                                case MeasArea.AREA_LMAV:
                                    type = _CMMISDK_CalDataType.CALTYPE_R_ANGLE_15;
                                    break;
                                default:
                                    break;
                            }
                            break;

                        case DataType.ANGLE_110:
                            type = _CMMISDK_CalDataType.CALTYPE_R_ANGLE_25;
                            break;

                        default:
                            type = null;
                            break;
                    }
                    break;

                // diffuse
                case InstrumentModel.CM_36d:
                    // CM_36d follows the same pattern as the 26d group with a third area: value k
                    // gives k, k + 2 or k + 4 for MAV, SAV and LAV.
                    if ((dataForm.DataType == DataType.SC_SCI) || (dataForm.DataType == DataType.SC_SCE))
                    {
                        switch (area)
                        {
                            case MeasArea.AREA_MAV:
                                type = (_CMMISDK_CalDataType?)dataForm.DataType;
                                break;
                            case MeasArea.AREA_SAV:
                                type = (_CMMISDK_CalDataType?)(2 + dataForm.DataType);
                                break;
                            case MeasArea.AREA_LAV:
                                type = (_CMMISDK_CalDataType?)(4 + dataForm.DataType);
                                break;
                            default:
                                type = null;
                                break;
                        }
                    }
                    else
                    {
                        type = null;
                    }
                    break;

                // 3630
                case InstrumentModel.CM_3630A:
                    // CM_3630A accepts four data types, including NO_PARAM, and only the MAV and
                    // LAV areas. Every other combination gives null.
                    switch (dataForm.DataType)
                    {
                        case DataType.SC_SCI_UVFULL:
                        case DataType.ANGLE_15:
                        case DataType.ANGLE_45:
                        case DataType.NO_PARAM:
                            switch (area)
                            {
                                case MeasArea.AREA_MAV:
                                    type = _CMMISDK_CalDataType.CALTYPE_MAV;
                                    break;
                                case MeasArea.AREA_LAV:
                                    type = _CMMISDK_CalDataType.CALTYPE_LAV;
                                    break;
                                default:
                                    type = null;
                                    break;
                            }
                            break;
                        default:
                            type = null;
                            break;
                    }
                    break;

                default:
                    type = null;
                    break;
            }

            return type;
        }

        /// <summary>
        /// Get calibration data count (for M6).
        /// </summary>
        /// <returns>Data Count</returns>
        protected static int CalibrationDataCount(InstrumentModel instrumentModel)
        {
            // Gives the number of calibration values each model expects: 39 for the first group
            // and 31 for CM_25d, CM_23d and CM_M6, matching the lists trimmed by RemoveRange(31,
            // 8) elsewhere. For an unlisted model, -1 can never equal a list's Count, so callers
            // reject any data for it as a parameter error.
            switch (instrumentModel)
            {
                case InstrumentModel.CM_25cG:
                case InstrumentModel.CM_26dG:
                case InstrumentModel.CM_26d:
                case InstrumentModel.CM_36dG:
                case InstrumentModel.CM_36d:
                case InstrumentModel.CM_3630A:
                case InstrumentModel.CM_3610d:
                    return 39;

                case InstrumentModel.CM_25d:
                case InstrumentModel.CM_23d:
                case InstrumentModel.CM_M6:
                    return 31;

                default:
                    return -1;
            }
        }

        /// <summary>
        /// Set the white calibration data.
        /// </summary>
        /// <param name="dataForm">Data form.</param>
        /// <param name="calData">Calibration data.</param>
        /// <param name="comPort">port number.</param>
        /// <returns>ErrorCode</returns>
        public ReturnMessage SetWhiteCalibrationData(MeasArea area, DataForm dataForm, ColorCalData calData, int comPort = 0)
        {
            // Writes white calibration values for a calibration type derived from area and
            // dataForm. Only CM_3610d and CM_M6 are accepted; any other model reports not
            // supported.
            try
            {
                int errorCode;

                // get instrument number
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // get instrument model
                    var instrumentModel = InstrumentModelFromInstrumentNumber(instrumentNumber.Value);
                    if (instrumentModel == null
                        || (instrumentModel != InstrumentModel.CM_3610d && instrumentModel != InstrumentModel.CM_M6))
                    {
                        errorCode = ErrorDefine.CMMISDK_NONSUPPORT_COMMAND;
                    }
                    else
                    {
                        // Convert CMMISDK_IMT_XXX to CMMISDK_CalDataType
                        var type = ToApiCalDataType(instrumentModel.Value, area, dataForm);
                        if (type == null)
                        {
                            errorCode = ErrorDefine.CMMISDK_PARAM;
                        }
                        else if(calData.Data == null || calData.Data.Count != CalibrationDataCount(instrumentModel.Value))
                        {
                            // A missing list, or one whose length differs from the model's
                            // CalibrationDataCount, is refused before the API is called. CM_M6
                            // needs exactly 31 values and CM_3610d needs 39.
                            errorCode =ErrorDefine.CMMISDK_PARAM;
                        }
                        else
                        {
                            var apiData = new CMMISDK_Data()
                            {
                                data = ArrayFromList(calData.Data, 39) // M6: 31
                            };
                            // PlateId is sent to the instrument together with the values and the
                            // calibration type.
                            errorCode = CMMISDK_API.CMMISDK_SetWhiteCalibrationData((int)instrumentNumber, (int)type, calData.PlateId, ref apiData);
                        }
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
        /// Set the white calibration data.
        /// </summary>
        /// <param name="dataForm">Data form.</param>
        /// <param name="calData">Calibration data.</param>
        /// <param name="comPort">port number.</param>
        /// <returns>ErrorCode</returns>
        public ReturnMessage SetWhiteCalibrationData(CalDataType dataForm, ColorCalData calData, int comPort = 0)
        {
            // Writes white calibration values for a calibration type the caller names directly.
            // The CalDataType value is cast to int and passed to the API, so there is no model
            // restriction and no area mapping, only the length check.
            try
            {
                int errorCode;

                // get instrument number
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // get instrument model
                    var instrumentModel = InstrumentModelFromInstrumentNumber(instrumentNumber.Value);

                    if (instrumentModel == null)
                    {
                        errorCode = ErrorDefine.CMMISDK_NONSUPPORT_COMMAND;
                    }
                    else if (calData.Data == null || calData.Data.Count != CalibrationDataCount(instrumentModel.Value))
                    {
                        // The expected length still depends on the model, so for a model
                        // CalibrationDataCount does not list, any list is refused.
                        errorCode = ErrorDefine.CMMISDK_PARAM;
                    }
                    else
                    {
                        var apiData = new CMMISDK_Data()
                        {
                            data = ArrayFromList(calData.Data, 39)
                        };
                        errorCode = CMMISDK_API.CMMISDK_SetWhiteCalibrationData(
                            (int)instrumentNumber, (int)dataForm, calData.PlateId, ref apiData);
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
        /// Get the white calibration data. by Area
        /// </summary>
        /// <param name="area">Measure Area.</param>
        /// <param name="dataForm">Data form.</param>
        /// <param name="calData">Calibration data.</param>
        /// <param name="comPort">port number.</param>
        /// <returns>ErrorCode</returns>
        public ReturnMessage GetWhiteCalibrationData(MeasArea area, DataForm dataForm, ColorCalData calData, int comPort = 0)
        {
            int errorCode;

            try
            {
                // get instrument number
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null)
                {
                    errorCode = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // get instrument model
                    var instrumentModel = InstrumentModelFromInstrumentNumber(instrumentNumber.Value);
                    // Uses the same model gate and the same ToApiCalDataType mapping as the
                    // matching setter, so for the same area and data form both address the same
                    // calibration type.
                    if (instrumentModel == null
                        || (instrumentModel != InstrumentModel.CM_3610d && instrumentModel != InstrumentModel.CM_M6))
                    {
                        errorCode = ErrorDefine.CMMISDK_NONSUPPORT_COMMAND;
                    }
                    else
                    {
                        // Convert CMMISDK_IMT_XXX to CMMISDK_CalDataType
                        var type = ToApiCalDataType(instrumentModel.Value, area, dataForm);
                        if (type == null)
                        {
                            errorCode = ErrorDefine.CMMISDK_PARAM;
                        }
                        else
                        {
                            CMMISDK_Data calValue = new CMMISDK_Data();
                            int plateId = 0;
                            errorCode = CMMISDK_API.CMMISDK_GetWhiteCalibrationData((int)instrumentNumber, (int)type, ref plateId, ref calValue);
                            if (ErrorDefine.IsNormalCode(errorCode))
                            {
                                // calData is filled only on a normal code. On failure, the
                                // caller's PlateId and Data keep whatever they held before the
                                // call.
                                calData.PlateId = plateId;
                                calData.Data = calValue.data.ToList(); 
                                
                                // CM-M6?
                                if (instrumentModel.Value == InstrumentModel.CM_M6 ||
                                    instrumentModel.Value == InstrumentModel.CM_25d ||
                                    instrumentModel.Value == InstrumentModel.CM_23d)
                                {
                                    // For CM_M6 a 39-value array is trimmed to 31, the length the
                                    // setter checks for, so data read here can be passed straight
                                    // back to SetWhiteCalibrationData.
                                    calData.Data.RemoveRange(31, 8);    // 500-730 -> 400-700
                                }
                            }
                        }
                    }
                }

                // The instrument number, which is null when the port could not be resolved, is
                // passed into the message along with the code.
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }
    }
}
