// Stand-in for the measuring-instrument SDK (CMMISDK): the entry points that 002_Dradevio calls.
// No instrument is ever connected: connecting fails with 100 ("failed to connect") and every call
// on an instrument number answers 10 ("no instrument connected"), the codes the wrapper maps.
using System;

namespace Dradevio.CMMISDK.API
{
    /// <summary>Entry points of the SDK.</summary>
    public static partial class CMMISDK_API
    {
        public static int CMMISDK_CancelMeasurement(int instrumentNumber)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_ClearCoefForUvAdjust(int instrumentNumber)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_ClearJobInfo(int instrumentNumber, int jobNum)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_ClearTargetInfo(int instrumentNumber)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_ClearTriggerData(int instrumentNumber)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_ClearUvAdjustInfo(int instrumentNumber)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_Connect(ref CMMISDK_Port port, ref int instrumentNumber)
        {
            return StandIn.ConnectFailed;
        }

        public static int CMMISDK_DeleteAllSampleData(int instrumentNumber)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_DeleteAllTargetData(int instrumentNumber)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_DeleteSampleData(int instrumentNumber, int num)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_DeleteTargetData(int instrumentNumber, int num)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_Disconnect(int instrumentNumber)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetActiveGroup(int instrumentNumber, ref CMMISDK_GroupList cMMISDK_GroupList)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetActiveTarget(int instrumentNumber, ref int num)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetAdminPassword(int instrumentNumber, ref CMMISDK_AdminPass apiData)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetAnnualCalibration(int instrumentNumber, ref int iOnOff)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetAutoAverageTimes(int instrumentNumber, ref int times)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetAutoPrint(int instrumentNumber, ref int autoPrintIn)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetAutoTarget(int instrumentNumber, ref int enableAsInt, ref float threshold)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetBrightness(int instrumentNumber, ref int brightness)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCalibrationInterval(int instrumentNumber, ref int calInterval)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCalibrationStatus(int instrumentNumber, ref int calStatusRes)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCoefForUvAdjust(int instrumentNumber, int area, int uvtype, ref int o, ref CMMISDK_UvAdjustCoef a)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetColorSpace(int instrumentNumber, ref int colorSpaceValue)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCondSMC(int instrumentNumber, ref CMMISDK_CondSMC a)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCustomIndex(int instrumentNumber, int customNum, ref int customValue)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetDataForUvAdjust(int instrumentNumber, int datatype, int num, ref CMMISDK_Data a, ref CMMISDK_Data b)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetDateFormat(int instrumentNumber, ref int iDateFormat)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetDetectedMask(int instrumentNumber, ref int iArea)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetDirection(int instrumentNumber, ref int directionValue)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetDisplayType(int instrumentNumber, ref int temp)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetEachGanzForUvAdjust(int instrumentNumber, int uvtype, ref CMMISDK_UvAdjustGG a)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetEachIsoBrightnessForUvAdjust(int instrumentNumber, int uvtype, ref CMMISDK_UvAdjustIndex a)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetEachProfileForUvAdjust(int instrumentNumber, int uvtype, ref CMMISDK_Data data2)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetEachTintForUvAdjust(int instrumentNumber, int uvtype, ref CMMISDK_UvAdjustIndex data2)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetEachWiForUvAdjust(int instrumentNumber, int uvtype, ref CMMISDK_UvAdjustIndex data2)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetEquation(int instrumentNumber, ref int formulaValue)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetFinderImage(int instrumentNumber, IntPtr pFinderImage)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetGanzForUvAdjust(int instrumentNumber, ref CMMISDK_UvAdjustGG a)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetGlossCalibrationData(int instrumentNumber, int area, ref int plateId, ref double data)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetGlossCalibrationDate(int instrumentNumber, ref CMMISDK_DateTime dateTime)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetGroupName(int instrumentNumber, int numGroup, ref CMMISDK_Group cMMISDK_Group)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetInstrumentInfo(int instrumentNumber, ref CMMISDK_InstrumentInfo info)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetInstrumentMode(int instrumentNumber, ref int modeIn)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetIsoBrightnessForUvAdjust(int instrumentNumber, ref CMMISDK_UvAdjustIndex a)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetJobImage(int instrumentNumber, int jobNum, int imageNum, IntPtr pJobImage)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetJobInfo(int instrumentNumber, int jobNum, ref CMMISDK_JobInfo cmmisdkInfo)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetJobStepForOperation(int instrumentNumber, int jobNum, int stepNum, ref CMMISDK_JobStepOperation job)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetJobStepForResult(int instrumentNumber, int jobNum, int stepNum, ref CMMISDK_JobStepResult job)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetJobStepType(int instrumentNumber, int jobNum, int stepNum, ref int iStepType)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetLanguage(int instrumentNumber, ref int iLanguage)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetLatestDataColor(int instrumentNumber, int item, ref CMMISDK_ColorCond colorCond, ref CMMISDK_Data measValue)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetLatestDataSpec(int instrumentNumber, int item, ref CMMISDK_Data measValue)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetManualAverageSaveMode(int instrumentNumber, ref int temp)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetManualAverageTimes(int instrumentNumber, ref int times)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetMeasurementAngle(int instrumentNumber, ref int temp)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetMeasurementArea(int instrumentNumber, ref int temp)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetMeasurementImage(int instrumentNumber, IntPtr pFinderImage)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetMeasurementMode(int instrumentNumber, ref int temp)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetMeasurementType(int instrumentNumber, ref int temp)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetMultipleGroupName(int instrumentNumber, ref CMMISDK_GroupAll apiData)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetObserverAndIlluminant(int instrumentNumber, int num, ref int tempInt1, ref int tempInt2)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetOutputMinus(int instrumentNumber, ref int temp)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetParametric(int instrumentNumber, int toleranceType, int arg3, ref CMMISDK_ParametricCoef apiData)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetParametricForTarget(int instrumentNumber, int type, int arg3, ref CMMISDK_ParametricCoef cMMISDK_ParametricCoef)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetPowerSaving(int instrumentNumber, ref int time)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetProfileForUvAdjust(int instrumentNumber, ref CMMISDK_Data data2)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetSampleData(int instrumentNumber, int type, ref CMMISDK_Data cmmisdkData)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetSampleProperty(int instrumentNumber, ref CMMISDK_SampleProperty sampleProperty)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetSavedSampleCount(int instrumentNumber, ref int count)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetSavedTargetList(int instrumentNumber, ref CMMISDK_SavedTargetList list)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetScreenDirection(int instrumentNumber, ref int directionIn)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetSelectedTolerance(int instrumentNumber, ref CMMISDK_ToleranceList apiData)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetSelectedToleranceForTarget(int instrumentNumber, ref CMMISDK_ToleranceList cmmsToleranceList)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetSound(int instrumentNumber, ref int iSoundOnOff)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetSpecularComponent(int instrumentNumber, ref int temp)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetTargetData(int instrumentNumber, int _DataType, ref CMMISDK_Data data)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetTargetDataColor(int instrumentNumber, int _DataType, int colorNum, ref CMMISDK_ColorCond cond, ref CMMISDK_Data data)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetTargetFilter(int instrumentNumber, ref int inIndex, ref CMMISDK_GroupList cMMISDK_GroupList)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetTargetListInFilter(int instrumentNumber, ref CMMISDK_SavedTargetList list)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetTargetProperty(int instrumentNumber, ref CMMISDK_TargetProperty apiTarget)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetTargetProtect(int instrumentNumber, ref int inProtect)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetTiltDetection(int instrumentNumber, ref int temp)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetTintForUvAdjust(int instrumentNumber, ref CMMISDK_UvAdjustIndex data2)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetTolerance(int instrumentNumber, int toleranceType, int numObsIll, int key, ref CMMISDK_ToleranceData apiData)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetToleranceForTarget(int instrumentNumber, int toleType, int numObsIll, int iTolerance, ref CMMISDK_ToleranceData cmmToleData)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetTriggerMode(int instrumentNumber, ref int temp)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetUserCalibrationData(int instrumentNumber, int dataForm, ref CMMISDK_UserCalId id, ref CMMISDK_Data data)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetUserCalibrationDate(int instrumentNumber, ref CMMISDK_DateTime dateTime)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetUserCalibrationEnable(int instrumentNumber, ref int userCalEnable)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetUserEquation(int instrumentNumber, int num, ref CMMISDK_UserEquation equation)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetUserIlluminant(int instrumentNumber, ref CMMISDK_UserIlluminant illuminant)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetUserType(int instrumentNumber, ref int userTypeIn)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetUv(int instrumentNumber, ref int temp)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetWarning(int instrumentNumber, ref int warning)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetWarningLevel(int instrumentNumber, ref int level)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetWhiteCalibrationData(int instrumentNumber, int dataForm, ref int plateId, ref CMMISDK_Data data)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetWhiteCalibrationDate(int instrumentNumber, ref CMMISDK_DateTime dateTime)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetWiForUvAdjust(int instrumentNumber, ref CMMISDK_UvAdjustIndex data2)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetZeroCalibrationDate(int instrumentNumber, int dateType, ref CMMISDK_DateTime dateTime)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetZeroCalibrationSkip(int instrumentNumber, ref int iOnOff)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_IsTriggerData(int instrumentNumber, ref int temp)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_LoadDefaultInfo(int instrumentNumber)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_LoadLatestData(int instrumentNumber)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_LoadSampleInfo(int instrumentNumber, int num)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_LoadTargetInfo(int instrumentNumber, int num)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_PerformGlossCalibration(int instrumentNumber)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_PerformMeasurement(int instrumentNumber)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_PerformUserCalibration(int instrumentNumber)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_PerformUvAdjust(int instrumentNumber, int cond)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_PerformUvAdjustUsingData(int instrumentNumber, int cond)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_PerformWhiteCalibration(int instrumentNumber)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_PerformZeroCalibration(int instrumentNumber)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_PollingMeasurement(int instrumentNumber, ref int measStatusRes)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_ReadLatestDataColor(int instrumentNumber, int dataType, ref CMMISDK_ColorCond colorCond, ref CMMISDK_Data measValue)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_ReadLatestDataSpec(int instrumentNumber, int dataType, ref CMMISDK_Data measValue)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_ResetSettingAndData(int instrumentNumber)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SaveDefaultInfo(int instrumentNumber)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SaveTargetInfo(int instrumentNumber, int num)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetActiveGroup(int instrumentNumber, ref CMMISDK_GroupList cMMISDK_GroupList)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetActiveTarget(int instrumentNumber, int num)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetAdminPassword(int instrumentNumber, ref CMMISDK_AdminPass apiData)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetAnnualCalibration(int instrumentNumber, int annualCal)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetAutoAverageTimes(int instrumentNumber, int times)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetAutoPrint(int instrumentNumber, int autoPrint)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetAutoTarget(int instrumentNumber, int enable, float threshold)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetBrightness(int instrumentNumber, int brightness)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetCalibrationInterval(int instrumentNumber, int calInterval)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetCoefForUvAdjust(int instrumentNumber, int area, int uvtype, int cond, ref CMMISDK_UvAdjustCoef a)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetColorSpace(int instrumentNumber, int colorSpace)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetCondSMC(int instrumentNumber, ref CMMISDK_CondSMC a)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetCustomIndex(int instrumentNumber, int customNum, int customItem)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetDataForUvAdjust(int instrumentNumber, int datatype, int num, ref CMMISDK_Data a, ref CMMISDK_Data b)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetDateFormat(int instrumentNumber, int dateFormat)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetDateTime(int instrumentNumber, ref CMMISDK_DateTime apiDateTime)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetDirection(int instrumentNumber, int data)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetDisplayType(int instrumentNumber, int displayType)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetEachGanzForUvAdjust(int instrumentNumber, int uvtype, ref CMMISDK_UvAdjustGG a)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetEachIsoBrightnessForUvAdjust(int instrumentNumber, int uvtype, ref CMMISDK_UvAdjustIndex data2)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetEachProfileForUvAdjust(int instrumentNumber, int uvtype, ref CMMISDK_Data data2)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetEachTintForUvAdjust(int instrumentNumber, int uvtype, ref CMMISDK_UvAdjustIndex data2)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetEachWiForUvAdjust(int instrumentNumber, int uvtype, ref CMMISDK_UvAdjustIndex data2)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetEquation(int instrumentNumber, int equation)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetFinderEnable(int instrumentNumber, int enable)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetGanzForUvAdjust(int instrumentNumber, ref CMMISDK_UvAdjustGG a)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetGlossCalibrationData(int instrumentNumber, int area, int plateId, double data)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetGroupName(int instrumentNumber, int numGroup, ref CMMISDK_Group cMMISDK_Group)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetInstrumentMode(int instrumentNumber, int mode)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetIsoBrightnessForUvAdjust(int instrumentNumber, ref CMMISDK_UvAdjustIndex data2)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetJobImage(int instrumentNumber, int jobNum, int imageNum, IntPtr pJobImage)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetJobInfo(int instrumentNumber, int jobNum, ref CMMISDK_JobInfo cmmisdkInfo)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetJobStepForOperation(int instrumentNumber, int jobNum, int stepNum, ref CMMISDK_JobStepOperation cmmisdkJobStep)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetJobStepForResult(int instrumentNumber, int jobNum, int stepNum, ref CMMISDK_JobStepResult cmmisdkJobStep)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetLanguage(int instrumentNumber, int language)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetManualAverageSaveMode(int instrumentNumber, int mode)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetManualAverageTimes(int instrumentNumber, int times)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetMeasurementAngle(int instrumentNumber, int angle)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetMeasurementArea(int instrumentNumber, int area)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetMeasurementMode(int instrumentNumber, int mode)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetMeasurementType(int instrumentNumber, int type)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetMultipleGroupName(int instrumentNumber, ref CMMISDK_GroupAll apiData)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetObserverAndIlluminant(int instrumentNumber, int num, int obs, int ill)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetOutputMinus(int instrumentNumber, int enable)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetParametric(int instrumentNumber, int toleranceType, int arg3, ref CMMISDK_ParametricCoef _apiData)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetParametricForTarget(int instrumentNumber, int toleType, int pARAM_TYPE_CLCH, ref CMMISDK_ParametricCoef cmmsParametric_L_c_h)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetPowerSaving(int instrumentNumber, int time)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetProfileForUvAdjust(int instrumentNumber, ref CMMISDK_Data data2)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetScreenDirection(int instrumentNumber, int direction)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetSelectedTolerance(int instrumentNumber, ref CMMISDK_ToleranceList apiData)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetSelectedToleranceForTarget(int instrumentNumber, ref CMMISDK_ToleranceList cmmsToleranceList)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetSound(int instrumentNumber, int sound)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetSpecularComponent(int instrumentNumber, int scie)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetTargetData(int instrumentNumber, int dATAID_SPEC, ref CMMISDK_Data specData)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetTargetDataColor(int instrumentNumber, int key, int colorNum, ref CMMISDK_ColorCond apiColorCond, ref CMMISDK_Data apiData)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetTargetFilter(int instrumentNumber, int index, ref CMMISDK_GroupList cMMISDK_GroupList)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetTargetProperty(int instrumentNumber, ref CMMISDK_TargetProperty targetProperty)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetTargetProtect(int instrumentNumber, int protect)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetTiltDetection(int instrumentNumber, int tilt)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetTintForUvAdjust(int instrumentNumber, ref CMMISDK_UvAdjustIndex data2)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetTolerance(int instrumentNumber, int toleranceType, int numObsIll, int key, ref CMMISDK_ToleranceData _tolerance)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetToleranceForTarget(int instrumentNumber, int toleType, int numObsIll, int key, ref CMMISDK_ToleranceData tolerance_data)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetTriggerMode(int instrumentNumber, int triggerMode)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetUserCalibrationData(int instrumentNumber, int dataForm, ref CMMISDK_UserCalId id, ref CMMISDK_Data data)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetUserCalibrationEnable(int instrumentNumber, int userCalEnable)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetUserEquation(int instrumentNumber, int num, ref CMMISDK_UserEquation equation)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetUserIlluminant(int instrumentNumber, ref CMMISDK_UserIlluminant illuminant)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetUserType(int instrumentNumber, int userType)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetUv(int instrumentNumber, int uv)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetWarningLevel(int instrumentNumber, int level)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetWhiteCalibrationData(int instrumentNumber, int type, int plateId, ref CMMISDK_Data apiData)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetWiForUvAdjust(int instrumentNumber, ref CMMISDK_UvAdjustIndex data2)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetZeroCalibrationSkip(int instrumentNumber, int skip)
        {
            return StandIn.NotConnected;
        }
    }
}
