namespace USBIOCOMLib {
 public interface IUSBIOInterface3 {}
 public class USBIOInterface3 : IUSBIOInterface3 {}
 public enum USBIOCOM_ERR_CODES {}
 public delegate void _IUSBIOInterfaceEvents3_ReadCompleteEventHandler(object Obj);
 public delegate void _IUSBIOInterfaceEvents3_WriteCompleteEventHandler(object Obj);
 public delegate void _IUSBIOInterfaceEvents3_WriteStatusAvailableEventHandler(object Obj);
 public delegate void _IUSBIOInterfaceEvents3_PnPAddNotificationEventHandler(object Obj);
 public delegate void _IUSBIOInterfaceEvents3_PnPRemoveNotificationEventHandler(object Obj);
}
namespace ZalterixDeviceInterface { class _x{} }
namespace ZalterixSpectroDrive { public class ZalterixSpectroDrive {} }
namespace ZalterixInstruments { class _x{} }
namespace dznet { class _x{} }
namespace Zalterix.USBIOComLight { class _x{} }
namespace Zalterix.MeasuringInstruments.SpectroDens.LowLevel { class _x{} }
namespace SpectroFunctions { class _x{} }
namespace Zalterix.Drive { class _x{} }
namespace Zalterix.ZalterixDevices.WiFiProxy { class _x{} }
namespace Zalterix.ZalterixDevices.SpectroDrive { class _x{} }
