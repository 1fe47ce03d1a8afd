/*
 * Wraps the native instrument SDK calls for the user illuminant, colour space, colour-difference
 * equation, custom items, display data, user equations and stored targets. Each public method
 * follows the same path: it maps the COM port to an instrument number, calls one native function
 * when a number is found, and otherwise takes an error code from the port. It then turns the code
 * into a ReturnMessage, and any exception becomes a ReturnMessage too. Getters give their out
 * parameters a default first and overwrite them only when the native call returns a normal code.
 * The protected helpers at the end turn a model-neutral DataType into the native data type for the
 * connected instrument model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using Dradevio.CMMISDK.API;

namespace Dradevio
{
    public partial class ColorManagementMISDK
    {
        /*******************************************************************************************************************************************
        User illuminant
         *******************************************************************************************************************************************/
        /// <summary>
        /// Set user illuminant data 
        /// </summary>
        /// <param name="illData">400-700nm reflectance rate values</param>
        /// <param name="comPort">COM port</param>
        /// <returns></returns>
        public ReturnMessage SetUserIlluminant(List<double> illData, int comPort = 0)
        {
            // Every exception, including one from marshalling or from a null list, is caught below
            // and returned as a ReturnMessage instead of being thrown to the caller.
            try
            {
                // A null result means no instrument is registered for this port, so the native SDK
                // must not be called.
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                int error;
                if (instrumentNumber != null)
                {
                    // The SDK struct holds a fixed-size buffer, so the list is packed into exactly
                    // 85 doubles by ArrayFromList whatever length the caller passes.
                    var illuminant = new CMMISDK_UserIlluminant() { data = ArrayFromList(illData, 85) };
                    error = CMMISDK_API.CMMISDK_SetUserIlluminant(instrumentNumber.Value, ref illuminant);
                }
                else
                {
                    // When the port has no instrument, the error code comes from the port itself,
                    // so the caller still gets a specific reason instead of a generic failure.
                    error = ErrorCodeFromFomPort(comPort);
                }
                // Both branches meet here, so the reply is built the same way whether the native
                // call ran or not; instrumentNumber may be null at this point.
                return ReturnMessageFromErrorCode(error, instrumentNumber);
            }
            catch (Exception e)
            {
                // Turns the exception into a failure reply, so callers only ever need to check the
                // returned message.
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Set user illuminant and illuminant name data 
        /// </summary>
        /// <param name="illData">400-700nm reflectance rate values</param>
        /// <param name="name">illuminant name</param>
        /// <param name="comPort">COM port</param>
        /// <returns></returns>
        public ReturnMessage SetUserIlluminant(List<double> illData, string name, int comPort = 0)
        {
            try
            {
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                int error;
                if (instrumentNumber != null)
                {
                    // The name is packed into a 16-byte field beside the 85 data values, and both
                    // go to the native SDK in a single call.
                    var illuminant = new CMMISDK_UserIlluminant() { data = ArrayFromList(illData, 85), name = ByteArrayFromString(name, 16) };
                    error = CMMISDK_API.CMMISDK_SetUserIlluminant(instrumentNumber.Value, ref illuminant);
                }
                else
                {
                    error = ErrorCodeFromFomPort(comPort);
                }
                return ReturnMessageFromErrorCode(error, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get user illuminant data
        /// </summary>
        /// <param name="illData">400-700nm reflectance rate values</param>
        /// <param name="comPort">COM port</param>
        /// <returns></returns>
        public ReturnMessage GetUserIlluminant(List<double> illData, int comPort = 0)
        {
            try
            {
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                // The native call fills this zeroed struct through the ref argument; its contents
                // are read only if the call succeeds.
                var illuminant = default(CMMISDK_UserIlluminant);
                int error = instrumentNumber != null ? CMMISDK_API.CMMISDK_GetUserIlluminant(instrumentNumber.Value, ref illuminant) : ErrorCodeFromFomPort(comPort);
                // Both checks are needed: when no instrument is found, illuminant was never
                // filled, and a non-normal code may leave it only partly written.
                if (instrumentNumber != null && ErrorDefine.IsNormalCode(error))
                {
                    // Clearing first makes the caller's list hold only the device values; on
                    // failure the list keeps whatever it held before the call.
                    illData.Clear();
                    illData.AddRange(illuminant.data);
                }
                return ReturnMessageFromErrorCode(error, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get user illuminant and illuminant name data
        /// </summary>
        /// <param name="illData">400-700nm reflectance rate values</param>
        /// <param name="name">illuminant name</param>
        /// <param name="comPort">COM port</param>
        /// <returns></returns>
        public ReturnMessage GetUserIlluminant(List<double> illData, out string name, int comPort = 0)
        {
            // The name must be assigned before the try because it is an out parameter; callers see
            // an empty string when the read fails.
            name = string.Empty;
            try
            {
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                var illuminant = default(CMMISDK_UserIlluminant);
                int error = instrumentNumber != null ? CMMISDK_API.CMMISDK_GetUserIlluminant(instrumentNumber.Value, ref illuminant) : ErrorCodeFromFomPort(comPort);
                if (instrumentNumber != null && ErrorDefine.IsNormalCode(error))
                {
                    illData.Clear();
                    illData.AddRange(illuminant.data);
                    // The 16-byte name field is turned back into text by the same helper family
                    // that packed it in SetUserIlluminant.
                    name = StringFromByteArray(illuminant.name);
                }
                return ReturnMessageFromErrorCode(error, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /*******************************************************************************************************************************************
        Functions
         *******************************************************************************************************************************************/
        /// <summary>
        /// Set color space
        /// </summary>
        /// <param name="colorSpace">values of ColorSpace</param>
        /// <param name="comPort">COM port</param>
        /// <returns></returns>
        public ReturnMessage SetColorSpace(ColorSpace colorSpace, int comPort = 0)
        {
            try
            {
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                // The enum goes to the SDK as its integer value, so the ColorSpace member values
                // must match the native numbering.
                int error = instrumentNumber != null ? CMMISDK_API.CMMISDK_SetColorSpace(instrumentNumber.Value, (int)colorSpace) : ErrorCodeFromFomPort(comPort);
                return ReturnMessageFromErrorCode(error, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get color space
        /// </summary>
        /// <param name="colorSpace">values of ColorSpace</param>
        /// <param name="comPort">COM port</param>
        /// <returns></returns>
        public ReturnMessage GetColorSpace(out ColorSpace colorSpace, int comPort = 0)
        {
            // COLOR_LAB is what the caller receives whenever the device value can't be read.
            colorSpace = ColorSpace.COLOR_LAB;
            try
            {
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                int colorSpaceValue = 0;
                int error = instrumentNumber != null ? CMMISDK_API.CMMISDK_GetColorSpace(instrumentNumber.Value, ref colorSpaceValue) : ErrorCodeFromFomPort(comPort);
                if (instrumentNumber != null && ErrorDefine.IsNormalCode(error))
                {
                    // C# casts any integer to an enum, so a device value with no named ColorSpace
                    // member is still passed through unchanged.
                    colorSpace = (ColorSpace)colorSpaceValue;
                }
                return ReturnMessageFromErrorCode(error, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Set formula
        /// </summary>
        /// <param name="equation">values of Equation</param>
        /// <param name="comPort">COM port</param>
        /// <returns></returns>
        public ReturnMessage SetEquation(Equation equation, int comPort = 0)
        {
            try
            {
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                // The Equation value is sent as a plain int, in the same way SetColorSpace sends
                // its value.
                int error = instrumentNumber != null ? CMMISDK_API.CMMISDK_SetEquation(instrumentNumber.Value, (int)equation) : ErrorCodeFromFomPort(comPort);
                return ReturnMessageFromErrorCode(error, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get formula
        /// </summary>
        /// <param name="equation">values of Equation</param>
        /// <param name="comPort">COM port</param>
        /// <returns></returns>
        public ReturnMessage GetEquation(out Equation equation, int comPort = 0)
        {
            // EQUATION_DE1976 is returned when no instrument is found, the call fails or an
            // exception occurs.
            equation = Equation.EQUATION_DE1976;
            try
            {
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                int formerrorlaValue = 0;
                int error = instrumentNumber != null ? CMMISDK_API.CMMISDK_GetEquation(instrumentNumber.Value, ref formerrorlaValue) : ErrorCodeFromFomPort(comPort);
                if (instrumentNumber != null && ErrorDefine.IsNormalCode(error))
                {
                    // Only a normal code lets the integer read from the device replace the
                    // default.
                    equation = (Equation)formerrorlaValue;
                }
                return ReturnMessageFromErrorCode(error, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Set custom index
        /// </summary>
        /// <param name="customNum">custom number</param>
        /// <param name="customItem">values of CustomItem</param>
        /// <param name="comPort">COM port</param>
        /// <returns></returns>
        public ReturnMessage SetCustomItem(int customNum, CustomItem customItem, int comPort = 0)
        {
            try
            {
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                // customNum chooses which custom slot is written, and customItem is the integer
                // value stored in that slot.
                int error = instrumentNumber != null ? CMMISDK_API.CMMISDK_SetCustomIndex(instrumentNumber.Value, customNum, (int)customItem) : ErrorCodeFromFomPort(comPort);
                return ReturnMessageFromErrorCode(error, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get custom index
        /// </summary>
        /// <param name="customNum">custom number</param>
        /// <param name="customItem">values of CustomItem</param>
        /// <param name="comPort">COM port</param>
        /// <returns></returns>
        public ReturnMessage GetCustomItem(int customNum, out CustomItem customItem, int comPort = 0)
        {
            // NONE is what the caller sees for a failed read or an unmapped port.
            customItem = CustomItem.NONE;
            try
            {
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                int customValue = 0;
                // The same customNum slot index is passed in, and the slot's value comes back
                // through customValue.
                int error = instrumentNumber != null ? CMMISDK_API.CMMISDK_GetCustomIndex(instrumentNumber.Value, customNum, ref customValue) : ErrorCodeFromFomPort(comPort);
                if (instrumentNumber != null && ErrorDefine.IsNormalCode(error))
                {
                    customItem = (CustomItem)customValue;
                }
                return ReturnMessageFromErrorCode(error, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Set illumination condition
        /// </summary>
        /// <param name="data">values of DisplayData</param>
        /// <param name="comPort">COM port</param>
        /// <returns></returns>
        public ReturnMessage SetDisplayData(DisplayData data, int comPort = 0)
        {
            try
            {
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                // The DisplayData value goes to the SDK's direction setter as an int, so its
                // member values must match the native numbering.
                int error = instrumentNumber != null ? CMMISDK_API.CMMISDK_SetDirection(instrumentNumber.Value, (int)data) : ErrorCodeFromFomPort(comPort);
                return ReturnMessageFromErrorCode(error, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get illumination condition
        /// </summary>
        /// <param name="data">values of DisplayData</param>
        /// <param name="comPort">COM port</param>
        /// <returns></returns>
        public ReturnMessage GetDisplayData(out DisplayData data, int comPort = 0)
        {
            // AVERAGE is returned when the direction can't be read.
            data = DisplayData.AVERAGE;
            try
            {
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                int directionValue = 0;
                // Reads the setting through the direction getter, which pairs with the direction
                // setter used by SetDisplayData.
                int error = instrumentNumber != null ? CMMISDK_API.CMMISDK_GetDirection(instrumentNumber.Value, ref directionValue) : ErrorCodeFromFomPort(comPort);
                if (instrumentNumber != null && ErrorDefine.IsNormalCode(error))
                {
                    data = (DisplayData)directionValue;
                }
                return ReturnMessageFromErrorCode(error, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Set user formula
        /// </summary>
        /// <param name="num">formula number</param>
        /// <param name="data">formula</param>
        /// <param name="name">class name</param>
        /// <param name="comPort">COM port</param>
        /// <returns></returns>
        public ReturnMessage SetUserEquation(int num, string data, string name, int comPort = 0)
        {
            try
            {
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                int error;
                if (instrumentNumber != null)
                {
                    // Formula text and class name each fill a 200-byte field; the struct's name
                    // and class_name fields are left at their defaults in this overload.
                    var equation = new CMMISDK_UserEquation() { formula = ByteArrayFromString(data, 200), user_class = ByteArrayFromString(name, 200) };
                    error = CMMISDK_API.CMMISDK_SetUserEquation(instrumentNumber.Value, num, ref equation);
                }
                else
                {
                    error = ErrorCodeFromFomPort(comPort);
                }
                return ReturnMessageFromErrorCode(error, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get user formula
        /// </summary>
        /// <param name="num">formula number</param>
        /// <param name="data">formula</param>
        /// <param name="name">class name</param>
        /// <param name="comPort">COM port</param>
        /// <returns></returns>
        public ReturnMessage GetUserEquation(int num, out string data, out string name, int comPort = 0)
        {
            // Unlike the illuminant name, failed reads leave these strings null, so callers must
            // check for null before using them.
            data = null;
            name = null;
            try
            {
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                var equation = default(CMMISDK_UserEquation);
                int error = instrumentNumber != null ? CMMISDK_API.CMMISDK_GetUserEquation(instrumentNumber.Value, num, ref equation) : ErrorCodeFromFomPort(comPort);
                if (instrumentNumber != null && ErrorDefine.IsNormalCode(error))
                {
                    // Both texts are decoded from the device's fixed byte buffers only after a
                    // normal code.
                    data = StringFromByteArray(equation.formula);
                    name = StringFromByteArray(equation.user_class);
                }
                return ReturnMessageFromErrorCode(error, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Set user formula (choose class name from CMMISDK)
        /// </summary>
        /// <param name="num">formula number</param>
        /// <param name="data">formula</param>
        /// <param name="name">formula name</param>
        /// <param name="index_name">index name</param>
        /// <param name="class_name">class name</param>
        /// <param name="comPort">COM port</param>
        /// <returns></returns>
        public ReturnMessage SetUserEquation(int num, string data, string name, string index_name, string class_name, int comPort = 0)
        {
            try
            {
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                int error;
                if (instrumentNumber != null)
                {
                    // The long fields take 200 bytes each and the index and class names take 16
                    // bytes each; the same num slot is written as in the shorter overload.
                    var equation = new CMMISDK_UserEquation()
                    { formula = ByteArrayFromString(data, 200), user_class = ByteArrayFromString(name, 200), name = ByteArrayFromString(index_name, 16), class_name = ByteArrayFromString(class_name, 16)
                    };
                    error = CMMISDK_API.CMMISDK_SetUserEquation(instrumentNumber.Value, num, ref equation);
                }
                else
                {
                    error = ErrorCodeFromFomPort(comPort);
                }
                return ReturnMessageFromErrorCode(error, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get user formula (choose class name from CMMISDK)
        /// </summary>
        /// <param name="num">formula number</param>
        /// <param name="data">formula</param>
        /// <param name="name">formula name</param>
        /// <param name="index_name">index name</param>
        /// <param name="class_name">class name</param>
        /// <param name="comPort">COM port</param>
        /// <returns></returns>
        public ReturnMessage GetUserEquation(int num, out string data, out string name, out string index_name, out string class_name, int comPort = 0)
        {
            // All four out strings start as null so a failure leaves none of them half filled.
            data = null;
            name = null;
            index_name = null;
            class_name = null;
            try
            {
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                var equation = default(CMMISDK_UserEquation);
                int error = instrumentNumber != null ? CMMISDK_API.CMMISDK_GetUserEquation(instrumentNumber.Value, num, ref equation) : ErrorCodeFromFomPort(comPort);
                if (instrumentNumber != null && ErrorDefine.IsNormalCode(error))
                {
                    // All four fields come from one native read, so they always describe the same
                    // user equation.
                    data = StringFromByteArray(equation.formula);
                    name = StringFromByteArray(equation.user_class);
                    index_name = StringFromByteArray(equation.name);
                    class_name = StringFromByteArray(equation.class_name);
                }
                return ReturnMessageFromErrorCode(error, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Set target
        /// </summary>
        /// <param name="num">target number</param>
        /// <param name="comPort">COM port</param>
        /// <returns></returns>
        public ReturnMessage SetActiveTarget(int num, int comPort = 0)
        {
            try
            {
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                // The target number goes to the SDK unchecked; any range check happens on the
                // native side.
                int error = instrumentNumber != null ? CMMISDK_API.CMMISDK_SetActiveTarget(instrumentNumber.Value, num) : ErrorCodeFromFomPort(comPort);
                return ReturnMessageFromErrorCode(error, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get target number
        /// </summary>
        /// <param name="num">target number</param>
        /// <param name="comPort">COM port</param>
        /// <returns></returns>
        public ReturnMessage GetActiveTarget(out int num, int comPort = 0)
        {
            // num is passed straight to the native call by ref, so unlike the other getters its
            // value is not gated by IsNormalCode.
            num = 0;
            try
            {
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                // Whatever the native call writes into num reaches the caller even when the
                // returned code is not normal.
                int error = instrumentNumber != null ? CMMISDK_API.CMMISDK_GetActiveTarget(instrumentNumber.Value, ref num) : ErrorCodeFromFomPort(comPort);
                return ReturnMessageFromErrorCode(error, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Set auto target function
        /// </summary>
        /// <param name="enable">values of OnOff</param>
        /// <param name="threshold"></param>
        /// <param name="comPort">COM port</param>
        /// <returns></returns>
        public ReturnMessage SetAutoTarget(OnOff enable, float threshold, int comPort = 0)
        {
            try
            {
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                // The OnOff value goes as an int and the threshold as a float, unchanged, in the
                // same call.
                int error = instrumentNumber != null ? CMMISDK_API.CMMISDK_SetAutoTarget(instrumentNumber.Value, (int)enable, threshold) : ErrorCodeFromFomPort(comPort);
                return ReturnMessageFromErrorCode(error, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get auto target function
        /// </summary>
        /// <param name="enable">values of OnOff</param>
        /// <param name="threshold"></param>
        /// <param name="comPort">COM port</param>
        /// <returns></returns>
        public ReturnMessage GetAutoTarget(out OnOff enable, out float threshold, int comPort = 0)
        {
            // Both outputs get defaults first because an exception or an unmapped port would
            // otherwise leave them unassigned.
            threshold = 0.0f;
            enable = OnOff.OFF;
            try
            {
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                int enableAsInt = 0;
                // threshold is filled directly by ref, while enable goes through an int so it can
                // be cast only when the code is normal.
                int error = instrumentNumber != null ? CMMISDK_API.CMMISDK_GetAutoTarget(instrumentNumber.Value, ref enableAsInt, ref threshold) : ErrorCodeFromFomPort(comPort);
                if (instrumentNumber != null && ErrorDefine.IsNormalCode(error))
                {
                    enable = (OnOff)enableAsInt;
                }
                return ReturnMessageFromErrorCode(error, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Get list of target numbers
        /// </summary>
        /// <param name="targetlist"></param>
        /// <param name="comPort">COM port</param>
        /// <returns></returns>
        public ReturnMessage GetTargetNumberList(out List<int> targetlist, int comPort = 0)
        {
            // The list is created up front, so callers always get a non-null list, which stays
            // empty on failure.
            targetlist = new List<int>();
            try
            {
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                var list = default(CMMISDK_SavedTargetList);
                int error = instrumentNumber != null ? CMMISDK_API.CMMISDK_GetSavedTargetList(instrumentNumber.Value, ref list) : ErrorCodeFromFomPort(comPort);
                if (instrumentNumber != null && ErrorDefine.IsNormalCode(error))
                {
                    // The count is the smaller of the reported size and 2600, and Take also stops
                    // at the array's end; for example size 12 gives the first 12 numbers, and a
                    // negative size gives none.
                    targetlist.AddRange(list.list.Take(Math.Min(list.size, 2600)));
                }
                return ReturnMessageFromErrorCode(error, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Works like GetTargetNumberList but fills the list from the SDK's filtered target list
        /// call, using the same struct and the same 2600 cap.
        /// </summary>
        public ReturnMessage GetTargetNumberList2(out List<int> targetlist, int comPort = 0)
        {
            targetlist = new List<int>();
            try
            {
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                var list = default(CMMISDK_SavedTargetList);
                // This filtered call fills the same CMMISDK_SavedTargetList layout, so the code
                // after it matches the unfiltered version.
                int error = instrumentNumber != null ? CMMISDK_API.CMMISDK_GetTargetListInFilter(instrumentNumber.Value, ref list) : ErrorCodeFromFomPort(comPort);
                if (instrumentNumber != null && ErrorDefine.IsNormalCode(error))
                {
                    targetlist.AddRange(list.list.Take(Math.Min(list.size, 2600)));
                }
                return ReturnMessageFromErrorCode(error, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// Delete target data
        /// </summary>
        /// <param name="num">target number (All delete : -1)</param>
        /// <param name="comPort">COM port</param>
        /// <returns></returns>
        public ReturnMessage DeleteTargetData(int num, int comPort = 0)
        {
            try
            {
                var instrumentNumber = InstrumentNumberFromComPort(comPort);
                // num == -1 picks the delete-all call; any other value, including other negatives,
                // goes to the single-target delete.
                int error = instrumentNumber != null ? (num == -1 ? CMMISDK_API.CMMISDK_DeleteAllTargetData(instrumentNumber.Value) : CMMISDK_API.CMMISDK_DeleteTargetData(instrumentNumber.Value, num)) : ErrorCodeFromFomPort(comPort);
                return ReturnMessageFromErrorCode(error, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        #region M6

        /// <summary>
        /// Builds the six native data types for one M6 irradiation direction; each direction takes
        /// six enum values in a row, starting from its own base member.
        /// </summary>
        protected static _CMMISDK_DataType[] ToApiDataTypesM6(IrradiationDirection direction)
        {
            switch (direction)
            {
                case IrradiationDirection.LEFT_DIRECTION:
                    // For example, LEFT_DIRECTION gives DATATYPE_GLOSS and the five native values
                    // that follow it, in order.
                    return Enumerable.Range((int)_CMMISDK_DataType.DATATYPE_GLOSS, 6).Cast<_CMMISDK_DataType>().ToArray();
                case IrradiationDirection.RIGHT_DIRECTION:
                    return Enumerable.Range((int)_CMMISDK_DataType.DATATYPE_UVCUT, 6).Cast<_CMMISDK_DataType>().ToArray();
                case IrradiationDirection.AVERAGE:
                    return Enumerable.Range((int)_CMMISDK_DataType.DATATYPE_SCI_UVCUT, 6).Cast<_CMMISDK_DataType>().ToArray();
                default:
                    // An unknown direction gives null, which ToApiDataTypeM6 passes on as "no
                    // mapping".
                    return null;
            }
        }

        /// <summary>
        /// Maps a DataType to one of the six per-direction M6 native types by its position, so the
        /// DataType numbering from 3 to 8 lines up with that table.
        /// </summary>
        protected static _CMMISDK_DataType? ToApiDataTypeM6(DataType dataType, IrradiationDirection direction)
        {
            var apiTypeM6List = ToApiDataTypesM6(direction);
            if (apiTypeM6List == null) { return null; }
            // Only DataType values 3 to 8 are accepted, matching the six entries built by
            // ToApiDataTypesM6.
            if ((int)dataType < 3 || 8 < (int)dataType) { return null; }
            // For example, a DataType of value 5 gives index 2, the third entry, which is the
            // direction's base value plus 2.
            var index = (int)dataType - 3;
            // If the index falls outside the array, the fallback is native value 0 instead of
            // null.
            var value = 0 <= index && index < apiTypeM6List.Length ? apiTypeM6List.ElementAt(index) : 0;
            return (_CMMISDK_DataType)value;
        }

        #endregion

        /// <summary>
        /// Turns a model-neutral DataType into the native data type for the model connected at this
        /// instrument number; null means that model has no mapping for this DataType.
        /// </summary>
        protected _CMMISDK_DataType? ToApiDataType(int instrumentNumber, DataType dataType, IrradiationDirection direction)
        {
            // Without a known model no mapping can be chosen, so an unresolved instrument gives
            // null.
            var instrumentModelOrNull = InstrumentModelFromInstrumentNumber(instrumentNumber);
            if (instrumentModelOrNull == null)
            {
                return null;
            }
            var instrumentModel = instrumentModelOrNull.Value;
            switch (instrumentModel)
            {
                // CM_25cG accepts only NO_PARAM and always reads the spectral data type.
                case InstrumentModel.CM_25cG:
                    if (dataType != DataType.NO_PARAM)
                    {
                        return null;
                    }
                    return _CMMISDK_DataType.DATATYPE_SPEC;
                // The M6 also takes the irradiation direction, which the other models ignore.
                case InstrumentModel.CM_M6:
                    return ToApiDataTypeM6(dataType, direction);
                // These four models share one table, which includes the back-white, back-black and
                // UV types that CM_36dG and CM_36d don't map.
                case InstrumentModel.CM_25d:
                case InstrumentModel.CM_26dG:
                case InstrumentModel.CM_26d:
                case InstrumentModel.CM_23d:
                    switch (dataType)
                    {
                        // SC_SCI maps to DATATYPE_SPEC rather than an SCI-named member, as it does
                        // for every model that accepts it.
                        case DataType.SC_SCI:
                            return _CMMISDK_DataType.DATATYPE_SPEC;
                        case DataType.SC_SCE:
                            return _CMMISDK_DataType.DATATYPE_SCE;
                        case DataType.SC_SCI_UVFULL:
                            return _CMMISDK_DataType.DATATYPE_SCI_UVFULL;
                        // The ANGLE_ members are mapped one by one to the SCE/SCI UV variants as
                        // listed, so the names on the two sides don't match.
                        case DataType.ANGLE_M15:
                            return _CMMISDK_DataType.DATATYPE_SCE_UVFULL;
                        case DataType.ANGLE_15:
                            return _CMMISDK_DataType.DATATYPE_SCI_UVCUT;
                        case DataType.ANGLE_25:
                            return _CMMISDK_DataType.DATATYPE_SCE_UVCUT;
                        case DataType.ANGLE_45:
                            return _CMMISDK_DataType.DATATYPE_SCI_UVADJ;
                        case DataType.ANGLE_75:
                            return _CMMISDK_DataType.DATATYPE_SCE_UVADJ;
                        case DataType.DATATYPE_BACKWHITE:
                            return _CMMISDK_DataType.DATATYPE_BACKWHITE;
                        case DataType.DATATYPE_BACKBLACK:
                            return _CMMISDK_DataType.DATATYPE_BACKBLACK;
                        case DataType.DATATYPE_UVFULL:
                            return _CMMISDK_DataType.DATATYPE_UVFULL;
                        case DataType.DATATYPE_UVCUT:
                            return _CMMISDK_DataType.DATATYPE_UVCUT;
                        default:
                            return null;
                    }
                // CM_36dG uses the same first eight pairs as the group above, but swaps the back
                // and UV types for ANGLE_110 mapped to DATATYPE_TRA.
                case InstrumentModel.CM_36dG:
                    switch (dataType)
                    {
                        case DataType.SC_SCI:
                            return _CMMISDK_DataType.DATATYPE_SPEC;
                        case DataType.SC_SCE:
                            return _CMMISDK_DataType.DATATYPE_SCE;
                        case DataType.SC_SCI_UVFULL:
                            return _CMMISDK_DataType.DATATYPE_SCI_UVFULL;
                        case DataType.ANGLE_M15:
                            return _CMMISDK_DataType.DATATYPE_SCE_UVFULL;
                        case DataType.ANGLE_15:
                            return _CMMISDK_DataType.DATATYPE_SCI_UVCUT;
                        case DataType.ANGLE_25:
                            return _CMMISDK_DataType.DATATYPE_SCE_UVCUT;
                        case DataType.ANGLE_45:
                            return _CMMISDK_DataType.DATATYPE_SCI_UVADJ;
                        case DataType.ANGLE_75:
                            return _CMMISDK_DataType.DATATYPE_SCE_UVADJ;
                        case DataType.ANGLE_110:
                            return _CMMISDK_DataType.DATATYPE_TRA;
                        default:
                            return null;
                    }
                // CM_36d supports only the SCI and SCE data types.
                case InstrumentModel.CM_36d:
                    switch (dataType)
                    {
                        case DataType.SC_SCI:
                            return _CMMISDK_DataType.DATATYPE_SPEC;
                        case DataType.SC_SCE:
                            return _CMMISDK_DataType.DATATYPE_SCE;
                        default:
                            return null;
                    }
                // CM_3630A maps three UV-related DataTypes, and NO_PARAM gives the spectral type.
                case InstrumentModel.CM_3630A:
                    switch (dataType)
                    {
                        case DataType.SC_SCI_UVFULL:
                            return _CMMISDK_DataType.DATATYPE_SCI_UVFULL;
                        case DataType.ANGLE_15:
                            return _CMMISDK_DataType.DATATYPE_SCI_UVCUT;
                        case DataType.ANGLE_45:
                            return _CMMISDK_DataType.DATATYPE_SCI_UVADJ;
                        default:
                            // NO_PARAM is handled in the default branch, so it reaches
                            // DATATYPE_SPEC while every other unlisted DataType gives null.
                            if (dataType == DataType.NO_PARAM)
                            {
                                return _CMMISDK_DataType.DATATYPE_SPEC;
                            }
                            return null;
                    }
                // Any model not listed here has no data type mapping.
                default:
                    return null;
            }
        }
    }
}
