using System;

namespace DaldaVex.OmniConnect.Exceptions
{
    /// <summary>
    /// The requested measurement condition does not fit the device.
    /// </summary>
    public class InvalidMeasurementConditionException : Exception
    {
        public InvalidMeasurementConditionException(string message) : base(message)
        {
        }
    }
}
