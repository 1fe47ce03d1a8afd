using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Reflection.Emit;
using Xunit;
using Zalterix.Object;
using Zalterix.ProductRegistration.Data;

namespace telraLor.Tests
{
    /// <summary>
    /// The program's ChromaDatabase against the colour database server stand-in, started as a
    /// process (mono ColorDatabaseServer.exe) on a free 127.0.0.1 port with the first user
    /// "admin"/"secret". 023's Globals reads the product from the entry assembly's name, so the
    /// program's side runs in a second application domain entered through an empty program named
    /// as the product ("ChromaQA CS"; "telraLor" would clash with telraLor.exe beside it).
    /// </summary>
    public sealed class ChromaDatabaseServer : IDisposable
    {
        public const string AdminName = "admin";
        public const string AdminPassword = "secret";

        private readonly Process _server;
        private readonly AppDomain _domain;

        public ChromaDatabaseServer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
            listener.Stop();

            string dir = Path.GetDirectoryName(typeof(ChromaDatabaseServer).Assembly.Location);
            _server = Process.Start(new ProcessStartInfo("mono",
                "\"" + Path.Combine(dir, "ColorDatabaseServer.exe") + "\" --url " + Url + " --user " + AdminName + " --password " + AdminPassword)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // The server writes its "listening" line once it answers.
            var ready = _server.StandardOutput.ReadLineAsync();
            if (!ready.Wait(TimeSpan.FromMinutes(2)) || ready.Result == null)
                throw new InvalidOperationException("The colour database server stand-in did not start");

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
            _domain = AppDomain.CreateDomain("telraLor", null, new AppDomainSetup { ApplicationBase = dir });
            _domain.ExecuteAssembly(exe);
            Program = (ProgramSide)_domain.CreateInstanceAndUnwrap(typeof(ProgramSide).Assembly.FullName, typeof(ProgramSide).FullName);
        }

        public string Url { get; }
        public ProgramSide Program { get; }

        public void Dispose()
        {
            AppDomain.Unload(_domain);
            _server.Kill();
            _server.WaitForExit();
        }
    }

    /// <summary>
    /// The program's side, in the product-named domain: the calls go through
    /// ChromaDatabase.GlobalChromaDatabase as the program makes them; answers come back as text.
    /// </summary>
    public sealed class ProgramSide : MarshalByRefObject
    {
        private static ChromaDatabase Db => ChromaDatabase.GlobalChromaDatabase;

        /// <summary>
        /// Signs in as the login does: "result|LastError".
        /// </summary>
        public string Connect(string url, string userName, string password)
        {
            return Db.Connect(url, userName, password) + "|" + Db.LastError;
        }

        /// <summary>
        /// Adds a job template and gets it back (addingTemplate, gettingTemplate):
        /// "name|type|template|standards|user|LastError".
        /// </summary>
        public string AddAndGetJob(string name)
        {
            var job = new Job
            {
                Name = name,
                JobType = JobType.Basic,
                IsTemplate = true,
                Standards = new[] { new ColorObject { Name = "Cyan" }, new ColorObject { Name = "Reflex Blue" } },
            };
            Job added = Db.AddJob(job, addingTemplate: true);
            if (added == null)
                return Db.LastError;
            Job back = Db.GetJob(null, added.Id, showWait: false, gettingTemplate: true);
            if (back == null)
                return Db.LastError;
            return string.Join("|", back.Name, back.JobType, back.IsTemplate, string.Join(",", back.Standards.Select(s => s.Name)), back.UserName, Db.LastError);
        }

        /// <summary>
        /// Stores a library with a book of two colours and reloads the library list: the listed
        /// "library/book:colours" entries, then LastError.
        /// </summary>
        public string StoreAndListBook(string libraryName, string bookName)
        {
            int libraryId = Db.AddColorLibrary(new ColorLibrary { Name = libraryName });
            var book = new ColorBook { Name = bookName, Colors = new[] { new ColorObject { Name = "Red" }, new ColorObject { Name = "Blue" } } };
            if (libraryId == -1 || Db.AddColorBook(libraryId, book) == -1 || !Db.LoadColorLibraryList(false))
                return Db.LastError;
            return string.Join(";", Db.ColorLibraryList.SelectMany(l => (l.ColorBooks ?? new ColorBook[0])
                .Select(b => l.Name + "/" + b.Name + ":" + string.Join(",", (b.Colors ?? new ColorObject[0]).Select(c => c.Name))))) + "|" + Db.LastError;
        }

        /// <summary>
        /// The licence check of the start, with the server address and a database chosen as the
        /// database dialog saves them: "state|activation present|error|network error".
        /// </summary>
        public string LicenseInfo(string url)
        {
            // Settings is internal to the program: its ServerAddress and SelectedDatabase are set
            // as DatabaseDlg sets them, through the setting's indexer.
            Type settings = typeof(ChromaDatabase).Assembly.GetType("telraLor.Properties.Settings");
            var userSettings = (System.Configuration.ApplicationSettingsBase)settings.GetProperty("UserSettings").GetValue(null);
            userSettings["ServerAddress"] = url;
            userSettings["SelectedDatabase"] = new DatabaseConfig("Print room", Guid.NewGuid().ToString(), "PRODUCT-KEY");

            activationState state = ChromaDatabase.GetLicenseInfo(out ProductAccountInfo info, out string networkError);
            return string.Join("|", state, info.AccountActivation != null, info.IsError, networkError);
        }
    }

    [CollectionDefinition("ChromaDatabase")]
    public class ChromaDatabaseCollection : ICollectionFixture<ChromaDatabaseServer>
    {
    }

    [Collection("ChromaDatabase")]
    public class ChromaDatabaseTests
    {
        private readonly ChromaDatabaseServer _s;

        public ChromaDatabaseTests(ChromaDatabaseServer s)
        {
            _s = s;
        }

        private void SignIn()
        {
            Assert.Equal("True|", _s.Program.Connect(_s.Url, ChromaDatabaseServer.AdminName, ChromaDatabaseServer.AdminPassword));
        }

        [Fact]
        public void AJobAddedIsSelectedBackWithItsFields()
        {
            SignIn();
            Assert.Equal("Label run|Basic|True|Cyan,Reflex Blue|admin|", _s.Program.AddAndGetJob("Label run"));
        }

        [Fact]
        public void AColourBookStoredIsListed()
        {
            SignIn();
            Assert.Equal("Inks/Gravure set:Red,Blue|", _s.Program.StoreAndListBook("Inks", "Gravure set"));
        }

        [Fact]
        public void SignInWithAWrongPasswordIsRefusedWithTheProgramsMessage()
        {
            Assert.Equal("False|Invalid user name or password.", _s.Program.Connect(_s.Url, ChromaDatabaseServer.AdminName, "wrong"));
        }

        [Fact]
        public void TheLicenceComesBackNotActivated()
        {
            Assert.Equal("Deactivated|False|True|", _s.Program.LicenseInfo(_s.Url));
        }
    }
}
