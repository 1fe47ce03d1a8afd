using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zalterix.ColorLibrary;
using Zalterix.Devices;
using Zalterix.Object;
using ZalterixDeviceServiceHost;

namespace telraLor.Tests
{
    /// <summary>
    /// The SpectroDens jobs, signed in behind the licence, with the device service stand-in's
    /// simulated instrument on TDService's port: SpectroCheck and the Wi-Fi set-up from the status
    /// strip's instrument drop-down, books sent to the instrument, a reading taken into a colour,
    /// calibration when it is due.
    /// </summary>
    public sealed class SpectroDensSide : ProgramSide
    {
        private static TDService Service => TDService.GlobalTDService;
        private static StandardsWindow W => StandardsWindow.GlobalStandardsWindow;

        /// <summary>
        /// Opens the device service as the program does after sign-in (searchDevices) when its
        /// link is closed, and waits until the program has the instrument ready (its connect
        /// thread, which looks every 5 seconds, has nothing left to do): "serial|device type".
        /// </summary>
        public string Connect()
        {
            if (!Service.TDServiceConnection().Connected)
                Service.Initialize(Application.ProductName, "");
            var state = typeof(TDService).GetField("m_connectState", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            DateTime until = DateTime.Now.AddSeconds(40);
            for (int readyFor = 0; readyFor < 60 && DateTime.Now < until; Thread.Sleep(100))
                readyFor = Service.IsSpectroDensConnected && state.GetValue(Service).ToString() == "Dens_Ready" ? readyFor + 1 : 0;
            return Service.SerialNumber + "|" + Service.DeviceType;
        }

        /// <summary>Waits until the program has seen the instrument go: whether it did.</summary>
        public string Unplugged()
        {
            DateTime until = DateTime.Now.AddSeconds(10);
            while (Service.IsSpectroDensConnected && DateTime.Now < until)
                Thread.Sleep(100);
            return (!Service.IsSpectroDensConnected).ToString();
        }

        private static T Open<T>(Func<T, bool> ready = null) where T : Form
        {
            DateTime until = DateTime.Now.AddSeconds(30);
            T form;
            while ((form = OnUi(() => Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && (ready == null || ready(f))))) == null && DateTime.Now < until)
                Thread.Sleep(200);
            return form ?? throw new TimeoutException(typeof(T).Name + " did not open; message boxes: " + new Recorder().MessageBoxes);
        }

        private sealed class Recorder : ProgramSide
        {
        }

        /// <summary>Clicks a button as the user does, on a later turn of the program's loop (it may open a modal dialog).</summary>
        private static void Click(Control form, string button) => OnUi(() => form.BeginInvoke((Action)(() => Field<Button>(form, button).PerformClick())));

        private static void Close(Form form) => OnUi(() => form.Close());

        [DllImport("libX11")] private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11")] private static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11")] private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11")] private static extern int XChangeProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr type, int format, int mode, ref IntPtr data, int count);
        [DllImport("libX11")] private static extern int XDeleteProperty(IntPtr display, IntPtr window, IntPtr property);
        [DllImport("libX11")] private static extern int XCloseDisplay(IntPtr display);

        /// <summary>
        /// Makes the form the active window (none: no window) as a window manager does when the
        /// user clicks it: the root window's _NET_ACTIVE_WINDOW, which Mono's Form.ActiveForm reads
        /// (Xvfb runs no window manager).
        /// </summary>
        private static void Activate(Form form)
        {
            IntPtr window = form == null ? IntPtr.Zero : OnUi(() => form.Handle), display = XOpenDisplay(IntPtr.Zero);
            IntPtr root = XDefaultRootWindow(display), active = XInternAtom(display, "_NET_ACTIVE_WINDOW", false);
            if (form == null)
                XDeleteProperty(display, root, active);
            else
                XChangeProperty(display, root, active, (IntPtr)33, 32, 0, ref window, 1);
            XCloseDisplay(display);
        }

        /// <summary>Makes the Press run window the active window, as the user's click does.</summary>
        public void ActivatePressRun() => Activate(OnUi(() => Application.OpenForms.OfType<PressRunWindow>().First()));

        /// <summary>The Standards window, opened from the home panel when it is not open.</summary>
        private static Form Standards() =>
            OnUi(() => Application.OpenForms.OfType<StandardsWindow>().FirstOrDefault(f => f.Visible)) ?? OpenModule("Standards");

        /// <summary>Clicks an item of the Standards window's status strip instrument drop-down.</summary>
        private static void FromStatusStrip(string item)
        {
            Form window = Standards();
            OnUi(() =>
            {
                var instrument = Field<ToolStripDropDownButton>(Field<StatusStrip>(window, "statusStrip1"), "deviceLabel");
                window.BeginInvoke((Action)(() => instrument.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == item).PerformClick()));
            });
        }

        /// <summary>
        /// The instrument item of the home window's and the Standards window's status strips once
        /// both show this text, or after 20 seconds: "home|Standards".
        /// </summary>
        public string InstrumentItems(string shown)
        {
            Form window = Standards();
            // An OmniSim device that an earlier test connected is an instrument too: it goes.
            if (PressSide.s_omniSimConnected)
                using (var omniSim = new System.Net.WebClient())
                    PressSide.s_omniSimConnected = omniSim.DownloadString($"http://localhost:{PressSide.OmniSimPort(0)}/disconnect") == null;
            Func<string> items = () => OnUi(() => string.Join("|", new Form[] { Home, window }
                .Select(f => Field<ToolStripDropDownButton>(Field<StatusStrip>(f, "statusStrip1"), "deviceLabel").Text)));
            DateTime until = DateTime.Now.AddSeconds(20);
            while (items() != shown + "|" + shown && DateTime.Now < until)
                Thread.Sleep(200);
            return items();
        }

        private static TreeView Tree => Field<TreeView>(W, "colorTreeView");

        /// <summary>
        /// A new library with a new book, named as the user types it while the tree edits the new
        /// book's name (null: the name it offers): the book's name (it is the book loaded).
        /// </summary>
        public string NewBook(string name)
        {
            Standards();
            return OnUi(() =>
            {
                Tree.SelectedNode = Tree.Nodes[0];
                Field<Button>(W, "libAddButton").PerformClick();
                Tree.SelectedNode.EndEdit(false);
                Field<ToolStripMenuItem>(W, "addBookToolStripMenuItem").PerformClick();
                if (name != null)
                    Field<TextBox>(Tree, "edit_text_box").Text = name;
                Tree.SelectedNode.EndEdit(false);
                return Tree.SelectedNode.Text;
            });
        }

        /// <summary>The Add Color dialog as the user leaves it to measure: active, under the instrument's condition M0.</summary>
        private static void Ready(StandardsAverageDlg dlg)
        {
            OnUi(() => Field<ComboBox>(dlg, "comboBoxMeasurementConditions").SelectedItem = "M0");
            Activate(dlg);
        }

        /// <summary>Add Color on the book loaded: the dialog that shows first.</summary>
        public string OpenAddColor()
        {
            Click(W, "addColorButton");
            Form shown = Open<Form>(f => f is ForceDeviceCalibrationDlg || f is StandardsAverageDlg);
            if (shown is StandardsAverageDlg)
                Ready((StandardsAverageDlg)shown);
            return shown.GetType().Name;
        }

        /// <summary>
        /// Calibrate in the calibration dialog: the dialog that shows next, or the calibration
        /// dialog with the reason it stays ("dialog|status|message boxes"), then cancelled.
        /// </summary>
        public string Calibrate()
        {
            ForceDeviceCalibrationDlg calibration = Open<ForceDeviceCalibrationDlg>();
            Click(calibration, "okButton");
            Form next = Open<Form>(f => f is StandardsAverageDlg || f == calibration && Field<Label>(f, "statusLabel").Text == "Not connected");
            if (next is StandardsAverageDlg)
                Ready((StandardsAverageDlg)next);
            else
                Click(calibration, "cancelButton");
            return next.GetType().Name + "|" + (next == calibration ? Field<Label>(next, "statusLabel").Text : "") + "|" + MessageBoxes;
        }

        /// <summary>
        /// The new colour's name and L*a*b* (none given: its reading), Save: the book's rows, and the
        /// colour's L*a*b* as the dialog showed it.
        /// </summary>
        public string SaveColor(string name, string lab)
        {
            StandardsAverageDlg dlg = Open<StandardsAverageDlg>();
            if (lab == "")
                Open<StandardsAverageDlg>(d => Field<DataGridView>(d, "measList").RowCount > 0);
            string seen = OnUi(() =>
            {
                Field<TextBox>(dlg, "nameTextBox").Text = name;
                string[] dials = { "LDial", "aDial", "bDial" };
                for (int i = 0; !string.IsNullOrEmpty(lab) && i < 3; i++)
                    Field<NumericUpDown>(dlg, dials[i]).Value = decimal.Parse(lab.Split(' ')[i], System.Globalization.CultureInfo.InvariantCulture);
                return string.Join(" ", dials.Select(d => Field<NumericUpDown>(dlg, d).Value.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            });
            Click(dlg, lab == null ? "cancelButton" : "saveButton");
            // Add Color adds the row once its dialog has gone.
            var grid = Field<DataGridView>(W, "inkGridView");
            Open<StandardsWindow>(w => !Application.OpenForms.OfType<StandardsAverageDlg>().Any() && (lab == null || grid.Rows.Cast<DataGridViewRow>().Any(r => (string)r.Cells[2].Value == name)));
            if (lab != null)
                OnUi(() => Field<Button>(W, "saveAsButton").PerformClick());
            return OnUi(() => string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value))) + "|" + seen + "|" + MessageBoxes;
        }

        /// <summary>Export of the book loaded to the SpectroDens, as the export dialog offers it: the message shown.</summary>
        public string ExportToInstrument()
        {
            ClearMessageBoxes();
            Click(W, "exportButton");
            ExportColorBookDlg dlg = Open<ExportColorBookDlg>();
            OnUi(() => Field<RadioButton>(dlg, "spectroRadioButton").Checked = true);
            Click(dlg, "okButton");
            DateTime until = DateTime.Now.AddSeconds(20);
            while (MessageBoxes == "" && DateTime.Now < until)
                Thread.Sleep(200);
            return MessageBoxes;
        }

        /// <summary>
        /// The global preference for calibration intervals, as Admin saves it; the open Standards
        /// window takes it as when it is loaded.
        /// </summary>
        public void CalibrationInterval(bool on, int hours)
        {
            GlobalPreference prefs = ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference();
            prefs.AllowCalibrationInterval = on;
            prefs.CalibrationInterval = hours;
            ChromaDatabase.GlobalChromaDatabase.UpdateGlobalPreference(prefs);
            Standards();
            typeof(StandardsWindow).GetField("m_globalPrefs", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(W, ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference());
        }

        public void GoHome()
        {
            Activate(null);
            OnUi(() => { if (W != null && W.Visible) HomeWin.GotoHome(W); });
        }

        /// <summary>
        /// SpectroCheck from the status strip, Check Now on the connected instrument's row, the
        /// wizard's steps through its calibration: the wizard's step once it waits for the tiles.
        /// </summary>
        public string StartSpectroCheck()
        {
            FromStatusStrip("SpectroCheck");
            Click(Open<SpectroCheckDlg>(), "checkNowButton");
            SpectroCheckWizardDlg wizard = Open<SpectroCheckWizardDlg>();
            for (int step = 0; step < 3; step++)
                OnUi(() => Field<Button>(wizard, "nextButton").PerformClick());
            DateTime until = DateTime.Now.AddSeconds(20);
            while (OnUi(() => Field<int>(wizard, "m_panelIndex")) != 3 && DateTime.Now < until)
                Thread.Sleep(200);
            return OnUi(() => Field<int>(wizard, "m_panelIndex")) + "|" + MessageBoxes;
        }

        /// <summary>
        /// Save in the wizard once the tiles are read: the results kept for the instrument's row,
        /// and the overall results of the history that Details lists for it.
        /// </summary>
        public string SaveSpectroCheck()
        {
            Click(Open<SpectroCheckWizardDlg>(w => Field<Button>(w, "nextButton").Enabled), "nextButton");
            SpectroCheckDlg dlg = Open<SpectroCheckDlg>(d => !Application.OpenForms.OfType<SpectroCheckWizardDlg>().Any());
            Thread.Sleep(500);
            string results = OnUi(() => ((DeviceCalibration)Field<DataGridView>(dlg, "deviceGridView").SelectedRows[0].Cells[9].Value).SpectroCheckResults);
            Click(dlg, "detailsButton");
            SpectroCheckDetailsDlg details = Open<SpectroCheckDetailsDlg>();
            string history = OnUi(() => string.Join(",", Field<ListView>(details, "historyListView").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text)));
            Close(details);
            Close(dlg);
            return results + "|" + history + "|" + MessageBoxes;
        }

        /// <summary>
        /// The Wi-Fi dialog from the status strip and its settings: what they show ("status|SSID|
        /// password|networks"), then the network chosen (none: as it was) and OK.
        /// </summary>
        public string SetWiFi(string ssid, string password)
        {
            return InWiFiSettings("okButton", (dlg, settings) =>
            {
                var ssids = Field<ComboBox>(settings, "ssidComboBox");
                var shown = Field<Label>(dlg, "statusLabel").Text + "|" + ssids.Text + "|" + Field<TextBox>(settings, "passwordEditBox").Text + "|" +
                    string.Join(",", ssids.Items.Cast<string>());
                if (ssid.Length > 0)
                {
                    ssids.SelectedItem = ssid;
                    Field<TextBox>(settings, "passwordEditBox").Text = password;
                }
                return shown;
            }) + "|" + MessageBoxes;
        }

        /// <summary>
        /// The Wi-Fi dialog from the status strip and its settings: the network type they show,
        /// then that type chosen (none: as it was) and OK.
        /// </summary>
        public string SetNetworkType(string type)
        {
            return InWiFiSettings("okButton", (dlg, settings) =>
            {
                var types = Field<ComboBox>(settings, "networkTypeComboBox");
                string shown = types.Text;
                if (type.Length > 0)
                    types.SelectedItem = type;
                return shown;
            });
        }

        /// <summary>
        /// The Wi-Fi settings with a secured network chosen, in automatic and then manual
        /// addressing: each shown field that is cut by its group, touches another control or does
        /// not stand on its label's line right of it (comma between; "|" between the modes).
        /// </summary>
        public string WiFiSettingsLayout()
        {
            string[] pairs = { "label4 networkTypeComboBox", "label1 configIpComboBox", "m_lblIPAddress staticIPEditBox dynamicIPlabel",
                "subnetLabel subnetEditBox dynamicSubnetLabel", "m_lblSSID ssidComboBox", "passwordLabel passwordEditBox" };
            return InWiFiSettings("cancelButton", (dlg, settings) =>
            {
                Field<ComboBox>(settings, "ssidComboBox").SelectedItem = "Print room";
                return string.Join("|", new[] { 0, 1 }.Select(mode =>
                {
                    Field<ComboBox>(settings, "configIpComboBox").SelectedIndex = mode;
                    return string.Join(",", pairs.Select(p => p.Split(' ')).SelectMany(p => p.Skip(1).Select(n => Field<Control>(settings, n))
                        .Where(f => f.Visible).Where(f =>
                        {
                            Control label = Field<Control>(settings, p[0]), box = f.Parent;
                            bool apart = box.Controls.Cast<Control>().All(c => c == f || !c.Visible || !c.Bounds.IntersectsWith(f.Bounds));
                            return !(label.Visible && label.Parent == box && box.ClientRectangle.Contains(f.Bounds) && apart &&
                                f.Left > label.Right && Math.Abs(f.Top + f.Height / 2 - label.Top - label.Height / 2) <= 4);
                        }).Select(f => f.Name)));
                }));
            });
        }

        /// <summary>
        /// The Wi-Fi dialog from the status strip and its settings: what the step reads from them
        /// (on the program's thread), then the settings closed with the button given.
        /// </summary>
        private static string InWiFiSettings(string closeButton, Func<SpectroDensWiFiDlg, Form, string> step)
        {
            FromStatusStrip("SpectroDens Wi-Fi");
            SpectroDensWiFiDlg dlg = Open<SpectroDensWiFiDlg>();
            Click(dlg, "settingsButton");
            Form settings = Open<SpectroDensWiFiSettingsDlg>();
            string seen = OnUi(() => step(dlg, settings));
            Click(settings, closeButton);
            Open<SpectroDensWiFiDlg>(d => !Application.OpenForms.OfType<SpectroDensWiFiSettingsDlg>().Any());
            Close(dlg);
            return seen;
        }
    }

    /// <summary>
    /// The device service stand-in with its instrument, on TDService's port for this class's
    /// tests (the program opens the service once and keeps its link).
    /// </summary>
    public sealed class SpectroDensService : IDisposable
    {
        public DeviceServiceHost Host { get; } = new DeviceServiceHost(true);

        public SpectroDensService()
        {
            Host.Start(20102);
        }

        public void Dispose()
        {
            Host.Stop();
        }
    }

    [Collection("RunningProgram")]
    public class SpectroDensTests : IClassFixture<SpectroDensService>, IDisposable
    {
        private readonly RunningProgram _p;
        private readonly DeviceServiceHost _service;

        public SpectroDensTests(RunningProgram p, SpectroDensService service)
        {
            _p = p;
            _service = service.Host;
            _p.SignIn();
            Assert.Equal("SD-204711|SPECTRODENS_ADVANCED", _p.Call<SpectroDensSide>("Connect"));
            _p.Program.ClearMessageBoxes();
        }

        public void Dispose()
        {
            _p.Call<SpectroDensSide>("GoHome");
        }

        private static string Tile(string name) =>
            Path.Combine(Path.GetDirectoryName(typeof(DeviceServiceHost).Assembly.Location), "SpectroCheck", name + ".txt");

        [Fact]
        public void TheStatusStripsFollowTheInstrumentRemovedAndAttached()
        {
            Assert.Equal("Connected|Connected", _p.Call<SpectroDensSide>("InstrumentItems", "Connected"));
            try
            {
                _service.Command("unplug");
                Assert.Equal("Not connected|Not connected", _p.Call<SpectroDensSide>("InstrumentItems", "Not connected"));
            }
            finally
            {
                _service.Command("plug");
            }
            Assert.Equal("Connected|Connected", _p.Call<SpectroDensSide>("InstrumentItems", "Connected"));
        }

        [Fact]
        public void ASpectroCheckGradesEachTileAndIsKeptInTheInstrumentsHistory()
        {
            _service.Command("spectrocheck on");
            Assert.Equal("3|", _p.Call<SpectroDensSide>("StartSpectroCheck"));
            // Every tile read as its reference, but the Cyan tile reads green.
            foreach (string tile in SimulatedSpectroDens.Tiles)
            {
                _service.Command("measure " + Tile(tile == "Cyan" ? "Green" : tile));
                Thread.Sleep(300);
            }
            Assert.Equal("White +,Pale_Gray +,Mid_Grey +,Dark_Gray +,Deep_Pink +,Green +,Cyan -,UV_White +,Overall -|Fail|", _p.Call<SpectroDensSide>("SaveSpectroCheck"));
        }

        [Fact]
        public void TheWiFiNetworkIsKeptInTheInstrumentAndNoneChosenLeavesItAsItWas()
        {
            const string networks = "Print room,Press hall,Visitors,";
            Assert.Equal("Connected via USB|||" + networks + "|", _p.Call<SpectroDensSide>("SetWiFi", "", ""));
            Assert.Equal("", _service.Instrument.GetProperty("WiFiSSID"));
            Assert.Equal("Connected via USB|||" + networks + "|", _p.Call<SpectroDensSide>("SetWiFi", "Print room", "secret"));
            Assert.Equal("Connected via USB|Print room|secret|Print room,Press hall,Visitors|", _p.Call<SpectroDensSide>("SetWiFi", "", ""));
            Assert.Equal("WPA2", _service.Instrument.GetProperty("DeviceWiFiSecurityMode"));
        }

        [Fact]
        public void AnAdHocNetworkTypeIsShownAgainWhenTheSettingsReopen()
        {
            try
            {
                Assert.Equal("Infrastructure", _p.Call<SpectroDensSide>("SetNetworkType", "Ad Hoc"));
                Assert.Equal("Ad Hoc", _p.Call<SpectroDensSide>("SetNetworkType", ""));
            }
            finally
            {
                _p.Call<SpectroDensSide>("SetNetworkType", "Infrastructure");
            }
        }

        [Fact]
        public void TheWiFiSettingsShowEachFieldWholeBesideItsLabel()
        {
            // The subnet and IP values lay above their labels, the SSID label alone under its
            // network menu, the static IP box beside the addressing menu.
            Assert.Equal("|", _p.Call<SpectroDensSide>("WiFiSettingsLayout"));
        }

        /// <summary>The Pantone-only colour book manager's rows and status line, as it opens.</summary>
        private string BookManager()
        {
            _p.Call<SpectroDensSide>("GoHome");
            try
            {
                return _p.Call<PantoneSide>("OpenBookManager");
            }
            finally
            {
                _p.Call<PantoneSide>("CloseBookManager");
            }
        }

        [Fact]
        public void TwoBooksSentFromStandardsAreListedInThePantoneOnlyManager()
        {
            const string shipped = "Spot colours coated|MasterResources,Spot colours uncoated|MasterResources";
            Assert.Equal(shipped + ";Connected: SD-204711", BookManager());
            foreach (string book in new[] { "Press inks", "Proof inks" })
            {
                Assert.Equal(book, _p.Call<SpectroDensSide>("NewBook", book));
                Assert.Equal("StandardsAverageDlg", _p.Call<SpectroDensSide>("OpenAddColor"));
                _p.Call<SpectroDensSide>("SaveColor", "Ink", "50 10 10");
                Assert.Equal(book + " was saved to the instrument.", _p.Call<SpectroDensSide>("ExportToInstrument"));
            }
            Assert.Equal(shipped + ",Press inks|SpectroDens,Proof inks|SpectroDens;Connected: SD-204711", BookManager());
        }

        [Fact]
        public void AReadingOfTheSpectroDensIsTakenIntoANewColour()
        {
            _p.Call<SpectroDensSide>("NewBook", (string)null);
            Assert.Equal("StandardsAverageDlg", _p.Call<SpectroDensSide>("OpenAddColor"));
            _service.Command("measure " + Tile("Green"));

            string[] seen = _p.Call<SpectroDensSide>("SaveColor", "Measured green", "").Split('|');
            Lab green = ColorTransform.RemissionToLab(new Remission { Values = SimulatedSpectroDens.ReadSpectrum(Tile("Green")) }, IlluminantType.D50, ObserverType.CIE_1931);
            Assert.Equal("Measured green", seen[0]);
            Assert.Equal(new[] { green.L, green.a, green.b }.Select(v => Math.Round(v, 2)), seen[1].Split(' ').Select(v => Math.Round(double.Parse(v, CultureInfo.InvariantCulture), 2)));
            Assert.Equal("", seen[2]);
        }

        [Fact]
        public void AReadingOfTheSpectroDensLandsInThePressRun()
        {
            Assert.Equal("", _p.Call<PressRunSide>("Start", "SpectroDens run", StartSide.ClosedPort(), false, false));
            _p.Call<SpectroDensSide>("ActivatePressRun");
            // The paper first, then cyan's patch.
            _service.Command("measure " + Tile("White"));
            Thread.Sleep(500);
            _service.Command("measure " + Tile("Cyan"));
            Thread.Sleep(500);
            string seen = _p.Call<PressRunSide>("FirstPatch");
            _p.Call<PressRunSide>("SaveAndClose");
            Lab cyan = ColorTransform.RemissionToLab(new Remission { Values = SimulatedSpectroDens.ReadSpectrum(Tile("Cyan")) }, IlluminantType.D50, ObserverType.CIE_1931);
            Assert.Equal(string.Join(" ", new[] { cyan.L, cyan.a, cyan.b }.Select(v => v.ToString("F2", CultureInfo.InvariantCulture))) + "|", seen);
        }

        [Fact]
        public void ADueCalibrationIsDoneOnTheInstrumentAndNotAskedAgainWithinItsInterval()
        {
            _p.Call<SpectroDensSide>("NewBook", (string)null);
            _p.Call<SpectroDensSide>("CalibrationInterval", true, 24);
            try
            {
                Assert.Equal("ForceDeviceCalibrationDlg", _p.Call<SpectroDensSide>("OpenAddColor"));
                Assert.Equal("StandardsAverageDlg||", _p.Call<SpectroDensSide>("Calibrate"));
                _p.Call<SpectroDensSide>("SaveColor", "", null);
                Assert.Equal("StandardsAverageDlg", _p.Call<SpectroDensSide>("OpenAddColor"));
                _p.Call<SpectroDensSide>("SaveColor", "", null);

                // Due at once, and the instrument unplugged before Calibrate: the dialog stays.
                _p.Call<SpectroDensSide>("CalibrationInterval", true, 0);
                Assert.Equal("ForceDeviceCalibrationDlg", _p.Call<SpectroDensSide>("OpenAddColor"));
                _service.Command("unplug");
                Assert.Equal("True", _p.Call<SpectroDensSide>("Unplugged"));
                Assert.Equal("ForceDeviceCalibrationDlg|Not connected|", _p.Call<SpectroDensSide>("Calibrate"));
                _p.Call<SpectroDensSide>("SaveColor", "", null);
            }
            finally
            {
                _service.Command("plug");
                _p.Call<SpectroDensSide>("CalibrationInterval", false, 24);
            }
        }
    }
}
