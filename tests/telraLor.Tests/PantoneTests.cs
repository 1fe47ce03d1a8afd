using System;
using System.IO;
using System.Linq;
using System.Reflection;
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
    /// stand-in, libPL_API.so beside the program).
    /// </summary>
    public sealed class PantoneSide : MarshalByRefObject
    {
        private static readonly BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        private bool? _signedIn;

        public PantoneSide()
        {
            // The manager reads the shipped palettes from Application.StartupPath (the runner's
            // folder here), as StartSide does for the other data folders.
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string copy = Path.Combine(Application.StartupPath, "MasterResources");
            Directory.CreateDirectory(copy);
            foreach (string file in Directory.GetFiles(Path.Combine(bin, "MasterResources")))
                File.Copy(file, Path.Combine(copy, Path.GetFileName(file)), true);
        }

        public override object InitializeLifetimeService() => null;

        private static HomeWin Home =>
            (HomeWin)typeof(HomeWin).Assembly.GetType("telraLor.Program").GetField("s_homeWin", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

        private static T OnUi<T>(Func<T> work)
        {
            IAsyncResult call = Home.BeginInvoke(work);
            if (!call.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(60)))
                throw new TimeoutException("the program's UI thread did not answer");
            return (T)Home.EndInvoke(call);
        }

        private static T Open<T>() where T : Form
        {
            DateTime until = DateTime.Now.AddSeconds(30);
            T form;
            while ((form = OnUi(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible))) == null && DateTime.Now < until)
                Thread.Sleep(200);
            return form ?? throw new TimeoutException(typeof(T).Name + " did not open");
        }

        private static T Field<T>(object form, string name) => (T)form.GetType().GetField(name, Private).GetValue(form);

        /// <summary>
        /// PantoneLIVE and Next on the product-type panel; the manager's rows ("name|source")
        /// and its status line, once it shows.
        /// </summary>
        public string OpenBookManager()
        {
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

        /// <summary>Selects the named books and clicks OK: whether the manager is still open.</summary>
        public bool BookManagerOk(params string[] books)
        {
            DeviceColorBookManager manager = Open<DeviceColorBookManager>();
            OnUi(() =>
            {
                foreach (ListViewItem item in Field<ListView>(manager, "booksListView").Items)
                    item.Selected = books.Contains(item.Text);
                Field<Button>(manager, "okButton").PerformClick();
                return true;
            });
            Thread.Sleep(500);
            return OnUi(() => manager.Visible);
        }

        /// <summary>Closes the manager without its Cancel (which ends the program).</summary>
        public void CloseBookManager()
        {
            DeviceColorBookManager manager = Open<DeviceColorBookManager>();
            OnUi(() => manager.DialogResult = DialogResult.OK);
        }

        /// <summary>
        /// Signs in to PantoneLIVE as the program asks before PantoneLIVE colours
        /// (CheckPantoneLIVELogin), with a name and password: whether the dialog is still open.
        /// </summary>
        public bool SignInToPantoneLive(string user, string password)
        {
            if (OnUi(() => !Application.OpenForms.OfType<PantoneLIVELogin>().Any()))
            {
                _signedIn = null;
                Home.BeginInvoke((Action)(() => _signedIn = PantoneLIVELogin.CheckPantoneLIVELogin(Home)));
            }
            PantoneLIVELogin login = Open<PantoneLIVELogin>();
            OnUi(() =>
            {
                Field<TextBox>(login, "userNameTextBox").Text = user;
                Field<TextBox>(login, "passwordBox").Text = password;
                Field<Button>(login, "okButton").PerformClick();
                return true;
            });
            Thread.Sleep(500);
            return OnUi(() => login.Visible);
        }

        /// <summary>Closes the sign-in dialog: what CheckPantoneLIVELogin answered, and whether PantoneLIVE counts a user signed in.</summary>
        public string CloseSignIn()
        {
            PantoneLIVELogin login = Open<PantoneLIVELogin>();
            OnUi(() => login.DialogResult = DialogResult.Cancel);
            DateTime until = DateTime.Now.AddSeconds(30);
            while (_signedIn == null && DateTime.Now < until)
                Thread.Sleep(100);
            return _signedIn + "|" + Pantone_Live.PantoneLiveUserLoggedIn;
        }
    }

    [Collection("RunningProgram")]
    public class PantoneTests
    {
        private readonly RunningProgram _p;
        private readonly PantoneSide _side;

        public PantoneTests(RunningProgram p)
        {
            _p = p;
            var domain = (AppDomain)typeof(RunningProgram).GetField("_domain", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(p);
            _side = (PantoneSide)domain.CreateInstanceAndUnwrap(typeof(PantoneSide).Assembly.FullName, typeof(PantoneSide).FullName);
        }

        private string MessagesAfter(Action action)
        {
            int before = _p.Program.MessageBoxes.Length;
            action();
            Thread.Sleep(700);
            return _p.Program.MessageBoxes.Substring(before).TrimStart(' ', '|');
        }

        [Fact]
        public void PantoneOnlyManagerListsTheShippedPalettesAndTheDeviceServiceAnswer()
        {
            // The device service stand-in, on the port that TDService uses: no instrument connected.
            var service = new DeviceServiceHost();
            service.Start(20102);
            try
            {
                Assert.Equal("Spot colours coated|MasterResources,Spot colours uncoated|MasterResources;Not connected", _side.OpenBookManager());

                bool open = true;
                Assert.Equal("Please select a color book.", MessagesAfter(() => open = _side.BookManagerOk()));
                Assert.True(open);
                Assert.Equal("The instrument is not connected.", MessagesAfter(() => open = _side.BookManagerOk("Spot colours coated", "Spot colours uncoated")));
                Assert.True(open);
            }
            finally
            {
                _side.CloseBookManager();
                service.Stop();
            }
        }

        [Fact]
        public void PantoneLiveSignInIsRefused()
        {
            bool open = false;
            Assert.Equal("Please enter your user name and password.", MessagesAfter(() => open = _side.SignInToPantoneLive("", "")));
            Assert.True(open);
            Assert.Equal("Incorrect user name or password.", MessagesAfter(() => open = _side.SignInToPantoneLive("anna", "secret")));
            Assert.True(open);
            Assert.Equal("False|False", _side.CloseSignIn());
        }
    }
}
