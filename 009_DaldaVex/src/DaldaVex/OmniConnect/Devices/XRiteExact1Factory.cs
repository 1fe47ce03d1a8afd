/*
 * Creates eXact device objects for its own USB interface GUID. Its listener, Create and Connected
 * work the same way as in the CI62S factory. Constructor failures become DeviceCreationError
 * events, and Connected returns only the devices that were created successfully.
 */
using System;
using System.Linq;
using DaldaVex.OmniConnect.ConnectionListeners;
using DaldaVex.OmniConnect.Exceptions;
using DaldaVex.OmniConnect.Interfaces;
using DaldaVex.OmniConnect.PartialDeviceFactories;

namespace DaldaVex.OmniConnect.Devices
{
    public class XRiteExact1Factory : UsbDeviceFactory, IDeviceFactory
    {
        /// <summary>
        /// The GUID and the second numeric identifier differ from the CI62S factory's; IsSupported
        /// in the base uses these values to filter device paths.
        /// </summary>
        public XRiteExact1Factory(IntPtr handle) : base("56C4FE9B-A1E3-72AA-61EE-ACF09C612748", 1893, 12352)
        {
            ConnectionListener = new UsbConnectionListener(handle, InterfaceGuid);
        }

        public IConnectionListener ConnectionListener { get; }

        public event EventHandler<DeviceCreationException> DeviceCreationError;

        /// <summary>
        /// Reports a failed construction with the device path as sender and returns null instead of
        /// throwing.
        /// </summary>
        public IDevice Create(string devicePath)
        {
            try
            {
                return new XRiteExact1(devicePath);
            }
            catch (Exception e)
            {
                DeviceCreationError?.Invoke(devicePath,
                    new DeviceCreationException(devicePath, e.Message, e));
                return null;
            }
        }

        /// <summary>
        /// OfType&lt;IDevice&gt; removes the null results of failed Create calls from the
        /// enumeration.
        /// </summary>
        public IDevice[] Connected()
        {
            return MadWizard.WinUSBNet.USBDevice.GetDevices(InterfaceGuid)
                .Where(d => IsSupported(d.DevicePath))
                .Select(d => Create(d.DevicePath))
                .OfType<IDevice>().ToArray();
        }

        public void Dispose()
        {
            ConnectionListener.Dispose();
        }
    }
}
