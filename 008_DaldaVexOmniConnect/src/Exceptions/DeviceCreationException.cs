/*
 * Exception that records the path of the device whose creation failed, with constructors that
 * follow the usual message and inner-exception overloads.
 */
using System;

namespace DaldaVex.OmniConnect.Exceptions
{
    public class DeviceCreationException : Exception
    {
        /// <summary>
        /// Each constructor sets this from its path argument; it stays settable afterwards.
        /// </summary>
        public string DevicePath { get; set; }

        public DeviceCreationException(string devicePath)
        {
            DevicePath = devicePath;
        }

        public DeviceCreationException(string devicePath, string message) : base(message)
        {
            DevicePath = devicePath;
        }

        public DeviceCreationException(string devicePath, string message, Exception inner) : base(message, inner)
        {
            DevicePath = devicePath;
        }
    }
}
