// Stand-in for the device service program: it listens on 127.0.0.1 (port 20102 unless given)
// and answers the requests of TDServiceConnection. No instrument is attached, so connecting a
// device fails and every device property or value reports that no instrument is connected.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Zalterix.ZalterixDeviceService;

namespace ZalterixDeviceServiceHost
{
    public class DeviceServiceHost
    {
        /// <summary>The answer to every device request.</summary>
        public const string NoInstrument = "Error: 0x00001011\r\nDescription: Device not connected.";

        private TcpListener listener_;

        public void Start(int port)
        {
            listener_ = new TcpListener(IPAddress.Loopback, port);
            listener_.Start();
            new Thread(AcceptLoop) { IsBackground = true, Name = "DeviceServiceHost" }.Start();
        }

        public void Stop()
        {
            listener_.Stop();
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener_.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
                // listener stopped
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    StreamReader reader = new StreamReader(stream, Encoding.UTF8);
                    StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string[] f = ServiceProtocol.Split(line);
                        if (f.Length < 5 || f[0] != "REQ")
                            continue;
                        string command = f[2], name = f[3];
                        string reply = Answer(command);
                        writer.WriteLine(ServiceProtocol.Join("REP", f[1], reply));
                        // Device requests are also reported as messages, as the device would.
                        if (command != "INIT" && command != "GETUSBCONNECTED")
                            writer.WriteLine(ServiceProtocol.Join("MSG", command, command == "CONNECT" ? "Connect" : name, reply));
                    }
                }
            }
            catch (Exception)
            {
                // client gone
            }
        }

        private static string Answer(string command)
        {
            switch (command)
            {
                case "INIT":
                case "DISCONNECT":
                    return "true";
                case "CONNECT":
                case "GETUSBCONNECTED":
                    return "false";
                case "GETVALUES":
                    return "";
                default:
                    return NoInstrument;
            }
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : ServiceProtocol.DefaultPort;
            new DeviceServiceHost().Start(port);
            Console.WriteLine("Device service running on 127.0.0.1:" + port + ", no instrument connected.");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
