/*
 * Watches Windows plug-and-play device arrivals and removals through WMI. Matching devices are
 * reported as a COM port number plus vendor and product IDs. The constructors attach the watcher
 * handlers, and StartListening starts both watchers. Each event is reduced to one device object,
 * parsed, checked against a Filter, and forwarded through OnDeviceAttached or OnDeviceRemoved on
 * the WMI event thread. Dispose stops the watchers, detaches the handlers and disposes the
 * watchers.
 */
using System;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;

namespace Zalterix.DradeVio
{
    public class UsbEvents : IDisposable
    {
        public delegate void ConenctionHandler(int port, String vendorID, String productID);
        public event ConenctionHandler OnDeviceAttached;
        public event ConenctionHandler OnDeviceRemoved;

        /// <summary>
        /// Device arrival detection watcher
        /// </summary>
        ManagementEventWatcher DeviceArrivalWatcher = new ManagementEventWatcher(
            new WqlEventQuery("SELECT * FROM __InstanceCreationEvent WITHIN 0.5 WHERE TargetInstance ISA 'Win32_PnPEntity' GROUP WITHIN 1")
            );

        /// <summary>
        /// Device removal detection watcher
        /// </summary>
        ManagementEventWatcher DeviceRemovalWatcher = new ManagementEventWatcher(
            new WqlEventQuery("SELECT * FROM __InstanceDeletionEvent WITHIN 0.5 WHERE TargetInstance ISA 'Win32_PnPEntity' GROUP WITHIN 1")
            );

        /// <summary>
        /// Vendor ID (VID) from the DeviceID string.
        /// </summary>
        Regex VendorIDRegex = new Regex(@"VID_([0-9A-F]{4})", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        /// <summary>
        /// Product ID (PID) from the DeviceID string.
        /// </summary>
        Regex ProductIDRegex = new Regex(@"PID_([0-9A-F]{4})", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Reads the port number from the Caption, where a serial device shows its COM name; for
        /// example, a caption ending in (COM5) yields 5.
        /// </summary>
        Regex PortRegex = new Regex(@"COM(\d+)", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// An empty array places no restriction on its field; a non-empty array must contain the
        /// device's value, and all three conditions must hold.
        /// </summary>
        public class Filter
        {
            public static Filter ByPort(params int[] portFilter) => new Filter { portFilter = portFilter };
            public static Filter ByVendorID(params String[] vendorIDFilter) => new Filter { vendorIDFilter = vendorIDFilter };
            public Filter ByProductID(params String[] productIDFilter) => new Filter { productIDFilter = productIDFilter };

            public int[] portFilter { get; set; } = new int[0];
            public String[] vendorIDFilter { get; set; } = new String[0];
            public String[] productIDFilter { get; set; } = new String[0];
        }

        /// <summary>
        /// The default Filter has three empty arrays, so it passes every device.
        /// </summary>
        Filter filter = new Filter();

        public UsbEvents()
        {
            Register();
        }

        /// <summary>
        /// Handlers are attached here, but no events arrive until StartListening is called.
        /// </summary>
        public UsbEvents(Filter filter)
        {
            this.filter = filter;
            Register();
        }

        /// <summary>
        /// Extracts the device data from an event object.
        /// </summary>
        private ManagementBaseObject GetTarget(EventArrivedEventArgs e)
        {
            // The queries use GROUP WITHIN 1, so each event is an aggregate whose Representative
            // property holds one instance from the group. TargetInstance inside that instance is
            // the Win32_PnPEntity itself, so only one device from each one-second group is
            // reported.
            return (ManagementBaseObject)((ManagementBaseObject)e?.NewEvent?["Representative"])?["TargetInstance"];
        }

        /// <summary>
        /// Parses interesting data from the device object.
        /// </summary>
        private Tuple<int, String, String> GetReturnData(ManagementBaseObject target)
        {
            var deviceId = (string)target.GetPropertyValue("DeviceID");
            var caption = (string)target.GetPropertyValue("Caption");

            var vendorID = VendorIDRegex.Match(deviceId).Groups[1]?.Value;
            var productID = ProductIDRegex.Match(deviceId).Groups[1]?.Value;
            // When there is no match, the group value is an empty string rather than null.
            var port = PortRegex.Match(caption).Groups[1]?.Value;

            // A caption without a COM number fails the parse and leaves numPort at 0.
            int.TryParse(port, out int numPort);
            return new Tuple<int, String, String>(numPort, vendorID, productID);
        }

        /// <summary>
        /// Tests whether the given device passes the filter.
        /// </summary>
        private bool PassesFilter(int port, String vendorID, String productID)
        {
            // Contains compares strings exactly, while the regexes match without regard to case
            // and keep the DeviceID's own case. Filter IDs must therefore be written in the case
            // the DeviceID uses.
            var portCond = filter.portFilter.Length == 0 || filter.portFilter.Contains(port);
            var vendorIDCond = filter.vendorIDFilter.Length == 0 || filter.vendorIDFilter.Contains(vendorID);
            var productIDCond = filter.productIDFilter.Length == 0 || filter.productIDFilter.Contains(productID);
            return portCond && vendorIDCond && productIDCond;
        }

        private void DeviceArrivalWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            ManagementBaseObject target = GetTarget(e);
            var data = GetReturnData(target);

            if (!PassesFilter(data.Item1, data.Item2, data.Item3)) return;
            OnDeviceAttached?.Invoke(data.Item1, data.Item2, data.Item3);
        }

        private void DeviceRemovalWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            ManagementBaseObject target = GetTarget(e);
            var data = GetReturnData(target);

            if (!PassesFilter(data.Item1, data.Item2, data.Item3)) return;
            OnDeviceRemoved?.Invoke(data.Item1, data.Item2, data.Item3);
        }

        /// <summary>
        /// Starts listening for plugin/unplug events.
        /// </summary>
        public void StartListening()
        {
            DeviceArrivalWatcher.Start();
            DeviceRemovalWatcher.Start();
        }

        /// <summary>
        /// Stops listening for plugin/unplug events.
        /// </summary>
        public void StopListening()
        {
            DeviceArrivalWatcher.Stop();
            DeviceRemovalWatcher.Stop();
        }

        /// <summary>
        /// Registers system event handlers
        /// </summary>
        private void Register()
        {
            DeviceArrivalWatcher.EventArrived += new EventArrivedEventHandler(DeviceArrivalWatcher_EventArrived);
            DeviceRemovalWatcher.EventArrived += new EventArrivedEventHandler(DeviceRemovalWatcher_EventArrived);
        }

        private void DeRegister()
        {
            // Freshly created delegates still detach the handlers, because delegate equality
            // compares the target and the method.
            DeviceArrivalWatcher.EventArrived -= new EventArrivedEventHandler(DeviceArrivalWatcher_EventArrived);
            DeviceRemovalWatcher.EventArrived -= new EventArrivedEventHandler(DeviceRemovalWatcher_EventArrived);
        }

        public void Dispose()
        {
            StopListening();
            DeRegister();
            DeviceArrivalWatcher.Dispose();
            DeviceRemovalWatcher.Dispose();
        }
    }
}
