/*
 * Builds simulated devices for the HTTP simulator. Each created OmniSim is subscribed to the
 * listener's MeasurementReceived, so HTTP measurements reach it. Connected always returns an empty
 * array, so simulated devices appear only after a /connect request raises DeviceAttached.
 */
namespace DaldaVex.OmniConnect.Devices;

using Exceptions;
using OmniConnect.ConnectionListeners;
using OmniConnect.Interfaces;
using System;

public class OmniSimFactory : IDeviceFactory
{
    public IConnectionListener ConnectionListener { get; }
    public event EventHandler<DeviceCreationException>? DeviceCreationError;

    public OmniSimFactory(string prefix = "http://localhost:8080/")
    {
        ConnectionListener = new OmniSimConnectionListener(prefix);
    }

    public bool IsSupported(string devicePath)
    {
        // Only the exact path "OmniSim", which the listener uses in its attach and remove events,
        // is accepted.
        return devicePath == "OmniSim";
    }

    public IDevice? Create(string devicePath)
    {
        try
        {
            // Every call makes a new instance whose subscription lasts as long as the listener, so
            // each instance created receives every later measurement.
            OmniSim omniSim = new();
           
            ((OmniSimConnectionListener)ConnectionListener).MeasurementReceived += (_, measurement) =>
            {
                omniSim.RaiseMeasurementReceived(measurement);
            };
            
            return omniSim;
        }
        catch (Exception e)
        {
            DeviceCreationError?.Invoke(devicePath,
                new DeviceCreationException(devicePath, e.Message, e));
            return null;
        }
    }

    public IDevice[] Connected()
    {
        return Array.Empty<IDevice>();
    }

    public void Dispose()
    {
        ConnectionListener.Dispose();
    }
}
