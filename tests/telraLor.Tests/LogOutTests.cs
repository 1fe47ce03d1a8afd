using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zalterix.Object;

namespace telraLor.Tests
{
    /// <summary>Log out through a status strip and sign in again, in the running program.</summary>
    public sealed class LogOutSide : ProgramSide
    {
        private static CancellationTokenSource AlertCheck => (CancellationTokenSource)typeof(AlertPoll).GetField("_cancellationTokenSource", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

        private static string Status(Form window)
        {
            var strip = Field<StatusStrip>(window, "statusStrip1");
            return string.Join(",", new[] { "userDropDown", "databaseLabel", "deviceLabel" }.Select(item => Field<ToolStripItem>(strip, item).Text));
        }

        /// <summary>
        /// Clicks Log out in the user drop-down of Admin's status strip (or the home window's), then
        /// signs in through the login panel as the user given (made once with admin's roles and
        /// groups), then opens Admin: "login panel shown after the log out|message boxes of the log
        /// out|home strip's user,database,device|Admin strip's|message boxes of the sign-in".
        /// </summary>
        public string LogOutAndSignIn(bool fromAdmin, string name, string password)
        {
            ClearMessageBoxes();
            OnUi(() =>
            {
                ChromaDatabase db = ChromaDatabase.GlobalChromaDatabase;
                if (db.SelectUserIdFromLoginCredentials(name, password) == -1)
                    db.AddUser(new User { Name = name, Password = password, Roles = db.User.Roles, Groups = db.User.Groups });
            });
            Form from = fromAdmin ? OpenModule("Admin") : Home;
            string loggedOut = OnUi(() =>
            {
                Field<ToolStripMenuItem>(Field<StatusStrip>(from, "statusStrip1"), "logOutMenuItem").PerformClick();
                return (Home.LoginPanel.Visible && Home.Visible && (from == Home || !from.Visible)) + "|" + MessageBoxes;
            });
            ClearMessageBoxes();
            OnUi(() =>
            {
                Control login = Field<Control>(Home.LoginPanel, "logInPanel1");
                Field<TextBox>(login, "userNameTextBox").Text = name;
                Field<TextBox>(login, "passwordBox").Text = password;
                Home.LoginPanel.LoginButton.PerformClick();
            });
            DateTime until = DateTime.Now.AddSeconds(30);
            while (!OnUi(() => Field<Control>(Home, "homePanel1").Visible) && DateTime.Now < until)
                Thread.Sleep(200);
            string home = OnUi(() => Status(Home));
            Form admin = OpenModule("Admin");
            return loggedOut + "|" + home + "|" + OnUi(() => { string seen = Status(admin); HomeWin.GotoHome(admin); return seen; }) + "|" + MessageBoxes;
        }

        /// <summary>
        /// Standards on a new book with a colour added and not saved, Log out in its strip answered
        /// Cancel: "the question|Standards shown,signed-in user,login panel shown"; then Home, No.
        /// </summary>
        public string LogOutFromStandardsWithAnUnsavedChange()
        {
            StandardsSide.OpenNewBook();
            return OnUi(() =>
            {
                StandardsWindow w = StandardsWindow.GlobalStandardsWindow;
                StandardsSide.AddColor("Unsaved", new[] { 50m, 0m, 0m });
                string asked = null;
                Action<Form> press(string button) => f =>
                {
                    asked = (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                    f.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
                };
                StandardsSide.Answer(() => Field<ToolStripMenuItem>(Field<StatusStrip>(w, "statusStrip1"), "logOutMenuItem").PerformClick(), ("MessageBox", press("Cancel")));
                string seen = asked + "|" + w.Visible + "," + ChromaDatabase.GlobalChromaDatabase.User?.Name + "," + Home.LoginPanel.Visible;
                StandardsSide.Answer(() => HomeWin.GotoHome(w), ("MessageBox", press("No")));
                return seen;
            });
        }

        /// <summary>
        /// Clicks Log out in Press's strip: "the alert check's token cancelled,the login panel's
        /// password box" (a cancelled token ends AlertPoll's loop: no further check runs).
        /// </summary>
        public string LogOutFromPress()
        {
            Form press = OpenModule("Press");
            return OnUi(() =>
            {
                Field<ToolStripMenuItem>(Field<StatusStrip>(press, "statusStrip1"), "logOutMenuItem").PerformClick();
                return AlertCheck.IsCancellationRequested + "," + Field<TextBox>(Field<Control>(Home.LoginPanel, "logInPanel1"), "passwordBox").Text;
            });
        }

        /// <summary>
        /// Clicks Log out in the home window's strip, then Exit on the login panel, with Program's
        /// handler of the panel's LoginDone (which ends the program) held back for that click:
        /// "the result LoginDone gave,the alert check's token cancelled" (a new Start puts in a
        /// new token); the login panel is shown again.
        /// </summary>
        public string ExitAfterLogOut()
        {
            return OnUi(() =>
            {
                Field<ToolStripMenuItem>(Field<StatusStrip>(Home, "statusStrip1"), "logOutMenuItem").PerformClick();
                FieldInfo done = typeof(HomeLoginPanel).GetField("LoginDone", BindingFlags.Instance | BindingFlags.NonPublic);
                object program = done.GetValue(Home.LoginPanel);
                string result = null;
                done.SetValue(Home.LoginPanel, (EventHandler)((s, e) => result = ((LoginDoneEventArgs)e).LoginResult.ToString()));
                Control login = Field<Control>(Home.LoginPanel, "logInPanel1");
                Field<Button>(login, "exitButton").PerformClick();
                done.SetValue(Home.LoginPanel, program);
                login.Show();
                return result + "," + AlertCheck.IsCancellationRequested;
            });
        }
    }

    [Collection("RunningProgram")]
    public class LogOutTests
    {
        private readonly RunningProgram _p;

        public LogOutTests(RunningProgram p)
        {
            _p = p;
            _p.SignIn();
        }

        [Fact]
        public void LogOutEndsAtTheLoginPanelAndTheNextUserSignsIn()
        {
            string[] seen = _p.Call<LogOutSide>("LogOutAndSignIn", true, "ann", "ann-pw").Split('|');
            // Back to admin, from the home window's strip, for the other tests.
            string[] back = _p.Call<LogOutSide>("LogOutAndSignIn", false, ColorDatabaseServer.Tests.ServerProcess.AdminName, ColorDatabaseServer.Tests.ServerProcess.AdminPassword).Split('|');
            foreach (var (shown, user) in new[] { (seen, "ann"), (back, "admin") })
            {
                Assert.Equal(new[] { "True", "", user }, new[] { shown[0], shown[1], shown[2].Split(',')[0] });
                Assert.Equal(shown[3], shown[2]);
                // The sign-in tells only that the instrument service is not running.
                Assert.DoesNotContain("signed in", shown[4]);
            }
        }

        [Fact]
        public void LogOutFromStandardsAsksAboutAnUnsavedChangeAndCancelKeepsTheUserSignedIn()
        {
            Assert.Equal("The color book New Color Book has been modified. Do you want to save the changes?|True,admin,False",
                _p.Call<LogOutSide>("LogOutFromStandardsWithAnUnsavedChange"));
        }

        [Fact]
        public void LogOutEndsTheAlertCheck()
        {
            string seen = _p.Call<LogOutSide>("LogOutFromPress");
            _p.SignIn();
            Assert.StartsWith("True,", seen);
        }

        [Fact]
        public void ExitOnTheLoginPanelAfterALogOutStartsNoAlertCheck()
        {
            string seen = _p.Call<LogOutSide>("ExitAfterLogOut");
            _p.SignIn();
            Assert.Equal("Cancel,True", seen);
        }

        [Fact]
        public void LogOutLeavesThePasswordBoxEmpty()
        {
            string seen = _p.Call<LogOutSide>("LogOutFromPress");
            _p.SignIn();
            Assert.EndsWith(",", seen);
        }
    }
}
