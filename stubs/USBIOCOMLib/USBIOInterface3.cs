// Stand-in for the USBIO COM library (Interop.USBIOCOMLib): no USB instrument is attached, so no
// device is found, opening fails and every transfer reports USBIO_ERR_DEVICE_NOT_OPEN.
using System;

namespace USBIOCOMLib
{
    public enum USBIOCOM_ERR_CODES
    {
        USBIO_ERR_SUCCESS = 0,
        USBIO_ERR_DEVICE_NOT_FOUND = unchecked((int)0xE0001005),
        USBIO_ERR_DEVICE_NOT_OPEN = unchecked((int)0xE0001006),
    }

    public enum IUSBIO_BOOLEAN
    {
        IUSBIO_BOOLEAN_FALSE = 0,
        IUSBIO_BOOLEAN_TRUE = 1,
    }

    public delegate void _IUSBIOInterfaceEvents3_ReadCompleteEventHandler(object Obj);
    public delegate void _IUSBIOInterfaceEvents3_WriteCompleteEventHandler(object Obj);
    public delegate void _IUSBIOInterfaceEvents3_WriteStatusAvailableEventHandler(object Obj);
    public delegate void _IUSBIOInterfaceEvents3_PnPAddNotificationEventHandler(object Obj);
    public delegate void _IUSBIOInterfaceEvents3_PnPRemoveNotificationEventHandler(object Obj);

    public interface IUSBIOInterface3
    {
        void ClassOrVendorInRequest(ref Array Buffer, ref int ByteCount, int Flags, int Type, int Recipient, int RequestTypeReservedBits, int Request, int Value, int Index, out int Status);
        void ClassOrVendorOutRequest(ref Array Buffer, int Flags, int Type, int Recipient, int RequestTypeReservedBits, int Request, int Value, int Index, out int Status);
        void EnablePnPNotification(string Guid, out int Status);
        void DisablePnPNotification(string Guid, out int Status);
    }

    /// <summary>One USBIO device or pipe object.</summary>
    public class USBIOInterface3 : IUSBIOInterface3
    {
        private const int NotOpen = (int)USBIOCOM_ERR_CODES.USBIO_ERR_DEVICE_NOT_OPEN;

        public event _IUSBIOInterfaceEvents3_ReadCompleteEventHandler ReadComplete;
        public event _IUSBIOInterfaceEvents3_WriteCompleteEventHandler WriteComplete;
        public event _IUSBIOInterfaceEvents3_WriteStatusAvailableEventHandler WriteStatusAvailable;
        public event _IUSBIOInterfaceEvents3_PnPAddNotificationEventHandler PnPAddNotification;
        public event _IUSBIOInterfaceEvents3_PnPRemoveNotificationEventHandler PnPRemoveNotification;

        public int DeviceRequestTimeout { get; set; }

        public IUSBIO_BOOLEAN ShortTransferOK { get; set; }

        /// <summary>No device is attached: none is found.</summary>
        public void EnumerateDevices(string Guid, out int NumberOfDevices)
        {
            NumberOfDevices = 0;
        }

        public void OpenDevice(int DeviceNumber, out int Status)
        {
            Status = (int)USBIOCOM_ERR_CODES.USBIO_ERR_DEVICE_NOT_FOUND;
        }

        public void CloseDevice()
        {
        }

        public void EnablePnPNotification(string Guid, out int Status)
        {
            Status = 0;
        }

        public void DisablePnPNotification(string Guid, out int Status)
        {
            Status = 0;
        }

        public void AddInterface(int InterfaceIndex, int AlternateSettingIndex, int MaximumTransferSize, out int Status)
        {
            Status = NotOpen;
        }

        public void DeleteInterfaces()
        {
        }

        public void SetConfiguration(int ConfigurationIndex, out int Status)
        {
            Status = NotOpen;
        }

        public void UnconfigureDevice(out int Status)
        {
            Status = NotOpen;
        }

        public void Bind(byte EndpointAddress, out int Status)
        {
            Status = NotOpen;
        }

        public void Unbind(out int Status)
        {
            Status = NotOpen;
        }

        public void ResetPipe(out int Status)
        {
            Status = NotOpen;
        }

        public void SetupPipeStatistics(int AveragingInterval, out int Status)
        {
            Status = NotOpen;
        }

        public void StartReading(int SizeOfBuffer, int NumberOfBuffers, int MaxErrorCount, out int Status)
        {
            Status = NotOpen;
        }

        public void StopReading()
        {
        }

        public void StartWriting(int SizeOfBuffer, int NumberOfBuffers, int MaxErrorCount, int WriteStatus, out int Status)
        {
            Status = NotOpen;
        }

        public void StopWriting()
        {
        }

        public void ReadData(ref Array Buffer, out int ByteCount, out int Status)
        {
            ByteCount = 0;
            Status = NotOpen;
        }

        public void WriteData(ref Array Buffer, int UserId, out int Status)
        {
            Status = NotOpen;
        }

        public void ClassOrVendorInRequest(ref Array Buffer, ref int ByteCount, int Flags, int Type, int Recipient, int RequestTypeReservedBits, int Request, int Value, int Index, out int Status)
        {
            ByteCount = 0;
            Status = NotOpen;
        }

        public void ClassOrVendorOutRequest(ref Array Buffer, int Flags, int Type, int Recipient, int RequestTypeReservedBits, int Request, int Value, int Index, out int Status)
        {
            Status = NotOpen;
        }
    }

    /// <summary>The creatable class of the device object.</summary>
    public class USBIOInterface3Class : USBIOInterface3
    {
    }
}
