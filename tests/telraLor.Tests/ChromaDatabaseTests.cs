using System;
using System.Linq;
using Xunit;
using Zalterix.Object;
using Zalterix.ProductRegistration.Data;

namespace telraLor.Tests
{
    /// <summary>
    /// The program's ChromaDatabase against the colour database server stand-in; the program's
    /// side runs in the product-named domain ("telraLor" would clash with telraLor.exe beside it).
    /// </summary>
    public sealed class ChromaDatabaseServer : ColorDatabaseServer.Tests.ServerAndClient<DatabaseSide>
    {
    }

    /// <summary>
    /// The program's side, in the product-named domain: the calls go through
    /// ChromaDatabase.GlobalChromaDatabase as the program makes them; answers come back as text.
    /// </summary>
    public sealed class DatabaseSide : MarshalByRefObject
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
        /// Signs in as the login does, then what the status strip reads: "result|connected".
        /// </summary>
        public string ConnectAndIsConnected(string url, string userName, string password)
        {
            return Db.Connect(url, userName, password) + "|" + Db.IsConnected();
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
        /// Stores a book of an own colour and then a PantoneLIVE colour (one drawdown), saves it
        /// again as an edited book is saved, and reads it back from the server: "colours|LastError".
        /// </summary>
        public string UpdateBookWithAPantoneLiveColour(string libraryName, string bookName)
        {
            int libraryId = Db.AddColorLibrary(new ColorLibrary { Name = libraryName });
            var book = new ColorBook { Name = bookName, Colors = new[] { new ColorObject { Name = "Own" }, new ColorObject { Name = "Live", PantoneColorID = "PL-1", DrawDownValues = new[] { new ColorDrawDown() } } } };
            if (libraryId == -1 || Db.AddColorBook(libraryId, book) == -1 || !Db.UpdateColorBook(book, false))
                return Db.LastError;
            ColorBook back = Db.RetrieveColorBook(book.Id, getFresh: true);
            return string.Join(",", back.Colors.Select(c => c.Name)) + "|" + Db.LastError;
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
            Assert.Equal("True|", _s.Client.Connect(_s.Url, ChromaDatabaseServer.AdminName, ChromaDatabaseServer.AdminPassword));
        }

        [Fact]
        public void AJobAddedIsSelectedBackWithItsFields()
        {
            SignIn();
            Assert.Equal("Label run|Basic|True|Cyan,Reflex Blue|admin|", _s.Client.AddAndGetJob("Label run"));
        }

        [Fact]
        public void AColourBookStoredIsListed()
        {
            SignIn();
            Assert.Equal("Inks/Gravure set:Red,Blue|", _s.Client.StoreAndListBook("Inks", "Gravure set"));
        }

        [Fact]
        public void AnUpdatedBookKeepsItsColoursBeforeAPantoneLiveColour()
        {
            SignIn();
            Assert.Equal("Own,Live|", _s.Client.UpdateBookWithAPantoneLiveColour("Live inks", "Mixed set"));
        }

        [Fact]
        public void SignInWithAWrongPasswordIsRefusedWithTheProgramsMessage()
        {
            Assert.Equal("False|Invalid user name or password.", _s.Client.Connect(_s.Url, ChromaDatabaseServer.AdminName, "wrong"));
        }

        [Fact]
        public void SignInAtAnAddressWhereNoServerAnswersLeavesNobodyConnected()
        {
            Assert.Equal("False|False", _s.Client.ConnectAndIsConnected("http://127.0.0.1:" + StartSide.ClosedPort() + "/", ChromaDatabaseServer.AdminName, ChromaDatabaseServer.AdminPassword));
        }

        [Fact]
        public void TheLicenceComesBackNotActivated()
        {
            Assert.Equal("Deactivated|False|True|", _s.Client.LicenseInfo(_s.Url));
        }
    }
}
