/*
 * Carries USB-style traffic over three TCP connections to one host: port 5000 for vendor requests
 * (EP0), 5001 for bulk blocks (EP1) and 5002 for device messages (EP2). Vendor requests are
 * synchronous: each call writes an 8-byte header, plus payload for a set, then polls EP0 until an
 * 8-byte reply header arrives or 5 seconds pass, and m_tcpRequestInProgress rejects overlapping
 * calls. EP1 and EP2 are read by self re-arming asynchronous callbacks that reassemble bulk blocks
 * and decode 16-bit word messages, reporting everything through OnDeviceMessageHandler. A request
 * whose value is in m_bulkIDList arms a 3-second WinForms timer, and later requests wait, pumping
 * messages, until a bulk block with that ID arrives or the timer fires. Connect must run before
 * any request; it also attaches the timer handler that Disconnect removes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Diagnostics;
using Zalterix.ColorLibrary;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Zalterix.ZalterixDevices
{
    public class WiFi
    {
        /// <summary>
        /// Length requested by the first asynchronous EP1 read in TCPConnect; it equals
        /// BufferSizeEP1, so that read may fill the whole bulk buffer.
        /// </summary>
        private const Int32 USB_BUFFER_SIZE_EP1_IN = 1024 * 1024;

        private const Int32 USB_BUFFER_ANZAHL_EP1_IN = 5;

        private const Int32 USB_BUFFER_SIZE_EP2_IN = 64;

        private const Int32 USB_BUFFER_ANZAHL_EP2_IN = 5;

        /// <summary>
        /// Length of the EP0 reply header: byte 0 is checked for 0x01 (accept) or 0xFE
        /// (CONNECTION_ERROR), bytes 1 to 3 must echo the request and value, and the payload starts
        /// at offset 8.
        /// </summary>
        private const Int32 SIZE_EP0_IN_HEADER = 8;

        private const Int32 SIZE_EP1_IN_HEADER = 10;

        private const int SDR_SERVICE_REQUEST_COMMAND = 0x40;

        private const int TCP_HEADER_SIZE_EP0 = 6;

        private const int BufferSizeEP0 = 1024 * 1024;
        private const int BufferSizeEP1 = 1024 * 1024;
        private const int BufferSizeEP2 = 1024 * 1024 + 2;

        /// <summary>
        /// Status codes returned by the vendor request methods; zero means success.
        /// </summary>
        private const int TRANSFER_ERROR = -536869632;
        private const int CONNECTION_ERROR = -536870908;
        private const int DRD_SERVICE_ERROR_TIME_OUT = -536866804;

        /// <summary>
        /// Within this class only TCPConnect and Disconnect set it, so it does not follow a socket
        /// that drops later.
        /// </summary>
        public bool Connected
        {
            get { return m_connected; }
            set { m_connected = value; }
        }

        bool m_connected = false;
        string m_ipAddress = "";
        /// <summary>
        /// While true, a second vendor request returns TRANSFER_ERROR without sending, since both
        /// calls would read replies from the same EP0 stream and buffer.
        /// </summary>
        private bool m_tcpRequestInProgress = false;
        /// <summary>
        /// True from StartBulkTimer until a matching bulk ID arrives or the timer fires; the vendor
        /// requests and WaitForBulk spin on it.
        /// </summary>
        private bool m_waitForBulk = false;
        private int m_waitForBulkID = 0;
        /// <summary>
        /// A WinForms timer, so its Tick runs through the message loop of the thread that created
        /// it; the spin loops call Application.DoEvents so that it can fire.
        /// </summary>
        private System.Windows.Forms.Timer m_waitForTimer = new System.Windows.Forms.Timer();
        private Queue<Command> m_messageQueue = new Queue<Command>();
        /// <summary>
        /// Time of the last traffic received: stamped on connect, on each EP0 read in
        /// USBVendorRequestGet, on each EP1 read and on each EP2 message.
        /// </summary>
        DateTime m_WiFiKeepAlive = DateTime.MinValue;


        public DateTime WiFiKeepAlive
        {
            get { return m_WiFiKeepAlive; }
        }


        /// <summary>
        /// One client per channel, created by TCPConnect and set to null by TCPDisconnect.
        /// </summary>
        private TcpClient m_tCPClientEP0 = null;
        private TcpClient m_tCPClientEP1 = null;
        private TcpClient m_tCPClientEP2 = null;

        /// <summary>
        /// A request whose value is in m_bulkIDList starts a wait for a bulk block with that ID;
        /// while such a wait is active, a request whose value is in m_bulkIgnoreList returns
        /// success at once without being sent.
        /// </summary>
        private int[] m_bulkIDList = { 0x500C };
        private int[] m_bulkIgnoreList = { 0x500C };
        /// <summary>
        /// Receive buffers, one per channel, with the matching size fields counting the unprocessed
        /// bytes in each; m_dataEP1 is replaced by a new array whenever bulk data is consumed or
        /// discarded.
        /// </summary>
        private byte[] m_dataEP0 = new byte[BufferSizeEP0];
        private byte[] m_dataEP1 = new byte[BufferSizeEP1];
        private byte[] m_dataEP2 = new byte[BufferSizeEP2];
        private int m_dataSizeEP0 = 0;
        private int m_dataSizeEP1 = 0;
        private int m_dataSizeEP2 = 0;

        public WiFi()
        {

        }


        /// <summary>
        /// Runs 3 seconds after StartBulkTimer unless ResetBulkTimer disabled the timer first. A
        /// wait still pending is reported as BulkTimeOut with its ID and the partial EP1 block is
        /// dropped; either way the wait state is cleared so blocked requests continue.
        /// </summary>
        void m_waitForTimer_Tick(object sender, EventArgs e)
        {
            if (m_waitForBulkID > 0)
            {
                Debug.Print("===========WIFI: Bulk id Time Out! Waiting for {0:x} #Received Bytes: {1}", m_waitForBulkID, m_dataSizeEP1);
                RaiseMessage("BulkTimeOut", m_waitForBulkID);
                ReconnectEP1();

            }
            m_waitForTimer.Enabled = false;
            m_waitForBulkID = 0;
            m_waitForBulk = false;

        }

        /// <summary>
        /// Only requests whose value is in m_bulkIDList start a wait; for example a request with
        /// value 0x500C sets m_waitForBulkID to 0x500C and arms the 3-second timer.
        /// </summary>
        private void StartBulkTimer(Command cmd)
        {
            int bulkID = this.WaitForBulkID(cmd);
            if (bulkID > 0)
            {
                m_waitForBulkID = bulkID;
                m_waitForBulk = true;
                m_waitForTimer.Interval = 3000;
                m_waitForTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Called with the first two bytes of each delivered bulk block; only the ID being waited
        /// for ends the wait, other blocks leave it running.
        /// </summary>
        private void RetrieveBulkID(int id)
        {
            if (id == m_waitForBulkID)
            {
                Debug.Print(DateTime.Now.ToLongTimeString() + "." + DateTime.Now.Millisecond.ToString() + "\tWIFI: Bulk id correctly retrieved " + id.ToString("x"));
                ResetBulkTimer();
            }
        }

        /// <summary>
        /// Stops the timer before its Tick can report a timeout, then clears the wait.
        /// </summary>
        private void ResetBulkTimer()
        {

            m_waitForTimer.Enabled = false;
            m_waitForBulk = false;
            m_waitForBulkID = 0;
        }

        /// <summary>
        /// Blocks the caller, pumping Windows messages, until the pending bulk wait ends through a
        /// matching block or the timer; returns at once when no wait is active.
        /// </summary>
        public void WaitForBulk(string msg)
        {
            while (m_waitForBulk)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Returns the command's value when it is a bulk ID to wait for, otherwise 0, which
        /// StartBulkTimer treats as no wait.
        /// </summary>
        private int WaitForBulkID(Command cmd)
        {
            int id = cmd.Value;
            if (intListContains(m_bulkIDList, id))
            {
                Debug.WriteLine(DateTime.Now.ToLongTimeString() + "." + DateTime.Now.Millisecond.ToString() + "\tWIFI: Start Wait for Bulk ID: " + id.ToString("x"));
                return id;
            }
            return 0;
        }

        private bool intListContains(int[] list, int id)
        {
            foreach (int item in list)
            {
                if (item == id)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Performs a device-to-host vendor request over EP0 and copies the reply payload into
        /// buffer, returning the same code it puts in status. byteCount becomes the received bytes
        /// minus the 8-byte header whenever status is 0, even if the header does not echo the
        /// request; the payload is copied only when it does. Example: request 0x12 with value
        /// 0x1004 expects reply bytes 0x01 0x12 0x04 0x10, and an 18-byte reply gives byteCount 10.
        /// </summary>
        public Int32 USBVendorRequestGet(ref System.Array buffer, ref Int32 byteCount, Int32 request, Int32 value, Int32 index, out Int32 status)
        {
            int v = (int)(value);
            Command cmd = new Command(request, value, index, false);

            bool warning = true;
            while (m_waitForBulk)
            {
                if (warning)
                {
                    warning = false;
                }
                // A listed value returns success without being sent, leaving buffer and byteCount
                // untouched; since both lists hold 0x500C, repeating the request that started the
                // wait returns at once.
                if (intListContains(m_bulkIgnoreList, v))
                {
                    status = 0;
                    return 0;
                }

                Application.DoEvents();
            }

            // The bulk timer is armed before the busy and connection checks, so a listed value
            // starts a wait even when the request is then rejected.
            StartBulkTimer(cmd);

            if (m_tcpRequestInProgress)
            {
                status = TRANSFER_ERROR;
                return status;
            }

            m_tcpRequestInProgress = true;

            try
            {
                if ((m_tCPClientEP0 == null) || !m_tCPClientEP0.Connected || (m_tCPClientEP0.GetStream() == null))
                {
                    m_tcpRequestInProgress = false;
                    status = CONNECTION_ERROR;
                    return status;
                }

                // Eight bytes: direction, low byte of request, value and index as little-endian
                // 16-bit pairs, and a zero length.
                byte[] dataBuffer = CreateTCPVendorRequestBufferGet((int)USB_VENDOR_REQUEST_DIRECTION.USB_VENDOR_REQ_DIR_DEVICE_TO_HOST, request, value, index);

                // Drains bytes already waiting on EP0 with one read so they are not taken as the
                // reply to this request.
                if (m_tCPClientEP0.GetStream().DataAvailable)
                {
                    int size = m_tCPClientEP0.GetStream().Read(m_dataEP0, 0, m_dataEP0.Length);
                }


                status = 0;

                m_tCPClientEP0.GetStream().Write(dataBuffer, 0, dataBuffer.Length);
                DateTime start = DateTime.Now;
                DateTime waitTill = start.AddSeconds(5);

                // Gives the device a short head start before polling begins.
                Thread.Sleep(20);
                int receivedCount = 0;
                int bytesRead = 0;
                try
                {
                    // Polls instead of blocking on Read so the 5-second deadline is checked
                    // between reads; the loop continues while fewer than 8 bytes have arrived, and
                    // also while more bytes are pending, so a payload following the header is
                    // gathered too.
                    do
                    {
                        if (DateTime.Now > waitTill)
                        {
                            status = DRD_SERVICE_ERROR_TIME_OUT;
                            break;
                        }

                        try
                        {
                            if (m_tCPClientEP0.GetStream().DataAvailable)
                            {
                                bytesRead = m_tCPClientEP0.GetStream().Read(m_dataEP0, receivedCount, m_dataEP0.Length - receivedCount);
                                receivedCount += bytesRead;
                                m_WiFiKeepAlive = DateTime.Now;
                                System.Diagnostics.Debug.WriteLine("Keep alive set");

                                // 0xFE in the first reply byte ends the call at once with
                                // CONNECTION_ERROR.
                                if (m_dataEP0[0] == 0xFE)
                                {
                                    status = CONNECTION_ERROR;
                                    m_tcpRequestInProgress = false;
                                    return status;
                                }
                            }
                        }
                        catch (Exception excep)
                        {
                            status = CONNECTION_ERROR;
                            m_tcpRequestInProgress = false;
                            return status;
                        }
                        Thread.Sleep(5);
                    } while ((receivedCount < SIZE_EP0_IN_HEADER) && (DateTime.Now <= waitTill) || m_tCPClientEP0.GetStream().DataAvailable);

                    // A reply that finished only after the deadline is still reported as a
                    // timeout.
                    if (DateTime.Now > waitTill)
                    {
                        status = DRD_SERVICE_ERROR_TIME_OUT;
                    }

                }
                catch (Exception excep)
                {
                    status = CONNECTION_ERROR;
                }

                if (status == 0)
                {
                    Debug.WriteLine("WIFI GetVendorRequest receive: {0:x} {1:x} ", m_dataEP0[1], (m_dataEP0[2] + (m_dataEP0[3] << 8)));

                    // Not negative here, because status 0 means the loop ended with at least the
                    // 8-byte header received.
                    byteCount = receivedCount - SIZE_EP0_IN_HEADER;
                    // Accepts the reply only if byte 0 is 0x01 and bytes 1 to 3 echo the request's
                    // low byte and the value in little-endian order; copying stops at the shorter
                    // of payload and buffer.
                    if (m_dataEP0[0] == 0x01 && m_dataEP0[1] == (request & 0xFF) && m_dataEP0[2] == (value & 0xFF) && m_dataEP0[3] == value / 256)
                    {
                        for (int i = 0; i < Math.Min(receivedCount - SIZE_EP0_IN_HEADER, buffer.Length); i++)
                        {
                            buffer.SetValue(m_dataEP0[i + SIZE_EP0_IN_HEADER], i);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                status = CONNECTION_ERROR;
            }
            m_tcpRequestInProgress = false;

            return status;
        }

        /// <summary>
        /// Builds the host-to-device frame: the same 8-byte header as a get, with the payload
        /// length as a little-endian 16-bit count in bytes 6 and 7, then the payload. buffer must
        /// be a byte array; otherwise the cast throws, which USBVendorRequestSet reports as
        /// CONNECTION_ERROR.
        /// </summary>
        private byte[] CreateTCPVendorRequestBufferSet(System.Array buffer, int direction, Int32 request, Int32 value, Int32 index)
        {
            MemoryStream ms = new MemoryStream();

            ms.WriteByte((byte)(direction & 0xFF));
            ms.WriteByte((byte)(request & 0xFF));

            ms.WriteByte((byte)(value & 0xff));
            ms.WriteByte((byte)((value / 256) & 0xFF));
            ms.WriteByte((byte)(index & 0xff));
            ms.WriteByte((byte)((index / 256) & 0xff));

            ms.WriteByte((byte)(buffer.Length & 0xff));
            ms.WriteByte((byte)((buffer.Length / 256) & 0xFF));
            ms.Write((byte[])buffer, 0, buffer.Length);
            byte[] dataBuffer = ms.ToArray();
            ms.Dispose();

            return dataBuffer;
        }

        private byte[] CreateTCPVendorRequestBufferGet(int direction, Int32 request, Int32 value, Int32 index)
        {
            MemoryStream ms = new MemoryStream();
            ms.WriteByte((byte)(direction & 0xFF));
            ms.WriteByte((byte)(request & 0xFF));

            ms.WriteByte((byte)(value & 0xff));
            ms.WriteByte((byte)((value / 256) & 0xFF));
            ms.WriteByte((byte)(index & 0xff));
            ms.WriteByte((byte)((index / 256) & 0xff));

            // Get frames carry no payload, so both length bytes are zero.
            ms.WriteByte((byte)0);
            ms.WriteByte((byte)0);
            byte[] dataBuffer = ms.ToArray();
            ms.Dispose();

            return dataBuffer;
        }

        /// <summary>
        /// Host-to-device counterpart of USBVendorRequestGet with the same bulk-wait, busy and
        /// connection handling. It waits up to 5 seconds for the 8-byte reply header without the
        /// initial pause or the check for trailing data, does not stamp the keep-alive time, and
        /// copies any payload that arrived with an echoing header back into buffer.
        /// </summary>
        public Int32 USBVendorRequestSet(ref System.Array buffer, Int32 request, Int32 value, Int32 index, out Int32 status)
        {
            bool warning = true;
            Command cmd = new Command(request, value, index, true);
            int v = (int)(value);
            while (m_waitForBulk)
            {
                if (warning)
                {
                    warning = false;
                }
                if (intListContains(m_bulkIgnoreList, v))
                {
                    status = 0;
                    return 0;
                }
                Application.DoEvents();
            }

            StartBulkTimer(cmd);

            if (m_tcpRequestInProgress)
            {
                status = TRANSFER_ERROR;
                return status;
            }
            m_tcpRequestInProgress = true;

            try
            {
                if (m_tCPClientEP0 == null || !m_tCPClientEP0.Connected || m_tCPClientEP0.GetStream() == null)
                {
                    m_tcpRequestInProgress = false;
                    status = CONNECTION_ERROR;
                    return status;
                }

                // Direction 0 is USB_VENDOR_REQ_DIR_HOST_TO_DEVICE.
                byte[] dataBuffer = CreateTCPVendorRequestBufferSet(buffer, 0, request, value, index);

                if (m_tCPClientEP0.GetStream().DataAvailable)
                {
                    int size = m_tCPClientEP0.GetStream().Read(m_dataEP0, 0, m_dataEP0.Length);
                }

                if (value == 0x1004)
                {
                    Debug.Print("Request AbsWhiteCalibration!");
                }
                Debug.WriteLine(string.Format("WIFI VendorRequest Set (send request): {0:x} {1:x} {2:x}", request, value, index));


                status = 0;

                m_tCPClientEP0.GetStream().Write(dataBuffer, 0, dataBuffer.Length);
                DateTime start = DateTime.Now;
                DateTime waitTill = start.AddSeconds(5);

                int receivedCount = 0;
                int bytesRead = 0;
                try
                {
                    // Spins without sleeping until the header arrives; only the deadline check
                    // inside the loop ends a silent wait.
                    do
                    {
                        if (DateTime.Now > waitTill)
                        {
                            status = DRD_SERVICE_ERROR_TIME_OUT;
                            break;
                        }

                        try
                        {
                            if (m_tCPClientEP0.GetStream().DataAvailable)
                            {

                                bytesRead = m_tCPClientEP0.GetStream().Read(m_dataEP0, receivedCount, m_dataEP0.Length - receivedCount);
                                receivedCount += bytesRead;
                                if (m_dataEP0[0] == 0xFE)
                                {
                                    status = CONNECTION_ERROR;
                                    m_tcpRequestInProgress = false;
                                    return status;
                                }
                            }
                        }
                        catch (Exception excep)
                        {
                            m_tcpRequestInProgress = false;
                            status = CONNECTION_ERROR;
                            return status;
                        }
                    } while (receivedCount < SIZE_EP0_IN_HEADER);
                }
                catch (Exception excep)
                {
                    status = CONNECTION_ERROR;
                }

                if (status == 0)
                {
                    if (m_dataEP0[0] == 0x01 && m_dataEP0[1] == (request & 0xFF) && m_dataEP0[2] == (value & 0xFF) && m_dataEP0[3] == value / 256)
                    {
                        for (int i = 0; i < Math.Min(receivedCount - SIZE_EP0_IN_HEADER, buffer.Length); i++)
                        {
                            buffer.SetValue(m_dataEP0[i + SIZE_EP0_IN_HEADER], i);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                status = CONNECTION_ERROR;
            }
            m_tcpRequestInProgress = false;

            return status;
        }

        /// <summary>
        /// Opens the three channels through TCPConnect and returns Connected; the timer handler is
        /// attached here whatever the outcome, and Disconnect detaches it.
        /// </summary>
        public bool Connect(string connectionString)
        {
            bool connected = TCPConnect(connectionString);
            if (connected)
            {
                m_WiFiKeepAlive = DateTime.Now;
                System.Diagnostics.Debug.WriteLine("Keep alive set");
            }

            m_waitForTimer.Tick += new EventHandler(m_waitForTimer_Tick);
            return Connected;
        }

        /// <summary>
        /// Uses the connection string as the host name or address. An empty string returns false
        /// without touching existing connections; otherwise the old clients are closed first. If
        /// any connect throws, Connected becomes false and clients already created stay assigned
        /// until the next TCPDisconnect.
        /// </summary>
        private bool TCPConnect(string connectionString)
        {
            String ipaddressArray = connectionString; // ip

            if (ipaddressArray == "")
            {
                Connected = false;
                return false;
            }

            m_ipAddress = ipaddressArray;

            TCPDisconnect();

            m_tCPClientEP0 = new TcpClient(); // endpoint 0
            m_tCPClientEP1 = new TcpClient(); // endpoint 1
            m_tCPClientEP2 = new TcpClient(); // endpoint 2

            try
            {
                m_tCPClientEP2.Connect(ipaddressArray, 5002);
                m_tCPClientEP0.Connect(ipaddressArray, 5000);
                m_tCPClientEP1.Connect(ipaddressArray, 5001);

                // EP1's state object is the buffer itself, so the callback can tell whether a
                // finished read still targets the current m_dataEP1.
                m_tCPClientEP1.GetStream().BeginRead(m_dataEP1, 0, USB_BUFFER_SIZE_EP1_IN,
                        new AsyncCallback(this.DoStreamReceiveEP1), m_dataEP1);

                // EP2 reads are started only here; the callback re-arms itself after each read.
                m_tCPClientEP2.GetStream().BeginRead(m_dataEP2, 0, BufferSizeEP2,
                        new AsyncCallback(this.DoStreamReceiveEP2), this);

                // Connected ends up true only when all three sockets report connected.
                Connected = m_tCPClientEP0.Connected;
                Connected = Connected && m_tCPClientEP1.Connected;
                Connected = Connected && m_tCPClientEP2.Connected;
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine("TCPConnect failed: " + e.Message);
                Connected = false;
            }

            return Connected;
        }

        /// <summary>
        /// Drops partial bulk data by swapping in a new empty buffer. A read still pending on the
        /// old array completes into that array, and DoStreamReceiveEP1 discards it because its
        /// state no longer matches, then re-arms on the new buffer.
        /// </summary>
        private void ReconnectEP1()
        {
            m_dataEP1 = new byte[BufferSizeEP1];
            m_dataSizeEP1 = 0;
        }


        void DoStreamReceive(TcpClient tcpClient, IAsyncResult ar)
        { }

        /// <summary>
        /// Formats at most the last 44 of the first size bytes as hex text; for size 100 that is
        /// bytes 56 to 99.
        /// </summary>
        string ReceiveBufferToString(int size, byte[] buffer)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = Math.Max(0, size - 44); i < Math.Min(size, buffer.Length); i++)
            {
                sb.Append(string.Format("0x{0:x} ", buffer[i]));
            }
            return sb.ToString();
        }

        /// <summary>
        /// A bulk block starts with a 2-byte ID and a little-endian 32-bit total length at offsets
        /// 2 to 5, and at least 14 bytes must be held before it is read; a header length of 200
        /// with 250 bytes held returns true. Apart from the length field, a buffer of exactly
        /// 153614 bytes with a zero ID is stamped with ID 0x500C (bytes 0x0C, 0x50) and counts as
        /// complete.
        /// </summary>
        bool IsScanComplete()
        {
            if (m_dataSizeEP1 >= 2 + 4 + 4 + 4)
            {

                Int32 size = m_dataEP1[2] +
                                    (m_dataEP1[3] << 8) +
                                    (m_dataEP1[4] << 16) +
                                    (m_dataEP1[5] << 24);
                if (m_dataSizeEP1 >= size && size != 0)
                {
                    return true;
                }
                if (m_dataSizeEP1 == 153614)
                {
                    if (m_dataEP1[0] == 0x00 && m_dataEP1[1] == 0x00)
                    {
                        m_dataEP1[0] = 0x0c;
                        m_dataEP1[1] = 0x50;
                        return true;
                    }
                }
            }
            return false;
        }

        private void DoStreamReceiveEP0(IAsyncResult ar)
        {
        }

        /// <summary>
        /// Receives EP1 bulk data: each completion adds the bytes read to m_dataSizeEP1 and then
        /// delivers every complete block at the front of the buffer. The finally block re-arms the
        /// next read, and because a return inside the try still passes through finally, a failed
        /// EndRead also re-arms while the socket is connected. The early returns before the try do
        /// not re-arm, which ends the read chain once the client is gone or disconnected.
        /// </summary>
        private void DoStreamReceiveEP1(IAsyncResult ar)
        {
            int size;
            NetworkStream stream = null;
            bool closed = false;
            if (m_tCPClientEP1 == null)
                return;

            if (!m_tCPClientEP1.Connected) return;
            stream = m_tCPClientEP1.GetStream();
            if (stream == null) return;

            try
            {
                lock (stream)
                {
                    try { size = stream.EndRead(ar); }
                    catch { return; }
                }
                m_WiFiKeepAlive = DateTime.Now;
                System.Diagnostics.Debug.WriteLine("Keep alive set");

                if (!object.ReferenceEquals(ar.AsyncState, m_dataEP1))
                {
                    // These bytes were read into a buffer that has since been discarded.
                }
                else if (size <= 0)
                {
                    // End of stream or a failed read: whatever has arrived so far is delivered and
                    // the count is reset. A read into a full buffer returns 0 as well, so only a
                    // read that had room means that the peer closed the channel.
                    closed = m_dataSizeEP1 < BufferSizeEP1;
                    ReadComplete_EP1(null);
                    m_dataSizeEP1 = 0;
                }
                else
                {
                    m_dataSizeEP1 += size;
                }
                // Delivers complete blocks one by one: m_dataSizeEP1 is narrowed to the block's
                // length so ReadComplete_EP1 copies exactly that block, then the remainder moves
                // to the start of a fresh buffer. Example: 250 bytes held with header length 200
                // delivers 200 and leaves 50, which are checked on the next pass. A length outside
                // 1 to total, possible only in the 153614-byte case, delivers the whole buffer.
                while (IsScanComplete())
                {
                    int total = m_dataSizeEP1;
                    int blockSize = m_dataEP1[2] + (m_dataEP1[3] << 8) + (m_dataEP1[4] << 16) + (m_dataEP1[5] << 24);
                    if (blockSize <= 0 || blockSize > total)
                        blockSize = total;
                    m_dataSizeEP1 = blockSize;
                    ReadComplete_EP1(null);
                    byte[] next = new byte[BufferSizeEP1];
                    Array.Copy(m_dataEP1, blockSize, next, 0, total - blockSize);
                    m_dataSizeEP1 = total - blockSize;
                    m_dataEP1 = next;
                }
            }
            catch (Exception e)
            {
                RaiseMessage("ErrorMessage", "Message: " + e.Message + Environment.NewLine
                        + "Source: " + e.Source + Environment.NewLine + "StackTrace: " + e.StackTrace);
            }
            finally
            {
                try
                {
                    if (!closed && m_tCPClientEP1.Connected && stream != null)
                    {
                        // Re-arms the read at the current fill level, including after an
                        // exception, until the peer closes the channel or the socket disconnects.
                        stream.BeginRead(m_dataEP1, m_dataSizeEP1, BufferSizeEP1 - m_dataSizeEP1,
                                new AsyncCallback(this.DoStreamReceiveEP1), m_dataEP1);
                    }
                }
                catch (Exception e)
                {
                    RaiseMessage("ErrorMessage", "Message: " + e.Message + Environment.NewLine
                            + "Source: " + e.Source + Environment.NewLine + "StackTrace: " + e.StackTrace);
                }
            }
        }

        /// <summary>
        /// Copies the first m_dataSizeEP1 bytes to a new array, reads its first two bytes as a
        /// little-endian bulk ID to end any matching wait, and raises BulkMessage with the copy.
        /// Nothing is raised for zero bytes; a single byte makes ReadUInt16 throw, which the EP1
        /// callback reports as ErrorMessage.
        /// </summary>
        private void ReadComplete_EP1(object Obj)
        {
            int size = m_dataSizeEP1;
            Array myUSBBuffer = GetUSBBuffer(size);
            size = Math.Min(size, m_dataSizeEP1);
            Array.Copy(m_dataEP1, myUSBBuffer, size);
            if (size == 0)
            {
                return;
            }

            byte[] rec_buffer = myUSBBuffer as byte[];
            System.IO.MemoryStream memStream = new System.IO.MemoryStream(rec_buffer);
            BinaryReader reader = new BinaryReader(memStream);
            UInt16 bulkID = reader.ReadUInt16();
            RetrieveBulkID(bulkID);
            RaiseMessage("BulkMessage", myUSBBuffer);
        }

        /// <summary>
        /// Writes the bytes to EP1 as they are, with no framing; the argument must be a byte array
        /// and the EP1 client must exist.
        /// </summary>
        public void SendBulkData(Array array)
        {
            byte[] buffer = (byte[])array;

            m_tCPClientEP1.GetStream().Write(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Receives EP2 device messages. Each completed read is decoded on its own: bytes are
        /// paired into little-endian 16-bit words, an odd last byte is dropped, and the buffer is
        /// then cleared, so a message split across two reads arrives as two messages. A zero-byte
        /// read marks the channel closed and stops re-arming.
        /// </summary>
        private void DoStreamReceiveEP2(IAsyncResult ar)
        {
            int size;
            NetworkStream stream = null;
            bool closed = false;
            if (m_tCPClientEP2 == null) return;

            if (!m_tCPClientEP2.Connected) return;
            stream = m_tCPClientEP2.GetStream();
            if (stream == null) return;

            try
            {
                lock (stream)
                {
                    try { size = stream.EndRead(ar); }
                    catch { return; }
                }

                if (size <= 0)
                {
                    closed = true;
                    m_dataSizeEP2 = 0;
                }
                else
                {
                    m_dataSizeEP2 += size;
                }

                if (m_dataSizeEP2 / 2 > 0)
                {
                    int[] msg = new Int32[m_dataSizeEP2 / 2];
                    for (int i = 0; i < m_dataSizeEP2 / 2; i++)
                    {
                        // Example: bytes 0x02 0x60 give 0x60 * 256 + 0x02 = 24578.
                        int part = m_dataEP2[i * 2 + 1] * 256 + m_dataEP2[i * 2];
                        msg[i] = part;
                    }
                    if (msg.Length >= 2)
                    {
                        // Drops the leading word when the first and last words form one of the two
                        // listed pairs; words 24578, 5, 24576 become 5, 24576.
                        if ((msg[0] == 24578) && (msg[msg.Length - 1] == 24576) ||
                            (msg[0] == 28674) && (msg[msg.Length - 1] == 28672))
                        {
                            int[] newdata = new Int32[msg.Length - 1];
                            for (int i = 1; i < msg.Length; i++)
                            {
                                newdata[i - 1] = msg[i];
                            }
                            msg = newdata;
                        }
                        // Collapses a message that starts and ends with 24585 to that single word,
                        // after any trimming above.
                        if (msg[0] == 24585 && msg[msg.Length - 1] == 24585)
                        {
                            int[] newdata = new Int32[1];
                            newdata[0] = 24585;
                            msg = newdata;
                        }
                    }
                    m_WiFiKeepAlive = DateTime.Now;
                    System.Diagnostics.Debug.WriteLine("Keep alive set");
                    RaiseMessage("DeviceMessage", msg);

                }
                // Clears the buffer after every read so the re-arm below starts at offset 0; an
                // exception before this point re-arms at the accumulated offset instead.
                m_dataSizeEP2 = 0;
                m_dataEP2 = new byte[BufferSizeEP2];
            }
            catch (Exception e)
            {
                RaiseMessage("ErrorMessage", "Message: " + e.Message + Environment.NewLine
                        + "Source: " + e.Source + Environment.NewLine + "StackTrace: " + e.StackTrace);
            }
            finally
            {
                try
                {
                    if (!closed && m_tCPClientEP2 != null && m_tCPClientEP2.Connected && stream != null)
                    {
                        stream.BeginRead(m_dataEP2, m_dataSizeEP2, BufferSizeEP2 - m_dataSizeEP2,
                                new AsyncCallback(this.DoStreamReceiveEP2), this);
                    }
                }
                catch (Exception e)
                {
                    RaiseMessage("ErrorMessage", "Message: " + e.Message + Environment.NewLine
                            + "Source: " + e.Source + Environment.NewLine + "StackTrace: " + e.StackTrace);
                }
            }
        }

        /// <summary>
        /// Closes each channel's stream and client and clears the field. Callbacks that run after a
        /// field is cleared return before their try blocks, so no further reads are armed;
        /// exceptions from closing propagate to the caller.
        /// </summary>
        private bool TCPDisconnect()
        {
            if (m_tCPClientEP0 != null)
            {
                if (m_tCPClientEP0.Connected) m_tCPClientEP0.GetStream().Close();
                m_tCPClientEP0.Close();
                m_tCPClientEP0 = null;
            }

            if (m_tCPClientEP1 != null)
            {
                if (m_tCPClientEP1.Connected) m_tCPClientEP1.GetStream().Close();
                m_tCPClientEP1.Close();
                m_tCPClientEP1 = null;
            }

            if (m_tCPClientEP2 != null)
            {
                if (m_tCPClientEP2.Connected) m_tCPClientEP2.GetStream().Close();
                m_tCPClientEP2.Close();
                m_tCPClientEP2 = null;
            }
            GC.Collect();
            return true;
        }

        /// <summary>
        /// Returns false if closing threw, but Connected is cleared in every case; the timer
        /// handler is detached only when closing succeeded.
        /// </summary>
        public bool Disconnect()
        {
            try
            {
                TCPDisconnect();
                m_waitForTimer.Tick -= new EventHandler(m_waitForTimer_Tick);

            }
            catch (Exception e)
            {
                return false;
            }
            finally
            {
                Connected = false;
            }

            return true;
        }
        public delegate void DeviceMessageEventHandler(object sender, DeviceMessageArgs e);

        /// <summary>
        /// Carries all notifications: BulkMessage with the block as an Array, DeviceMessage with an
        /// int array, BulkTimeOut with the awaited ID, and ErrorMessage with exception text.
        /// </summary>
        public event DeviceMessageEventHandler OnDeviceMessageHandler;

        /// <summary>
        /// Invokes subscribers synchronously on the calling thread, which for bulk, device and
        /// receive-error messages is the thread completing the socket read, and for BulkTimeOut the
        /// thread running the timer.
        /// </summary>
        private void RaiseMessage(string messageName, object parameters)
        {
            if (OnDeviceMessageHandler != null)
            {
                OnDeviceMessageHandler(this, new DeviceMessageArgs(messageName, parameters));
            }
        }

        /// <summary>
        /// Returns a new zero-filled byte array of the given size, typed as Array.
        /// </summary>
        private Array GetUSBBuffer(int size)
        {
            byte[] buffer = new byte[size];
            Array myUSBBuffer = buffer;
            return myUSBBuffer;
        }
    }

}
