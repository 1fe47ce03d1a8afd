using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Reflection.Emit;

namespace ColorDatabaseServer.Tests
{
    /// <summary>
    /// The stand-in, started as a process (mono ColorDatabaseServer.exe) on a free 127.0.0.1
    /// port with the first user "admin"/"secret".
    /// </summary>
    public sealed class ServerProcess : IDisposable
    {
        public const string AdminName = "admin";
        public const string AdminPassword = "secret";

        private readonly Process _server;

        /// <summary>
        /// dataFolder: the folder the server keeps its records in (null: in memory).
        /// </summary>
        public ServerProcess(string dataFolder = null)
        {
            Url = "http://127.0.0.1:" + FreePort() + "/";
            _server = Process.Start(new ProcessStartInfo("mono",
                "\"" + typeof(Server).Assembly.Location + "\" --url " + Url + " --user " + AdminName + " --password " + AdminPassword
                + (dataFolder == null ? string.Empty : " --data \"" + dataFolder + "\""))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // The server writes its "listening" line once it answers.
            var ready = _server.StandardOutput.ReadLineAsync();
            if (!ready.Wait(TimeSpan.FromMinutes(2)) || ready.Result == null)
                throw new InvalidOperationException("The colour database server stand-in did not start");
        }

        public string Url { get; }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            _server.Kill();
            _server.WaitForExit();
        }
    }

    /// <summary>
    /// The stand-in (ServerProcess) and a second application domain for the client side
    /// (TClient; the program's tests share this file). 023's Globals reads the product
    /// from the entry assembly's name, so the client domain is entered through an empty program
    /// named as the product ("ChromaQA CS").
    /// </summary>
    public class ServerAndClient<TClient> : IDisposable where TClient : MarshalByRefObject
    {
        public const string AdminName = ServerProcess.AdminName;
        public const string AdminPassword = ServerProcess.AdminPassword;

        private readonly AppDomain _domain;
        private readonly ServerProcess _server;

        /// <summary>
        /// dataFolder: the folder the server keeps its records in (null: in memory).
        /// </summary>
        protected ServerAndClient(string dataFolder = null)
        {
            _server = new ServerProcess(dataFolder);

            string dir = Path.GetDirectoryName(typeof(TClient).Assembly.Location);
            string exe = Path.Combine(dir, "ChromaQA CS.exe");
            if (!File.Exists(exe))
            {
                var builder = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("ChromaQA CS"), AssemblyBuilderAccess.Save, dir);
                var type = builder.DefineDynamicModule("ChromaQA CS", "ChromaQA CS.exe").DefineType("Program", TypeAttributes.Public);
                var main = type.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), new[] { typeof(string[]) });
                main.GetILGenerator().Emit(OpCodes.Ret);
                type.CreateType();
                builder.SetEntryPoint(main, PEFileKinds.ConsoleApplication);
                builder.Save("ChromaQA CS.exe");
            }
            _domain = AppDomain.CreateDomain("client", null, new AppDomainSetup { ApplicationBase = dir });
            _domain.ExecuteAssembly(exe);
            Client = (TClient)_domain.CreateInstanceAndUnwrap(typeof(TClient).Assembly.FullName, typeof(TClient).FullName);
        }

        public string Url => _server.Url;
        public TClient Client { get; }

        public void Dispose()
        {
            AppDomain.Unload(_domain);
            _server.Dispose();
        }
    }
}
