// Stand-in for the device service program: it listens on 127.0.0.1 (port 20102 unless given)
// and answers the requests of TDServiceConnection. Without an instrument, connecting a device
// fails and every device property or value reports that no instrument is connected. With one
// (SimulatedSpectroDens, --instrument), the requests go to it and what it sends on its own is
// pushed to every client, as the device would.
//
//   ZalterixDeviceServiceHost.exe [--port N] [--instrument]     runs the service
//   ZalterixDeviceServiceHost.exe [--port N] measure FILE       the instrument takes a reading
//   ZalterixDeviceServiceHost.exe [--port N] spectrocheck on|off  puts it on (off) its SpectroCheck
//   ZalterixDeviceServiceHost.exe [--port N] unplug|plug         takes it off (puts it on) USB
//
// The last two ask the running service (request INSTRUMENT); while it runs, the same commands
// may be typed on its standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Zalterix.ZalterixDeviceService;

namespace ZalterixDeviceServiceHost
{
    public class DeviceServiceHost
    {
        /// <summary>The answer to every device request when no instrument is attached.</summary>
        public const string NoInstrument = "Error: 0x00001011\r\nDescription: Device not connected.";

        private TcpListener listener_;
        /// <summary>The linked clients, each with the writer of its link.</summary>
        private readonly Dictionary<TcpClient, StreamWriter> clients_ = new Dictionary<TcpClient, StreamWriter>();

        public DeviceServiceHost(bool instrument = false)
        {
            if (instrument)
            {
                Instrument = new SimulatedSpectroDens();
                Instrument.Push += (type, name, data) => Send(ServiceProtocol.Join("MSG", type, name, data));
            }
        }

        /// <summary>The simulated instrument, or null.</summary>
        public SimulatedSpectroDens Instrument { get; }

        private bool unplugged_;

        /// <summary>True while the instrument is on USB.</summary>
        private bool Attached => Instrument != null && !unplugged_;

        public void Start(int port)
        {
            listener_ = new TcpListener(IPAddress.Loopback, port);
            listener_.Start();
            new Thread(AcceptLoop) { IsBackground = true, Name = "DeviceServiceHost" }.Start();
        }

        /// <summary>
        /// Stops the service; an attached instrument is reported removed first, and the clients'
        /// links are closed.
        /// </summary>
        public void Stop()
        {
            if (Instrument != null)
                Send(ServiceProtocol.Join("MSG", "SendMessage", "PnPRemove", ""));
            listener_.Stop();
            lock (clients_)
            {
                foreach (TcpClient client in clients_.Keys)
                    client.Close();
                clients_.Clear();
            }
        }

        /// <summary>A command to the instrument ("measure FILE", "spectrocheck on|off", "unplug", "plug"); its answer.</summary>
        public string Command(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (Instrument == null)
                return "No instrument is attached (start with --instrument).";
            try
            {
                switch (words.Length > 0 ? words[0] : "")
                {
                    case "measure" when words.Length == 2 && Attached:
                        return Instrument.Measure(words[1]);
                    case "spectrocheck" when words.Length == 2 && Attached && (words[1] == "on" || words[1] == "off"):
                        return Instrument.PlaceOnSpectroCheck(words[1] == "on");
                    case "unplug":
                    case "plug":
                        // The service reports the instrument removed; the program connects it again
                        // on its own once it is back.
                        bool removed = Attached && words[0] == "unplug";
                        unplugged_ = words[0] == "unplug";
                        if (removed)
                            Send(ServiceProtocol.Join("MSG", "SendMessage", "PnPRemove", ""));
                        return unplugged_ ? "Instrument unplugged." : "Instrument plugged in.";
                    case "measure":
                    case "spectrocheck":
                        if (!Attached)
                            return "The instrument is unplugged.";
                        goto default;
                    default:
                        return "Commands: measure FILE | spectrocheck on|off | unplug | plug";
                }
            }
            catch (Exception e) when (e is IOException || e is FormatException || e is UnauthorizedAccessException)
            {
                return e.Message;
            }
        }

        private void Send(string frame)
        {
            lock (clients_)
            {
                foreach (StreamWriter writer in clients_.Values)
                {
                    try
                    {
                        lock (writer) writer.WriteLine(frame);
                    }
                    catch (Exception)
                    {
                        // client gone
                    }
                }
            }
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
                    var writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
                    lock (clients_)
                        clients_[client] = writer;
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string[] f = ServiceProtocol.Split(line);
                        if (f.Length < 5 || f[0] != "REQ")
                            continue;
                        string command = f[2], name = f[3];
                        string reply = Answer(command, name, f[4]);
                        lock (writer)
                        {
                            writer.WriteLine(ServiceProtocol.Join("REP", f[1], reply));
                            // Device requests are also reported as messages, as the device would.
                            if (command != "INIT" && command != "GETUSBCONNECTED" && command != "INSTRUMENT")
                                writer.WriteLine(ServiceProtocol.Join("MSG", command, command == "CONNECT" ? "Connect" : name, reply));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // client gone
            }
            lock (clients_)
                clients_.Remove(client);
        }

        private string Answer(string command, string name, string value)
        {
            switch (command)
            {
                case "INIT":
                case "DISCONNECT":
                    return "true";
                case "CONNECT":
                case "GETUSBCONNECTED":
                    return Attached ? "true" : "false";
                case "INSTRUMENT":
                    return Command(name);
            }
            if (!Attached)
                return command == "GETVALUES" ? "" : NoInstrument;
            switch (command)
            {
                case "GETPROPERTY":
                    return Instrument.GetProperty(name);
                case "SETPROPERTY":
                    return Instrument.SetProperty(name, value);
                case "GETVALUES":
                    return Instrument.GetValues(name);
                case "SENDMESSAGE":
                    return Instrument.SendMessage(name, value);
                default:
                    return NoInstrument;
            }
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            var arguments = args.ToList();
            int port = ServiceProtocol.DefaultPort;
            int portIndex = arguments.IndexOf("--port");
            if (portIndex >= 0 && portIndex + 1 < arguments.Count)
            {
                port = int.Parse(arguments[portIndex + 1]);
                arguments.RemoveRange(portIndex, 2);
            }
            else if (arguments.Count > 0 && int.TryParse(arguments[0], out int given))
            {
                port = given;
                arguments.RemoveAt(0);
            }

            if (arguments.Count > 0 && arguments[0] != "--instrument")
                return AskService(port, arguments);

            var host = new DeviceServiceHost(arguments.Contains("--instrument"));
            host.Start(port);
            Console.WriteLine("Device service running on 127.0.0.1:" + port + (host.Instrument != null
                ? ", SpectroDens " + host.Instrument.GetProperty("SerialNumber") + " connected on USB."
                : ", no instrument connected."));
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length > 0)
                    Console.WriteLine(host.Command(line));
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>Sends a command to the instrument of the service running on the port.</summary>
        private static int AskService(int port, List<string> arguments)
        {
            // A file is read by the service, which may run in another folder.
            if (arguments[0] == "measure" && arguments.Count == 2)
                arguments[1] = Path.GetFullPath(arguments[1]);
            try
            {
                using (var client = new TcpClient("127.0.0.1", port))
                {
                    NetworkStream stream = client.GetStream();
                    var writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
                    var reader = new StreamReader(stream, Encoding.UTF8);
                    writer.WriteLine(ServiceProtocol.Join("REQ", "1", "INSTRUMENT", string.Join(" ", arguments), ""));
                    string[] f;
                    do
                        f = ServiceProtocol.Split(reader.ReadLine() ?? "REP\t1\t");
                    while (f[0] != "REP");
                    Console.WriteLine(f[2]);
                }
            }
            catch (SocketException)
            {
                Console.Error.WriteLine("No device service on 127.0.0.1:" + port + ".");
                return 1;
            }
            return 0;
        }
    }
}
