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
            IAsyncResult clicked = Home.BeginInvoke(click);
            DateTime until = DateTime.Now.AddSeconds(30);
            Form form;
            while ((form = OnUi(() => Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && which(f)))) == null)
            {
                if (DateTime.Now > until)
                    throw new TimeoutException("no window shown");
                Thread.Sleep(100);
            }
            if (form is QueryBuilderWindow)
                s_builderOpened = clicked;
            return form;
        }

        /// <summary>
        /// The click that opened the builder: it ends once the builder's ShowDialog has returned
        /// and the Query window has refreshed its list.
        /// </summary>
        private static IAsyncResult s_builderOpened;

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
            ClearMessageBoxes();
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

        /// <summary>Clicks Basic (0) or Advanced (1) in the builder's mode bar.</summary>
        public string Mode(int index) => OnUi(() =>
        {
            Field<RadioButtonBar>(Builder, "basicAdvancedButton").Controls.OfType<Button>().First(b => (int)b.Tag == index).PerformClick();
            return MessageBoxes;
        });

        /// <summary>
        /// Chooses the first criterion's field and operator and types its values into the value
        /// boxes shown, left to right: the operators that the field offers.
        /// </summary>
        public string Criterion(string field, string op, string values) => OnUi(() =>
        {
            Control panel = Builder.Controls.Find("queryFlowPanel", true)[0].Controls[0];
            var fieldBox = Field<ComboBox>(panel, "fieldComboBox");
            fieldBox.SelectedItem = fieldBox.Items.OfType<QueryFieldInfo>().First(f => f.FieldName == field);
            var operators = Field<ComboBox>(panel, "operatorComboBox");
            operators.SelectedItem = op;
            var boxes = new[] { "textBox1", "textBox2" }.Select(n => Field<TextBox>(panel, n)).Where(b => b.Visible).OrderBy(b => b.Left).ToArray();
            string[] typed = values.Split(',');
            for (int i = 0; i < typed.Length; i++)
                boxes[i].Text = typed[i];
            return string.Join(",", operators.Items.Cast<string>());
        });

        /// <summary>
        /// The first criterion's controls (field, operator, value boxes, And, Delete) that are
        /// not wholly shown inside the builder's criteria column.
        /// </summary>
        public string CriterionHidden() => OnUi(() =>
        {
            Control column = Builder.Controls.Find("queryFlowPanel", true)[0], panel = column.Controls[0];
            var column_ = column.RectangleToScreen(column.ClientRectangle);
            return string.Join(",", new[] { "fieldComboBox", "operatorComboBox", "textBox1", "textBox2", "andButton", "deleteButton" }
                .Where(n => { Control c = Field<Control>(panel, n); return !c.Visible || !column_.Contains(c.RectangleToScreen(c.ClientRectangle)); }));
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
        /// cell)|Export enabled|message boxes".
        /// </summary>
        public string Run() => OnUi(() =>
        {
            Field<Button>(Builder, "runButton").PerformClick();
            var grid = Field<DataGridView>(Builder, "resultsGridView");
            // Painted now: a cell that cannot be painted shows a message box.
            grid.DrawToBitmap(new System.Drawing.Bitmap(grid.Width, grid.Height), grid.ClientRectangle);
            var visible = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToList();
            Func<object, object> text = v => v?.GetType().GetProperty("Item1")?.GetValue(v) ?? v;
            return string.Join("|", Field<Label>(Builder, "numFoundLabel").Text, string.Join(",", visible.Select(c => c.Name)),
                string.Join(";", grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(",", visible.Select(c => text(r.Cells[c.Index].Value))))),
                Field<Button>(Builder, "exportButton").Enabled, MessageBoxes);
        });

        /// <summary>
        /// Selects the result row and clicks View Report: the report's title (the report stays
        /// open over the builder until its Back is clicked).
        /// </summary>
        public string ViewReport(int row)
        {
            Shown(f => f is ReportWizard, () =>
            {
                Field<DataGridView>(Builder, "resultsGridView").Rows[row].Selected = true;
                Field<Button>(Builder, "viewReportButton").PerformClick();
            });
            return OnUi(() => Application.OpenForms.OfType<ReportWizard>().Last(f => f.Visible).Text) + "|" + MessageBoxes;
        }

        /// <summary>Clicks the report's Back: whether the builder under it takes input again.</summary>
        public string BackFromReport()
        {
            OnUi(() => Field<Button>(Application.OpenForms.OfType<ReportWizard>().Last(f => f.Visible), "backButton").PerformClick());
            Thread.Sleep(500);
            return OnUi(() => Builder.Enabled + "|" + Application.OpenForms.OfType<ReportWizard>().Count());
        }

        /// <summary>
        /// Selects the result row and clicks Run Report in the results grid's context menu: the
        /// report opened in Reports (its title) once the builder has closed.
        /// </summary>
        public string RunReport(int row)
        {
            Form report = Shown(f => f is ReportWizard, () =>
            {
                var grid = Field<DataGridView>(Builder, "resultsGridView");
                grid.Rows[row].Selected = true;
                grid.ContextMenuStrip.Show(grid, new System.Drawing.Point(20, 40));
                grid.ContextMenuStrip.Items[0].PerformClick();
            });
            return OnUi(() => report.Text + "|" + Application.OpenForms.OfType<QueryBuilderWindow>().Any()) + "|" + MessageBoxes;
        }

        /// <summary>
        /// Stores the queries (names, "|" between them), opens the Query module, searches for the
        /// text and chooses the sort (0 name A-Z, 1 Z-A, 2 oldest first, 3 newest first): the
        /// queries listed.
        /// </summary>
        public string QueryList(string names, string search, int sort) => SearchQueries(names, search, window =>
        {
            Field<ComboBox>(window, "sortComboBox").SelectedIndex = sort;
            return string.Join(",", Field<DataGridView>(window, "queryGridView").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
        });

        /// <summary>Searches the query list for the text: "pages listed|total shown".</summary>
        public string SearchTotal(string names, string search) => SearchQueries(names, search, window =>
            Field<ComboBox>(window, "pageComboBox").Items.Count + "|" + Field<Label>(window, "totalQueries").Text);

        /// <summary>
        /// Stores the queries (names, "|" between them), opens the Query module and searches for
        /// the text: what the step reads there, before the search is undone.
        /// </summary>
        private static string SearchQueries(string names, string search, Func<Form, string> step)
        {
            OnUi(() =>
            {
                foreach (string name in names.Split('|').Where(n => n.Length > 0))
                    ChromaDatabase.GlobalChromaDatabase.AddQuery(new Query { QueryName = name });
            });
            Form window = OpenModule("Query");
            return OnUi(() =>
            {
                Field<TextBox>(window, "querySearchBox").Text = search;
                Field<Button>(window, "searchButton").PerformClick();
                string seen = step(window);
                Field<Button>(window, "undoSearchButton").PerformClick();
                HomeWin.GotoHome(window);
                return seen;
            });
        }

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

        /// <summary>
        /// Save, then OK in the save dialog with the name given ("Save as new" as the dialog sets
        /// it) and the first group ticked if none is: "id that the builder then holds|message boxes".
        /// </summary>
        public string Save(string name)
        {
            ClearMessageBoxes();
            QueryBuilderWindow builder = OnUi(() => Builder);
            Form save = Shown(f => f is QuerySaveDlg, () => Field<Button>(builder, "saveButton").PerformClick());
            Home.BeginInvoke((Action)(() =>
            {
                ((QuerySaveDlg)save).SelectedName = name;
                var groups = Field<CheckedListBox>(save, "groupsListBox");
                if (groups.CheckedItems.Count == 0)
                    groups.SetItemChecked(0, true);
                Field<Button>(save, "okButton").PerformClick();
            }));
            s_builderOpened.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(30));
            return OnUi(() => Field<Query>(builder, "m_query").Id) + "|" + MessageBoxes;
        }

        /// <summary>Searches the Query window's list for the name and clicks Edit on the query of that name.</summary>
        public void Edit(string name)
        {
            Form window = QueryWindow.GlobalQueryWindow;
            Shown(f => f is QueryBuilderWindow, () =>
            {
                Field<TextBox>(window, "querySearchBox").Text = name;
                Field<Button>(window, "searchButton").PerformClick();
                var grid = Field<DataGridView>(window, "queryGridView");
                grid.ClearSelection();
                grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == name).Selected = true;
                Field<Button>(window, "EditQueryButton").PerformClick();
            });
        }

        /// <summary>
        /// The Query window's list as last searched, "name:id:stored criteria values" a query, ","
        /// between them; then the search undone and Home.
        /// </summary>
        public string Listed() => OnUi(() =>
        {
            Form window = QueryWindow.GlobalQueryWindow;
            string listed = string.Join(",", Field<DataGridView>(window, "queryGridView").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + ":" + r.Cells[1].Value + ":"
                + string.Join(";", ChromaDatabase.GlobalChromaDatabase.SelectQuery((int)r.Cells[1].Value, true).QueryCriteriaList.Select(c => c.GetValuesList()))));
            Field<Button>(window, "undoSearchButton").PerformClick();
            HomeWin.GotoHome(window);
            return listed;
        });

        /// <summary>
        /// Goes back from a report opened over the builder, cancels the builder (if open) and goes
        /// home as the query window's navigation bar does.
        /// </summary>
        public string Close()
        {
            OnUi(() =>
            {
                foreach (ReportWizard report in Application.OpenForms.OfType<ReportWizard>().Where(f => f.Visible).ToArray())
                    Field<Button>(report, "backButton").PerformClick();
            });

            OnUi(() =>
            {
                QueryBuilderWindow builder = Application.OpenForms.OfType<QueryBuilderWindow>().LastOrDefault();
                if (builder != null)
                    Field<Button>(builder, "cancelButton").PerformClick();
                if (QueryWindow.GlobalQueryWindow.Visible)
                    HomeWin.GotoHome(QueryWindow.GlobalQueryWindow);
            });
            return MessageBoxes;
        }

        /// <summary>
        /// Chooses Date Last Modified and the operator for the first criterion and picks its dates
        /// (days from today, "," between them) left to right.
        /// </summary>
        public string DateCriterion(string op, string days) => OnUi(() =>
        {
            Control panel = Builder.Controls.Find("queryFlowPanel", true)[0].Controls[0];
            var fieldBox = Field<ComboBox>(panel, "fieldComboBox");
            fieldBox.SelectedItem = fieldBox.Items.OfType<QueryFieldInfo>().First(f => f.FieldName == "Date Last Modified");
            Field<ComboBox>(panel, "operatorComboBox").SelectedItem = op;
            string[] picked = days.Split(',');
            for (int i = 0; i < picked.Length; i++)
                Field<DateTimePicker>(panel, "dateTimePicker" + (i + 1)).Value = DateTime.Today.AddDays(int.Parse(picked[i]));
            return MessageBoxes;
        });

        /// <summary>Clicks the first criterion's Or and types the values into the new row's boxes, left to right.</summary>
        public string Or(string values) => OnUi(() =>
        {
            Control panel = Builder.Controls.Find("queryFlowPanel", true)[0].Controls[0];
            Field<Button>(panel, "orButton").PerformClick();
            object row = Field<System.Collections.IList>(panel, "m_orRowList").Cast<object>().Last();
            string[] typed = values.Split(',');
            for (int i = 0; i < typed.Length; i++)
                Field<TextBox>(row, "TextBox" + (i + 1)).Text = typed[i];
            return MessageBoxes;
        });

        /// <summary>As DateCriterion, for the date field named.</summary>
        public string DatesOf(string field, string op, string days) => OnUi(() =>
        {
            Control panel = Builder.Controls.Find("queryFlowPanel", true)[0].Controls[0];
            var fieldBox = Field<ComboBox>(panel, "fieldComboBox");
            fieldBox.SelectedItem = fieldBox.Items.OfType<QueryFieldInfo>().First(f => f.FieldName == field);
            Field<ComboBox>(panel, "operatorComboBox").SelectedItem = op;
            string[] picked = days.Split(',');
            for (int i = 0; i < picked.Length; i++)
                Field<DateTimePicker>(panel, "dateTimePicker" + (i + 1)).Value = DateTime.Today.AddDays(int.Parse(picked[i]));
            return MessageBoxes;
        });

        /// <summary>
        /// Stores the queries (names, "|" between them) and opens the Query module from Home; then
        /// no row selected, then the second row alone: whether Edit, Duplicate and Delete are
        /// enabled at each, "|" between them.
        /// </summary>
        public string ListButtons(string names)
        {
            OnUi(() =>
            {
                foreach (string name in names.Split('|'))
                    ChromaDatabase.GlobalChromaDatabase.AddQuery(new Query { QueryName = name });
            });
            Form window = OpenModule("Query");
            return OnUi(() =>
            {
                var grid = Field<DataGridView>(window, "queryGridView");
                Func<string> buttons = () => string.Join(",", new[] { "EditQueryButton", "DupQueryButton", "DelQueryButton" }.Select(n => Field<Button>(window, n).Enabled));
                string seen = buttons();
                grid.ClearSelection();
                seen += "|" + buttons();
                grid.Rows[1].Selected = true;
                seen += "|" + buttons();
                HomeWin.GotoHome(window);
                return seen;
            });
        }

        /// <summary>
        /// Stores the queries (names, "|" between them), opens the Query module from Home and types
        /// a search: whether the search field's reset shows before typing | after typing, whether
        /// the text box and the reset lie whole and apart in the field, whether the search button
        /// shows a mark (it has no text) beside the field.
        /// </summary>
        public string SearchField(string names)
        {
            OnUi(() =>
            {
                foreach (string name in names.Split('|'))
                    ChromaDatabase.GlobalChromaDatabase.AddQuery(new Query { QueryName = name });
            });
            Form window = OpenModule("Query");
            return OnUi(() =>
            {
                var box = Field<TextBox>(window, "querySearchBox");
                var reset = Field<Button>(window, "undoSearchButton");
                var search = Field<Button>(window, "searchButton");
                var field = Field<Panel>(window, "searchBorder");
                string seen = reset.Visible + "|";
                box.Text = "Listed";
                bool apart = new Control[] { box, reset }.All(c => c.Parent.ClientRectangle.Contains(c.Bounds)) && !box.Bounds.IntersectsWith(reset.Bounds);
                bool mark;
                using (var image = new System.Drawing.Bitmap(search.Image))
                    mark = Enumerable.Range(0, image.Width * image.Height).Any(i => image.GetPixel(i % image.Width, i / image.Width).A > 0);
                seen += reset.Visible + "," + apart + "," + (mark && search.Text.Length == 0 && search.Left >= field.Right && search.Top < field.Bottom && field.Top < search.Bottom);
                reset.PerformClick();
                HomeWin.GotoHome(window);
                return seen;
            });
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
                    + "Brochure A5,admin,1.5,2.5;Brochure A5,admin,1.5,2.5;Carton with brochure,admin,3.5,6;Carton with brochure,admin,3.5,6|True|",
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

        private static bool s_pressJobs;

        /// <summary>
        /// Two jobs run in Press with OmniSim readings (PressSide), their ΔE checks on: C, M, Y
        /// and K 65.57, 78.11, 97.02 and 10.73 ΔE*76 off against 5. A's scan is marked
        /// production; B's stays make-ready, so B has no average or max ΔE (they count
        /// production scans only).
        /// </summary>
        private void PressJobs()
        {
            if (s_pressJobs) return;
            _p.Call<ReportSide>("DropHiddenMatchWindow");
            foreach (string name in new[] { "Press query A", "Press query B" })
            {
                _p.Call<PressSide>("RunPressJob", name, StartSide.ClosedPort());
                _p.Call<ReportSide>("Checks", name, name.EndsWith("A"));
            }
            s_pressJobs = true;
        }

        /// <summary>The rows (";" or new line between them) of the two Press jobs.</summary>
        private static string PressRows(string rows) => string.Join(";", rows.Split(';', '\n').Where(r => r.StartsWith("Press query")));

        [Fact]
        public void ABasicAverageDeltaEQueryFindsTheProductionPressJobAndExportsItsMeasuredValues()
        {
            PressJobs();
            _p.Call<QuerySide>("NewQuery");
            try
            {
                _p.Call<QuerySide>("Criterion", "Measured - Average Delta E", "Greater Than", "15");
                _p.Call<QuerySide>("Outputs", "Job Name|Measured - Average Delta E|Measured - Max Delta E");
                string[] run = _p.Call<QuerySide>("Run").Split('|');
                Assert.Equal("Job Name,Measured - Average Delta E,Measured - Max Delta E", run[1]);
                Assert.Equal(string.Join(";", Enumerable.Repeat("Press query A,62.8575,97.02", 4)), PressRows(run[2]));
                Assert.DoesNotContain("Broch", run[2]);
                Assert.Equal("True|", run[3] + "|" + run[4]);
                string csv = Path.Combine(Path.GetTempPath(), "query-" + Guid.NewGuid().ToString("N") + ".csv");
                Assert.Equal(string.Join(";", Enumerable.Repeat("Press query A,62.86,97.02", 4)), PressRows(_p.Call<QuerySide>("ExportCsv", csv)));
                File.Delete(csv);
            }
            finally
            {
                _p.Call<QuerySide>("Close");
            }
        }

        [Fact]
        public void AnAdvancedDeltaERangeFindsThePatchesInsideItAsTypedLeftToRight()
        {
            PressJobs();
            _p.Call<QuerySide>("NewQuery");
            try
            {
                _p.Call<QuerySide>("Mode", 1);
                _p.Call<QuerySide>("Criterion", "Measured - Delta E", "Range", "60,80");
                Assert.Equal("", _p.Call<QuerySide>("CriterionHidden"));
                _p.Call<QuerySide>("Outputs", "Job Name|Color Name|Measured - Delta E|Measured - Max Delta E");
                string[] run = _p.Call<QuerySide>("Run").Split('|');
                Assert.Equal("Press query A,Cyan,65.57,97.02;Press query A,Magenta,78.11,97.02;Press query B,Cyan,65.57,N/A;Press query B,Magenta,78.11,N/A", PressRows(run[2]));
                Assert.Equal("", run[4]);
            }
            finally
            {
                _p.Call<QuerySide>("Close");
            }
        }

        [Fact]
        public void ViewReportOpensTheReportOfTheRowsJob()
        {
            PressJobs();
            _p.Call<QuerySide>("NewQuery");
            try
            {
                _p.Call<QuerySide>("Criterion", "Job Name", "Equals", "Press query B");
                _p.Call<QuerySide>("Run");
                Assert.Equal("Job - Press query B|", _p.Call<QuerySide>("ViewReport", 0));
                Assert.StartsWith("Cyan:Fail,Magenta:Fail,Yellow:Fail,Black:Fail|solids|", _p.Call<ReportSide>("Report"));
                Assert.Equal("True|0", _p.Call<QuerySide>("BackFromReport"));
            }
            finally
            {
                _p.Call<QuerySide>("Close");
            }
        }

        [Fact]
        public void RunReportInTheResultsMenuOpensTheRowsJobAndScanInReports()
        {
            PressJobs();
            _p.Call<QuerySide>("NewQuery");
            try
            {
                _p.Call<QuerySide>("Mode", 1);
                _p.Call<QuerySide>("Criterion", "Job Name", "Equals", "Press query A");
                _p.Call<QuerySide>("Outputs", "Job Name|Scan Index");
                _p.Call<QuerySide>("Run");
                Assert.Equal("Job - Press query A|False|", _p.Call<QuerySide>("RunReport", 0));
                Assert.Equal("Press query A|0|", _p.Call<ReportSide>("JobAndInfo"));
            }
            finally
            {
                _p.Call<ReportSide>("Leave");
                _p.Call<QuerySide>("Close");
            }
        }

        [Fact]
        public void TheQueryListFindsTheNamesHoldingTheTextInTheOrderChosen()
        {
            // Stored in this order: oldest first is neither A-Z nor Z-A.
            Assert.Equal("Bob's E jobs,Average E jobs,Cyan E jobs", _p.Call<QuerySide>("QueryList", "Bob's E jobs|Average E jobs|Cyan E jobs|Scan list", "e j", 2));
            Assert.Equal("Cyan E jobs,Bob's E jobs,Average E jobs", _p.Call<QuerySide>("QueryList", "", "e j", 1));
            Assert.Equal("Bob's E jobs", _p.Call<QuerySide>("QueryList", "", "'s", 0));
        }

        [Fact]
        public void ASearchThatFindsNoQueryShowsNoPagesAndNoQueries()
        {
            Assert.Equal("0|No queries", _p.Call<QuerySide>("SearchTotal", "Found by search", "zzz no such query"));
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

        [Fact]
        public void TheBuilderOpensWholeOnTheScreen()
        {
            // The Query window opens centred on the home window, moved towards the screen's right edge.
            _p.Call<BuilderSide>("MoveHome", 700);
            _p.Call<QuerySide>("NewQuery");
            try
            {
                Assert.Equal("True", _p.Call<BuilderSide>("OnScreen"));
            }
            finally
            {
                _p.Call<QuerySide>("Close");
            }
        }

        [Fact]
        public void ADateLastModifiedCriterionFindsTheJobsSavedTodayAndNoneBeforeAYearAgo()
        {
            PressJobs();
            _p.Call<QuerySide>("NewQuery");
            try
            {
                _p.Call<QuerySide>("DateCriterion", "Range", "-1,1");
                _p.Call<QuerySide>("Outputs", "Job Name");
                Assert.Equal("Press query A;Press query A;Press query A;Press query A;Press query B;Press query B;Press query B;Press query B",
                    PressRows(_p.Call<QuerySide>("Run").Split('|')[2]));
                _p.Call<QuerySide>("DateCriterion", "Less Than", "-365");
                Assert.StartsWith("No results found|", _p.Call<QuerySide>("Run"));
            }
            finally
            {
                _p.Call<QuerySide>("Close");
            }
        }

        [Fact]
        public void ADeltaERangeWithAnOrRowFindsThePatchesOfBothRanges()
        {
            PressJobs();
            _p.Call<QuerySide>("NewQuery");
            try
            {
                _p.Call<QuerySide>("Mode", 1);
                _p.Call<QuerySide>("Criterion", "Measured - Delta E", "Range", "5,20");
                _p.Call<QuerySide>("Or", "90,100");
                _p.Call<QuerySide>("Outputs", "Job Name|Color Name|Measured - Delta E");
                Assert.Equal("Press query A,Yellow,97.02;Press query A,Black,10.73;Press query B,Yellow,97.02;Press query B,Black,10.73",
                    PressRows(_p.Call<QuerySide>("Run").Split('|')[2]));
            }
            finally
            {
                _p.Call<QuerySide>("Close");
            }
        }

        [Fact]
        public void AColorDriveSubmitDateRangeAroundTodayFindsOnlyTheSubmittedScansRows()
        {
            // A ColorDrive run of 8 patches: scan 1 submitted, scan 2 saved without submitting.
            using (new AdminColorDrive(_p))
            {
                _p.Call<PressRunSide>("Start", "Query ColorDrive", StartSide.ClosedPort(), true, true);
                _p.Call<PressRunSide>("Measure", 1.0, true);
                _p.Call<PressRunSide>("SelectTab", "colorDrivePage");
                _p.Call<PressRunSide>("ColorDrive", "calculateButton");
                _p.Call<PressRunSide>("ColorDrive", "submitButton");
                _p.Call<PressRunSide>("JobName", "Query ColorDrive");
                _p.Call<PressRunSide>("Save");
                _p.Call<PressRunSide>("Measure", 0.9, false);
                _p.Call<PressRunSide>("SaveAndClose");
            }
            _p.Call<QuerySide>("NewQuery");
            try
            {
                _p.Call<QuerySide>("Mode", 1);
                _p.Call<QuerySide>("DatesOf", "ColorDrive Submit Date", "Range", "-1,1");
                _p.Call<QuerySide>("Outputs", "Job Name|Scan Index");
                Assert.Equal(string.Join(";", Enumerable.Repeat("Query ColorDrive,1", 8)),
                    string.Join(";", _p.Call<QuerySide>("Run").Split('|')[2].Split(';').Where(r => r.StartsWith("Query ColorDrive"))));
            }
            finally
            {
                _p.Call<QuerySide>("Close");
            }
        }

        [Fact]
        public void AnEditedQuerySavedUnderANewNameIsAddedAndTheOriginalKeepsItsNameAndCriteria()
        {
            _p.Call<QuerySide>("NewQuery");
            try
            {
                _p.Call<QuerySide>("Criterion", "Job Name", "Contains", "Broch");
                string kept = _p.Call<QuerySide>("Save", "Kept query").Split('|')[0];
                _p.Call<QuerySide>("Edit", "Kept query");
                _p.Call<QuerySide>("Criterion", "Job Name", "Contains", "Carton");
                string added = _p.Call<QuerySide>("Save", "Kept query, Carton").Split('|')[0];
                Assert.NotEqual(kept, added);
                Assert.Equal($"Kept query, Carton:{added}:Carton,Kept query:{kept}:Broch", _p.Call<QuerySide>("Listed"));
            }
            finally
            {
                _p.Call<QuerySide>("Close");
            }
        }

        [Fact]
        public void TheQueryListOpenedFromHomeEnablesEditForItsSelectedQuery()
        {
            Assert.Equal("True,True,True|False,False,False|True,True,True", _p.Call<QuerySide>("ListButtons", "Listed first|Listed second"));
        }

        [Fact]
        public void TheQueryListsSearchFieldShowsItsResetOnceTypedAndItsSearchButtonBesideIt()
        {
            Assert.Equal("False|True,True,True", _p.Call<QuerySide>("SearchField", "Searched first|Searched second"));
        }

        [Fact]
        public void ASpotJobsPaperRowsAndColourRowsEachTakeTheirOwnStandardsJobAverage()
        {
            // As Match keeps them: the paper after the colour, in the first set only; both sets production.
            ColorObject std(string name, ColorObjectType type, double l) => new ColorObject(name, l, 0, 0, Zalterix.ColorLibrary.IlluminantType.D50, Zalterix.ColorLibrary.ObserverType.CIE_1931, Zalterix.ColorLibrary.MeasurementConditionType.M0)
                { ObjectType = type, DrawDownValues = new[] { new ColorDrawDown { Ref31 = new ReflectanceSpectrum(Enumerable.Repeat(l / 100, 31).ToArray()) } } };
            Job job = new Job { IsSpotJob = true, Illuminant = Zalterix.ColorLibrary.IlluminantType.D50, Observer = Zalterix.ColorLibrary.ObserverType.CIE_1931, Sets = new[] {
                new SampleSet { StandardSet = new[] { std("Warm Red", ColorObjectType.Standard, 40), std("Paper", ColorObjectType.Substrate, 95) } },
                new SampleSet { StandardSet = new[] { std("Warm Red", ColorObjectType.Standard, 40) } } } };
            job.Standards = job.Sets[0].StandardSet;

            new QueryJobDataProcessor().ProcessSpotJob(job, out List<JobSpotReference> refs, out List<JobSpotSample> samples);

            Assert.Equal("0:0:True,0:1:True,1:0:True", string.Join(",", samples.Select(s => s.SetIndex + ":" + s.StandardIndex + ":" + (s.Std_L == s.L))));
        }

        [Fact]
        public void APressJobsTintWithoutATolerancePutsItsRowsIntoTheQueryData()
        {
            // A cyan solid, its 50 % tint and paper, read 50 %, 70 % and 90 %, and no tolerance: each
            // patch has its rows, the tint its tone value (a TVI of 0, or with the ISO 20654 tone
            // value -4.84) and, having no target, no deviation.
            var spec = new ColorSpecification(Zalterix.ColorLibrary.IlluminantType.D50, Zalterix.ColorLibrary.ObserverType.CIE_1931, Zalterix.ColorLibrary.MeasurementConditionType.M0);
            ColorObject color(string name, ColorObjectType type, double percent, double r)
            {
                var c = new ColorObject { Name = name, ObjectType = type };
                if (type != ColorObjectType.Substrate)
                    c.AddColorValue(new ColorValue(spec, new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.C, percent)));
                c.AddColorValue(new ColorValue(spec, new ColorCIELab(55, -37, -50)));
                if (r > 0)
                    c.AddColorValue(new ColorValue(spec, new ReflectanceSpectrum(Enumerable.Repeat(r, 31).ToArray())));
                return c;
            }
            ColorObject cyan = color("Cyan", ColorObjectType.Standard, 100, 0), paper = color("Paper", ColorObjectType.Substrate, 0, 0.9);
            var job = new Job
            {
                Name = "Tint without tolerance", JobType = JobType.Basic, Illuminant = Zalterix.ColorLibrary.IlluminantType.D50, Observer = Zalterix.ColorLibrary.ObserverType.CIE_1931, AllowTintsTVI = true,
                ColorBar = new ColorBar { Name = "CTP", Patches = new[] { new Patch(new ColorObject(cyan)), new Patch(color("50% C", ColorObjectType.ProcessColor, 50, 0)), new Patch(new ColorObject(paper)) } },
                Standards = new[] { cyan, paper },
                Tolerances = new Tolerance[0],
                Scans = new[] { new Scan { Values = new[] { color("Cyan", ColorObjectType.Trial, 100, 0.5), color("50% C", ColorObjectType.Trial, 50, 0.7), color("Paper", ColorObjectType.Substrate, 0, 0.9) } } },
                ScanCount = 1,
            };

            var rows = new QueryJobDataProcessor().ProcessJob(job, new ScoreCard[0]);
            job.ProcessColorToneValue = SpotColorToneValueType.SCTV_ISO_20654;
            JobScanPatch sctv = new QueryJobDataProcessor().ProcessJob(job, new ScoreCard[0]).Item2.Single(r => r.PatchIndex == 2);

            JobScanPatch tint = rows.Item2.Single(r => r.PatchIndex == 2);
            Assert.Equal("3 3|0 0|-4.84 0", rows.Item1.Count + " " + rows.Item2.Count + "|" + tint.TVI + " " + tint.DeltaTVI + "|" + sctv.TVI + " " + sctv.DeltaTVI);
        }

        [Fact]
        public void ASolidsHueDifferenceAcrossZeroDegreesIsTheSmallerAngle()
        {
            // A red read from a spectrum high at both ends (a hue between 0 and 90 degrees), its
            // target the same red mirrored below zero degrees: the hue difference is twice the read
            // hue.
            var spec = new ColorSpecification(Zalterix.ColorLibrary.IlluminantType.D50, Zalterix.ColorLibrary.ObserverType.CIE_1931, Zalterix.ColorLibrary.MeasurementConditionType.M0);
            double[] red = Enumerable.Range(0, 31).Select(i => i < 3 ? 0.3 : i < 18 ? 0.05 : 0.8).ToArray();
            Zalterix.ColorLibrary.Lab read = PelvaNix.ColorLib.Ref31ToLab(red, Zalterix.ColorLibrary.IlluminantType.D50, Zalterix.ColorLibrary.ObserverType.CIE_1931);
            ColorObject color(string name, ColorObjectType type, double l, double a, double b, double[] r)
            {
                var c = new ColorObject { Name = name, ObjectType = type };
                if (type != ColorObjectType.Substrate)
                    c.AddColorValue(new ColorValue(spec, new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.M, 100)));
                c.AddColorValue(new ColorValue(spec, new ColorCIELab(l, a, b)));
                if (r != null)
                    c.AddColorValue(new ColorValue(spec, new ReflectanceSpectrum(r)));
                return c;
            }
            double[] white = Enumerable.Repeat(0.9, 31).ToArray();
            ColorObject target = color("Magenta", ColorObjectType.Standard, read.L, read.a, -read.b, null), paper = color("Paper", ColorObjectType.Substrate, 95, 0, 0, white);
            var job = new Job
            {
                Name = "Hue across zero", JobType = JobType.Basic, Illuminant = Zalterix.ColorLibrary.IlluminantType.D50, Observer = Zalterix.ColorLibrary.ObserverType.CIE_1931,
                ColorBar = new ColorBar { Name = "CTP", Patches = new[] { new Patch(new ColorObject(target)), new Patch(new ColorObject(paper)) } },
                Standards = new[] { target, paper },
                Tolerances = new[] { new Tolerance(ColorCMYKPlusN.ColorType.M, "Magenta", 5, Zalterix.ColorLibrary.DeltaEFormulaType.CIE1976) },
                Scans = new[] { new Scan { Values = new[] { color("Magenta", ColorObjectType.Trial, 0, 0, 0, red), color("Paper", ColorObjectType.Substrate, 95, 0, 0, white) } } },
                ScanCount = 1,
            };

            JobScanPatch solid = new QueryJobDataProcessor().ProcessJob(job, new ScoreCard[0]).Item2.Single(r => r.PatchIndex == 1);

            double hue = 180 / Math.PI * Math.Atan2(read.b, read.a);
            Assert.InRange(hue, 1, 89);
            Assert.Equal(2 * hue, solid.DeltaH.Value, 0);
        }
    }

    /// <summary>Whether the query builder lies whole within the screen's working area.</summary>
    public sealed class BuilderSide : ProgramSide
    {
        /// <summary>Moves the home window; the Query window opens centred on it (Manual: Mono's first Show would use the default place).</summary>
        public void MoveHome(int left) => OnUi(() => { Home.Left = left; QueryWindow.GlobalQueryWindow.StartPosition = FormStartPosition.Manual; });

        public string OnScreen() => OnUi(() => Screen.PrimaryScreen.WorkingArea.Contains(Application.OpenForms.OfType<QueryBuilderWindow>().Last().Bounds).ToString());
    }
}
