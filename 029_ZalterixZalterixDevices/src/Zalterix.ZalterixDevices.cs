/*
 * Drives one USB device through three USBIOCOMLib interface objects: USBDevice_ carries vendor
 * control requests and the interrupt-in endpoint 0x82, USBBulk_ the bulk-in endpoint 0x81, and
 * USBBulkOut_ the bulk-out endpoint 0x01. Connect enumerates devices and calls OpenDevice on each
 * index until one is configured and its pipes are started; CloseDevice stops and releases them.
 * Interrupt packets are split into 16-bit status words, and bulk chunks are reassembled into
 * framed messages; both are delivered through OnUpdate to OnUpdateEventHandler. Register, flash
 * and mode requests go through ReadData/SendData into USBVendorRequest, which holds a lock on
 * USBDevice_. A few named flags, read and written through GetProperty/SetProperty, are shared
 * between the interrupt handler and callers.
 */
using System;
using static Zalterix.ZalterixDevices.Types;

namespace Zalterix.ZalterixDevices
{
	public partial class USBConnection
	{
		/// <summary>
		/// Assigned by the constructor, so Instance returns the most recently constructed
		/// connection, or null before any is built.
		/// </summary>
		private static USBConnection m_instance=null;
		
		/// <summary>
		/// Values are sent as the request code of vendor control transfers. USB_SERVICE_REQUEST
		/// equals the literal 0x40 that ReadItem and WriteItem pass to ReadData and SendData.
		/// </summary>
		public enum USB_VENDOR_REQUESTS: int
		{
		
			USB_VENDOR_READ_STATUS = 0x10,      // read from flashprog mode
			USB_VENDOR_REQ_PROG_FLASH_MODE = 0x11,      // set flash programming mode
			USB_VENDOR_REQ_BLOCK_ERASE = 0x12,      // erase block
			USB_VENDOR_REQ_WRITE_FLASH = 0x13,      // write data to flash
			USB_VENDOR_REQ_READ_FLASH = 0x14,      // read data from flash
			USB_VENDER_REQ_PROG_FLASH_EXT = 0x28,      // set extended flash programming mode
			USB_SERVICE_REQUEST = 0x40,      // returns a new interrupt data packet
		}
		
		public delegate void UpdateEventHandler(object sender, UpdateEventArgs e);
		
		private const string CLASS_GUID = "{1B4B9537-D73F-415b-8B73-4135B7D311D0}";		// Somehow hardcoded, from GUID in USBIOCOMLib
		
		/// <summary>
		/// OpenDevice clears this to 0 on entry. It sets 2 when either flash-mode query returns a
		/// nonzero byte and 1 only after every pipe has started. CloseDevice resets it to 0.
		/// </summary>
		protected int IsUSBConnected_ = 0;	          	// 0:not, 1: USB needs Application, 2: No Flashprog
		protected bool PNPEnabled_ = false;           	// is receiving Plug'n Play notification
		protected ushort m_lastID = 0;
		
		/// <summary>
		/// Bound to endpoint 0x82 in OpenDevice. It is also the object every control request uses,
		/// and USBVendorRequest locks on it.
		/// </summary>
		protected USBIOCOMLib.USBIOInterface3 USBDevice_;	            // Constant device object device
		/// <summary>
		/// Bound to bulk-in endpoint 0x81 and read in chunks of up to 1024 bytes.
		/// </summary>
		protected USBIOCOMLib.USBIOInterface3 USBBulk_;
		/// <summary>
		/// Bound to bulk-out endpoint 0x01. SendBulkData writes through it.
		/// </summary>
		protected USBIOCOMLib.USBIOInterface3 USBBulkOut_;
		protected USBIOCOMLib.USBIOCOM_ERR_CODES USBStatus_;
		/// <summary>
		/// Holds the index most recently passed to OpenDevice.
		/// </summary>
		protected int DeviceNo_;										// Sequential number for connected device

		private const bool USBLogging_ = false;

		// USB event handlers *******************************
		private USBIOCOMLib._IUSBIOInterfaceEvents3_PnPAddNotificationEventHandler USBPnPAddHandler_ = null;
		private USBIOCOMLib._IUSBIOInterfaceEvents3_PnPRemoveNotificationEventHandler USBPnPRemoveHandler_ = null;
		private USBIOCOMLib._IUSBIOInterfaceEvents3_ReadCompleteEventHandler USBReadCompleteHandler_ = null;
		private USBIOCOMLib._IUSBIOInterfaceEvents3_WriteCompleteEventHandler USBWriteCompleteHandler_ = null;
		private USBIOCOMLib._IUSBIOInterfaceEvents3_WriteStatusAvailableEventHandler USBWriteStatusHandler_ = null;
		
		// Bulk handler
		private USBIOCOMLib._IUSBIOInterfaceEvents3_ReadCompleteEventHandler USBReadCompleteBulkHandler_ = null;

		private void OnPnPAddNotification(object sender) {
			USBLog("USB: OnPnPAddNotification");
		}

		private void OnPnPRemoveNotification(object sender) {
			USBLog("USB: OnPnPRemoveNotification");
		}
		
		
		/// <summary>
		/// Handles one completed read on the interrupt pipe. It updates the measurement flags, then
		/// reads up to 64 bytes and turns them into 16-bit status words. After reordering or
		/// collapsing a few known patterns, it raises OnUpdate once per word in order and marks the
		/// final word as the last event.
		/// </summary>
		private void OnReadCompleteNotification(object sender) {
			
			// GetProperty returns the stored byte boxed, so this cast succeeds. The stored version
			// starts at 0, so this branch is taken until a caller stores a byte greater than 2.
			if ((byte)GetProperty("HardwareVersion") <= 2)
				SetProperty("MeasurementDone", true);
			else {
				// measurementdone concept is changed because traffic from both pipes 0x81(bulk) and 0x82(interrupt) are mixed completely
				// for software compatibility reason, measurementdone means screenshot is done if hw version = 3
				// this means status 0x1200 comes, actually measurement is in progress 0x102, because two pipes are mixed
				if ((bool)GetProperty("MeasurementDone") == true &&
				m_lastID != (ushort)(Types.InterruptStatus.USBIO_IOR_SCREENSHOTDONE))
					SetProperty("MeasurementDone", false);
			}
			
			byte[] receive = new byte[64];
			int bytesread = 64;
			int status;
			string text = "";
			Array samplebuffer = receive;
			
			USBLog("USB: OnReadCompleteNotification");
			// The 64-byte buffer matches the transfer size passed to StartReading for endpoint
			// 0x82 in OpenDevice.
			USBDevice_.ReadData(ref samplebuffer, out bytesread, out status);

			if (bytesread == 0) {
				USBLog("USB: OnReadCompleteNotification - No data");
				return;
			}
			for (int count = 0; count < bytesread; count++)
				text += String.Format("{0:X} ", samplebuffer.GetValue(count));

			if (bytesread < 2) {
				USBLog("USB: OnReadCompleteNotification - No data");
				return;
			}

			// Bytes are paired little-endian: a packet of 02 01 34 12 becomes the words 0x0102 and
			// 0x1234.
			ushort[] values = new ushort[bytesread/2];
			for (int count = 0; count < bytesread; count+=2) {
				// The array elements come back as boxed bytes. Formatting each one and parsing it
				// converts it to ushort.
				ushort bigVal = ushort.Parse(samplebuffer.GetValue(count + 1).ToString());
				bigVal <<= 8;
				bigVal += ushort.Parse(samplebuffer.GetValue(count).ToString());
				values[count / 2] = bigVal;
			}
			for (int count = 0; count < values.Length; count++) {
				// A SCREENSHOTDONE word anywhere in the packet sets both flags. The check after
				// the dispatch loop clears MeasurementInProgress again unless that word was the
				// last one dispatched.
				if (values[count] == (ushort)(Types.InterruptStatus.USBIO_IOR_SCREENSHOTDONE)) {
					SetProperty("MeasurementInProgress", true);
					SetProperty("MeasurementDone", true);
				}
			}
			if (values.Length == 2) {
				System.Collections.Generic.List<ushort> newlist = new System.Collections.Generic.List<ushort>();
				// With exactly two words ordered ERROR then OK, the pair is swapped. OK is then
				// dispatched first, and ERROR becomes the word flagged as the last event and
				// stored in m_lastID.
				if  (values[1] == (ushort)(Types.InterruptStatus.USBIO_IOR_OK) && values[0] == (ushort)(Types.InterruptStatus.USBIO_IOR_ERROR)) {
					newlist.Add(values[1]);
					newlist.Add(values[0]);
					values = newlist.ToArray();
				}
			}
			
			// hack because of the device bug
			if (values.Length >= 2) {
				// When BATTERYLOW is both the first and the last word, the whole packet is
				// replaced by a single BATTERYLOW word. Any words between them are dropped.
				if (values[0] == (ushort)(Types.InterruptStatus.USBIO_IOR_BATTERYLOW) &&
					values[values.Length-1] == (ushort)(Types.InterruptStatus.USBIO_IOR_BATTERYLOW)) {
					values = new ushort[] {(ushort)(Types.InterruptStatus.USBIO_IOR_BATTERYLOW)};
				}	
			}

			for (int count = 0; count < values.Length; count++)
			{
				bool fLastEvent = false;
				if (count == values.Length - 1) {
					fLastEvent = true;
				}
				USBLog(String.Format("USB: OnReadCompleteNotification: 0x{0:x} LastEvent: {1}", values[count], fLastEvent));
				UpdateEventArgs e = new UpdateEventArgs(values[count], fLastEvent);
				System.Diagnostics.Debug.WriteLine(String.Format("RECEIVE Interrupt ID: {0:x}", values[count]));
				// Updated before each OnUpdate call. Handlers therefore see the current word here,
				// and after the loop it holds the last word of the packet.
				m_lastID = values[count];
				OnUpdate(e);
			}
			
			if ((bool)GetProperty("MeasurementInProgress") == true &&
			m_lastID != (ushort)(Types.InterruptStatus.USBIO_IOR_SCREENSHOTDONE))
				SetProperty("MeasurementInProgress", false);

		}

		/// <summary>
		/// Reads bulk chunks until the first nonzero status and passes each successful chunk to
		/// RaiseBulkMessage. The same 1024-byte array is reused for every read, so each chunk must
		/// be consumed before the next ReadData call overwrites it.
		/// </summary>
		private void OnReadCompleteBulkNotification(object sender) {
			byte[] box = new byte[1024];
			Array barray = box;
			int bytesread = 1024;
			int status = 0;
			while (status != -536829947 && status == 0)
			{
				USBBulk_.ReadData(ref barray, out bytesread, out status);
				if (status == 0)
					RaiseBulkMessage(barray, bytesread);
				else {
					USBError(status);
				}
			}
		}

		// Bulk data: imgpacket, histograms, colormaps, ...
		private byte[] bulkBuffer = new byte[19200];
		/// <summary>
		/// Reassembly state carried across chunks. A frame is a 2-byte ID, a 4-byte total size and
		/// a 4-byte packet number, then the payload, then a 4-byte checksum. The payload is
		/// therefore 14 bytes shorter than the stated size, and bulkCounter counts payload bytes
		/// stored so far.
		/// </summary>
		private int bulkCounter = 0;
		private UInt16 bulkID = 0;						//2 bytes
		private UInt32 bulkNoBytes = 0;					//4 bytes
		/// <summary>
		/// Running sum of the payload bytes, kept as a uint so it wraps on overflow.
		/// </summary>
		private UInt32 bulkCheckSum = 0;				//4bytes
		/// <summary>
		/// Receives the checksum trailer read from the end of the frame.
		/// </summary>
		private UInt32 bulkCheckSumOK = 0;				//4bytes
		/// <summary>
		/// Folds one chunk into the current frame and raises OnUpdate once the frame is complete.
		/// Worked example for a stated size of 1038, so a 1024-byte payload: the first 1024-byte
		/// chunk gives 10 header bytes and 1014 payload bytes. The next chunk adds the last 10
		/// payload bytes, then the checksum, which brings bulkCounter to 1028 and raises the
		/// message.
		/// </summary>
		private void RaiseBulkMessage(Array barray, int noBytes)
		{
			string text = "";
			int i = 0;
			byte[] bytes;
			bytes = (byte[])barray;

			// The stream spans the whole array handed in, so the loops below run on ms.Length, not
			// on noBytes.
			var ms = new System.IO.MemoryStream(bytes);
			var br = new System.IO.BinaryReader(ms);

			// create new message
			if (bulkCounter == 0)
			{

				// A header is parsed only when no frame is in progress (bulkCounter is 0).
				// Continuation chunks go straight to the payload copy.
				if (noBytes >= 2)
				{
					// Set ID
					bulkID = br.ReadUInt16();
					bulkNoBytes = 0;
					bulkCheckSum = 0;
				}
				if (noBytes >= 4)
				{
					// Set buffersize
					bulkNoBytes = br.ReadUInt32();
					UInt32 packetNum = br.ReadUInt32();
					System.Diagnostics.Debug.WriteLine(String.Format("{3}\tID: {0:x}  Buffersize: {1:d}  Read-Buffersize: {2:d}", bulkID, noBytes, bulkNoBytes, DateTime.Now.ToLongTimeString() + "." + DateTime.Now.Millisecond.ToString()));
					// A stated size above 2 MiB discards the frame and leaves the state ready for
					// a new header.
					if (bulkNoBytes > 2 * 1024 * 1024)
					{
						USBLog("USB: OnReadCompleteBulkNotification - Wrong Size! " + text);
						bulkCounter = 0;
						return;
					}

					// Prepare receive memory for complete data only
					if (bulkNoBytes > 2 + 4 + 4 + 4)
					{
						// The payload buffer is reallocated only for frames longer than 14 bytes.
						// Otherwise the previous bulkBuffer stays in place.
						bulkBuffer = new byte[bulkNoBytes - 14];
					}
				}
			}

			// An ID or size of 0 abandons the chunk and resets bulkCounter, so the next chunk is
			// treated as a new header.
			if (bulkID == 0 || bulkNoBytes == 0)
			{
				USBLog("USB: OnReadCompleteBulkNotification - BulkID=0 or Size=0!" + text);
				bulkCounter = 0;
				return;
			}

			// Copies payload bytes until the payload is full, then reads the 4-byte checksum if
			// this chunk still holds it. If fewer than 4 bytes remain, the loop stops and those
			// bytes are not read.
			while (ms.Position < ms.Length)
			{
				if (bulkCounter < bulkNoBytes - 14u)
				{
					bulkBuffer[bulkCounter] = br.ReadByte();
					bulkCheckSum += bulkBuffer[bulkCounter];
					bulkCounter++;
				}
				else if (bulkCounter == bulkNoBytes - 14u)
				{
					if (ms.Length - ms.Position >= 4)
					{
						bulkCheckSumOK = br.ReadUInt32();
						bulkCounter += 4;
						break;
					}
					else
						break;
				}
			}
			// Ready to raise Message with Bulk Array
			if (bulkCounter >= bulkNoBytes - 14u && bulkNoBytes != 0)
			{
				UpdateEventArgs e = new UpdateEventArgs(bulkID, Types.USBPipe.Pipe_Bulk, bulkBuffer);
				bulkCounter = 0;
				USBLog(String.Format("USB: OnReadCompleteBulk Receive: {0:x} Text: {1}", bulkID, text));
				OnUpdate(e);
			}
			else if (noBytes < 1024 && bulkBuffer.Length != 0)
			{
				byte[] bulkData = new byte[noBytes];
				for (i = 0; i < noBytes; i++)
					bulkData[i] = bulkBuffer[i];
				UpdateEventArgs e = new UpdateEventArgs(bulkID, Types.USBPipe.Pipe_Bulk, bulkData);
				bulkCounter = 0;
				USBLog(String.Format("USB: OnReadCompleteBulk Receive: {0:x} Text: {1}", bulkID, text));
				OnUpdate(e);
			}
		}

		
		private static void OnWriteCompleteNotification(object sender) {
		}


		private static void OnWriteStatusAvailableNotification(object sender) {
		}


		/// <summary>
		/// The body is empty, so every USBLog call has no effect. Output appears only through the
		/// Debug.WriteLine calls.
		/// </summary>
		private void USBLog(string text)
		{
		}

		// Event handling for the single devices
		//***************************************
		
		public static USBConnection Instance
		{
			get { return m_instance; }
		}
		
		public event UpdateEventHandler OnUpdateEventHandler;	// To be called on updates from the device

		/// <summary>
		/// Handlers run synchronously. In the interrupt path, each handler finishes before the next
		/// status word is dispatched.
		/// </summary>
		protected void OnUpdate(UpdateEventArgs e)
		{
			if (OnUpdateEventHandler!=null) {
				USBLog(String.Format("USB: OnUpdate: 0x{0:x}", e.ID));
				OnUpdateEventHandler(this, e);
				
			}
		}
   	
		public int MaxPingFails
		{
			get { return m_maxPingFails; }
			set { m_maxPingFails = value; }
		}

		// Constructor
		public USBConnection()
		{
			// The interface objects must exist before any other member runs, because every method
			// dereferences them. They are therefore created before the instance is published.
			USBResetCOM();
			m_instance=this;
		}
		
		public bool USBEnablePNPNotification
		{
			get {
				return PNPEnabled_;
			}
			// Setting the same value again does nothing. The flag is stored before the library
			// call, so it stays changed even if the enable or disable call reports an error
			// status.
			set {
				if (PNPEnabled_ == value)
					return;
				
				PNPEnabled_ = value;
				
				int Status;
				if (PNPEnabled_) {
					USBDevice_.EnablePnPNotification(CLASS_GUID, out Status);
					USBError(Status);
				} else 	{
					USBDevice_.DisablePnPNotification(CLASS_GUID, out Status);
					USBError(Status);
				}	
			}
		} //USBEnablePNPNotification
		
		
		/// <summary>
		/// Creates three separate interface objects. OpenDevice later opens the same device index
		/// on each one and binds each to a different endpoint.
		/// </summary>
		private void USBResetCOM()
		{
			USBDevice_ = new USBIOCOMLib.USBIOInterface3Class();
			USBBulk_ = new USBIOCOMLib.USBIOInterface3Class();
			USBBulkOut_ = new USBIOCOMLib.USBIOInterface3Class();
			
			AddEventHandler();
		} //USBResetCOM
		
		public void USBResetBulkPipes()
		{
			int dummy;
			// The statuses returned by both resets are discarded.
			USBBulk_.ResetPipe(out dummy);
			USBBulkOut_.ResetPipe(out dummy);
		}

		/// <summary>
		/// The body is empty, so statuses passed here are ignored. Callers that must react, such as
		/// OpenDevice, test the status themselves.
		/// </summary>
		public void USBError(int status)
		{
		} //USBError

		
		/// <summary>
		/// Clears the shared flags, counts devices, then tries indexes 0 to n-1 and returns true at
		/// the first one for which OpenDevice returns 0. OpenUSBDeviceCompleted_ is set on every
		/// return path, and GetDeviceList checks it.
		/// </summary>
		public bool Connect()
		{
			int numDevices;
			int status;
			
			System.Diagnostics.Debug.WriteLine("----IOCommunicator.Connect()-Start");
			
			ResetProperties();
			
			numDevices = (int)GetDeviceList();
			if (numDevices<=0) {
				System.Diagnostics.Debug.WriteLine("----IOCommunicator.Connect()-End: NoDevice found");
				OpenUSBDeviceCompleted_ = true;
				return false;
			}
			
			// Finde Geraet mit der ersten VID, PID
			for (int deviceNo = 0; deviceNo < numDevices; deviceNo++) {
				// OpenDevice returns 1 when the device is in flash programming mode, so such a
				// device is skipped and the next index is tried.
				status = OpenDevice(deviceNo);
				
				if (status == 0) {
					System.Diagnostics.Debug.WriteLine("----IOCommunicator.Connect()-End: Device found and connected");
					OpenUSBDeviceCompleted_ = true;
					return true;
				}
				
				// Bei einem Fehler des Versuches wird versucht ein anderes Geraet
				// zu verbinden.
			}
			System.Diagnostics.Debug.WriteLine("----IOCommunicator.Connect()-End: NoDevice found");
			OpenUSBDeviceCompleted_ = true;
			return false;
		}
		
		public int OpenDevice(int pDeviceNo)
		{

			System.Diagnostics.Debug.WriteLine("----USB.OpenDevice()-Start:");

			IsUSBConnected_ = 0;
			
			DeviceNo_ = pDeviceNo;
			
			// When WLAN is already connected, OpenDevice returns 0 without touching USB, so
			// Connect reports success.
			if (IsWLANConnected_ > 0) { System.Diagnostics.Debug.WriteLine("----USB.OpenDevice()-End: WLAN already connected, return no error"); return 0; }

			int Status;
			
			// -- GTP Setup 
			USBDevice_.OpenDevice(pDeviceNo, out Status);
			// The open statuses are passed only to USBError, so a failed open does not stop the
			// sequence here.
			USBError(Status);
			
			USBBulk_.OpenDevice(pDeviceNo, out Status);
			USBError(Status);
			
			USBBulkOut_.OpenDevice(pDeviceNo, out Status);
			USBError(Status);

			// Sets a 3000 ms timeout on all three objects, the same values setTimeout would apply.
			USBDevice_.DeviceRequestTimeout = 3000;
			USBBulk_.DeviceRequestTimeout = 3000;
			USBBulkOut_.DeviceRequestTimeout = 3000;

			byte[] buffer = new byte[2];
			Array readBuffer = buffer;
			int byteCount = 2;
			// Queries flash programming mode with a 2-byte read. A nonzero first byte means the
			// device is not running its application, so the open stops with state 2 and returns 1.
			ReadData((int)USB_VENDOR_REQUESTS.USB_VENDOR_REQ_PROG_FLASH_MODE, 0, 0, ref byteCount, ref readBuffer);
			if (byteCount > 0) {
				byte flashMode = (byte)readBuffer.GetValue(0);
				if (flashMode != 0) { IsUSBConnected_ = 2;System.Diagnostics.Debug.WriteLine("----USB.OpenDevice()-End: NoFlashProgram");return 1; }
			}

			// extended read flash prog
			byteCount = 2;
			ReadData((int)USB_VENDOR_REQUESTS.USB_VENDER_REQ_PROG_FLASH_EXT, 0, 0, ref byteCount, ref readBuffer);
			if (byteCount > 0) {
				byte flashMode = (byte)readBuffer.GetValue(0);
				if (flashMode != 0) { IsUSBConnected_ = 2;System.Diagnostics.Debug.WriteLine("----USB.OpenDevice()-End: NoFlashProgram");return 1; }
			}
			// The device is unconfigured before the interface is added and configuration 0 is set.
			USBDevice_.DeleteInterfaces();
			USBDevice_.UnconfigureDevice(out Status);
			USBError(Status);

			// Register USB-IOCOM to relevant Endpoints
			int intfSettting = 4195328;

			USBDevice_.AddInterface(0, 0, intfSettting, out Status);
			USBError(Status);
			USBDevice_.SetConfiguration(0, out Status);

			// A SetConfiguration failure returns 1 rather than the status itself.
			if (Status != 0) {
				USBError(Status);
				System.Diagnostics.Debug.WriteLine("----USB.OpenDevice()-End: SetConfiguration Error");
				return 1;
			}

			// Each endpoint follows the same sequence: bind, reset pipe, start the transfer. The
			// first failure returns its raw status and leaves IsUSBConnected_ at 0.
			USBDevice_.Bind((byte)0x82, out Status);
			USBError(Status);
			if (Status != 0) {
				System.Diagnostics.Debug.WriteLine("----USB.OpenDevice()-End: Bind Pipe 0x82 error");
				return Status;
			}
		
			USBDevice_.ResetPipe(out Status);
			USBError(Status);
			if (Status != 0) {
				System.Diagnostics.Debug.WriteLine("----USB.OpenDevice()-End: Reset Pipe 0x82 error");
				return Status;
			}
		
			// The 64-byte read size matches the buffer in OnReadCompleteNotification.
			USBDevice_.StartReading(64, 5, 5, out Status);
			USBError(Status);
			if (Status != 0) {
				System.Diagnostics.Debug.WriteLine("----USB.OpenDevice()-End: Start reading 0x82 error");
				return Status;
			}
			// With Spotr it is: |0x81 is the interrupt connection and |0x82 is the Bulk for dowmloading
			// (naming from the view of the device, so |0x82 interrupt bulk in and |0x81 bulk in interrupt to PC)
			// With GTP it is:|0x81 is the Bulk for downloading images and |0x82 is interrupt for everything else for the moment
			// (naming from the view of the device, so |0x82 interrupt bulk in and |0x81 bulk in interrupt to PC)
			USBBulk_.Bind((byte)0x81, out Status);
			// End point |0x81 is the Bulk with the up to 1k packets
			USBError(Status);
			if (Status != 0) {
				System.Diagnostics.Debug.WriteLine("----USB.OpenDevice()-End: Bind Pipe 0x81 error");
				return Status;
			}

			USBBulk_.ResetPipe(out Status);
			USBError(Status);
			if (Status != 0) {
				System.Diagnostics.Debug.WriteLine("----USB.OpenDevice()-End: Reset Pipe 0x81 error");
				return Status;
			}

			// The 1024-byte read size matches the buffer in OnReadCompleteBulkNotification and the
			// 1024 threshold in RaiseBulkMessage.
			USBBulk_.StartReading(1024, 1024, 5, out Status);
			USBError(Status);
			if (Status != 0) {
				System.Diagnostics.Debug.WriteLine("----USB.OpenDevice()-End: Start reading 0x81 error");
				return Status;
			}
			// write packet to device
			USBBulkOut_.Bind((byte)0x01, out Status);
			USBError(Status);
			if (Status != 0) {
				System.Diagnostics.Debug.WriteLine("----USB.OpenDevice()-End: Bind Pipe 0x1 error");
				return Status;
			}

			USBBulkOut_.ResetPipe(out Status);
			USBError(Status);
			if (Status != 0) {
				System.Diagnostics.Debug.WriteLine("----USB.OpenDevice()-End: Reset Pipe 0x1 error");
				return Status;
			}

			USBBulkOut_.StartWriting(intfSettting, 5, 5, 0, out Status);
			USBError(Status);
			if (Status != 0) {
				System.Diagnostics.Debug.WriteLine("----USB.OpenDevice()-End: Start reading 0x1 error");
				return Status;
			}
			// Reached only with a zero status, so state 1 is set only after all three pipes have
			// started.
			if (Status == 0)
				IsUSBConnected_ = 1;

			System.Diagnostics.Debug.WriteLine("----USB.OpenDevice()-End: USB Device connected");
			
			return Status;

		}
		
		/// <summary>
		/// Stops all transfers before releasing pipes. If unbinding the bulk-in object fails, the
		/// remaining unbind and unconfigure calls are skipped, but all three objects are still
		/// closed and the state returns to 0.
		/// </summary>
		public void CloseDevice()
		{
			int Status;

			System.Diagnostics.Debug.WriteLine("----USB.CloseDevice()-Start:");

			ResetProperties();
			// Ensure any ongoing operations are cancelled
			USBBulkOut_.StopWriting();
			USBBulk_.StopReading();
			USBDevice_.StopReading();

			// Release the pipes
			USBBulk_.Unbind(out Status);
			if (Status == 0) {
				USBBulkOut_.Unbind(out Status);
				USBError(Status);
				USBDevice_.Unbind(out Status);
				USBError(Status);
				USBBulk_.UnconfigureDevice(out Status);
				USBError(Status);
				USBBulkOut_.UnconfigureDevice(out Status);
				USBError(Status);
				USBDevice_.UnconfigureDevice(out Status);
				USBError(Status);
			}

			USBBulkOut_.CloseDevice();
			USBBulk_.CloseDevice();
			USBDevice_.CloseDevice();

			IsUSBConnected_ = 0;
			
			System.Diagnostics.Debug.WriteLine("----USB.CloseDevice()-End:");
		}
		
		public long GetDeviceList()
		{
			// Checks for USB Device via VID and PID when USB has been enabled
			System.Diagnostics.Debug.WriteLine("----USB.GetDeviceList()-Start:");
			// Reports one device for WLAN only after a Connect has completed. Otherwise it
			// enumerates devices matching CLASS_GUID.
			if (OpenUSBDeviceCompleted_ && IsWLANConnected_ > 0) {
				System.Diagnostics.Debug.WriteLine("----USB.GetDeviceList()-End: WLAN Connected, #Devices= 1");
				return 1;
			} else {
				int numDevices;
				USBDevice_.EnumerateDevices(CLASS_GUID, out numDevices);
				System.Diagnostics.Debug.WriteLine("----USB.GetDeviceList()-End: USB Enumerated, #Devices=" + numDevices);
				return numDevices;
			}
		}
		
		public int IsConnected()
		{
			// A nonzero WLAN state takes precedence. Otherwise the USB state from OpenDevice is
			// returned.
			if (IsWLANConnected_ > 0) {
				return IsWLANConnected_;
			} else {
			// Not connected:       Return 0
			return	IsUSBConnected_;
			}
		}

		/// <summary>
		/// Returns true whatever the status.
		/// </summary>
		public bool VendorRequest(int pRequest, int pValue, int pIndex, ref Array pBuffer)
		{
			int status;
			USBLog(String.Format("USB: VendorRequest Request: {0:x} Value: {1:x} Index: {2:x}", pRequest, pValue, pIndex));
			USBVendorOutRequest(ref pBuffer, pRequest, pValue, pIndex, out status);
			USBError(status);
			return true;
		}


		public int FlashProgMode
		{
			get {
				int status;
				int byteCount = 8;
				byte[] DescriptorBuffer = new byte[8];
				Array samplebuffer = DescriptorBuffer;
				// Calls USBDevice_ directly, with 0x10000 as the direction argument, instead of
				// going through USBVendorRequest. Only the first of up to 8 returned bytes is
				// used.
				USBDevice_.ClassOrVendorInRequest(ref samplebuffer, ref byteCount, 0x10000, 0x2, 0, 0, (int)USB_VENDOR_REQUESTS.USB_VENDOR_REQ_PROG_FLASH_MODE, 0, 0, out status); 
				USBError(status);
				return (byte)samplebuffer.GetValue(0);
			}
			set {
				int status;
				byte[] DescriptorBuffer = new byte[1];
				Array samplebuffer = DescriptorBuffer;
				// The mode is carried in the value field. The 1-byte buffer stays zero.
				USBDevice_.ClassOrVendorOutRequest(ref samplebuffer, 0x10000, 0x2, 0, 0, (int)USB_VENDOR_REQUESTS.USB_VENDOR_REQ_PROG_FLASH_MODE, value, 0, out status); 
				USBError(status);
			}
		}
		
		public int FlashProgModeExt
		{
			get {
				int status;
				int byteCount = 8;
				byte[] DescriptorBuffer = new byte[8];
				Array samplebuffer = DescriptorBuffer;
				USBDevice_.ClassOrVendorInRequest(ref samplebuffer, ref byteCount, 0x10000, 0x2, 0, 0, (int)USB_VENDOR_REQUESTS.USB_VENDER_REQ_PROG_FLASH_EXT, 0, 0, out status); 
				USBError(status);
				return (byte)samplebuffer.GetValue(0);
			}
			set {
				// convert iPTD2.0 flash prog mode to iPTD1.0 prog mode
				int status;
				byte[] DescriptorBuffer = new byte[1];
				Array samplebuffer = DescriptorBuffer;
				// Any positive value is sent as 1 in the value field, and the original number goes
				// in the index field. For example, 3 is sent as value 1, index 3.
				int val = 0;		// 0: Application Mode, 1:Flash Prog Mode
				if (value > 0)
					val = 1;
				USBDevice_.ClassOrVendorOutRequest(ref samplebuffer, 0x10000, 0x2, 0, 0, (int)USB_VENDOR_REQUESTS.USB_VENDER_REQ_PROG_FLASH_EXT, val, value, out status); 
				USBError(status);
			}
		}

		public int FlashEraseBlock(long pFlashAddress)
		{
			int status;
			byte[] addressBytes = new byte[8];
			// The address travels as 8 little-endian payload bytes, built by LongToByteBuffer.
			addressBytes = LongToByteBuffer(pFlashAddress);
			status = SendData((int)USB_VENDOR_REQUESTS.USB_VENDOR_REQ_BLOCK_ERASE, 0, 0, 8, addressBytes);
			return status;
		}

		public int FlashReadData(long pFlashAddress, long pMaxNoBytes, ref short[] pFlashData)
		{
			byte[] buffer = new byte[64];
			Array readBuffer = buffer;
			int byteCount;
			byteCount = 64;
			int status;
			// The low 16 bits and bits 16 to 31 are sent as separate fields. For example,
			// 0x00123456 gives index 0x3456 and value 0x12.
			int index = (int)(pFlashAddress & 0xFFFF);
			int value = (int)((pFlashAddress & 0xFFFF0000) >> 16);
			
			USBDevice_.ClassOrVendorInRequest(ref readBuffer, ref byteCount, 0x10000, 0x2, 0, 0, (int)USB_VENDOR_REQUESTS.USB_VENDOR_REQ_READ_FLASH, index, value, out status);
			USBError(status);

			// pFlashData must have room for pMaxNoBytes elements. The returned bytes fill its
			// start and the rest, up to pMaxNoBytes, is zeroed.
			for (int counter = 0; counter < byteCount; counter++)
				pFlashData[counter] = (byte)readBuffer.GetValue(counter);
			
			// clear extra bytes to 0
			for (int counter = byteCount; counter < pMaxNoBytes; counter++)
				pFlashData[counter] = 0;
			return status;
		}

		public int FlashWriteData(long pFlashAddress, long pNoBytes, short[] pFlashData)
		{
			// In general FlashWriteData is done via 64Byte Blocks for interrupt downloading from PC -> device
			// So be careful when downloading app fw via bulk data pipe, each blocks start with 8 bytes addresses not data!
			
			// There is a feature to flash a bigger blocks than 64 bytes
			// (256 byte block possible - but too much harmonization between device, downloader app) 
			// Each 64 byte block needs a sequence number.
			int status;
			int byteCount;
			byte numSequence;
			
			// Secure first with flash address
			byte[] addressBytes = new byte[8];
			addressBytes = LongToByteBuffer(pFlashAddress);
			// The block count rounds up. For 150 bytes it is 3, sent as blocks of 64, 64 and 22
			// bytes with sequence numbers 1, 2 and 3. The count is a byte, so more than 255 blocks
			// wraps.
			numSequence = (byte)(pNoBytes / 64);
			if (pNoBytes % 64!= 0)
				numSequence++;
			// The address message carries the block count. The device can then receive the
			// numbered blocks.
			status = SendData((int)USB_VENDOR_REQUESTS.USB_VENDOR_REQ_WRITE_FLASH, 0, numSequence, 8, addressBytes);
			if (status != 0)
				return status;
			
			byte[] block;
			for (int i = 0; i < numSequence; i++) {
				if (64 < pNoBytes - i*64)
					byteCount = 64;
				else
					byteCount = (int)(pNoBytes - i*64);
				
				block = new byte[byteCount];
				for (int counter = 0; counter < byteCount; counter++) {
					int j = i * 64;
					// Each short is truncated to its low byte.
					block.SetValue((byte)pFlashData[j + counter], counter);
				}
				status = SendData((int)USB_VENDOR_REQUESTS.USB_VENDOR_REQ_WRITE_FLASH, i+1, 0, byteCount, block);
				if (status != 0)
					return status;
			}
			return 0;
		}

		
		public byte[] LongToByteBuffer(long pFlashAddress)
		{
			byte[] value = new byte[8];
			byte addressByte;
			for(long i = 0; i<8; i++)
			{
				// Little-endian: 0x1234 becomes 34 12 00 00 00 00 00 00. Each byte is also written
				// to the console.
				addressByte = (byte)(pFlashAddress>>((int)i*8) & 0xff);
				value[i] = addressByte;
				Console.Out.WriteLine(value[i]);
			}
			return value;
		}
		
		private uint ByteBufferToUInt32(byte[] buffer)
		{
			uint value = 0;
			if (buffer.Length < 4) return 0;
			// Reads the first four bytes little-endian: 78 56 34 12 gives 0x12345678. A buffer
			// shorter than 4 bytes yields 0.
			for(long i = 3 ; i >= 0;i--)
			{
				value <<= 8;
				value += buffer[i];
			}
			return value;
		}
		// Base methods

		public void setTimeout(int milliseconds)
		{
			USBDevice_.DeviceRequestTimeout = (milliseconds);
			USBBulk_.DeviceRequestTimeout = (milliseconds);
			USBBulkOut_.DeviceRequestTimeout = (milliseconds);
		}
		
		public int ReadData(int Request, int Index, int Value, ref int NoBytes, ref Array Buffer)
		{
			int status;
			int VendorRequestNoDefine = 0;

			// A service request (0x40) returns status 0 without reading when the USB state is
			// neither 1 nor 2. The caller's buffer is left untouched.
			if ((Request == 0x40) && (IsUSBConnected_ != 1 && IsUSBConnected_ != 2))
				return 0;
			
			// Reads larger than 64 bytes are clamped to 64.
			if(NoBytes > 64)
				NoBytes = 64;
			else if(NoBytes < 64)
				VendorRequestNoDefine = 0x10000;
			
			USBLog(String.Format("USB: ReadData Request: {0:x} Value: {1:x} Index: {2:x}", Request, Value ,Index));
			// The Value and Index arguments are passed to USBVendorInRequest in that order.
			USBVendorInRequest(ref Buffer, ref NoBytes, Request, Value, Index, out status);

			USBError(status);
			return status;
		}
		
		public void ReadItem(int id, ref byte val)
		{
			int readBytes;
			byte[] buffer = new byte[1];
			Array readBuffer = buffer;
			int byteCount = 1;
			// The id travels in the Value field. If the read is skipped or returns nothing, the
			// freshly zeroed buffer gives 0.
			readBytes = ReadData(0x40, 0, id, ref byteCount, ref readBuffer);
			val = (byte)readBuffer.GetValue(0);
		}
		
		public void ReadItem(int id, ref byte[] val)
		{
			int readBytes;
			byte[] buffer = new byte[64];
			Array readBuffer = buffer;
			int byteCount = 64;
			readBytes = ReadData(0x40, 0, id, ref byteCount, ref readBuffer);
			
			byte[] data = new byte[byteCount];
			for (int i = 0; i < byteCount; i++) {
				data[i] = (byte)readBuffer.GetValue(i);
			}
			val = data;	
		}
		
		public void ReadItem(int id, ref ushort val)
		{
			int readBytes;
			byte[] buffer = new byte[2];
			Array readBuffer = buffer;
			int byteCount = 2;
			readBytes = ReadData(0x40, 0, id, ref byteCount, ref readBuffer);
			// Little-endian: byte 1 is the high byte.
			val = (ushort)(((byte)readBuffer.GetValue(1) << 8) + (byte)readBuffer.GetValue(0));
		}
		
		public void ReadItem(int id, ref uint val)
		{
			int readBytes;
			byte[] buffer = new byte[4];
			Array readBuffer = buffer;
			int byteCount = 4;
			readBytes = ReadData(0x40, 0, id, ref byteCount, ref readBuffer);
            val = ByteBufferToUInt32((byte[])readBuffer);
		}
		
		public void ReadItem(int id, ref float val)
		{
			// Always yields 0 without contacting the device.
			val = 0;
		}
		
		public void ReadItem(int id, ref String val)
		{
			int readBytes;
			byte[] buffer = new byte[64];
			Array readBuffer = buffer;
			int byteCount = 64;
			readBytes = ReadData(0x40, 0, id, ref byteCount, ref readBuffer);
			// Decodes only the returned byte count as ASCII and trims trailing NUL padding.
			val = System.Text.Encoding.ASCII.GetString((byte[])readBuffer, 0, byteCount).TrimEnd('\0');
		}
		
		public int SendData(int Request, int Index, int Value, int NoBytes, Array Buffer)
		{
			int status;
			int VendorRequestNoDefine = 0;
			
			// Unlike ReadData, service writes go out only in state 1.
			if ((Request == 0x40) && (IsUSBConnected_ != 1 ))
				return 0;
			
			if(NoBytes > 64)
				NoBytes = 64;
			else if(NoBytes < 64)
				VendorRequestNoDefine = 0x10000;

			USBLog(String.Format("USB: SendData Request: {0:x} Value: {1:x} Index: {2:x}", Request, Value ,Index));
			// Buffer is passed on as given. NoBytes is not forwarded.
			USBVendorOutRequest(ref Buffer, Request, Value, Index, out status);
			USBError(status);
			return status;
		}
		
		
		private int USBVendorInRequest(ref Array buffer, ref int byteCount, int request, int value, int index, out int status)
		{
			USBVendorRequest(ref buffer, ref byteCount, request, value, index, out status, false);
			return status;
		} 
		
		private int USBVendorOutRequest(ref Array buffer, int request, int value, int index, out int status)
		{
			int byteCount = 0;
			// Out requests pass a byte count of 0, so the data length is taken from the buffer
			// array.
			USBVendorRequest(ref buffer, ref byteCount, request, value, index, out status, true);
			return status;
		} 
		/// <summary>
		/// Nesting depth of USBVendorRequest. A value above 1 means a request was entered again
		/// while another was still running.
		/// </summary>
		int m_request = 0;
		/// <summary>
		/// Sends one control transfer while holding a lock on USBDevice_, so requests from
		/// different threads run one after another. The C# lock can be re-entered on the same
		/// thread, which is the case m_request detects and logs.
		/// </summary>
		private int USBVendorRequest(ref Array buffer, ref int byteCount, int request, int value, int index, out int status, bool write)
		{

			// 1 USB transactions may transfer up to 64kb of data in one direction. The USB protocol only allows 8, 16, 32 or 64 byte data packets to be sent (physically seen as 0,1,2 or 3)

			lock (USBDevice_) {
			// to control order of SEND -> RECEIVE
			// this should called synchronously !!!
			// must NOT called in other context other than timer context which synchornizes return method call
				if (!write) {
					// WriteLine with * also impact another thread
					System.Diagnostics.Debug.WriteLine(String.Format("InRequest Start: 0x{0:x}", value));
					m_request++;
					if (m_request != 1)
					System.Diagnostics.Debug.WriteLine(String.Format("InRequest Level: {0:d}  Start: 0x{1:x}", m_request, value));
					int dir = 0;
					// In requests pass 0 as the direction argument, whereas the FlashProgMode
					// getters pass 0x10000.
					USBDevice_.ClassOrVendorInRequest(ref buffer, ref byteCount, dir, 0x2, 0, 0, request, value, index, out status); 
					if (m_request != 1)
					System.Diagnostics.Debug.WriteLine(String.Format("InRequest Level: {0:d}  End: 0x{1:x}  Status: {2:d}", m_request, value, status));
					m_request--;
					return status;
				} else {
					m_request++;
					if (m_request != 1)
					System.Diagnostics.Debug.WriteLine(String.Format("OutRequest Level: {0:d}  Start: 0x{1:x}", m_request, value));
					USBDevice_.ClassOrVendorOutRequest(ref buffer, 0, 0x2, 0 , 0 , request, value, index, out status );
					if (m_request != 1)
					System.Diagnostics.Debug.WriteLine(String.Format("OutRequest Level: {0:d}  End: 0x{1:x}  Status: {2:d}", m_request, value, status));
					m_request--;
					return status;
				}
			}
		} 
		
		public int SendBulkData(ref System.Array buffer) {
			int status = -1;
			USBLog(String.Format("USB: SendBuldData Buffer: {0:x}", buffer.ToString()));
			
			// Writes the whole array to bulk-out endpoint 0x01 and returns the library status.
			USBBulkOut_.WriteData(ref buffer, 0, out status);
            USBError(status);
			return status;
		}
		
		// Basic I/O commands ******************************************
		// Sets a 8bit-value as register
		public void WriteItem(int id, byte val)
		{
			int status;
			byte[] buffer = new byte[1];
			buffer[0] = val;
			// Sends one byte as a service request, with the id in the Value field. The status is
			// discarded.
			status = SendData(0x40, 0, id, 1, buffer);
		}
		
		public void WriteItem(int id, byte[] buffer)
		{
			int status;
			// Copies the caller's array before sending.
			byte[] bytes = new byte[buffer.Length];
			for (int i = 0; i < buffer.Length; i++) {
				bytes[i] = buffer[i];
			}
			status = SendData(0x40, 0, id, buffer.Length, bytes);
		}

		public void WriteItem(int id, ushort val)
		{
		}
		public void WriteItem(int id, uint val)
		{
		}
		public void WriteItem(int id, float val)
		{
		}
		
		// Sets a string as register
		public void WriteItem(int id, String val)
		{
			int status;
			// Each character is truncated to its low 8 bits: 'A' gives 0x41, and characters above
			// 0xFF lose their high byte.
			char[] buffer = val.ToCharArray();
			byte[] bytes = new byte[buffer.Length];
			for (int i = 0; i < bytes.Length; i++) {
				bytes[i] = (byte)buffer[i];
			}
			status = SendData(0x40, 0, id, bytes.Length, bytes);
		}


		/// <summary>
		/// Read by OpenDevice, GetDeviceList and IsConnected. A value above 0 makes them answer for
		/// WLAN instead of USB.
		/// </summary>
		protected int IsWLANConnected_ = 0;		// 0:not, 1: WLAN, 2: No WLAN WiFi-Firmware

		protected bool OpenUSBDeviceCompleted_ = false;		// = OpenUSBDevice has been completed = true

		// Status
		private int m_maxPingFails=3;           // Max number of commands to the device without a reply before we stop the device.

		// Status

		private void ResetProperties()
		{
			// Clears the four flags but keeps the hardware version.
			m_propertySyncComplete = false;
			m_propertyScreenshotInProgress = false;
			m_propertyMeasurementInProgress = false;
			m_propertyMeasurementDone = false;
		}

		public object GetProperty(string name)
		{
			// Names are matched case-insensitively. An unknown name returns null, and a caller
			// that casts the result to bool would then throw.
			if (name.ToUpperInvariant() == "SYNCCOMPLETE") 
			return m_propertySyncComplete;
			if (name.ToUpperInvariant() == "SCREENSHOTINPROGRESS")
			return m_propertyScreenshotInProgress;
			if (name.ToUpperInvariant() == "MEASUREMENTINPROGRESS")
			return m_propertyMeasurementInProgress;
			if (name.ToUpperInvariant() == "MEASUREMENTDONE")
			return m_propertyMeasurementDone;
			if (name.ToUpperInvariant() == "HARDWAREVERSION")
			return m_propertyHardwareVersion;
			return null;
		}

		private bool m_propertySyncComplete=false;
		private bool m_propertyScreenshotInProgress=false;
		private bool m_propertyMeasurementInProgress=false;
		private bool m_propertyMeasurementDone=false;
		private byte m_propertyHardwareVersion=0;

		/// <summary>
		/// The value must already be of the exact boxed type: bool for the flags, byte for the
		/// hardware version. A boxed int such as 3 is ignored for HardwareVersion.
		/// </summary>
		public bool SetProperty(string name, object val)
		{
			if (name.ToUpperInvariant() == "SYNCCOMPLETE") {
				if (val is bool) {
					m_propertySyncComplete = (bool)val;
					return true;
				}
				return false;
			}
			if (name.ToUpperInvariant() == "SCREENSHOTINPROGRESS") {
				if (val is bool) {
					m_propertyScreenshotInProgress = (bool)val;
					return true;
				}
				return false;
			}
			if (name.ToUpperInvariant() == "MEASUREMENTINPROGRESS") {
				if (val is bool) {
					m_propertyMeasurementInProgress = (bool)val;
					System.Diagnostics.Debug.WriteLine("MEASUREMENTINPROGRESS: " + val);
					return true;
				}
				return false;
			}
			if (name.ToUpperInvariant() == "MEASUREMENTDONE") {
				if (val is bool) {
					m_propertyMeasurementDone = (bool)val;
					return true;
				}
				return false;
			}
			if (name.ToUpperInvariant() == "HARDWAREVERSION") {
				if (val is byte) {
					// A byte is stored here, but the method still falls through to return false.
					m_propertyHardwareVersion = (byte)val;
				}
			}
			
			return false;
		}
		
		

	} //USBConnection
} //namespace
