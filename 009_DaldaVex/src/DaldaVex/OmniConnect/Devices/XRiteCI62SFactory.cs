/*
 * Creates CI62S device objects for a fixed USB interface class. The connection listener watches
 * that interface through the given window handle. Create and Connected turn constructor failures
 * into DeviceCreationError events instead of exceptions.
 */
using System;
using System.Linq;
using DaldaVex.OmniConnect.ConnectionListeners;
using DaldaVex.OmniConnect.Exceptions;
using DaldaVex.OmniConnect.Interfaces;
using DaldaVex.OmniConnect.PartialDeviceFactories;

namespace DaldaVex.OmniConnect.Devices
{
    public class XRiteCI62SFactory : UsbDeviceFactory, IDeviceFactory
    {
        /// <summary>
        /// The base receives the interface GUID plus two numeric identifiers that its IsSupported
        /// check uses; the listener is bound to the same GUID.
        /// </summary>
        public XRiteCI62SFactory(IntPtr handle) : base("A5DCBF10-6530-11D2-901F-00C04FB951ED", 1893, 12320)
        {
            ConnectionListener = new UsbConnectionListener(handle, InterfaceGuid);
        }

        public IConnectionListener ConnectionListener { get; }

        public event EventHandler<DeviceCreationException> DeviceCreationError;

        /// <summary>
        /// Any constructor exception is reported with the device path as sender, and null is
        /// returned.
        /// </summary>
        public IDevice Create(string devicePath)
        {
            try
            {
                return new XRiteCI62S(devicePath);
            }
            catch (Exception e)
            {
                DeviceCreationError?.Invoke(devicePath,
                    new DeviceCreationException(devicePath, e.Message, e));
                return null;
            }
        }

        /// <summary>
        /// Enumerates WinUSB devices with this interface GUID and keeps those IsSupported accepts.
        /// OfType&lt;IDevice&gt; drops the nulls from failed Create calls, so the array holds only
        /// working devices.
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
