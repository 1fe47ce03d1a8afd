/*
 * Contract for a disposable source that reports a device path string each time a device is
 * attached or removed.
 */
using System;

namespace DaldaVex.OmniConnect.ConnectionListeners
{
    public interface IConnectionListener : IDisposable
    {
        event EventHandler<string> DeviceAttached;
        event EventHandler<string> DeviceRemoved;
    }
}
