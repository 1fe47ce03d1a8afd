/*
 * Wraps a measuring instrument behind IMeasurementDevice and reaches it either over USB, through
 * COM pipe objects, or through a WiFi object that carries the same vendor requests. The
 * constructor hooks the timeout and WiFi timers to their handlers, creates the USB objects and
 * then fills four name-to-delegate tables. Later property requests are answered through those
 * tables. Flag fields such as the wait and timeout pairs are shared between the request code and
 * the timer handlers. Flash-mode requests pick their path per call by asking IsWiFiConnected
 * first, and Dispose tears down timers, WiFi and COM objects in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using Zalterix.ColorLibrary;
using USBIOCOMLib;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Zalterix.ZalterixDevices
{
    public partial class VeldeVan : IMeasurementDevice, IDisposable
    {
        /// <summary>
        /// Size in bytes of each of the 5 receive buffers for the EP1 IN pipe, so up to 5 × 4000000
        /// = 20000000 bytes may be set aside for that pipe.
        /// </summary>
        const int USB_BUFFER_SIZE_EP1_IN = 4000000;
        const int USB_BUFFER_ANZAHL_EP1_IN = 5;
        /// <summary>
        /// The EP2 IN pipe uses much smaller buffers than EP1: 64 bytes each, 5 of them.
        /// </summary>
        const int USB_BUFFER_SIZE_EP2_IN = 64;
        const int USB_BUFFER_ANZAHL_EP2_IN = 5;
        /// <summary>
        /// Length in bytes of the EP1 IN header; it has the same value, 10, as BULK_HEADER_SIZE
        /// below.
        /// </summary>
        const int SIZE_EP1_IN_HEADER = 10;



        /// <summary>
        /// Request and acknowledge state that m_requestAcknTimeOutTimer works with; the flags start
        /// false so no wait is pending after construction.
        /// </summary>
        private bool m_requestAcknTimeOut = false;
        private bool m_requestWaitForAckn = false;
        private bool m_requestWaitForAcknValue = false;
        /// <summary>
        /// Interrupt wait state: the completion flag, the ID being waited for and the timeout flag,
        /// the last of which pairs with m_waitForInterruptTimer.
        /// </summary>
        private bool m_waitForInterruptComplete = false;
        private int m_waitForInterruptID = 0;
        private bool m_waitForInterruptTimeOut = false;

        // list of SDMeasurement instances, typically one sample and one reference required
        // but only stored here since data of this instance are explicitly requested by users
        List<SDMeasurement> m_sampleList = new List<SDMeasurement>();
        /// <summary>
        /// Reference measurements kept alongside m_sampleList and filled the same way.
        /// </summary>
        List<SDMeasurement> m_referenceList = new List<SDMeasurement>();
        ColorBookStatus m_colorBookStatus;

        // optional flag to indicate whether the ping should send the signal to the user
        private bool m_signalPingFails = false;

        /// <summary>
        /// Backing field for Connected; HardwareVersion and FirmwareVersion only query the device
        /// while it is true.
        /// </summary>
        private bool m_connected = false;
        /// <summary>
        /// Set true by SetFlashModeExt for any non-zero mode and false for mode 0.
        /// </summary>
        private bool m_DeviceBusy = false; 
        private int m_failedPingCount = 0;
        /// <summary>
        /// Cached versions; 0 means not yet read, which makes the lazy getters below ask the device
        /// again.
        /// </summary>
        private byte m_hardwareVersion = 0;
        private double m_firmwareVersion = 0.0;

        /// <summary>
        /// Bulk transfer wait state; it is read and set from outside through WaitForBulkComplete
        /// and WaitForBulkTimeOut, and the timeout side pairs with m_waitForBulkTimer.
        /// </summary>
        private int m_waitForBulkID = 0;
        private bool m_waitForBulkComplete = false;
        private int m_SDGeneration = 0;
        private G7Values m_g7Values;
        DensityFilter m_densityFilter = null;
        IlluminantObserver m_illuminantObserver = null;
        /// <summary>
        /// Starts as null and has no buffer until one is assigned.
        /// </summary>
        byte[] m_bulkBuffer = null;
        private bool m_waitForBulkTimeOut = false;


        /// <summary>
        /// COM objects for the device and its three pipes; Dispose releases all four with
        /// Marshal.ReleaseComObject and then sets them to null.
        /// </summary>
        private USBIOInterface3 m_usbDevice = null;
        private USBIOInterface3 m_usbPipe_EP1_OUT = null;
        private USBIOInterface3 m_usbPipe_EP1_IN = null;
        private USBIOInterface3 m_usbPipe_EP2_INT_IN = null;

        // timeOut timer for bulk transfers
        private System.Timers.Timer m_waitForBulkTimer = new System.Timers.Timer(15000);
        // timeOut timer for interrupt transfers
        private System.Timers.Timer m_waitForInterruptTimer = new System.Timers.Timer(20000);
        /// <summary>
        /// Half-second timeout for request acknowledgements, the shortest of the four timers here.
        /// </summary>
        private System.Timers.Timer m_requestAcknTimeOutTimer = new System.Timers.Timer(500);
        // wifi timer to verify SD is not connected to WLAN and USB simultaneously
        private System.Timers.Timer m_wifiConnectionTimer = new System.Timers.Timer(3000);

        // use either WiFi or USB, not both at the same time
        // if connected to WiFi use WiFiConnected
        WiFi m_wifiConnection = new WiFi();
        /// <summary>
        /// DateTime.MinValue stands for never, so it is earlier than any real time it is compared
        /// with.
        /// </summary>
        private DateTime m_lastWiFiCloseDate = DateTime.MinValue;

        /// <summary>
        /// Value 0x40 for the service request command.
        /// </summary>
        const int USB_SERVICE_REQUEST_COMMAND = 0x40;

        /// <summary>
        /// Fixed field counts: 16 name characters, 4 info bytes, 5 variable values and 31 spectral
        /// values.
        /// </summary>
        const int NUMBER_CHARS_NAME = 16;
        const int NUMBER_INFO_BYTES = 4;
        const int NUMBER_VAR_VALUES = 5;
        const int NUMBER_SPECTRALVALUE = 31;
        /// <summary>
        /// Bulk framing sizes: a 10-byte header and a 4-byte checksum, together 14 bytes of
        /// overhead per transfer.
        /// </summary>
        const int BULK_HEADER_SIZE = 10;
        const int BULK_CHECKSUM_SIZE = 4;

        /// <summary>
        /// Transport state; m_wiFiModuleInstalled starts true while m_wiFiEnabled starts false, so
        /// the module is assumed present but switched off.
        /// </summary>
        private bool m_IsUSBConnected = false;
        private DateTime m_lastWiFiTestDate = DateTime.MinValue;
        private bool m_IsWLANConnected = false;
        private bool m_wiFiModuleInstalled = true;
        private bool m_wiFiEnabled = false;

        /// <summary>
        /// m_failedPingCount is counted against this limit, 3 by default.
        /// </summary>
        private int m_maxPingFails = 3;
        /// <summary>
        /// Default of 3000 ms, the same as the interval m_wifiConnectionTimer is created with.
        /// </summary>
        private int m_wifiTimerInterval = 3000;

        private bool m_wifiScanPending = false;


        /// <summary>
        /// Starts false, with no keep-alive active after construction.
        /// </summary>
        private bool m_WiFiKeepAliveActive = false;

        /// <summary>
        /// Latest single sample and reference, created empty so they are never null before a first
        /// measurement.
        /// </summary>
        SDMeasurement m_lastSample = new SDMeasurement();
        SDMeasurement m_lastReference = new SDMeasurement();

        /// <summary>
        /// Separate lists for M02 and scan results, each starting empty.
        /// </summary>
        List<SDMeasurement> m_lastM02Sample = new List<SDMeasurement>();
        List<SDMeasurement> m_lastM02Reference = new List<SDMeasurement>();
        List<SDMeasurement> m_lastScanSample = new List<SDMeasurement>();
        List<SDMeasurement> m_lastM02ScanSample = new List<SDMeasurement>();

        /// <summary>
        /// Dispatch tables from upper-case name to handler, filled once by the Init…Table methods
        /// in the constructor.
        /// </summary>
        Dictionary<string, GetPropertyDelegate> m_getPropertyTable = new Dictionary<string, GetPropertyDelegate>();
        Dictionary<string, SetPropertyDelegate> m_setPropertyTable = new Dictionary<string, SetPropertyDelegate>();
        Dictionary<string, SendMessageDelegate> m_sendMessageTable = new Dictionary<string, SendMessageDelegate>();
        Dictionary<string, GetValuesDelegate> m_getValuesTable = new Dictionary<string, GetValuesDelegate>();

        /// <summary>
        /// These fields are static, so every VeldeVan instance in the process shares the
        /// auto-search flag and IP address.
        /// </summary>
        static bool m_WiFiAutoSearch = false;
        static string m_WiFiIPAddress = "0.0.0.0";

        /// <summary>
        /// Starts false, as bool fields do.
        /// </summary>
        private bool m_readValuesExplicit;

        /// <summary>
        /// Ping state for checking the WiFi link; m_pingSender starts null and has no Ping object
        /// until one is created.
        /// </summary>
        bool m_pingTestInProgress = false;

        // Use Ping to test the WiFi connection
        Ping m_pingSender = null;

        /// <summary>
        /// Starts true, so nothing is pending before the first property exchange.
        /// </summary>
        private bool m_propertySyncComplete = true;

        /// <summary>
        /// Plain accessor with no side effect; setting it does not touch the cached version fields.
        /// </summary>
        public bool Connected
        {
            get { return m_connected; }
            set
            {
                m_connected = value;
            }
        }

        /// <summary>
        /// Set this property true to wait until an incoming bulk transfer from SD has been completed. This property is
        /// solely for bulk transfers.Unit: [true|false]
        /// </summary>
        public bool WaitForBulkComplete
        {
            // Reads the flag as it is, with no wait of its own.
            get
            {
                return m_waitForBulkComplete;
            }
            set
            {
                // Each write is also logged through Debug.WriteLine, so changes can be followed in
                // a debug build.
                m_waitForBulkComplete = value;
                Debug.WriteLine("WaitforBulkComplete set to: " + value.ToString());
            }
        }

        /// <summary>
        /// Timeout state for bulk transfers, exposed without logging, unlike WaitForBulkComplete.
        /// </summary>
        public bool WaitForBulkTimeOut
        {
            get { return m_waitForBulkTimeOut; }
            set
            {
                m_waitForBulkTimeOut = value;
            }
        }

        /// <summary>
        /// Progress flags for screenshots and measurements, plus the USB open state, all false at
        /// start.
        /// </summary>
        private bool m_propertyScreenshotInProgress = false;
        private bool m_propertyMeasurementInProgress = false;
        bool m_OpenUSBDeviceCompleted = false;

        /// <summary>
        /// Constructor: Creates one instance of VeldeVan IMeasurementDevice interface
        /// </summary>
        public VeldeVan()
        {
            // Setup timer
            m_waitForBulkTimer.Elapsed += new ElapsedEventHandler(m_waitForBulkTimer_Elapsed);
            // Each timer needs its handler attached before it is started, so the hookup happens
            // first in the constructor.
            m_waitForInterruptTimer.Elapsed += new ElapsedEventHandler(m_waitForInterruptTimer_Elapsed);
            // Messages from the WiFi object are routed to this instance's handler.
            m_wifiConnection.OnDeviceMessageHandler += new WiFi.DeviceMessageEventHandler(m_wifiConnection_OnDeviceMessageHandler);
            m_wifiConnectionTimer.Elapsed += new ElapsedEventHandler(m_wifiConnectionTimer_Elapsed);

            // USBCreateObjects runs before the tables are filled, which keeps those table inits
            // apart from the USB setup.
            USBCreateObjects();

            // fill get- and setProperty dictionary
            InitGetPropertyTable();
            // Each table uses Dictionary.Add, which throws ArgumentException on a duplicate key,
            // so every Init…Table method may run only once per instance.
            InitSetPropertyTable();
            InitSendMessageTable();
            InitGetValuesTable();

        }

        /// <summary>
        /// Setting both cached versions back to 0 makes the next HardwareVersion or FirmwareVersion
        /// read query the device again.
        /// </summary>
        void InitDeviceProperties()
        {
            m_hardwareVersion = 0;
            m_firmwareVersion = 0;
        }

        byte HardwareVersion
        {
            get
            {
                // Lazy cache: the device is asked only while connected and while nothing has been
                // cached yet.
                if (Connected && m_hardwareVersion == 0)
                {
                    String tmp = GetProperty("HardwareVersion", false);
                    // On a parse failure TryParse writes 0, so the cache stays empty and the next
                    // read asks again; for example "3" caches 3, while "3.1" or "300" leave 0,
                    // because a byte holds only whole numbers from 0 to 255.
                    byte.TryParse(tmp, out m_hardwareVersion);
                }
                return m_hardwareVersion;
            }
        }

        double FirmwareVersion
        {
            get
            {
                // Same lazy pattern as HardwareVersion, but parsed as double, so a reply such as
                // "2.15" is cached as 2.15.
                if (Connected && m_firmwareVersion == 0)
                {
                    String tmp = GetProperty("FirmwareVersion", false);
                    // double.TryParse without a culture uses the current culture's decimal
                    // separator, and a failed parse leaves 0, so the next read asks again.
                    double.TryParse(tmp, out m_firmwareVersion);
                }
                return m_firmwareVersion;
            }
        }

        public void Dispose()
        {
            // The WiFi timer is stopped before CloseWiFi, so its Elapsed handler is not fired
            // again by the timer once the link is being closed.
            m_wifiConnectionTimer.Stop();
            RaiseMessage("Disconnect reason: ", "Disposing");
            CloseWiFi();
            // Removing a new delegate works because delegates compare equal when they have the
            // same target and method.
            m_waitForBulkTimer.Elapsed -= new ElapsedEventHandler(m_waitForBulkTimer_Elapsed);
            m_waitForInterruptTimer.Elapsed -= new ElapsedEventHandler(m_waitForInterruptTimer_Elapsed);
            m_wifiConnection.OnDeviceMessageHandler -= new WiFi.DeviceMessageEventHandler(m_wifiConnection_OnDeviceMessageHandler);
            m_wifiConnectionTimer.Elapsed -= new ElapsedEventHandler(m_wifiConnectionTimer_Elapsed);

            // The four timers are disposed, and only the WiFi timer field is then set to null.
            m_waitForBulkTimer.Dispose();
            m_waitForInterruptTimer.Dispose();
            m_requestAcknTimeOutTimer.Dispose();
            m_wifiConnectionTimer.Dispose();
            m_wifiConnectionTimer = null;

            int result;
            // Expects the COM objects made during construction to still be present; the fields are
            // set to null further down.
            IUSBIOInterface3 ib = m_usbDevice as IUSBIOInterface3;
            ib.DisablePnPNotification("{1B4B9537-D73F-415b-8B73-4135B7D311D0}", out result);
            // Releasing the runtime callable wrappers lets the COM objects go at once instead of
            // waiting for finalization.
            Marshal.ReleaseComObject(m_usbDevice);
            Marshal.ReleaseComObject(m_usbPipe_EP1_IN);
            Marshal.ReleaseComObject(m_usbPipe_EP1_OUT);
            Marshal.ReleaseComObject(m_usbPipe_EP2_INT_IN);
            m_usbDevice = null;
            m_usbPipe_EP1_IN = null;
            m_usbPipe_EP1_OUT = null;
            m_usbPipe_EP2_INT_IN = null;
            // Once the fields are null, the forced collection can finalize any remaining wrappers.
            GC.Collect();
        }

        /// <summary>
        /// Reads an 8-byte vendor reply for request 40 over whichever transport is active and
        /// returns only its first byte.
        /// </summary>
        private byte GetFlashModeExt()
        {
            int result;
            int len = 8;
            byte[] buf = new byte[len];
            // The COM and WiFi calls take the buffer as ref Array and may replace it, so the
            // result is read from arr, not from buf.
            Array arr = buf;
            // WiFi takes priority: USB is used only when IsWiFiConnected is false.
            if (IsWiFiConnected())
            {
                m_wifiConnection.USBVendorRequestGet(ref arr, ref len, 40, 0x00, 0x00, out result);
            }
            else
            {
                IUSBIOInterface3 ib = m_usbDevice as IUSBIOInterface3;
                ib.ClassOrVendorInRequest(ref arr, ref len, 65536, 2, 0, 0, 40, 0, 0, out result);
            }
            // Only byte 0 is returned, whatever length the call reports back in len.
            return (byte)arr.GetValue(0);
        }

        /// <summary>
        /// Sends vendor request 40 with a start/stop flag worked out from value, and updates
        /// m_DeviceBusy before the request goes out.
        /// </summary>
        private void SetFlashModeExt(byte value)
        {
            int result;

            // Buffer of one byte; here the data travels in the request's value fields instead of
            // the buffer.
            byte[] buf = new byte[1];
            Array arr = buf;

            byte startstop = 0x00;
            // Because value is a byte, the else branch is exactly the 0 case: for example, 5 gives
            // startstop 1 and busy true, while 0 gives startstop 0 and busy false.
            if (value > 0)
            {
                startstop = 0x01;
                m_DeviceBusy = true;
            }
            else // value == 0
            {
                m_DeviceBusy = false;
            }

            // Same transport choice as GetFlashModeExt, so a read and a write at the same moment
            // go over the same link.
            if (IsWiFiConnected())
            {
                m_wifiConnection.USBVendorRequestSet(ref arr, 40, startstop, value, out result);
            }
            else //Default USB connection
            {
                IUSBIOInterface3 ib = m_usbDevice as IUSBIOInterface3;
                // Both startstop and the raw value are passed, so the device gets the on/off state
                // and the mode number.
                ib.ClassOrVendorOutRequest(ref arr, 65536, 2, 0, 0, 40, startstop, value, out result);
            }
        }

        /// <summary>
        /// Fills the get-property table with one handler per property name, each key stored in
        /// upper case.
        /// </summary>
        private void InitGetPropertyTable()
        {
            // Keys are stored already upper-cased, so any lookup must upper-case the requested
            // name in the same way to find a match.
            m_getPropertyTable.Add("Manufactor".ToUpper(), new GetPropertyDelegate(GetManufactor));
            m_getPropertyTable.Add("SerialNumber".ToUpper(), new GetPropertyDelegate(GetSerialNumber));
            m_getPropertyTable.Add("DeviceType".ToUpper(), new GetPropertyDelegate(GetDeviceType));
            m_getPropertyTable.Add("TrueDeviceType".ToUpper(), new GetPropertyDelegate(GetTrueDeviceType));
            m_getPropertyTable.Add("MeasurementMode".ToUpper(), new GetPropertyDelegate(GetMeasurementMode));
            m_getPropertyTable.Add("DeltaMode".ToUpper(), new GetPropertyDelegate(GetDeltaMode));
            m_getPropertyTable.Add("HardwareVersion".ToUpper(), new GetPropertyDelegate(GetHardwareVersion));
            m_getPropertyTable.Add("DeviceGeneration".ToUpper(), new GetPropertyDelegate(GetDeviceGeneration));
            m_getPropertyTable.Add("FirmwareVersion".ToUpper(), new GetPropertyDelegate(GetFirmwareVersion));
            m_getPropertyTable.Add("FirmwareDate".ToUpper(), new GetPropertyDelegate(GetFirmwareDate));
            m_getPropertyTable.Add("DensityFilter".ToUpper(), new GetPropertyDelegate(GetDensityFilter));
            m_getPropertyTable.Add("WhiteReference".ToUpper(), new GetPropertyDelegate(GetWhiteReference));
            // Alias: "DensityWhiteReference" and "WhiteReference" both run GetWhiteReference and
            // give the same answer.
            m_getPropertyTable.Add("DensityWhiteReference".ToUpper(), new GetPropertyDelegate(GetWhiteReference));
            m_getPropertyTable.Add("PolarizationFilter".ToUpper(), new GetPropertyDelegate(GetPolarizationFilter));
            m_getPropertyTable.Add("Illuminant".ToUpper(), new GetPropertyDelegate(GetIlluminant));
            // ToUpperInvariant is used for this key, while earlier keys use the culture-based
            // ToUpper.
            m_getPropertyTable.Add("ColorimetricIlluminant".ToUpperInvariant(), new GetPropertyDelegate(GetColorimetricIlluminant));
            m_getPropertyTable.Add("ColorimetricObserver".ToUpperInvariant(), new GetPropertyDelegate(GetColorimetricObserver));
            m_getPropertyTable.Add("Observer".ToUpper(), new GetPropertyDelegate(GetObserver));
            m_getPropertyTable.Add("ColorimetricWhiteReference".ToUpperInvariant(), new GetPropertyDelegate(GetColorimetricWhiteReference));
            m_getPropertyTable.Add("ColorimetricPolarizationFilter".ToUpperInvariant(), new GetPropertyDelegate(GetColorimetricPolarizationFilter));
            m_getPropertyTable.Add("DeltaEFormula".ToUpper(), new GetPropertyDelegate(GetDeltaEFormula));
            m_getPropertyTable.Add("MeasurementCondition".ToUpperInvariant(), new GetPropertyDelegate(GetMeasurementCondition));
            m_getPropertyTable.Add("AutoPaperWhiteCalibration".ToUpper(), new GetPropertyDelegate(GetAutoPaperWhiteCalibration));
            m_getPropertyTable.Add("BatteryState".ToUpper(), new GetPropertyDelegate(GetBatteryState));
            m_getPropertyTable.Add("Slope".ToUpper(), new GetPropertyDelegate(GetSlope));
            // Sample, ScanSample and Reference each get the same set of fields, from DeviceType
            // through VarValues, in the same order, so a new field must be added to all three
            // groups.
            m_getPropertyTable.Add("SampleDeviceType".ToUpper(), new GetPropertyDelegate(GetSampleDeviceType));
            m_getPropertyTable.Add("SampleName".ToUpper(), new GetPropertyDelegate(GetSampleName));
            m_getPropertyTable.Add("SampleID".ToUpper(), new GetPropertyDelegate(GetSampleID));
            m_getPropertyTable.Add("SampleStatus".ToUpper(), new GetPropertyDelegate(GetSampleStatus));
            m_getPropertyTable.Add("SampleDateTime".ToUpper(), new GetPropertyDelegate(GetSampleDateTime));
            m_getPropertyTable.Add("SampleDensityMax".ToUpper(), new GetPropertyDelegate(GetSampleDensityMax));
            m_getPropertyTable.Add("SampleColor".ToUpper(), new GetPropertyDelegate(GetSampleColor));
            m_getPropertyTable.Add("SampleIlluminant".ToUpper(), new GetPropertyDelegate(GetSampleIlluminant));
            m_getPropertyTable.Add("SampleObserver".ToUpper(), new GetPropertyDelegate(GetSampleObserver));
            m_getPropertyTable.Add("SampleDensityFilter".ToUpper(), new GetPropertyDelegate(GetSampleDensityFilter));
            m_getPropertyTable.Add("SampleMeasurementMode".ToUpper(), new GetPropertyDelegate(GetSampleMeasurementMode));
            m_getPropertyTable.Add("SampleWhiteReference".ToUpper(), new GetPropertyDelegate(GetSampleWhiteReference));
            m_getPropertyTable.Add("SampleDeltaEFormula".ToUpper(), new GetPropertyDelegate(GetSampleDeltaEFormula));
            m_getPropertyTable.Add("SamplePolarizationFilter".ToUpper(), new GetPropertyDelegate(GetSamplePolarizationFilter));
            m_getPropertyTable.Add("SampleInfo".ToUpper(), new GetPropertyDelegate(GetSampleInfo));
            m_getPropertyTable.Add("SampleVarValues".ToUpper(), new GetPropertyDelegate(GetSampleVarValues));
            m_getPropertyTable.Add("ScanSampleDeviceType".ToUpper(), new GetPropertyDelegate(GetScanSampleDeviceType));
            m_getPropertyTable.Add("ScanSampleName".ToUpper(), new GetPropertyDelegate(GetScanSampleName));
            m_getPropertyTable.Add("ScanSampleID".ToUpper(), new GetPropertyDelegate(GetScanSampleID));
            m_getPropertyTable.Add("ScanSampleStatus".ToUpper(), new GetPropertyDelegate(GetScanSampleStatus));
            m_getPropertyTable.Add("ScanSampleDateTime".ToUpper(), new GetPropertyDelegate(GetScanSampleDateTime));
            m_getPropertyTable.Add("ScanSampleDensityMax".ToUpper(), new GetPropertyDelegate(GetScanSampleDensityMax));
            m_getPropertyTable.Add("ScanSampleColor".ToUpper(), new GetPropertyDelegate(GetScanSampleColor));
            m_getPropertyTable.Add("ScanSampleIlluminant".ToUpper(), new GetPropertyDelegate(GetScanSampleIlluminant));
            m_getPropertyTable.Add("ScanSampleObserver".ToUpper(), new GetPropertyDelegate(GetScanSampleObserver));
            m_getPropertyTable.Add("ScanSampleDensityFilter".ToUpper(), new GetPropertyDelegate(GetScanSampleDensityFilter));
            m_getPropertyTable.Add("ScanSampleMeasurementMode".ToUpper(), new GetPropertyDelegate(GetScanSampleMeasurementMode));
            m_getPropertyTable.Add("ScanSampleWhiteReference".ToUpper(), new GetPropertyDelegate(GetScanSampleWhiteReference));
            m_getPropertyTable.Add("ScanSampleDeltaEFormula".ToUpper(), new GetPropertyDelegate(GetScanSampleDeltaEFormula));
            m_getPropertyTable.Add("ScanSamplePolarizationFilter".ToUpper(), new GetPropertyDelegate(GetScanSamplePolarizationFilter));
            m_getPropertyTable.Add("ScanSampleInfo".ToUpper(), new GetPropertyDelegate(GetScanSampleInfo));
            m_getPropertyTable.Add("ScanSampleVarValues".ToUpper(), new GetPropertyDelegate(GetScanSampleVarValues));
            m_getPropertyTable.Add("ReferenceDeviceType".ToUpper(), new GetPropertyDelegate(GetReferenceDeviceType));
            m_getPropertyTable.Add("ReferenceName".ToUpper(), new GetPropertyDelegate(GetReferenceName));
            m_getPropertyTable.Add("ReferenceID".ToUpper(), new GetPropertyDelegate(GetReferenceID));
            m_getPropertyTable.Add("ReferenceStatus".ToUpper(), new GetPropertyDelegate(GetReferenceStatus));
            m_getPropertyTable.Add("ReferenceDateTime".ToUpper(), new GetPropertyDelegate(GetReferenceDateTime));
            m_getPropertyTable.Add("ReferenceDensityMax".ToUpper(), new GetPropertyDelegate(GetReferenceDensityMax));
            m_getPropertyTable.Add("ReferenceColor".ToUpper(), new GetPropertyDelegate(GetReferenceColor));
            m_getPropertyTable.Add("ReferenceIlluminant".ToUpper(), new GetPropertyDelegate(GetReferenceIlluminant));
            m_getPropertyTable.Add("ReferenceObserver".ToUpper(), new GetPropertyDelegate(GetReferenceObserver));
            m_getPropertyTable.Add("ReferenceDensityFilter".ToUpper(), new GetPropertyDelegate(GetReferenceDensityFilter));
            m_getPropertyTable.Add("ReferenceMeasurementMode".ToUpper(), new GetPropertyDelegate(GetReferenceMeasurementMode));
            m_getPropertyTable.Add("ReferenceWhiteReference".ToUpper(), new GetPropertyDelegate(GetReferenceWhiteReference));
            m_getPropertyTable.Add("ReferenceDeltaEFormula".ToUpper(), new GetPropertyDelegate(GetReferenceDeltaEFormula));
            m_getPropertyTable.Add("ReferencePolarizationFilter".ToUpper(), new GetPropertyDelegate(GetReferencePolarizationFilter));
            m_getPropertyTable.Add("ReferenceInfo".ToUpper(), new GetPropertyDelegate(GetReferenceInfo));
            m_getPropertyTable.Add("ReferenceVarValues".ToUpper(), new GetPropertyDelegate(GetReferenceVarValues));
            // Storage and library lists handed out through the same table.
            m_getPropertyTable.Add("SampleStorageList".ToUpperInvariant(), new GetPropertyDelegate(GetSampleStorageList));
            m_getPropertyTable.Add("SampleStorageNumberSamples".ToUpperInvariant(), new GetPropertyDelegate(GetSampleStorageNumberSamples));
            m_getPropertyTable.Add("ReferenceStorageList".ToUpperInvariant(), new GetPropertyDelegate(GetReferenceStorageList));
            m_getPropertyTable.Add("ReferenceStorageNumberReferences".ToUpperInvariant(), new GetPropertyDelegate(GetReferenceStorageNumberReferences));
            m_getPropertyTable.Add("LibStorageColorBookNames".ToUpperInvariant(), new GetPropertyDelegate(GetLibStorageColorBookNames));
            m_getPropertyTable.Add("LibStorageColorBookNamesPantone".ToUpperInvariant(), new GetPropertyDelegate(GetLibStorageColorBookNamesPantone));

            m_getPropertyTable.Add("NextServiceDate".ToUpperInvariant(), new GetPropertyDelegate(GetNextServiceDate));
            m_getPropertyTable.Add("LastDeviceCheck".ToUpperInvariant(), new GetPropertyDelegate(GetLastDeviceCheck));
            // Handler GeDeviceDateTime is registered under the key "DEVICEDATETIME".
            m_getPropertyTable.Add("DeviceDateTime".ToUpperInvariant(), new GetPropertyDelegate(GeDeviceDateTime));


            // WiFi link state and settings, including the auto-search flag and IP address that all
            // instances share.
            m_getPropertyTable.Add("WiFiIsConnected".ToUpperInvariant(), new GetPropertyDelegate(GetWiFiIsConnected));
            m_getPropertyTable.Add("WiFiAutoSearch".ToUpperInvariant(), new GetPropertyDelegate(GetWiFiAutoSearch));
            m_getPropertyTable.Add("WiFiIPAddress".ToUpperInvariant(), new GetPropertyDelegate(GetWiFiIPAddress));
            m_getPropertyTable.Add("WiFiSSID".ToUpperInvariant(), new GetPropertyDelegate(GetWiFiISSID));

            m_getPropertyTable.Add("DeviceIPAddress".ToUpperInvariant(), new GetPropertyDelegate(GetDeviceIPAddress));
            m_getPropertyTable.Add("DeviceWiFiNetMask".ToUpperInvariant(), new GetPropertyDelegate(GetDeviceWiFiNetMask));
            m_getPropertyTable.Add("DeviceWiFiSecurityMode".ToUpperInvariant(), new GetPropertyDelegate(GetDeviceWiFiSecurityMode));
            // Device-side WiFi settings; "DeviceWiFiPassword" is handled by GetDeviceWiFiPassword
            // like any other key.
            m_getPropertyTable.Add("DeviceWiFiPassword".ToUpperInvariant(), new GetPropertyDelegate(GetDeviceWiFiPassword));
            m_getPropertyTable.Add("DeviceWiFiDHCP".ToUpperInvariant(), new GetPropertyDelegate(GetDeviceWiFiDHCP));
            m_getPropertyTable.Add("DeviceWiFiNetworkType".ToUpperInvariant(), new GetPropertyDelegate(GetDeviceWiFiNetworkType));
            m_getPropertyTable.Add("DeviceWiFiEnable".ToUpperInvariant(), new GetPropertyDelegate(GetDeviceWiFiEnable));
            m_getPropertyTable.Add("DeviceWiFiInstalled".ToUpperInvariant(), new GetPropertyDelegate(GetDeviceWiFiInstalled));
            m_getPropertyTable.Add("WiFiScan".ToUpperInvariant(), new GetPropertyDelegate(GetWiFiScan));

            // Ping check settings that work with m_maxPingFails, m_wifiTimerInterval and
            // m_signalPingFails.
            m_getPropertyTable.Add("MaxPingFails".ToUpperInvariant(), new GetPropertyDelegate(GetMaxPingFails));
            m_getPropertyTable.Add("PingTimerInterval".ToUpperInvariant(), new GetPropertyDelegate(GetPingTimerInterval));
            m_getPropertyTable.Add("SignalPingFails".ToUpperInvariant(), new GetPropertyDelegate(GetSignalPingFails));

            // Last entry; a new key must not repeat any name above, or Add throws while the
            // constructor is running.
            m_getPropertyTable.Add("ExPressoMode".ToUpperInvariant(), new GetPropertyDelegate(GetExPressoMode));
        }
    }
}
