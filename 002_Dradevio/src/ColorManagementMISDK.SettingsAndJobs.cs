/*
 * Reads and writes a connected instrument's settings, job definitions, job and camera images,
 * support memos, diagnosis records and flash counters, each through a public method that returns a
 * ReturnMessage instead of throwing. Each method first turns comPort into an instrument number,
 * and if that fails it returns the port's error without calling the native library. Otherwise it
 * copies managed values into ints or CMMISDK_ structs and makes one call, or a chain of calls, on
 * CMMISDK_API or CMMISDK_JIG_API. It then converts the native result code with
 * ReturnMessageFromErrorCode. Getters with enum, struct or string results copy native values back
 * only when ErrorDefine.IsNormalCode accepts the code, and any exception ends in
 * ReturnMessageFromException.
 */
using System;
using System.Linq;

using Dradevio.CMMISDK.API;
using Dradevio.Util;

namespace Dradevio
{
    public partial class ColorManagementMISDK 
    {
        /// <summary>
        /// Reads the sound setting as an int and casts it to OnOff. The out value is set to OFF
        /// before the try because C# requires an out parameter to be assigned on every exit, the
        /// catch included. A caller that sees OFF must therefore check the returned message to tell
        /// a real OFF from a failure.
        /// </summary>
        public ReturnMessage GetSound(out OnOff sound, int comPort = 0)
        {
            sound = OnOff.OFF;
            try
            {
                // This is the first step in every method here. A null instrument number means
                // comPort did not resolve, so the method returns the code ErrorCodeFromFomPort
                // gives for that port, together with the null number, and makes no native call.
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                int iSoundOnOff = 0;
                // iSoundOnOff starts at 0 and the native call fills it by ref. The cast below runs
                // only on a normal code, so a failed read never overwrites the OFF default.
                int retCode = CMMISDK_API.CMMISDK_GetSound(instrumentNumber.Value, ref iSoundOnOff);
                if (ErrorDefine.IsNormalCode(retCode))
                {
                    sound = (OnOff)iSoundOnOff;
                }
                // The message is built from retCode on both paths, so a failed native read reports
                // its own code while the out value keeps its default.
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                // Any exception raised inside the try, including one from the native call or its
                // marshalling, is turned into a ReturnMessage here. Callers of these methods get a
                // return value, not an exception.
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// calInterval is forwarded unchanged, with no range check in this wrapper. Whether a value
        /// is accepted shows only in the native result code that comes back.
        /// </summary>
        public ReturnMessage SetCalibrationInterval(int calInterval, int comPort = 0)
        {
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                int retCode = CMMISDK_API.CMMISDK_SetCalibrationInterval(instrumentNumber.Value, calInterval);
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage GetCalibrationInterval(out int calInterval, int comPort = 0)
        {
            calInterval = 0;
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                // Unlike the enum getters, calInterval itself is passed by ref, and no success
                // check follows. Whatever the native call leaves in it reaches the caller even
                // when the message reports an error; the preset 0 stands only if the native side
                // does not write it.
                int retCode = CMMISDK_API.CMMISDK_GetCalibrationInterval(instrumentNumber.Value, ref calInterval);
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage SetAnnualCalibration(OnOff annualCal, int comPort = 0)
        {
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                // The OnOff value is sent as its underlying int through a plain cast. The skip,
                // date format, language and finder setters below send their enums the same way.
                int retCode = CMMISDK_API.CMMISDK_SetAnnualCalibration(instrumentNumber.Value, (int)annualCal);
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage GetAnnualCalibration(out OnOff annualCal, int comPort = 0)
        {
            annualCal = OnOff.OFF;
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                // This follows the GetSound pattern: a local int is filled by ref and cast to
                // OnOff only on a normal code, otherwise OFF stays.
                int iOnOff = 0;
                int retCode = CMMISDK_API.CMMISDK_GetAnnualCalibration(instrumentNumber.Value, ref iOnOff);
                if (ErrorDefine.IsNormalCode(retCode))
                {
                    annualCal = (OnOff)iOnOff;
                }
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage SetZeroCalibrationSkip(OnOff skip, int comPort = 0)
        {
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                // skip is sent as an int with no check that it is a defined OnOff member, since a
                // C# enum cast performs none.
                int retCode = CMMISDK_API.CMMISDK_SetZeroCalibrationSkip(instrumentNumber.Value, (int)skip);
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage GetZeroCalibrationSkip(out OnOff skip, int comPort = 0)
        {
            skip = OnOff.OFF;
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                int iOnOff = 0;
                int retCode = CMMISDK_API.CMMISDK_GetZeroCalibrationSkip(instrumentNumber.Value, ref iOnOff);
                if (ErrorDefine.IsNormalCode(retCode))
                {
                    skip = (OnOff)iOnOff;
                }
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage SetDateTime(DateTime date, int comPort = 0)
        {
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                // ToApiDateTime converts the DateTime with false as its second argument, the same
                // conversion SetDiagnosisInfo uses. The resulting struct is passed by ref to the
                // native setter.
                var apiDateTime = ToApiDateTime(date, false);
                int retCode = CMMISDK_API.CMMISDK_SetDateTime(instrumentNumber.Value, ref apiDateTime);
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage SetDateFormat(DateFormat dateFormat, int comPort = 0)
        {
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                int retCode = CMMISDK_API.CMMISDK_SetDateFormat(instrumentNumber.Value, (int)dateFormat);
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage GetDateFormat(out DateFormat dateFormat, int comPort = 0)
        {
            // YYMMDD is only the value left in place when the port lookup fails, the native read
            // fails or an exception occurs. After a normal code, the native int replaces it.
            dateFormat = DateFormat.YYMMDD;
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                int iDateFormat = 0;
                int retCode = CMMISDK_API.CMMISDK_GetDateFormat(instrumentNumber.Value, ref iDateFormat);
                if (ErrorDefine.IsNormalCode(retCode))
                {
                    dateFormat = (DateFormat)iDateFormat;
                }
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage SetLanguage(Language language, int comPort = 0)
        {
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                int retCode = CMMISDK_API.CMMISDK_SetLanguage(instrumentNumber.Value, (int)language);
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage GetLanguage(out Language language, int comPort = 0)
        {
            // English is the fallback on any failure, and it is indistinguishable from a
            // successful read of English, so check the ReturnMessage before trusting language.
            language = Language.LANGUAGE_ENGLISH;
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                int iLanguage = 0;
                int retCode = CMMISDK_API.CMMISDK_GetLanguage(instrumentNumber.Value, ref iLanguage);
                if (ErrorDefine.IsNormalCode(retCode))
                {
                    // The cast does not check for a defined member. A code the instrument reports
                    // that Language does not name therefore arrives as an unnamed enum value, not
                    // as an error.
                    language = (Language)iLanguage;
                }
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        /// <summary>
        /// The public auto power off setting maps to the native power saving call. time is
        /// forwarded as is, with no unit conversion or range check here.
        /// </summary>
        public ReturnMessage SetAutoPowerOff(int time, int comPort = 0)
        {
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                int retCode = CMMISDK_API.CMMISDK_SetPowerSaving(instrumentNumber.Value, time);
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage GetAutoPowerOff(out int time, int comPort = 0)
        {
            time = 0;
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                // As in GetCalibrationInterval, time is the ref argument itself, so any value the
                // native call writes reaches the caller regardless of retCode.
                int retCode = CMMISDK_API.CMMISDK_GetPowerSaving(instrumentNumber.Value, ref time);
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage ClearJobInfo(int jobNum, int comPort = 0)
        {
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                // jobNum is not validated here. An out-of-range job number is reported only
                // through the native result code.
                int retCode = CMMISDK_API.CMMISDK_ClearJobInfo(instrumentNumber.Value, jobNum);
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage SetJobInfo(int jobNum, JobInfo info, int comPort = 0)
        {
            try
            {
                int retCode;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                // The name limit is checked before the native struct is built. A name longer than
                // 32 characters returns CMMISDK_PARAM with no native call, while exactly 32 passes
                // and goes to ByteArrayFromString with the same 32. A null info or null name
                // throws at this line and comes back through ReturnMessageFromException.
                if (info.name.Length > 32)
                {
                    return ReturnMessageFromErrorCode(ErrorDefine.CMMISDK_PARAM, instrumentNumber);
                }
                // step_loop is OnOff on the managed side and an int in the native struct.
                // GetJobInfo casts it back, so both directions must change together if either type
                // changes.
                var cmmisdkInfo = new CMMISDK_JobInfo()
                {
                    step_count = info.step_count,
                    step_loop = (int)info.step_loop,
                    name = ByteArrayFromString(info.name, 32)
                };
                retCode = CMMISDK_API.CMMISDK_SetJobInfo(instrumentNumber.Value, jobNum, ref cmmisdkInfo);
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage GetJobInfo(int jobNum, out JobInfo info, int comPort = 0)
        {
            info = null;
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                // A default struct is passed by ref for the native side to fill. Its name bytes
                // become a string through StringFromByteArray, the counterpart of the
                // ByteArrayFromString step in SetJobInfo.
                CMMISDK_JobInfo cmmisdkInfo = new CMMISDK_JobInfo();
                int retCode = CMMISDK_API.CMMISDK_GetJobInfo(instrumentNumber.Value, jobNum, ref cmmisdkInfo);
                if (ErrorDefine.IsNormalCode(retCode))
                {
                    info = new JobInfo()
                    {
                        step_count = cmmisdkInfo.step_count,
                        step_loop = (OnOff)cmmisdkInfo.step_loop,
                        name = StringFromByteArray(cmmisdkInfo.name)
                    };
                }
                // info is assigned only under a normal code, so a null info after this call always
                // comes with a message that is not a normal code.
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage GetJobStepType(int jobNum, int stepNum, out JobStepType stepType, int comPort = 0)
        {
            // JOB_STEPTYPE_OPERATION is the value left on failure, and it matches a real operation
            // step. The returned message, not stepType, tells whether the type was actually read.
            stepType = JobStepType.JOB_STEPTYPE_OPERATION;
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                int iStepType = 0;
                int retCode = CMMISDK_API.CMMISDK_GetJobStepType(instrumentNumber.Value, jobNum, stepNum, ref iStepType);
                if (ErrorDefine.IsNormalCode(retCode))
                {
                    stepType = (JobStepType)iStepType;
                }
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage SetJobStepForOperation(
            int jobNum, int stepNum, JobStepOperation jobStep, int comPort = 0)
        {
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                // Each enum field is cast to int and each count is copied as is. name and comment
                // go through ByteArrayFromString with limits of 64 and 128. Unlike SetJobInfo, the
                // only length handling for these strings in this method is the limit passed to
                // ByteArrayFromString.
                var cmmisdkJobStep = new CMMISDK_JobStepOperation()
                {
                    image_num = jobStep.image_num,
                    meas_type = (int)jobStep.meas_type,
                    meas_mode = (int)jobStep.meas_mode,
                    meas_area = (int)jobStep.meas_area,
                    meas_angle = (int)jobStep.meas_angle,
                    meas_ldirection = (int)jobStep.meas_ldirection,
                    meas_scie = (int)jobStep.meas_scie,
                    meas_uv = (int)jobStep.meas_uv,
                    auto_ave_times = jobStep.auto_ave_times,
                    manu_ave_times = jobStep.manu_ave_times,
                    relation_target = jobStep.relation_target,
                    enable_meas = (int)jobStep.enable_meas,
                    enable_prev = (int)jobStep.enable_prev,
                    enable_next = (int)jobStep.enable_next,
                    enable_end = (int)jobStep.enable_end,
                    name = ByteArrayFromString(jobStep.name, 64),
                    comment = ByteArrayFromString(jobStep.comment, 128)
                };
                // The filled struct goes by ref to the native setter. A null jobStep throws while
                // the struct is being built, before any native call, and is reported by the catch.
                int retCode = CMMISDK_API.CMMISDK_SetJobStepForOperation(
                    instrumentNumber.Value, jobNum, stepNum, ref cmmisdkJobStep);
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage GetJobStepForOperation(int jobNum, int stepNum, out JobStepOperation jobStep, int comPort = 0)
        {
            jobStep = null;
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                CMMISDK_JobStepOperation job = new CMMISDK_JobStepOperation();
                int retCode = CMMISDK_API.CMMISDK_GetJobStepForOperation(instrumentNumber.Value, jobNum, stepNum, ref job);
                if (ErrorDefine.IsNormalCode(retCode))
                {
                    // Field by field this mapping is the inverse of the one in
                    // SetJobStepForOperation. The two must stay in step, or a field set on one
                    // side comes back as its default on the other.
                    jobStep = new JobStepOperation()
                    {
                        image_num = job.image_num,
                        meas_type = (MeasType)job.meas_type,
                        meas_mode = (MeasCondMode)job.meas_mode,
                        meas_area = (MeasArea)job.meas_area,
                        meas_angle = (MeasAngle)job.meas_angle,
                        meas_ldirection = (LightDirection)job.meas_ldirection,
                        meas_scie = (MeasCondScie)job.meas_scie,
                        meas_uv = (MeasCondUv)job.meas_uv,
                        auto_ave_times = job.auto_ave_times,
                        manu_ave_times = job.manu_ave_times,
                        relation_target = job.relation_target,
                        enable_meas = (OnOff)job.enable_meas,
                        enable_prev = (OnOff)job.enable_prev,
                        enable_next = (OnOff)job.enable_next,
                        enable_end = (OnOff)job.enable_end,
                        name = StringFromByteArray(job.name),
                        comment = StringFromByteArray(job.comment)
                    };
                }
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage SetJobStepForResult(int jobNum, int stepNum, JobStepResult jobStep, int comPort = 0)
        {
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                var cmmisdkJobStep = new CMMISDK_JobStepResult()
                {
                    meas_scie = (int)jobStep.meas_scie,
                    obs1 = (int)jobStep.obs1,
                    obs2 = (int)jobStep.obs2,
                    ill1 = (int)jobStep.ill1,
                    ill2 = (int)jobStep.ill2,
                    index = ArrayFromList<int>(jobStep.custom_item.Cast<int>().ToList(),
                        7),
                    enable_meas = (int)jobStep.enable_meas,
                    enable_prev = (int)jobStep.enable_prev,
                    enable_next = (int)jobStep.enable_next,
                    enable_end = (int)jobStep.enable_end
                };
                int retCode = CMMISDK_API.CMMISDK_SetJobStepForResult(
                        instrumentNumber.Value, jobNum, stepNum, ref cmmisdkJobStep);
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage GetJobStepForResult(int jobNum, int stepNum, out JobStepResult jobStep, int comPort = 0)
        {
            jobStep = null;
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                CMMISDK_JobStepResult job = new CMMISDK_JobStepResult();
                int retCode = CMMISDK_API.CMMISDK_GetJobStepForResult(instrumentNumber.Value, jobNum, stepNum, ref job);
                if (ErrorDefine.IsNormalCode(retCode))
                {
                    jobStep = new JobStepResult()
                    {
                        meas_scie = (MeasCondScie)job.meas_scie,
                        obs1 = (Observer)job.obs1,
                        obs2 = (Observer)job.obs2,
                        ill1 = (Illuminant)job.ill1,
                        ill2 = (Illuminant)job.ill2,
                        custom_item = job.index.Select(e => (CustomItem)e).ToList(),
                        enable_meas = (OnOff)job.enable_meas,
                        enable_prev = (OnOff)job.enable_prev,
                        enable_next = (OnOff)job.enable_next,
                        enable_end = (OnOff)job.enable_end
                    };
                }
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage SetJobImage(int jobNum, int imageNum, JobImage jobImage, int comPort = 0)
        {
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                // data is passed to ArrayFromList with a size of 320 * 480 = 153600 elements, and
                // name to ByteArrayFromString with a limit of 32. width and height are copied
                // without being compared to the data length.
                var cmmisdkJobImage = new CMMISDK_JobImage()
                {
                    width = jobImage.width,
                    height = jobImage.height,
                    data = ArrayFromList(jobImage.data, 320 * 480),
                    name = ByteArrayFromString(jobImage.name, 32)
                };
                int retCode;
                // Unlike the smaller structs passed by ref, the image struct is copied by
                // SafeUnmanagedPtr.FromStructure and only its pointer is handed to the native
                // call. The using block disposes the wrapper once the call returns or throws.
                // retCode is declared outside the block so it is still available afterwards.
                using (SafeUnmanagedPtr pJobImage = SafeUnmanagedPtr.FromStructure(cmmisdkJobImage))
                {
                   retCode = CMMISDK_API.CMMISDK_SetJobImage(
                        instrumentNumber.Value, jobNum, imageNum,
                        pJobImage.Ptr);
                }
                // If FromStructure itself throws, no native call is made and the catch reports the
                // exception.
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage GetJobImage(int jobNum, int imageNum, out JobImage jobImage, int comPort = 0)
        {
            jobImage = null;
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                int retCode;
                // A SafeUnmanagedPtr is created for the CMMISDK_JobImage type and the native call
                // fills it through its pointer. ToStructure must copy it into a managed struct
                // inside this using block, before the wrapper is disposed at the closing brace.
                using (var pJobImage = new SafeUnmanagedPtr(typeof(CMMISDK_JobImage)))
                {
                    retCode = CMMISDK_API.CMMISDK_GetJobImage(
                        instrumentNumber.Value, jobNum, imageNum, pJobImage.Ptr);
                    if (ErrorDefine.IsNormalCode(retCode))
                    {
                        CMMISDK_JobImage api_jobimage = pJobImage.ToStructure<CMMISDK_JobImage>();
                        jobImage = new JobImage()
                        {
                            width = api_jobimage.width,
                            height = api_jobimage.height,
                            data = api_jobimage.data.ToList(),
                            name = StringFromByteArray(api_jobimage.name)
                        };
                    }
                }
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage ResetToFactorySetting(int comPort = 0)
        {
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber); 
                }
                // Beyond the port lookup, there are no argument checks or confirmation. The native
                // reset is issued as soon as an instrument number is found, and its result code is
                // the only feedback.
                int retCode = CMMISDK_API.CMMISDK_ResetSettingAndData(instrumentNumber.Value);
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage SetFinderEnable(OnOff enable,  int comPort = 0)
        {
            int retCode = 0;
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                // enable is sent as its int value. The method returns only the native result code
                // and reads nothing back.
                retCode = CMMISDK_API.CMMISDK_SetFinderEnable(instrumentNumber.Value, (int)enable);
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage GetFinderImage(ImageInfo image, int comPort = 0)
        {
            int retCode = 0;
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                // This fills a caller-supplied ImageInfo in place, not an out parameter, and only
                // on a normal code. On failure the object keeps whatever it held before. A null
                // image is not noticed until the first assignment after a successful read, and
                // that exception goes to the catch.
                using (var pFinderImage = new SafeUnmanagedPtr(typeof(CMMISDK_FinderImage)))
                {
                    retCode = CMMISDK_API.CMMISDK_GetFinderImage(instrumentNumber.Value, 
                        pFinderImage.Ptr);
                    if (ErrorDefine.IsNormalCode(retCode))
                    {
                        var apiImageInfo = pFinderImage.ToStructure<CMMISDK_FinderImage>();
                        image.width = apiImageInfo.width;
                        image.height = apiImageInfo.height;
                        // data becomes a new list holding every element of the native array,
                        // independent of the width and height just read.
                        image.data = apiImageInfo.data.ToList();
                    }
                }
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage GetMeasurementImage(ImageInfo image, int comPort = 0)
        {
            int retCode = 0;
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                // The measurement image reuses the finder image layout: both the buffer and the
                // ToStructure target are CMMISDK_FinderImage. Any change to that struct affects
                // both this method and GetFinderImage.
                using (var pFinderImage = new SafeUnmanagedPtr(typeof(CMMISDK_FinderImage)))
                {
                    retCode = CMMISDK_API.CMMISDK_GetMeasurementImage(instrumentNumber.Value, 
                        pFinderImage.Ptr);
                    if (ErrorDefine.IsNormalCode(retCode))
                    {
                        var apiImageInfo = pFinderImage.ToStructure<CMMISDK_FinderImage>();
                        image.width = apiImageInfo.width;
                        image.height = apiImageInfo.height;
                        image.data = apiImageInfo.data.ToList();
                    }
                }
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage GetDetectedMask(out MeasArea area, int comPort = 0)
        {
            // AREA_MAV is the value left whenever the read fails. As with the other enum getters,
            // only the ReturnMessage separates that from a detected AREA_MAV.
            area = MeasArea.AREA_MAV;
            int retCode = 0;
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                int iArea = 0;
                retCode = CMMISDK_API.CMMISDK_GetDetectedMask(instrumentNumber.Value, ref iArea);
                if (ErrorDefine.IsNormalCode(retCode))
                {
                    area = (MeasArea)iArea;
                }
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage SetSupportMemo(int num, SupportMemo memo, int comPort = 0)
        {
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                // The yyyyMMdd pattern gives four year digits, two month digits and two day
                // digits, eight characters that match the limit of 8 passed for the date field.
                // place gets a limit of 8 and memo a limit of 64. The memo, diagnosis and flash
                // count calls go through CMMISDK_JIG_API rather than CMMISDK_API.
                string dateString = memo.date.ToString("yyyyMMdd");
                var apiMemo = new CMMISDK_SupportMemo
                {
                    date = ByteArrayFromString(dateString, 8),
                    place = ByteArrayFromString(memo.place, 8),
                    memo = ByteArrayFromString(memo.memo, 64)
                };
                int retCode = CMMISDK_JIG_API.CMMISDK_SetSupportMemo(instrumentNumber.Value, num, 
                    ref apiMemo);
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage GetSupportMemo(int num, SupportMemo memo, int comPort = 0)
        {
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                CMMISDK_SupportMemo apiMemo = new CMMISDK_SupportMemo();
                int retCode = CMMISDK_JIG_API.CMMISDK_GetSupportMemo(
                        instrumentNumber.Value, num, ref apiMemo);
                if (ErrorDefine.IsNormalCode(retCode))
                {
                    // memo is a caller-supplied object filled in place, and only after a normal
                    // code. The eight-byte date field is turned into text and handed to
                    // ToDateTime. A null memo throws here, after the native read has already run.
                    memo.date = ToDateTime(StringFromByteArray(apiMemo.date));
                    memo.place = StringFromByteArray(apiMemo.place);
                    memo.memo = StringFromByteArray(apiMemo.memo);
                }
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage SetDiagnosisInfo(DiagnosisInfo info, int comPort = 0)
        {
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                var apiTime = ToApiDateTime(info.date, false);
                int retCode = CMMISDK_JIG_API.CMMISDK_SetDiagnosisDate(instrumentNumber.Value, ref apiTime);
                // The four native writes run as a chain, each only if the previous code was
                // normal. The first failure stops the rest.
                if (ErrorDefine.IsNormalCode(retCode))
                {
                    // Selectors 0, 1 and 2 carry repeatability, reproducibility and lightsource,
                    // in that order. GetDiagnosisInfo reads the same selectors, so the mapping
                    // must match on both sides.
                    retCode = CMMISDK_JIG_API.CMMISDK_SetDiagnosisInfo(
                        instrumentNumber.Value, 0, (int)info.repeatability);
                    if (ErrorDefine.IsNormalCode(retCode))
                    {
                        retCode = CMMISDK_JIG_API.CMMISDK_SetDiagnosisInfo(
                            instrumentNumber.Value, 1, (int)info.reproducibility);
                        if (ErrorDefine.IsNormalCode(retCode))
                        {
                            retCode = CMMISDK_JIG_API.CMMISDK_SetDiagnosisInfo(
                                instrumentNumber.Value, 2, (int)info.lightsource);
                        }
                    }
                }
                // retCode holds the code of the last call attempted. For example, if the date and
                // selector 0 succeed but selector 1 fails, repeatability is already stored,
                // lightsource is never sent, and the message reports selector 1's code. Nothing
                // here undoes the earlier writes.
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage GetDiagnosisInfo(DiagnosisInfo info, int comPort = 0)
        {
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                CMMISDK_DateTime apiTime = new CMMISDK_DateTime();
                int retCode = CMMISDK_JIG_API.CMMISDK_GetDiagnosisDate(instrumentNumber.Value, ref apiTime);
                if (ErrorDefine.IsNormalCode(retCode))
                {
                    // info is updated field by field as each read succeeds. If a later selector
                    // fails, info keeps the values already read plus whatever it held before for
                    // the remaining fields.
                    info.date = ToDateTime(apiTime, false);
                    int result = 0;
                    retCode = CMMISDK_JIG_API.CMMISDK_GetDiagnosisInfo(
                        instrumentNumber.Value, 0, ref result);
                    if (ErrorDefine.IsNormalCode(retCode))
                    {
                        info.repeatability = (DiagnosisResult)result;
                        // result is reset to 0 before each read, so a call that does not write it
                        // cannot pass the previous selector's value to the next field.
                        result = 0;
                        retCode = CMMISDK_JIG_API.CMMISDK_GetDiagnosisInfo(
                            instrumentNumber.Value, 1, ref result);
                        if (ErrorDefine.IsNormalCode(retCode))
                        {
                            info.reproducibility = (DiagnosisResult)result;
                            result = 0;
                            retCode = CMMISDK_JIG_API.CMMISDK_GetDiagnosisInfo(
                                instrumentNumber.Value, 2, ref result);
                            if (ErrorDefine.IsNormalCode(retCode))
                            {
                                info.lightsource = (DiagnosisResult)result;
                            }
                        }
                    }
                }
                return ReturnMessageFromErrorCode(retCode, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }

        public ReturnMessage GetFlashCount(
            out uint count1, out uint count2, out uint count3, int comPort = 0)
        {
            count1 = count2 = count3 = 0;
            try
            {
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if (!instrumentNumber.HasValue)
                {
                    return ReturnMessageFromErrorCode(ErrorCodeFromFomPort(comPort), instrumentNumber);
                }
                // The three counters are passed straight by ref with no success check, so any
                // values the native call writes reach the caller even with an error code. The
                // zeros set before the try are what the caller gets when the port does not resolve
                // or an exception occurs before the call.
                int ret = CMMISDK_JIG_API.CMMISDK_GetFlashCount(
                        instrumentNumber.Value, ref count1, ref count2, ref count3);
                return ReturnMessageFromErrorCode(ret, instrumentNumber);
            }
            catch (Exception e)
            {
                return ReturnMessageFromException(e);
            }
        }
    
    }
}
