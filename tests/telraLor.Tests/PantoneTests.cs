using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zalterix.PantoneLIVE;
using ZalterixDeviceServiceHost;

namespace telraLor.Tests
{
    /// <summary>
    /// The Pantone-only product, in the running program: the device colour book manager that
    /// PantoneLIVE and Next on the product-type panel open, and the PantoneLIVE sign-in (PL_API
    /// stand-in, libPL_API.so beside the program). Answers carry the message boxes shown.
    /// </summary>
    public sealed class PantoneSide : ProgramSide
    {
        private static bool? s_signedIn;

        private static T Open<T>() where T : Form
        {
            DateTime until = DateTime.Now.AddSeconds(30);
            T form;
            while ((form = OnUi(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible))) == null && DateTime.Now < until)
                Thread.Sleep(200);
            return form ?? throw new TimeoutException(typeof(T).Name + " did not open");
        }

        /// <summary>Clicks a button of an open dialog: "still open|message boxes".</summary>
        private string Click(Form dialog, string button)
        {
            ClearMessageBoxes();
            OnUi(() => Field<Button>(dialog, button).PerformClick());
            Thread.Sleep(700);
            return OnUi(() => dialog.Visible) + "|" + MessageBoxes;
        }

        /// <summary>
        /// PantoneLIVE and Next on the product-type panel: the manager's rows ("name|source") and
        /// its status line, once it shows.
        /// </summary>
        public string OpenBookManager()
        {
            // The manager reads the shipped palettes beside the running executable (the runner's
            // here), as StartSide does for the other data folders.
            string copy = Path.Combine(Application.StartupPath, "MasterResources");
            Directory.CreateDirectory(copy);
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MasterResources")))
                File.Copy(file, Path.Combine(copy, Path.GetFileName(file)), true);

            Home.BeginInvoke((Action)(() =>
            {
                Home.SelectPanel(PanelType.ProductType);
                Home.ProductTypePanel.SelectedLicenseType = LicenseType.PantoneOnly;
                Home.ProductTypePanel.ContinueButton.PerformClick();
            }));
            DeviceColorBookManager manager = Open<DeviceColorBookManager>();
            return OnUi(() => string.Join(",", Field<ListView>(manager, "booksListView").Items.Cast<ListViewItem>()
                .Select(i => i.SubItems[0].Text + "|" + i.SubItems[1].Text)) + ";" + Field<Label>(manager, "statusLabel").Text);
        }

        /// <summary>Selects the named books (comma between) and clicks OK.</summary>
        public string BookManagerOk(string books)
        {
            DeviceColorBookManager manager = Open<DeviceColorBookManager>();
            OnUi(() =>
            {
                foreach (ListViewItem item in Field<ListView>(manager, "booksListView").Items)
                    item.Selected = books.Split(',').Contains(item.Text);
            });
            return Click(manager, "okButton");
        }

        /// <summary>
        /// Closes the manager without its Cancel (which ends the program), back on the modules
        /// once signed in.
        /// </summary>
        public string CloseBookManager()
        {
            DeviceColorBookManager manager = Open<DeviceColorBookManager>();
            OnUi(() => manager.DialogResult = DialogResult.OK);
            if (OnUi(() => ChromaDatabase.GlobalChromaDatabase.User != null))
                OnUi(() => Home.SelectPanel(PanelType.Home));
            return "";
        }

        /// <summary>
        /// Signs in to PantoneLIVE as the program asks before PantoneLIVE colours
        /// (CheckPantoneLIVELogin), with a name and password.
        /// </summary>
        public string SignInToPantoneLive(string user, string password)
        {
            if (OnUi(() => !Application.OpenForms.OfType<PantoneLIVELogin>().Any()))
            {
                s_signedIn = null;
                Home.BeginInvoke((Action)(() => s_signedIn = PantoneLIVELogin.CheckPantoneLIVELogin(Home)));
            }
            PantoneLIVELogin login = Open<PantoneLIVELogin>();
            OnUi(() =>
            {
                Field<TextBox>(login, "userNameTextBox").Text = user;
                Field<TextBox>(login, "passwordBox").Text = password;
            });
            return Click(login, "okButton");
        }

        /// <summary>
        /// Closes the sign-in dialog: what CheckPantoneLIVELogin answered, and whether PantoneLIVE
        /// counts a user signed in.
        /// </summary>
        public string CloseSignIn()
        {
            PantoneLIVELogin login = Open<PantoneLIVELogin>();
            OnUi(() => login.DialogResult = DialogResult.Cancel);
            DateTime until = DateTime.Now.AddSeconds(30);
            while (s_signedIn == null && DateTime.Now < until)
                Thread.Sleep(100);
            return s_signedIn + "|" + Pantone_Live.PantoneLiveUserLoggedIn;
        }
    }

    [Collection("RunningProgram")]
    public class PantoneTests
    {
        private readonly RunningProgram _p;

        public PantoneTests(RunningProgram p)
        {
            _p = p;
        }

        [Fact]
        public void PantoneOnlyManagerListsTheShippedPalettesAndTheDeviceServiceAnswer()
        {
            // The device service stand-in, on the port that TDService uses: no instrument connected.
            var service = new DeviceServiceHost();
            service.Start(20102);
            try
            {
                Assert.Equal("Spot colours coated|MasterResources,Spot colours uncoated|MasterResources;Not connected", _p.Call<PantoneSide>("OpenBookManager"));
                Assert.Equal("True|Please select a color book.", _p.Call<PantoneSide>("BookManagerOk", ""));
                Assert.Equal("True|The instrument is not connected.", _p.Call<PantoneSide>("BookManagerOk", "Spot colours coated,Spot colours uncoated"));
            }
            finally
            {
                _p.Call<PantoneSide>("CloseBookManager");
                service.Stop();
            }
        }

        [Fact]
        public void PantoneLiveSignInIsRefused()
        {
            Assert.Equal("True|Please enter your user name and password.", _p.Call<PantoneSide>("SignInToPantoneLive", "", ""));
            Assert.Equal("True|Incorrect user name or password.", _p.Call<PantoneSide>("SignInToPantoneLive", "anna", "secret"));
            Assert.Equal("False|False", _p.Call<PantoneSide>("CloseSignIn"));
        }
    }
}
