// Stand-in for the WinUSBNet library's USBDevice: no WinUSB device is present on this machine, so
// GetDevices lists none and opening a device fails with USBException.
using System;

namespace MadWizard.WinUSBNet
{
    public class USBDevice : IDisposable
    {
        /// <summary>
        /// Lists the devices that expose the given interface GUID (with or without braces): none here.
        /// </summary>
        public static USBDeviceInfo[] GetDevices(string guidString)
        {
            new Guid(guidString);
            return new USBDeviceInfo[0];
        }

        public USBDevice(USBDeviceInfo deviceInfo)
        {
            throw new USBException("No WinUSB device is present" +
                                   (deviceInfo == null ? "" : ": " + deviceInfo.DevicePath));
        }

        public USBInterface[] Interfaces { get; } = new USBInterface[0];

        public void Dispose()
        {
        }
    }

    public class USBDeviceInfo
    {
        public string DevicePath { get; }

        public USBDeviceInfo(string devicePath)
        {
            DevicePath = devicePath;
        }
    }

    public class USBInterface
    {
        public USBPipe[] Pipes { get; } = new USBPipe[0];
    }

    public class USBPipe
    {
        public bool IsIn { get; }

        public bool IsOut { get; }

        public bool IsBulk { get; }

        public void Write(byte[] buffer)
        {
            throw new USBException("No WinUSB device is present");
        }

        public int Read(byte[] buffer)
        {
            throw new USBException("No WinUSB device is present");
        }
    }

    public class USBException : Exception
    {
        public USBException(string message) : base(message)
        {
        }
    }
}
