// Stand-in for the device-service client library (Zalterix.ZalterixDeviceService): the
// TDServiceConnection calls that 016 makes, over TCP to the device service stand-in. Requests
// wait for the service's reply; messages the service pushes are raised as MessageEvent.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Zalterix.ZalterixDeviceService
{
    /// <summary>A message from the device service: request type, name and data.</summary>
    public class ZalterixMessage
    {
        public ZalterixMessage(string messageType, string messageName, string data)
        {
            MessageType = messageType ?? "";
            MessageName = messageName ?? "";
            Data = data ?? "";
        }

        public string MessageType { get; private set; }
        public string MessageName { get; private set; }
        public string Data { get; private set; }
    }

    public class TDServiceConnection
    {
        public class ZalterixMessageEventArgs : EventArgs
        {
            public ZalterixMessageEventArgs(ZalterixMessage message)
            {
                Message = message;
            }

            public ZalterixMessage Message { get; private set; }
        }

        public delegate void MessageEventHandler(object sender, ZalterixMessageEventArgs ea);

        public event MessageEventHandler MessageEvent;

        private const string TimeoutReply = "Error: timeout" ;

        private TcpClient client_;
        private StreamWriter writer_;
        private Thread readerThread_;
        private readonly object lock_ = new object();
        private readonly Dictionary<int, string> replies_ = new Dictionary<int, string>();
        private int nextId_ = 0;

        /// <summary>Milliseconds to wait for the service; 0 waits 1 second.</summary>
        public int TimeOutInterval { get; set; }

        /// <summary>True while the link to the service is open.</summary>
        public bool Connected
        {
            get { TcpClient c = client_; return c != null && c.Connected; }
        }

        /// <summary>True when the service reports an instrument attached to USB.</summary>
        public bool USBConnected
        {
            get { return Connected && string.Equals(Request("GETUSBCONNECTED", "", ""), "true", StringComparison.OrdinalIgnoreCase); }
        }

        public bool OpenTCPIPConnection(string host, int port)
        {
            CloseTCPIPConnection();
            try
            {
                TcpClient client = new TcpClient();
                IAsyncResult ar = client.BeginConnect(host, port, null, null);
                if (!ar.AsyncWaitHandle.WaitOne(Timeout) || !client.Connected)
                {
                    client.Close();
                    return false;
                }
                client.EndConnect(ar);
                client_ = client;
                NetworkStream stream = client.GetStream();
                writer_ = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
                StreamReader reader = new StreamReader(stream, Encoding.UTF8);
                BlockingCollection<ZalterixMessage> messages = new BlockingCollection<ZalterixMessage>();
                readerThread_ = new Thread(() => ReadLoop(client, reader, messages)) { IsBackground = true, Name = "TDServiceConnection" };
                readerThread_.Start();
                // Messages are raised on their own thread, so a handler may make requests.
                new Thread(() => DispatchLoop(messages)) { IsBackground = true, Name = "TDServiceConnection messages" }.Start();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void CloseTCPIPConnection()
        {
            TcpClient client = client_;
            client_ = null;
            writer_ = null;
            if (client != null)
                client.Close();
        }

        public void Init(string name)
        {
            Request("INIT", name, "");
        }

        /// <summary>Asks the service to connect the named device: "true" or "false".</summary>
        public string Connect(string name)
        {
            return Request("CONNECT", name, "");
        }

        public void Disconnect()
        {
            Request("DISCONNECT", "", "");
        }

        public string GetProperty(string name)
        {
            return Request("GETPROPERTY", name, "");
        }

        public string SetProperty(string name, string value)
        {
            return Request("SETPROPERTY", name, value);
        }

        public string GetValues(string type)
        {
            return Request("GETVALUES", type, "");
        }

        public void SendMessage(string messageType, string name, string data)
        {
            Request(messageType.ToUpperInvariant(), name, data);
        }

        private int Timeout
        {
            get { return TimeOutInterval > 0 ? TimeOutInterval : 1000; }
        }

        private string Request(string command, string arg1, string arg2)
        {
            StreamWriter writer = writer_;
            if (writer == null)
                return TimeoutReply;
            int id;
            lock (lock_)
            {
                id = ++nextId_;
            }
            try
            {
                lock (writer)
                {
                    writer.WriteLine(ServiceProtocol.Join("REQ", id.ToString(), command, arg1, arg2));
                }
            }
            catch (Exception)
            {
                CloseTCPIPConnection();
                return TimeoutReply;
            }

            DateTime end = DateTime.Now.AddMilliseconds(Timeout);
            lock (lock_)
            {
                while (!replies_.ContainsKey(id))
                {
                    TimeSpan left = end - DateTime.Now;
                    if (left <= TimeSpan.Zero || client_ == null)
                        return TimeoutReply;
                    Monitor.Wait(lock_, left);
                }
                string reply = replies_[id];
                replies_.Remove(id);
                return reply;
            }
        }

        private void DispatchLoop(BlockingCollection<ZalterixMessage> messages)
        {
            foreach (ZalterixMessage message in messages.GetConsumingEnumerable())
            {
                try
                {
                    MessageEvent?.Invoke(this, new ZalterixMessageEventArgs(message));
                }
                catch (Exception)
                {
                }
            }
        }

        private void ReadLoop(TcpClient client, StreamReader reader, BlockingCollection<ZalterixMessage> messages)
        {
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] f = ServiceProtocol.Split(line);
                    if (f[0] == "REP" && f.Length >= 3)
                    {
                        lock (lock_)
                        {
                            replies_[int.Parse(f[1])] = f[2];
                            Monitor.PulseAll(lock_);
                        }
                    }
                    else if (f[0] == "MSG" && f.Length >= 4)
                    {
                        messages.Add(new ZalterixMessage(f[1], f[2], f[3]));
                    }
                }
            }
            catch (Exception)
            {
            }
            messages.CompleteAdding();
            // The service closed the link (or it was closed here).
            if (client_ == client)
                CloseTCPIPConnection();
            lock (lock_)
            {
                Monitor.PulseAll(lock_);
            }
        }
    }
}
