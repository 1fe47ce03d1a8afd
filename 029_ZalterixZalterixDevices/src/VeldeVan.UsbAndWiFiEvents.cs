/*
 * Receives device events from two transports and turns them into DeviceMessageArgs notifications
 * for OnDeviceMessageHandler subscribers. Over USB, the EP2 interrupt pipe delivers two-byte event
 * IDs and the EP1 IN pipe delivers bulk records; over WiFi,
 * m_wifiConnection_OnDeviceMessageHandler receives the same kinds as "DeviceMessage" and
 * "BulkMessage". Both paths release pending waits, pass event IDs to ProcessInterrupt, and parse
 * bulk records into the last sample, reference and scan fields before clearing m_DeviceBusy.
 * ProcessInterrupt either requests the bulk record an ID announces or re-reads a changed setting
 * from the device. USBOpenDevice opens the device and all three pipes before the connection is
 * reported, and the vendor-request helpers run every control request under a lock on m_usbDevice.
 */
using System;
using System.Linq;
using System.Diagnostics;

using Zalterix.ColorLibrary;

using USBIOCOMLib;
using System.Threading;
using System.Timers;

using Zalterix.ZalterixDevices.WiFiProxy;

namespace Zalterix.ZalterixDevices
{
	public partial class VeldeVan : IMeasurementDevice, IDisposable
	{
		public bool IsUSBConnected {
			get { return m_IsUSBConnected; }
			set
			{
				m_IsUSBConnected = value;
				// The hash code is logged so that output from separate VeldeVan instances can be
				// told apart.
				Debug.WriteLine("+++++++ USB connected: " + m_IsUSBConnected + " " + this.GetHashCode());
			}
		}

		#region private methods

		/// <summary>
		/// Handles WiFi events: "DeviceMessage" carries an int[] of event IDs, "BulkMessage"
		/// carries a raw bulk record, and "BulkTimeOut" ends a pending screenshot. Messages with
		/// any other name or payload type are ignored.
		/// </summary>
		private void m_wifiConnection_OnDeviceMessageHandler(object sender, DeviceMessageArgs e)
		{
			if (e.MessageName == "DeviceMessage" && e.Parameters is int[])
			{
				int[] ids = (int[])e.Parameters;

				for (int i = 0; i < ids.GetLength(0); i++)
				{
					Debug.Print("ID: {0:x}", ids[i]);
					// MeasurementInProgress is rewritten for every ID, so after the loop it
					// reflects only the last ID in the array. For example, {DEVICE_BUSY, SAMPLE}
					// leaves it false.
					if (ids[i] == (int)INTERRUPT_ID.DEVICE_BUSY)
					{
						SetWiFiProperty("MeasurementInProgress", true);
					}
					else
						SetWiFiProperty("MeasurementInProgress", false);
					//handle connection state
					if (!ProcessWiFiMessage(ids[i]))
					{
						//if initial sync is not complete and not a valid measurement received -> do not raise message
						if (ids[i] >= (int)BULK_ID.SAMPLE && ids[i] <= 0x7FFF && !(bool)GetWiFiProperty("SyncComplete"))
						{
							continue;
						}

						// A waiter registers one ID in m_waitForInterruptID. On a match, the
						// complete flag is set, the ID is cleared to 0 so later copies do not
						// match again, and the timer is stopped so its timeout does not fire.
						if (ids[i] == m_waitForInterruptID)
						{
							m_waitForInterruptComplete = true;
							m_waitForInterruptID = 0;
							m_waitForInterruptTimer.Enabled = false;
						}
						// GENERIC acknowledges a request with true and GENERIC_ERROR with false.
						// Clearing m_requestWaitForAckn ensures only the first acknowledgement
						// after a request is recorded.
						if ((ids[i] == (int)INTERRUPT_ID.GENERIC || ids[i] == (int)INTERRUPT_ID.GENERIC_ERROR) && m_requestWaitForAckn)
						{
							m_requestWaitForAcknValue = (ids[i] == (int)INTERRUPT_ID.GENERIC);
							m_requestWaitForAckn = false;
						}
						ProcessInterrupt(ids[i]);


					}
				}
			}
			else if (e.MessageName == "BulkMessage" && e.Parameters is Array)
			{
				Array arBuffer = (Array)e.Parameters;
				RaiseBulkMessage(arBuffer, arBuffer.GetLength(0));
			}
			else if (e.MessageName == "BulkTimeOut")
			{
				SetWiFiProperty("ScreenshotInProgress", false);
			}

		}



		private void RaiseBulkMessage(Array arBuffer, int bufferSize)
		{
			// The record must hold the two ID bytes and a full header, and bufferSize must not
			// exceed the array length. Otherwise reading the ID or copying bufferSize −
			// HEADER_LENGTH payload bytes would go out of range.
			if (arBuffer == null || bufferSize < Math.Max(2, TKMessage.HEADER_LENGTH) || arBuffer.GetLength(0) < bufferSize)
			{
				Debug.WriteLine("Bulk message too short: " + bufferSize);
				return;
			}

			// The ID is little-endian in the first two bytes. For example, bytes 0x01, 0x02 give
			// 0x0201.
			int id = (int)(((byte)arBuffer.GetValue(0)) + ((byte)arBuffer.GetValue(1)) * 0x100);
			// A waiter registered in m_waitForBulkID receives the payload after the header in
			// m_bulkBuffer. The record is then still dispatched by the switch below.
			if (m_waitForBulkID == id)
			{
				if (bufferSize > 0)
				{
					m_bulkBuffer = new byte[bufferSize];
					Array.Copy(arBuffer, TKMessage.HEADER_LENGTH, m_bulkBuffer, 0, bufferSize - TKMessage.HEADER_LENGTH);
				}
				if (m_waitForBulkID == id)
				{
					WaitForBulkComplete = true;
					m_waitForBulkID = 0;
					m_waitForBulkTimer.Enabled = false;
				}
			}

			switch (id)
			{

				case (int)BULK_ID.SAMPLE:
					ReadMeasurement(ref m_lastSample, arBuffer);
					// m_readValuesExplicit is a one-shot flag: while it is set, a SAMPLE record
					// updates m_lastSample silently. Every case below clears it again.
					if (!m_readValuesExplicit)
						RaiseMessage("Measurement", "Sample");
					// The M02 companion store is emptied after each main sample. M02 data read
					// into it therefore lasts only until the next SAMPLE record.
					m_lastM02Sample.Clear();
					m_readValuesExplicit = false;

					break;

				case (int)BULK_ID.REFERENCE:
					ReadMeasurement(ref m_lastReference, arBuffer);
					// A reference that arrives while the device is busy is the result of a
					// measurement. Otherwise it is reported as a reference change, unless it was
					// read explicitly, in which case no message is raised.
					if (m_DeviceBusy)
						RaiseMessage("Measurement", "Reference");
					else if (!m_readValuesExplicit)
						RaiseMessage("ReferenceChanged", m_lastReference.Name);
					m_lastM02Reference.Clear();
					m_readValuesExplicit = false;

					break;
				case (int)BULK_ID.SCANSAMPLE:
					ReadScanMeasurement(ref m_lastScanSample, arBuffer, bufferSize, false);
					RaiseMessage("Measurement", "ScanSample");
					break;


				case (int)BULK_ID.SAMPLE_M02:
					ReadMeasurement(m_lastM02Sample, ref arBuffer);
					m_readValuesExplicit = false;
					break;

				case (int)BULK_ID.REFERENCE_M02:
					ReadMeasurement(m_lastM02Reference, ref arBuffer);
					m_readValuesExplicit = false;

					break;

				case (int)BULK_ID.SCANSAMPLE_M02:
					ReadScanMeasurement(ref m_lastM02ScanSample, arBuffer, bufferSize, true);
					m_readValuesExplicit = false;
					break;

			}

			// Busy is cleared after every bulk record, including records with an ID the switch
			// does not handle.
			deviceNotBusy();
		}

		private void deviceNotBusy()
		{
			m_DeviceBusy = false;
			Debug.WriteLine("Device ready");
		}


		#region USB callbacks
		/// <summary>
		/// Returns true only for DISCONNECT_DEVICE, which the WiFi handler then stops processing.
		/// LEAVE_WIFINETWORK returns false, so it also reaches ProcessInterrupt, whose own case
		/// checks m_wifiConnection.Connected again.
		/// </summary>
		private bool ProcessWiFiMessage(int id)
		{
			switch (id)
			{
				case (int)INTERRUPT_ID.DISCONNECT_DEVICE:
					RaiseMessage("Disconnect reason: ", "Power Down");
					CloseWiFi();
					return true;
				case (int)INTERRUPT_ID.LEAVE_WIFINETWORK:
					if (m_wifiConnection.Connected)
					{
						RaiseMessage("Disconnect reason: ", "WLan on device disabled");
						CloseWiFi();
					}
					return false;

				default:
					return false;
			}
		}

		/// <summary>
		/// Restores the WiFi flags to their idle state, with sync treated as complete.
		/// </summary>
		private void ResetProperties()
		{
			m_propertySyncComplete = true;
			m_propertyScreenshotInProgress = false;
			m_propertyMeasurementInProgress = false;
		}

		public object GetWiFiProperty(string name)
		{
			// Names are matched case-insensitively. Unknown names return null, and a null name
			// throws a NullReferenceException.
			switch (name.ToUpperInvariant())
			{
				case "SYNCCOMPLETE":
					return m_propertySyncComplete;

				case "SCREENSHOTINPROGRESS":
					return m_propertyScreenshotInProgress;

				case "MEASUREMENTINPROGRESS":
					return m_propertyMeasurementInProgress;


				default:
					return null;
			}
		}

		/// <summary>
		/// Returns true only when the name is known and val is a bool. In every other case the flag
		/// is left unchanged.
		/// </summary>
		public bool SetWiFiProperty(string name, object val)
		{
			switch (name.ToUpperInvariant())
			{
				case "SYNCCOMPLETE":
					if (val is bool)
					{
						m_propertySyncComplete = (bool)val;
						return true;
					}
					break;

				case "SCREENSHOTINPROGRESS":
					if (val is bool)
					{
						m_propertyScreenshotInProgress = (bool)val;
						return true;
					}
					break;

				case "MEASUREMENTINPROGRESS":
					if (val is bool)
					{
						m_propertyMeasurementInProgress = (bool)val;
						return true;
					}
					break;

				default:
					break;
			}
			return false;
		}




		/// <summary>
		/// Connected is cleared before Disconnect, and the PnPRemove message carries the Connected
		/// value read after Disconnect.
		/// </summary>
		private void USBDevicePnPRemoveNotification(object Obj)
		{
			// The event device has been removed, so clean up our device
			Connected = false;
			Disconnect();
			// inform caller about that
			RaiseMessage("PnPRemove", Connected);
			IsUSBConnected = false;
			//start looking for Zalterix WiFi devices
			this.WiFiAutoSearch = this.WiFiAutoSearch;

			UpdateConnectionState(false);
			Debug.WriteLine("--- PnP Remove ---");
		}

		/// <summary>
		/// Tries to open the newly attached device, then reports whether Connected ended up true.
		/// </summary>
		private void USBDevicePnPAddNotification(object Obj)
		{
			// The event device has been added, so see if it's our device and open it if so
			Connect("");
			RaiseMessage("PnPAdd", Connected);
			Debug.WriteLine("--- PnP Add ---");
		}

		private void USBPIPE_EP1_IN_ReadComplete(object Obj)
		{
			int Status;
			// ReadData takes the buffer by ref and returns the actual length in ByteCount, so the
			// initial size only sets how much may be received.
			int ByteCount = USB_BUFFER_SIZE_EP1_IN; // Make sure the buffer is valid

			byte[] bufferArray = new byte[ByteCount];
			Array buffer = bufferArray;

			m_usbPipe_EP1_IN.ReadData(ref buffer, out ByteCount, out Status);

			int id = (int)(((byte)buffer.GetValue(0)) + ((byte)buffer.GetValue(1)) * 0x100);
			if (m_waitForBulkID == id)
			{
				if (ByteCount >= TKMessage.HEADER_LENGTH && ByteCount <= buffer.GetLength(0))
				{
					m_bulkBuffer = new byte[ByteCount];
					Array.Copy(buffer, TKMessage.HEADER_LENGTH, m_bulkBuffer, 0, ByteCount - TKMessage.HEADER_LENGTH);
				}
				WaitForBulkComplete = true;
				Debug.WriteLine("Wait for Bulk complete");
				m_waitForBulkID = 0;
				m_waitForBulkTimer.Enabled = false;
			}

			// Dispatch matches RaiseBulkMessage with two differences. In GrayGuide mode a SAMPLE
			// feeds calculateG7Values instead of raising a message, and a SCANSAMPLE always raises
			// ScanSample and empties the M02 scan store.
			switch (id)
			{
				case (int)BULK_ID.SAMPLE:
					ReadMeasurement(ref m_lastSample, buffer);
					if (GetMeasurementMode() == "GrayGuide")
					{
						calculateG7Values(m_lastSample);

					}
					else if (!m_readValuesExplicit)
						RaiseMessage("Measurement", "Sample");
					m_lastM02Sample.Clear();
					m_readValuesExplicit = false;
					break;


				case (int)BULK_ID.SAMPLE_M02:
					ReadMeasurement(m_lastM02Sample, ref buffer);
					m_readValuesExplicit = false;
					break;
				case (int)BULK_ID.REFERENCE:
					ReadMeasurement(ref m_lastReference, buffer);
					if (m_DeviceBusy)
						RaiseMessage("Measurement", "Reference");
					else if (!m_readValuesExplicit)
						RaiseMessage("ReferenceChanged", m_lastReference.Name);
					m_lastM02Reference.Clear();
					m_readValuesExplicit = false;
					break;
				case (int)BULK_ID.REFERENCE_M02:
					ReadMeasurement(m_lastM02Reference, ref buffer);
					m_readValuesExplicit = false;
					break;
				case (int)BULK_ID.SCANSAMPLE_M02:
					ReadScanMeasurement(ref m_lastM02ScanSample, buffer, ByteCount, true);
					m_readValuesExplicit = false;
					break;
				case (int)BULK_ID.SCANSAMPLE:
					ReadScanMeasurement(ref m_lastScanSample, buffer, ByteCount, false);
					m_lastM02ScanSample.Clear();
					if (GetMeasurementMode() == "GrayGuide")
					{
						//read g7 samples to values
						calculateG7Values();
					}
					m_readValuesExplicit = false; RaiseMessage("Measurement", "ScanSample");
					break;
			}

			deviceNotBusy();
		}

		/// <summary>
		/// Without an argument, rebuilds m_g7Values from every entry of m_lastScanSample. With an
		/// argument, m_g7Values is replaced by a new G7Values.
		/// </summary>
		private void calculateG7Values(SDMeasurement meas = null)
		{
			if (meas == null)
			{
				//all
				m_g7Values = new G7Values();
				// A new G7Values is filled on each run, so a patch missing from the scan keeps the
				// G7Values default rather than an older value.
				foreach (SDMeasurement m in m_lastScanSample)
				{
					// INFO byte 3 identifies the patch. VARVALUES[0] is the delta and [1] its
					// tolerance; balance patches also carry a chroma delta and tolerance in [2]
					// and [3].
					switch ((G7_COLORS)(((byte[])m.Values["INFO"])[3]))
					{
						case G7_COLORS.G7_BLACK:
							m_g7Values.DeltaE_K = ((float[])m.Values["VARVALUES"])[0];
							m_g7Values.Tolerance_K = ((float[])m.Values["VARVALUES"])[1];
							break;
						case G7_COLORS.G7_CYAN:
							m_g7Values.DeltaE_C = ((float[])m.Values["VARVALUES"])[0];
							m_g7Values.Tolerance_C = ((float[])m.Values["VARVALUES"])[1];
							break;
						case G7_COLORS.G7_MAGENTA:
							m_g7Values.DeltaE_M = ((float[])m.Values["VARVALUES"])[0];
							m_g7Values.Tolerance_M = ((float[])m.Values["VARVALUES"])[1];
							break;
						case G7_COLORS.G7_YELLOW:
							m_g7Values.DeltaE_Y = ((float[])m.Values["VARVALUES"])[0];
							m_g7Values.Tolerance_Y = ((float[])m.Values["VARVALUES"])[1];
							break;
						case G7_COLORS.G7_WHITE:
							m_g7Values.DeltaE_Paper = ((float[])m.Values["VARVALUES"])[0];
							m_g7Values.Tolerance_Paper = ((float[])m.Values["VARVALUES"])[1];
							break;
						case G7_COLORS.G7_RED:
							m_g7Values.DeltaE_Red = ((float[])m.Values["VARVALUES"])[0];
							m_g7Values.Tolerance_Red = ((float[])m.Values["VARVALUES"])[1];
							break;
						case G7_COLORS.G7_GREEN:
							m_g7Values.DeltaE_Green = ((float[])m.Values["VARVALUES"])[0];
							m_g7Values.Tolerance_Green = ((float[])m.Values["VARVALUES"])[1];
							break;
						case G7_COLORS.G7_BLUE:
							m_g7Values.DeltaE_Blue = ((float[])m.Values["VARVALUES"])[0];
							m_g7Values.Tolerance_Blue = ((float[])m.Values["VARVALUES"])[1];
							break;
						case G7_COLORS.G7_BAL_25:
							m_g7Values.DeltaL_HC_cmy = ((float[])m.Values["VARVALUES"])[0];
							m_g7Values.Tolerance_HC_L_cmy = ((float[])m.Values["VARVALUES"])[1];
							m_g7Values.DeltaC_HC = ((float[])m.Values["VARVALUES"])[2];
							m_g7Values.Tolerance_HC_C = ((float[])m.Values["VARVALUES"])[3];
							break;
						case G7_COLORS.G7_BAL_50:
							m_g7Values.DeltaL_HR_cmy = ((float[])m.Values["VARVALUES"])[0];
							m_g7Values.Tolerance_HR_L_cmy = ((float[])m.Values["VARVALUES"])[1];
							m_g7Values.DeltaC_HR = ((float[])m.Values["VARVALUES"])[2];
							m_g7Values.Tolerance_HR_C = ((float[])m.Values["VARVALUES"])[3];
							break;
						case G7_COLORS.G7_BAL_75:
							m_g7Values.DeltaL_SC_cmy = ((float[])m.Values["VARVALUES"])[0];
							m_g7Values.Tolerance_SC_L_cmy = ((float[])m.Values["VARVALUES"])[1];
							m_g7Values.DeltaC_SC = ((float[])m.Values["VARVALUES"])[2];
							m_g7Values.Tolerance_SC_C = ((float[])m.Values["VARVALUES"])[3];
							break;
						case G7_COLORS.G7_BLACK_25:
							m_g7Values.DeltaL_HC_k = ((float[])m.Values["VARVALUES"])[0];
							m_g7Values.Tolerance_HC_L_k = ((float[])m.Values["VARVALUES"])[1];
							break;
						case G7_COLORS.G7_BLACK_50:
							m_g7Values.DeltaL_HR_k = ((float[])m.Values["VARVALUES"])[0];
							m_g7Values.Tolerance_HR_L_k = ((float[])m.Values["VARVALUES"])[1];
							break;
						case G7_COLORS.G7_BLACK_75:
							m_g7Values.DeltaL_SC_k = ((float[])m.Values["VARVALUES"])[0];
							m_g7Values.Tolerance_SC_L_k = ((float[])m.Values["VARVALUES"])[1];
							break;
					}
				}

			}
			else
			{
				//only one
				m_g7Values = new G7Values();
				G7_COLORS c = (G7_COLORS)(((byte[])meas.Values["INFO"])[3]);

			}


		}

		/// <summary>
		/// Reads the interrupt pipe, which was started with 64-byte transfers. Each event ID takes
		/// two bytes, so a 6-byte read yields IDs at offsets 0, 2 and 4.
		/// </summary>
		private void USBPIPE_EP2_INT_IN_ReadComplete(object Obj)
		{
			int Status;
			int ByteCount = 64;

			byte[] bufferArray = new byte[ByteCount];
			Array buffer = bufferArray;

			// IDs are processed only when the read length differs from 64.
			m_usbPipe_EP2_INT_IN.ReadData(ref buffer, out ByteCount, out Status);

			if (ByteCount != 64)
			{
				// Make sure the buffer is valid

				for (int i = 0; i < ByteCount / 2; i++)
				{
					int id = TKBufferReader.GetBufferUInt(buffer, 2 * i);
					if (id == m_waitForInterruptID)
					{
						m_waitForInterruptComplete = true;
						m_waitForInterruptID = 0;
						m_waitForInterruptTimer.Enabled = false;
					}

					if ((id == (int)INTERRUPT_ID.GENERIC || id == (int)INTERRUPT_ID.GENERIC_ERROR) && m_requestWaitForAckn)
					{
						m_requestWaitForAcknValue = (id == (int)INTERRUPT_ID.GENERIC);
						m_requestWaitForAckn = false;
					}
					ProcessInterrupt(id);

				}
			}
			// read pipe until no more data
			do
			{
				// Further queued reports are read and discarded until a read returns zero bytes,
				// so only the first read is dispatched.
				ByteCount = 64;

				bufferArray = new byte[ByteCount];
				buffer = bufferArray;

				m_usbPipe_EP2_INT_IN.ReadData(ref buffer, out ByteCount, out Status);

			} while (ByteCount > 0);
		}



		/// <summary>
		/// Bulk-announcing IDs are answered with a USB_REQU_BULK request that carries the ID as the
		/// value. Setting-change IDs re-read the current setting from the device and report it.
		/// Calibration and scan results also clear the busy flag. Unknown IDs are ignored.
		/// </summary>
		private void ProcessInterrupt(int id)
		{
			int status;
			Array buffer = new byte[1];

			switch (id)
			{
				case (int)BULK_ID.SAMPLE:
					// USBVendorRequestSet sends this over WiFi when m_IsWLANConnected is set and
					// over USB otherwise.
					USBVendorRequestSet(ref buffer, TKMessage.USB_REQU_BULK, (int)BULK_ID.SAMPLE, 0, out status);
					break;

				case (int)BULK_ID.REFERENCE:
					USBVendorRequestSet(ref buffer, TKMessage.USB_REQU_BULK, (int)BULK_ID.REFERENCE, 0, out status);
					break;
				case (int)BULK_ID.SCANSAMPLE:
					USBVendorRequestSet(ref buffer, TKMessage.USB_REQU_BULK, (int)BULK_ID.SCANSAMPLE, 0, out status);
					break;


				case (int)INTERRUPT_ID.CALIBRATION_ABSOLUTE:
					RaiseMessage("CalibrationAbsolute", "");
					deviceNotBusy();
					break;
				case (int)INTERRUPT_ID.CALIBRATION_ERROR:
					RaiseMessage("CalibrationError", "");
					deviceNotBusy();
					break;
				case (int)INTERRUPT_ID.CALIBRATION_PAPER:
					RaiseMessage("CalibrationPaper", "");
					deviceNotBusy();
					break;

				#region measurement changed messages
				case (int)INTERRUPT_ID.MEASUREMENT_CHANGED:
					RaiseMessage("MeasurementMode", GetMeasurementMode());
					break;

				case (int)INTERRUPT_ID.DELTA_CHANGED:
					RaiseMessage("DeltaMode", GetDeltaMode());
					break;

				case (int)INTERRUPT_ID.FILTER_CHANGED:
					RaiseMessage("DensityFilter", GetDensityFilter());
					break;

				case (int)INTERRUPT_ID.POLAFILTER_CHANGED:
					RaiseMessage("PolarizationFilter", GetPolarizationFilter());
					break;

				case (int)INTERRUPT_ID.WHITEREFERENCE_CHANGED:
					RaiseMessage("WhiteReference", GetWhiteReference());
					break;

				case (int)INTERRUPT_ID.ILLUMINANT_CHANGED:
					RaiseMessage("Illuminant", GetIlluminant());
					break;

				case (int)INTERRUPT_ID.OBSERVER_CHANGED:
					RaiseMessage("Observer", GetObserver());
					break;

				case (int)INTERRUPT_ID.MEASURECONDITION_CHANGED:
					RaiseMessage("MeasurementCondition", GetMeasurementCondition());
					break;
				case (int)INTERRUPT_ID.DELTAMETHOD_CHANGED:
					RaiseMessage("DeltaEFormula", GetDeltaEFormula());
					break;
				case (int)INTERRUPT_ID.AUTO_PAPER_WHITE_CALIBRATION_CHANGED:
					RaiseMessage("AutoPaperWhiteCalibration", GetAutoPaperWhiteCalibration());
					break;

				#endregion
				case (int)INTERRUPT_ID.SAMPLE_CHANGED:
					RaiseMessage("SaveCurrentSample", ""); break;
				case (int)INTERRUPT_ID.SAMPLE_DELETED:
					RaiseMessage("SampleDeleted", ""); break;
				case (int)INTERRUPT_ID.SAMPLE_DELETED_ALL:
					RaiseMessage("AllSamplesDeleted", ""); break;
				case (int)INTERRUPT_ID.REFERENCE_DELETED_ALL:
					RaiseMessage("AllReferencesDeleted", ""); break;
				case (int)INTERRUPT_ID.REFERENCE_CHANGED:
					RaiseMessage("SaveCurrentReference", ""); break;
				case (int)INTERRUPT_ID.REFERENCE_DELETED:
					RaiseMessage("ReferenceDeleted", ""); break;

				case (int)INTERRUPT_ID.MEASUREMENT_FAILED:
				case (int)INTERRUPT_ID.CALIBRATION_ERROR_INVALID:
					RaiseMessage("MeasurementError", ""); break;
				case (int)INTERRUPT_ID.DEVICE_POWERLOW:
					RaiseMessage("PowerLow", ""); break;
				case (int)INTERRUPT_ID.DEVICE_POWERFAIL:
					RaiseMessage("PowerFail", ""); break;
				case (int)INTERRUPT_ID.LAMP_ERROR:
					RaiseMessage("LampError", ""); break;
				case (int)INTERRUPT_ID.DEVICE_BUSY:
					m_DeviceBusy = true;
					Debug.WriteLine("Device Busy");
					break;
				// Over WiFi this ID is consumed by ProcessWiFiMessage, so this case is reached
				// only from the USB interrupt pipe.
				case (int)INTERRUPT_ID.DISCONNECT_DEVICE:
					RaiseMessage("Disconnect reason: ", "Power Down");
					if (m_wifiConnection.Connected)
						CloseWiFi();
					break;
				case (int)INTERRUPT_ID.LEAVE_WIFINETWORK:
					if (m_wifiConnection.Connected)
					{
						RaiseMessage("Disconnect reason: ", "WLan on device disabled");
						CloseWiFi();
					}
					break;
				case (int)INTERRUPT_ID.SCAN_STARTED:
					RaiseMessage("ScanStarted", "");
					deviceNotBusy();
					break;
				case (int)INTERRUPT_ID.SCAN_ERROR:
					RaiseMessage("ScanError", ""); deviceNotBusy();
					break;
			}
		}




		private void USBInit()
		{
			int status;

			// Enumeration reports through status. A value of 1 or more leads to opening the first
			// device.
			m_usbDevice.EnumerateDevices("{1B4B9537-D73F-415b-8B73-4135B7D311D0}", out status);
			if (status >= 1)
			{
				IsUSBConnected = USBOpenDevice();
				// The device answers as a string, and only the exact text "True" counts as
				// installed.
				if (this.GetDeviceWiFiInstalled() == "True")
				{
					m_wiFiModuleInstalled = true;
					updateWiFiEnabledState();

				}
				else
					m_wiFiModuleInstalled = false;
			}
			else
			{
				UpdateConnectionState(false);
				IsUSBConnected = false;
			}
		}

		private bool USBOpenDevice()
		{
			// The state is reported as disconnected first. Any failure below therefore leaves
			// Connected false, and the method returns it.
			UpdateConnectionState(false);
			int status;
			// Open a device and pipes for interupt-in and bulk-in and bulk-out
			m_usbDevice.OpenDevice(0, out status); // Open the first enumerated device
			m_usbDevice.DeviceRequestTimeout = 3000;

			if (status == 0)
			{
				m_usbDevice.DeleteInterfaces();
				m_usbDevice.UnconfigureDevice(out status);
				m_usbDevice.AddInterface(0, 0, USB_BUFFER_SIZE_EP1_IN, out status);

				// If interface setup or configuration fails, the method returns before any pipe is
				// opened.
				if (status != 0)
				{
					UpdateConnectionState(false);
					return Connected;
				}
				m_usbDevice.SetConfiguration(0, out status);  // Set configuration to 0 - 3/4
				if (status != 0)
				{
					UpdateConnectionState(false);
					return Connected;
				}

				// if all actions performed successful the device is ready for use

				bool allOK = true;

				// USB OUT
				m_usbPipe_EP1_OUT.OpenDevice(0, out status);
				// checkStatus only ever clears allOK. Every pipe step still runs, but a single
				// failure anywhere ends in the disconnected state at the check below.
				checkStatus(status, ref allOK);

				// Endpoint addresses follow USB numbering: 1 is endpoint 1 OUT, 129 (0x81) is
				// endpoint 1 IN, and 130 (0x82) is endpoint 2 IN.
				m_usbPipe_EP1_OUT.Bind(1, out status);
				checkStatus(status, ref allOK);

				m_usbPipe_EP1_OUT.ResetPipe(out status);
				checkStatus(status, ref allOK);

				m_usbPipe_EP1_OUT.StartWriting(640000, 5, 5, 0, out status);
				checkStatus(status, ref allOK);



				// USB IN
				m_usbPipe_EP1_IN.OpenDevice(0, out status);
				checkStatus(status, ref allOK);

				m_usbPipe_EP1_IN.Bind(129, out status);
				checkStatus(status, ref allOK);

				m_usbPipe_EP1_IN.ResetPipe(out status);
				checkStatus(status, ref allOK);

				m_usbPipe_EP1_IN.ShortTransferOK = IUSBIO_BOOLEAN.IUSBIO_BOOLEAN_TRUE;
				m_usbPipe_EP1_IN.SetupPipeStatistics(1000, out status);
				checkStatus(status, ref allOK);

				m_usbPipe_EP1_IN.StartReading(USB_BUFFER_SIZE_EP1_IN, 5, 5, out status);
				checkStatus(status, ref allOK);

				// USB IN INTERRUPT
				// pipe must be bind separatly to be independent from EP1_IN

				m_usbPipe_EP2_INT_IN.OpenDevice(0, out status);
				checkStatus(status, ref allOK);

				m_usbPipe_EP2_INT_IN.Bind(130, out status);  // Same as 129 but external interrupt is still alive !!
				checkStatus(status, ref allOK);

				m_usbPipe_EP2_INT_IN.ResetPipe(out status);
				checkStatus(status, ref allOK);

				m_usbPipe_EP2_INT_IN.SetupPipeStatistics(1000, out status);
				checkStatus(status, ref allOK);

				m_usbPipe_EP2_INT_IN.ShortTransferOK = IUSBIO_BOOLEAN.IUSBIO_BOOLEAN_TRUE;

				m_usbPipe_EP2_INT_IN.StartReading(64, 5, 40, out status);
				checkStatus(status, ref allOK);

				if (!allOK)
				{
					// something wrong!  We couldn't find or open the device so...

					UpdateConnectionState(false);
					return Connected;
				}

				// The device generation is set only after every pipe has opened, and before
				// Connected becomes true.
				setDeviceGeneration();

				// the device is ready 
				// inform caller that device is now usable


				UpdateConnectionState(true);
			}
			else
				UpdateConnectionState(false);
			return Connected;
		}

		private static void checkStatus(int status, ref bool allOK)
		{
			if (status != 0) allOK = false;
		}

		/// <summary>
		/// Sends a control IN request over WiFi when m_IsWLANConnected is set, or over USB
		/// otherwise, and returns the same status it writes to the out parameter.
		/// </summary>
		private int USBVendorRequestGet(ref Array buffer, ref int byteCount, int request, int value, int index, out int status)
		{
			// The lock serializes all vendor requests on both transports. Because Monitor is
			// reentrant, requests issued by Connect on the same thread can still enter it.
			lock (m_usbDevice)
			{
				if (m_IsWLANConnected)
				{
					m_wifiConnection.USBVendorRequestGet(ref buffer, ref byteCount, request, value, index, out status);
				}
				else
				{

					// USBIO_BMREQUEST_STANDARD                (0x00 << 5)
					// USBIO_BMREQUEST_CLASS                   (0x01 << 5)
					// USBIO_BMREQUEST_VENDOR                  (0x02 << 5)
					// USBIO_BMREQUEST_RESERVED                (0x03 << 5)

					// USBIO_BMREQUEST_TORECIP_DEVICE          0x00
					// USBIO_BMREQUEST_TORECIP_INTERFACE       0x01
					// USBIO_BMREQUEST_TORECIP_ENDPOINT        0x02
					// USBIO_BMREQUEST_TORECIP_OTHER           0x03

					m_usbDevice.ClassOrVendorInRequest(ref buffer, ref byteCount, 0, 2, 0, 0, request, value, index, out status);
				}
				if (status != 0)
				{
					// For this one status code the connection is rebuilt inside the lock. The
					// failing status is still returned to the caller.
					if (status == unchecked((int)0xE000100C))
					{
						Disconnect();
						Connect("");
					}
				}

				return status;
			}
		}



		/// <summary>
		/// The control OUT counterpart of USBVendorRequestGet, with the same transport choice, lock
		/// and reconnect rule.
		/// </summary>
		private int USBVendorRequestSet(ref Array buffer, int request, int value, int index, out int status)
		{
			lock (m_usbDevice)
			{
				if (m_IsWLANConnected)
				{
					m_wifiConnection.USBVendorRequestSet(ref buffer, request, value, index, out status);
				}
				else
				{



					// USBIO_BMREQUEST_STANDARD                (0x00 << 5)
					// USBIO_BMREQUEST_CLASS                   (0x01 << 5)
					// USBIO_BMREQUEST_VENDOR                  (0x02 << 5)
					// USBIO_BMREQUEST_RESERVED                (0x03 << 5)

					// USBIO_BMREQUEST_TORECIP_DEVICE          0x00
					// USBIO_BMREQUEST_TORECIP_INTERFACE       0x01
					// USBIO_BMREQUEST_TORECIP_ENDPOINT        0x02
					// USBIO_BMREQUEST_TORECIP_OTHER           0x03

					m_usbDevice.ClassOrVendorOutRequest(ref buffer, 0, 2, 0, 0, request, value, index, out status);
				}
				if (status != 0)
				{
					if (status == unchecked((int)0xE000100C))
					{
						Disconnect();
						Connect("");
					}
				}

				return status;
			}
		}

		/// <summary>
		/// Returns a zero-filled byte array typed as Array, the type the ref parameters of the USB
		/// and WiFi calls require.
		/// </summary>
		private Array GetUSBBuffer(int size)
		{
			byte[] bufferArray = new byte[size];
			Array buffer = bufferArray;
			return buffer;
		}
		#endregion

		/// <summary>
		/// Each call creates its own timer, which disables itself in its first Elapsed handler. The
		/// update therefore runs once, about one second later, on a thread-pool thread.
		/// </summary>
		private void updateWiFiEnabledStateDelayed()
		{
			System.Timers.Timer t = new System.Timers.Timer();
			t.Interval = 1000;
			t.Elapsed+= new ElapsedEventHandler((o,e)=>{
				t.Enabled = false;
				updateWiFiEnabledState();
			});
			t.Start();
		}
		private void updateWiFiEnabledState()
		{
			// Any answer other than the exact string "True", including a different case, counts as
			// disabled.
			if (GetDeviceWiFiEnable() == "True")
				m_wiFiEnabled = true;
			else
				m_wiFiEnabled = false;
			Debug.WriteLine("WiFi enabled: " + m_wiFiEnabled);
			
		}
		private void UpdateConnectionState(bool connected)
		{
			this.Connected = connected;
			// Connected is read back after the assignment, so the message carries whatever value
			// the property holds.
			RaiseMessage("ConnectionState", Connected);
		}

		private void RaiseMessage(string messageName, object parameters)
		{
			Debug.WriteLine("RaiseMessage: " + messageName);
			// With no subscribers, only the debug line is written.
			if (OnDeviceMessageHandler != null)
				OnDeviceMessageHandler(this, new DeviceMessageArgs(messageName, parameters));
		}
		#endregion
	}
}
