// Stand-in for the WinUSBNet library's USBNotifier: no WinUSB device is present on this machine,
// so no arrival or removal is ever reported.
using System;

namespace MadWizard.WinUSBNet
{
    public class USBNotifier : IDisposable
    {
        public event EventHandler<USBEvent> Arrival;

        public event EventHandler<USBEvent> Removal;

        /// <summary>
        /// Watches the interface GUID for notifications sent to the given window handle.
        /// </summary>
        public USBNotifier(IntPtr windowHandle, string guidString)
        {
            new Guid(guidString);
        }

        public void Dispose()
        {
        }
    }

    public class USBEvent : EventArgs
    {
        public string DevicePath { get; }

        public USBEvent(string devicePath)
        {
            DevicePath = devicePath;
        }
    }
}
