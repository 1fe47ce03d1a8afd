namespace Zalterix.ZalterixDevices
{
    public partial class USBConnection
    {
        /// <summary>
        /// Hooks the handlers of this class to the events of the device object (interrupt pipe,
        /// writes, plug and play) and of the bulk pipe.
        /// </summary>
        private void AddEventHandler()
        {
            USBPnPAddHandler_ = new USBIOCOMLib._IUSBIOInterfaceEvents3_PnPAddNotificationEventHandler(OnPnPAddNotification);
            USBPnPRemoveHandler_ = new USBIOCOMLib._IUSBIOInterfaceEvents3_PnPRemoveNotificationEventHandler(OnPnPRemoveNotification);
            USBReadCompleteHandler_ = new USBIOCOMLib._IUSBIOInterfaceEvents3_ReadCompleteEventHandler(OnReadCompleteNotification);
            USBWriteCompleteHandler_ = new USBIOCOMLib._IUSBIOInterfaceEvents3_WriteCompleteEventHandler(OnWriteCompleteNotification);
            USBWriteStatusHandler_ = new USBIOCOMLib._IUSBIOInterfaceEvents3_WriteStatusAvailableEventHandler(OnWriteStatusAvailableNotification);
            USBReadCompleteBulkHandler_ = new USBIOCOMLib._IUSBIOInterfaceEvents3_ReadCompleteEventHandler(OnReadCompleteBulkNotification);

            USBDevice_.PnPAddNotification += USBPnPAddHandler_;
            USBDevice_.PnPRemoveNotification += USBPnPRemoveHandler_;
            USBDevice_.ReadComplete += USBReadCompleteHandler_;
            USBBulkOut_.WriteComplete += USBWriteCompleteHandler_;
            USBBulkOut_.WriteStatusAvailable += USBWriteStatusHandler_;
            USBBulk_.ReadComplete += USBReadCompleteBulkHandler_;
        }
    }
}
