using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace telraLor.Tests
{
    /// <summary>
    /// telraLor.exe's Main, run once for the whole assembly on its own STA thread, in a second
    /// application domain entered through the program itself (023's Globals reads the product
    /// from the entry assembly). Main keeps its own message loop; the tests reach it through
    /// StartSide, in that domain. The colour database server stand-in runs beside it, for the
    /// tests that sign in (SignIn) and go behind the licence.
    /// </summary>
    public sealed class RunningProgram : IDisposable
    {
        private readonly AppDomain _domain;
        private readonly ColorDatabaseServer.Tests.ServerProcess _server = new ColorDatabaseServer.Tests.ServerProcess();
        private Exception _mainError;

        public RunningProgram()
        {
            string bin = Path.GetDirectoryName(typeof(RunningProgram).Assembly.Location);
            _domain = AppDomain.CreateDomain("telraLor.exe", null, new AppDomainSetup { ApplicationBase = bin });
            Program = (StartSide)_domain.CreateInstanceAndUnwrap(typeof(StartSide).Assembly.FullName, typeof(StartSide).FullName);

            var main = new Thread(() =>
            {
                try
                {
                    _domain.ExecuteAssembly(Path.Combine(bin, "telraLor.exe"));
                    _mainError = new InvalidOperationException("Program.Main returned");
                }
                catch (Exception e)
                {
                    _mainError = e;
                }
            }) { IsBackground = true };
            main.SetApartmentState(ApartmentState.STA);
            main.CurrentCulture = main.CurrentUICulture = new CultureInfo("en-US");
            main.Start();

            DateTime until = DateTime.Now.AddSeconds(60);
            while (!Program.HomeWindowCreated)
            {
                if (_mainError != null || DateTime.Now > until)
                    throw new InvalidOperationException("Program.Main showed no home window: " + _mainError + " " + Program.MessageBoxes);
                Thread.Sleep(100);
            }
            StartPanels = Program.VisiblePanels();
            StartMessageBoxes = Program.MessageBoxes;
        }

        public StartSide Program { get; }

        /// <summary>The home window's visible panels as Main leaves them, before any test.</summary>
        public string StartPanels { get; }

        /// <summary>The message boxes that Main showed before any test.</summary>
        public string StartMessageBoxes { get; }

        /// <summary>
        /// Calls a method of a test's own side class (T), made in the program's domain, with
        /// plain values; its answer comes back as text. (Under Mono, calls to objects made in
        /// that domain other than StartSide get no answer, so the side is reached through it.)
        /// </summary>
        public string Call<T>(string method, params object[] args) where T : ProgramSide => Program.Call(typeof(T).FullName, method, args);

        /// <summary>
        /// Goes behind the licence as a test may (never the program itself): the login panel as
        /// Program shows it after an activated licence, and admin signs in against the database
        /// stand-in. Once signed in, later calls do nothing.
        /// </summary>
        public void SignIn()
        {
            string panels = Program.SignIn(_server.Url, ColorDatabaseServer.Tests.ServerProcess.AdminName, ColorDatabaseServer.Tests.ServerProcess.AdminPassword);
            if (panels != "Home,Modules")
                throw new InvalidOperationException("Sign-in ended on " + panels + "; message boxes: " + Program.MessageBoxes);
        }

        public void Dispose()
        {
            // Main's loop ends with the process; its domain stays until then.
            Program.Close();
            _server.Dispose();
        }
    }

    /// <summary>
    /// The program's side, in telraLor.exe's domain: reads and drives the home window on the
    /// program's UI thread; answers come back as plain values.
    /// </summary>
    public sealed class StartSide : ProgramSide
    {
        private readonly string _data;

        public StartSide()
        {
            // The program reads its data files from Application.StartupPath, the folder of the
            // running executable (here the test runner's), and its intro image from the current
            // folder: both get what ships beside telraLor.exe in this test's folder.
            string bin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            Environment.CurrentDirectory = bin;
            foreach (string folder in new[] { "ISO Colors", "FOGRA Colors", "G7 Colors" })
            {
                foreach (string file in Directory.GetFiles(Path.Combine(bin, folder), "*", SearchOption.AllDirectories))
                {
                    string copy = Path.Combine(Application.StartupPath, file.Substring(bin.Length + 1));
                    Directory.CreateDirectory(Path.GetDirectoryName(copy));
                    if (!File.Exists(copy)) File.Copy(file, copy);
                }
            }
            // The settings that the program saves go to a folder of this run, not the user's.
            _data = Path.Combine(Path.GetTempPath(), "telraLor.Tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(_data, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(_data, "data"));
            // The program starts in English (as under LANG=en_US.UTF-8), and its IPC server
            // listens on a free port of this machine.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("en-US");
            SetSetting("IpcSocketServerAddress", $"http://127.0.0.1:{ClosedPort()}/ipc/");
        }

        public string Call(string typeName, string method, object[] args)
        {
            Type side = GetType().Assembly.GetType(typeName);
            try
            {
                return (string)side.GetMethod(method).Invoke(Activator.CreateInstance(side), args);
            }
            catch (TargetInvocationException e)
            {
                throw new InvalidOperationException(e.InnerException.ToString());
            }
        }

        public bool HomeWindowCreated => Home != null && Home.IsHandleCreated;

        /// <summary>telraLor.Properties.Settings.UserSettings is internal to the program.</summary>
        private static void SetSetting(string name, object value)
        {
            var settings = (System.Configuration.ApplicationSettingsBase)typeof(HomeWin).Assembly
                .GetType("telraLor.Properties.Settings").GetProperty("UserSettings").GetValue(null);
            settings[name] = value;
        }

        public static int ClosedPort() => ColorDatabaseServer.Tests.ServerProcess.FreePort();

        private static Control MessagePanel =>
            (Control)typeof(HomeWin).GetField("messagePanel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Home);

        /// <summary>The home window's visible panels, by name, once the intro animation is over.</summary>
        public string VisiblePanels()
        {
            DateTime until = DateTime.Now.AddSeconds(30);
            while (OnUi(() => !Home.ProductTypePanel.Visible && !MessagePanel.Visible && !Home.LoginPanel.Visible && !Field<Control>(Home, "homePanel1").Visible) && DateTime.Now < until)
                Thread.Sleep(200);
            return OnUi(() => string.Join(",", new (string Name, Control Panel)[]
            {
                ("Home", Home), ("Modules", Field<Control>(Home, "homePanel1")), ("ProductType", Home.ProductTypePanel), ("License", Home.LicensePanel),
                ("Login", Home.LoginPanel), ("Message", MessagePanel),
            }.Where(p => p.Panel.Visible).Select(p => p.Name)));
        }

        /// <summary>
        /// Chooses the licensed product on the product-type panel and clicks Next, with a saved
        /// database and key and a server address where nothing listens: "visible panels|caption".
        /// </summary>
        public string ContinueWithNoServer()
        {
            VisiblePanels();
            return OnUi(() =>
            {
                SetSetting("ServerAddress", $"http://127.0.0.1:{ClosedPort()}/");
                SetSetting("SelectedDatabase", new DatabaseConfig("Print room", Guid.NewGuid().ToString(), "PRODUCT-KEY"));
                Home.SelectPanel(PanelType.ProductType);
                Home.ProductTypePanel.SelectedLicenseType = LicenseType.Normal;

                Home.ProductTypePanel.ContinueButton.PerformClick();

                return string.Join(",", new (string Name, Control Panel)[]
                {
                    ("ProductType", Home.ProductTypePanel), ("License", Home.LicensePanel),
                    ("Login", Home.LoginPanel), ("Message", MessagePanel),
                }.Where(p => p.Panel.Visible).Select(p => p.Name)) + "|" + Home.MessageCaption;
            });
        }

        /// <summary>
        /// Opens SelectColorBarDlg, whose designer reads an image and the resources of its
        /// controls from the form's .resx, with ColorFieldsSetPanel in it, whose designer reads an
        /// ImageList from its own: "visible|image size|image list key names|image list size".
        /// </summary>
        public string OpenFormWithResxImages()
        {
            return OnUi(() =>
            {
                using (var dlg = new SelectColorBarDlg())
                {
                    var panel = new ColorFieldsSetPanel();
                    dlg.Controls.Add(panel);
                    dlg.Show();
                    var grid = (DataGridView)typeof(SelectColorBarDlg).GetField("gridView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg);
                    var image = (System.Drawing.Image)grid.Columns["Column7"].DefaultCellStyle.NullValue;
                    var images = (ImageList)typeof(ColorFieldsSetPanel).GetField("imageList1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
                    string seen = string.Join("|", dlg.Visible && panel.Visible, image.Size,
                        string.Join(",", images.Images.Keys.Cast<string>()), images.Images[1].Size);
                    dlg.Close();
                    return seen;
                }
            });
        }

        /// <summary>
        /// showLogin as Program runs it after an activated licence, then admin signs in through
        /// the login panel against the server at url: the visible panels once the login is done.
        /// </summary>
        public string SignIn(string url, string userName, string password)
        {
            // Another test may have left the server setting elsewhere, or another panel up.
            if (OnUi(() => { SetSetting("ServerAddress", url); return ChromaDatabase.GlobalChromaDatabase.User != null; }))
            {
                OnUi(() => Home.SelectPanel(PanelType.Home));
                return VisiblePanels();
            }
            OnUi(() => Program.GetMethod("showLogin", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null));
            // The login panel shows once the intro animation is over.
            DateTime until = DateTime.Now.AddSeconds(30);
            while (!OnUi(() => Home.LoginPanel.Visible) && DateTime.Now < until)
                Thread.Sleep(200);
            OnUi(() =>
            {
                Control login = Field<Control>(Home.LoginPanel, "logInPanel1");
                Field<TextBox>(login, "userNameTextBox").Text = userName;
                Field<TextBox>(login, "passwordBox").Text = password;
                Home.LoginPanel.LoginButton.PerformClick();
            });
            // The message panel shows while the login searches for devices.
            until = DateTime.Now.AddSeconds(30);
            while (!OnUi(() => Field<Control>(Home, "homePanel1").Visible) && DateTime.Now < until)
                Thread.Sleep(200);
            return VisiblePanels();
        }

        /// <summary>The home panel's visible module labels, each "name:in view" (True when inside the panel).</summary>
        public string ModuleLabels() => OnUi(() =>
        {
            Control panel = Field<Control>(Home, "homePanel1");
            return string.Join(",", panel.Controls.OfType<Label>().Where(l => l.Visible)
                .Select(l => l.Text + ":" + panel.ClientRectangle.Contains(l.Bounds)));
        });

        /// <summary>
        /// What the program does when its home window goes (homeWinOnHandleDestroyed): the device
        /// registry is disposed, which stops a device listener a test started, whose thread would
        /// keep the test process alive. Then the settings of this run are deleted.
        /// </summary>
        public void Close()
        {
            ((IDisposable)Program.GetField("OmniRegistry").GetValue(null)).Dispose();
            Directory.Delete(_data, true);
        }

        /// <summary>The network error that the licence request gives with the same settings.</summary>
        public string LicenseNetworkError()
        {
            ChromaDatabase.GetLicenseInfo(out _, out string error);
            return error;
        }

        private static System.Configuration.ApplicationSettingsBase UserSettings => (System.Configuration.ApplicationSettingsBase)typeof(HomeWin).Assembly
            .GetType("telraLor.Properties.Settings").GetProperty("UserSettings").GetValue(null);

        private static string Names(IEnumerable<DatabaseConfig> databases) => string.Join(",", databases.Select(db => db.CommonName));

        /// <summary>
        /// The login panel as showLogin shows it, with the saved databases given ("name,name"),
        /// then its cloud button: the database settings (DatabaseDlg), where Edit opens the
        /// Databases list (DatabaseManagerDlg). Once shown, list answers the Databases list and
        /// settings the database settings; after reads the program once both are closed. Then the
        /// settings that the dialogs change, the panel and the login button (which a refused
        /// licence disables) are put back as they were.
        /// </summary>
        private static string DatabaseSettings(string saved, Action<Form> list, Action<Form> settings, Func<string> after = null)
        {
            System.Configuration.ApplicationSettingsBase s = UserSettings;
            var before = new Dictionary<string, object>();
            foreach (string name in new[] { "RecentDatabases", "SelectedDatabase", "ServerAddress", "ShowDatabaseIDAtLogin" })
                before[name] = s[name];
            bool signedIn = OnUi(() => ChromaDatabase.GlobalChromaDatabase.User != null);
            bool loginEnabled = OnUi(() => Home.LoginPanel.LoginButton.Enabled);
            OnUi(() =>
            {
                s["RecentDatabases"] = saved.Split(',').Where(n => n != "").Select(n => new DatabaseConfig(n, Guid.NewGuid().ToString(), "KEY-" + n)).ToList();
                s["ShowDatabaseIDAtLogin"] = true;
                Program.GetMethod("showLogin", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            });
            DateTime until = DateTime.Now.AddSeconds(30);
            while (!OnUi(() => Home.LoginPanel.Visible) && DateTime.Now < until)
                Thread.Sleep(200);
            try
            {
                OnUi(() => StandardsSide.Answer(() => Field<Button>(Home, "cloudButton").PerformClick(),
                    ("DatabaseManagerDlg", f => f.BeginInvoke((Action)(() => list(f)))),
                    ("DatabaseDlg", f => f.BeginInvoke((Action)(() => settings(f))))));
                return after == null ? null : OnUi(after);
            }
            finally
            {
                OnUi(() =>
                {
                    foreach (var setting in before)
                        s[setting.Key] = setting.Value;
                    ChromaDatabase.GlobalChromaDatabase.setChromaQALocation((string)s["ServerAddress"]);
                    ChromaDatabase.GlobalChromaDatabase.setAccountGuid(((DatabaseConfig)s["SelectedDatabase"])?.DatabaseGuid);
                    Home.LoginPanel.LoginButton.Enabled = loginEnabled;
                    Home.SelectPanel(signedIn ? PanelType.Home : PanelType.Login);
                });
            }
        }

        /// <summary>The Databases list's list box.</summary>
        private static ListBox DatabaseList(Form list) => Field<ListBox>(list, "databasesListBox");

        private static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        private static void ClickIn(Form form, string text) => All(form).OfType<Button>().First(b => b.Text == text).PerformClick();

        /// <summary>
        /// The database settings moved to the screen's top, its Edit, the Databases list's place
        /// once shown, Cancel in both: "the list's bounds|inside the screen's working area".
        /// </summary>
        public string DatabasesListPlace()
        {
            string seen = null;
            DatabaseSettings("Plant A,Plant B",
                list => { seen = list.Bounds + "|" + Screen.FromControl(list).WorkingArea.Contains(list.Bounds); ClickIn(list, "Cancel"); },
                settings =>
                {
                    settings.Top = Screen.FromControl(settings).WorkingArea.Top;
                    Field<Button>(settings, "editButton").PerformClick();
                    ClickIn(settings, "Cancel");
                });
            return seen;
        }

        /// <summary>
        /// Saved Plant A and Plant B; in the Databases list Plant A renamed Plant C and Plant B
        /// deleted, then Cancel there and in the settings: the saved databases' names afterwards.
        /// </summary>
        public string CancelInTheDatabasesList()
        {
            string seen = null;
            DatabaseSettings("Plant A,Plant B",
                list =>
                {
                    DatabaseList(list).SelectedIndex = 0;
                    Field<TextBox>(list, "nameTextBox").Text = "Plant C";
                    DatabaseList(list).SelectedIndex = 1;
                    ClickIn(list, "Delete");
                    ClickIn(list, "Cancel");
                },
                settings =>
                {
                    Field<Button>(settings, "editButton").PerformClick();
                    ClickIn(settings, "Cancel");
                    seen = Names((List<DatabaseConfig>)UserSettings["RecentDatabases"]);
                });
            return seen;
        }

        /// <summary>
        /// No saved databases; in the Databases list New twice (Plant A, Plant B, each with an id
        /// and key), Plant B chosen, OK; then OK in the settings (the licence answer follows): "the
        /// settings' database box|the saved databases|the selected database|the login panel's box".
        /// </summary>
        public string ChooseInTheDatabasesList()
        {
            string box = null;
            string seen = DatabaseSettings("",
                list =>
                {
                    foreach (string name in new[] { "Plant A", "Plant B" })
                    {
                        ClickIn(list, "New");
                        Field<TextBox>(list, "nameTextBox").Text = name;
                        Field<TextBox>(list, "guidTextBox").Text = Guid.NewGuid().ToString();
                        Field<TextBox>(list, "keyTextBox").Text = "KEY-" + name;
                    }
                    DatabaseList(list).SelectedIndex = 1;
                    ClickIn(list, "OK");
                },
                settings =>
                {
                    Field<Button>(settings, "editButton").PerformClick();
                    box = Field<ComboBox>(settings, "databaseComboBox").Text;
                    ClickIn(settings, "OK");
                },
                () => Names((List<DatabaseConfig>)UserSettings["RecentDatabases"]) + "|" + ((DatabaseConfig)UserSettings["SelectedDatabase"])?.CommonName
                    + "|" + Field<ComboBox>(Field<Control>(Home.LoginPanel, "logInPanel1"), "databaseComboBox").Text);
            return box + "|" + seen;
        }

        /// <summary>The database settings' server address caption: "text|whole within its panel, clear of the box".</summary>
        public string ServerAddressCaption()
        {
            string seen = null;
            DatabaseSettings("Plant A", list => { }, settings =>
            {
                Label caption = Field<Label>(settings, "label1");
                seen = caption.Text + "|" + (caption.Parent.ClientRectangle.Contains(caption.Bounds) && !caption.Bounds.IntersectsWith(Field<ComboBox>(settings, "serverComboBox").Bounds));
                ClickIn(settings, "Cancel");
            });
            return seen;
        }

        /// <summary>
        /// Saved Plant A and Plant B; Plant B chosen in the database settings' box, OK (the licence
        /// answer follows). Then the program starts again: its settings are read back from the
        /// saved file (Reload, as the first read at a start does), and the login panel is shown as
        /// showLogin shows it; then the database settings again, OK: "the login panel's box|the
        /// settings' box|the selected database|the saved one".
        /// </summary>
        public string ChosenDatabaseAfterARestart()
        {
            var seen = new List<string>();
            DatabaseSettings("Plant A,Plant B", list => { }, settings =>
            {
                Field<ComboBox>(settings, "databaseComboBox").SelectedIndex = 1;
                ClickIn(settings, "OK");
            }, () =>
            {
                UserSettings.Reload();
                Home.SelectPanel(PanelType.Login);
                seen.Add(Field<ComboBox>(Field<Control>(Home.LoginPanel, "logInPanel1"), "databaseComboBox").Text);
                StandardsSide.Answer(() => Field<Button>(Home, "cloudButton").PerformClick(), ("DatabaseDlg", f => f.BeginInvoke((Action)(() =>
                {
                    seen.Add(Field<ComboBox>(f, "databaseComboBox").Text);
                    ClickIn(f, "OK");
                }))));
                seen.Add(((DatabaseConfig)UserSettings["SelectedDatabase"])?.CommonName);
                UserSettings.Reload();
                seen.Add(((DatabaseConfig)UserSettings["SelectedDatabase"])?.CommonName);
                return null;
            });
            return string.Join("|", seen);
        }

        /// <summary>
        /// No saved databases; in the Databases list New twice, Plant A with an id and key and
        /// Plant B with an id but its key left out, Plant B chosen, OK; then OK in the settings. Their
        /// licence check and the login panel's that follow have no key to ask about: "the login
        /// panel's box|the bounds of each wait window left on screen".
        /// </summary>
        public string WaitWindowsAfterADatabaseWithoutItsKey()
        {
            return DatabaseSettings("",
                list =>
                {
                    foreach (string name in new[] { "Plant A", "Plant B" })
                    {
                        ClickIn(list, "New");
                        Field<TextBox>(list, "nameTextBox").Text = name;
                        Field<TextBox>(list, "guidTextBox").Text = Guid.NewGuid().ToString();
                        Field<TextBox>(list, "keyTextBox").Text = name == "Plant A" ? "KEY-" + name : "";
                    }
                    DatabaseList(list).SelectedIndex = 1;
                    ClickIn(list, "OK");
                },
                settings =>
                {
                    Field<Button>(settings, "editButton").PerformClick();
                    ClickIn(settings, "OK");
                },
                () => Field<ComboBox>(Field<Control>(Home.LoginPanel, "logInPanel1"), "databaseComboBox").Text + "|"
                    + string.Join(",", Application.OpenForms.OfType<WaitDlg>().Where(f => f.Visible).Select(f => f.Bounds)));
        }
    }

    [CollectionDefinition("RunningProgram")]
    public class RunningProgramCollection : ICollectionFixture<RunningProgram>
    {
    }

    [Collection("RunningProgram")]
    public class StartTests
    {
        private readonly RunningProgram _p;

        public StartTests(RunningProgram p)
        {
            _p = p;
        }

        [Fact]
        public void MainReachesTheProductTypePanel()
        {
            Assert.Equal("Home,ProductType", _p.StartPanels);
            Assert.Equal("", _p.StartMessageBoxes);
        }

        [Fact]
        public void LicensedProductWithNoServerShowsTheConnectionError()
        {
            string shown = _p.Program.ContinueWithNoServer();

            string error = _p.Program.LicenseNetworkError();
            Assert.NotEqual("", error);
            Assert.Equal("Message|" + error, shown);
        }

        [Fact]
        public void AdminSignsInBehindTheLicenceToTheModules()
        {
            _p.SignIn();
            Assert.Equal("Home,Modules", _p.Program.VisiblePanels());
            Assert.Equal("Standards:True,Spec:True,Press:True,Reports:True,Query:True,Admin:True", _p.Program.ModuleLabels());
        }

        [Fact]
        public void AFormReadsItsImagesFromItsResx()
        {
            Assert.Equal("True|{Width=16, Height=16}|book 16x16.png,empty.png|{Width=16, Height=16}", _p.Program.OpenFormWithResxImages());
        }

        [Fact]
        public void TheDatabasesListOpensWholeOnTheScreen()
        {
            _p.SignIn();
            Assert.EndsWith("|True", _p.Program.DatabasesListPlace());
        }

        [Fact]
        public void CancelInTheDatabasesListLeavesTheSavedDatabasesUnchanged()
        {
            _p.SignIn();
            Assert.Equal("Plant A,Plant B", _p.Program.CancelInTheDatabasesList());
        }

        [Fact]
        public void ADatabaseChosenInTheDatabasesListIsTheSettingsDatabaseAfterOk()
        {
            _p.SignIn();
            Assert.Equal("Plant B|Plant A,Plant B|Plant B|Plant B", _p.Program.ChooseInTheDatabasesList());
        }

        [Fact]
        public void TheServerAddressBoxHasItsCaption()
        {
            _p.SignIn();
            Assert.Equal("Server Address|True", _p.Program.ServerAddressCaption());
        }

        [Fact]
        public void TheChosenDatabaseIsShownChosenAfterARestart()
        {
            _p.SignIn();
            Assert.Equal("Plant B|Plant B|Plant B|Plant B", _p.Program.ChosenDatabaseAfterARestart());
        }

        [Fact]
        public void NoWaitWindowIsLeftOnScreenAfterADatabaseWithoutItsKeyIsChosen()
        {
            _p.SignIn();
            Assert.Equal("Plant B|", _p.Program.WaitWindowsAfterADatabaseWithoutItsKey());
        }
    }
}
