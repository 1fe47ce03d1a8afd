using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Xunit;

namespace telraLor.Tests
{
    /// <summary>The language choice of the home window's login panel, in the running program.</summary>
    public sealed class LanguageSide : ProgramSide
    {
        /// <summary>
        /// Chooses a language ("DE") in the login panel's list as a user does (the saved setting's
        /// change runs Program.SetLanguageFromUserSettings), then reads strings ("Table.Key,...")
        /// through the resource managers of the program's string tables: their texts, " | " between.
        /// </summary>
        public string Choose(string language, string names)
        {
            return OnUi(() =>
            {
                Field<ComboBox>(Home, "languageComboBox").SelectedItem = language;
                return string.Join(" | ", names.Split(',').Select(n => n.Split('.')).Select(n => ((ResourceManager)Program.Assembly.GetType("telraLor.Strings." + n[0])
                    .GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).GetString(n[1])));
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
    }
}
