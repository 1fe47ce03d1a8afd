/*
 * Wraps native CMMISDK_API instrument settings calls behind methods keyed by COM port. Each method
 * resolves the port to an instrument number, checks its arguments, calls one or more native
 * functions and jumps to a single OUTPUT label, where the last error code becomes a ReturnMessage;
 * exceptions are turned into a ReturnMessage as well. Tolerances, the selected-tolerance list and
 * parametric coefficients are changed between a LoadDefaultInfo call and a SaveDefaultInfo call.
 * Group names are read as a whole table, patched and written back. Tolerance limits are converted
 * between doubles and scaled integers, and most getters replace their defaults only after a normal
 * code.
 */
using Dradevio.CMMISDK;
using Dradevio.CMMISDK.API;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dradevio
{
    public partial class ColorManagementMISDK
    {
        /// <summary>
        /// Set Multiple groups
        /// </summary>
        /// <param name="groupList"></param>
        /// <param name="name"></param>
        /// <param name="comPort"></param>
        /// <returns></returns>
        public ReturnMessage SetMultipleGroupName(int groupList, List<string> name, int comPort = 0)
        {
            // Writes up to ten names into one of five groups by reading the whole group-name
            // table, overwriting that group's slots and sending the whole table back. error_code
            // is assigned on every path before the jump to OUTPUT, so the single return always has
            // a code to report.
            int error_code;

            try
            {
                // Resolves the port to an instrument number. When no instrument is bound to the
                // port, the error for the port itself is reported, and instrument_number is still
                // passed on, empty, to ReturnMessageFromErrorCode.
                var instrument_number = InstrumentNumberFromComPort(comPort);
                if (!instrument_number.HasValue)
                {
                    // The port's own error code is returned in place of an instrument result, so
                    // nothing is sent to any instrument on this path.
                    error_code = ErrorCodeFromFomPort(comPort);
                    goto OUTPUT;
                }

                // A model that cannot be determined is treated like the listed models and reported
                // as an unsupported command, and this happens before any argument is checked.
                var model = InstrumentModelFromInstrumentNumber(instrument_number.Value);
                if (!model.HasValue ||
                    model.Value == InstrumentModel.CM_M6 ||
                    model.Value == InstrumentModel.CM_36dG ||
                    model.Value == InstrumentModel.CM_36d ||
                    model.Value == InstrumentModel.CM_3630A)
                {
                    error_code = ErrorDefine.CMMISDK_NONSUPPORT_COMMAND;
                    goto OUTPUT;
                }

                // Each group holds ten 32-byte slots, so a list with no names or with more than
                // ten is refused. A null list is stopped here rather than failing later in Select.
                if (name == null || !name.Any() || name.Count > 10)
                {
                    error_code = ErrorDefine.CMMISDK_PARAM;
                    goto OUTPUT;
                }

                // Only groups 0 to 4 are accepted, which keeps the offsets computed below within
                // the fifty slots that formula addresses.
                if (groupList < 0 || groupList >= 5)
                {
                    error_code = ErrorDefine.CMMISDK_PARAM;
                    goto OUTPUT;
                }

                // The current table is fetched first so that other groups, and any slots in this
                // group beyond the names given, are written back unchanged by the set call.
                var apiData = new CMMISDK_GroupAll();
                int _error_code = CMMISDK_API.CMMISDK_GetMultipleGroupName((int)instrument_number, ref apiData);
                error_code = _error_code;
                // If the read fails, nothing is written and the read's error code is returned.
                if (!ErrorDefine.IsNormalCode(_error_code))
                {
                    goto OUTPUT;
                }

                {
                    // Each name is turned into a 32-byte buffer and paired with its position in
                    // the list. The position picks the slot within the group, so the first name
                    // always lands in slot 0.
                    var buf_index = name.Select(n => ByteArrayFromString(n, 32))
                                        .Select((buf, index) => new { buf, index })
                                        .ToList();
                    buf_index.ForEach(bufInfo =>
                    {
                        // Keeps any position past the group's ten slots from spilling into the
                        // next group's bytes.
                        if (bufInfo.index >= 10)
                        {
                            return;
                        }

                        // Byte offset of the slot. Groups follow one another with ten 32-byte
                        // names each, so groupList 2 and index 3 give 32 * (20 + 3) = 736, and 32
                        // bytes are copied from there.
                        int gIndex = 32 * ((groupList * 10) + bufInfo.index);
                        Array.Copy(bufInfo.buf, 0, apiData.name, gIndex, 32);
                    });
                }

                // The patched table goes back in one call, and that call's code is the method's
                // result.
                _error_code = CMMISDK_API.CMMISDK_SetMultipleGroupName((int)instrument_number, ref apiData);
                error_code = _error_code;
            // Every exit, early or normal, lands here, so the instrument number (empty if the port
            // did not resolve) and the last assigned code are mapped to a ReturnMessage in one
            // place.
            OUTPUT:
                return ReturnMessageFromErrorCode(error_code, instrument_number);
            }
            catch (Exception e)
            {
                // Any exception thrown inside the try, whether from the native calls or from the
                // byte conversions, is returned as a ReturnMessage instead of propagating.
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get Multiple groups
        /// </summary>
        /// <param name="groupList"></param>
        /// <param name="name"></param>
        /// <param name="comPort"></param>
        /// <returns></returns>
        public ReturnMessage GetMultipleGroupName(int groupList, out List<string> name, int comPort = 0)
        {
            // Reads the ten names of one group out of the full group table. name stays null unless
            // the table read succeeds, so callers must check the returned message before using it.
            name = null;
            int error_code;

            try
            {
                var instrument_number = InstrumentNumberFromComPort(comPort);
                if (!instrument_number.HasValue)
                {
                    error_code = ErrorCodeFromFomPort(comPort);
                    goto OUTPUT;
                }

                // Uses the same model gate as SetMultipleGroupName, so both methods accept the
                // same instruments.
                var model = InstrumentModelFromInstrumentNumber(instrument_number.Value);
                if (!model.HasValue ||
                    model.Value == InstrumentModel.CM_M6 ||
                    model.Value == InstrumentModel.CM_36dG ||
                    model.Value == InstrumentModel.CM_36d ||
                    model.Value == InstrumentModel.CM_3630A)
                {
                    error_code = ErrorDefine.CMMISDK_NONSUPPORT_COMMAND;
                    goto OUTPUT;
                }

                // No name list is taken here, so only the group index needs checking.
                if (groupList < 0 || groupList >= 5)
                {
                    error_code = ErrorDefine.CMMISDK_PARAM;
                    goto OUTPUT;
                }

                var apiData = new CMMISDK_GroupAll();
                // The whole table is read even though only one group is returned.
                int _error_code = CMMISDK_API.CMMISDK_GetMultipleGroupName((int)instrument_number, ref apiData);
                error_code = _error_code;
                if (!ErrorDefine.IsNormalCode(_error_code))
                {
                    goto OUTPUT;
                }

                // Always yields ten entries, one per slot, including slots never written. Slot i
                // of group g starts at byte 32 * (g * 10 + i), so group 1, slot 0 covers bytes 320
                // to 351.
                name = Enumerable.Range(0, 10)
                                 .Select(index =>
                                 {
                                     int gIndex = 32 * ((groupList * 10) + index);
                                     // Skip and Take copy one slot's 32 bytes into a new array
                                     // before the conversion to a string.
                                     return StringFromByteArray(apiData.name.Skip(gIndex).Take(32).ToArray());
                                 })
                                 .ToList();
            OUTPUT:
                return ReturnMessageFromErrorCode(error_code, instrument_number);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        #region SetisSetUpToleranceCms
        /// <summary>
        /// Scale between a tolerance value and the integer the native API stores. The yellowness
        /// branch and the fall-through both return 100.0, so 1.25 is sent as 125, and 125 read back
        /// gives 1.25.
        /// </summary>
        protected static double ApiToleranceRatio(_CMMISDK_ToleranceId id)
        {
            if (id == _CMMISDK_ToleranceId.CT_COL_TOLERANCE_YELLOWNESS)
            {
                return 100.0;
            }

            return 100.0;
        }

        /// <summary>
        /// Writes the given tolerance entries for the numObsIll index and the tolerance type of the
        /// model and data form. Each entry is converted to scaled integers, and entries whose
        /// enabled limits coincide are refused. Default info is then loaded, each entry is set and
        /// the result is saved.
        /// </summary>
        public ReturnMessage SetTolerance(int numObsIll, DataForm dataForm, ToleranceData tolerance, int comPort = 0)
        {
            int error_code;

            try
            {
                var instrument_number = InstrumentNumberFromComPort(comPort);
                if (!instrument_number.HasValue)
                {
                    error_code = ErrorCodeFromFomPort(comPort);
                    goto OUTPUT;
                }

                // Preset to the parameter error so that the empty-dictionary exit and the
                // missing-tolerance-type exit below report CMMISDK_PARAM without assigning it
                // again.
                error_code = ErrorDefine.CMMISDK_PARAM;
                // A null or empty dictionary is refused before anything is sent. This also
                // guarantees that the set loop below runs at least once.
                if (tolerance.Tolerance == null || !tolerance.Tolerance.Any())
                {
                    goto OUTPUT;
                }

                var model = InstrumentModelFromInstrumentNumber(instrument_number.Value);
                // CreateToleranceType maps the model and data form to the native tolerance type.
                // When there is no value, the call ends with the preset parameter error.
                var toleranceType = CreateToleranceType(model.Value, dataForm);
                if (!toleranceType.HasValue)
                {
                    goto OUTPUT;
                }

                // Each entry becomes a native record under the same id, with both limits
                // multiplied by ApiToleranceRatio and rounded half away from zero. For example,
                // 0.125 becomes 12.5 and then 13, where default rounding would give 12.
                var apiToleranceData = (from pair in tolerance.Tolerance
                                        select new
                                        {
                                            pair.Key,
                                            Value = new CMMISDK_ToleranceData
                                            {
                                                upper_enable = pair.Value.Upper_enable,
                                                upper_value = (int)Math.Round(pair.Value.Upper_value * ApiToleranceRatio((_CMMISDK_ToleranceId)pair.Key), MidpointRounding.AwayFromZero),
                                                lower_enable = pair.Value.Lower_enable,
                                                lower_value = (int)Math.Round(pair.Value.Lower_value * ApiToleranceRatio((_CMMISDK_ToleranceId)pair.Key), MidpointRounding.AwayFromZero),
                                            }
                                        }).ToDictionary(pair => pair.Key, pair => pair.Value);
                // Refuses the whole set when any entry has both limits enabled and equal, compared
                // on the rounded integers: 1.234 and 1.226 both become 123 and are rejected. This
                // runs before LoadDefaultInfo, so nothing reaches the instrument.
                if ((from pair in apiToleranceData
                     where
                        pair.Value.lower_enable != 0 && pair.Value.upper_enable != 0 && pair.Value.lower_value == pair.Value.upper_value
                     select pair).Any())
                {
                    error_code = ErrorDefine.CMMISDK_PARAM;
                    goto OUTPUT;
                }

                // Default info is loaded before any change. Any code IsNormalOrNoDataCode accepts,
                // the no-data case included, lets the set go on, whereas GetTolerance requires a
                // normal code here.
                var _error_code = CMMISDK_API.CMMISDK_LoadDefaultInfo((int)instrument_number);
                error_code = _error_code;
                if (!ErrorDefine.IsNormalOrNoDataCode(_error_code))
                {
                    goto OUTPUT;
                }

                // Entries are sent one at a time in the dictionary's enumeration order. The first
                // failing entry stops the loop, so earlier entries have already been sent and
                // later ones are not.
                foreach (var pair in apiToleranceData)
                {
                    var _tolerance = pair.Value;
                    _error_code = CMMISDK_API.CMMISDK_SetTolerance(
                        (int)instrument_number,
                        (int)toleranceType,
                        numObsIll,
                        pair.Key,
                        ref _tolerance);
                    error_code = _error_code;
                    if (!ErrorDefine.IsNormalCode(_error_code))
                    {
                        break;
                    }
                }
                // Because the loop ran at least once, _error_code holds the result of the last set
                // call. A failure skips SaveDefaultInfo and returns that entry's code.
                if (!ErrorDefine.IsNormalCode(_error_code))
                {
                    goto OUTPUT;
                }

                // Saving is the last step, and its code becomes the method's result.
                _error_code = CMMISDK_API.CMMISDK_SaveDefaultInfo((int)instrument_number);
                error_code = _error_code;
                if (!ErrorDefine.IsNormalCode(_error_code))
                {
                    goto OUTPUT;
                }
            OUTPUT:
                return ReturnMessageFromErrorCode(error_code, instrument_number);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get Tolerance
        /// </summary>
        /// <param name="numObsIll"></param>
        /// <param name="dataForm"></param>
        /// <param name="tolerance"></param>
        /// <param name="comPort"></param>
        /// <returns></returns>
        public ReturnMessage GetTolerance(int numObsIll, DataForm dataForm, ToleranceData tolerance, int comPort = 0)
        {
            // Fills the given tolerance object in place. Only keys already present are read, so
            // the caller chooses which ids to fetch by pre-populating the dictionary, and the
            // object must not be null.
            int error_code;

            try
            {
                var instrument_number = InstrumentNumberFromComPort(comPort);
                if (!instrument_number.HasValue)
                {
                    error_code = ErrorCodeFromFomPort(comPort);
                    goto OUTPUT;
                }

                // A null or empty dictionary names no ids to read and is refused with a parameter
                // error.
                if (tolerance.Tolerance == null || !tolerance.Tolerance.Any())
                {
                    error_code = ErrorDefine.CMMISDK_PARAM;
                    goto OUTPUT;
                }

                var model = InstrumentModelFromInstrumentNumber(instrument_number.Value);
                // Uses the same mapping as SetTolerance, so a value read here comes from the
                // tolerance type the setter writes to for the same model and data form.
                var toleranceType = CreateToleranceType(model.Value, dataForm);
                if (!toleranceType.HasValue)
                {
                    error_code = ErrorDefine.CMMISDK_PARAM;
                    goto OUTPUT;
                }

                // Unlike the setters, only a normal code is accepted. A no-data result ends the
                // call with that code and leaves the dictionary as it was.
                var _error_code = CMMISDK_API.CMMISDK_LoadDefaultInfo((int)instrument_number);
                error_code = _error_code;
                if (!ErrorDefine.IsNormalCode(_error_code))
                {
                    goto OUTPUT;
                }

                // Keys are copied to an array first, so the loop does not enumerate the dictionary
                // it replaces entries in.
                foreach (var key in tolerance.Tolerance.Keys.ToArray())
                {
                    var apiData = new CMMISDK_ToleranceData();
                    _error_code = CMMISDK_API.CMMISDK_GetTolerance((int)instrument_number, (int)toleranceType, numObsIll, key, ref apiData);
                    error_code = _error_code;
                    if (!ErrorDefine.IsNormalCode(_error_code))
                    {
                        // A key that cannot be read keeps its old value and ends the call with
                        // that key's error code.
                        goto OUTPUT;
                    }

                    // Integer limits are divided by the same ratio used when setting, so a stored
                    // 125 comes back as 1.25. The enable flags are cast to byte, and each entry is
                    // replaced by a new ToleranceParam.
                    tolerance.Tolerance[key] = new ToleranceParam
                    {
                        Upper_enable = (byte)apiData.upper_enable,
                        Upper_value = apiData.upper_value / ApiToleranceRatio((_CMMISDK_ToleranceId)key),
                        Lower_enable = (byte)apiData.lower_enable,
                        Lower_value = apiData.lower_value / ApiToleranceRatio((_CMMISDK_ToleranceId)key),
                    };
                }
            OUTPUT:
                return ReturnMessageFromErrorCode(error_code, instrument_number);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
        #endregion

        #region Selected Tolerance
        /// <summary>
        /// Set selected tolerance
        /// </summary>
        /// <param name="tolerance"></param>
        /// <param name="comPort"></param>
        /// <returns></returns>
        public ReturnMessage SetSelectedTolerance(List<ToleranceId> tolerance, int comPort = 0)
        {
            // Writes the selected tolerance ids as exactly fourteen integers. The first fourteen
            // list entries are used, and any further entries are ignored.
            int error_code;

            try
            {
                var instrument_number = InstrumentNumberFromComPort(comPort);
                if (!instrument_number.HasValue)
                {
                    error_code = ErrorCodeFromFomPort(comPort);
                    goto OUTPUT;
                }

                // Fewer than fourteen entries is a parameter error. A null list throws here and is
                // returned through ReturnMessageFromException.
                if (tolerance.Count < 14)
                {
                    error_code = ErrorDefine.CMMISDK_PARAM;
                    goto OUTPUT;
                }

                var apiData = new CMMISDK_ToleranceList { selected = new int[14] };
                for (int i = 0; i < 14; ++i)
                {
                    // Convert.ToInt32 on an enum value yields its underlying integer, which is
                    // what the native list holds.
                    apiData.selected[i] = Convert.ToInt32(tolerance[i]);
                }

                // The list is built before default info is loaded, so a short list never triggers
                // the load.
                var _error_code = CMMISDK_API.CMMISDK_LoadDefaultInfo((int)instrument_number);
                error_code = _error_code;
                if (!ErrorDefine.IsNormalOrNoDataCode(_error_code))
                {
                    goto OUTPUT;
                }

                // The set call also accepts a no-data result, and the save still runs after it.
                _error_code = CMMISDK_API.CMMISDK_SetSelectedTolerance((int)instrument_number, ref apiData);
                error_code = _error_code;
                if (!ErrorDefine.IsNormalOrNoDataCode(_error_code))
                {
                    goto OUTPUT;
                }

                // The save's code is the method's result, and nothing follows it that could change
                // that code.
                _error_code = CMMISDK_API.CMMISDK_SaveDefaultInfo((int)instrument_number);
                error_code = _error_code;
            OUTPUT:
                return ReturnMessageFromErrorCode(error_code, instrument_number);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get selected tolerance
        /// </summary>
        /// <param name="tolerance"></param>
        /// <param name="comPort"></param>
        /// <returns></returns>
        public ReturnMessage GetSelectedTolerance(out List<ToleranceId> tolerance, int comPort = 0)
        {
            // tolerance stays null unless the final read returns a normal code.
            tolerance = null;
            int error_code;

            try
            {
                var instrument_number = InstrumentNumberFromComPort(comPort);
                if (!instrument_number.HasValue)
                {
                    error_code = ErrorCodeFromFomPort(comPort);
                    goto OUTPUT;
                }

                // Requires a normal load result, as the other getters in this file do.
                var _error_code = CMMISDK_API.CMMISDK_LoadDefaultInfo((int)instrument_number);
                error_code = _error_code;
                if (!ErrorDefine.IsNormalCode(_error_code))
                {
                    goto OUTPUT;
                }
                var apiData = new CMMISDK_ToleranceList();
                _error_code = CMMISDK_API.CMMISDK_GetSelectedTolerance((int)instrument_number, ref apiData);
                error_code = _error_code;
                if (ErrorDefine.IsNormalCode(_error_code))
                {
                    tolerance = new List<ToleranceId>();
                    // Exactly fourteen ids are taken, matching the fourteen written by
                    // SetSelectedTolerance. A cast integer that no ToleranceId member defines is
                    // kept as its number.
                    for (int i = 0; i < 14; ++i)
                    {
                        tolerance.Add((ToleranceId)apiData.selected[i]);
                    }
                }
            OUTPUT:
                return ReturnMessageFromErrorCode(error_code, instrument_number);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
        #endregion

        #region Parametric Coef
        /// <summary>
        /// Set parametric
        /// </summary>
        /// <param name="dataForm"></param>
        /// <param name="parametric"></param>
        /// <param name="comPort"></param>
        /// <returns></returns>
        public ReturnMessage SetParametric(DataForm dataForm, ParametricCoef parametric, int comPort = 0)
        {
            // Writes three coefficient sets, CMC, DeltaE94 and DeltaE00, under slot numbers 0, 1
            // and 2 for the tolerance type of the model and data form, then saves default info.
            int error_code;

            try
            {
                var instrument_number = InstrumentNumberFromComPort(comPort);
                if (!instrument_number.HasValue)
                {
                    error_code = ErrorCodeFromFomPort(comPort);
                    goto OUTPUT;
                }

                // Default info is loaded before the tolerance type is resolved, so a model and
                // data form with no type still cause a load but no writes.
                var _error_code = CMMISDK_API.CMMISDK_LoadDefaultInfo((int)instrument_number);
                error_code = _error_code;
                if (!ErrorDefine.IsNormalOrNoDataCode(_error_code))
                {
                    goto OUTPUT;
                }

                var model = InstrumentModelFromInstrumentNumber(instrument_number.Value);
                var toleranceType = CreateToleranceType(model.Value, dataForm);
                if (!toleranceType.HasValue)
                {
                    error_code = ErrorDefine.CMMISDK_PARAM;
                    goto OUTPUT;
                }

                // Each list is passed through ArrayFromList with a length of 3 to fill the native
                // coefficient array. Slot 0 carries the CMC set.
                var cmcCoef = new CMMISDK_ParametricCoef { coef = ArrayFromList(parametric.CMC, 3) };
                _error_code = CMMISDK_API.CMMISDK_SetParametric((int)instrument_number, (int)toleranceType, 0, ref cmcCoef);
                error_code = _error_code;
                if (!ErrorDefine.IsNormalCode(_error_code))
                {
                    goto OUTPUT;
                }
                var deltaE94Coef = new CMMISDK_ParametricCoef { coef = ArrayFromList(parametric.DeltaE94, 3) };
                // Slot 1 carries the DeltaE94 set and is reached only when the CMC write returned
                // a normal code.
                _error_code = CMMISDK_API.CMMISDK_SetParametric((int)instrument_number, (int)toleranceType, 1, ref deltaE94Coef);
                error_code = _error_code;
                if (!ErrorDefine.IsNormalCode(_error_code))
                {
                    goto OUTPUT;
                }
                var deltaE00Coef = new CMMISDK_ParametricCoef { coef = ArrayFromList(parametric.DeltaE00, 3) };
                // Slot 2 carries the DeltaE00 set, with the same length of 3.
                _error_code = CMMISDK_API.CMMISDK_SetParametric((int)instrument_number, (int)toleranceType, 2, ref deltaE00Coef);
                error_code = _error_code;
                if (!ErrorDefine.IsNormalCode(_error_code))
                {
                    goto OUTPUT;
                }

                // SaveDefaultInfo runs only after all three writes succeed. A failure at any slot
                // returns that slot's code and skips the save.
                _error_code = CMMISDK_API.CMMISDK_SaveDefaultInfo((int)instrument_number);
                error_code = _error_code;
                if (!ErrorDefine.IsNormalCode(_error_code))
                {
                    goto OUTPUT;
                }
            OUTPUT:
                return ReturnMessageFromErrorCode(error_code, instrument_number);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get Parametric
        /// </summary>
        /// <param name="dataForm"></param>
        /// <param name="parametric"></param>
        /// <param name="comPort"></param>
        /// <returns></returns>
        public ReturnMessage GetParametric(DataForm dataForm, ParametricCoef parametric, int comPort = 0)
        {
            // Reads the three coefficient sets from slots 0, 1 and 2 into the passed object,
            // replacing CMC, DeltaE94 and DeltaE00 with new lists.
            int error_code;

            try
            {
                var instrument_number = InstrumentNumberFromComPort(comPort);
                if (!instrument_number.HasValue)
                {
                    error_code = ErrorCodeFromFomPort(comPort);
                    goto OUTPUT;
                }

                // Only a normal load result is accepted, as in GetTolerance, so a no-data result
                // ends the call before any read.
                var _error_code = CMMISDK_API.CMMISDK_LoadDefaultInfo((int)instrument_number);
                error_code = _error_code;
                if (!ErrorDefine.IsNormalCode(_error_code))
                {
                    goto OUTPUT;
                }

                var model = InstrumentModelFromInstrumentNumber(instrument_number.Value);
                var toleranceType = CreateToleranceType(model.Value, dataForm);
                if (!toleranceType.HasValue)
                {
                    error_code = ErrorDefine.CMMISDK_PARAM;
                    goto OUTPUT;
                }

                var cmcCoef = new CMMISDK_ParametricCoef();
                _error_code = CMMISDK_API.CMMISDK_GetParametric((int)instrument_number, (int)toleranceType, 0, ref cmcCoef);
                error_code = _error_code;
                if (!ErrorDefine.IsNormalCode(_error_code))
                {
                    goto OUTPUT;
                }
                // Properties are assigned as each read succeeds. A failure at slot 1 leaves CMC
                // already replaced and DeltaE94 and DeltaE00 unchanged.
                parametric.CMC = cmcCoef.coef.ToList();

                var deltaE94Coef = new CMMISDK_ParametricCoef();
                _error_code = CMMISDK_API.CMMISDK_GetParametric((int)instrument_number, (int)toleranceType, 1, ref deltaE94Coef);
                error_code = _error_code;
                if (!ErrorDefine.IsNormalCode(_error_code))
                {
                    goto OUTPUT;
                }
                // Assigned only after the slot 1 read returns a normal code.
                parametric.DeltaE94 = deltaE94Coef.coef.ToList();

                var deltaE00Coef = new CMMISDK_ParametricCoef();
                _error_code = CMMISDK_API.CMMISDK_GetParametric((int)instrument_number, (int)toleranceType, 2, ref deltaE00Coef);
                error_code = _error_code;
                if (!ErrorDefine.IsNormalCode(_error_code))
                {
                    goto OUTPUT;
                }
                // Assigned last, so when this line runs all three properties hold freshly read
                // lists.
                parametric.DeltaE00 = deltaE00Coef.coef.ToList();
            OUTPUT:
                return ReturnMessageFromErrorCode(error_code, instrument_number);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
        #endregion

        #region Warning Level
        /// <summary>
        /// Set warning level
        /// </summary>
        /// <param name="level"></param>
        /// <param name="comPort"></param>
        /// <returns></returns>
        public ReturnMessage SetWarningLevel(int level, int comPort = 0)
        {
            // Passes the level straight to the instrument with no range check here, so the native
            // code decides whether the value is accepted.
            int error_code;

            try
            {
                var instrument_number = InstrumentNumberFromComPort(comPort);
                if (!instrument_number.HasValue)
                {
                    error_code = ErrorCodeFromFomPort(comPort);
                    goto OUTPUT;
                }

                var _error_code = CMMISDK_API.CMMISDK_SetWarningLevel((int)instrument_number, level);
                error_code = _error_code;
            OUTPUT:
                return ReturnMessageFromErrorCode(error_code, instrument_number);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get warning level
        /// </summary>
        /// <param name="level"></param>
        /// <param name="comPort"></param>
        /// <returns></returns>
        public ReturnMessage GetWarningLevel(out int level, int comPort = 0)
        {
            // level goes by ref straight into the native call, so its value after that call is
            // returned whatever the code. The 0 set here is guaranteed only when the port does not
            // resolve.
            level = 0;
            int error_code;

            try
            {
                var instrument_number = InstrumentNumberFromComPort(comPort);
                if (!instrument_number.HasValue)
                {
                    error_code = ErrorCodeFromFomPort(comPort);
                    goto OUTPUT;
                }

                var _error_code = CMMISDK_API.CMMISDK_GetWarningLevel((int)instrument_number, ref level);
                error_code = _error_code;
            OUTPUT:
                return ReturnMessageFromErrorCode(error_code, instrument_number);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
        #endregion

        #region InstrumentMode
        /// <summary>
        /// Set Instrument Mode
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="comPort"></param>
        /// <returns></returns>
        public ReturnMessage SetInstrumentMode(InstrumentMode mode, int comPort = 0)
        {
            // Sends the mode as its integer value, and the native code is the result.
            int error_code;

            try
            {
                var instrument_number = InstrumentNumberFromComPort(comPort);
                if (!instrument_number.HasValue)
                {
                    error_code = ErrorCodeFromFomPort(comPort);
                    goto OUTPUT;
                }

                var _error_code = CMMISDK_API.CMMISDK_SetInstrumentMode((int)instrument_number, (int)mode);
                error_code = _error_code;
            OUTPUT:
                return ReturnMessageFromErrorCode(error_code, instrument_number);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get Instrument Mode
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="comPort"></param>
        /// <returns></returns>
        public ReturnMessage GetInstrumentMode(out InstrumentMode mode, int comPort = 0)
        {
            // Normal mode is the value reported when the port does not resolve, the read fails or
            // an exception occurs.
            mode = InstrumentMode.INSTRUMENTMODE_NORMAL;
            int error_code;

            try
            {
                var instrument_number = InstrumentNumberFromComPort(comPort);
                if (!instrument_number.HasValue)
                {
                    error_code = ErrorCodeFromFomPort(comPort);
                    goto OUTPUT;
                }

                // The mode is read into a plain int and cast to InstrumentMode only after a normal
                // code, so a failed read never overwrites the default.
                int modeIn = 0;
                var _error_code = CMMISDK_API.CMMISDK_GetInstrumentMode((int)instrument_number, ref modeIn);
                error_code = _error_code;
                if (ErrorDefine.IsNormalCode(_error_code))
                {
                    mode = (InstrumentMode)modeIn;
                }
            OUTPUT:
                return ReturnMessageFromErrorCode(error_code, instrument_number);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
        #endregion

        #region User Type
        /// <summary>
        /// Set user type
        /// </summary>
        /// <param name="userType"></param>
        /// <param name="comPort"></param>
        /// <returns></returns>
        public ReturnMessage SetUserType(UserType userType, int comPort = 0)
        {
            // Sends the user type as its integer value, with no check here on which values are
            // allowed.
            int error_code;

            try
            {
                var instrument_number = InstrumentNumberFromComPort(comPort);
                if (!instrument_number.HasValue)
                {
                    error_code = ErrorCodeFromFomPort(comPort);
                    goto OUTPUT;
                }

                var _error_code = CMMISDK_API.CMMISDK_SetUserType((int)instrument_number, (int)userType);
                error_code = _error_code;
            OUTPUT:
                return ReturnMessageFromErrorCode(error_code, instrument_number);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get user type
        /// </summary>
        /// <param name="userType"></param>
        /// <param name="comPort"></param>
        /// <returns></returns>
        public ReturnMessage GetUserType(out UserType userType, int comPort = 0)
        {
            // Admin is the fallback on every failure path, so callers must check the returned
            // message before trusting this value.
            userType = UserType.USERTYPE_ADMIN;
            int error_code;

            try
            {
                var instrument_number = InstrumentNumberFromComPort(comPort);
                if (!instrument_number.HasValue)
                {
                    error_code = ErrorCodeFromFomPort(comPort);
                    goto OUTPUT;
                }

                // As in GetInstrumentMode, the raw integer replaces the default only after a
                // normal code.
                int userTypeIn = 0;
                var _error_code = CMMISDK_API.CMMISDK_GetUserType((int)instrument_number, ref userTypeIn);
                error_code = _error_code;
                if (ErrorDefine.IsNormalCode(_error_code))
                {
                    userType = (UserType)userTypeIn;
                }
            OUTPUT:
                return ReturnMessageFromErrorCode(error_code, instrument_number);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Set admin password
        /// </summary>
        /// <param name="adminPass"></param>
        /// <param name="comPort"></param>
        /// <returns></returns>
        public ReturnMessage SetAdminPassword(string adminPass, int comPort = 0)
        {
            // The password is passed through ByteArrayFromString with a size of 8, and the native
            // call receives only that buffer.
            int error_code;

            try
            {
                var instrument_number = InstrumentNumberFromComPort(comPort);
                if (!instrument_number.HasValue)
                {
                    error_code = ErrorCodeFromFomPort(comPort);
                    goto OUTPUT;
                }

                var apiData = new CMMISDK_AdminPass { password = ByteArrayFromString(adminPass, 8) };
                var _error_code = CMMISDK_API.CMMISDK_SetAdminPassword((int)instrument_number, ref apiData);
                error_code = _error_code;
            OUTPUT:
                return ReturnMessageFromErrorCode(error_code, instrument_number);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get admin password
        /// </summary>
        /// <param name="adminPass"></param>
        /// <param name="comPort"></param>
        /// <returns></returns>
        public ReturnMessage GetAdminPassword(out string adminPass, int comPort = 0)
        {
            // adminPass stays null unless the read returns a normal code.
            adminPass = null;
            int error_code;

            try
            {
                var instrument_number = InstrumentNumberFromComPort(comPort);
                if (!instrument_number.HasValue)
                {
                    error_code = ErrorCodeFromFomPort(comPort);
                    goto OUTPUT;
                }

                var apiData = new CMMISDK_AdminPass();
                int _error_code = CMMISDK_API.CMMISDK_GetAdminPassword((int)instrument_number, ref apiData);
                error_code = _error_code;
                if (ErrorDefine.IsNormalCode(_error_code))
                {
                    // The buffer is converted back with StringFromByteArray, the counterpart of
                    // the conversion used in SetAdminPassword.
                    adminPass = StringFromByteArray(apiData.password);
                }
            OUTPUT:
                return ReturnMessageFromErrorCode(error_code, instrument_number);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
        #endregion

        #region AutoPrint
        /// <summary>
        /// Set auto print
        /// </summary>
        /// <param name="autoPrint"></param>
        /// <param name="comPort"></param>
        /// <returns></returns>
        public ReturnMessage SetAutoPrint(OnOff autoPrint, int comPort = 0)
        {
            // Sends the OnOff value as its integer, and the native code is the result.
            int error_code;

            try
            {
                var instrument_number = InstrumentNumberFromComPort(comPort);
                if (!instrument_number.HasValue)
                {
                    error_code = ErrorCodeFromFomPort(comPort);
                    goto OUTPUT;
                }

                var _error_code = CMMISDK_API.CMMISDK_SetAutoPrint((int)instrument_number, (int)autoPrint);
                error_code = _error_code;
            OUTPUT:
                return ReturnMessageFromErrorCode(error_code, instrument_number);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get auto print
        /// </summary>
        /// <param name="autoPrint"></param>
        /// <param name="comPort"></param>
        /// <returns></returns>
        public ReturnMessage GetAutoPrint(out OnOff autoPrint, int comPort = 0)
        {
            // OFF is reported whenever the read does not complete with a normal code.
            autoPrint = OnOff.OFF;
            int error_code;

            try
            {
                var instrument_number = InstrumentNumberFromComPort(comPort);
                if (!instrument_number.HasValue)
                {
                    error_code = ErrorCodeFromFomPort(comPort);
                    goto OUTPUT;
                }

                int autoPrintIn = 0;
                var _error_code = CMMISDK_API.CMMISDK_GetAutoPrint((int)instrument_number, ref autoPrintIn);
                error_code = _error_code;
                if (ErrorDefine.IsNormalCode(_error_code))
                {
                    autoPrint = (OnOff)autoPrintIn;
                }
            OUTPUT:
                return ReturnMessageFromErrorCode(error_code, instrument_number);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
        #endregion

        #region Brightness
        /// <summary>
        /// Set brightness
        /// </summary>
        /// <param name="brightness"></param>
        /// <param name="comPort"></param>
        /// <returns></returns>
        public ReturnMessage SetBrightness(int brightness, int comPort = 0)
        {
            // Passes the brightness straight through with no range check here.
            int error_code;

            try
            {
                var instrument_number = InstrumentNumberFromComPort(comPort);
                if (!instrument_number.HasValue)
                {
                    error_code = ErrorCodeFromFomPort(comPort);
                    goto OUTPUT;
                }

                var _error_code = CMMISDK_API.CMMISDK_SetBrightness((int)instrument_number, brightness);
                error_code = _error_code;
            OUTPUT:
                return ReturnMessageFromErrorCode(error_code, instrument_number);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get brightness
        /// </summary>
        /// <param name="brightness"></param>
        /// <param name="comPort"></param>
        /// <returns></returns>
        public ReturnMessage GetBrightness(out int brightness, int comPort = 0)
        {
            // As in GetWarningLevel, brightness goes by ref directly into the native call, so its
            // value after that call is returned whatever the code.
            brightness = 0;
            int error_code;

            try
            {
                var instrument_number = InstrumentNumberFromComPort(comPort);
                if (!instrument_number.HasValue)
                {
                    error_code = ErrorCodeFromFomPort(comPort);
                    goto OUTPUT;
                }

                var _error_code = CMMISDK_API.CMMISDK_GetBrightness((int)instrument_number, ref brightness);
                error_code = _error_code;
            OUTPUT:
                return ReturnMessageFromErrorCode(error_code, instrument_number);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
        #endregion

        #region ScreenDirection
        /// <summary>
        /// Set screen direction
        /// </summary>
        /// <param name="direction"></param>
        /// <param name="comPort"></param>
        /// <returns></returns>
        public ReturnMessage SetScreenDirection(ScreenDirection direction, int comPort = 0)
        {
            // Sends the direction as its integer value.
            int error_code;

            try
            {
                var instrument_number = InstrumentNumberFromComPort(comPort);
                if (!instrument_number.HasValue)
                {
                    error_code = ErrorCodeFromFomPort(comPort);
                    goto OUTPUT;
                }

                var _error_code = CMMISDK_API.CMMISDK_SetScreenDirection((int)instrument_number, (int)direction);
                error_code = _error_code;
            OUTPUT:
                return ReturnMessageFromErrorCode(error_code, instrument_number);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get screen direction
        /// </summary>
        /// <param name="direction"></param>
        /// <param name="comPort"></param>
        /// <returns></returns>
        public ReturnMessage GetScreenDirection(out ScreenDirection direction, int comPort = 0)
        {
            // SCREENDIR_0 is reported when the port does not resolve, the read fails or an
            // exception occurs.
            direction = ScreenDirection.SCREENDIR_0;
            int error_code;

            try
            {
                var instrument_number = InstrumentNumberFromComPort(comPort);
                if (!instrument_number.HasValue)
                {
                    error_code = ErrorCodeFromFomPort(comPort);
                    goto OUTPUT;
                }

                // The direction is read into an int and cast only after a normal code, so a failed
                // read leaves the default in place.
                int directionIn = 0;
                var _error_code = CMMISDK_API.CMMISDK_GetScreenDirection((int)instrument_number, ref directionIn);
                error_code = _error_code;
                if (ErrorDefine.IsNormalCode(_error_code))
                {
                    direction = (ScreenDirection)directionIn;
                }
            OUTPUT:
                return ReturnMessageFromErrorCode(error_code, instrument_number);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
        #endregion

        #region Sound
        /// <summary>
        /// Set sound
        /// </summary>
        /// <param name="sound"></param>
        /// <param name="comPort"></param>
        /// <returns></returns>
        public ReturnMessage SetSound(OnOff sound, int comPort = 0)
        {
            // Sends the OnOff value as its integer. No matching getter follows in this region.
            int error_code;

            try
            {
                var instrument_number = InstrumentNumberFromComPort(comPort);
                if (!instrument_number.HasValue)
                {
                    error_code = ErrorCodeFromFomPort(comPort);
                    goto OUTPUT;
                }

                var _error_code = CMMISDK_API.CMMISDK_SetSound((int)instrument_number, (int)sound);
                error_code = _error_code;
            OUTPUT:
                return ReturnMessageFromErrorCode(error_code, instrument_number);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
        #endregion
    }
}
