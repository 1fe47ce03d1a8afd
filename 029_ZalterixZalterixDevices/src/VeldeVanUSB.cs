using USBIOCOMLib;

namespace Zalterix.ZalterixDevices
{
    public partial class VeldeVan
    {
        /// <summary>
        /// Bits of the display-function mask: each _DISABLE bit hides one function on the
        /// device; FUNCTION_REFERENCE marks the mask as set by the host.
        /// </summary>
        private enum FUNCTION_BIT_MASK : ushort
        {
            FUNCTION_REFERENCE_DISABLE = 0x0001,
            FUNCTION_DELTAMODE_DISABLE = 0x0002,
            FUNCTION_AVERAGE_DISABLE = 0x0004,
            FUNCTION_LIB_DISABLE = 0x0008,
            FUNCTION_TOOL_DISABLE = 0x0010,
            FUNCTION_SETTINGS_DISABLE = 0x0020,
            FUNCTION_MEASUREMENTMODE_DISABLE = 0x0040,
            FUNCTION_REFERENCE = 0x8000,
        }

        /// <summary>
        /// Creates the device object and the three pipe objects, hooks their events to the
        /// handlers of this class and turns on plug-and-play notification for the device GUID.
        /// </summary>
        private void USBCreateObjects()
        {
            m_usbDevice = new USBIOInterface3Class();
            m_usbPipe_EP1_OUT = new USBIOInterface3Class();
            m_usbPipe_EP1_IN = new USBIOInterface3Class();
            m_usbPipe_EP2_INT_IN = new USBIOInterface3Class();

            m_usbDevice.PnPAddNotification += new _IUSBIOInterfaceEvents3_PnPAddNotificationEventHandler(USBDevicePnPAddNotification);
            m_usbDevice.PnPRemoveNotification += new _IUSBIOInterfaceEvents3_PnPRemoveNotificationEventHandler(USBDevicePnPRemoveNotification);
            m_usbPipe_EP1_IN.ReadComplete += new _IUSBIOInterfaceEvents3_ReadCompleteEventHandler(USBPIPE_EP1_IN_ReadComplete);
            m_usbPipe_EP2_INT_IN.ReadComplete += new _IUSBIOInterfaceEvents3_ReadCompleteEventHandler(USBPIPE_EP2_INT_IN_ReadComplete);

            int status;
            m_usbDevice.EnablePnPNotification("{1B4B9537-D73F-415b-8B73-4135B7D311D0}", out status);
        }
    }
}
