using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zalterix.Object;

namespace telraLor.Tests
{
    /// <summary>
    /// The Spec module's side: the template list and the template editor (SpecJobWindow), driven
    /// through their own buttons; each call leaves the module for the home window again.
    /// </summary>
    public sealed class SpecSide : ProgramSide
    {
        private static ChromaDatabase Db => ChromaDatabase.GlobalChromaDatabase;

        private static void Click(object owner, string button) => Field<Button>(owner, button).PerformClick();

        /// <summary>Clicks a button that opens a modal dialog, and returns the dialog once shown.</summary>
        private static readonly System.Collections.Generic.Dictionary<Form, IAsyncResult> s_clicks = new System.Collections.Generic.Dictionary<Form, IAsyncResult>();

        private static T Open<T>(object owner, string button) where T : Form
        {
            IAsyncResult click = Home.BeginInvoke((Action)(() => Click(owner, button)));
            DateTime until = DateTime.Now.AddSeconds(60);
            T form;
            while ((form = OnUi(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible))) == null && DateTime.Now < until)
            {
                if (click.IsCompleted)
                    Home.EndInvoke(click); // a click that failed before its dialog opened
                Thread.Sleep(200);
            }
            s_clicks[form ?? throw new TimeoutException(typeof(T).Name + " did not open")] = click;
            return form;
        }

        /// <summary>Waits until the dialog is closed and the click that opened it has returned.</summary>
        private static bool Closed(Form form)
        {
            bool closed = s_clicks[form].AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(30));
            s_clicks.Remove(form);
            return closed && !OnUi(() => form.Visible);
        }

        /// <summary>Closes what a step left open and goes back to the home window.</summary>
        private static void Leave()
        {
            OnUi(() =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).Reverse().ToArray())
                    form.DialogResult = DialogResult.Cancel;
            });
            foreach (IAsyncResult click in s_clicks.Values)
                click.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(30));
            s_clicks.Clear();
            OnUi(() => { if (SpecWindow.GlobalSpecWindow.Visible) HomeWin.GotoHome(SpecWindow.GlobalSpecWindow); });
        }

        private static DataGridView List(SpecWindow spec) => Field<JobListGrid>(spec, "jobListGrid1").jobGridView;

        private static string Listed(SpecWindow spec) => OnUi(() =>
            string.Join(",", List(spec).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[(int)JobListGrid.JobColumn.name].Value)));

        /// <summary>A colour bar of the four process solids and paper, as the colour bar editor makes one.</summary>
        private static ColorBar PaperAndSolids(string name)
        {
            ColorBar bar = Db.CreateDefaultColorBar();
            bar.Name = name;
            bar.Patches = bar.Patches.Concat(new[] { new Patch(new ColorObject { Name = "Paper", ObjectType = ColorObjectType.Substrate }) }).ToArray();
            bar.NumPatchesAcross = bar.Patches.Length;
            bar.NumRowPatches = new[] { bar.Patches.Length };
            return bar;
        }

        /// <summary>Stores templates (names, comma between) as the program does: their ids, comma between.</summary>
        public string StoreTemplates(string names) => OnUi(() => string.Join(",", names.Split(',').Select(name =>
        {
            Job job = Db.CreateDefaultJob();
            job.Name = name;
            job.Groups = Db.User.Groups;
            return Db.AddJob(job, true).Id;
        })));

        /// <summary>
        /// A new template in the editor: its name, then on the colour bar step a stored bar of
        /// paper and the process solids and the stock width, then substrate and process solid
        /// Delta E on the metrics step, the inks filled in at run time and Save on the inks step:
        /// "groups checked|metric rows offered|editor closed|message boxes|first listed", then
        /// where it closed the stored template "patches|standards|has its markup|substrate Delta
        /// E|groups".
        /// </summary>
        public string MakeTemplate(string name) => makeTemplate(name, regions =>
        {
            string barName = name + " bar";
            OnUi(() => Db.AddColorBar(PaperAndSolids(barName)));
            SelectColorBarDlg bars = Open<SelectColorBarDlg>(regions, "addBarButton");
            OnUi(() =>
            {
                Field<DataGridView>(bars, "gridView").Rows.Cast<DataGridViewRow>().First(r => r.Cells.Cast<DataGridViewCell>().Any(c => barName.Equals(c.Value))).Selected = true;
                Field<RadioButton>(bars, "gearRadioButton").Checked = true;
                Click(bars, "nextButton");
                Click(bars, "selectButton");
            });
            Closed(bars);
        });

        /// <summary>
        /// As MakeTemplate, but the colour bar is a new one made in the colour bar editor (New on
        /// the bar list): the stock bar's process solids with paper and the first spot solid
        /// added by double-clicking their swatches into a row of 6, saved under the template's
        /// name + " bar"; with mistake, Save is pressed once with an empty second row added.
        /// </summary>
        public string MakeTemplateWithNewBar(string name, bool mistake) => makeTemplate(name, regions =>
        {
            SelectColorBarDlg bars = Open<SelectColorBarDlg>(regions, "addBarButton");
            SpecJobColorBarDlg barEditor = Open<SpecJobColorBarDlg>(bars, "addButton");
            OnUi(() =>
            {
                Field<NumericUpDown>(barEditor, "patchesPerRowDial").Value = 6;
                DoubleClick(barEditor, "PAP_swatch");
                DoubleClick(barEditor, "spotSolid_swatch1");
                if (!mistake)
                    return;
                Field<NumericUpDown>(barEditor, "numRowsDial").Value = 2;
                Click(barEditor, "saveButton");
                Field<NumericUpDown>(barEditor, "numRowsDial").Value = 1;
            });
            SaveColorBarDlg save = Open<SaveColorBarDlg>(barEditor, "saveButton");
            OnUi(() =>
            {
                save.SelectedName = name + " bar";
                Click(save, "okButton");
            });
            Closed(save);
            Closed(barEditor);
            OnUi(() =>
            {
                Field<RadioButton>(bars, "gearRadioButton").Checked = true;
                Click(bars, "nextButton");
                Click(bars, "selectButton");
            });
            Closed(bars);
        });

        private static void DoubleClick(object owner, string swatch) =>
            typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Field<Control>(owner, swatch), new object[] { EventArgs.Empty });

        private string makeTemplate(string name, Action<object> chooseBar)
        {
            try
            {
                ClearMessageBoxes();
                var spec = (SpecWindow)OpenModule("Spec");
                SpecJobWindow editor = Open<SpecJobWindow>(spec, "jobAddButton");
                object regions = OnUi(() => Field<object>(editor, "specJobRegionsPanel1"));
                string groups = OnUi(() =>
                {
                    var info = Field<SpecJobInfoPanel>(editor, "specJobInfoPanel1");
                    Field<TextBox>(info, "jobNameBox").Text = name;
                    Click(info, "nextButton");
                    return string.Join(",", info.SelectedGroups.Select(g => g.Name));
                });
                chooseBar(regions);
                string offered = OnUi(() =>
                {
                    Field<NumericUpDown>(regions, "stockWidthDial").Value = 500;
                    Click(regions, "nextButton");
                    object metrics = Field<object>(editor, "specJobMetricsPanel1");
                    Field<CheckBox>(metrics, "substrateDECheckBox").Checked = true;
                    Field<CheckBox>(metrics, "processSolidsDECheckBox").Checked = true;
                    string rows = string.Join(",", new[] { "substrateRow", "solidsRow", "tintsRow", "overprintsRow", "grayBalanceRow" }.Where(r => Field<Control>(metrics, r).Visible));
                    Click(metrics, "nextButton");
                    SpecJobInfoPanel.SetAllComboBoxesToFillInAtRunTime(Field<telraLor.ChromaSpec.SpecJobInksTolerancesPanel>(editor, "specJobInksTolerancesPanel1").InksPanel);
                    Click(Field<object>(editor, "specJobInksTolerancesPanel1"), "saveButton");
                    return rows;
                });
                // Save closes the editor, except where the program shows why it cannot save.
                DateTime until = DateTime.Now.AddSeconds(5);
                while (OnUi(() => editor.Visible) && DateTime.Now < until)
                    Thread.Sleep(200);
                bool closed = !OnUi(() => editor.Visible) && Closed(editor);
                string seen = string.Join("|", groups, offered, closed, MessageBoxes, Listed(spec).Split(',')[0]);
                return !closed ? seen : seen + ";" + OnUi(() =>
                {
                    DataRow row = Db.SelectAllJobIdNameList().Rows.Cast<DataRow>().Last(r => (string)r["Name"] == name);
                    Job job = Db.GetJob(null, (int)row["Id"], showWait: false, gettingTemplate: true);
                    return string.Join("|", job.ColorBar.Patches.Length, job.Standards.Length, job.IsVisionJob, job.AllowSubstrateDE, string.Join(",", job.Groups.Select(g => g.Name)));
                });
            }
            finally
            {
                Leave();
            }
        }

        /// <summary>
        /// The colour bar editor's conversion of a patch width of 5 mm to the user's units, once
        /// the program has set its culture from the user's language as at its start: "culture|width".
        /// </summary>
        public string PatchWidthInUserUnits() => OnUi(() =>
        {
            System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Program.GetMethod("SetLanguageFromUserSettings").Invoke(null, null);
                return Thread.CurrentThread.CurrentCulture.Name + "|" + Math.Round(Zalterix.CommonDialogs.UnitConverter.mm_to_UserUnits(5), 3).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        });

        /// <summary>The template list after the filter dialog with ids from..to: the names listed.</summary>
        public string FilterByIds(int from, int to)
        {
            try
            {
                var spec = (SpecWindow)OpenModule("Spec");
                JobFilterDlg dlg = Open<JobFilterDlg>(Field<JobListGrid>(spec, "jobListGrid1"), "jobFilterButton");
                OnUi(() =>
                {
                    Field<NumericUpDown>(dlg, "minID_Dial").Value = from;
                    Field<NumericUpDown>(dlg, "maxID_Dial").Value = to;
                    Click(dlg, "applyButton");
                });
                Closed(dlg);
                string listed = Listed(spec);
                OnUi(() => Field<JobListGrid>(spec, "jobListGrid1").RefreshJobList(true, true));
                return listed;
            }
            finally
            {
                Leave();
            }
        }

        /// <summary>The template list after a search for that text: the names listed.</summary>
        public string Search(string text)
        {
            try
            {
                var spec = (SpecWindow)OpenModule("Spec");
                OnUi(() =>
                {
                    JobListGrid grid = Field<JobListGrid>(spec, "jobListGrid1");
                    Field<TextBox>(grid, "jobSearchBox").Text = text;
                    Click(grid, "searchButton");
                });
                string listed = Listed(spec);
                OnUi(() => Field<JobListGrid>(spec, "jobListGrid1").RefreshJobList(true, true));
                return listed;
            }
            finally
            {
                Leave();
            }
        }
    }

    [Collection("RunningProgram")]
    public class SpecTests
    {
        private readonly RunningProgram _p;

        public SpecTests(RunningProgram p)
        {
            _p = p;
            _p.SignIn();
        }

        [Fact]
        public void ATemplateMadeInTheEditorIsStoredWithItsColourBar()
        {
            Assert.Equal("Default|substrateRow,solidsRow|True||Label run;5|5|False|True|Default", _p.Call<SpecSide>("MakeTemplate", "Label run"));
        }

        [Fact]
        public void ATemplateTakesANewColourBarMadeInTheColourBarEditor()
        {
            // Save with an empty patch left shows the editor's message and keeps it open.
            Assert.Equal("Default|substrateRow,solidsRow|True|The color bar is not valid: it has an empty patch.|Carton run;6|6|False|True|Default",
                _p.Call<SpecSide>("MakeTemplateWithNewBar", "Carton run", true));
        }

        [Fact]
        public void SavingATemplateWithNoNameShowsTheProgramsMessage()
        {
            // The groups grid is filled, so the name is what Save stops at; the editor stays open.
            Assert.StartsWith("Default|substrateRow,solidsRow|False|Please enter a job name.|", _p.Call<SpecSide>("MakeTemplate", ""));
        }

        [Fact]
        public void TheColourBarEditorsUnitsComeFromTheProgramsNeutralCulture()
        {
            // The program sets the neutral culture "EN"; its specific culture (en-US) measures in
            // inches: 5 mm is 0.197 in.
            Assert.Equal("en|0.197", _p.Call<SpecSide>("PatchWidthInUserUnits"));
        }

        [Fact]
        public void TheFilterKeepsTheTemplatesOfTheSelectedIds()
        {
            string[] ids = _p.Call<SpecSide>("StoreTemplates", "Gravure A,Gravure B,Gravure C").Split(',');
            Assert.Equal("Gravure C,Gravure B", _p.Call<SpecSide>("FilterByIds", int.Parse(ids[1]), int.Parse(ids[2])));
        }

        [Fact]
        public void TheSearchKeepsTheTemplatesWhoseNameStartsWithTheText()
        {
            _p.Call<SpecSide>("StoreTemplates", "Offset sheet,Sheet offset");
            Assert.Equal("Offset sheet", _p.Call<SpecSide>("Search", "Offset"));
        }
    }
}
