/*
 * Creates P-series devices for USB paths that match the interface GUID and the two IDs passed to
 * the base factory. Connected lists the present devices through the WinUSB library, keeps those
 * IsSupported accepts, builds each one, and drops those whose creation failed.
 */
namespace DaldaVex.OmniConnect.Devices;

using Exceptions;
using OmniConnect.ConnectionListeners;
using OmniConnect.Exceptions;
using OmniConnect.Interfaces;
using OmniConnect.PartialDeviceFactories;
using System;
using System.Linq;

public class DatacolorPSeriesFactory : UsbDeviceFactory, IDeviceFactory
{
    public IConnectionListener ConnectionListener { get; }

    public event EventHandler<DeviceCreationException>? DeviceCreationError;

    /// <summary>
    /// The listener reports attach and remove events for the same interface GUID used to list
    /// devices.
    /// </summary>
    public DatacolorPSeriesFactory(IntPtr handle) : base("83968224-FF2F-C284-96A5-45B07F11C908", 0x085C, 0x0020)
    {
        ConnectionListener = new UsbConnectionListener(handle, InterfaceGuid);
    }

    public IDevice? Create(string devicePath)
    {
        try
        {
            return new DatacolorPSeries(devicePath);
        }
        catch (Exception e)
        {
            // A failure is reported with the device path string as the sender, and null is
            // returned so Connected can filter it out.
            DeviceCreationError?.Invoke(devicePath,
                new DeviceCreationException(devicePath, e.Message, e));
            return null;
        }
    }

    public IDevice[] Connected()
    {
        return MadWizard.WinUSBNet.USBDevice.GetDevices(InterfaceGuid)
            .Where(d => IsSupported(d.DevicePath))
            .Select(d => Create(d.DevicePath))
            .OfType<IDevice>()
            .ToArray();
    }

    public void Dispose()
    {
        ConnectionListener.Dispose();
    }
}
