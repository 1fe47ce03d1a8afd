using System.Collections.Generic;

namespace Dradevio
{
    /// <summary>
    /// Result of every wrapper call: the SDK's error code (0 = normal) and, for a normal result
    /// with warnings, the warning codes ("WR1" ...).
    /// </summary>
    public class ReturnMessage
    {
        public int errorCode;
        public List<string> errorMessage;
    }

    /// <summary>
    /// The SDK's return codes that the wrapper tests by name.
    /// </summary>
    public static class ErrorDefine
    {
        public const int CMMISDK_NORMAL = 0;
        public const int CMMISDK_PARAM = 25;
        public const int CMMISDK_NONSUPPORT_COMMAND = 30;
        public const int CMMISDK_NODATA = 45;

        /// <summary>0 is normal and 1 is normal with warnings.</summary>
        public static bool IsNormalCode(int code)
        {
            return code == CMMISDK_NORMAL || code == 1;
        }

        /// <summary>A normal code, or "no data" (45), which clearing an empty store gives.</summary>
        public static bool IsNormalOrNoDataCode(int code)
        {
            return IsNormalCode(code) || code == CMMISDK_NODATA;
        }
    }

    /// <summary>
    /// Thrown by the conversion helpers when a value does not fit the SDK's fixed-size fields;
    /// ReturnMessageFromException reports it as code 25.
    /// </summary>
    public class CMMISDKException : System.Exception
    {
        public ExceptionCode Code { get; private set; }

        public CMMISDKException()
        {
        }

        public CMMISDKException(ExceptionCode code) : base(code.ToString())
        {
            Code = code;
        }
    }

    /// <summary>
    /// The SDK's return-code names used where the wrapper builds a result itself.
    /// </summary>
    public static class CMMISDK_RETURNCODE
    {
        public const int CMMISDK_NORMAL = ErrorDefine.CMMISDK_NORMAL;
    }
}
