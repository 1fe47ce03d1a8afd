/*
 * Gives the SpectroDens device its string-keyed entry points. Three dictionaries map upper-cased
 * names to delegates for setting properties, sending messages and fetching value arrays.
 * GetProperty, SetProperty, SendMessage and GetValues check the busy flag or the connection state,
 * then dispatch into these dictionaries. Connect and Disconnect open and close the USB device and
 * its pipes and stop the timers. The private getters read single settings over USB vendor or
 * service requests and return either the value as text or an "Error: 0x…" text with a description.
 * Illuminant, observer, white reference and polarization filter are cached in the shared
 * m_illuminantObserver, which the GetColorimetric methods reuse and fill only when needed.
 */
using System;
using System.Linq;

using USBIOCOMLib;

using System.Xml.Serialization;
using System.Diagnostics;
using System.Timers;

using Zalterix.ColorLibrary;

namespace Zalterix.ZalterixDevices
{
    public partial class VeldeVan : IMeasurementDevice, IDisposable
    {
        #region Set Property Functions

        /// <summary>
        /// Inits the SetPropertyTable to have selections for settting custom strings vars and their 
        /// corresponding custom function.
        /// </summary>
        private void InitSetPropertyTable()
        {
            //!key of the property. These are the static set value variables.
            //!The value is a delegate that identifies a function perform the
            //!-set value function.

            m_setPropertyTable.Add("MeasurementMode".ToUpper(), new SetPropertyDelegate(SetMeasurementMode));
            // Dictionary.Add throws on a duplicate key, so each name must stay unique after
            // upper-casing. SetProperty upper-cases the caller's name before the lookup, so
            // matching ignores case. Each delegate receives only the raw value string, and the
            // string it returns goes back to the SetProperty caller unchanged.
            m_setPropertyTable.Add("DensityFilter".ToUpper(), new SetPropertyDelegate(SetDensityFilter));
            m_setPropertyTable.Add("WhiteReference".ToUpper(), new SetPropertyDelegate(SetWhiteReference));
            m_setPropertyTable.Add("PolarizationFilter".ToUpper(), new SetPropertyDelegate(SetPolarizationFilter));
            m_setPropertyTable.Add("Illuminant".ToUpper(), new SetPropertyDelegate(SetIlluminant));
            m_setPropertyTable.Add("Observer".ToUpper(), new SetPropertyDelegate(SetObserver));
            m_setPropertyTable.Add("DeltaEFormula".ToUpper(), new SetPropertyDelegate(SetDeltaEFormula));
            m_setPropertyTable.Add("DeltaMode".ToUpper(), new SetPropertyDelegate(SetDeltaMode));
            m_setPropertyTable.Add("AutoPaperWhiteCalibration".ToUpper(), new SetPropertyDelegate(SetAutoPaperWhiteCalibration));
            m_setPropertyTable.Add("MeasurementCondition".ToUpperInvariant(), new SetPropertyDelegate(SetMeasurementCondition));
            m_setPropertyTable.Add("DisableDisplayFunctions".ToUpperInvariant(), new SetPropertyDelegate(SetDisableDisplayFunctions));

            // Delete functions of Protocols
            m_setPropertyTable.Add("DeleteSampleNo".ToUpperInvariant(), new SetPropertyDelegate(SetDeleteSampleNo));
            // The sample, reference and library storage commands also go through the set path.
            // They are therefore refused with the busy error text while m_DeviceBusy is set, like
            // every other entry in this table.
            m_setPropertyTable.Add("DeleteAllSamples".ToUpperInvariant(), new SetPropertyDelegate(SetDeleteAllSamples));
            m_setPropertyTable.Add("RenameSampleStorage".ToUpperInvariant(), new SetPropertyDelegate(SetRenameSampleStorage));
            m_setPropertyTable.Add("ReadSampleStorage".ToUpperInvariant(), new SetPropertyDelegate(SetReadSampleStorage));
            m_setPropertyTable.Add("ReadSampleStorageRange".ToUpperInvariant(), new SetPropertyDelegate(SetReadSampleStorageRange));
            m_setPropertyTable.Add("AddSampleStorage".ToUpperInvariant(), new SetPropertyDelegate(SetAddSampleStorage));
            m_setPropertyTable.Add("DeleteReferenceNo".ToUpperInvariant(), new SetPropertyDelegate(SetDeleteReferenceNo));
            m_setPropertyTable.Add("DeleteAllReferences".ToUpperInvariant(), new SetPropertyDelegate(SetDeleteAllReferences));
            m_setPropertyTable.Add("RenameReferenceStorage".ToUpperInvariant(), new SetPropertyDelegate(SetRenameReferenceStorage));
            m_setPropertyTable.Add("ReadReferenceStorage".ToUpperInvariant(), new SetPropertyDelegate(SetReadReferenceStorage));
            m_setPropertyTable.Add("ReadReferenceStorageRange".ToUpperInvariant(), new SetPropertyDelegate(SetReadReferenceStorageRange));
            m_setPropertyTable.Add("AddReferenceStorage".ToUpperInvariant(), new SetPropertyDelegate(SetAddReferenceStorage));
            m_setPropertyTable.Add("ReadLibStorage".ToUpperInvariant(), new SetPropertyDelegate(SetReadLibStorage));
            m_setPropertyTable.Add("ReadLibStorageEntryNamesList".ToUpperInvariant(), new SetPropertyDelegate(SetReadLibStorageEntryNamesList));
            m_setPropertyTable.Add("ReadLibStorageEntry".ToUpperInvariant(), new SetPropertyDelegate(SetReadLibStorageEntry));
            m_setPropertyTable.Add("AddLibStorage".ToUpperInvariant(), new SetPropertyDelegate(SetAddLibStorage));
            m_setPropertyTable.Add("AddLibStorageEntry".ToUpperInvariant(), new SetPropertyDelegate(SetAddLibStorageEntry));
            m_setPropertyTable.Add("DeleteLibStorage".ToUpperInvariant(), new SetPropertyDelegate(SetDeleteLibStorage));
            m_setPropertyTable.Add("DeleteLibStorageEntry".ToUpperInvariant(), new SetPropertyDelegate(SetDeleteLibStorageEntry));
            m_setPropertyTable.Add("DeleteAllLibStorages".ToUpperInvariant(), new SetPropertyDelegate(SetDeleteAllLibStorages));
            m_setPropertyTable.Add("SelectLibStorage".ToUpperInvariant(), new SetPropertyDelegate(SetSelectLibStorage));
            m_setPropertyTable.Add("AddPantoneLibStorage".ToUpperInvariant(), new SetPropertyDelegate(SetAddPantoneLibStorage));
            m_setPropertyTable.Add("DeleteAllPantoneLibStorages".ToUpperInvariant(), new SetPropertyDelegate(SetDeleteAllPantoneLibStorages));

            // WiFi
            m_setPropertyTable.Add("WiFiAutoSearch".ToUpperInvariant(), new SetPropertyDelegate(SetWiFiAutoSearch));
            m_setPropertyTable.Add("WiFiIPAddress".ToUpperInvariant(), new SetPropertyDelegate(SetWiFiIPAddress));
            // The key is WiFiSSID and the handler is SetWiFiISSID. Callers pass the key, so the
            // handler's name never appears outside this table.
            m_setPropertyTable.Add("WiFiSSID".ToUpperInvariant(), new SetPropertyDelegate(SetWiFiISSID));
            m_setPropertyTable.Add("DeviceIPAddress".ToUpperInvariant(), new SetPropertyDelegate(SetDeviceIPAddress));
            m_setPropertyTable.Add("DeviceWiFiNetMask".ToUpperInvariant(), new SetPropertyDelegate(SetDeviceWiFiNetMask));
            m_setPropertyTable.Add("DeviceWiFiSecurityMode".ToUpperInvariant(), new SetPropertyDelegate(SetDeviceWiFiSecurityMode));
            m_setPropertyTable.Add("DeviceWiFiPassword".ToUpperInvariant(), new SetPropertyDelegate(SetDeviceWiFiPassword));
            m_setPropertyTable.Add("DeviceWiFiDHCP".ToUpperInvariant(), new SetPropertyDelegate(SetDeviceWiFiDHCP));
            m_setPropertyTable.Add("DeviceWiFiNetworkType".ToUpperInvariant(), new SetPropertyDelegate(SetDeviceWiFiNetworkType));
            m_setPropertyTable.Add("DeviceWiFiEnable".ToUpperInvariant(), new SetPropertyDelegate(SetDeviceWiFiEnable));
            m_setPropertyTable.Add("MaxPingFails".ToUpperInvariant(), new SetPropertyDelegate(SetMaxPingFails));
            m_setPropertyTable.Add("PingTimerInterval".ToUpperInvariant(), new SetPropertyDelegate(SetPingTimerInterval));
            m_setPropertyTable.Add("SignalPingFails".ToUpperInvariant(), new SetPropertyDelegate(SetSignalPingFails));

            // Update SpectroDens Firmware
            m_setPropertyTable.Add("UpdateDeviceVersion".ToUpperInvariant(), new SetPropertyDelegate(SetUpdateDeviceVersion));
            // Firmware update operations are reached only through SetProperty, so they share its
            // busy check and its unknown-name error text.
            m_setPropertyTable.Add("FlashUpdateDevice".ToUpperInvariant(), new SetPropertyDelegate(SetFlashUpdateDevice));
            m_setPropertyTable.Add("IsValidUpdateFile".ToUpperInvariant(), new SetPropertyDelegate(SetIsValidUpdateFile));
            m_setPropertyTable.Add("ExPressoMode".ToUpperInvariant(), new SetPropertyDelegate(SetExPressoMode));
            m_setPropertyTable.Add("ServiceLocale".ToUpperInvariant(), new SetPropertyDelegate(SetServiceLocale));
        }

        #endregion

        #region Send Message Functions

        /// <summary>
        /// Keys are upper-cased because SendMessage upper-cases the incoming name before the
        /// lookup. Each delegate receives the parameters string exactly as the caller passed it.
        /// The Crash key maps to SendSCrash.
        /// </summary>
        private void InitSendMessageTable()
        {
            //! key of the command in upper case. For identify for the message
            //! coming from the DLL the value is a delegate for identification of the
            //! command. SendMessageDelegate is used for calling the functions.

            m_sendMessageTable.Add("StartSample".ToUpper(), new SendMessageDelegate(SendStartSample));
            m_sendMessageTable.Add("StartReference".ToUpper(), new SendMessageDelegate(SendStartReference));
            m_sendMessageTable.Add("StartCalibration".ToUpper(), new SendMessageDelegate(SendStartCalibration));
            m_sendMessageTable.Add("StartScan".ToUpper(), new SendMessageDelegate(SendStartScan));
            m_sendMessageTable.Add("StopScan".ToUpper(), new SendMessageDelegate(SendStopScan));
            m_sendMessageTable.Add("PowerDown".ToUpper(), new SendMessageDelegate(SendPowerDown));
            m_sendMessageTable.Add("Crash".ToUpper(), new SendMessageDelegate(SendSCrash));
        }
        #endregion

        #region Get Values Functions

        /// <summary>
        /// Most entries come in pairs, a plain name and an _M012 variant, for the Sample,
        /// ScanSample and Reference families across CMYK, GraphD, Remission, Lab, LChab, Luv, XYZ
        /// and Lab99. Each delegate takes no arguments and returns a two-dimensional double array,
        /// which GetValues passes back unchanged.
        /// </summary>
        private void InitGetValuesTable()
        {
            m_getValuesTable.Add("SampleCMYK".ToUpper(), new GetValuesDelegate(GetValuesSampleCMYK));
            m_getValuesTable.Add("SampleCMYK_M012".ToUpper(), new GetValuesDelegate(GetValuesSampleCMYK_M012));

            m_getValuesTable.Add("SampleGraphD".ToUpper(), new GetValuesDelegate(GetValuesSampleGraphD));
            m_getValuesTable.Add("SampleGraphD_M012".ToUpper(), new GetValuesDelegate(GetValuesSampleGraphD_M012));

            m_getValuesTable.Add("SampleRemission".ToUpper(), new GetValuesDelegate(GetValuesSampleRemission));
            m_getValuesTable.Add("SampleRemission_M012".ToUpper(), new GetValuesDelegate(GetValuesSampleRemission_M012));

            m_getValuesTable.Add("SampleLab".ToUpper(), new GetValuesDelegate(GetValuesSampleLab));
            m_getValuesTable.Add("SampleLab_M012".ToUpper(), new GetValuesDelegate(GetValuesSampleLab_M012));

            m_getValuesTable.Add("SampleLChab".ToUpper(), new GetValuesDelegate(GetValuesSampleLChab));
            m_getValuesTable.Add("SampleLChab_M012".ToUpper(), new GetValuesDelegate(GetValuesSampleLChab_M012));

            m_getValuesTable.Add("SampleLuv".ToUpper(), new GetValuesDelegate(GetValuesSampleLuv));
            m_getValuesTable.Add("SampleLuv_M012".ToUpper(), new GetValuesDelegate(GetValuesSampleLuv_M012));

            m_getValuesTable.Add("SampleXYZ".ToUpper(), new GetValuesDelegate(GetValuesSampleXYZ));
            m_getValuesTable.Add("SampleXYZ_M012".ToUpper(), new GetValuesDelegate(GetValuesSampleXYZ_M012));

            m_getValuesTable.Add("SampleLab99".ToUpper(), new GetValuesDelegate(GetValuesSampleLab99));
            m_getValuesTable.Add("SampleLab99_M012".ToUpper(), new GetValuesDelegate(GetValuesSampleLab99_M012));

            // DeltaE is registered only for Sample and ScanSample, so asking GetValues for
            // ReferenceDeltaE falls through to the null result for unknown names.
            m_getValuesTable.Add("SampleDeltaE".ToUpperInvariant(), new GetValuesDelegate(GetValuesSampleDeltaE));

            m_getValuesTable.Add("ScanSampleCMYK".ToUpper(), new GetValuesDelegate(GetValuesScanSampleCMYK));
            m_getValuesTable.Add("ScanSampleCMYK_M012".ToUpper(), new GetValuesDelegate(GetValuesScanSampleCMYK_M012));

            m_getValuesTable.Add("ScanSampleGraphD".ToUpper(), new GetValuesDelegate(GetValuesScanSampleGraphD));
            m_getValuesTable.Add("ScanSampleGraphD_M012".ToUpper(), new GetValuesDelegate(GetValuesScanSampleGraphD_M012));

            m_getValuesTable.Add("ScanSampleRemission".ToUpper(), new GetValuesDelegate(GetValuesScanSampleRemission));
            m_getValuesTable.Add("ScanSampleRemission_M012".ToUpper(), new GetValuesDelegate(GetValuesScanSampleRemission_M012));

            m_getValuesTable.Add("ScanSampleLab".ToUpper(), new GetValuesDelegate(GetValuesScanSampleLab));
            m_getValuesTable.Add("ScanSampleLab_M012".ToUpper(), new GetValuesDelegate(GetValuesScanSampleLab_M012));

            m_getValuesTable.Add("ScanSampleLChab".ToUpper(), new GetValuesDelegate(GetValuesScanSampleLChab));
            m_getValuesTable.Add("ScanSampleLChab_M012".ToUpper(), new GetValuesDelegate(GetValuesScanSampleLChab_M012));

            m_getValuesTable.Add("ScanSampleLuv".ToUpper(), new GetValuesDelegate(GetValuesScanSampleLuv));
            m_getValuesTable.Add("ScanSampleLuv_M012".ToUpper(), new GetValuesDelegate(GetValuesScanSampleLuv_M012));

            m_getValuesTable.Add("ScanSampleXYZ".ToUpper(), new GetValuesDelegate(GetValuesScanSampleXYZ));
            m_getValuesTable.Add("ScanSampleXYZ_M012".ToUpper(), new GetValuesDelegate(GetValuesScanSampleXYZ_M012));

            m_getValuesTable.Add("ScanSampleLab99".ToUpper(), new GetValuesDelegate(GetValuesScanSampleLab99));
            m_getValuesTable.Add("ScanSampleLab99_M012".ToUpper(), new GetValuesDelegate(GetValuesScanSampleLab99_M012));

            m_getValuesTable.Add("ScanSampleDeltaE".ToUpperInvariant(), new GetValuesDelegate(GetValuesScanSampleDeltaE));

            m_getValuesTable.Add("ReferenceCMYK".ToUpper(), new GetValuesDelegate(GetValuesReferenceCMYK));
            m_getValuesTable.Add("ReferenceCMYK_M012".ToUpper(), new GetValuesDelegate(GetValuesReferenceCMYK_M012));

            m_getValuesTable.Add("ReferenceGraphD".ToUpper(), new GetValuesDelegate(GetValuesReferenceGraphD));
            m_getValuesTable.Add("ReferenceGraphD_M012".ToUpper(), new GetValuesDelegate(GetValuesReferenceGraphD_M012));

            m_getValuesTable.Add("ReferenceRemission".ToUpper(), new GetValuesDelegate(GetValuesReferenceRemission));
            m_getValuesTable.Add("ReferenceRemission_M012".ToUpper(), new GetValuesDelegate(GetValuesReferenceRemission_M012));

            m_getValuesTable.Add("ReferenceLab".ToUpper(), new GetValuesDelegate(GetValuesReferenceLab));
            m_getValuesTable.Add("ReferenceLab_M012".ToUpper(), new GetValuesDelegate(GetValuesReferenceLab_M012));

            m_getValuesTable.Add("ReferenceLChab".ToUpper(), new GetValuesDelegate(GetValuesReferenceLChab));
            m_getValuesTable.Add("ReferenceLChab_M012".ToUpper(), new GetValuesDelegate(GetValuesReferenceLChab_M012));

            m_getValuesTable.Add("ReferenceLuv".ToUpper(), new GetValuesDelegate(GetValuesReferenceLuv));
            m_getValuesTable.Add("ReferenceLuv_M012".ToUpper(), new GetValuesDelegate(GetValuesReferenceLuv_M012));

            m_getValuesTable.Add("ReferenceXYZ".ToUpper(), new GetValuesDelegate(GetValuesReferenceXYZ));
            m_getValuesTable.Add("ReferenceXYZ_M012".ToUpper(), new GetValuesDelegate(GetValuesReferenceXYZ_M012));

            m_getValuesTable.Add("ReferenceLab99".ToUpper(), new GetValuesDelegate(GetValuesReferenceLab99));
            m_getValuesTable.Add("ReferenceLab99_M012".ToUpper(), new GetValuesDelegate(GetValuesReferenceLab99_M012));


            // GrayGuide exists only for scans, so SampleGrayGuide or ReferenceGrayGuide yields
            // null from GetValues.
            m_getValuesTable.Add("ScanSampleGrayGuide".ToUpper(), new GetValuesDelegate(GetValuesScanSampleGrayGuide));

            // RGB has no _M012 variant; each of the three families gets a single entry.
            m_getValuesTable.Add("SampleRGB".ToUpperInvariant(), new GetValuesDelegate(GetValuesSampleRGB));
            m_getValuesTable.Add("ReferenceRGB".ToUpperInvariant(), new GetValuesDelegate(GetValuesReferenceRGB));
            m_getValuesTable.Add("ScanSampleRGB".ToUpperInvariant(), new GetValuesDelegate(GetValuesScanSampleRGB));
        }

        #endregion       

        #region Connect

        /// <summary>
        /// Connects and intializes the USB Port and the the requeired properties
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns>true if connection is established or error </returns>
        public bool Connect(string connectionString)
        {
            // The busy flag is cleared first, so a value left over from an earlier session cannot
            // make GetProperty, SetProperty or GetValues refuse work after reconnecting.
            m_DeviceBusy = false;

            InitDeviceProperties();

            // USBInit runs only after InitDeviceProperties has returned.
            USBInit();

            m_OpenUSBDeviceCompleted = true;

            // The assignment goes through the WiFiAutoSearch property, so whatever its setter does
            // runs as part of every Connect.
            WiFiAutoSearch = true;
            
            // Connect does not compute a result of its own; it reports whatever Connected holds
            // after the calls above.
            return Connected;
        }

        /// <summary>
        /// Maps the hardware version byte to a generation number: 6 and above gives 4, 4–5 gives 3,
        /// 2–3 gives 2, and 0–1 gives 1. For example, "5" fails the &gt;= 6 test and passes &gt;=
        /// 4, so m_SDGeneration becomes 3. When GetHardwareVersion returns its error text, TryParse
        /// fails and the generation stays 0.
        /// </summary>
        private void setDeviceGeneration()
        {
            m_SDGeneration = 0;
            int hardwareVersion = 0;
            if (Int32.TryParse(GetHardwareVersion(), out hardwareVersion))
            {
                if (hardwareVersion >= 6)
                {
                    m_SDGeneration = 4;
                }
                else if (hardwareVersion >= 4)
                {
                    m_SDGeneration = 3;
                }
                else if (hardwareVersion >= 2)
                {
                    m_SDGeneration = 2;
                }
                else
                {
                    m_SDGeneration = 1;
                }
            }
        }

        #endregion

        #region other Properies

        public string Description
        {
            get { return "SpectroDens"; }
        }
        /// <summary>
        /// Returns fixed text without touching the device. The private GetDeviceType method is the
        /// one that asks the device for its type.
        /// </summary>
        public string DeviceType
        {
            get { return "SpectroDens"; }
        }

        #endregion
        
        #region Disconnect

        /// <summary>
        /// Disables the three timers, and the WiFi connection timer when it exists, before closing
        /// the device and its three pipes, so they raise no further Elapsed events against closed
        /// handles. Only m_wifiConnectionTimer is null-checked; the other three are used as they
        /// are. The method returns true whenever it completes.
        /// </summary>
        public bool Disconnect()
        {
            //Timer off
            m_waitForBulkTimer.Enabled = false;
            m_waitForInterruptTimer.Enabled = false;
            m_requestAcknTimeOutTimer.Enabled = false;

            if (m_wifiConnectionTimer != null)
            {
                m_wifiConnectionTimer.Enabled = false;
            }

            m_usbDevice.CloseDevice();
            m_usbPipe_EP1_IN.CloseDevice();
            m_usbPipe_EP1_OUT.CloseDevice();
            m_usbPipe_EP2_INT_IN.CloseDevice();

            GC.Collect();

            // With Connected false, SendMessage and GetValues refuse work. GetProperty and
            // SetProperty check only the busy flag, not the connection.
            Connected = false;

            return (true);
        }

        #endregion

        #region GetDeviceCapability

        /// <summary>
        /// Throws for every call, whatever capabilityName is passed.
        /// </summary>
        public string[] GetDeviceCapability(string capabilityName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region GetManufactor

        private string GetManufactor()
        {
            // Constant text; no USB request is made.
            return "ZALTERIX GmbH";
        }

        #endregion

        #region GetProperty

        /// <summary>
        /// Passing direct as true skips the busy check. There is no connection check here, unlike
        /// SendMessage and GetValues. Both the busy case and an unknown name come back as error
        /// text, not as exceptions. The lookup upper-cases the name, so matching ignores case.
        /// </summary>
        public string GetProperty(string propertyName, bool direct = false )
        {
            if (m_DeviceBusy && !direct)
            {
                return "Error: 0x00001013" + Environment.NewLine + "Description: Device is busy.";
            }

            if (m_getPropertyTable.ContainsKey(propertyName.ToUpper()))
            {
                return m_getPropertyTable[propertyName.ToUpper()]();
            }

            return "Error: 0x00000002" + Environment.NewLine + "Description: Unknown property name";
        }

        #endregion

        #region SetProperty

        /// <summary>
        /// Works like GetProperty but has no direct bypass, so every set is refused while the busy
        /// flag is set. The handler's returned string is passed through unchanged.
        /// </summary>
        public string SetProperty(string propertyName, string value)
        {
            if (m_DeviceBusy)
            {
                return "Error: 0x00001013" + Environment.NewLine + "Description: Device is busy.";
            }

            if (m_setPropertyTable.ContainsKey(propertyName.ToUpper()))
            {
                return m_setPropertyTable[propertyName.ToUpper()].Invoke(value);
            }

            return "Error: 0x00000002" + Environment.NewLine + "Description: Unknown set property name";
        }

        #endregion

        #region SendMessage

        /// <summary>
        /// Checks only Connected, not the busy flag. A recognised name is written to the debug
        /// output and dispatched with the parameters string.
        /// </summary>
        public string SendMessage(string messageName, string parameters)
        {
            // no actions if not conncted to the device

            if (!Connected)
            {
                return "Error: 0x00001011" + Environment.NewLine + "Description: Device not connected.";
            }

            if (m_sendMessageTable.ContainsKey(messageName.ToUpper()))
            {
                Debug.WriteLine("Zalterix Send: " + messageName);
                return m_sendMessageTable[messageName.ToUpper()].Invoke(parameters);
            }

            // An unknown message name yields an empty string rather than error text, so callers
            // cannot tell it apart from a handler that itself returned an empty string.
            return "";
        }

        #endregion

        #region GetValues

        /// <summary>
        /// Returns null in three cases: not connected, busy, or an unknown valueType. Callers must
        /// check for null and cannot tell from the result which case occurred.
        /// </summary>
        public double[,] GetValues(string valueType)
        {
            if (!Connected || m_DeviceBusy)
            {
                return null;
            }

            Debug.WriteLine("GetValues: " + valueType);
            if (m_getValuesTable.ContainsKey(valueType.ToUpper()))
            {
                return m_getValuesTable[valueType.ToUpper()]();
            }

            return null;
        }

        /// <summary>
        /// The parameters argument is ignored; this overload behaves exactly like the one-argument
        /// version.
        /// </summary>
        public double[,] GetValues(string valueType, string parameters)
        {
            return GetValues(valueType);
        }

        #endregion

        #region IsConnected

        public bool IsConnected()
        {
            return Connected;
        }

        #endregion

        #region INotifyMessage
        public event WiFi.DeviceMessageEventHandler OnDeviceMessageHandler;
        #endregion

        #region Get Functions

        ///<summary>
        ///Reads the serial number of the device
        ///</summary>
        private string GetSerialNumber()
        {
            // The serial number comes from the shared string-request helper and is echoed to the
            // debug output before being returned as is.
            string value = GetStringValue(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_SERIENNUMMER);

            Debug.WriteLine("Serialnumber: " + value);

            return (value);
        }

        ///<summary>
        ///Reads the actual measurement mode (SpectroDens, Colorimeter) from the device
        ///</summary>
        private string GetMeasurementMode()
        {
            // The type argument of GetTypedValue selects the enum used to render the device's
            // reply for this service request.
            return (GetTypedValue<SpectroDens_Measurement_Modes>(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_MESSMODE));
        }

        ///<summary>
        ///Reads the actual device type from the device
        ///</summary>
        private string GetDeviceType()
        {
            return (GetTypedValue<SpectroDens_Device_Types>(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_DEVICE_TYPE));
        }

        ///<summary>
        ///Reads the internal device type from the device
        ///</summary>
        private string GetTrueDeviceType()
        {
            int lastError;
            int len = 64;

            Array InBuffer = GetUSBBuffer(64);

            // Reads up to 64 bytes with vendor request 8193. After the call, the code treats len
            // as the reply length and uses it to choose which byte to decode.
            USBVendorRequestGet(ref InBuffer, ref len, 64, 8193, 0, out lastError);

            if (lastError == 0)
            {
                // A two-byte reply carries the type in its second byte; any other length uses the
                // first byte. Enum.Parse accepts any decimal text, so a byte with no matching
                // member comes back as its digits: for example, 200 returns "200" when no member
                // has that value.
                if (len == 2)
                {
                    SpectroDens_Device_Types devicetype = (VeldeVan.SpectroDens_Device_Types)Enum.Parse(typeof(VeldeVan.SpectroDens_Device_Types), ((byte)InBuffer.GetValue(1)).ToString());
                    return (devicetype.ToString());
                }
                else
                {
                    return (((SpectroDens_Device_Types)Enum.Parse(typeof(SpectroDens_Device_Types), ((byte)InBuffer.GetValue(0)).ToString())).ToString());
                }
            }

            // The USB error code is printed as eight upper-case hex digits. For example, lastError
            // 31 gives "Error: 0x0000001F", a newline and the description.
            return ("Error: 0x" + String.Format("{0:X8}", lastError) + Environment.NewLine + "Description: USB error");
        }

        ///<summary>
        ///Reads the internal device generation from the device
        ///</summary>
        private string GetDeviceGeneration()
        {
            // Returns the value cached by setDeviceGeneration without a USB request. It stays 0
            // until that method has parsed a hardware version.
            return (m_SDGeneration.ToString());
        }

        ///<summary>
        ///Reads the actual measurement mode delta e from the device
        ///</summary>
        private string GetDeltaMode()
        {
            int lastError;
            int len = 64;

            Array InBuffer = GetUSBBuffer(64);

            USBVendorRequestGet(ref InBuffer, ref len, 64, 36864, 0, out lastError);

            if (lastError == 0)
            {
                // A successful reply with no bytes yields an empty string, not an error. Otherwise
                // the first byte is returned in decimal, so byte 2 gives "2".
                if (len > 0)
                {
                    return (((byte)InBuffer.GetValue(0)).ToString());
                }
                else
                {
                    return ("");
                }
            }

            return ("Error: 0x" + String.Format("{0:X8}", lastError) + Environment.NewLine + "Description: USB error");
        }

        ///<summary>
        ///Reads the hardware version from the device
        ///</summary>
        private string GetHardwareVersion()
        {
            int lastError;
            int len = 64;

            Array InBuffer = GetUSBBuffer(64);

            USBVendorRequestGet(ref InBuffer, ref len, 64, 8194, 0, out lastError);

            // Returns the first byte as decimal text, which is the string setDeviceGeneration
            // parses. The error text returned otherwise fails that parse and leaves the generation
            // at 0.
            if ((lastError == 0) && (len >= 1))
            {
                return (((byte)InBuffer.GetValue(0)).ToString());
            }
            
            return ("Error: 0x" + String.Format("{0:X8}", lastError) + Environment.NewLine + "Description: USB error");
        }

        ///<summary>
        ///Reads the firmware version from the device
        ///</summary>
        private string GetFirmwareVersion()
        {
            int lastError;
            int len = 64;

            Array InBuffer = GetUSBBuffer(64);

            USBVendorRequestGet(ref InBuffer, ref len, 64, 8195, 0, out lastError);

            if ((lastError == 0) && (len >= 1))
            {
                // Byte 1 is the whole part and byte 0 is added as hundredths, so bytes {12, 3}
                // give 3 + 0.12 = 3.12, printed as "3.12". The "##" pattern drops a zero whole
                // part, so bytes {5, 0} print as ".05".
                double firmware = ((byte)InBuffer.GetValue(1)) + (((byte)InBuffer.GetValue(0)) / 100f);

                return (string.Format("{0:##.00}", firmware));
            }

            return ("Error: 0x" + String.Format("{0:X8}", lastError) + Environment.NewLine + "Description: USB error");
        }

        ///<summary>
        ///Reads the firmware date from the device
        ///</summary>
        private string GetFirmwareDate()
        {
            int lastError;
            int len = 64;

            Array InBuffer = GetUSBBuffer(64);

            USBVendorRequestGet(ref InBuffer, ref len, 64, 8196, 0, out lastError);

            if ((lastError == 0) && (len >= 1))
            {
                // Every part is printed in lower-case hex, not decimal. The third byte is added to
                // 8192 (0x2000) before four-digit formatting, so bytes {0x1A, 0x0B, 0x5C} give
                // "1a.0b.205c".
                string firmware = string.Format("{0:x2}", ((byte)InBuffer.GetValue(0)));
                firmware += "." + string.Format("{0:x2}", ((byte)InBuffer.GetValue(1)));
                firmware += "." + string.Format("{0:x4}", (8192 + (byte)(InBuffer.GetValue(2))));

                return (firmware);
            }

            return ("Error: 0x" + String.Format("{0:X8}", lastError) + Environment.NewLine + "Description: USB error");
        }

        ///<summary>
        ///Reads the density filter from the device
        ///</summary>
        private string GetDensityFilter()
        {
            return GetTypedValue<FilterType>(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_DICHTEFILTER);
        }

        ///<summary>
        ///Reads the white reference from the device
        ///</summary>
        private string GetWhiteReference()
        {
            // The code treats the device's value as one above the matching WhiteRefType. The
            // parsed enum is therefore shifted down by one before being cached, and a shifted
            // NONE_WHITE is reported as "AUTO". If TryParse fails, whiteRef holds the enum's
            // default value, nothing is cached, and that default value is what the NONE_WHITE test
            // sees.
            string value = GetTypedValue<WhiteRefType>(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_WEISSBEZUG);
            // Whichever getter runs first creates the shared IlluminantObserver.
            // GetPolarizationFilter, GetIlluminant and GetObserver create it the same way, so none
            // of them depends on the others having run.
            if (m_illuminantObserver == null)
            {
                m_illuminantObserver = new IlluminantObserver();
            }

            WhiteRefType whiteRef;
            if (Enum.TryParse<WhiteRefType>(value, out whiteRef))
            {
                whiteRef = whiteRef -1;
                m_illuminantObserver.Reference = whiteRef;
            }

            if (whiteRef == WhiteRefType.NONE_WHITE)
            {
                return ("AUTO");
            }

            return (m_illuminantObserver.Reference.ToString());
        }

        ///<summary>
        ///Reads the polarization filter from the device
        ///</summary>
        private string GetPolarizationFilter()
        {
            int lastError;
            int len = 64;

            Array InBuffer = GetUSBBuffer(64);

            USBVendorRequestGet(ref InBuffer, ref len, 64, 12289, 0, out lastError);

            if (lastError == 0)
            {
                // Decodes the last byte of the reply, at index len - 1, and caches it as Polfilter
                // before returning its enum name.
                PolarizationFilterType polfilter = (PolarizationFilterType)Enum.Parse(typeof(PolarizationFilterType), ((byte)InBuffer.GetValue(len - 1)).ToString());
                if (m_illuminantObserver == null)
                {
                    m_illuminantObserver = new IlluminantObserver();
                }
                m_illuminantObserver.Polfilter = polfilter;

                return (polfilter.ToString());
            }

            return ("Error: 0x" + String.Format("{0:X8}", lastError) + Environment.NewLine + "Description: USB error");
        }

        ///<summary>
        ///Reads the illuminant from the device
        ///</summary>
        private string GetIlluminant()
        {

            string illuminant = GetTypedValue<IlluminantType>(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_LICHTART);

            IlluminantType illu;
            // A value is cached only when it parses as an IlluminantType. The string from
            // GetTypedValue is returned either way, so error text reaches the caller unchanged.
            if (Enum.TryParse<IlluminantType>(illuminant, out illu))
            {
                if (m_illuminantObserver == null)
                {
                    m_illuminantObserver = new IlluminantObserver();
                }
                m_illuminantObserver.Illuminant = illu;
            }

            return illuminant;
        }

        ///<summary>
        ///Reads the observer from the device
        ///</summary>
        private string GetObserver()
        {

            string observer = GetTypedValue<ObserverType>(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_WINKEL);

            ObserverType obs;
            // Follows the same rule as GetIlluminant: a parsable value updates the cached
            // Observer, and the raw string is returned regardless.
            if (Enum.TryParse<ObserverType>(observer, out obs))
            {
                if (m_illuminantObserver == null)
                {
                    m_illuminantObserver = new IlluminantObserver();
                }
                m_illuminantObserver.Observer = obs;
            }

            return observer;
        }

        ///<summary>
        ///Reads the deltae formula from the device
        ///</summary>
        private string GetDeltaEFormula()
        {
            return GetTypedValue<DeltaEFormulaType>(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_DE_FORMEL);
        }

        ///<summary>
        ///Reads the measurement condition from the device
        ///</summary>
        private string GetMeasurementCondition()
        {
            // Devices whose HardwareVersion is below 3 are reported as M0 without any USB request.
            // Only version 3 and above are asked for their measurement condition.
            if (HardwareVersion < 3)
            {
                return MeasurementConditionType.M0.ToString();
            }

            return (GetTypedValue<MeasurementConditionType>(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_MESSBEDINGUNG));
        }

        ///<summary>
        ///Reads the auto paper white calibration setting from the device
        ///</summary>
        private string GetAutoPaperWhiteCalibration()
        {
            // Uses GetByteValue rather than GetTypedValue, so no enum type is applied to this
            // setting's reply.
            return (GetByteValue(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_AUTO_WEISSKALIBRATION));
        }

        /// <summary>
        /// Gets the illuminant from the illuminant binding. If the value is not bound a query from device will be done.
        /// </summary>
        /// <returns>illuminant string</returns>
        private string GetColorimetricIlluminant()
        {
            // Queries the device only when the cache object is missing or its illuminant is still
            // Unknown. GetIlluminant refreshes the cache as a side effect, which is why the result
            // is then read from m_illuminantObserver. A reply containing "Error" becomes an empty
            // string.
            if (m_illuminantObserver == null || m_illuminantObserver.Illuminant == IlluminantType.Unknown)
            {
                string illumi = GetIlluminant();
                if (illumi.Contains("Error"))
                {
                    return "";
                }
            }

            return m_illuminantObserver.Illuminant.ToString();
        }

        /// <summary>
        /// Gets the observer from the illuminant binding. If the value is not bound a query from device will be done.
        /// </summary>
        /// <returns>observer string</returns>
        private string GetColorimetricObserver()
        {
            // Follows the same pattern for the observer, with ObserverType.Unknown marking a value
            // that has not been read yet.
            if (m_illuminantObserver == null || m_illuminantObserver.Observer == ObserverType.Unknown)
            {       
                string observer = GetObserver();
                if (observer.Contains("Error"))
                {
                    return "";
                }
            }

            return m_illuminantObserver.Observer.ToString();
        }

        /// <summary>
        /// Gets the white reference from the illuminant binding. If the value is not bound a query from device will be done.
        /// </summary>
        /// <returns>white reference string</returns>
        private string GetColorimetricWhiteReference()
        {
            // NONE_WHITE marks an unread reference here, so a cached NONE_WHITE triggers a fresh
            // device read every time. The result is the cached enum's name, so the "AUTO" text of
            // GetWhiteReference never reaches callers of this method.
            if (m_illuminantObserver == null || m_illuminantObserver.Reference == WhiteRefType.NONE_WHITE)
            {       
                string wtref = GetWhiteReference();
                if (wtref.Contains("Error"))
                {
                    return "";
                }
            }

            return m_illuminantObserver.Reference.ToString();
        }

        /// <summary>
        /// Get the polarization filter from the illuminant binding. If the value is not bound a query from device will be done.
        /// </summary>
        /// <returns>polarization filter string</returns>
        private string GetColorimetricPolarizationFilter()
        {
            // Only a missing cache object triggers a read. Once any getter has created
            // m_illuminantObserver, its Polfilter is returned as stored, even if
            // GetPolarizationFilter has never run.
            if (m_illuminantObserver == null)
            {       
                string polfil = GetPolarizationFilter();
                if (polfil.Contains("Error"))
                {
                    return "";
                }
            }

            return m_illuminantObserver.Polfilter.ToString();
        }

        #endregion
    }
}
