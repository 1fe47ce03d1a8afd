/*
 * Implements the VeldeVan text-command handlers for color-book storage, WiFi settings, firmware
 * flashing, measurement triggers and reading back measured values. Most Set handlers check a
 * string parameter, talk to the device, and return the parameter unchanged on success or a
 * two-line "Error: 0x..." text on failure, while the Send handlers return an empty string on
 * success. Color-book edits work on the whole store: updateColorBookStatus refreshes
 * m_colorBookStatus, loadAllLibraries reads every book, the collection is edited in memory, and
 * writeAllLibraries erases the device store and writes each book back through writeLibToDevice.
 * Waits for device replies poll flags set elsewhere in the class and call Application.DoEvents to
 * pump window messages in the meantime.
 */
using System;
using System.Linq;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net;
using System.Globalization;
using System.Xml.Schema;
using Zalterix.ColorLibrary;
using Zalterix.ZalterixDevices;

namespace Zalterix.ZalterixDevices
{
    /// <summary>
    /// Class implementing the VeldeVan device for color and graphic arts applications.
    /// </summary>
    public partial class VeldeVan : IMeasurementDevice, IDisposable
    {
        /// <summary>
        /// Serializes one color library into a single byte block and sends it as one bulk transfer,
        /// then blocks until the device acknowledges it or the acknowledge timer runs out. The
        /// block holds the entry count, the fixed-width name, a date stamp and one serialized
        /// ColorBookData per measurement. For a Pantone book with an expiration date, that date
        /// replaces both the book stamp and every entry's measurement date, and the 128 marker is
        /// written so that loadAllLibraries can recognise the book later. Returns an empty string
        /// on success or an error text.
        /// </summary>
        private string writeLibToDevice(ColorLibrary colorLibrary, bool isPantone = false, DateTime? expirationDate = null)
        {
            Byte[] bytes = { 0 };
            Array TXData = bytes;
            int written;
            // The count is stored as a UInt16, so the cast keeps only the low 16 bits; a library
            // with 70000 entries would announce 4464 entries while the loop below writes that
            // smaller number of them.
            UInt16 anzahlMessungen = (UInt16)colorLibrary.Measurements.Count;

            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);

            // BinaryWriter writes the UInt16 in little-endian order, so a count of 300 becomes the
            // bytes 0x2C, 0x01.
            writer.Write(anzahlMessungen);
            String name = colorLibrary.Name;
            char[] nameArray = name.ToCharArray();
            for (int i = 0; i < name.Length; i++)
            {
                // Each character is written as one byte holding only the low 8 bits of the UTF-16
                // code unit, so the name field is one byte per character.
                writer.Write((byte)nameArray[i]);
            }
            // Pads the name with zero bytes up to ANZAHL_ZEICHEN_NAME so the date stamp starts at
            // a fixed offset; the loop does nothing when the name is already that long or longer.
            for (int i = name.Length; i < Zalterix.ZalterixDevices.Description.ANZAHL_ZEICHEN_NAME; i++)
            {
                writer.Write((byte)0);
            }

            // Write Datetime Stamp

            DateTime dateTime = DateTime.Now;
            TimeDateData tdd = new TimeDateData();
            // The marker value 128 in Date_Time_Dummy is what loadAllLibraries and
            // writeAllLibraries test to tell a Pantone book apart, and the stored date then holds
            // the expiration date instead of the write time.
            if (isPantone && expirationDate.HasValue)
            {
                tdd = new TimeDateData();
                tdd.DateTimeData = (DateTime)expirationDate;
                tdd.Date_Time_Dummy = 128;
            }
            else
            {
                // Ordinary books are stamped with the local time of this write.
                tdd.DateTimeData = dateTime;
            }
            byte[] tddBytes = tdd.Serialize();
            writer.Write(tddBytes);

            // Write Library values
            for (int i = 0; i < anzahlMessungen; i++)
            {
                // The cast requires every entry in Measurements to be an SDMeasurement; any other
                // type throws InvalidCastException before anything is sent.
                SDMeasurement sdMeasurement = (SDMeasurement)colorLibrary.Measurements[i];
                ColorBookData colorBookData = new ColorBookData(sdMeasurement);
                // Pantone entries carry the expiration date and the 128 marker as well, matching
                // the book header.
                if (isPantone && expirationDate.HasValue)
                {
                    colorBookData.MeasurementDateTime = (DateTime)expirationDate;
                    colorBookData.Datum_Zeit_M.Date_Time_Dummy = 128;
                }
                writer.Write(colorBookData.Serialize());
            }
            // Shrinks the stream's buffer to the bytes actually written before the stream is
            // closed.
            ms.Capacity = (int)ms.Position;
            ms.Close();
            // MemoryStream.ToArray still returns the contents after Close, so the buffer holds
            // exactly the serialized library.
            byte[] buffer = ms.ToArray();

            // The acknowledge timer is reset and then armed for 30000 ms before sending, so the
            // wait loop below cannot see a timeout flag left over from an earlier transfer.
            ResetAcknTimer();
            StartAcknTimer(30000);
            // createBulkBuffer wraps the serialized library under the 0x8008 command, and the same
            // framed buffer goes out over either transport.
            TXData = createBulkBuffer(0x8008, 0, buffer);
            // WiFi takes priority when it is connected; otherwise the data is written to the USB
            // bulk OUT endpoint EP1.
            if (IsWiFiConnected())
            {
                m_wifiConnection.SendBulkData(TXData);
            }
            else
            {
                m_usbPipe_EP1_OUT.WriteData(ref TXData, 0, out written);
            }
            // Busy-waits while pumping window messages until the acknowledge handler clears
            // m_requestWaitForAckn or the timer sets m_requestAcknTimeOut.
            while (m_requestWaitForAckn && !m_requestAcknTimeOut)
            {
                Application.DoEvents();
            }
            // A negative acknowledge or a timeout resets the timer and flash mode and is reported
            // to the caller as a failed write.
            if (m_requestAcknTimeOut || !m_requestWaitForAcknValue)
            {
                ResetAcknTimer();
                SetFlashModeExt(0);
                return "Error: 0x00005120" + Environment.NewLine + "Writing library to device failed";
            }
            // On success only the timer is reset; flash mode stays as the caller set it, which
            // lets writeAllLibraries write several books in one flash session.
            ResetAcknTimer();
            return "";
        }

        /// <summary>
        /// Deletes the color book at the given zero-based index by reading every book from the
        /// device, removing the one at the index, and writing the rest back. The status is
        /// refreshed first so the index is checked against the device's current book count. Returns
        /// the parameter on success or an error text.
        /// </summary>
        private string SetDeleteLibStorage(string parameters)
        {
            int index = -1;
            if (!int.TryParse(parameters, out index))
            {
                return "Error: 0x00002002" + Environment.NewLine + "Description: Unable to parse integer value.";
            }
            String error = "";
            if (!updateColorBookStatus(ref error))
            {
                return error;
            }
            if (index >= m_colorBookStatus.NumberColorBooks)
            {
                return  "Error: 0x00005090" + Environment.NewLine + "Description: Colorbook index too high.";
            }

            // The matching ColorBookDateTime entry is removed as well, so that entry i of the date
            // list still belongs to book i when writeAllLibraries reads the Pantone markers. For
            // example, with three books and index 1, books 0 and 2 are written back with date
            // entries 0 and 2.
            ColorLibraryCollection colLibColl = loadAllLibraries();
            colLibColl.RemoveAt(index);
            m_colorBookStatus.ColorBookDateTime.RemoveAt(index);
            error = writeAllLibraries(error, colLibColl);
            if(error != "")
            {
               return error;
            }
            return parameters;
        }

        /// <summary>
        /// Reads every book listed in m_colorBookStatus from the device, in index order, into a new
        /// collection. It depends on updateColorBookStatus having filled m_colorBookStatus just
        /// before. Each book's Pantone flag comes from its ColorBookDateTime entry and is passed to
        /// readColorBookFromDevice.
        /// </summary>
        private ColorLibraryCollection loadAllLibraries()
        {
            ColorLibraryCollection colLibColl = new ColorLibraryCollection();
            int dataReadIndex = 0;
            for (int iColorBook = 0; iColorBook < m_colorBookStatus.NumberColorBooks; iColorBook++)
            {
                // dataReadIndex advances in step with iColorBook, so date entry i is the one used
                // for book i.
                bool isPantoneBook = m_colorBookStatus.ColorBookDateTime[dataReadIndex++].Date_Time_Dummy == 128;
                ColorLibrary colorLibrary = new ColorLibrary();
                readColorBookFromDevice((UInt16)iColorBook, ref colorLibrary, isPantoneBook);
                // Waits 100 ms after each book before the next read, so reading five books takes
                // at least half a second.
                System.Threading.Thread.Sleep(100);
                colLibColl.Add(colorLibrary);
            }
            return colLibColl;

        }

        /// <summary>
        /// Replaces the device's whole color-book store with the books in libColl. The store is
        /// erased first, then each book is written inside one flash-mode session. A book's Pantone
        /// flag and expiration date come from m_colorBookStatus.ColorBookDateTime at the same
        /// position, so the collection and that list must be in the same order. With omitPantone
        /// set, Pantone books are skipped and so disappear from the device. Returns an empty string
        /// or the first error.
        /// </summary>
        private string writeAllLibraries(string error, ColorLibraryCollection libColl, bool omitPantone = false)
        {
            // The incoming error value is replaced by the result of erasing the store; an erase
            // failure ends the rewrite before anything is written.
            error = SetDeleteAllLibStorages("");
            if (error != "")
            {
                return error;
            }
            // Flash mode stays on across all the book writes and is switched off on every exit
            // from the loop.
            SetFlashModeExt(1);
            int dateTimeIndex = 0;
            // save data from all color books to device except the one to be deleted
            foreach (ColorLibrary colorLibrary in libColl)
            {
                // This index moves on for every book in the collection, including skipped ones, so
                // it stays aligned with the collection's position.
                bool isPantone = m_colorBookStatus.ColorBookDateTime[dateTimeIndex].Date_Time_Dummy == 128;
                if (isPantone && omitPantone)
                {
                    // A skipped Pantone book still consumes its date entry before the loop moves
                    // to the next book.
                    dateTimeIndex++;
                    continue;
                }
                DateTime? expirationDate = null;
                if (isPantone)
                {
                    expirationDate = m_colorBookStatus.ColorBookDateTime[dateTimeIndex].DateTimeData;
                }
                dateTimeIndex++; 
                // The first failed write stops the loop, so books after it are not written back.
                error = writeLibToDevice(colorLibrary, isPantone, expirationDate);
                if (error != "")
                {
                    SetFlashModeExt(0);
                    return error;
                }
            }
            SetFlashModeExt(0);
            return "";
        }




        /// <summary>
        /// Deletes one entry from one color book. The parameter holds the book index and the entry
        /// index, separated by semicolons, commas or spaces, for example "2;5" or "2, 5". All books
        /// are read, the entry is removed in memory, and the full set is written back. Returns the
        /// parameter on success or an error text.
        /// </summary>
        private string SetDeleteLibStorageEntry(string parameters)
        {
            String error = "";
            if (!updateColorBookStatus(ref error))
            {
                return error;
            }

            // Empty pieces are dropped, so "2, 5" splits into "2" and "5"; any pieces after the
            // first two are ignored.
            string[] indices = parameters.Split(new string[] { ";", ",", " " }, StringSplitOptions.RemoveEmptyEntries);
            UInt16 bookIndex = 0;
            UInt16 entryIndex = 0;
            if (indices.Length < 2)
            {
                return "Error: 0x00005080" + Environment.NewLine + "Description: Unable to parse parameters.";
            }
            // UInt16.TryParse rejects negative numbers and values above 65535, which end up in the
            // parse error below.
            if (indices.Length >= 2 && UInt16.TryParse(indices[0], out bookIndex) && UInt16.TryParse(indices[1], out entryIndex))
            {
                if (bookIndex >= m_colorBookStatus.NumberColorBooks)
                {
                    return "Error: 0x00005090" + Environment.NewLine + "Description: Colorbook index too high.";
                }
            }
            else
            {
                return "Error: 0x00005080" + Environment.NewLine + "Description: Unable to parse parameters.";
            }

            ColorLibraryCollection colLibColl = loadAllLibraries();
            // The entry index can only be checked after the books are loaded, because the entry
            // count comes from the device data.
            if (entryIndex >= colLibColl[bookIndex].Measurements.Count)
            {
                return "Error: 0x00005100" + Environment.NewLine + "Description: Colorbook entry index too high.";
            }
            colLibColl[bookIndex].Measurements.RemoveAt(entryIndex);
            // The number of books is unchanged, so ColorBookDateTime needs no adjustment before
            // the rewrite.
            String deviceError = writeAllLibraries(error, colLibColl);
            if (deviceError != "")
            {
                return deviceError;
            }
            return parameters;
        }

        /// <summary>
        /// Erases every color book on the device and waits for the device interrupt that confirms
        /// it. InitWaitForInterrupt registers 0x8006 as the awaited interrupt before the request is
        /// sent, so the reply cannot be missed. Returns the parameter on success or an error text
        /// after a timeout.
        /// </summary>
        private string SetDeleteAllLibStorages(string parameters)
        {
            SetFlashModeExt(1);
            InitWaitForInterrupt(0x8006);
            int error = SetValue(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_LIB_ALLE_LOESCHEN, null);

            // Loops while pumping window messages until the interrupt handler clears
            // m_waitForInterruptID or the wait timer sets the timeout flag.
            while (m_waitForInterruptID != 0 && !m_waitForInterruptTimeOut)
            {
                Application.DoEvents();
            }
            // On both the timeout path and the success path the timer is stopped and the timeout
            // flag cleared, so the next wait starts fresh.
            if (m_waitForInterruptTimeOut)
            {
                m_waitForInterruptTimer.Stop();
                m_waitForInterruptTimeOut = false;
                SetFlashModeExt(0);
                return "Error: 0x00005140" + Environment.NewLine + "Description: Error deleting all color books on device.";
            }
            // Flash mode is switched off here as well, so writeAllLibraries switches it on again
            // after calling this method.
            SetFlashModeExt(0);
            m_waitForInterruptTimer.Stop();
            m_waitForInterruptTimeOut = false;
            return parameters;

        }

        /// <summary>
        /// Removes every Pantone book, keeping all other books, by reading the full store and
        /// writing it back with omitPantone set. Returns the parameter on success or the first
        /// error.
        /// </summary>
        private string SetDeleteAllPantoneLibStorages(string parameters)
        {
            String error = "";
            if (!updateColorBookStatus(ref error))
            {
                return error;
            }

            ColorLibraryCollection colLibColl = loadAllLibraries();
            error = writeAllLibraries(error, colLibColl, true);
            if (error != "")
            {
                return error;
            }
            return parameters;
        }


        /// <summary>
        /// Selects the color-book storage with the given index through a USB vendor request.
        /// bmRequestType 0x40 is a host-to-device vendor request under the USB standard, and 0x8000
        /// is the request code sent. Returns the parameter on success or the USB error code
        /// formatted as eight hex digits.
        /// </summary>
        private string SetSelectLibStorage(string parameters)
        {
            if (!Connected)
            {
                return "Error: 0x00001011" + Environment.NewLine + "Description: Device not connected.";
            }
            int value = -1;
            if (!int.TryParse(parameters, out value))
            {
                return "Error: 0x00002002" + Environment.NewLine + "Description: Unable to parse integer value."; ;
            }
            int error = 0;
            Byte[] bytes = { 0, 0 };
            bytes[1] = 0;
            // Only the low byte of the parsed value is sent, so 300 is sent as 44 and -1 as 255;
            // the second payload byte is always zero.
            bytes[0] = (Byte)value;
            Array TXData = bytes;
            USBVendorRequestSet(ref TXData, 0x40, 0x8000, 0x0000, out error);
            if (error != 0)
            {
                return "Error: 0x" + String.Format("{0:X8}", error) + Environment.NewLine + "Description: USB error";
            }
            return parameters;
        }

        /// <summary>
        /// Stores the WiFi auto-search flag locally in WiFiAutoSearch without contacting the
        /// device. bool.TryParse accepts "true" or "false" in any letter case.
        /// </summary>
        private string SetWiFiAutoSearch(string parameters)
        {
            bool autoSearch = false;

            if (!bool.TryParse(parameters, out autoSearch))
            {
                return "Error: 0x00002001" + Environment.NewLine + "Description: Unable to parse boolean value.";
            }

            WiFiAutoSearch = autoSearch;
            return parameters;
        }

        /// <summary>
        /// Stores the host-side WiFi IP address after checking that it parses as an IPAddress. The
        /// original string, not a normalized form, is stored, and IPAddress.TryParse also accepts
        /// IPv6 text and short forms such as "1".
        /// </summary>
        private string SetWiFiIPAddress(string parameters)
        {
            IPAddress ipAddressTest = new IPAddress(new byte[] { 0, 0, 0, 0 });
            if (IPAddress.TryParse(parameters, out ipAddressTest))
            {
                WiFiIPAddress = parameters;
                return parameters;
            }

            return "Error: 0x00002150" + Environment.NewLine + "Description: Unable to parse IP address.";
        }

        private string SetWiFiISSID(string parameters)
        {
            if (HardwareVersion < 3)
            {
                return "Error: 0x00002160" + Environment.NewLine + "Description: Function not available with this hardware version";
            }
            if (!IsUSBConnected)
            {
                 return "Error: 0x00006005" + Environment.NewLine + "Description: Function only available while attached to USB.";
            }

            int error = SetValue(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_WLAN_SSID, parameters);
            WiFiIPAddress = "0.0.0.0";
            if(error == 0)
            {
                return parameters;
            }
            return "Error: 0x" + String.Format("{0:X8}", error) + Environment.NewLine + "Description: Unable to set SSID.";
        }

        /// <summary>
        /// Sets the device's own WLAN IP address from the parsed IPAddress object, on hardware
        /// version 3 or later over USB. Parse failures and device failures return different error
        /// texts.
        /// </summary>
        private string SetDeviceIPAddress(string parameters)
        {
            if (HardwareVersion < 3)
            {
                return "Error: 0x00002160" + Environment.NewLine + "Description: Function not available with this hardware version";
            }
            if (!IsUSBConnected)
            {
                return "Error: 0x00006005" + Environment.NewLine + "Description: Function only available while attached to USB.";
            }

            IPAddress ipAddressTest = new IPAddress(new byte[] { 0, 0, 0, 0 });
            if (IPAddress.TryParse(parameters, out ipAddressTest))
            {
                int error = SetValue(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_WLAN_IP_ADR, ipAddressTest);
                if (error == 0)
                {
                    return parameters;
                }
                return "Error: 0x" + String.Format("{0:X8}", error) + Environment.NewLine + "Description: Unable to set device IP address.";
            }

            return "Error: 0x00002150" + Environment.NewLine + "Description: Unable to parse IP address.";
        }

        /// <summary>
        /// Sets the device's WLAN net mask in the same way as the IP address: it is parsed as an
        /// IPAddress and sent through SetValue, on hardware version 3 or later over USB.
        /// </summary>
        private string SetDeviceWiFiNetMask(string parameters)
        {
            if (HardwareVersion < 3)
            {
                return "Error: 0x00002160" + Environment.NewLine + "Description: Function not available with this hardware version";
            }
            if (!IsUSBConnected)
            {
                return "Error: 0x00006005" + Environment.NewLine + "Description: Function only available while attached to USB.";
            }

            IPAddress ipAddressTest = new IPAddress(new byte[] { 0, 0, 0, 0 });
            if (IPAddress.TryParse(parameters, out ipAddressTest))
            {
                int error = SetValue(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_WLAN_NETMASK, ipAddressTest);
                if (error == 0)
                {
                    return parameters;
                }
                return "Error: 0x" + String.Format("{0:X8}", error) + Environment.NewLine + "Description: Unable to set device net mask.";
            }

            return "Error: 0x00002150" + Environment.NewLine + "Description: Unable to parse IP address.";
        }

        /// <summary>
        /// Sets the WLAN security mode from the name of a WiFiSecurityMode member, matched in any
        /// letter case. The member's numeric value is sent to the device as one byte.
        /// </summary>
        private string SetDeviceWiFiSecurityMode(string parameters)
        {
            if (HardwareVersion < 3)
            {
                return "Error: 0x00002160" + Environment.NewLine + "Description: Function not available with this hardware version";
            }
            if (!IsUSBConnected)
            {
                return "Error: 0x00006005" + Environment.NewLine + "Description: Function only available while attached to USB.";
            }

            // 0xff serves as the "no valid mode" result: it stays in place when Enum.Parse throws,
            // and the exception itself is discarded.
            byte enumVal = 0xff;
            try
            { 
                // Enum.Parse also accepts a plain number such as "3" and returns it as that enum
                // value even when no member has that value.
                var e = Enum.Parse(typeof(WiFiSecurityMode), parameters, true);
                enumVal = (byte) (int) e;
            }
            catch (Exception)
            {
            }

            // A member whose value casts to 255 would be treated the same as a failed parse.
            if (enumVal < 0xff)
            {
                int error = SetValue(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_WLAN_SECURITY_MODE, enumVal);
                if (error == 0)
                {
                    return parameters;
                }
                return "Error: 0x" + String.Format("{0:X8}", error) + Environment.NewLine + "Description: Unable to set WiFi security mode.";
            }

            return "Error: 0x00006020" + Environment.NewLine + "Description: Unknown WiFi security mode.";
        }

        /// <summary>
        /// Sends the WLAN password string to the device unchanged, on hardware version 3 or later
        /// over USB.
        /// </summary>
        private string SetDeviceWiFiPassword(string parameters)
        {
            if (HardwareVersion < 3)
            {
                return "Error: 0x00002160" + Environment.NewLine + "Description: Function not available with this hardware version";
            }
            if (!IsUSBConnected)
            {
                return "Error: 0x00006005" + Environment.NewLine + "Description: Function only available while attached to USB.";
            }

            int error = SetValue(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_WLAN_PASSWORD, parameters);
            if (error == 0)
            {
                return parameters;
            }
            return "Error: 0x" + String.Format("{0:X8}", error) + Environment.NewLine + "Description: Unable to set WiFi password.";

        }

        /// <summary>
        /// Turns the device's DHCP client on or off; "Enabled" sends 1 and "Disabled" sends 0,
        /// matched in any letter case. Any other text returns the usage error without contacting
        /// the device.
        /// </summary>
        private string SetDeviceWiFiDHCP(string parameters)
        {
            if (HardwareVersion < 3)
            {
                return "Error: 0x00002160" + Environment.NewLine + "Description: Function not available with this hardware version";
            }
            if (!IsUSBConnected)
            {
                return "Error: 0x00006005" + Environment.NewLine + "Description: Function only available while attached to USB.";
            }

            if (parameters.ToUpperInvariant() == "ENABLED" || parameters.ToUpperInvariant() == "DISABLED")
            {
                byte value = 0;
                if (parameters.ToUpperInvariant() == "ENABLED")
                {
                    value = 1;
                }
                int error = SetValue(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_WLAN_DHCP_ENABLE, value);
                if (error == 0)
                {
                    return parameters;
                }
                return "Error: 0x" + String.Format("{0:X8}", error) + Environment.NewLine + "Description: Unable to set WiFi DHCP.";
            }

            return "Error: 0x00006030" + Environment.NewLine + "Description: Wrong parameter for setting DHCP (Use Enabled/Disabled).";
        }

        /// <summary>
        /// Sets the WLAN network type from a WiFiNetworkType member name, using the same 0xff
        /// sentinel and case-insensitive Enum.Parse rules as the security mode.
        /// </summary>
        private string SetDeviceWiFiNetworkType(string parameters)
        {
            if (HardwareVersion < 3)
            {
                return "Error: 0x00002160" + Environment.NewLine + "Description: Function not available with this hardware version";
            }
            if (!IsUSBConnected)
            {
                return "Error: 0x00006005" + Environment.NewLine + "Description: Function only available while attached to USB.";
            }

            byte enumVal = 0xff;
            try
            {
                var e = Enum.Parse(typeof(WiFiNetworkType), parameters, true);
                enumVal = (byte)(int)e;
            }
            catch (Exception)
            {
            }

            if (enumVal < 0xff)
            {
                int error = SetValue(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_NETWORK_TYPE, enumVal);
                if (error == 0)
                {
                    return parameters;
                }
                return "Error: 0x" + String.Format("{0:X8}", error) + Environment.NewLine + "Description: Unable to set WiFi network type.";
            }

            return "Error: 0x00006050" + Environment.NewLine + "Description: Unknown WiFi network type.";
        }

        /// <summary>
        /// Switches the device's WLAN on or off with "true" or "false" in any letter case, sent as
        /// 1 or 0. The local m_wiFiEnabled flag is updated only after the device has accepted the
        /// request.
        /// </summary>
        private string SetDeviceWiFiEnable(string parameters)
        {
            if (HardwareVersion < 3)
            {
                return "Error: 0x00002160" + Environment.NewLine + "Description: Function not available with this hardware version";
            }
            if (!IsUSBConnected)
            {
                return "Error: 0x00006005" + Environment.NewLine + "Description: Function only available while attached to USB.";
            }

            if (parameters.ToUpperInvariant() == "TRUE" || parameters.ToUpperInvariant() == "FALSE")
            {
                byte value = 0;
                if (parameters.ToUpperInvariant() == "TRUE")
                {
                    value = 1;
                }
                int error = SetValue(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_WLAN_ENABLE, value);
                if (error == 0)
                {
                    if (value > 0)
                    {
                        m_wiFiEnabled = true;
                    }
                    else
                    {
                        m_wiFiEnabled = false;
                    }
                    return parameters;
                }
                return "Error: 0x" + String.Format("{0:X8}", error) + Environment.NewLine + "Description: Unable to set WiFi enable.";
            }

            return "Error: 0x00006040" + Environment.NewLine + "Description: Wrong parameter for WiFi enable (Use true/false).";


        }

        /// <summary>
        /// Returns the parameter unchanged and has no other effect.
        /// </summary>
        private string SetServiceLocale(string parameters)
        {
            return parameters;
        }

        /// <summary>
        /// Sets the number of failed pings stored in m_maxPingFails; any integer, including zero or
        /// a negative value, is accepted.
        /// </summary>
        private string SetMaxPingFails(string parameters)
        {
            int value = 0;
            if (!int.TryParse(parameters, out value))
            {
                return "Error: 0x00002002" + Environment.NewLine + "Description: Unable to parse integer value.";
            }
            m_maxPingFails = value;
            return parameters;
        }

        private string GetMaxPingFails()
        {
            return m_maxPingFails.ToString();
        }


        /// <summary>
        /// Stores the ping timer interval and applies it at once to m_wifiConnectionTimer, so a
        /// running timer picks up the new period.
        /// </summary>
        private string SetPingTimerInterval(string parameters)
        {
            int value = 0;
            if (!int.TryParse(parameters, out value))
            {
                return "Error: 0x00002002" + Environment.NewLine + "Description: Unable to parse integer value.";
            }
            m_wifiTimerInterval = value;
            m_wifiConnectionTimer.Interval = m_wifiTimerInterval;
            return parameters;
        }

        private string GetPingTimerInterval()
        {
            return m_wifiTimerInterval.ToString();
        }


        /// <summary>
        /// Sets whether ping failures are signalled, parsed with bool.TryParse.
        /// </summary>
        private string SetSignalPingFails(string parameters)
        {
            bool value = false;

            if (!bool.TryParse(parameters, out value))
            {
                return "Error: 0x00002001" + Environment.NewLine + "Description: Unable to parse boolean value.";
            }

            m_signalPingFails = value;
            return parameters;
        }

        private string GetSignalPingFails()
        {
            return m_signalPingFails.ToString();
        }

        /// <summary>
        /// Reads the version text from the update ZIP file given by the parameter and returns at
        /// most its first five characters. Hardware version 6 and later read Version_IV.txt, and
        /// older hardware reads Version_III.txt. For example, "12.34\r\n" gives "12.34", and
        /// "4.2\r\n" gives "4.2\r\n" with its line break.
        /// </summary>
        private string SetUpdateDeviceVersion(string parameters)
        {
            string updateVersion;
            if (m_hardwareVersion >= 6)
            {
                updateVersion = UpdateFileReader.GetZippedFileString(parameters, "Version_IV.txt");
            }
            else
            {
                updateVersion = UpdateFileReader.GetZippedFileString(parameters, "Version_III.txt");
            }
            string updateVersionShort = updateVersion.Substring(0, Math.Min(updateVersion.Length, 5));
            return updateVersionShort;
        }

        /// <summary>
        /// Flashes the firmware from the update ZIP file given by the parameter. The version is
        /// read through SetUpdateDeviceVersion and turned into hundredths, a separate USB
        /// connection to the only attached device is opened, and FlashSettings4 runs the update
        /// with the two progress callbacks below. Returns a success text once FlashUpdate has
        /// returned, or an error text.
        /// </summary>
        private string SetFlashUpdateDevice(string parameters)
        {
            float versionResult = -1f;
            String versionPath = SetUpdateDeviceVersion(parameters);
            // en-US culture fixes the decimal point as '.', and NumberStyles.Float allows the
            // trailing "\r\n" that a short version string can keep.
            if (!float.TryParse(versionPath, NumberStyles.Float, new CultureInfo("en-us"), out versionResult))
            {
                return "Error: File not found";
            }
            // Converts to hundredths; the +0.1 keeps 12.34, stored in a float as about 12.3399,
            // from truncating to 1233, so the result is 1234.
            int version = (int) (versionResult * 100 + 0.1);
            USBConnection connection = new USBConnection();
            // Flashing goes ahead only when exactly one device is listed, so index 0 is that
            // device.
            long deviceCount = connection.GetDeviceList();
            if (deviceCount != 1)
            {
                return "Error: Could not connect to device";
            }
            connection.OpenDevice(0);
            FlashSettings4 settings = new FlashSettings4(m_hardwareVersion, version, connection, ShowFlashMessage, ShowFlashProgress);

            // The hex image is always read from SpectroDens_IV.hex through GetUpdateFileString,
            // whatever the hardware version.
            string flashText = GetUpdateFileString(parameters, "SpectroDens_IV.hex");
            settings.FlashHexString = flashText;
            if (settings.FlashHexString.Length == 0)
            {
                return "Error: File not found";
            }
            settings.FlashUpdate();
            return "Flash update successful";
        }

        /// <summary>
        /// Checks that the ZIP file given by the parameter contains a non-empty SpectroDens_IV.hex
        /// and a non-empty Version_IV.txt. Returns "True" or "False" as text.
        /// </summary>
        private string SetIsValidUpdateFile(string parameters)
        {
            string updateText = UpdateFileReader.GetZippedFileString(parameters, "SpectroDens_IV.hex");
            if (updateText.Length == 0)
            {
                return false.ToString();
            }
            string versionText = UpdateFileReader.GetZippedFileString(parameters, "Version_IV.txt");
            if (versionText.Length == 0)
            {
                return false.ToString();
            }
            return true.ToString();
        }

        /// <summary>
        /// Extracts one file from a ZIP archive as a string using CDUnZipNET, where each assignment
        /// to ActionDZ runs one step: open the archive, locate the entry, then extract it. Returns
        /// an empty string when any step sets a non-zero ErrorCode.
        /// </summary>
        private string GetUpdateFileString(string zipFile, string stringFile)
        {
            CDUnZipNET zip = new CDUnZipNET();
            zip.ZIPFile = zipFile;
            zip.Filespec = stringFile;
            zip.UnZIPStringSize = 1;
            zip.UnZIPStringSizeH = 0;
            zip.UnZIPStringOffset = 0;
            zip.UnZIPStringOffsetH = 0;
            zip.DecryptFlag = true;
            zip.DecryptCode = "YOUR_DECRYPT_CODE";
            zip.QuietFlag = true;

            // Open ZIP file
            zip.ActionDZ = CDUnZipNET.DUZACTION.DUZ_OPEN;
            if (zip.ErrorCode != 0)
            {
                return "";
            }
            // Search for the file
            zip.ActionDZ = CDUnZipNET.DUZACTION.DUZ_GET;
            if (zip.ErrorCode != 0)
            {
                return "";
            }
            // After the locate step, zi_oSize holds the entry's size, which becomes the number of
            // characters to extract.
            zip.UnZIPStringSize = zip.zi_oSize;
            // Extract the file as a string
            zip.ActionDZ = CDUnZipNET.DUZACTION.DUZ_EXTRACT_STRING;
            if (zip.ErrorCode != 0)
            {
                return "";
            }

            return zip.UnZIPString;
        }

        /// <summary>
        /// Sets the ExPresso mode as a single byte value through SetByteValue and returns its
        /// result.
        /// </summary>
        private string SetExPressoMode(string parameters)
        {
            return SetByteValue(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_EXPRESSO_MODE, parameters);
        }

        /// <summary>
        /// Reads the ExPresso mode as a single byte value from the device and returns it as text.
        /// </summary>
        private string GetExPressoMode()
        {
            return GetByteValue(USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_EXPRESSO_MODE);
        }

        // Flash settings delegates
        public void ShowFlashMessage(string msg)
        {
            // Debug.WriteLine only produces output in builds that define DEBUG; DoEvents pumps
            // pending window messages between flash steps.
            Debug.WriteLine(msg);
            Application.DoEvents();
        }

        /// <summary>
        /// Forwards flash progress to listeners as a "FlashProgressDevice" message with one decimal
        /// place, for example 42.5; the text uses the current culture's decimal separator.
        /// </summary>
        public void ShowFlashProgress(double percentage)
        {
            RaiseMessage("FlashProgressDevice", percentage.ToString("F1"));
            Debug.WriteLine("Flash progress: " + percentage.ToString("F1"));
            Application.DoEvents();
        }


        // poll functions

        private string SendStartSample(string parameters)
        {
            // Starts a sample measurement with vendor request 0x1001 and a one-byte zero payload;
            // the parameter is not used.
            if (!Connected)
            {
                return "Error: 0x00001011" + Environment.NewLine + "Description: Device not connected.";
            }
            int error = 0;
            Byte[] bytes = { 0 };
            Array TXData = bytes;
            USBVendorRequestSet(ref TXData, 0x40, 0x1001, 0x0000, out error);
            if(error == 0)
            {
                return "";
            }
            return "Error: 0x" +String.Format("{0:X8}",error) +Environment.NewLine + "Description: USB error";
        }
        /// <summary>
        /// Starts a reference measurement with vendor request 0x1000 and a one-byte zero payload;
        /// the parameter is not used.
        /// </summary>
        private string SendStartReference(string parameters)
        {
            if (!Connected)
            {
                return "Error: 0x00001011" + Environment.NewLine + "Description: Device not connected.";
            }
            int error = 0;
            Byte[] bytes = { 0 };
            Array TXData = bytes;
            USBVendorRequestSet(ref TXData, 0x40, 0x1000, 0x0000, out error);
            if (error == 0)
            {
                return "";
            }
            return "Error: 0x" + String.Format("{0:X8}", error) + Environment.NewLine + "Description: USB error";
        }

        private string SendStartCalibration(string parameters)
        {
            if (!Connected)
            {
                return "Error: 0x00001011" + Environment.NewLine + "Description: Device not connected.";
            }
            int error = 0;
            Byte[] bytes = { 0 };
            Array TXData = bytes;
            // Automatic calibration is the default; only "PAPER" or "ABSOLUTE", in any letter
            // case, choose another request, and any other text, including an empty one, falls back
            // to automatic.
            USB_SERVICE_REQUESTS request = USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_CAL_AUTO;
            if (parameters.ToUpperInvariant() == "PAPER")
            {
                request = USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_CAL_PAP;
            }
            else if (parameters.ToUpperInvariant() == "ABSOLUTE")
            {
                request = USB_SERVICE_REQUESTS.USB_SERVICE_REQUEST_CAL_ABS;
            }
            USBVendorRequestSet(ref TXData, 0x40, (int)request, 0x0000, out error);
            if (error == 0)
            {
                return "";
            }
            return "Error: 0x" + String.Format("{0:X8}", error) + Environment.NewLine + "Description: USB error";
        }

        /// <summary>
        /// Starts a scan on devices with hardware version 5 or later that are neither the BASIC nor
        /// the ADVANCED type. The checks run in this order: hardware, device type, connection, then
        /// parsing.
        /// </summary>
        private string SendStartScan(string parameters)
        {
            if (m_hardwareVersion <= 4)
            {
                return "Error: 0x00002160" + Environment.NewLine + "Description: Function not available with this hardware version";
            }
            if (GetDeviceType() == SpectroDens_Device_Types.SPECTRODENS_BASIC.ToString() || GetDeviceType() == SpectroDens_Device_Types.SPECTRODENS_ADVANCED.ToString())
            {
                return "Error: 0x00005026: " + Environment.NewLine + "Description: Function only available on SpectroDens Premium";
            }

            if (!Connected)
            {
                return "Error: 0x00001011" + Environment.NewLine + "Description: Device not connected.";
            }
            int error;
            int param = 0;
            if (!int.TryParse(parameters, out param))
            {
                return "Error: 0x00002002" + Environment.NewLine + "Description: Unable to parse integer value."; ;
            }
            Byte[] bytes = { 0, 0 };
            // The value is sent as a little-endian 16-bit number, so 0x1234 becomes bytes 0x34,
            // 0x12; bits above the low 16 are dropped.
            bytes[1] = (Byte)((param & 0xff00) >> 8);
            bytes[0] = (Byte)param;
            Array TXData = bytes;
            USBVendorRequestSet(ref TXData, 0x40, 0x1006, 0x0000, out error);
            if (error == 0)
            {
                return "";
            }
            return "Error: 0x" + String.Format("{0:X8}", error) + Environment.NewLine + "Description: USB error";
        }

        /// <summary>
        /// Stops a running scan with vendor request 0x1007, after the same hardware, device-type
        /// and connection checks as SendStartScan.
        /// </summary>
        private string SendStopScan(string parameters)
        {
            if (m_hardwareVersion <= 4)
            {
                return "Error: 0x00002160" + Environment.NewLine + "Description: Function not available with this hardware version";
            }
            if (GetDeviceType() == SpectroDens_Device_Types.SPECTRODENS_BASIC.ToString() || GetDeviceType() == SpectroDens_Device_Types.SPECTRODENS_ADVANCED.ToString())
            {
                return "Error: 0x00005026: " + Environment.NewLine + "Description: Function only available on SpectoDens Premium";
            }
            if (!Connected)
            {
                return "Error: 0x00001011" + Environment.NewLine + "Description: Device not connected.";
            }
            int error;
            Byte[] bytes = { 0 };
            Array TXData = bytes;
            USBVendorRequestSet(ref TXData, 0x40, 0x1007, 0x0000, out error);
            if (error == 0)
            {
                return "";
            }
            return "Error: 0x" + String.Format("{0:X8}", error) + Environment.NewLine + "Description: USB error";
       }


        /// <summary>
        /// Throws a System.Exception on every call and never returns a value.
        /// </summary>
        private string SendSCrash(string parameters)
        {
            throw new System.Exception();
        }

        /// <summary>
        /// Sends the power-down vendor request 0x5001 without checking Connected first; a failed
        /// transfer is reported as a USB error code.
        /// </summary>
        private string SendPowerDown(string parameters)
        {
            int error; 
            Byte[] bytes = { 0 };
            Array TXData = bytes;
            USBVendorRequestSet(ref TXData, 0x40, 0x5001, 0x0000, out error);
            if (error == 0)
            {
                return "";
            }
            return "Error: 0x" + String.Format("{0:X8}", error) + Environment.NewLine + "Description: USB error";
        }

        // get header functions

        public double[,] GetValuesSampleCMYK()
        {
            // Fetches a sample from the device first when none holding CMYK is present. The result
            // is a 1×4 array of C, M, Y and K rounded to three decimals, or null when there is no
            // CMYK value.
            getSampleFromDeviceIfNotPresent("CMYK");
            if (m_lastSample != null && m_lastSample.Values != null && m_lastSample.Values.Contains("CMYK"))
            {
                Zalterix.ColorLibrary.CMYK value = (Zalterix.ColorLibrary.CMYK)m_lastSample.Values["CMYK"];
                double[,] returnValue = new double[1, 4];
                returnValue[0, 0] = Math.Round(value.C, 3);
                returnValue[0, 1] = Math.Round(value.M, 3);
                returnValue[0, 2] = Math.Round(value.Y, 3);
                returnValue[0, 3] = Math.Round(value.K, 3);
                return returnValue;
            }
            return null;
        }


        /// <summary>
        /// Returns the spectral GraphD values of the last sample as a 1×NUMBER_SPECTRALVALUE array
        /// rounded to three decimals. Returns null unless LastMeasurementDeviceType accepts the
        /// sample for SPECTRODENS_ADVANCED or when there is no GraphD value.
        /// </summary>
        public double[,] GetValuesSampleGraphD()
        {
            getSampleFromDeviceIfNotPresent("GRAPHD");
            if (!LastMeasurementDeviceType(m_lastSample, SpectroDens_Device_Types.SPECTRODENS_ADVANCED))
            {
                return null;
            }
            if (m_lastSample != null && m_lastSample.Values != null && m_lastSample.Values.Contains("GRAPHD"))
            {
                Zalterix.ColorLibrary.GraphD value = (Zalterix.ColorLibrary.GraphD)m_lastSample.Values["GRAPHD"];
                // The array width is fixed, but the loop follows the length of value.Values, so a
                // shorter value list leaves the remaining cells at 0.0.
                double[,] returnValue = new double[1, NUMBER_SPECTRALVALUE];
                for (int i = 0; i < value.Values.Length; i++)
                {
                    returnValue[0, i] = Math.Round(value.Values[i], 3);
                }
                return returnValue;
            }
            return null;
        }


        /// <summary>
        /// Returns GraphD for the three sample measurements in m_lastM02Sample as a
        /// 3×NUMBER_SPECTRALVALUE array, one row per measurement. Firmware below 15.0 returns null.
        /// </summary>
        public double[,] GetValuesSampleGraphD_M012()
        {
            if (FirmwareVersion < 15.0D)
            {
                return null;
            }
            getM02SampleData();
            // Fewer than three stored measurements gives null, and only the first measurement is
            // checked for the device type.
            if (m_lastM02Sample.Count < 3 || !LastMeasurementDeviceType(m_lastM02Sample[0], SpectroDens_Device_Types.SPECTRODENS_ADVANCED))
            {
                return null;
            }
            double[,] returnValue = new double[3, NUMBER_SPECTRALVALUE];
            for (int i = 0; i < 3; i++)
            {
                Zalterix.ColorLibrary.GraphD value = (Zalterix.ColorLibrary.GraphD)m_lastM02Sample[i].Values["GRAPHD"];
                for (int j = 0; j < NUMBER_SPECTRALVALUE; j++)
                {
                    returnValue[i, j] = Math.Round(value.Values[j], 3);
                }
            }
            return returnValue;
         }

        /// <summary>
        /// Returns GraphD for the three reference measurements in m_lastM02Reference, with the same
        /// firmware, count and device-type rules as the sample version.
        /// </summary>
        public double[,] GetValuesReferenceGraphD_M012()
        {
            if (FirmwareVersion < 15.0D)
            {
                return null;
            }
            getM02ReferenceData();
            if (m_lastM02Reference.Count < 3 || !LastMeasurementDeviceType(m_lastM02Reference[0], SpectroDens_Device_Types.SPECTRODENS_ADVANCED))
            {
                return null;
            }
            double[,] returnValue = new double[3, NUMBER_SPECTRALVALUE];
            for (int i = 0; i < 3; i++)
            {
                Zalterix.ColorLibrary.GraphD value = (Zalterix.ColorLibrary.GraphD)m_lastM02Reference[i].Values["GRAPHD"];
                for (int j = 0; j < NUMBER_SPECTRALVALUE; j++)
                {
                    returnValue[i, j] = Math.Round(value.Values[j], 3);
                }
            }
            return returnValue;
        }


        /// <summary>
        /// Returns the remission spectrum of the last sample as a 1×NUMBER_SPECTRALVALUE array,
        /// under the same fetch and device-type rules as GraphD.
        /// </summary>
        public double[,] GetValuesSampleRemission()
        {
            getSampleFromDeviceIfNotPresent("REMISSION");
            if (!LastMeasurementDeviceType(m_lastSample, SpectroDens_Device_Types.SPECTRODENS_ADVANCED))
            {
                return null;
            }
            if (m_lastSample != null && m_lastSample.Values != null && m_lastSample.Values.Contains("REMISSION"))
            {
                Zalterix.ColorLibrary.Remission value = (Zalterix.ColorLibrary.Remission)m_lastSample.Values["REMISSION"];
                double[,] returnValue = new double[1, NUMBER_SPECTRALVALUE];
                for (int i = 0; i < value.Values.Length; i++)
                {
                    // Remission values here are rounded to five decimals, unlike the three
                    // decimals used elsewhere in this file.
                    returnValue[0, i] = Math.Round(value.Values[i], 5);
                }
                return returnValue;
            }
            return null;
        }

        /// <summary>
        /// Returns the remission spectra of the three stored sample measurements as a
        /// 3×NUMBER_SPECTRALVALUE array, for firmware 15.0 or later.
        /// </summary>
        public double[,] GetValuesSampleRemission_M012()
        {
            if (FirmwareVersion < 15.0D)
            {
                return null;
            }
            getM02SampleData();
            if (m_lastM02Sample.Count < 3 || !LastMeasurementDeviceType(m_lastM02Sample[0], SpectroDens_Device_Types.SPECTRODENS_ADVANCED))
            {
                return null;
            }
            double[,] returnValue = new double[3, NUMBER_SPECTRALVALUE];
            for (int i = 0; i < 3; i++)
            {
                Zalterix.ColorLibrary.Remission value = (Zalterix.ColorLibrary.Remission)m_lastM02Sample[i].Values["REMISSION"];
                for (int j = 0; j < NUMBER_SPECTRALVALUE; j++)
                {
                    // These values are rounded to three decimals, not to the five used by
                    // GetValuesSampleRemission.
                    returnValue[i, j] = Math.Round(value.Values[j], 3);
                }
            }
            return returnValue;
        }


    }


}
