/*
 * Talks to a device over one socket, TCP or UDP depending on USE_UDP at the moment connect is
 * called. A successful connect stores the socket, address and port, and every send path needs that
 * stored socket. sendMessage and sendFile write synchronously and pause SLEEP_DEFAULT ms after
 * each write, which paces the device. Receive completions on the shared SocketAsyncEventArgs are
 * passed to the virtual ProcessReceiveBuffer, which derived classes override to parse the data.
 * Failures are written to Log when one is set and reported as false, never thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Net;
using System.Net.NetworkInformation;
using Zalterix.Log;

namespace Zalterix
{
    public class TCPDevice
    {                
        public TkLog Log { get; set; }

        /// <summary>
        /// Read only inside connect, so changing it affects the next connection, not the current
        /// one.
        /// </summary>
        public bool USE_UDP = false;
        public const int DEFAULT_PORT = 6666;
        public const int SLEEP_DEFAULT = 20;
        public const int RECEIVE_BUFFER_SIZE = 4096;
        public const int MAX_FILE_BLOCK = 40960;

        /// <summary>
        /// This same array is handed to m_socketEventArgs, so ProcessReceiveBuffer receives it, and
        /// the next receive overwrites its contents.
        /// </summary>
        protected byte[] m_receiveBuffer;
        protected Socket m_socket;
        protected SocketAsyncEventArgs m_socketEventArgs;
        protected string m_ipAddress;
        /// <summary>
        /// Stays -1 until the first successful connect; disconnect does not reset it or
        /// m_ipAddress.
        /// </summary>
        protected int m_port = -1;

        public TCPDevice()
        {
            m_receiveBuffer = new byte[RECEIVE_BUFFER_SIZE];
            m_socket = null;

            // One event-args object is reused for every asynchronous operation, and its Completed
            // event is the only route to HandleSocketEvents.
            m_socketEventArgs = new SocketAsyncEventArgs();
            m_socketEventArgs.SetBuffer(m_receiveBuffer, 0, m_receiveBuffer.Length);
            m_socketEventArgs.Completed += new EventHandler<SocketAsyncEventArgs>(HandleSocketEvents);
                        
        }

        #region Socket events

        void HandleSocketEvents(object sender, SocketAsyncEventArgs e)
        {
            // Completions of any other operation type are ignored.
            if (e.LastOperation == SocketAsyncOperation.Receive)
            { 
                ProcessReceiveBuffer(e.Buffer, e.BytesTransferred);
            }
        }

        /// <summary>
        /// Actual implementations go into the derived classes ...
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="receivedBytes"></param>
        protected virtual void ProcessReceiveBuffer(Byte[] buffer, int receivedBytes)
        {
            // Base behaviour only logs the byte count; a zero count is not logged.
            if ((Log != null) && (receivedBytes > 0))
                Log.WriteLine("SOCKET RCV> " + receivedBytes.ToString() + " bytes");
        }
        #endregion 

        #region Connection -------------------------------------------------------------------------------

        /// <summary>
        /// Check connection status
        /// </summary>
        /// <param name="socket"></param>
        /// <returns></returns>
        SocketError checkConnect(Socket socket)
        {
            SocketError error = SocketError.Success;
            // The caller's blocking mode is saved so the finally block can restore it whatever the
            // sends do.
            bool blockingState = socket.Blocking;
            try
            {
                byte[] tmp = new byte[2];
                // In non-blocking mode Send throws rather than waits, so the first
                // SocketException's code becomes the result. Two zero-filled 2-byte writes 100 ms
                // apart are really sent to the peer, and Success comes back only if neither
                // throws.
                socket.Blocking = false;
                socket.Send(tmp, 2, SocketFlags.None);
                Thread.Sleep(100);
                socket.Send(tmp, 2, SocketFlags.None);
            }
            catch (SocketException e)
            {
                // mostly 10035=timeout since there is nothing to receive - the connected flag is updated ...
                error = e.SocketErrorCode;
            }
            finally
            {
                socket.Blocking = blockingState;
            }
            return error;
        }


        /// <summary>
        /// Sends up to numTries ICMP echoes with a 2000 ms timeout each and stops at the first
        /// success. Each failure is followed by a 1 s pause, so three failed tries take about 9 s.
        /// A numTries of zero or less returns false without pinging.
        /// </summary>
        static public bool Ping(string ipAddress, int numTries = 1)
        {
            Ping pingSender = new Ping();
            for (int i = 0; i < numTries; i++)
            {
                int timeout = 2000;
                PingReply reply = pingSender.Send(ipAddress, timeout);
                if (reply.Status == IPStatus.Success)
                    return true;
                Thread.Sleep(1000);
            }

            return false;                
        }

        /// <summary>
        /// Connect
        /// </summary>
        /// <param name="ipAddress">ip address</param>
        /// <param name="port">port - if omitted the default port is used</param>
        /// <returns>true if connected</returns>
        public virtual bool connect(string ipAddress, int port)
        {
            bool result = false;
            Socket socket = null;   

            try
            {
                if (USE_UDP)
                    socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                else
                    socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                
                if (Log != null)
                    Log.WriteLine("SOCKET CONNECT> " + ipAddress + ":" + port.ToString());
                // A blocking connect; refusal or an unreachable host throws and ends up in the
                // catch below, leaving every stored field unchanged.
                socket.Connect(ipAddress, port);

                // Gives the socket 100 ms before its Connected flag is read.
                Thread.Sleep(100);          

                if (socket.Connected)
                {
                    // The stored socket, address and port change only on success, so a failed
                    // attempt keeps the values from the last good connect.
                    m_socket = socket;
                    m_ipAddress = ipAddress;
                    m_port = port;

                    result = true;
                    if (Log != null)
                        Log.WriteLine("SOCKET CONNECT> Succeeded.");
                }
                else
                {
                    if (Log != null)
                        Log.WriteLine("SOCKET CONNECT> Failed. Closing socket.");
                    socket.Close();
                }
            }
            catch (Exception e)
            {
                if (Log != null)
                    Log.WriteLine("SOCKET ERROR> Can't connect. " + e.Message);
            }

            return result;
        }

        /// <summary>
        /// Disconnect from device
        /// </summary>
        public virtual void disconnect()
        {
            // The Shutdown/Close pair runs only while Connected reports true.
            if (isConnected())
            {
                if (Log != null)
                    Log.WriteLine("SOCKET DISCONNECT> Closing socket.");
                m_socket.Shutdown(SocketShutdown.Both);
                m_socket.Close();
            }
            // Cleared in every case, so isConnected and all send methods report false until the
            // next successful connect.
            m_socket = null;
        }

        public virtual bool isConnected()
        {
            // Socket.Connected reflects the state as of the last I/O operation, so a peer that has
            // gone away is seen only after a send or receive fails.
            return (m_socket != null) && (m_socket.Connected);
        }
        #endregion

        #region File transfer and message sending --------------------------------------------------------

        /// <summary>
        /// This leads to a transport_abort on firmware side - since we propably add 
        /// some data for data alignment - but we need some shorter data for the footer.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="preBuffer"></param>
        /// <param name="postBuffer"></param>
        /// <returns></returns>
        public bool sendFileOld(string filePath, byte[] preBuffer, byte[] postBuffer)
        {
            if (!isConnected()) return false;

            bool result = false;
            try
            {   
                // Socket.SendFile sends preBuffer, the file and postBuffer in one call; any
                // exception is swallowed and only the false result shows it.
                m_socket.SendFile(filePath, preBuffer, postBuffer, TransmitFileOptions.UseDefaultWorkerThread);
                Thread.Sleep(SLEEP_DEFAULT);
                result = true;
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// Send file via TCP/IP connection. The tkscan20 firmware uses the header information
        /// (contained in the "preBuffer" parameter) to create a new MC3 file of the specified
        /// size, split it into transport packages, send these packages in blocks of 1024 bytes 
        /// and checks if the auto-calculated CRC matches the one in the "postBuffer"-parameter.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="preBuffer"></param>
        /// <param name="postBuffer"></param>
        /// <returns></returns>
        public bool sendFile(string filePath, byte[] preBuffer, byte[] postBuffer)
        {
            // Sends header, body and footer as separate writes with a SLEEP_DEFAULT pause after
            // each, in that fixed order.
            if (!isConnected()) return false;

            bool result = false;
            try
            {
                if (Log != null)
                    Log.WriteLine("SOCKET SEND> Sending file " + filePath);

                // send header and then send chunks (0x20=space char is termination of input line)
                m_socket.Send(preBuffer); // this 71 byte header triggers the firmware to read ...
                Thread.Sleep(SLEEP_DEFAULT);

                // The 8000-byte chunk size is used only here and does not depend on
                // RECEIVE_BUFFER_SIZE or MAX_FILE_BLOCK. A 20000-byte file goes out as 8000, 8000
                // and 4000 bytes.
                int block = 8000;                                        
                byte[] buffer = new byte[block];
                using (System.IO.FileStream infile = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    long size = infile.Length;
                    long sent = 0;

                    while (sent < size)
                    {
                        // Only the bytes actually read are sent, so a short final chunk does not
                        // carry stale buffer contents.
                        int toSend = infile.Read(buffer, 0, buffer.Length);
                        if (toSend <= 0)
                            break;
                        m_socket.Send(buffer, toSend, SocketFlags.None);
                        Thread.Sleep(SLEEP_DEFAULT);
                        sent += toSend;
                    }

                    // A Read that returns 0 before the file length is reached ends here; the
                    // exception is caught below, so the footer is not sent and the result is
                    // false.
                    if (sent < size)
                        throw new Exception("Error sending file");
                }

                // append 68 byte footer with length and crc from calc.sum(header) which triggers the firmware to write the buffer into the input.tgz file
                m_socket.Send(postBuffer);
                Thread.Sleep(SLEEP_DEFAULT);
                result = true;
            }
            catch (Exception e)
            {
                if (Log != null)
                    Log.WriteLine("SOCKET ERROR> Can't send file. " + e.Message);
            }

            return result;
        }

        /// <summary>
        /// Sends the first size bytes of msg. A size larger than the array makes Send throw, which
        /// is logged and returns false.
        /// </summary>
        public bool sendMessage(Byte[] msg, int size)
        {
            if (!isConnected()) return false;

            bool result = false;
            try
            {   
                if (Log != null)
                    Log.WriteLine("SOCKET SEND> " + size.ToString() + " bytes");

                m_socket.Send(msg, size, SocketFlags.None);
                Thread.Sleep(SLEEP_DEFAULT);
                result = true;
            }
            catch (Exception e)
            {
                if (Log != null)
                    Log.WriteLine("SOCKET ERROR> Error on send. " + e.Message);
            }

            return result;
        }

        #endregion --------------------------------------------------------------------------------------

        /// <summary>
        /// Address of the last successful connect, still returned after disconnect; null before the
        /// first successful connect.
        /// </summary>
        public string getIPAddress()
        {
            return m_ipAddress;
        }

        public int getPort()
        {
            return m_port;
        }

        public static bool IPv4HasValidSubnet(string ipAddress)
        {
            if (ipAddress.Length < 3)
                return false;
            string subnet = ipAddress;
            int i = subnet.LastIndexOf('.');
            // Rejects inputs with no dot or with the last dot too near the start, such as "1.2",
            // before a prefix is cut.
            if (i < 2)
                return false;
            subnet = subnet.Remove(i);
            // Resolves this machine's own host name, so the result depends on the local DNS or
            // hosts setup.
            IPAddress[] ips = Dns.GetHostAddresses(Dns.GetHostName());
            for (int j = 0; j < ips.Length; j++)
            {
                if ((ips[j].AddressFamily == AddressFamily.InterNetwork) && ips[j].ToString().StartsWith(subnet))
                    return true;
            }
            return false;
        }

    }
    
}
