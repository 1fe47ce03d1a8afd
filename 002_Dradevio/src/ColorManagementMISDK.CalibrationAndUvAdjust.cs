using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using Dradevio.CMMISDK.API;

namespace Dradevio
{
    public partial class ColorManagementMISDK
    {
        /// <summary>
        /// Gets calibration data of white calibration. 
        /// </summary>
        /// <param name="dataForm">Specify the type of white calibration data which will be returned.
        /// CalDataType.CALTYPE_MAV: Calibration value of whole curve mode.
        /// CalDataType.CALTYPE_SAV: Calibration value of color difference mode.
        /// CalDataType.C ALTYPE_XYZ: Value which convert xyz color system of single color measuring white calibration.</param>
        /// <param name="calData">Calibration value of white.
        /// Return value : A list with the following information.
        ///  [0]-[30] Calibration value
        ///  [31] Reserve
        ///  [32-38] Calibration plate color 
        ///  [39] Reserve
        ///  [40-87] Reserve(Inexistence in CM-25cG/CM-23d/CM-M6)
        /// </param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage GetWhiteCalibrationData(CalDataType dataForm, ColorCalData calData, int comPort = 0)
        {
            try
            {
                int errorCode;

                // A null instrument number means the port maps to no opened instrument; the error
                // code is then taken from the port itself and no native call is made.
                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    var data = new CMMISDK_Data();
                    int plateId = 0;
                    errorCode = CMMISDK_API.CMMISDK_GetWhiteCalibrationData(instrumentNumber.Value, (int)dataForm, ref plateId, ref data);

                    // calData is only written on a normal code, so on failure the caller's object
                    // keeps whatever it held before.
                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        calData.PlateId = plateId;
                        calData.Data = data.data.ToList();

                        var model = InstrumentModelFromInstrumentNumber(instrumentNumber.Value);
                        if (model.HasValue)
                        {
                            // Models outside this list, or an unknown model, keep the full buffer
                            // including the reserve and plate-color slots.
                            if (model.Value == InstrumentModel.CM_M6 || model.Value == InstrumentModel.CM_25d || model.Value == InstrumentModel.CM_23d)
                            {
                                // The native buffer always comes back at full width; for these
                                // three models entries 31..38 are dropped so callers see a shorter
                                // list. Example: an 88-entry buffer becomes 80 entries, with what
                                // was index 39 now at index 31.
                                calData.Data.RemoveRange(31, 8);
                            }
                        }
                    }
                }

                // The instrument number is passed even when null so the message can be built
                // without an instrument.
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                // Any exception, including one thrown by the native call or a null calData, is
                // turned into a return message instead of propagating.
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Sets the gloss correction calibration value. 
        /// </summary>
        /// <param name="area">Aperture (SAV:8mm aperture or MAV:3mm aperture)</param>
        /// <param name="calData">Gloss calibration value.
        /// GlossCalData.plateId: Plate ID.
        /// GlossCalData.data: Gloss value of the plate.</param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage SetGlossCalibrationData(MeasArea area, GlossCalData calData, int comPort = 0)
        {
            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // calData is read directly here, so a null calData throws and is reported
                    // through the catch below.
                    errorCode = CMMISDK_API.CMMISDK_SetGlossCalibrationData(instrumentNumber.Value, (int)area, calData.PlateId, calData.Data);
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Gets the gloss correction calibration values. 
        /// </summary>
        /// <param name="area">Aperture (SAV:8mm aperture or MAV:3mm aperture)</param>
        /// <param name="calData">Gloss calibration value.
        /// GlossCalData.plateId: Plate ID.
        /// GlossCalData.data: Gloss value of the plate.</param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage GetGlossCalibrationData(MeasArea area, GlossCalData calData, int comPort = 0)
        {
            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    int plateId = 0;
                    double data = 0;
                    // plateId and data start at zero and are only copied to calData when the call
                    // reports a normal code.
                    errorCode = CMMISDK_API.CMMISDK_GetGlossCalibrationData(instrumentNumber.Value, (int)area, ref plateId, ref data);

                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        calData.PlateId = plateId;
                        calData.Data = data;
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// For CM-25cG, single color measuring mode is defined per aperture.
        /// Convert an aperture to a CalDataType.
        /// </summary>
        /// <param name="area"></param>
        /// <returns></returns>
        protected static CalDataType? ToCalDataType25cG(MeasArea area)
        {
            // Any aperture other than MAV or SAV has no matching calibration type and yields null,
            // which callers turn into error 25.
            switch (area)
            {
                case MeasArea.AREA_MAV:
                    return CalDataType.CALTYPE_MAV;
                case MeasArea.AREA_SAV:
                    return CalDataType.CALTYPE_SAV;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Sets the user calibration data. This function is not supported by CM-25d.
        /// </summary>
        /// <param name="area">CM-25cG Aperture (SAV:8mm aperture or MAV:3mm aperture</param>
        /// <param name="calData">User calibration value.
        ///  CM-25cG ; UserCalData.PlateId: Plate ID.
        ///            UserCalData.Data: User calibration value of white reflection for the measurement aperture size.
        ///                              When "UserCalEnable" of CMMISDK_SetUserCalibrationEnable function is ON, the set of calibration values will be change to be a valid.</param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage SetUserCalibrationData(MeasArea area, UserCalData calData, int comPort = 0)
        {
            try
            {
                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    return ReturnMessageFromErrorCode(this.ErrorCodeFromFomPort(comPort), instrumentNumber);
                }

                // CM-25d/CM-23d/CM-M6 do not support user calibration.
                var model = this.InstrumentModelFromInstrumentNumber(instrumentNumber.Value);
                // Only CM-25cG passes; an unknown model is rejected with the same code 30 as an
                // unsupported one.
                if (model.HasValue == false || model.Value != InstrumentModel.CM_25cG)
                {
                    // Error 30 is used throughout this file for a model that cannot perform the
                    // operation.
                    return ReturnMessageFromErrorCode(ErrorDefine.CMMISDK_NONSUPPORT_COMMAND, instrumentNumber);
                }
                
                var dataForm = ToCalDataType25cG(area);
                if (dataForm.HasValue == false)
                {
                    // Error 25 is used throughout this file for an argument the call cannot
                    // accept.
                    return ReturnMessageFromErrorCode(ErrorDefine.CMMISDK_PARAM, instrumentNumber);
                }

                // The integer plate ID is turned into its decimal text so this overload can reuse
                // the string-ID path, which pads it to 16 bytes.
                var calData2 = new UserCalData2()
                {
                    Data = calData.Data,
                    PlateId = calData.PlateId.ToString()
                };

                // The nested call repeats the port lookup and model checks; CM-25cG passes them
                // there as well.
                return this.SetUserCalibrationData(dataForm.Value, calData2, comPort);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Sets the user calibration data. This function is not supported by CM-23d and CM-M6.
        /// </summary>
        /// <param name="dataForm">CM-25d/CM-23d CalDataType.UCALTYPE_15/XYZ: User calibration value of XYZ color system of single color measuring.
        ///                        When "UserCalEnable" of CMMISDK_SetUserCalibrationEnable function is ON, the set of calibration values will be change to be a valid.</param>
        /// <param name="calData">User calibration value.
        /// Data : Set the calibration value calculated by PC side.
        /// PlateId: User calibration plate identification number(up to 16 letters). 
        /// </param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage SetUserCalibrationData(CalDataType dataForm, UserCalData2 calData, int comPort = 0)
        {
            try
            {
                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    return ReturnMessageFromErrorCode(this.ErrorCodeFromFomPort(comPort), instrumentNumber);
                }

                var model = this.InstrumentModelFromInstrumentNumber(instrumentNumber.Value);
                if (model.HasValue == false)
                {
                    return ReturnMessageFromErrorCode(ErrorDefine.CMMISDK_NONSUPPORT_COMMAND, instrumentNumber);
                }
                else if (model.Value == InstrumentModel.CM_M6 || model.Value == InstrumentModel.CM_23d)
                {
                    return ReturnMessageFromErrorCode(ErrorDefine.CMMISDK_NONSUPPORT_COMMAND, instrumentNumber);
                }

                // The list must hold exactly the number of values the model expects; a null or
                // shorter or longer list is rejected before anything is sent.
                if (calData.Data == null || calData.Data.Count != CalibrationDataCount(model.Value))
                {
                    return ReturnMessageFromErrorCode(ErrorDefine.CMMISDK_PARAM, instrumentNumber);
                }

                int errorCode;

                var data = new CMMISDK_Data()
                {
                    data = ArrayFromList(calData.Data, 39)
                };

                var id = new CMMISDK_UserCalId()
                {
                    id = ByteArrayFromString(calData.PlateId, 16)
                };

                errorCode = CMMISDK_API.CMMISDK_SetUserCalibrationData(instrumentNumber.Value, (int)dataForm, ref id, ref data);

                // Both branches return the same message; success and failure are reported alike
                // from the native code.
                if (ErrorDefine.IsNormalCode(errorCode) == false)
                {
                    return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Gets the user calibration data. This function is not supported by CM-25d.
        /// </summary>
        /// <param name="area">CM-25d/CM-25cG Aperture (SAV:8mm aperture or MAV:3mm aperture)</param>
        /// <param name="calData">User calibration value.
        ///  CM-25cG ; UserCalData.PlateId: Plate ID.
        ///            UserCalData.Data: User calibration value of white reflection for the measurement aperture size.
        ///                              When "UserCalEnable" of CMMISDK_SetUserCalibrationEnable function is ON, the set of calibration values will be change to be a valid.</param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage GetUserCalibrationData(MeasArea area, UserCalData calData, int comPort = 0)
        {
            try
            {

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    return ReturnMessageFromErrorCode(this.ErrorCodeFromFomPort(comPort), instrumentNumber);
                }

                var model = this.InstrumentModelFromInstrumentNumber(instrumentNumber.Value);
                if (model.HasValue == false || model.Value != InstrumentModel.CM_25cG)
                {
                    return ReturnMessageFromErrorCode(ErrorDefine.CMMISDK_NONSUPPORT_COMMAND, instrumentNumber);
                }
                 
                var dataForm = ToCalDataType25cG(area);
                if (dataForm.HasValue == false)
                {
                    return ReturnMessageFromErrorCode(ErrorDefine.CMMISDK_PARAM, instrumentNumber);
                }

                var calData2 = new UserCalData2();
                // The result of the string-ID overload is returned as-is, so its model-specific
                // trimming of the data list also applies here.
                var errorCode = this.GetUserCalibrationData(dataForm.Value, calData2, comPort);

                if (ErrorDefine.IsNormalCode(errorCode.errorCode))
                {
                    // Data is copied before the plate ID is checked, so on error 190 the caller
                    // already holds the new data but an old PlateId.
                    calData.Data = calData2.Data;
                    int plateId = 0;
                    // A plate ID that is not a whole decimal number cannot fit the integer field
                    // and is reported as error 190.
                    if (int.TryParse(calData2.PlateId, out plateId) == false)
                    {
                        return ReturnMessageFromErrorCode(190, instrumentNumber);
                    }
                    // Parsing again is redundant with the TryParse above; both use the current
                    // culture, so they agree.
                    calData.PlateId = int.Parse(calData2.PlateId);
                }

                return errorCode;
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Gets the user calibration data. This function is only supported by CM-25d.
        /// </summary>
        /// <param name="dataForm">CM-25d CalDataType.CALTYPE_15/XYZ: User calibration value of XYZ color system of single color measuring.
        ///                        When "UserCalEnable" of CMMISDK_SetUserCalibrationEnable function is ON, the set of calibration values will be change to be a valid.</param>
        /// <param name="calData">User calibration value.
        ///  CM-25d ; UserCalData2.PlateId: User calibration plate identification number(up to 16 letters).
        ///           UserCalData2.Data: User calibration value of XYZ color system of single color measuring.
        ///                              When "UserCalEnable" of CMMISDK_SetUserCalibrationEnable function is ON, the set of calibration values will be change to be a valid.</param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage GetUserCalibrationData(CalDataType dataForm, UserCalData2 calData, int comPort = 0)
        {
            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    var data = new CMMISDK_Data();
                    var id = new CMMISDK_UserCalId();
                    errorCode = CMMISDK_API.CMMISDK_GetUserCalibrationData(instrumentNumber.Value, (int)dataForm, ref id, ref data);

                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        calData.PlateId = StringFromByteArray(id.id);
                        calData.Data = data.data.ToList();
                    }
                    else
                    {
                        // On failure this returns early and skips the trimming below, leaving
                        // calData untouched.
                        return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
                    }

                    var model = this.InstrumentModelFromInstrumentNumber(instrumentNumber.Value);
                    if (model.HasValue)
                    {
                        if (model.Value == InstrumentModel.CM_M6|| model.Value == InstrumentModel.CM_25d || model.Value == InstrumentModel.CM_23d)
                        {
                            // Same trimming as for white calibration: entries 31..38 are dropped
                            // for these models, shortening the list by 8.
                            calData.Data.RemoveRange(31, 8);
                        }
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Valids or invalids user calibration data.
        /// CM-25cG/CM-25d/CM-23d/CM-M6.
        /// </summary>
        /// <param name="UserCalEnable">Value0 :User calibration is invalid.
        /// Value1: User calibration is valid.</param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage SetUserCalibrationEnable(OnOff UserCalEnable, int comPort = 0)
        {
            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // The enum is cast straight to its integer value, so OFF and ON must keep the
                    // numeric values the native side expects.
                    errorCode = CMMISDK_API.CMMISDK_SetUserCalibrationEnable(instrumentNumber.Value, (int)UserCalEnable);
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Gets valid or invalid state of user calibration.
        /// CM-25cG/CM-25d/CM-23d/CM-M6.
        /// </summary>
        /// <param name="UserCalEnable">Value0 :User calibration is invalid.
        /// Value1: User calibration is valid.</param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage GetUserCalibrationEnable(out OnOff UserCalEnable, int comPort = 0)
        {
            // The out value is set first so callers get OFF on every failure path, including
            // exceptions.
            UserCalEnable = OnOff.OFF;

            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    int userCalEnable = 0;
                    errorCode = CMMISDK_API.CMMISDK_GetUserCalibrationEnable(instrumentNumber.Value, ref userCalEnable);

                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // The native integer is cast without range checks; a value outside the
                        // enum still comes through as a numeric OnOff.
                        UserCalEnable = (OnOff)userCalEnable;
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Sets ON and OFF status of trigger measurement mode.
        /// <para>on: Sets the instrument to wait a trigger input by a host and executes the measurement and wait a trigger input again.</para>
        /// <para>off: Executes the measurements repeatedly and wait the trigger.</para> 
        /// CM-25CG/CM-25D/CM-23D/CM-26D/CM-M6.
        /// </summary>
        /// <param name="triggerMode">on: Trigger mode ON
        ///                           off: Trigger mode OFF</param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage SetTriggerMode(OnOff triggerMode, int comPort = 0)
        {
            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    errorCode = CMMISDK_API.CMMISDK_SetTriggerMode(instrumentNumber.Value, (int)triggerMode);
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Gets the trigger measurement mode.
        /// CM-25CG/CM-25D/CM-23D/CM-26D/CM-M6.
        /// </summary>
        /// <param name="triggerMode">on: Trigger mode ON
        ///                           off: Trigger mode OFF</param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage GetTriggerMode(out OnOff triggerMode, int comPort = 0)
        {
            // Defaults to OFF so a failed or throwing call still leaves a defined out value.
            triggerMode = OnOff.OFF;

            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    int temp = 0;
                    errorCode = CMMISDK_API.CMMISDK_GetTriggerMode(instrumentNumber.Value, ref temp);

                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // The native integer is cast without range checks to OnOff.
                        triggerMode = (OnOff)temp;
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Deletes the measurement data stored in the buffer of measuring instruments.
        /// CM-25CG/CM-25D/CM-23D/CM-26D/CM-M6.
        /// </summary>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage DeleteTriggerData(int comPort = 0)
        {
            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // This clears the instrument's stored trigger data; the public name differs
                    // from the native one.
                    errorCode = CMMISDK_API.CMMISDK_ClearTriggerData(instrumentNumber.Value);
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Checks whether the measurement data stored in the buffer of measuring instruments or not.
        /// When measurement in the trigger mode is executed, the measurement data is stored in the buffer of measuring instruments.
        /// It can be read by CMMISDK_GetTriggerData function.
        /// CM-25cG/CM-25d/CM-23d/CM-26d/CM-M6.
        /// </summary>
        /// <param name="IsThereData">Value0: No trigger data.
        /// Value1: There are trigger data.</param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage IsThereTriggerData(out IsThereData IsThereData, int comPort = 0)
        {
            // Defaults to NO so that a failure never reports data as present.
            IsThereData = Dradevio.IsThereData.NO;

            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    int temp = 0;
                    errorCode = CMMISDK_API.CMMISDK_IsTriggerData(instrumentNumber.Value, ref temp);

                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // The native flag is cast without range checks; 0 and 1 map to NO and YES
                        // by the enum's values.
                        IsThereData = (IsThereData)temp;
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Gets day, month,year and hour, minute of zero calibration
        /// The day, month, year and hour, minute of calibration of zero 
        /// level calibrations specified by the dateType parameters.
        /// CM-25cG/CM-25d/CM-23d/CM-26d/CM-M6.
        /// </summary>
        /// <param name="dateType">DateType.ZEROCALTYPE_M: Manual zero calibration
        ///                        DateType.ZEROCALTYPE_A: Automatic zero calibration</param>
        /// <param name="date">The dates specified zero calibration. Format:yyyy/mm/ddThh:mm</param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage GetZeroCalibrationDate(DateType dateType, out DateTime date, int comPort = 0)
        {
            // DateTime.MinValue stays in place whenever no date could be read, so callers can
            // check for it.
            date = DateTime.MinValue;

            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    var dateTime = new CMMISDK_DateTime();
                    errorCode = CMMISDK_API.CMMISDK_GetZeroCalibrationDate(instrumentNumber.Value, (int)dateType, ref dateTime);

                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // The second argument is false for every calibration date read in this
                        // file.
                        date = ToDateTime(dateTime, false);
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Gets date and time of white calibration.
        /// The date and time when white calibration is executed.
        /// CM-25cG/CM-25d/CM-23d/CM-26d/CM-M6.
        /// </summary>
        /// <param name="date">The dates specified white calibration. Format:yyyy/mm/ddThh:mm</param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage GetWhiteCalibrationDate(out DateTime date, int comPort = 0)
        {
            // DateTime.MinValue marks a date that was not read.
            date = DateTime.MinValue;

            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    var dateTime = new CMMISDK_DateTime();
                    errorCode = CMMISDK_API.CMMISDK_GetWhiteCalibrationDate(instrumentNumber.Value, ref dateTime);

                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        date = ToDateTime(dateTime, false);
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Gets date and time of gloss correction.
        /// CM-25cG/CM-25d/CM-23d/CM-26d/CM-M6.
        /// </summary>
        /// <param name="date">The dates</param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage GetGlossCalibrationDate(out DateTime date, int comPort = 0)
        {
            // DateTime.MinValue marks a date that was not read.
            date = DateTime.MinValue;

            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    var dateTime = new CMMISDK_DateTime();
                    errorCode = CMMISDK_API.CMMISDK_GetGlossCalibrationDate(instrumentNumber.Value, ref dateTime);

                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        date = ToDateTime(dateTime, false);
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Gets valid state of user calibration.
        /// CM-25cG/CM-25d/CM-23d/CM-26d/CM-M6.
        /// </summary>
        /// <param name="date">The dates specified user calibration.</param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage GetUserCalibrationDate(out DateTime date, int comPort = 0)
        {
            // DateTime.MinValue marks a date that was not read.
            date = DateTime.MinValue;

            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    var dateTime = new CMMISDK_DateTime();
                    errorCode = CMMISDK_API.CMMISDK_GetUserCalibrationDate(instrumentNumber.Value, ref dateTime);

                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        date = ToDateTime(dateTime, false);
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Clears the UV application coefficient value. (With communication function) 
        /// CM-25cG/CM-25d/CM-23d/CM-M6 
        /// </summary>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage ClearUvAdjustInfo(int comPort = 0)
        {
            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    errorCode = CMMISDK_API.CMMISDK_ClearUvAdjustInfo(instrumentNumber.Value);
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Sets the UV application reference value. (With communication function)
        /// CM-25cG/CM-25d/CM-23d/CM-M6
        /// </summary>
        /// <param name="data">UV application standard reference value
        ///  data[0]-[30] Reference value
        ///  data[31] Reserve
        ///  data[32-38] Tile color
        ///  data[39] Reserve (填充なし)
        /// </param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage SetProfileForUvAdjust(List<double> data, int comPort = 0)
        {
            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    var apiData = new CMMISDK_Data()
                    {
                        data = ArrayFromList(data, 39)
                    };
                    errorCode = CMMISDK_API.CMMISDK_SetProfileForUvAdjust(instrumentNumber.Value, ref apiData);
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Sets the UV application reference value. (With communication function) 
        /// CM-25d/CM-23d/CM-M6
        /// </summary>
        /// <param name="uvtype">UV application type. </param>
        /// <param name="data">UV application standard reference value
        ///  data[0]-[30] Reference value
        ///  data[31] Reserve
        ///  data[32-38] Tile color
        ///  data[39] Reserve (填充なし)
        /// </param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage SetProfileForUvAdjust(UvAdjustDataType uvtype, List<double> data, int comPort = 0)
        {
            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    var apiData = new CMMISDK_Data()
                    {
                        data = ArrayFromList(data, 39)
                    };
                    errorCode = CMMISDK_API.CMMISDK_SetEachProfileForUvAdjust(instrumentNumber.Value, (int)uvtype, ref apiData);
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Gets the UV application reference value. (With communication function)
        /// CM-25cG/CM-25d/CM-23d/CM-M6
        /// </summary>
        /// <param name="data">Type of type for UV application. 
        ///  data[0]-[30] Reference value
        ///  data[31] Reserve
        ///  data[32-38] Tile color
        ///  data[39] Reserve (填充なし)
        /// </param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage GetProfileForUvAdjust(out List<double> data, int comPort = 0)
        {
            // data stays null on any failure, so callers must check the return message before
            // using it.
            data = null;

            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    var apiData = new CMMISDK_Data();
                    errorCode = CMMISDK_API.CMMISDK_GetProfileForUvAdjust(instrumentNumber.Value, ref apiData);

                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // The returned list has the full native width; unlike the calibration
                        // getters no entries are removed for any model.
                        data = apiData.data.ToList();
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Gets the UV application reference value. (With communication function)
        /// CM-25d/CM-23d/CM-M6
        /// </summary>
        /// <param name="uvtype">UV application type. </param>
        /// <param name="data">UV application standard reference value
        ///  data[0]-[30] Reference value
        ///  data[31] Reserve
        ///  data[32-38] Tile color
        ///  data[39] Reserve (填充なし)
        /// </param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage GetProfileForUvAdjust(UvAdjustDataType uvtype, out List<double> data, int comPort = 0)
        {
            // data stays null on any failure, so callers must check the return message before
            // using it.
            data = null;

            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    var apiData = new CMMISDK_Data();
                    errorCode = CMMISDK_API.CMMISDK_GetEachProfileForUvAdjust(instrumentNumber.Value, (int)uvtype, ref apiData);

                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        data = apiData.data.ToList();
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Sets the Tolerance of UV application compensation reference value and elimination degree. (With communication function)
        /// CM-25d/CM-23d/CM-M6
        /// </summary>
        /// <param name="data">UV application standard reference value and elimination degree.
        ///  data.value; Elimination degree.
        ///  data.tolerance; Comparison data index skip-verify tolerance. Note the range of input value differ from the one of defined ISO standard.
        /// </param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage SetWiForUvAdjust(UvAdjustIndex data, int comPort = 0)
        {
            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // Only value and tolerance are copied into the native struct; no range check
                    // is done here, so the instrument decides what is accepted.
                    var apiData = new CMMISDK_UvAdjustIndex()
                    {
                        value = data.value,
                        tolerance = data.tolerance
                    };
                    errorCode = CMMISDK_API.CMMISDK_SetWiForUvAdjust(instrumentNumber.Value, ref apiData);
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Sets the Tolerance of UV application compensation reference value and elimination degree. (With communication function) 
        /// CM-25cG/CM-25d/CM-23d/CM-M6
        /// </summary>
        /// <param name="uvtype">UV application type. </param>
        /// <param name="data">UV application standard reference value and elimination degree.
        ///  data.value; Elimination degree.
        ///  data.tolerance; Comparison data index skip-verify tolerance. Note the range of input values defined in ISO standard.
        /// </param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage SetWiForUvAdjust(UvAdjustDataType uvtype, UvAdjustIndex data, int comPort = 0)
        {
            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    var apiData = new CMMISDK_UvAdjustIndex()
                    {
                        value = data.value,
                        tolerance = data.tolerance
                    };
                    errorCode = CMMISDK_API.CMMISDK_SetEachWiForUvAdjust(instrumentNumber.Value, (int)uvtype, ref apiData);
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Gets the Tolerance of UV application compensation reference value and elimination degree. (With communication function)
        /// CM-25cG/CM-25d/CM-23d/CM-M6
        /// </summary>
        /// <param name="data">UV application standard reference value and elimination degree.
        ///  data.value; Elimination degree.
        ///  data.tolerance; Comparison data index skip-verify tolerance. 
        /// </param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage GetWiForUvAdjust(UvAdjustIndex data, int comPort = 0)
        {
            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    var apiData = new CMMISDK_UvAdjustIndex();
                    errorCode = CMMISDK_API.CMMISDK_GetWiForUvAdjust(instrumentNumber.Value, ref apiData);

                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // The caller's object is filled in place and only on a normal code; on
                        // failure it keeps its previous values.
                        data.value = apiData.value;
                        data.tolerance = apiData.tolerance;
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Gets the Tolerance of UV application compensation reference value and elimination degree. (With communication function)
        /// CM-25d/CM-23d/CM-M6
        /// </summary>
        /// <param name="uvtype">UV application type. </param>
        /// <param name="data">UV application standard reference value and elimination degree.
        ///  data.value; Elimination degree.
        ///  data.tolerance; Comparison data index skip-verify tolerance. 
        /// </param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage GetWiForUvAdjust(UvAdjustDataType uvtype, UvAdjustIndex data, int comPort = 0)
        {
            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    var apiData = new CMMISDK_UvAdjustIndex();
                    errorCode = CMMISDK_API.CMMISDK_GetEachWiForUvAdjust(instrumentNumber.Value, (int)uvtype, ref apiData);

                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // Filled in place only on a normal code; a null data argument throws and
                        // is reported through the catch.
                        data.value = apiData.value;
                        data.tolerance = apiData.tolerance;
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Sets the UV application compensation value in color level 2 color system standard reference value and elimination degree. (With communication function)
        /// CM-25cG/CM-25d/CM-23d/CM-M6
        /// </summary>
        /// <param name="data">UV application standard reference value and elimination degree.
        ///  data.value; Elimination degree.
        ///  data.tolerance; Comparison data index skip-verify tolerance. Note the range of input value differ from the one of defined ISO standard.
        /// </param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage SetTintForUvAdjust(UvAdjustIndex data, int comPort = 0)
        {
            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    var apiData = new CMMISDK_UvAdjustIndex()
                    {
                        value = data.value,
                        tolerance = data.tolerance
                    };
                    errorCode = CMMISDK_API.CMMISDK_SetTintForUvAdjust(instrumentNumber.Value, ref apiData);
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Sets the UV application standard reference value and elimination degree. (With communication function) 
        /// CM-25cG/CM-25d/CM-23d/CM-M6
        /// </summary>
        /// <param name="uvtype">UV application type. </param>
        /// <param name="data">UV application standard reference value and elimination degree.
        ///  data.value; Elimination degree.
        ///  data.tolerance; Comparison data index skip-verify tolerance. Note the range of input value defined in ISO standard.
        /// </param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage SetTintForUvAdjust(UvAdjustDataType uvtype, UvAdjustIndex data, int comPort = 0)
        {
            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    var apiData = new CMMISDK_UvAdjustIndex()
                    {
                        value = data.value,
                        tolerance = data.tolerance
                    };
                    errorCode = CMMISDK_API.CMMISDK_SetEachTintForUvAdjust(instrumentNumber.Value, (int)uvtype, ref apiData);
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Gets the Tolerance of UV application compensation reference value and elimination degree. (With communication function)
        /// CM-25cG/CM-25d/CM-23d/CM-M6
        /// </summary>
        /// <param name="data">UV application standard reference value and elimination degree.
        ///  data.value; Elimination degree.
        ///  data.tolerance; Comparison data index skip-verify tolerance. 
        /// </param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage GetTintForUvAdjust(UvAdjustIndex data, int comPort = 0)
        {
            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    var apiData = new CMMISDK_UvAdjustIndex();
                    errorCode = CMMISDK_API.CMMISDK_GetTintForUvAdjust(instrumentNumber.Value, ref apiData);

                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // Filled in place only on a normal code; on failure the caller's values
                        // stay unchanged.
                        data.value = apiData.value;
                        data.tolerance = apiData.tolerance;
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Gets the Tolerance of UV application compensation reference value and elimination degree. (With communication function)
        /// CM-25cG/CM-25d/CM-23d/CM-M6
        /// </summary>
        /// <param name="uvtype">UV application type. </param>
        /// <param name="data">UV application standard reference value and elimination degree.
        ///  data.value; Elimination degree.
        ///  data.tolerance; Comparison data index skip-verify tolerance. 
        /// </param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage GetTintForUvAdjust(UvAdjustDataType uvtype, UvAdjustIndex data, int comPort = 0)
        {
            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    var apiData = new CMMISDK_UvAdjustIndex();
                    errorCode = CMMISDK_API.CMMISDK_GetEachTintForUvAdjust(instrumentNumber.Value, (int)uvtype, ref apiData);

                    if (ErrorDefine.IsNormalCode(errorCode))
                    {
                        // Filled in place only on a normal code; on failure the caller's values
                        // stay unchanged.
                        data.value = apiData.value;
                        data.tolerance = apiData.tolerance;
                    }
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Sets the UV application compensation value in ISO brightness coefficient standard reference value and elimination degree. (With communication function)
        /// CM-25cG/CM-25d/CM-23d/CM-M6
        /// </summary>
        /// <param name="data">UV application standard reference value and elimination degree.
        ///  data.value; Elimination degree.
        ///  data.tolerance; Comparison data index skip-verify tolerance. Note the range of input value differ from the one of defined ISO standard.
        /// </param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage SetIsoBrightnessForUvAdjust(UvAdjustIndex data, int comPort = 0)
        {
            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // Value and tolerance are passed through without range checks; the instrument
                    // validates them.
                    var apiData = new CMMISDK_UvAdjustIndex()
                    {
                        value = data.value,
                        tolerance = data.tolerance
                    };
                    errorCode = CMMISDK_API.CMMISDK_SetIsoBrightnessForUvAdjust(instrumentNumber.Value, ref apiData);
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Sets the UV application standard reference value and elimination degree. (With communication function) 
        /// CM-25cG/CM-25d/CM-23d/CM-M6
        /// </summary>
        /// <param name="uvtype">UV application type. </param>
        /// <param name="data">UV application standard reference value and elimination degree.
        ///  data.value; Elimination degree.
        ///  data.tolerance; Comparison data index skip-verify tolerance. Note the range of input value defined in ISO standard.
        /// </param>
        /// <param name="comPort">Connection mode USB:0, Serial:COMnumber</param>
        /// <returns></returns>
        public ReturnMessage SetIsoBrightnessForUvAdjust(UvAdjustDataType uvtype, UvAdjustIndex data, int comPort = 0)
        {
            try
            {
                int errorCode;

                var instrumentNumber = this.InstrumentNumberFromComPort(comPort);
                if (instrumentNumber.HasValue == false)
                {
                    errorCode = this.ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    var apiData = new CMMISDK_UvAdjustIndex()
                    {
                        value = data.value,
                        tolerance = data.tolerance
                    };
                    errorCode = CMMISDK_API.CMMISDK_SetEachIsoBrightnessForUvAdjust(instrumentNumber.Value, (int)uvtype, ref apiData);
                }

                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
    }
}
