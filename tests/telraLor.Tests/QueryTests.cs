using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zalterix.Object;
using Zalterix.Proxy;

namespace telraLor.Tests
{
    /// <summary>
    /// The Query module, in the program's domain: the query rows of two jobs stored as the program
    /// stores them with a job's scans, then a new query built, run and exported in the query
    /// builder window through its own controls. Each call answers with text.
    /// </summary>
    public sealed class QuerySide : ProgramSide
    {
        private static bool s_stored;

        private static QueryBuilderWindow Builder => Application.OpenForms.OfType<QueryBuilderWindow>().Last();

        /// <summary>
        /// Posts a click (which opens a modal window) and waits for the window that it shows.
        /// </summary>
        private static Form Shown(Func<Form, bool> which, Action click)
        {
            Home.BeginInvoke(click);
            DateTime until = DateTime.Now.AddSeconds(30);
            Form form;
            while ((form = OnUi(() => Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && which(f)))) == null)
            {
                if (DateTime.Now > until)
                    throw new TimeoutException("no window shown");
                Thread.Sleep(100);
            }
            return form;
        }

        /// <summary>
        /// Two jobs, "Brochure A5" (average Delta E 1.5, max 2.5 against 3) and "Carton with
        /// brochure" (3.5, max 6 against 4), two patches each, each patch measured once.
        /// </summary>
        private static void StoreJobs()
        {
            if (s_stored) return;
            var refs = new List<JobPatchRef>();
            var scans = new List<JobScanPatch>();
            foreach (var job in new[] { (Id: 901, Name: "Brochure A5", Ave: 1.5, Max: 2.5, Tol: 3.0), (Id: 902, Name: "Carton with brochure", Ave: 3.5, Max: 6.0, Tol: 4.0) })
            {
                for (int p = 1; p <= 2; p++)
                {
                    refs.Add(new JobPatchRef { JobId = job.Id, JobName = job.Name, PatchIndex = p, UserName = "admin", AveDeltaE = job.Ave, MaxMeaDeltaE = job.Max,
                        MaxMeaRefDeltaE = job.Tol, MaxMeaDeltaEColorName = "Cyan", MaxMeaDeltaERGB = "0;160;230;" });
                    scans.Add(new JobScanPatch { JobId = job.Id, PatchIndex = p, ScanIndex = 0 });
                }
            }
            QueryProxy.AddJobPatchRefs(ChromaDatabase.GlobalChromaDatabase.GetChromaQA(), refs);
            QueryProxy.AddJobScanPatches(ChromaDatabase.GlobalChromaDatabase.GetChromaQA(), scans);
            s_stored = true;
        }

        /// <summary>
        /// Opens the Query module and clicks Add: "mode shown|an Advanced-only field offered".
        /// </summary>
        public string NewQuery()
        {
            OnUi(StoreJobs);
            OpenModule("Query");
            Shown(f => f is QueryBuilderWindow, () => Field<Button>(QueryWindow.GlobalQueryWindow, "AddQueryButton").PerformClick());
            return OnUi(() =>
            {
                var bar = Field<RadioButtonBar>(Builder, "basicAdvancedButton");
                var fields = Field<ComboBox>(Builder.Controls.Find("queryFlowPanel", true)[0].Controls[0], "fieldComboBox").Items;
                return bar.ButtonTitles[bar.SelectedIndex] + "|" + fields.OfType<QueryFieldInfo>().Any(f => f.FieldName == "Tolerance - Delta E");
            });
        }

        /// <summary>
        /// Chooses the first criterion's field and operator and types its values: the operators
        /// that the field offers.
        /// </summary>
        public string Criterion(string field, string op, string values) => OnUi(() =>
        {
            Control panel = Builder.Controls.Find("queryFlowPanel", true)[0].Controls[0];
            var fieldBox = Field<ComboBox>(panel, "fieldComboBox");
            fieldBox.SelectedItem = fieldBox.Items.OfType<QueryFieldInfo>().First(f => f.FieldName == field);
            var operators = Field<ComboBox>(panel, "operatorComboBox");
            operators.SelectedItem = op;
            string[] typed = values.Split(',');
            for (int i = 0; i < typed.Length; i++)
                Field<TextBox>(panel, "textBox" + (i + 1)).Text = typed[i];
            return string.Join(",", operators.Items.Cast<string>());
        });

        /// <summary>Ticks the output fields (names, "|" between them) in the field window and closes it.</summary>
        public string Outputs(string names)
        {
            Form win = Shown(f => f is QuerySelectFieldsWin, () => Field<Button>(Builder, "editOutputFieldsButton").PerformClick());
            OnUi(() =>
            {
                var list = Field<CheckedListBox>(win, "fieldsListBox");
                var fields = Field<List<QueryFieldInfo>>(win, "m_fields");
                for (int i = 0; i < fields.Count; i++)
                    list.SetItemChecked(i, names.Split('|').Contains(fields[i].FieldName));
                win.Close();
            });
            return MessageBoxes;
        }

        /// <summary>
        /// Clicks Run: "found|visible columns|rows of the visible cells (first item of a special
        /// cell)|Export enabled".
        /// </summary>
        public string Run() => OnUi(() =>
        {
            Field<Button>(Builder, "runButton").PerformClick();
            var grid = Field<DataGridView>(Builder, "resultsGridView");
            var visible = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToList();
            Func<object, object> text = v => v?.GetType().GetProperty("Item1")?.GetValue(v) ?? v;
            return string.Join("|", Field<Label>(Builder, "numFoundLabel").Text, string.Join(",", visible.Select(c => c.Name)),
                string.Join(";", grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(",", visible.Select(c => text(r.Cells[c.Index].Value))))),
                Field<Button>(Builder, "exportButton").Enabled);
        });

        /// <summary>Export, separator ",", saved as the file given: the file's text.</summary>
        public string ExportCsv(string path)
        {
            Form separator = Shown(f => f is QueryExportResultsDlg, () => Field<Button>(Builder, "exportButton").PerformClick());
            // Mono's save dialog is a form of its own, owned by the SaveFileDialog.
            Form save = Shown(f => f.GetType().Name == "DialogForm", () => Field<Button>(separator, "okButton").PerformClick());
            OnUi(() =>
            {
                var dialog = Field<FileDialog>(save, "owner");
                Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Field<Button>(dialog, "openSaveButton").PerformClick();
            });
            DateTime until = DateTime.Now.AddSeconds(30);
            while (!File.Exists(path) && DateTime.Now < until)
                Thread.Sleep(100);
            return File.ReadAllText(path);
        }

        /// <summary>
        /// Save, then OK in the save dialog with the name given and no group ticked, then Cancel
        /// in the save dialog: "save dialog open after OK|name shown|builder still open|message boxes".
        /// </summary>
        public string SaveWithoutGroup(string name)
        {
            ClearMessageBoxes();
            Form save = Shown(f => f is QuerySaveDlg, () => Field<Button>(Builder, "saveButton").PerformClick());
            OnUi(() => ((QuerySaveDlg)save).SelectedName = name);
            Home.BeginInvoke((Action)(() => Field<Button>(save, "okButton").PerformClick()));
            DateTime until = DateTime.Now.AddSeconds(30);
            while (MessageBoxes == "" && DateTime.Now < until)
                Thread.Sleep(100);
            string kept = OnUi(() => save.Visible + "|" + ((QuerySaveDlg)save).SelectedName);
            OnUi(() => { if (save.Visible) Field<Button>(save, "cancelButton").PerformClick(); });
            while (OnUi(() => save.Visible) && DateTime.Now < until)
                Thread.Sleep(100);
            return kept + "|" + OnUi(() => Application.OpenForms.OfType<QueryBuilderWindow>().Any()) + "|" + MessageBoxes;
        }

        /// <summary>Cancels the builder and goes home as the query window's navigation bar does.</summary>
        public string Close()
        {
            OnUi(() =>
            {
                Field<Button>(Builder, "cancelButton").PerformClick();
                HomeWin.GotoHome(QueryWindow.GlobalQueryWindow);
            });
            return MessageBoxes;
        }
    }

    [Collection("RunningProgram")]
    public class QueryTests
    {
        private readonly RunningProgram _p;

        public QueryTests(RunningProgram p)
        {
            _p = p;
            _p.SignIn();
        }

        [Fact]
        public void AQueryRunsToItsRowsAndExportsThemAsCsv()
        {
            _p.Call<QuerySide>("NewQuery");
            try
            {
                _p.Call<QuerySide>("Criterion", "Job Name", "Contains", "Broch");
                _p.Call<QuerySide>("Outputs", "Job Name|Job User Name|Measured - Average Delta E|Measured - Max Delta E");

                Assert.Equal("4 results found|Job Name,Job User Name,Measured - Average Delta E,Measured - Max Delta E|"
                    + "Brochure A5,admin,1.5,2.5;Brochure A5,admin,1.5,2.5;Carton with brochure,admin,3.5,6;Carton with brochure,admin,3.5,6|True",
                    _p.Call<QuerySide>("Run"));
                string csv = Path.Combine(Path.GetTempPath(), "query-" + Guid.NewGuid().ToString("N") + ".csv");
                Assert.Equal("Job Name,Job User Name,Measured - Average Delta E,Measured - Max Delta E\nBrochure A5,admin,1.50,2.5\n"
                    + "Brochure A5,admin,1.50,2.5\nCarton with brochure,admin,3.50,6\nCarton with brochure,admin,3.50,6\n", _p.Call<QuerySide>("ExportCsv", csv));
                File.Delete(csv);
            }
            finally
            {
                _p.Call<QuerySide>("Close");
            }
        }

        [Fact]
        public void ANewQueryOpensInBasicMode()
        {
            try
            {
                Assert.Equal("Basic|False", _p.Call<QuerySide>("NewQuery"));
            }
            finally
            {
                _p.Call<QuerySide>("Close");
            }
        }

        [Fact]
        public void ASaveThatFailsItsCheckKeepsTheQueryOpen()
        {
            _p.Call<QuerySide>("NewQuery");
            try
            {
                _p.Call<QuerySide>("Criterion", "Job Name", "Contains", "Broch");
                Assert.Equal("True|Brochures|True|Please choose at least 1 group.", _p.Call<QuerySide>("SaveWithoutGroup", "Brochures"));
            }
            finally
            {
                _p.Call<QuerySide>("Close");
            }
        }

        [Fact]
        public void StartsWithIsOfferedOnceAndRunsAsStartsWith()
        {
            _p.Call<QuerySide>("NewQuery");
            try
            {
                Assert.Equal("Starts With,Equals,Contains,Does Not Equal", _p.Call<QuerySide>("Criterion", "Job Name", "Starts With", "Broch"));
                Assert.StartsWith("2 results found|", _p.Call<QuerySide>("Run"));
            }
            finally
            {
                _p.Call<QuerySide>("Close");
            }
        }
    }
}
