/*
 * Direction codes for vendor requests: host-to-device 0, device-to-host 1.
 */
namespace Zalterix.ZalterixDevices
{
    public enum USB_VENDOR_REQUEST_DIRECTION
    {
        USB_VENDOR_REQ_DIR_HOST_TO_DEVICE = 0,
        USB_VENDOR_REQ_DIR_DEVICE_TO_HOST
    }
}
