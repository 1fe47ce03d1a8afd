/*
 * Keeps a path-keyed set of live devices fed by any number of device factories, and republishes
 * their events to a single set of subscribers. When a factory is added, its already connected
 * devices are registered at once. From then on, its connection listener drives additions and
 * removals: an attach asks a factory that supports the path to create a device, and a removal
 * disposes the device stored under that path. Measurement and internal-error events from tracked
 * devices, and creation errors from factories, are forwarded with the original sender. Dispose
 * unhooks the tracked devices, then drains and disposes the factories.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DaldaVex.OmniConnect.Exceptions;
using DaldaVex.OmniConnect.Interfaces;

namespace DaldaVex.OmniConnect
{
    public class DeviceRegistry : IDisposable
    {
        private readonly ConcurrentBag<IDeviceFactory> _deviceFactories =
            new ConcurrentBag<IDeviceFactory>();

        /// <summary>
        /// Paths are compared ignoring case, so two paths that differ only in letter case refer to
        /// one entry.
        /// </summary>
        private readonly ConcurrentDictionary<string, IDevice> _devices =
            new ConcurrentDictionary<string, IDevice>(StringComparer.InvariantCultureIgnoreCase);

        public IEnumerable<IDevice> Devices => _devices.Values;

        public event EventHandler<ReadOnlyDictionary<MeasurementType, double[]>> MeasurementReceived;

        public event EventHandler<IDevice> DeviceAdded;

        public event EventHandler<IDevice> DeviceRemoved;

        public event EventHandler<Exception> DeviceInternalError;

        public event EventHandler<DeviceCreationException> DeviceCreationError;

        public void AddDeviceFactory(IDeviceFactory deviceFactory)
        {
            // The listener is hooked before the factory enters the bag, and attach matching only
            // searches the bag, so the factory can match attaches only once it has been added at
            // the end of this method.
            deviceFactory.ConnectionListener.DeviceAttached += ConnectionListenerOnDeviceAttached;
            deviceFactory.ConnectionListener.DeviceRemoved += ConnectionListenerOnDeviceRemoved;
            deviceFactory.DeviceCreationError += DeviceFactoryOnDeviceCreationError;

            foreach (var iDevice in deviceFactory.Connected())
            {
                _devices.TryAdd(iDevice.Path, iDevice);
                DeviceAdded?.Invoke(this, iDevice);
                iDevice.MeasurementReceived += DeviceOnMeasurementReceived;
                iDevice.InternalError += DeviceOnDeviceInternalError;
            }

            _deviceFactories.Add(deviceFactory);
        }

        private void DeviceFactoryOnDeviceCreationError(object sender, DeviceCreationException e)
        {
            DeviceCreationError?.Invoke(sender, e);
        }

        public void AddDeviceFactories(params IDeviceFactory[] deviceFactories)
        {
            foreach (var deviceFactory in deviceFactories)
            {
                AddDeviceFactory(deviceFactory);
            }
        }

        private void ConnectionListenerOnDeviceAttached(object sender, string devicePath)
        {
            // ConcurrentBag has no defined order, so when several factories support the same path,
            // which one is chosen is not fixed.
            var iDeviceFactory = _deviceFactories.FirstOrDefault(df => df.IsSupported(devicePath));
            if (iDeviceFactory == null)
            {
                return;
            }

            var newDevice = iDeviceFactory.Create(devicePath);
            // A null result from Create drops the attach silently; any failure report comes
            // through the factory's DeviceCreationError.
            if (newDevice == null)
            {
                return;
            }

            // TryAdd fails when the path is already registered, in any letter case; the new
            // duplicate instance is then disposed and the existing one stays.
            if (_devices.TryAdd(devicePath, newDevice))
            {
                DeviceAdded?.Invoke(this, newDevice);
                newDevice.MeasurementReceived += DeviceOnMeasurementReceived;
                newDevice.InternalError += DeviceOnDeviceInternalError;
            }
            else
            {
                newDevice.Dispose();
            }
        }

        private void ConnectionListenerOnDeviceRemoved(object sender, string devicePath)
        {
            // Paths that are not registered are ignored. For a known path, the device's events are
            // unhooked first, then DeviceRemoved is raised while the device is still undisposed,
            // and only then is it disposed.
            if (_devices.TryRemove(devicePath, out var device))
            {
                device.MeasurementReceived -= DeviceOnMeasurementReceived;
                device.InternalError -= DeviceOnDeviceInternalError;
                DeviceRemoved?.Invoke(this, device);
                device.Dispose();
            }
        }

        private void DeviceOnMeasurementReceived(object sender, ReadOnlyDictionary<MeasurementType, double[]> measurement)
        {
            // The sender stays the originating device, so subscribers can tell which device
            // produced the reading.
            MeasurementReceived?.Invoke(sender, measurement);
        }

        private void DeviceOnDeviceInternalError(object sender, Exception exception)
        {
            DeviceInternalError?.Invoke(sender, exception);
        }

        public void Dispose()
        {
            foreach (var iDevice in _devices.Values)
            {
                iDevice.MeasurementReceived -= DeviceOnMeasurementReceived;
                iDevice.InternalError -= DeviceOnDeviceInternalError;
            }

            // TryTake empties the bag, so a second Dispose call finds no factories to unhook or
            // dispose.
            while (_deviceFactories.TryTake(out var deviceFactory))
            {
                deviceFactory.ConnectionListener.DeviceAttached -= ConnectionListenerOnDeviceAttached;
                deviceFactory.ConnectionListener.DeviceRemoved -= ConnectionListenerOnDeviceRemoved;
                deviceFactory.DeviceCreationError -= DeviceFactoryOnDeviceCreationError;
                deviceFactory.Dispose();
            }
        }
    }
}
