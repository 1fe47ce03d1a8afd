/*
 * Contract for a factory that lists the devices already connected, decides from a path whether it
 * handles a device, creates devices, and exposes the listener reporting attaches and removals.
 */
using System;
using DaldaVex.OmniConnect.ConnectionListeners;
using DaldaVex.OmniConnect.Exceptions;

namespace DaldaVex.OmniConnect.Interfaces
{
    public interface IDeviceFactory : IDisposable
    {
        IConnectionListener ConnectionListener { get; }

        event EventHandler<DeviceCreationException> DeviceCreationError;

        bool IsSupported(string devicePath);

        IDevice Create(string devicePath);

        IDevice[] Connected();
    }
}
