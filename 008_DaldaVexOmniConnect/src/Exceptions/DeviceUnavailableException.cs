using System;

namespace DaldaVex.OmniConnect.Exceptions
{
    /// <summary>
    /// The device cannot be reached: closed, unplugged, or its connection failed.
    /// </summary>
    public class DeviceUnavailableException : Exception
    {
        public DeviceUnavailableException()
        {
        }

        public DeviceUnavailableException(string message) : base(message)
        {
        }

        public DeviceUnavailableException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
