/*
 * Translates text commands into USB requests for a measurement device and returns text results.
 * Most setters parse a string parameter and check hardware version, device type or connection.
 * They then send a small byte payload as a vendor request, or a serialized measurement as a bulk
 * write. Success returns the parameter unchanged, and failure returns an "Error: 0x… /
 * Description: …" string, which several callers detect by searching for "Error". Color-library
 * commands refresh m_colorBookStatus through updateColorBookStatus before checking indexes against
 * it. Library writes are wrapped in SetFlashModeExt(1) and SetFlashModeExt(0).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Xml.Schema;

using Zalterix.ColorLibrary;

namespace Zalterix.ZalterixDevices
{
    #region Messmodi+Regelwerte

    public partial class VeldeVan : IMeasurementDevice, IDisposable
	{
        #region Methoden
        /// <summary>
        /// Asks the device to scan for WLAN networks and returns each one as "SSID;SecurityMode"
        /// followed by a tab, so two networks give two tab-terminated pairs with a trailing tab,
        /// and no networks give "". The hardware-version and USB checks return before
        /// m_wifiScanPending is touched. After it is set, every return path clears it again.
        /// </summary>
        private string GetWiFiScan()
        {
            if (HardwareVersion < 3)
            {
                return "Error: 0x00002160" + Environment.NewLine + "Description: Function not available with this hardware version";
            }

            if (IsUSBConnected == false)
            {
                return "Error: 0x00006005" + Environment.NewLine + "Description: Function only available while attached to USB.";
            }

            // Stays true from here until one of the return paths below clears it.
            m_wifiScanPending = true;

            // Arms the bulk-wait state before the request goes out. The WaitForBulkComplete and
            // WaitForBulkTimeOut flags polled below belong to this wait.
            InitWaitForBulk((int)USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_SCAN_WLAN);

            const int sizeOfDataBuffer = 2;
            int err;
            // The two-byte payload is whatever GetUSBBuffer returns for that size. The scan
            // request identifies the operation, not the buffer contents.
            Array arrayDataBuffer = GetUSBBuffer(sizeOfDataBuffer);

            // The fourth argument is 0 here. deleteStorageItem uses the same position to pass the
            // item index.
            USBVendorRequestSet(ref arrayDataBuffer, 64, (int)USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_SCAN_WLAN, 0, out err);

            if (err == 0)
            {

                // Polls until one of the two flags turns true, calling Application.DoEvents on
                // each pass so pending Windows Forms messages run. Other UI handlers can therefore
                // execute while this method is still waiting.
                while (!WaitForBulkComplete && !WaitForBulkTimeOut)
                {
                    System.Windows.Forms.Application.DoEvents();
                }

                // A timeout is checked first, so if both flags are set the call reports a timeout
                // rather than parsing data.
                if (WaitForBulkTimeOut)
                {
                    m_wifiScanPending = false;
                    return "Error: 0x00006060" + Environment.NewLine + "Description: WiFi list scan timed out.";
                }
                else
                {
                    // A null m_bulkBuffer after completion means no reply payload arrived, which
                    // is reported as a read error.
                    if (m_bulkBuffer != null)
                    {
                        DeviceObjectParser parser = new DeviceObjectParser();

                        // The "WLANLIST" key selects how DeviceObjectParser decodes the bulk
                        // bytes. The result is cast straight to WiFiList.
                        WiFiList wifiList = (WiFiList)parser.ParseValue("WLANLIST", m_bulkBuffer);

                        String value = "";
                        foreach (WiFiListItem wifiListEntry in wifiList.WifiListEntries)
                        {
                            // SSID and security mode are joined with ";" and each pair ends with a
                            // tab. Callers split on tab first, then on ";".
                            value += wifiListEntry.SSID + ";" + wifiListEntry.SecurityMode + "\t";
                        }

                        m_wifiScanPending = false;
                        return value;
                    }
                    else
                    {
                        m_wifiScanPending = false;
                        // Unlike the other errors in this file, code and description are on a
                        // single line here.
                        return "Error: 0x00006010 Description: Error reading device WiFi list";
                    }
                }

            }
            else
            {
                m_wifiScanPending = false;
                // The USB error is shown as eight hex digits, so err 31 yields "Error:
                // 0x0000001F".
                return "Error: 0x" + String.Format("{0:X8}", err) + Environment.NewLine + "Description: USB error";
            }
        }

        /// <summary>
        /// For the text "SCAN" in any letter case, library storage selection is first reset to 0
        /// through SetSelectLibStorage, whose reply is not checked. The mode itself is parsed
        /// case-insensitively as SpectroDens_Measurement_Modes and sent as one byte.
        /// </summary>
        private string SetMeasurementMode(string parameters)
		{
            if (parameters.ToUpperInvariant() == "SCAN")
            {
                this.SetSelectLibStorage(0.ToString());
            }
			return SetTypedValue<SpectroDens_Measurement_Modes>(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_MESSMODE, parameters);
		}

		/// <summary>
		/// Sends the density filter as the one-byte value of a FilterType member. An unknown name
		/// returns the density-filter parse error.
		/// </summary>
		private string SetDensityFilter(String parameters)
		{
            return SetTypedValue<FilterType>(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_DICHTEFILTER, parameters);
		}

		/// <summary>
		/// Sends the white reference as the one-byte value of a WhiteReferenceType member.
		/// </summary>
		private string SetWhiteReference(String parameters)
		{
            return SetTypedValue<WhiteReferenceType>(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_WEISSBEZUG, parameters);
		}

		/// <summary>
		/// Any reply containing "Error" is replaced by one fixed message, so both parse errors and
		/// USB errors reach the caller as this text without a code.
		/// </summary>
		private string SetPolarizationFilter(String parameters)
		{
			string result = SetTypedValue<PolarizationFilterType>(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_POLFILTER, parameters);

            if (result.Contains("Error"))
            {
                return "Current device measurement mode does not support setting polarization filter";
            }
            return result;
        }

        /// <summary>
        /// Keeps the cached m_illuminantObserver in step with the value being sent. If no cache
        /// exists yet, GetIlluminant runs first, and an error reply ends the call before anything
        /// is sent. Only a name that Enum.TryParse accepts updates the cache. The send below runs
        /// either way and reports its own parse error.
        /// </summary>
        private string SetIlluminant(String parameters)
        {
            IlluminantType illuminant;
            if (Enum.TryParse(parameters, out illuminant))
            {
                if (m_illuminantObserver == null)
                {
                    string reply = GetIlluminant();
                    if (reply.Contains("Error"))
                    {
                        return reply;
                    }
                    // The new cache object only gets its Illuminant set here. The reply of
                    // GetIlluminant is used solely as an error check.
                    m_illuminantObserver = new IlluminantObserver();
                }

                m_illuminantObserver.Illuminant = illuminant;
            }

            return SetTypedValue<IlluminantType>(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_LICHTART, parameters);
        }

        /// <summary>
        /// Same pattern as SetIlluminant for the observer. The cache is created after a successful
        /// GetObserver probe, its Observer is updated when the name parses, and the value is then
        /// sent through SetTypedValue.
        /// </summary>
        private string SetObserver(String parameters)
        {
            ObserverType observer;
            if (Enum.TryParse(parameters, out observer))
            {
                if (m_illuminantObserver == null)
                {
                    string reply = GetObserver();
                    if (reply.Contains("Error"))
                    {
                        return reply;
                    }
                    m_illuminantObserver = new IlluminantObserver();
                }

                m_illuminantObserver.Observer = observer;
            }

            return SetTypedValue<ObserverType>(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_WINKEL, parameters);
        }

        /// <summary>
        /// Sends the Delta E formula as the one-byte value of a DeltaEFormulaType member.
        /// </summary>
        private string SetDeltaEFormula(String parameters)
		{
			return SetTypedValue<DeltaEFormulaType>(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_DE_FORMEL, parameters);
		}

        /// <summary>
        /// Available only from hardware version 3. On older hardware, the version error returns
        /// before any parsing.
        /// </summary>
        private string SetMeasurementCondition(String parameters)
        {
            if (HardwareVersion < 3)
            {
                return "Error: 0x00002160" + Environment.NewLine + "Description: Function not available with this hardware version";
            }

            string result = SetTypedValue<MeasurementConditionType>(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_MESSBEDINGUNG, parameters);

            // Parse failures and USB failures are both reported with this single mode-related
            // message.
            if (result.Contains("Error"))
            {
                return "Current device measurement mode does not support setting measurement condition";
            }
            return result;
        }
        /// <summary>
        /// Builds a 16-bit mask that starts with FUNCTION_REFERENCE. For each of the seven keywords
        /// that does not appear in the parameter, the matching _DISABLE bit is added. Matching is a
        /// case-insensitive substring test, so naming a function keeps it enabled. "Library;Tool"
        /// leaves LIBRARY and TOOL enabled and disables the other five, and an empty string
        /// disables all seven.
        /// </summary>
        private string SetDisableDisplayFunctions(String parameters)
        {
            ushort value = (ushort)(FUNCTION_BIT_MASK.FUNCTION_REFERENCE);
            if (!parameters.ToUpperInvariant().Contains("REFERENCE"))
            {
                value |= (ushort)FUNCTION_BIT_MASK.FUNCTION_REFERENCE_DISABLE;
            }
            if (!parameters.ToUpperInvariant().Contains("DELTAMODE"))
            {
                value |= (ushort)FUNCTION_BIT_MASK.FUNCTION_DELTAMODE_DISABLE;
            }
            if (!parameters.ToUpperInvariant().Contains("AVERAGE"))
            {
                value |= (ushort)FUNCTION_BIT_MASK.FUNCTION_AVERAGE_DISABLE;
            }
            if (!parameters.ToUpperInvariant().Contains("LIBRARY"))
            {
                value |= (ushort)FUNCTION_BIT_MASK.FUNCTION_LIB_DISABLE;
            }
            if (!parameters.ToUpperInvariant().Contains("TOOL"))
            {
                value |= (ushort)FUNCTION_BIT_MASK.FUNCTION_TOOL_DISABLE;
            }
            if (!parameters.ToUpperInvariant().Contains("SETTINGS"))
            {
                value |= (ushort)FUNCTION_BIT_MASK.FUNCTION_SETTINGS_DISABLE;
            }
            if (!parameters.ToUpperInvariant().Contains("MEASUREMENTMODE"))
            {
                value |= (ushort)FUNCTION_BIT_MASK.FUNCTION_MEASUREMENTMODE_DISABLE;
            }

            // The mask is packed little-endian, low byte first. A value of 0x0123 becomes {0x23,
            // 0x01}.
            byte[] byteArray = new byte[2];
            int valueI = (int)value;
            byteArray[1] = (byte)((valueI & 0xFF00) >> 8);
            byteArray[0] = (byte)(valueI & 0xFF);
            Array arrayDataBuffer = byteArray;

            int err = 0;
            USBVendorRequestSet(ref arrayDataBuffer, 64, (int)USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_DISABLE_DISPLAY_FUNCTIONS, 0, out err);

            if (err == 0)
            {
                return parameters;
            }

            return "Error: 0x00002002" + Environment.NewLine + "Description: Unable to parse integer value.";
        }
        /// <summary>
        /// Sends the delta mode as one byte, so only "0" to "255" are accepted.
        /// </summary>
        private string SetDeltaMode(String parameters)
        {
            return SetByteValue(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_DELTA_MODE, parameters);
        }
        /// <summary>
        /// Sends the automatic paper-white calibration setting as one byte, with the same 0–255
        /// rule as SetDeltaMode.
        /// </summary>
        private string SetAutoPaperWhiteCalibration(String parameters)
        {
            return SetByteValue(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_AUTO_WEISSKALIBRATION, parameters);
        }

        /// <summary>
        /// Generic enum setter. The parameter is parsed case-insensitively as a member of T, only
        /// the low byte of its numeric value is sent, and on success the parameter string comes
        /// back unchanged. A member with value 2 is sent as {0x02}. Any exception inside the try,
        /// from parsing or from the USB call, is turned into the type-specific parse error by
        /// GetParseErrorCode.
        /// </summary>
        private string SetTypedValue<T>(USB_SERVICE_REQUESTS request, string parameters)
        {
            try
            {
                int err;

                // Enum.Parse also accepts a numeric string and comma-separated member names, so
                // the input is not limited to one member name.
                int data = (int)Enum.Parse(typeof(T), parameters, true);
                byte[] byteArray = { (byte)data };
                Array arrayDataBuffer = byteArray;

                USBVendorRequestSet(ref arrayDataBuffer, 64, (int)request, 0, out err);
                if (err == 0)
                {
                    return parameters;
                }
                return "Error: 0x" + String.Format("{0:X8}", err) + Environment.NewLine + "Description: USB error";

            }
            catch
            {
                return GetParseErrorCode(typeof(T));
            }
        }

        /// <summary>
        /// Byte setter. Byte.Parse rejects values outside 0–255, so "256" or "-1" throws and ends
        /// in GetParseErrorCode(typeof(Byte)). That type is not in the switch, so the caller gets
        /// "Unable to parse type System.Byte.".
        /// </summary>
        private string SetByteValue(USB_SERVICE_REQUESTS request, string parameters)
        {
            try
            {
                int err;

                byte data = (byte)Byte.Parse(parameters);
                byte[] byteArray = { (byte)data };
                Array arrayDataBuffer = byteArray;

                USBVendorRequestSet(ref arrayDataBuffer, 64, (int)request, 0, out err);
                if (err == 0)
                {
                    return parameters;
                }
                return "Error: 0x" + String.Format("{0:X8}", err) + Environment.NewLine + "Description: USB error";

            }
            catch
            {
                return GetParseErrorCode(typeof(Byte));
            }
        }

        /// <summary>
        /// Serializes any object with DeviceObjectParser.ToByteArray and sends it as a vendor
        /// request. Unlike the string setters, it returns the raw USB error number, where 0 means
        /// success.
        /// </summary>
        private int SetValue(USB_SERVICE_REQUESTS request, object parameter)
        {
            int err;

            DeviceObjectParser o = new DeviceObjectParser();
            byte[] byteArray = o.ToByteArray(parameter);

            // A null serialization result is sent as an empty payload rather than passing null to
            // the USB call.
            if (byteArray == null)
            {
                byteArray = new byte[0];
            }

            Array arrayDataBuffer = byteArray;

            USBVendorRequestSet(ref arrayDataBuffer, 64, (int)request, 0, out err);
            return err;
        }

        /// <summary>
        /// Maps the full CLR name of T to a fixed error code. Types nested in VeldeVan appear with
        /// a "+" separator, because that is how Type.ToString names nested types. Renaming or
        /// moving any listed type silently sends its errors to the 0x000021FF default branch.
        /// </summary>
        private string GetParseErrorCode(Type T)
        {
            string result = "";
            switch (T.ToString())
            {
                case "Zalterix.ColorLibrary.FilterType":
                    result = "Error: 0x00002101" + Environment.NewLine + "Description: Unable to parse density filter.";
                    break;
                case "Zalterix.ColorLibrary.WhiteReferenceType":
                    result = "Error: 0x00002102" + Environment.NewLine + "Description: Unable to parse white reference.";
                    break;
                case "Zalterix.ColorLibrary.PolarizationFilterType":
                    result = "Error: 0x00002103" + Environment.NewLine + "Description: Unable to parse polarization filter.";
                    break;
                case "Zalterix.ColorLibrary.IlluminantType":
                    result = "Error: 0x00002104" + Environment.NewLine + "Description: Unable to parse illuminant.";
                    break;
                case "Zalterix.ColorLibrary.ObserverType":
                    result = "Error: 0x00002105" + Environment.NewLine + "Description: Unable to parse observer.";
                    break;
                case "Zalterix.ZalterixDevices.VeldeVan+SpectroDens_Measurement_Modes":
                    result = "Error: 0x00002106" + Environment.NewLine + "Description: Unable to parse measurement mode.";
                    break;
                case "Zalterix.ZalterixDevices.VeldeVan+MeasurementConditionType":
                    result = "Error: 0x0000210A" + Environment.NewLine + "Description: Unable to parse measurement condition.";
                    break;
                case "Zalterix.ColorLibrary.DeltaEFormulaType":
                    result = "Error: 0x0000210B" + Environment.NewLine + "Description: Unable to parse DeltaE formula.";
                    break;

                default:
                    result = "Error: 0x000021FF" + Environment.NewLine + "Description: Unable to parse type " + T.ToString() + ".";
                    break;
            }
            return result;
        }
        /// <summary>
        /// Deletes one stored reference by its zero-based index. The index must be below the count
        /// that GetReferenceStorageNumberReferences returns as text, so with 5 references the
        /// accepted upper index is 4. On success the parameter is returned; otherwise the text from
        /// deleteStorageItem is returned.
        /// </summary>
        private string SetDeleteReferenceNo(string parameters)
        {
            if (!this.Connected)
            {
                return "Error: 0x00001011" + Environment.NewLine + "Description: Device not connected.";
            }

            int noToDelete = -1;

            if (!Int32.TryParse(parameters, out noToDelete))
            {
                return "Error: 0x00002002" + Environment.NewLine + "Description: Unable to parse integer value.";
            }

            // The count comes back as a string and is converted with Int32.Parse on every call, so
            // each delete asks the device for the current count first.
            if (noToDelete >= Int32.Parse(this.GetReferenceStorageNumberReferences()))
            {
                return "Error: 0x00005130" + Environment.NewLine + "Description: Storage index too high.";
            }

            string deleteError = deleteStorageItem(noToDelete, (int)USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_REFERENZ_LOESCHEN);

            // deleteStorageItem signals success with an empty string, which is why this test
            // compares against "" rather than searching for "Error".
            if (deleteError != "")
            {
                return deleteError;
            }
            return parameters;
        }
        /// <summary>
        /// Same steps as SetDeleteReferenceNo for the sample store. The count comes from
        /// GetSampleStorageNumberSamples and the sample delete request is used.
        /// </summary>
        private string SetDeleteSampleNo(string parameters)
        {
            if (!this.Connected)
            {
                return "Error: 0x00001011" + Environment.NewLine + "Description: Device not connected.";
            }

            int noToDelete = -1;

            if (!Int32.TryParse(parameters, out noToDelete))
            {
                return "Error: 0x00002002" + Environment.NewLine + "Description: Unable to parse integer value.";
            }

            if (noToDelete >= Int32.Parse(this.GetSampleStorageNumberSamples()))
            {
                return "Error: 0x00005130" + Environment.NewLine + "Description: Storage index too high.";
            }

            string deleteError = deleteStorageItem(noToDelete, (int)USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_PROBE_LOESCHEN);

            if (deleteError != "")
            {
                return deleteError;
            }
            return parameters;
        }
        /// <summary>
        /// Shared single-item delete. Basic devices are refused by comparing the device type string
        /// with the SPECTRODENS_BASIC enum name. The item index travels in the fourth argument of
        /// the vendor request, and the payload is one zero byte. Returns "" on success or a USB
        /// error text.
        /// </summary>
        private string deleteStorageItem(int noToDelete, int request)
        {
            if (GetDeviceType() == SpectroDens_Device_Types.SPECTRODENS_BASIC.ToString())
            {
                return "Error: 0x00005025" + Environment.NewLine + "Description: Function not available on SpectroDens Basic";
            }

            byte[] byteArray = { 0 };
            Array arr = byteArray;
            int err = 0;

            USBVendorRequestSet(ref arr, 64, request, noToDelete, out err);

            if (err == 0)
            {
                return "";
            }

            return "Error: 0x" + String.Format("{0:X8}", err) + Environment.NewLine + "Description: USB error";
        }

        /// <summary>
        /// Shared delete-all. The device-type check runs before the connection check, the reverse
        /// of the single-item deletes. On success the caller's parameter text is returned
        /// unchanged.
        /// </summary>
        private string deleteAllStorageItems(string parameters, int request)
        {
            int err;
            byte[] byteArray = { 0 };
            Array arr = byteArray;

            if (GetDeviceType() == SpectroDens_Device_Types.SPECTRODENS_BASIC.ToString())
            {
                return "Error: 0x00005025" + Environment.NewLine + "Description: Function not available on SpectroDens Basic";
            }

            if (!this.Connected)
            {
                return "Error: 0x00001011" + Environment.NewLine + "Description: Device not connected.";
            }

            USBVendorRequestSet(ref arr, 64, request, 0, out err);
            if (err == 0)
            {
                return parameters;
            }

            return "Error: 0x" + String.Format("{0:X8}", err) + Environment.NewLine + "Description: USB error";
        }

        /// <summary>
        /// Clears the whole reference store through deleteAllStorageItems.
        /// </summary>
        private string SetDeleteAllReferences(string parameters)
        {
            return deleteAllStorageItems(parameters, (int)USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_REFERENZ_ALLE_LOESCHEN);
        }
        /// <summary>
        /// Clears the whole sample store through deleteAllStorageItems.
        /// </summary>
        private string SetDeleteAllSamples(string parameters)
        {
            return deleteAllStorageItems(parameters, (int)USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_PROBE_ALLE_LOESCHEN);
        }

        /// <summary>
        /// Reads one stored reference by index through readStorage.
        /// </summary>
        private string SetReadReferenceStorage(String parameters)
        {
            return readStorage(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_REFERENZ_SPEICHER, parameters);
        }

        /// <summary>
        /// Reads one stored sample by index through readStorage.
        /// </summary>
        private string SetReadSampleStorage(String parameters)
        {
            return readStorage(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_PROBE_SPEICHER, parameters);
        }

        /// <summary>
        /// Reads one stored measurement. The index must parse as a UInt16 (0 to 65535) before the
        /// connection is even checked. The text from readStoredMeasurementFromDevice is returned,
        /// and the SDMeasurement it fills through ref is not used further here.
        /// </summary>
        private string readStorage(USB_SERVICE_REQUESTS request, String parameters)
        {
            if (GetDeviceType() == SpectroDens_Device_Types.SPECTRODENS_BASIC.ToString())
            {
                return "Error: 0x00005025" + Environment.NewLine + "Description: Function not available on SpectroDens Basic";
            }

            ushort index = 0;
            if (UInt16.TryParse(parameters, out index))
            {
                if (!this.Connected)
                {
                    return "Error: 0x00001011" + Environment.NewLine + "Description: Device not connected.";
                }
                SDMeasurement measurement = new SDMeasurement();
                return readStoredMeasurementFromDevice(request, index, ref measurement);
            }
            else
            {
                return "Error: 0x00002002" + Environment.NewLine + "Description: Unable to parse integer value.";
            }
        }

        /// <summary>
        /// Reads a range of samples through readStorageRange with the variable-length sample
        /// request.
        /// </summary>
        private string SetReadSampleStorageRange(String parameters)
        {
            return readStorageRange(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_PROBE_SPEICHER_VAR, parameters);
        }

        /// <summary>
        /// Reads a range of references through readStorageRange with the variable-length reference
        /// request.
        /// </summary>
        private string SetReadReferenceStorageRange(String parameters)
        {
            return readStorageRange(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_REFERENZ_SPEICHER_VAR, parameters);
        }

        /// <summary>
        /// Expects exactly two integers, start and end, separated by ";", "," or spaces. Empty
        /// pieces are dropped, so "3, 7" gives start 3 and end 7, while "3" or "3;7;9" fail with
        /// 0x00005010. The two values go to readStorageRangeFromDevice without any ordering check
        /// here.
        /// </summary>
        private string readStorageRange(USB_SERVICE_REQUESTS request, String parameters)
        {
            if (GetDeviceType() == SpectroDens_Device_Types.SPECTRODENS_BASIC.ToString())
            {
                return "Error: 0x00005025" + Environment.NewLine + "Description: Function not available on SpectroDens Basic";
            }

            string[] parameterString = parameters.Split(new string[] { ";", ",", " " }, StringSplitOptions.RemoveEmptyEntries);
            if (parameterString.Length != 2)
            {
                return "Error: 0x00005010" + Environment.NewLine + "Description: Starting and Ending index required.";
            }
            int start = 0;
            int end = 0;



            if (!Int32.TryParse(parameterString[0], out start))
            {
                return "Error: 0x00005010" + Environment.NewLine + "Description: Starting and Ending index required.";
            }
            if (!Int32.TryParse(parameterString[1], out end))
            {
                return "Error: 0x00005010" + Environment.NewLine + "Description: Starting and Ending index required.";
            }

            if (!this.Connected)
            {
                return "Error: 0x00001011" + Environment.NewLine + "Description: Device not connected.";
            }
            List<SDMeasurement> measurementList = new List<SDMeasurement>();
            return readStorageRangeFromDevice(request, start, end, ref measurementList);
        }


        private string SetAddSampleStorage(String parameters)
        {
            return addStorage(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_PROBE_SPEICHER_HINZUFUEGEN, parameters);
        }
        private string SetAddReferenceStorage(String parameters)
        {
            return addStorage(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_REFERENZ_SPEICHER_HINZUFUEGEN, parameters);
        }
        /// <summary>
        /// Stores a new sample or reference from XML text. The split-count test only ensures at
        /// least three tokens; the whole unsplit parameter is what SDMeasurement.FromXml parses. A
        /// null result returns the message FromXml wrote into errorMessage.
        /// </summary>
        private string addStorage(USB_SERVICE_REQUESTS request, String parameters)
        {
            if (GetDeviceType() == SpectroDens_Device_Types.SPECTRODENS_BASIC.ToString())
            {
                return "Error: 0x00005025" + Environment.NewLine + "Description: Function not available on SpectroDens Basic";
            }

            string[] parameterString = parameters.Split(new string[] { ";", ",", " " }, StringSplitOptions.RemoveEmptyEntries);
            if (parameterString.Length < 3)
            {
                return "Error: 0x00005030" + Environment.NewLine + "Description: Malformed data. Expecting XML notation including name, data types and data values";
            }

            string errorMessage = "";

            SDMeasurement measurement = SDMeasurement.FromXml(parameters, ref errorMessage);
            if (measurement == null)
            {
                return errorMessage;
            }

            // References are always stored with CIE2000 as their Delta E formula, whatever the XML
            // specified.
            if (request == USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_REFERENZ_SPEICHER_HINZUFUEGEN)
            {
                measurement.DeltaEFormula = DeltaEFormulaType.CIE2000;
            }

            MeasurementData measurementData = new MeasurementData(measurement);
            // The measurement is serialized into a bulk frame with index 0 and written to the EP1
            // OUT pipe, not sent as a vendor request.
            byte[] sendBuffer = createBulkBuffer((ushort)request, 0, measurementData.Serialize());

            Array arr = sendBuffer;
            int err = 0;

            m_usbPipe_EP1_OUT.WriteData(ref arr, 0, out err);

            if (err == 0)
            {
                return parameters;
            }

            return "Error: 0x" + String.Format("{0:X8}", err) + Environment.NewLine + "Description: USB error";
        }

        /// <summary>
        /// Renames a stored reference; the reference storage request is used both to read the entry
        /// and to write it back.
        /// </summary>
        private string SetRenameReferenceStorage(string parameters)
        {
            return SetRenameMeasDataStorage(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_REFERENZ_SPEICHER, parameters);
        }

        /// <summary>
        /// Renames a stored sample, using the sample storage request for both read and write.
        /// </summary>
        private string SetRenameSampleStorage(String parameters)
        {
            return SetRenameMeasDataStorage(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_PROBE_SPEICHER, parameters);
        }

        /// <summary>
        /// Renames a stored entry by reading it, replacing its Name, and writing the whole
        /// measurement back to the same index as a bulk frame. The input must be exactly
        /// "index;name" (or with "," or a space), so a name cannot contain those separators.
        /// </summary>
        private string SetRenameMeasDataStorage(USB_SERVICE_REQUESTS request, String parameters)
        {
            if (GetDeviceType() == SpectroDens_Device_Types.SPECTRODENS_BASIC.ToString())
            {
                return "Error: 0x00005025" + Environment.NewLine + "Description: Function not available on SpectroDens Basic";
            }

            string[] parameterString = parameters.Split(new string[] { ";", ",", " " }, StringSplitOptions.RemoveEmptyEntries);
            if (parameterString.Length != 2)
            {
                return "Error: 0x00005015" + Environment.NewLine + "Description: Storage index and new Storage name required.";
            }
            int index = 0;

            if (!Int32.TryParse(parameterString[0], out index))
            {
                return "Error: 0x00005020" + Environment.NewLine + "Description: Unable to parse Storage index.";
            }

            string name = parameterString[1];

            // Names are rejected by SDMeasurement.containsUnallowedCharacters before any device
            // traffic happens.
            if (SDMeasurement.containsUnallowedCharacters(name))
            {
                return "Error: 0x00005055" + Environment.NewLine + "Description: Storage name contains unallowed characters. Only ASCII characters allowed";
            }

            string errorMessage = "";

            // The existing measurement is read back first so that every field except the name is
            // written back unchanged.
            SDMeasurement measurement = ReadMeasDataStorage(request, index, ref errorMessage);
            if (measurement == null)
            {
                return errorMessage;
            }


            measurement.Name = name;
            MeasurementData measurementData = new MeasurementData(measurement);
            byte[] sendBuffer = createBulkBuffer((ushort)request, (ushort)index, measurementData.Serialize());

            Array arr = sendBuffer;
            int err = 0;

            m_usbPipe_EP1_OUT.WriteData(ref arr, 0, out err);

            if (err != 0)
            {
                return "Error: 0x" + String.Format("{0:X8}", err) + Environment.NewLine + "Description: USB error";
            }

            return parameters;
        }

        /// <summary>
        /// Reads a whole color library. Input is "index" or "index;mode", where mode is a
        /// MeasurementModeType name matched case-sensitively and defaulting to CIELab. With three
        /// or more tokens only the index is used and the mode stays CIELab.
        /// </summary>
        private string SetReadLibStorage(String parameters)
        {
            if (!this.Connected)
            {
                return "Error: 0x00001011" + Environment.NewLine + "Description: Device not connected.";
            }

            if (GetDeviceType() == SpectroDens_Device_Types.SPECTRODENS_BASIC.ToString())
            {
                return "Error: 0x00005025" + Environment.NewLine + "Description: Function not available on SpectroDens Basic";
            }

            string[] parameterString = parameters.Split(new string[] { ";", ",", " " }, StringSplitOptions.RemoveEmptyEntries);
            ushort index = 0;
            MeasurementModeType measurementMode = MeasurementModeType.CIELab;
            if (parameterString.Length == 0)
            {
                return "Error: 0x00002002" + Environment.NewLine + "Description: Unable to parse integer value.";
            }
            if (!(parameterString.Length < 1))
            {
                if (!UInt16.TryParse(parameterString[0], out index))
                {
                    return "Error: 0x00002002" + Environment.NewLine + "Description: Unable to parse integer value.";
                }
            }
            if (parameterString.Length == 2)
            {
                if (!UInt16.TryParse(parameterString[0], out index))
                {
                    return "Error: 0x00002002" + Environment.NewLine + "Description: Unable to parse integer value.";
                }
                try
                {
                    measurementMode = (MeasurementModeType)Enum.Parse(typeof(MeasurementModeType), parameterString[1]);
                }
                catch (Exception)
                {
                    return "Error: 0x00005070" + Environment.NewLine + "Description: Unable to parse measurment mode.";
                }
            }

            String err = "";

            // Refreshes m_colorBookStatus from the device; the NumberColorBooks check below relies
            // on this fresh status.
            if (!updateColorBookStatus(ref err))
            {
                return err;
            }

            // Indexes are zero-based, so with 3 libraries the accepted values are 0 to 2.
            if (index >= m_colorBookStatus.NumberColorBooks)
            {
                return "Error: 0x00005090" + Environment.NewLine + "Description: Colorbook index too high.";
            }

            ColorLibrary colorBook = new ColorLibrary();

            return readColorBookFromDevice(index, measurementMode, ref colorBook, false);
        }

        /// <summary>
        /// Lists the entry names of one color library, joined by ";" with no trailing separator.
        /// This needs a connection, hardware version 3 or later, and a non-Basic device, checked in
        /// that order.
        /// </summary>
        private string SetReadLibStorageEntryNamesList(String parameters)
        {
            if (!this.Connected)
            {
                return "Error: 0x00001011" + Environment.NewLine + "Description: Device not connected.";
            }

            if (HardwareVersion < 3)
            {
                return "Error: 0x00002160" + Environment.NewLine + "Description: Function not available with this hardware version";
            }


            if (GetDeviceType() == SpectroDens_Device_Types.SPECTRODENS_BASIC.ToString())
            {
                return "Error: 0x00005025: " + Environment.NewLine + "Description: Function not available on SpectroDens Basic";
            }

            ushort index = 0;
            if (UInt16.TryParse(parameters, out index))
            {
                String err = "";

                if (!updateColorBookStatus(ref err))
                {
                    return err;
                }

                if (index >= m_colorBookStatus.NumberColorBooks)
                {
                    return "Error: 0x00005090" + Environment.NewLine + "Description: Colorbook index too high.";
                }

                List<String> entryNames = readColorBookEntryList(index);

                StringBuilder result = new StringBuilder();
                foreach (String entryName in entryNames)
                {
                    // Any name containing "ERROR" in any letter case ends the loop, and that text
                    // is returned alone as the error reply.
                    if (entryName.ToUpperInvariant().Contains("ERROR"))
                    {
                        return entryName;
                    }
                    else
                    {
                        result.Append(entryName + ";");
                    }
                }
                return result.ToString().TrimEnd(';');
            }
            else
            {
                return "Error: 0x00002002" + Environment.NewLine + "Description: Unable to parse integer value.";
            }

        }

        /// <summary>
        /// Returns one library entry as XML. Input is "library;entry" with an optional third token
        /// naming the MeasurementModeType used for the XML output. Status is refreshed before the
        /// input is parsed, and no connection or device-type check is made here.
        /// </summary>
        private string SetReadLibStorageEntry(String parameters)
        {
            String err = "";

            if (!updateColorBookStatus(ref err))
            {
                return err;
            }

            string[] parameterString = parameters.Split(new string[] { ";", ",", " " }, StringSplitOptions.RemoveEmptyEntries);
            ushort index = 0;
            ushort entryIndex = 0;
            if (parameterString.Length >= 2 && UInt16.TryParse(parameterString[0], out index) && UInt16.TryParse(parameterString[1], out entryIndex))
            {
                if (index >= m_colorBookStatus.NumberColorBooks)
                {
                    return "Error: 0x00005090" + Environment.NewLine + "Description: Colorbook index too high.";
                }
                ColorLibrary colorBook = new ColorLibrary();
                String readError = "";
                MeasurementModeType measurementMode = MeasurementModeType.CIELab;

                if (parameterString.Length == 3)
                {
                    try
                    {
                        measurementMode = (MeasurementModeType)Enum.Parse(typeof(MeasurementModeType), parameterString[2]);
                    }
                    catch (Exception)
                    {
                        return "Error: 0x00005070" + Environment.NewLine + "Description: Unable to parse measurement mode.";
                    }
                }


                // The whole library is read to reach one entry; the chosen measurement mode only
                // affects the ToXml call below.
                readError = readColorBookFromDevice(index, ref colorBook, false);
                if (readError.ToUpperInvariant().Contains("ERROR"))
                {
                    return readError;
                }

                // The entry index is checked against the entries actually read, not against the
                // cached status.
                if (entryIndex >= colorBook.Measurements.Count)
                {
                    return "Error: 0x00005100" + Environment.NewLine + "Description: Colorbook entry index too high.";
                }
                return colorBook.Measurements[entryIndex].ToXml(measurementMode);
            }
            return "Error: 0x00005080" + Environment.NewLine + "Description: Unable to parse parameters.";
        }

        /// <summary>
        /// Writes a new color library from XML, available only from hardware version 3 on non-Basic
        /// devices. SetFlashModeExt(1) is set before parsing, and each later exit, success or
        /// failure, sets it back to 0. generateLibData either returns null with a message in error,
        /// or throws, which is reported as 0x00005110.
        /// </summary>
        private string SetAddLibStorage(String parameters)
        {
            if (HardwareVersion < 3)
            {
                return "Error: 0x00002160" + Environment.NewLine + "Description: Function not available with this hardware version";
            }

            if (GetDeviceType() == SpectroDens_Device_Types.SPECTRODENS_BASIC.ToString())
            {
                return "Error: 0x00005025" + Environment.NewLine + "Description: Function not available on SpectroDens Basic";
            }

            if (!this.Connected)
            {
                return "Error: 0x00001011" + Environment.NewLine + "Description: Device not connected.";
            }

            SetFlashModeExt(1);
            ColorLibrary library = null;
            try
            {
                string error = "";
                library = generateLibData(parameters, ref error);

                if (library == null)
                {
                    SetFlashModeExt(0);
                    return error;
                }


            }
            catch (Exception)
            {
                SetFlashModeExt(0);
                return "Error: 0x00005110" + Environment.NewLine + "Description: Parsing XML library data failed.";
            }

            // The false flag selects the ordinary library write, as opposed to the expiring write
            // in SetAddPantoneLibStorage.
            String err = writeLibToDevice(library, false);

            if (err.ToUpperInvariant().Contains("ERROR"))
            {
                SetFlashModeExt(0);
                return err;
            }

            SetFlashModeExt(0);
            return parameters;


        }

        /// <summary>
        /// Like SetAddLibStorage, but the input is "YYYY_MM_DD;xml" and the parsed date is passed
        /// to writeLibToDevice with the true flag. The split is on ";" only, so the XML part must
        /// not contain a semicolon or the part count check fails.
        /// </summary>
        private string SetAddPantoneLibStorage(String parameters)
        {
            if (HardwareVersion < 3)
            {
                return "Error: 0x00002160" + Environment.NewLine + "Description: Function not available with this hardware version";
            }

            if (GetDeviceType() == SpectroDens_Device_Types.SPECTRODENS_BASIC.ToString())
            {
                return "Error: 0x00005025" + Environment.NewLine + "Description: Function not available on SpectroDens Basic";
            }

            if (!this.Connected)
            {
                return "Error: 0x00001011" + Environment.NewLine + "Description: Device not connected.";
            }

            string[] parameterString = parameters.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            if (parameterString.Length != 2)
            {
                return "Error: 0x00005112" + Environment.NewLine + "Description: Parsing data failed. Expiration date and library XML data is required.";
            }

            string[] parameterEXPDate = parameterString[0].Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
            if (parameterEXPDate.Length != 3)
            {
                return "Error: 0x00005114" + Environment.NewLine + "Description: Error parsing expiration date. Must be of form 'YYYY_MM_DD'.";
            }

            // The date is built by offsets from DateTime's default of year 1, January 1.
            // "2030_06_15" becomes year 1 + 2029 = 2030-01-01, then + 5 months = 2030-06-01, then
            // + 14 days = 2030-06-15.
            DateTime newDate = new DateTime();
            int newDate_dateInt = 0;
            try
            {
                if (!Int32.TryParse(parameterEXPDate[0], out newDate_dateInt))
                {
                    return "Error: 0x00005116" + Environment.NewLine + "Description: Invalid expiration date.";
                }
                newDate = newDate.AddYears(newDate_dateInt - 1);

                if (!Int32.TryParse(parameterEXPDate[1], out newDate_dateInt))
                {
                    return "Error: 0x00005116" + Environment.NewLine + "Description: Invalid expiration date.";
                }
                newDate = newDate.AddMonths(newDate_dateInt - 1);

                if (!Int32.TryParse(parameterEXPDate[2], out newDate_dateInt))
                {
                    return "Error: 0x00005116" + Environment.NewLine + "Description: Invalid expiration date.";
                }
                newDate = newDate.AddDays(newDate_dateInt - 1);
            }
            catch (Exception ex)
            {
                return "Error: 0x00005118" + Environment.NewLine + "Description: Error parsing expiration date: " + ex.Message;
            }


            // The flash-mode bracket starts only after the date has been validated, so date errors
            // return without touching flash mode.
            SetFlashModeExt(1);
            ColorLibrary library = null;
            try
            {
                string error = "";
                library = generateLibData(parameterString[1], ref error);

                if (library == null)
                {
                    SetFlashModeExt(0);
                    return error;
                }


            }
            catch (Exception)
            {
                SetFlashModeExt(0);
                return "Error: 0x00005110" + Environment.NewLine + "Description: Parsing XML library data failed.";
            }

            String err = writeLibToDevice(library, true, newDate);

            if (err.ToUpperInvariant().Contains("ERROR"))
            {
                SetFlashModeExt(0);
                return err;
            }

            SetFlashModeExt(0);
            return parameters;
        }
        /// <summary>
        /// Appends one XML entry to an existing library. Input is "library;xml", split on ";" only.
        /// Libraries whose status entry has Date_Time_Dummy equal to 128 are refused as Pantone
        /// libraries. The method loads every library, adds the entry in memory, and writes the full
        /// collection back with writeAllLibraries.
        /// </summary>
        private string SetAddLibStorageEntry(String parameters)
        {
            string err = "";

            if (!updateColorBookStatus(ref err))
            {
                return err;
            }

            string[] parameterString = parameters.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            ushort index = 0;
            ushort entryIndex = 0;
            if (parameterString.Length == 2 && UInt16.TryParse(parameterString[0], out index))
            {
                if (index >= m_colorBookStatus.NumberColorBooks)
                {
                    return "Error: 0x00005090" + Environment.NewLine + "Description: Colorbook index too high.";
                }
                if (m_colorBookStatus.ColorBookDateTime[index].Date_Time_Dummy == 128)
                {
                    return "Error: 0x00005118" + Environment.NewLine + "Description: Not supported for Pantone libraries.";
                }
                SDMeasurement newEntry = SDMeasurement.FromXml(parameterString[1], ref err);

                if (newEntry == null)
                {
                    return err;
                }

                // The collection comes from the device as a whole, so the new entry is appended
                // after that library's existing entries before the rewrite.
                ColorLibraryCollection collection = this.loadAllLibraries();

                collection[index].Measurements.Add(newEntry);

                // err takes the result of writeAllLibraries, so the check below sees its errors.
                err = this.writeAllLibraries(err, collection, false);
                if (err != "")
                {
                    return err;
                }
            }

            return parameters;
        }

        #endregion
    }


    #endregion
}
