using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace telraLor.Tests
{
    /// <summary>The language choice of the home window's login panel, in the running program.</summary>
    public sealed class LanguageSide : ProgramSide
    {
        /// <summary>
        /// Picks the language in the list. A call runs with the test's culture (it flows with the
        /// call), not with the one the last choice gave the program's thread: the invariant culture
        /// stands for that, so each choice reloads the panels as it does for a user.
        /// </summary>
        private static void Pick(string language)
        {
            Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
            Field<ComboBox>(Home, "languageComboBox").SelectedItem = language;
        }

        /// <summary>
        /// Chooses a language ("DE") in the login panel's list as a user does (the saved setting's
        /// change runs Program.SetLanguageFromUserSettings), then reads strings ("Table.Key,...")
        /// through the resource managers of the program's string tables: their texts, " | " between.
        /// </summary>
        public string Choose(string language, string names)
        {
            return OnUi(() =>
            {
                Pick(language);
                return string.Join(" | ", names.Split(',').Select(n => n.Split('.')).Select(n => ((ResourceManager)Program.Assembly.GetType("telraLor.Strings." + n[0])
                    .GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).GetString(n[1])));
            });
        }

        /// <summary>
        /// Chooses a language in the login panel's list: the texts of the login panel (User,
        /// Password, Database, Login, Exit), the licence panel (product key, database id, Activate,
        /// Deactivate, Exit), the product-type panel's Exit and the status strip's Log out.
        /// </summary>
        public string PanelTexts(string language)
        {
            return OnUi(() =>
            {
                Pick(language);
                Control login = Field<Control>(Home.LoginPanel, "logInPanel1");
                return string.Join(", ", new[] { "userLabel", "passwordLabel", "databaseLabel", "loginButton", "exitButton" }.Select(n => Field<Control>(login, n).Text)
                    .Concat(new[] { "label2", "label1", "buttonActivate", "buttonDeactivate", "buttonExit" }.Select(n => Field<Control>(Home.LicensePanel, n).Text))
                    .Concat(new[] { Field<Button>(Home.ProductTypePanel, "exitButton").Text, Field<ToolStripItem>(Field<Control>(Home, "statusStrip1"), "logOutMenuItem").Text }));
            });
        }
    }

    [Collection("RunningProgram")]
    public class LanguageTests
    {
        private readonly RunningProgram _p;

        public LanguageTests(RunningProgram p)
        {
            _p = p;
        }

        [Fact]
        public void GermanComesFromEveryStringTable()
        {
            try
            {
                Assert.Equal("Nur ansehen | Verschmutzter Druck | Auftragsname (A bis Z) | Neuer Auftrag | Warnung | Element umbenennen | "
                    + "Auftragsname | Neue Abfrage | Vorhergesagt | Anmelden | Alle auswählen | Aufträge werden geladen...",
                    _p.Call<LanguageSide>("Choose", "DE", "AccessStrings.viewOnly,ColorDriveStrings.DirtyPrint,JobSortStrings.JobNameAZ,"
                    + "MasterLocalizationList.NewJob,MessageBoxStrings.Warning,MessageStrings.ItemRenameDlgTitle,QueryFieldStrings.JobPatchRef_JobName,"
                    + "QueryStrings.NewQuery,SmartInkStrings.Predicted,SplashWindowStrings.strLogIn,StringConstants.SelectAll,WaitMessageStrings.LoadingJobs"));
            }
            finally
            {
                // The other tests share the program: it goes back to English.
                Assert.Equal("Log In", _p.Call<LanguageSide>("Choose", "EN", "SplashWindowStrings.strLogIn"));
            }
        }

        [Fact]
        public void TheLoginPanelsShowTheirTextsInTheLanguageChosen()
        {
            try
            {
                Assert.Equal("Benutzer, Passwort, Datenbank, Anmelden, Beenden, Produktschlüssel, Datenbank-ID, Aktivieren, Deaktivieren, Beenden, Beenden, Abmelden",
                    _p.Call<LanguageSide>("PanelTexts", "DE"));
            }
            finally
            {
                Assert.Equal("User, Password, Database, Login, Exit, Product Key, Database ID, Activate, Deactivate, Exit, Exit, Log out", _p.Call<LanguageSide>("PanelTexts", "EN"));
            }
        }
    }
}
