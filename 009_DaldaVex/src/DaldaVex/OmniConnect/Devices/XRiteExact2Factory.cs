/*
 * Creates the device objects for WinUSB devices that carry the interface GUID passed to the base.
 * Connected lists those present now, keeps the ones IsSupported accepts and builds each through
 * Create. Create reports a constructor failure through DeviceCreationError and returns null, and
 * Connected drops those nulls with OfType, so one faulty device does not stop enumeration. The
 * connection listener is bound to the given window handle and is the only thing Dispose releases.
 */
using System;
using MadWizard.WinUSBNet;
using System.Linq;
using DaldaVex.OmniConnect.ConnectionListeners;
using DaldaVex.OmniConnect.Exceptions;
using DaldaVex.OmniConnect.Interfaces;
using DaldaVex.OmniConnect.PartialDeviceFactories;

namespace DaldaVex.OmniConnect.Devices
{
    public class XRiteExact2Factory : UsbDeviceFactory, IDeviceFactory
    {
        public XRiteExact2Factory(IntPtr handle) : base("34C4C6B7-7ED8-6988-FE01-5F03106B869F", 1893, 12513)
        {
            ConnectionListener = new UsbConnectionListener(handle, InterfaceGuid);
        }

        public IConnectionListener ConnectionListener { get; }
        public event EventHandler<DeviceCreationException> DeviceCreationError;

        public IDevice Create(string devicePath)
        {
            try
            {
                return new XRiteExact2(devicePath);
            }
            catch (Exception e)
            {
                // The sender is the device path string, not the factory.
                DeviceCreationError?.Invoke(devicePath, new DeviceCreationException(devicePath, e.Message, e));
                return null;
            }
        }

        public IDevice[] Connected()
        {
            return USBDevice.GetDevices(InterfaceGuid)
                .Where(d => IsSupported(d.DevicePath))
                .Select(d => Create(d.DevicePath))
                .OfType<IDevice>()
                .ToArray();
        }

        public new void Dispose()
        {
            ConnectionListener.Dispose();
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the base class check.
        /// </summary>
        bool IDeviceFactory.IsSupported(string devicePath) => base.IsSupported(devicePath);
    }
}
