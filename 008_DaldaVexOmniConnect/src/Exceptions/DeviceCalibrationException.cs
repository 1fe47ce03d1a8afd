using System;

namespace DaldaVex.OmniConnect.Exceptions
{
    /// <summary>
    /// The device reported an error for a calibration step.
    /// </summary>
    public class DeviceCalibrationException : Exception
    {
    }
}
