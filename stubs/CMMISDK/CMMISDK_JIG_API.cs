// Stand-in for the measuring-instrument SDK (CMMISDK): the entry points that 002_Dradevio calls.
// No instrument is ever connected: connecting fails with 100 ("failed to connect") and every call
// on an instrument number answers 10 ("no instrument connected"), the codes the wrapper maps.
using System;

namespace Dradevio.CMMISDK.API
{
    /// <summary>Maintenance (jig) entry points of the SDK.</summary>
    public static partial class CMMISDK_JIG_API
    {
        public static int CMMISDK_CheckLampIntensity(int instrumentNumber, ref int ratio1, ref int ratio2, ref int ratio3)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetAnnualCalibrationDate(int instrumentNumber, ref CMMISDK_DateTime value)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetAnnualCalibrationInterval(int instrumentNumber, ref int interval)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfAnnualCalibration(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfAutoAverageTimes(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfAutoPrint(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfAutoTarget(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfAutoTargetThreshold(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfBrightness(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfCalibrationInterval(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfColorSpace(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfCustomIndex(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfDateFormat(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfDirection(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfDisplayType(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfEquation(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfFunction(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfIlluminant(int instrumentNumber, int num, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfInstrumentMode(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfLanguage(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfManuAverageSaveMode(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfManuAverageTimes(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfMeasAngle(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfMeasArea(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfMeasMode(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfMeasType(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfObserver(int instrumentNumber, int num, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfPowerSaving(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfSample(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfScreenDirection(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfSmcEnable(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfSmcThreshold(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfSmcTimes(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfSound(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfSpecularComponent(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfTarget(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfTargetFilter(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfTargetProtect(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfTiltDetection(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfToleranceItem(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfUserCalibration(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfUserType(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfUv(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfUvAdjustCond(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfWarningLevel(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetCapabilityOfZeroCalibrationSkip(int instrumentNumber, ref CMMISDK_Capability capability)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetDiagnosisDate(int instrumentNumber, ref CMMISDK_DateTime apiTime)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetDiagnosisInfo(int instrumentNumber, int item, ref int result)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetFlashCount(int instrumentNumber, ref uint count1, ref uint count2, ref uint count3)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetFunctionEnable(int instrumentNumber, int functionId, ref int enable)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetInstrumentInfoEx(int instrumentNumber, ref CMMISDK_InstrumentInfoEx targetInfo)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetMetrics(int instrumentNumber, int metricsId, ref uint value)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetScreenImage(int instrumentNumber, IntPtr imageStruct)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetSupportMemo(int instrumentNumber, int num, ref CMMISDK_SupportMemo apiMemo)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_GetWavelengthCorrection(int instrumentNumber, ref int value)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_LoadTargetData(int instrumentNumber, int num)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_PressKey(int instrumentNumber, int key_info)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetAnnualCalibrationDate(int instrumentNumber, ref CMMISDK_DateTime value)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetAnnualCalibrationInterval(int instrumentNumber, int interval)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetDiagnosisDate(int instrumentNumber, ref CMMISDK_DateTime apiTime)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetDiagnosisInfo(int instrumentNumber, int item, int result)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetFunctionEnable(int instrumentNumber, int functionId, int enable)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetMetrics(int instrumentNumber, int metricsId, uint value)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetOfflineMode(int instrumentNumber, int offline)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetOperationMode(int instrumentNumber, int mode)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetSupportMemo(int instrumentNumber, int num, ref CMMISDK_SupportMemo apiMemo)
        {
            return StandIn.NotConnected;
        }

        public static int CMMISDK_SetWavelengthCorrection(int instrumentNumber, int enable)
        {
            return StandIn.NotConnected;
        }
    }
}
