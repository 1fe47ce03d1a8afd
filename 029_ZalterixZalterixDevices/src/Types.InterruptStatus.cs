namespace Zalterix.ZalterixDevices
{
    public partial class Types
    {
        /// <summary>
        /// Status words of the interrupt pipe that the USB connection acts on.
        /// </summary>
        public enum InterruptStatus : ushort
        {
            USBIO_IOR_OK = 0x0002,
            USBIO_IOR_ERROR = 0x0003,
            USBIO_IOR_BATTERYLOW = 0x1303,
            USBIO_IOR_SCREENSHOTDONE = 0x500C,
        }
    }
}
