/*
 * Reads stored targets and their tolerance and parametric settings from a color measurement
 * instrument, and writes those settings back, by translating between this library's types and the
 * CMMISDK native structures. Each public method first resolves the COM port to an instrument
 * number and checks the model and arguments. It then calls the native API in a fixed order: load
 * the target (LoadTargetData or LoadTargetInfo), read or write its parts, and, when writing,
 * finish with SaveTargetInfo. The result is a ReturnMessage built at the shared outError label
 * from the last error code and instrument number, or from the exception caught around the whole
 * body. CreateToleranceType maps the model and DataForm to the native tolerance type that the
 * tolerance and parametric methods use.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dradevio {
    public partial class ColorManagementMISDK {

        #region Target data

        /// <summary>
        /// Get the target data from the color measurement instrument.
        /// </summary>
        /// <param name="num">Target Number</param>
        /// <param name="target">To be loaded target data</param>
        /// <param name="comPort"> Communication port [COM1,COM2,... (=COM1 default)]</param>
        /// <returns>Status code</returns>
        public ReturnMessage GetTargetData(int num,
                                           TargetDataPack target,
                                           int comPort = 0) {
            // The whole body sits in one try, so any exception becomes a ReturnMessage instead of
            // escaping to the caller. This covers exceptions from RemoveRange, the DateTime
            // constructor or the native calls.
            try {
                int errorCode;

                // A null instrument number means the port has no usable instrument. The
                // port-specific error code is then reported and nothing is read.
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null) {
                    errorCode = ErrorCodeFromFomPort(comPort);
                } else {

                    // Reader for one color slot. Given a color number, it yields an error code,
                    // observer, illuminant and the per-DataId values. It is assigned below only
                    // for non-spectral targets.
                    Func<int, r<int, Observer, Illuminant, Dictionary<DataId, List<double>>>>
                                getColor = null;

                    // The model decides which data ids are read and how many values are trimmed
                    // from each list.
                    InstrumentModel? instrumentModel = InstrumentModelFromInstrumentNumber((int)instrumentNumber);

                    // An instrument whose model cannot be determined is reported as an unsupported
                    // command before any target is loaded.
                    if (instrumentModel == null) {
                        errorCode = ErrorDefine.CMMISDK_NONSUPPORT_COMMAND;
                        // This jump leaves the nested blocks for the shared exit, with the target
                        // still untouched.
                        goto outError;
                    }

                    // The target number must be loaded first. The property and data reads that
                    // follow act on the target loaded by this call.
                    errorCode = Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_LoadTargetData(
                                                                    (int)instrumentNumber, num);
                    if (!ErrorDefine.IsNormalCode(errorCode)) {
                        goto outError;
                    }

                    // The native call fills this structure. Its date array is read in
                    // year-to-second order when building target.date, so an out-of-range entry
                    // makes the DateTime constructor throw, and the outer catch reports it.
                    Dradevio.CMMISDK.API.CMMISDK_TargetProperty apiTarget = new Dradevio.CMMISDK.API.CMMISDK_TargetProperty();

                    errorCode = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_GetTargetProperty(
                                                                    (int)instrumentNumber, ref apiTarget);
                    if (!ErrorDefine.IsNormalCode(errorCode)) {
                        goto outError;
                    }

                    // Convert to Target from TargetProperty.
                    target.date = new DateTime(apiTarget.date[0],  // Year
                                                apiTarget.date[1], // Month
                                                apiTarget.date[2], // Day
                                                apiTarget.date[3], // Hour
                                                apiTarget.date[4], // Minute
                                                apiTarget.date[5]);// Seconds

                    // The remaining fields are plain casts of native integers to this library's
                    // enums, with no range check. An unknown value therefore becomes an unnamed
                    // enum value rather than an error.
                    target.group_list = apiTarget.group_list.ToList();
                    target.meas_type = (MeasType)apiTarget.meas_type;
                    target.meas_mode = (MeasCondMode)apiTarget.meas_mode;
                    target.meas_area = (MeasArea)apiTarget.meas_area;
                    target.meas_angle = (MeasAngle)apiTarget.meas_angle;
                    target.l_direction = (LightDirection)apiTarget.meas_ldirection;
                    target.meas_scie = (MeasCondScie)apiTarget.meas_scie;
                    target.meas_uv = (MeasCondUv)apiTarget.meas_uv;
                    target.warning = (DataWarning)apiTarget.warning;
                    target.diagnosis = apiTarget.diagnosis;
                    target.data_attr = (DataAttr)apiTarget.data_attr;
                    target.warning_level = apiTarget.warning_level;
                    target.name = StringFromByteArray(apiTarget.name);

                    // The ids to read depend on the model and on the measurement conditions just
                    // copied, so those assignments must come before this call.
                    DataId[] dataIds = ToDataIds((InstrumentModel)instrumentModel,
                                                   target.meas_mode,
                                                   target.meas_scie,
                                                   target.l_direction,
                                                   target.meas_angle,
                                                   target.meas_uv).ToArray();
                    // Spectral targets fill target.data. Every other data attribute fills
                    // target.data_color from two color slots instead.
                    if (target.data_attr == DataAttr.DATAATTR_SPECTRUM) {

                        target.data = new Dictionary<DataId, List<double>>();

                        // Ids are read in order. The first failing read stops the loop, leaving
                        // the ids already read in target.data and the failure code in errorCode
                        // for the return.
                        foreach (DataId _DataType in dataIds) {

                            Dradevio.CMMISDK.API.CMMISDK_Data data = new Dradevio.CMMISDK.API.CMMISDK_Data();

                            errorCode = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_GetTargetData(
                                (int)instrumentNumber, (int)_DataType, ref data);
                            if (!ErrorDefine.IsNormalCode(errorCode)) {
                                break;
                            }

                            // If an id appears twice in dataIds, the later read replaces the
                            // earlier list.
                            target.data[_DataType] = data.data.ToList();
                            
                            // For these three models each list loses the 8 values at indexes 31 to
                            // 38, so a list of 39 values keeps 31. A list shorter than 39 makes
                            // RemoveRange throw, and the outer catch reports it.
                            if (instrumentModel == InstrumentModel.CM_M6 ||
                                instrumentModel == InstrumentModel.CM_25d ||
                                instrumentModel == InstrumentModel.CM_23d) {
                                // 曲線データは範囲外。対象外
                                target.data[_DataType].RemoveRange(31, 8);
                            }
                        }
                    } else {
                        // data_color is replaced before reading, so when a slot fails the caller
                        // gets an empty ColorData rather than values from an earlier call.
                        target.data_color = new ColorData();

                        // Color numbers 0 and 1 are requested. Result 0 fills the fields ending in
                        // 1, and result 1 fills those ending in 2.
                        var colorDataIndexSeq = Enumerable.Range(0, 2);

                        // getColor is still null here on every call, so the reader is always
                        // created. It closes over instrumentNumber, instrumentModel and dataIds.
                        if (getColor == null) {
                            getColor = colorNum => {
                                Dictionary<DataId, List<double>> colorData = new Dictionary<DataId, List<double>>();
                                // These defaults are returned when no id is read successfully.
                                // Otherwise the condition of the last id read replaces them.
                                Observer obs = Observer.Deg02;
                                Illuminant ill = Illuminant.ILL_None;

                                int colorErrorCode;
                                try {
                                    // Starting at 0 means an empty dataIds list yields code 0 with
                                    // an empty dictionary.
                                    colorErrorCode = 0;

                                    // The same early-stop rule as the spectral loop applies: the
                                    // first failing id ends the slot, keeping the ids read before
                                    // it.
                                    foreach (DataId _DataType in dataIds) {

                                        Dradevio.CMMISDK.API.CMMISDK_Data data
                                            = new Dradevio.CMMISDK.API.CMMISDK_Data();

                                        Dradevio.CMMISDK.API.CMMISDK_ColorCond cond
                                            = new Dradevio.CMMISDK.API.CMMISDK_ColorCond();

                                        // One native call fills both the observing condition and
                                        // the values for this id and color number.
                                        colorErrorCode = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_GetTargetDataColor(
                                                            (int)instrumentNumber, (int)_DataType, colorNum, ref cond, ref data);
                                        if (!ErrorDefine.IsNormalCode(colorErrorCode)) {
                                            break;
                                        }

                                        colorData[_DataType] = data.data.ToList();

                                        // For models other than CM_M6, the ID_SC_ABS list keeps
                                        // only its first value. Every other list keeps its first
                                        // three; a list of 5 values, for example, loses 2 and
                                        // keeps indexes 0 to 2.
                                        if (instrumentModel != InstrumentModel.CM_M6 &&
                                            _DataType == DataId.ID_SC_ABS) {
                                            colorData[_DataType].RemoveRange(1, colorData[_DataType].Count - 1);
                                        } else {
                                            // A list with fewer than three values makes
                                            // RemoveRange throw here. The catch below turns that
                                            // into a result with code 200.
                                            colorData[_DataType].RemoveRange(3, colorData[_DataType].Count - 3);
                                        }

                                        // Observer and illuminant are overwritten for each id, so
                                        // the slot reports those of the last id read.
                                        obs = (Observer)cond.obs;
                                        ill = (Illuminant)cond.ill;
                                    }
                                    return new r<int, Observer, Illuminant, Dictionary<DataId, List<double>>>(
                                                        colorErrorCode, //error code
                                                        obs,            //observer
                                                        ill,            //illuminant
                                                        colorData);     //color data
                                } catch {
                                    // Any exception inside the reader yields code 200 plus
                                    // whatever observer, illuminant and data were gathered, so the
                                    // other slot is still read.
                                    return new r<int, Observer, Illuminant, Dictionary<DataId, List<double>>>(
                                                200, //error code
                                                obs,            //observer
                                                ill,            //illuminant
                                                colorData);     //color data
                                }
                            };
                        }

                        // ToArray forces the lazy Select, running the reader for color 0 and then
                        // color 1, both before any result is checked.
                        var colorDataResults
                            = colorDataIndexSeq.Select(getColor).ToArray();

                        if (colorDataResults.Length < colorDataIndexSeq.Count()) {
                            errorCode = 200;
                        } else {
                            // The first result whose code is not normal decides the returned
                            // error, and data_color then stays empty.
                            r<int, Observer, Illuminant, Dictionary<DataId, List<double>>>
                                errorResult = colorDataResults.Where(colorResult => {
                                                    return !ErrorDefine.IsNormalCode(colorResult.result);
                                                }).FirstOrDefault();
                            if (errorResult != null) {
                                errorCode = errorResult.result;
                            } else {
                                // With both slots normal, slot 0's code is returned and both slots
                                // are copied into data_color.
                                errorCode = colorDataResults.FirstOrDefault().result;
                                target.data_color.obs1 = colorDataResults[0].observer;
                                target.data_color.ill1 = colorDataResults[0].illuminant;
                                target.data_color.data1 = colorDataResults[0].data;
                                target.data_color.obs2 = colorDataResults[1].observer;
                                target.data_color.ill2 = colorDataResults[1].illuminant;
                                target.data_color.data2 = colorDataResults[1].data;
                            }
                        }
                    }
                }
            // Shared exit for every path that did not throw. errorCode holds the last code set,
            // and instrumentNumber may be null here.
            outError:
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);

            } catch (Exception ex) {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Get the all target data from the color measurement instrument.
        /// </summary>
        /// <param name="num">Target Number</param>
        /// <param name="target">To be loaded target data</param>
        /// <param name="comPort"> Communication port [COM1,COM2,... (=COM1 default)]</param>
        /// <returns>Status code</returns>
        public ReturnMessage GetAllTargetData(int num,
                                              TargetData target,
                                              int comPort = 0) {
            // Uses the same try-and-exit pattern as GetTargetData, limited to CM_M6 and to
            // spectral targets. It reads the spectra for one irradiation direction and, for most
            // color modes, converts each to color values.
            try {
                int errorCode;

                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null) {
                    errorCode = ErrorCodeFromFomPort(comPort);
                    goto outError;
                }

                InstrumentModel? instrumentModel
                    = InstrumentModelFromInstrumentNumber((int)instrumentNumber);

                // Every model other than CM_M6, and an unknown model, is rejected before the
                // instrument is touched.
                if (instrumentModel == null ||
                    instrumentModel != InstrumentModel.CM_M6) {
                    errorCode = ErrorDefine.CMMISDK_NONSUPPORT_COMMAND;
                    goto outError;
                }

                // The caller must supply ColorData, because its date, color mode and result list
                // are used below.
                if (target.ColorData == null) {
                    errorCode = ErrorDefine.CMMISDK_PARAM;
                    goto outError;
                }

                // The direction comes from the caller's DataForm. It selects both the native data
                // types to read and the key under which the spectra are stored.
                IrradiationDirection irradiationDirection = target.DataForm.IrradiationDirection;

                // Loading makes this target current for the property and data reads below.
                errorCode = Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_LoadTargetData(
                                    (int)instrumentNumber, num);
                if (!ErrorDefine.IsNormalCode(errorCode)) {
                    goto outError;
                }

                Dradevio.CMMISDK.API.CMMISDK_TargetProperty apiTarget = new Dradevio.CMMISDK.API.CMMISDK_TargetProperty();

                errorCode = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_GetTargetProperty(
                                (int)instrumentNumber, ref apiTarget);
                if (!ErrorDefine.IsNormalCode(errorCode)) {
                    goto outError;
                }

                // Data type check. Only Spec.
                if (apiTarget.data_attr != (int)DataAttr.DATAATTR_SPECTRUM) {
                    // Non-spectral targets end here with code 190, before any field of target has
                    // changed.
                    errorCode = 190;
                    goto outError;
                }

                // Convert to Target from TargetProperty.
                target.Date = new DateTime(apiTarget.date[0],
                                               apiTarget.date[1],
                                               apiTarget.date[2],
                                               apiTarget.date[3],
                                               apiTarget.date[4],
                                               apiTarget.date[5]);

                // The color result carries the same timestamp as the target.
                target.ColorData.Date = target.Date;

                target.Group = apiTarget.group_list.ToList();
                target.Name = StringFromByteArray(apiTarget.name);

                // A null array means this direction has no native data types and is reported as a
                // parameter error.
                Dradevio.CMMISDK.API._CMMISDK_DataType[] apiDataTypes = ToApiDataTypesM6(irradiationDirection);
                if (apiDataTypes == null) {
                    errorCode = ErrorDefine.CMMISDK_PARAM;
                    goto outError;
                }

                // target.Data is replaced, so spectra from an earlier call or another direction
                // are dropped. Only the requested direction is present afterwards.
                target.Data = new Dictionary<IrradiationDirection, List<List<double>>>();
                target.Data[irradiationDirection] = new List<List<double>>();

                // One spectrum is read per native data type, in array order, and appended, so list
                // positions follow apiDataTypes.
                foreach (Dradevio.CMMISDK.API._CMMISDK_DataType apiDataType in apiDataTypes) {

                    Dradevio.CMMISDK.API.CMMISDK_Data data = new Dradevio.CMMISDK.API.CMMISDK_Data();

                    errorCode = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_GetTargetData(
                                    (int)instrumentNumber, (int)apiDataType, ref data);
                    if (!ErrorDefine.IsNormalCode(errorCode)) {
                        // A failed read stops the loop. The spectra already appended stay in
                        // target.Data, and the check after the loop reports the failure.
                        break;
                    }

                    List<double> specData = data.data.ToList();
                    // Every spectrum loses the 8 values at indexes 31 to 38, as for CM_M6 in
                    // GetTargetData. A shorter list throws, and the outer catch reports it.
                    specData.RemoveRange(31, 8);

                    target.Data[irradiationDirection].Add(specData);
                }
                if (!ErrorDefine.IsNormalCode(errorCode)) {
                    goto outError;
                }

                // Conversion is skipped for COLOR_MUNSELL_C and COLOR_DEFAULT, leaving
                // AllAngleValue as the caller supplied it.
                if (target.ColorData.ColorModeId != ColorSpace.COLOR_MUNSELL_C &&
                    target.ColorData.ColorModeId != ColorSpace.COLOR_DEFAULT) {

                    target.ColorData.AllAngleValue = new List<Dictionary<string, double>>();
                    // Each spectrum is converted in order using the chosen color mode. A failed
                    // conversion is skipped without touching errorCode, so AllAngleValue then
                    // holds fewer entries than there are spectra.
                    target.Data[irradiationDirection].ForEach(specData => {
                        Dictionary<string, double> colorValue;
                        ReturnMessage ret = SpecDataToColorData(out colorValue,
                                                                target.ColorData.ColorModeId,
                                                                specData, comPort);

                        if (ErrorDefine.IsNormalCode(ret.errorCode)) {
                            target.ColorData.AllAngleValue.Add(colorValue);
                        }
                    });
                }

                // Mode and area are set only on the success path, since every goto jumps past
                // these lines to outError.
                target.Mode = (MeasCondMode)apiTarget.meas_mode;
                target.Area = (MeasArea)apiTarget.meas_area;

            // On success, errorCode still holds the last GetTargetData code, because conversion
            // results are never stored in it.
            outError:
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);

            } catch (Exception ex) {
                return ReturnMessageFromException(ex);
            }
        }
        #endregion

        #region Tolerance information for final target

        /// <summary>
        /// Maps an instrument model and DataForm to the native tolerance type, or returns null when
        /// the combination has none. Callers treat null as a parameter error.
        /// </summary>
        protected Dradevio.CMMISDK.API._CMMISDK_ToleranceType?
                CreateToleranceType(InstrumentModel model,
                                    DataForm dataForm) {

            Dradevio.CMMISDK.API._CMMISDK_ToleranceType?
                toleType = null;

            switch (model) {
                // CM_M7 accepts only DataType.NO_PARAM, which maps to TOLETYPE_SPEC.
                case InstrumentModel.CM_M7:
                    if (dataForm.DataType == DataType.NO_PARAM) {
                        toleType = Dradevio.CMMISDK.API._CMMISDK_ToleranceType.TOLETYPE_SPEC;
                    }
                    break;
                case InstrumentModel.CM_M6: {
                    // For CM_M6 the DataType must lie from SPEC_DATA to VALUE_PARAM inclusive,
                    // comparing enum values in declared order.
                    if (dataForm.DataType < DataType.SPEC_DATA ||
                        DataType.VALUE_PARAM < dataForm.DataType) {

                        toleType = null;
                    } else {
                        // The DataType's offset from SPEC_DATA is added to a base chosen by
                        // direction, so native types must follow DataType's order. For example,
                        // SPEC_DATA with RIGHT_DIRECTION gives offset 0 and TOLETYPE_LSPEC itself,
                        // while the next DataType gives TOLETYPE_LSPEC plus one.
                        int iOffset = (int)dataForm.DataType - (int)DataType.SPEC_DATA;
                        if (dataForm.IrradiationDirection == IrradiationDirection.NO_PARAM) {
                            toleType = (Dradevio.CMMISDK.API._CMMISDK_ToleranceType)((int)Dradevio.CMMISDK.API._CMMISDK_ToleranceType.TOLETYPE_SPEC + iOffset);
                        } else if (dataForm.IrradiationDirection == IrradiationDirection.RIGHT_DIRECTION) {
                            toleType = (Dradevio.CMMISDK.API._CMMISDK_ToleranceType)((int)Dradevio.CMMISDK.API._CMMISDK_ToleranceType.TOLETYPE_LSPEC + iOffset);
                        } else if (dataForm.IrradiationDirection == IrradiationDirection.AVERAGE) {
                            toleType = (Dradevio.CMMISDK.API._CMMISDK_ToleranceType)((int)Dradevio.CMMISDK.API._CMMISDK_ToleranceType.TOLETYPE_ASPEC + iOffset);
                        } else {
                            // Any other direction yields null.
                            toleType = null;
                        }
                    }
                    break;
                }
                // These listed models fall through to default and share its rule.
                case InstrumentModel.CM_26d:
                case InstrumentModel.CM_600d:
                case InstrumentModel.CM_700d:
                case InstrumentModel.CM_508d:
                case InstrumentModel.CM_512m3:
                case InstrumentModel.CM_25d:
                case InstrumentModel.CM_23d:
                default: {
                    // Only SC_SCI and SC_SCE map, to TOLETYPE_SPEC and TOLETYPE_SCE respectively;
                    // any other DataType yields null.
                    if (dataForm.DataType != DataType.SC_SCI &&
                        dataForm.DataType != DataType.SC_SCE) {
                        toleType = null;

                    } else {
                        switch (dataForm.DataType) {
                            case DataType.SC_SCI:
                                toleType = Dradevio.CMMISDK.API._CMMISDK_ToleranceType.TOLETYPE_SPEC;
                                break;
                            case DataType.SC_SCE:
                                toleType = Dradevio.CMMISDK.API._CMMISDK_ToleranceType.TOLETYPE_SCE;
                                break;
                        }
                    }
                    break;
                }
            }
            return toleType;
        }

        /// <summary>
        /// Set the tolerance information for the specified target.
        /// </summary>
        /// <param name="num">Target Number</param>
        /// <param name="numObsIll">In the case of making allowable setting of color value of color data type, specify the illumination visual field to set.
        ///                         0:D50-2 degree, 1:D50-10 degree, 2:D65-2 degree, 3:D65-10 degree, 4:A-2 degree, 5:A-10 degree.
        ///                         If you don't want to set this value, please specify the ID_ILLOBS_NONE.</param>
        /// <param name="dataForm">Data type to be saved，color space conversion type to be applied to target．</param>
        /// <param name="tolerance">To be set tolerance information．</param>
        /// <param name="comPort"> Communication port [COM1,COM2,... (=COM1 default)]</param>
        /// <returns>Status code</returns>
        public ReturnMessage SetToleranceForTarget(int num,
                                                int numObsIll,
                                                DataForm dataForm,
                                                ToleranceData tolerance,
                                                int comPort = 0) {
            // Converts the tolerances to the native integer scale and validates them. It then
            // loads the target info, writes one native tolerance per id and saves. Nothing is
            // saved if any write fails.
            try {

                int errorCode;

                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null) {
                    errorCode = ErrorCodeFromFomPort(comPort);
                    goto outError;
                }

                errorCode = 200;

                // A null or empty tolerance map is rejected before the model is looked up.
                if (tolerance.Tolerance == null || !tolerance.Tolerance.Any()) {
                    errorCode = ErrorDefine.CMMISDK_PARAM;
                    goto outError;
                }

                InstrumentModel? instrumentModel
                    = InstrumentModelFromInstrumentNumber((int)instrumentNumber);
                // A null tolerance type means the DataForm does not fit this model.
                Dradevio.CMMISDK.API._CMMISDK_ToleranceType?
                    toleType = CreateToleranceType((InstrumentModel)instrumentModel,
                                                                  dataForm);
                if (toleType == null) {
                    errorCode = ErrorDefine.CMMISDK_PARAM;
                    goto outError;
                }

                // Each value is multiplied by the ratio for its id and rounded half away from
                // zero. If the ratio were 10, 2.25 would become 23 and -2.25 would become -23.
                // Keys are kept, giving one native entry per input id.
                var cmmsToleranceData =
                    tolerance.Tolerance.ToDictionary(pair => pair.Key,
                        pair => new Dradevio.CMMISDK.API.CMMISDK_ToleranceData() {
                            upper_enable = pair.Value.Upper_enable,
                            upper_value = (int)Math.Round(pair.Value.Upper_value * ApiToleranceRatio((Dradevio.CMMISDK.API._CMMISDK_ToleranceId)pair.Key),
                                                            MidpointRounding.AwayFromZero),
                            lower_enable = pair.Value.Lower_enable,
                            lower_value = (int)Math.Round(pair.Value.Lower_value * ApiToleranceRatio((Dradevio.CMMISDK.API._CMMISDK_ToleranceId)pair.Key),
                                                            MidpointRounding.AwayFromZero)
                        });

                // Check for invalid tolerance combinations.
                if (cmmsToleranceData.Where(pair =>
                            (pair.Value.lower_enable != 0 &&
                            pair.Value.upper_enable != 0 &&
                            pair.Value.lower_value == pair.Value.upper_value)).Any()) {

                    // Reached when any id has both bounds enabled and equal after rounding. With a
                    // ratio of 10, bounds 1.21 and 1.24 both become 12 and are rejected. The check
                    // runs before loading, so the instrument is untouched.
                    errorCode = ErrorDefine.CMMISDK_PARAM;
                    goto outError;
                }
                // A no-data code is accepted as well as a normal one, so tolerances can be written
                // to a target with no stored info yet.
                errorCode = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_LoadTargetInfo(
                                (int)instrumentNumber, num);
                if (!ErrorDefine.IsNormalOrNoDataCode(errorCode)) {
                    goto outError;
                }

                // Ids are written one at a time in the map's order. The first failure stops the
                // loop and skips the save.
                foreach (KeyValuePair<int, Dradevio.CMMISDK.API.CMMISDK_ToleranceData> toleranceData in cmmsToleranceData) {

                    Dradevio.CMMISDK.API.CMMISDK_ToleranceData tolerance_data =
                        toleranceData.Value;

                    // numObsIll is passed through unchanged and selects the illuminant and
                    // observer that the values apply to.
                    errorCode = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_SetToleranceForTarget(
                                    (int)instrumentNumber, (int)toleType, numObsIll, toleranceData.Key, ref tolerance_data);
                    if (!ErrorDefine.IsNormalCode(errorCode)) {
                        break;
                    }
                }
                if (!ErrorDefine.IsNormalCode(errorCode)) {
                    goto outError;
                }

                // Saving writes the loaded and updated info back to target num, and this call's
                // code is the one returned.
                errorCode = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_SaveTargetInfo(
                            (int)instrumentNumber, num);
                ErrorDefine.IsNormalCode(errorCode);

            outError:
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);

            } catch (Exception ex) {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Obtains the tolerance information for the specified target.
        /// </summary>
        /// <param name="num">Target Number</param>
        /// <param name="numObsIll">In the case of making allowable setting of color value of color data type, specify the illumination visual field to obtain.
        ///                         0:D50-2 degree, 1:D50-10 degree, 2:D65-2 degree, 3:D65-10 degree, 4:A-2 degree, 5:A-10 degree.
        ///                         If you don't want to set this value, please specify the ID_ILLOBS_NONE.</param>
        /// <param name="dataForm">Data type to be saved，color space conversion type to be applied to target．</param>
        /// <param name="tolerance">To be loaded tolerance information．</param>
        /// <param name="comPort"> Communication port [COM1,COM2,... (=COM1 default)]</param>
        /// <returns>Status code</returns>
        public ReturnMessage GetToleranceForTarget(int num,
                                                int numObsIll,
                                                DataForm dataForm,
                                                ToleranceData tolerance,
                                                int comPort = 0) {
            // Mirrors SetToleranceForTarget. The caller's map supplies the ids to read, and each
            // successful read replaces that entry with values scaled back from native integers.
            try {
                int errorCode;

                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null) {
                    errorCode = ErrorCodeFromFomPort(comPort);
                    goto outError;
                }

                if (tolerance.Tolerance == null || !tolerance.Tolerance.Any()) {
                    errorCode = ErrorDefine.CMMISDK_PARAM;
                    goto outError;
                }

                InstrumentModel? instrumentModel
                    = InstrumentModelFromInstrumentNumber((int)instrumentNumber);
                Dradevio.CMMISDK.API._CMMISDK_ToleranceType? toleType
                    = CreateToleranceType((InstrumentModel)instrumentModel, dataForm);
                if (toleType == null) {
                    errorCode = ErrorDefine.CMMISDK_PARAM;
                    goto outError;
                }

                // As when setting, a no-data code is accepted, and the reads then run against the
                // loaded empty info.
                errorCode = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_LoadTargetInfo(
                                (int)instrumentNumber, num);
                if (!ErrorDefine.IsNormalOrNoDataCode(errorCode)) {
                    goto outError;
                }

                // The keys are copied to an array first, so entries can be replaced in the
                // dictionary while looping.
                foreach (int iTolerance in tolerance.Tolerance.Keys.ToArray()) {

                    Dradevio.CMMISDK.API.CMMISDK_ToleranceData cmmToleData = new Dradevio.CMMISDK.API.CMMISDK_ToleranceData();

                    errorCode = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_GetToleranceForTarget(
                                    (int)instrumentNumber, (int)toleType, numObsIll, iTolerance, ref cmmToleData);
                    // A failed read keeps that entry's old value, and the loop goes on. The
                    // returned code is therefore that of the last id read, not of the first
                    // failure.
                    if (ErrorDefine.IsNormalCode(errorCode)) {
                        // Values are divided by the same per-id ratio that SetToleranceForTarget
                        // multiplies by, and the enable flags are narrowed to bytes.
                        tolerance.Tolerance[iTolerance] = new ToleranceParam() {
                            Upper_enable = (byte)cmmToleData.upper_enable,
                            Upper_value = cmmToleData.upper_value / ApiToleranceRatio((Dradevio.CMMISDK.API._CMMISDK_ToleranceId)iTolerance),
                            Lower_enable = (byte)cmmToleData.lower_enable,
                            Lower_value = cmmToleData.lower_value / ApiToleranceRatio((Dradevio.CMMISDK.API._CMMISDK_ToleranceId)iTolerance)
                        };
                    }
                }
            outError:
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);

            } catch (Exception ex) {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Set the tolerance info selected for the specified target.
        /// </summary>
        /// <param name="num">Target Number</param>
        /// <param name="tolerance">Selected tolerance</param>
        /// <param name="comPort"> Communication port [COM1,COM2,... (=COM1 default)]</param>
        /// <returns>Status code</returns>
        public ReturnMessage SetSelectedToleranceForTarget(int num,
                                                         List<ToleranceId> tolerance,
                                                         int comPort = 0) {
            // Writes the list of selected tolerance ids for a target in four steps: check the
            // length, copy into the native array, load, then set and save.
            try {
                int errorCode;

                int? instrumentNumber
                    = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null) {
                    errorCode = ErrorCodeFromFomPort(comPort);
                    goto outError;
                }

                // The list must hold exactly 14 entries, matching the fixed native array filled
                // below.
                if (tolerance.Count != 14) {
                    errorCode = ErrorDefine.CMMISDK_PARAM;
                    goto outError;
                }

                Dradevio.CMMISDK.API.CMMISDK_ToleranceList cmmsToleranceList = new Dradevio.CMMISDK.API.CMMISDK_ToleranceList {
                    selected = new int[14]
                };

                for (int i = 0; i < 14; i++) {
                    // Convert.ToInt32 turns each ToleranceId into its underlying integer value,
                    // keeping list order.
                    cmmsToleranceList.selected[i] = Convert.ToInt32(tolerance[i]);
                }

                // A no-data code is accepted, so a target without stored info can still get a
                // selection.
                errorCode = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_LoadTargetInfo(
                                (int)instrumentNumber, num);
                if (!ErrorDefine.IsNormalOrNoDataCode(errorCode)) {
                    goto outError;
                }

                errorCode = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_SetSelectedToleranceForTarget(
                                (int)instrumentNumber, ref cmmsToleranceList);
                if (!ErrorDefine.IsNormalCode(errorCode)) {
                    goto outError;
                }

                // The save's code is the one returned. A failed set jumps past the save.
                errorCode = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_SaveTargetInfo(
                                (int)instrumentNumber, num);

            outError:
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);

            } catch (Exception ex) {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Obtains the tolerance information selected for the specified target.
        /// </summary>
        /// <param name="num">Target Number</param>
        /// <param name="tolerance">To be loaded tolerance information</param>
        /// <param name="comPort"> Communication port [COM1,COM2,... (=COM1 default)]</param>
        /// <returns>Status code</returns>
        public ReturnMessage GetSelectedToleranceForTarget(int num,
                                                         out List<ToleranceId> tolerance,
                                                         int comPort = 0) {
            // tolerance stays null on every path except a successful native read, so callers
            // should check it as well as the status.
            tolerance = null;
            try {
                int errorCode;

                int? instrumentNumber
                    = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null) {
                    errorCode = ErrorCodeFromFomPort(comPort);
                    goto outError;
                }

                errorCode = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_LoadTargetInfo(
                                (int)instrumentNumber, num);
                if (!ErrorDefine.IsNormalOrNoDataCode(errorCode)) {
                    goto outError;
                }

                Dradevio.CMMISDK.API.CMMISDK_ToleranceList cmmsToleranceList
                    = new Dradevio.CMMISDK.API.CMMISDK_ToleranceList();
                // Unlike the load, this read must return a normal code before the list is built.
                errorCode = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_GetSelectedToleranceForTarget(
                                (int)instrumentNumber, ref cmmsToleranceList);
                if (ErrorDefine.IsNormalCode(errorCode)) {

                    tolerance = new List<ToleranceId>();

                    // All 14 native entries are cast back to ToleranceId, so the list always has
                    // 14 items whenever it is set.
                    for (int i = 0; i < 14; i++) {
                        tolerance.Add((ToleranceId)cmmsToleranceList.selected[i]);
                    }
                }

            outError:
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);

            } catch (Exception ex) {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Set the parametric information for the specified target.
        /// </summary>
        /// <param name="num">Target Number</param>
        /// <param name="dataForm">Data type to be saved，color space conversion type to be applied to target．</param>
        /// <param name="parametric">To be set parametric information．</param>
        /// <param name="comPort"> Communication port [COM1,COM2,... (=COM1 default)]</param>
        /// <returns>Status code</returns>
        public ReturnMessage SetParametricForTarget(int num,
                                                    DataForm dataForm,
                                                    ParametricCoef parametric,
                                                    int comPort = 0) {
            // Writes three coefficient sets for the target's tolerance type in a fixed order, CMC
            // then DeltaE94 then DeltaE00, and then saves. The first failure stops the sequence
            // and skips the save.
            try {
                int errorCode;

                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (instrumentNumber == null) {
                    errorCode = ErrorCodeFromFomPort(comPort);
                    goto outError;
                }

                InstrumentModel? instrumentModel
                    = InstrumentModelFromInstrumentNumber((int)instrumentNumber);
                Dradevio.CMMISDK.API._CMMISDK_ToleranceType? toleType
                    = CreateToleranceType((InstrumentModel)instrumentModel, dataForm);
                if (toleType == null) {
                    errorCode = ErrorDefine.CMMISDK_PARAM;
                    goto outError;
                }

                // Unlike the tolerance methods, only a normal code is accepted here, so a target
                // with no stored info is rejected.
                errorCode = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_LoadTargetInfo(
                                (int)instrumentNumber, num);
                if (!ErrorDefine.IsNormalCode(errorCode)) {
                    goto outError;
                }

                // set CMC parametric coefficient.
                Dradevio.CMMISDK.API.CMMISDK_ParametricCoef cmmsParametric_L_c_h = new Dradevio.CMMISDK.API.CMMISDK_ParametricCoef {
                    coef = ArrayFromList(parametric.CMC, 3)
                };
                // ArrayFromList builds the 3-element coefficient array from the caller's list.
                // Each set is written under its own parametric type but with the same tolerance
                // type.
                errorCode = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_SetParametricForTarget(
                                (int)instrumentNumber, (int)toleType,
                                (int)Dradevio.CMMISDK.API._CMMISDK_ParametricType.PARAM_TYPE_CLCH,
                                ref cmmsParametric_L_c_h);
                if (!ErrorDefine.IsNormalCode(errorCode)) {
                    goto outError;
                }

                // set DeltaE94 parametric coefficient.
                Dradevio.CMMISDK.API.CMMISDK_ParametricCoef cmmsParametric_E94 = new Dradevio.CMMISDK.API.CMMISDK_ParametricCoef {
                    coef = ArrayFromList(parametric.DeltaE94, 3)
                };
                // Reached only after the CMC set succeeded.
                errorCode = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_SetParametricForTarget(
                                (int)instrumentNumber, (int)toleType,
                                (int)Dradevio.CMMISDK.API._CMMISDK_ParametricType.PARAM_TYPE_ECS,
                                ref cmmsParametric_E94);
                if (!ErrorDefine.IsNormalCode(errorCode)) {
                    goto outError;
                }

                // set DeltaE00 parametric coefficient.
                Dradevio.CMMISDK.API.CMMISDK_ParametricCoef cmmsParametric_E00 = new Dradevio.CMMISDK.API.CMMISDK_ParametricCoef {
                    coef = ArrayFromList(parametric.DeltaE00, 3)
                };
                // Reached only after the first two sets succeeded.
                errorCode = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_SetParametricForTarget(
                                (int)instrumentNumber, (int)toleType,
                                (int)Dradevio.CMMISDK.API._CMMISDK_ParametricType.PARAM_TYPE_ECS2K,
                                ref cmmsParametric_E00);
                if (!ErrorDefine.IsNormalCode(errorCode)) {
                    goto outError;
                }

                // The save's code is returned. Sets written before a failure are never saved.
                errorCode = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_SaveTargetInfo(
                            (int)instrumentNumber, num);
                ErrorDefine.IsNormalCode(errorCode);

            outError:
                return ReturnMessageFromErrorCode(errorCode, instrumentNumber);

            } catch (Exception ex) {
                return ReturnMessageFromException(ex);
            }
        }
        #endregion
    }
}
