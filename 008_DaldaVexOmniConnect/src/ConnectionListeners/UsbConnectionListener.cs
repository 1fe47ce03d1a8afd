/*
 * Relays the WinUSBNet USBNotifier's arrival and removal notifications as DeviceAttached and
 * DeviceRemoved events, each carrying the device path. The notifier is created from the given
 * window handle and interface GUID in the constructor, so notifications can arrive as soon as
 * construction ends. Dispose detaches both handlers and then disposes the notifier.
 */
using System;
using System.Windows.Forms;
using MadWizard.WinUSBNet;

namespace DaldaVex.OmniConnect.ConnectionListeners
{
    public class UsbConnectionListener : NativeWindow, IConnectionListener
    {
        private readonly USBNotifier _notifier;

        public event EventHandler<string> DeviceAttached;

        public event EventHandler<string> DeviceRemoved;

        public UsbConnectionListener(IntPtr handle, string guid)
        {
            _notifier = new USBNotifier(handle, guid);
            _notifier.Arrival += NotifierOnArrival;
            _notifier.Removal += NotifierOnRemoval;
        }

        private void NotifierOnArrival(object sender, USBEvent e)
        {
            // Subscribers get only the path string, not the USBEvent; the listener itself is the
            // sender.
            DeviceAttached?.Invoke(this, e.DevicePath);
        }

        private void NotifierOnRemoval(object sender, USBEvent e)
        {
            DeviceRemoved?.Invoke(this, e.DevicePath);
        }

        public void Dispose()
        {
            // The handlers come off before the notifier is disposed, so no event is relayed during
            // teardown.
            _notifier.Arrival -= NotifierOnArrival;
            _notifier.Removal -= NotifierOnRemoval;
            _notifier.Dispose();
        }
    }
}
