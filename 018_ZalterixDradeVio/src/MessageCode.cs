/*
 * Lists the raw SDK error codes this code recognizes, using the values that arrive in
 * ReturnMessage.errorCode. MessageUtilities casts raw codes to this enum and turns undefined
 * values into KmEr, so every member needs a text entry there.
 */
namespace Zalterix.DradeVio
{
    public enum MessageCode : int
    {
        KmSuccess = 0,
        KmErNoConnect = 10,
        KmErInvalidParameter = 25,
        KmErCannotCommand = 30,
        KmErNoData = 45,
        KmErDataProtected = 46,
        KmErOutOfRangeValue = 50,
        KmErConnectFailed = 100,
        KmErDevice = 110,
        KmErAd = 111,
        KmErCharge = 112,
        KmErFlash = 113,
        KmErFinder = 114,
        KmErCalculation = 115,
        KmErCalibration = 120,
        KmErCalibrationRequired = 130,
        KmErNoCalibrationData = 131,
        KmErNotUse = 170,
        KmErDisagreeCond = 171,
        KmErUvAdjust = 172,
        KmErBattery = 180,
        KmErMemory = 181,
        KmErMotor = 182,
        KmErNotSupported = 190,
        KmErCalculateColor = 195,
        KmErCalculateCoef = 196,
        KmEr = 200,
    }
}
