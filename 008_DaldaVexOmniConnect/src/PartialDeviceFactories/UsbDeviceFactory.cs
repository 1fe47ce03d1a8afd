/*
 * Decides whether a Windows USB device path belongs to one interface GUID and one vendor and
 * product ID pair.
 */
using System;

namespace DaldaVex.OmniConnect.PartialDeviceFactories
{
    public class UsbDeviceFactory
    {
        protected readonly string InterfaceGuid;
        protected readonly string VendorId;
        protected readonly string ProductId;

        public UsbDeviceFactory(string interfaceGuid, int vendorId, int productId)
        {
            InterfaceGuid = interfaceGuid;
            // Each ID becomes four upper-case hex digits; for example, vendor 1234 (0x4D2) becomes
            // VID_04D2.
            VendorId = $"VID_{vendorId:X4}";
            ProductId = $"PID_{productId:X4}";
        }

        public bool IsSupported(string devicePath)
        {
            // All checks ignore case, and the IDs and GUID may appear anywhere in the path, in any
            // order.
            return devicePath.StartsWith(@"\\?\usb", StringComparison.OrdinalIgnoreCase) &&
                   devicePath.IndexOf(VendorId, StringComparison.OrdinalIgnoreCase) >= 0 &&
                   devicePath.IndexOf(ProductId, StringComparison.OrdinalIgnoreCase) >= 0 &&
                   devicePath.IndexOf(InterfaceGuid, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
