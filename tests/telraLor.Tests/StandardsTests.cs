using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zalterix.Object;

namespace telraLor.Tests
{
    /// <summary>
    /// The Standards window's jobs, signed in behind the licence: its own buttons and dialogs as a
    /// user clicks them (file dialogs get a path typed in). Each job works in a new library and
    /// book of the shared database, and goes back to the home panel when done.
    /// </summary>
    public sealed class StandardsSide : ProgramSide
    {
        private static StandardsWindow W => StandardsWindow.GlobalStandardsWindow;
        private static TreeView Tree => Field<TreeView>(W, "colorTreeView");
        internal static DataGridView Grid => Field<DataGridView>(W, "inkGridView");
        internal static void Click(string button) => Field<Button>(W, button).PerformClick();

        private static object Call(object owner, string method, params object[] args) =>
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);

        private static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        /// <summary>
        /// Runs the job with the Standards window open on a new library's new book, then goes home.
        /// Modal dialogs are answered by form type (see Answer).
        /// </summary>
        private static string InNewBook(Func<string> job)
        {
            OpenNewBook();
            return OnUi(() =>
            {
                try
                {
                    return job();
                }
                finally
                {
                    HomeWin.GotoHome(W);
                }
            });
        }

        /// <summary>Opens the Standards window on a new library's new book.</summary>
        internal static void OpenNewBook()
        {
            if (!OnUi(() => Application.OpenForms.OfType<StandardsWindow>().Any(f => f.Visible)))
                OpenModule("Standards");
            OnUi(() =>
            {
                Tree.SelectedNode = Tree.Nodes[0];
                Click("libAddButton");
                Tree.SelectedNode.EndEdit(false);
                Field<ToolStripMenuItem>(W, "addBookToolStripMenuItem").PerformClick();
                Tree.SelectedNode.EndEdit(false);
            });
        }

        /// <summary>Waits (30 s at most) until the program's UI thread finds a value.</summary>
        internal static T WaitFor<T>(Func<T> find) where T : class
        {
            for (DateTime until = DateTime.Now.AddSeconds(30); DateTime.Now < until; Thread.Sleep(100))
            {
                T found = OnUi(find);
                if (found != null) return found;
            }
            throw new TimeoutException("waited in vain; message boxes: " + new StandardsSide().MessageBoxes);
        }

        /// <summary>
        /// Runs trigger while the program's message loop answers each form whose type name holds
        /// a key, once, before it is closed by the message box recorder.
        /// </summary>
        internal static void Answer(Action trigger, params (string Type, Action<Form> Act)[] answers)
        {
            var filter = new AnswerFilter { Answers = answers };
            Application.AddMessageFilter(filter);
            try { trigger(); } finally { Application.RemoveMessageFilter(filter); }
        }

        private sealed class AnswerFilter : IMessageFilter
        {
            public (string Type, Action<Form> Act)[] Answers;
            private readonly HashSet<Form> _done = new HashSet<Form>();

            public bool PreFilterMessage(ref Message m)
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.IsHandleCreated && !_done.Contains(f)).ToArray())
                {
                    var answer = Answers.FirstOrDefault(a => f.GetType().FullName.Contains(a.Type));
                    if (answer.Act == null) continue;
                    _done.Add(f);
                    answer.Act(f);
                }
                return false;
            }
        }

        /// <summary>Mono's file dialog: the path typed into its file name box, then Open or Save.</summary>
        internal static (string, Action<Form>) FileDialog(string path) => ("CommonDialog+DialogForm", f =>
        {
            All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            All(f).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
        });

        private static (string, Action<Form>) Ok(string type) => (type, f => All(f).OfType<Button>().First(b => b.Text == "OK" || b.Text == "Yes").PerformClick());

        /// <summary>
        /// Add Color with a name and either L*a*b* dial values or a device spectrum; a refused name
        /// is replaced by retryName (when given) and saved again, else the dialog is cancelled.
        /// </summary>
        internal static void AddColor(string name, decimal[] lab, double[] spectrum = null, string retryName = null)
        {
            Answer(() => Click("addColorButton"), ("StandardsAverageDlg", f =>
            {
                Field<TextBox>(f, "nameTextBox").Text = name;
                if (spectrum != null)
                    Call(f, "addRef31FromDevice", spectrum, false);
                else
                {
                    Field<NumericUpDown>(f, "LDial").Value = lab[0];
                    Field<NumericUpDown>(f, "aDial").Value = lab[1];
                    Field<NumericUpDown>(f, "bDial").Value = lab[2];
                }
                Field<Button>(f, "saveButton").PerformClick();
                if (f.DialogResult != DialogResult.None) return;
                if (retryName == null)
                {
                    Field<Button>(f, "cancelButton").PerformClick();
                    return;
                }
                // The user reads the refusal, then types another name in the dialog.
                f.BeginInvoke(new Action(() =>
                {
                    Field<TextBox>(f, "nameTextBox").Text = retryName;
                    Field<Button>(f, "saveButton").PerformClick();
                    if (f.DialogResult == DialogResult.None) Field<Button>(f, "cancelButton").PerformClick();
                }));
            }));
        }

        private static void Import(string path) =>
            Answer(() => Field<ToolStripMenuItem>(W, "importFromFileMenuItem").PerformClick(), FileDialog(path),
                Ok("SelectIlluminantObserver"),
                ("ImportColorLibraryDlg", f => { Call(f, "selectAllRows"); Field<Button>(f, "importButton").PerformClick(); }));

        private static string Rows() => string.Join(",", Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + ":" + r.Cells[2].Value));

        /// <summary>The details view of the grid row: "name L a b C h density".</summary>
        private static string Details(int row)
        {
            Grid.ClearSelection();
            Grid.Rows[row].Selected = true;
            var view = Field<ColorDetailsView>(W, "colorDetailsView2");
            return string.Join(" ", new[] { "nameBox", "LValue", "aValue", "bValue", "CValue", "hValue", "densityValue" }
                .Select(n => All(view).First(c => c.Name == n).Text));
        }

        private static string Tags(TreeNode book) => string.Join(",", book.Nodes.Cast<TreeNode>().Select(n => n.Text));

        public string AddByLabAndBySpectrum()
        {
            return InNewBook(() =>
            {
                AddColor("Lab Red", new[] { 50m, 60m, 30m });
                AddColor("Flat Half", null, Enumerable.Repeat(0.5, 31).ToArray());
                AddColor("Lab Red", new[] { 1m, 2m, 3m }, retryName: "Lab Dark");
                string seen = Rows() + "|" + Details(0) + "|" + Details(1) + "|" + MessageBoxes + "|" + Details(2)
                    + "|" + Field<Button>(Field<ColorDetailsView>(W, "colorDetailsView2"), "editStandardButton").Enabled;
                Click("saveAsButton");
                return seen;
            });
        }

        /// <summary>Add Color with Admin's preferences, then Cancel: "Admin's spot density filter|the dialog's density filter".</summary>
        public string AddColorDensityFilter()
        {
            return InNewBook(() =>
            {
                string shown = null;
                Answer(() => Click("addColorButton"), ("StandardsAverageDlg", f =>
                {
                    shown = (string)Field<ComboBox>(f, "densityFilterComboBox").SelectedItem;
                    Field<Button>(f, "cancelButton").PerformClick();
                }));
                return ChromaDatabase.GlobalChromaDatabase.GetGlobalPreference(false, false).SpotDensityFilter + "|" + shown;
            });
        }

        public string SaveAndSelectAgain()
        {
            return InNewBook(() =>
            {
                AddColor("Saved Red", new[] { 50m, 60m, 30m });
                AddColor("Saved Half", null, Enumerable.Repeat(0.5, 31).ToArray());
                TreeNode book = Tree.SelectedNode;
                string swatches = string.Join(",", Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Style.BackColor.ToArgb()));
                Click("saveAsButton");
                string saved = Tags(book) + "|" + W.IsDirty() + "|" + Field<Button>(W, "exportButton").Enabled;
                Tree.SelectedNode = book.Parent;
                Tree.SelectedNode = book;
                return saved + "|" + Rows() + "|" + W.IsDirty() + "|" + (swatches == string.Join(",", Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Style.BackColor.ToArgb()))) + "|" + MessageBoxes;
            });
        }

        public string SearchAndCompare()
        {
            return InNewBook(() =>
            {
                AddColor("Search Red", new[] { 50m, 60m, 30m });
                AddColor("Search Blue", new[] { 40m, 10m, -50m });
                Click("saveAsButton");
                Field<Zalterix.CommonControls.TabBar>(W, "tabBar2").SelectedIndex = 1;
                var panel = Field<StandardsSearchPanel>(W, "standardsSearchPanel1");
                var results = Field<DataGridView>(panel, "searchResultsGridView");
                Func<string, string> byName = name =>
                {
                    Field<TextBox>(panel, "nameTextBox").Text = name;
                    Call(panel, "searchButton_Click", panel, EventArgs.Empty);
                    return string.Join(",", results.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
                };
                string found = byName("Search Red") + "|" + byName("No such colour");
                byName("Search Red");
                Field<NumericUpDown>(panel, "dETolDial").Value = 200;
                Field<ToolStripMenuItem>(panel, "deltaESearchToolStripMenuItem").PerformClick();
                DataGridViewRow blue = results.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[1].Value == "Search Blue");
                results.ClearSelection();
                blue.Selected = true;
                var details = Field<StandardsDetailsView>(W, "deltaEDetailsView");
                found += "|" + blue.Cells[4].Value + "|" + Field<Label>(details, "deltaEResult").Text + " " + Field<Label>(details, "dEFormulaLabel").Text;
                Field<Zalterix.CommonControls.TabBar>(W, "tabBar2").SelectedIndex = 0;
                return found;
            });
        }

        public string ImportCgatsSpectra(string path)
        {
            return InNewBook(() =>
            {
                Import(path);
                string seen = Rows() + "|" + Details(0);
                Click("saveAsButton");
                return seen + "|" + W.IsDirty();
            });
        }

        public string ImportCsv(string path, string badPath)
        {
            return InNewBook(() =>
            {
                Import(path);
                Import(badPath);
                string seen = Rows() + "|" + Details(1) + "|" + MessageBoxes;
                Click("saveAsButton");
                return seen;
            });
        }

        public string Export(string path)
        {
            return InNewBook(() =>
            {
                AddColor("Export Half", null, Enumerable.Repeat(0.5, 31).ToArray());
                AddColor("Export Quarter", null, Enumerable.Repeat(0.25, 31).ToArray());
                Click("saveAsButton");
                Answer(() => Click("exportButton"), Ok("ExportColorBookDlg"), FileDialog(path));
                return MessageBoxes;
            });
        }

        /// <summary>
        /// A book with a spectral and a Lab colour is exported as .zip (written to the user's
        /// folder under the book's name), then it and the colorant set file tkcsPath are imported
        /// into a new book: "export's message boxes|rows|details of each row|message boxes".
        /// </summary>
        public string ImportZipAndTkcs(string tkcsPath)
        {
            string zipPath = null;
            string exported = InNewBook(() =>
            {
                AddColor("Zip Half", null, Enumerable.Repeat(0.5, 31).ToArray());
                AddColor("Zip Red", new[] { 50m, 60m, 30m });
                Click("saveAsButton");
                zipPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Tree.SelectedNode.Text + ".zip");
                Answer(() => Click("exportButton"), Ok("ExportColorBookDlg"), FileDialog(zipPath));
                return MessageBoxes;
            });
            try
            {
                return exported + "|" + InNewBook(() =>
                {
                    Import(zipPath);
                    Import(tkcsPath);
                    string seen = Rows() + "|" + string.Join("|", Enumerable.Range(0, Grid.RowCount).Select(Details)) + "|" + MessageBoxes;
                    Click("saveAsButton");
                    return seen;
                });
            }
            finally
            {
                File.Delete(zipPath);
            }
        }

        /// <summary>
        /// A standard of flat 50 % reflectance gets two samples in the compare dialog (SAMPLES, Add
        /// Sample), measured (M1, the standard's condition) through the OmniSim listener on port:
        /// the paper (90 %), then 40 % for the first sample, Sample + and 30 % and 50 % for the
        /// second, whose second reading is then unticked; Paper takes the paper again (80 %); Save
        /// keeps both samples, and the book is saved with them. "ΔE labels|paper|the sample rows
        /// (name, readings)|book unsaved after Save, message boxes".
        /// </summary>
        public string CompareTwoSamples(int port)
        {
            OpenNewBook();
            var list = OnUi(() =>
            {
                AddColor("Compared Half", null, Enumerable.Repeat(0.5, 31).ToArray());
                Click("saveAsButton");
                s_comparedBook = Tree.SelectedNode;
                Grid.ClearSelection();
                Grid.Rows[0].Selected = true;
                Field<Zalterix.CommonControls.TabBar>(W, "tabBar3").SelectedIndex = 3;
                port = PressSide.OmniSimPort(port);
                return Field<ColorCompareList>(W, "colorCompareList1");
            });
            string Send(double r) => "http://localhost:" + port + "/send/m1?ref31=" + string.Join(",", Enumerable.Repeat(r.ToString(CultureInfo.InvariantCulture), 31));
            var seen = new List<string>();
            using (var omniSim = new WebClient())
            {
                if (!PressSide.s_omniSimConnected) PressSide.s_omniSimConnected = omniSim.DownloadString($"http://localhost:{port}/connect") != null;
                // Add Sample opens the dialog modally, so it is clicked without waiting.
                Home.BeginInvoke(new Action(() => Field<Button>(list, "addSampleButton").PerformClick()));
                ColorCompareDlg dlg = WaitFor(() => Application.OpenForms.OfType<ColorCompareDlg>().FirstOrDefault(f => f.Visible));
                var panel = OnUi(() => Field<ColorComparePanel>(dlg, "colorComparePanel1"));
                omniSim.DownloadString(Send(0.9));
                WaitFor(() => panel.Visible ? panel : null);
                string last = "";
                string DeltaE() => last = WaitFor(() => Field<Label>(panel, "deltaELabel").Text is var t && t != last ? t : null);
                foreach (double r in new[] { 0.4, 0.3, 0.5 })
                {
                    if (r == 0.3) OnUi(() => Field<Button>(panel, "newSampleButton").PerformClick());
                    omniSim.DownloadString(Send(r));
                    seen.Add(DeltaE());
                }
                // The second sample's readings are averaged; without the second one ticked, the first counts alone.
                OnUi(() => Field<CheckedListBox>(panel, "measurementsListBox").SetItemChecked(1, false));
                seen.Add(DeltaE());
                // Paper measures the paper again: the next reading is the paper's.
                OnUi(() => Field<Button>(panel, "measurePaperButton").PerformClick());
                omniSim.DownloadString(Send(0.8));
                seen.Add(WaitFor(() => panel.Visible && dlg.Paper.GetRef31()[0] == 0.8 ? "paper 80 %" : null));
                // Save asks for the sample names in a modal dialog.
                Home.BeginInvoke(new Action(() => Field<Button>(panel, "saveButton").PerformClick()));
                Form names = WaitFor(() => Application.OpenForms.OfType<SaveAllSamplesDlg>().FirstOrDefault(f => f.Visible));
                OnUi(() => Field<Button>(names, "okButton").PerformClick());
                WaitFor(() => dlg.Visible ? null : dlg);
            }
            return OnUi(() =>
            {
                var rows = Field<DataGridView>(list, "sampleList").Rows.Cast<DataGridViewRow>();
                seen.Add(string.Join(",", rows.Select(r => r.Cells[1].Value + " " + ((ColorDrawDown)r.Cells[0].Value).Ref31History.Length)));
                Click("saveAsButton");
                seen.Add(W.IsDirty() + " " + MessageBoxes);
                HomeWin.GotoHome(W);
                return string.Join("|", seen);
            });
        }

        private static TreeNode s_comparedBook;

        /// <summary>
        /// The book that CompareTwoSamples saved, selected again (read back from the database):
        /// Edit Sample opens its colour's second sample: "dialog title, readings ticked of those
        /// listed, ΔE"; a note is typed, Save (the names dialog's OK) keeps it, and the book is
        /// saved and selected again: "the stored sample's name, readings and note|book unsaved,
        /// message boxes".
        /// </summary>
        public string EditSample()
        {
            if (!OnUi(() => Application.OpenForms.OfType<StandardsWindow>().Any(f => f.Visible)))
                OpenModule("Standards");
            var list = OnUi(() =>
            {
                Tree.SelectedNode = s_comparedBook.Parent;
                Tree.SelectedNode = s_comparedBook;
                Grid.ClearSelection();
                Grid.Rows[0].Selected = true;
                Field<Zalterix.CommonControls.TabBar>(W, "tabBar3").SelectedIndex = 3;
                var compareList = Field<ColorCompareList>(W, "colorCompareList1");
                Field<DataGridView>(compareList, "sampleList").Rows[1].Selected = true;
                return compareList;
            });
            // Edit Sample opens the dialog modally, so it is clicked without waiting.
            Home.BeginInvoke(new Action(() => Field<Button>(list, "editSampleButton").PerformClick()));
            ColorCompareDlg dlg = WaitFor(() => Application.OpenForms.OfType<ColorCompareDlg>().FirstOrDefault(f => f.Visible));
            var panel = OnUi(() => Field<ColorComparePanel>(dlg, "colorComparePanel1"));
            string opened = OnUi(() =>
            {
                var readings = Field<CheckedListBox>(panel, "measurementsListBox");
                string seen = dlg.Text + ", " + readings.CheckedItems.Count + " of " + readings.Items.Count + ", " + Field<Label>(panel, "deltaELabel").Text;
                Field<TextBox>(panel, "noteTextBox").Text = "Edited";
                return seen;
            });
            // Save asks for the sample names in a modal dialog.
            Home.BeginInvoke(new Action(() => Field<Button>(panel, "saveButton").PerformClick()));
            Form names = WaitFor(() => Application.OpenForms.OfType<SaveAllSamplesDlg>().FirstOrDefault(f => f.Visible));
            OnUi(() => Field<Button>(names, "okButton").PerformClick());
            WaitFor(() => dlg.Visible ? null : dlg);
            return OnUi(() =>
            {
                Click("saveAsButton");
                string saved = W.IsDirty() + " " + MessageBoxes;
                Tree.SelectedNode = s_comparedBook.Parent;
                Tree.SelectedNode = s_comparedBook;
                ColorDrawDown sample = ((ColorObject)Grid[10, 0].Value).DrawDownValues[1];
                HomeWin.GotoHome(W);
                return opened + "|" + sample.Name + " " + sample.Ref31History.Length + " " + sample.Note + "|" + saved;
            });
        }

        public string DeleteColorAndBook()
        {
            return InNewBook(() =>
            {
                AddColor("Kept", new[] { 50m, 0m, 0m });
                AddColor("Deleted", new[] { 20m, 0m, 0m });
                TreeNode book = Tree.SelectedNode;
                TreeNode library = book.Parent;
                Grid.ClearSelection();
                Grid.Rows[1].Selected = true;
                Click("deleteColorButton");
                Click("saveAsButton");
                string seen = Rows() + "|" + Tags(book) + "|" + Field<ColorDetailsView>(W, "colorDetailsView2").ColorObj;
                Answer(() => Click("delButton"), Ok("MessageBox"));
                int libraryId = ((ColorBranchTreeNode)library.Tag).Clib.Id;
                ChromaDatabase.GlobalChromaDatabase.ClearColorLibrariesList();
                ChromaDatabase.GlobalChromaDatabase.LoadColorLibraryList(false);
                return seen + "|" + library.Nodes.Count + "|" + ChromaDatabase.GlobalChromaDatabase.ColorLibraryList.Single(l => l.Id == libraryId).ColorBooks.Length;
            });
        }

        /// <summary>
        /// A new library's two new books, each with a colour and saved; Home, Standards again twice,
        /// Refresh with nothing clicked: "books (colours) after opening again|after Refresh|wait boxes
        /// left, message boxes".
        /// </summary>
        public string OpenAgainAndRefresh()
        {
            OpenNewBook();
            int libId = OnUi(() =>
            {
                AddColor("Warm Red", new[] { 50m, 60m, 30m });
                Click("saveAsButton");
                Tree.SelectedNode = Tree.SelectedNode.Parent;
                Field<ToolStripMenuItem>(W, "addBookToolStripMenuItem").PerformClick();
                Tree.SelectedNode.EndEdit(false);
                AddColor("Proof Green", new[] { 60m, -50m, 20m });
                Click("saveAsButton");
                HomeWin.GotoHome(W);
                return ((ColorBranchTreeNode)Tree.SelectedNode.Parent.Tag).Clib.Id;
            });
            OpenModule("Standards");
            OnUi(() => HomeWin.GotoHome(W));
            OpenModule("Standards");
            string Books() => string.Join(",", Tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => ((ColorBranchTreeNode)n.Tag).Clib.Id == libId)
                .Nodes.Cast<TreeNode>().Select(b => b.Text + " (" + Tags(b) + ")"));
            return OnUi(() =>
            {
                string seen = Books();
                Click("refreshButton");
                seen += "|" + Books() + "|" + Application.OpenForms.OfType<WaitDlg>().Count(f => f.Visible) + " " + MessageBoxes;
                HomeWin.GotoHome(W);
                return seen;
            });
        }

        /// <summary>
        /// A new book with two colours, saved and clicked, then Refresh: "grid shown|its rows|the
        /// properties' name|message boxes".
        /// </summary>
        public string RefreshWithABookClicked()
        {
            return InNewBook(() =>
            {
                AddColor("Kept Red", new[] { 50m, 60m, 30m });
                AddColor("Kept Blue", new[] { 40m, 10m, -50m });
                Click("saveAsButton");
                TreeNode book = Tree.SelectedNode;
                Tree.SelectedNode = book.Parent;
                Tree.SelectedNode = book;
                Click("refreshButton");
                return Grid.Visible + "|" + Rows() + "|" + Field<Label>(W, "nameTextBox").Text + "|" + MessageBoxes;
            });
        }

        /// <summary>
        /// Import Colors of a file into a new book (no duplicates to check), or a second time into
        /// that book (duplicates), seen while the dialog shows, then Cancel: "at least its minimum
        /// width (set), Import button inside it, grid columns inside the grid, Select All link (the
        /// duplicates panel) below the grid inside the dialog".
        /// </summary>
        public string ImportColorsDialog(string path, bool again)
        {
            string seen = null;
            return InNewBook(() =>
            {
                if (again) Import(path);
                Answer(() => Field<ToolStripMenuItem>(W, "importFromFileMenuItem").PerformClick(), FileDialog(path), Ok("SelectIlluminantObserver"),
                    ("ImportColorLibraryDlg", f => f.BeginInvoke(new Action(() =>
                    {
                        var grid = Field<DataGridView>(f, "gridView");
                        seen = (f.MinimumSize.Width > 0 && f.Width >= f.MinimumSize.Width) + " " + (Field<Button>(f, "importButton").Right <= f.ClientSize.Width)
                            + " " + (grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Sum(c => c.Width) <= grid.ClientSize.Width);
                        Control below = Field<Control>(f, again ? "dupDEPanel" : "selectAllLink");
                        seen += " " + (below.Visible && below.Top >= grid.Bottom && below.Bottom <= f.ClientSize.Height && below.Right <= f.ClientSize.Width);
                        Field<Button>(f, "cancelButton").PerformClick();
                    }))));
                if (again) Click("saveAsButton");
                return seen;
            });
        }

        /// <summary>
        /// Home from the PantoneLIVE tab with nothing changed: "Standards still shown". The tab is
        /// selected as a sign-in to PantoneLIVE leaves it (the stand-in refuses every sign-in).
        /// </summary>
        public string HomeFromPantoneLiveTab()
        {
            if (!OnUi(() => Application.OpenForms.OfType<StandardsWindow>().Any(f => f.Visible)))
                OpenModule("Standards");
            return OnUi(() =>
            {
                var tabs = Field<Zalterix.CommonControls.TabBar>(W, "tabBar1");
                tabs.SelectedIndex = 1;
                HomeWin.GotoHome(W);
                string shown = W.Visible.ToString();
                tabs.SelectedIndex = 0;
                if (W.Visible) HomeWin.GotoHome(W);
                return shown;
            });
        }

        /// <summary>
        /// A file of two colours imported into a new book, then again: its Import Option set (by a
        /// right-click on the cell) to Replace on the first colour, Import on the second; Save,
        /// then Home: "rows|book changed after Save|message boxes".
        /// </summary>
        public string ReplaceOneImportTheOtherAndSave(string path)
        {
            OpenNewBook();
            return OnUi(() =>
            {
                Import(path);
                Answer(() => Field<ToolStripMenuItem>(W, "importFromFileMenuItem").PerformClick(), FileDialog(path), Ok("SelectIlluminantObserver"),
                    ("ImportColorLibraryDlg", f =>
                    {
                        var grid = Field<DataGridView>(f, "gridView");
                        // The menu lists Import, Do Not Import, Replace, Replace Keep Existing Tags.
                        foreach (var (row, option) in new[] { (0, 2), (1, 0) })
                        {
                            Call(f, "GridView_CellMouseDown", grid, new DataGridViewCellMouseEventArgs(6, row, 0, 0, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
                            // Mono's PerformClick of a menu item raises no ItemClicked: the menu raises it as a click does.
                            var menu = Field<ContextMenuStrip>(f, "importOptionMenu");
                            typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, new object[] { new ToolStripItemClickedEventArgs(menu.Items[option]) });
                            menu.Close();
                        }
                        Call(f, "selectAllRows");
                        Field<Button>(f, "importButton").PerformClick();
                    }));
                Click("saveAsButton");
                string seen = Rows() + "|" + W.IsDirty();
                HomeWin.GotoHome(W);
                if (W.Visible) HomeWin.GotoHome(W);
                return seen + "|" + MessageBoxes;
            });
        }

        /// <summary>
        /// A file of two colours imported into a new book, then a file of those two and a third
        /// (no duplicates): the first colour's Import Option set to Replace by a right-click on its
        /// cell, then a right-click on the third colour's cell and its menu's first item picked if
        /// the menu offers one; Cancel: "each row's Import Option|items the third row's menu offered".
        /// </summary>
        public string PickFromTheMenuOfARowWithoutDuplicates(string path, string morePath)
        {
            string seen = null;
            return InNewBook(() =>
            {
                Import(path);
                Answer(() => Field<ToolStripMenuItem>(W, "importFromFileMenuItem").PerformClick(), FileDialog(morePath), Ok("SelectIlluminantObserver"),
                    ("ImportColorLibraryDlg", f =>
                    {
                        var grid = Field<DataGridView>(f, "gridView");
                        var menu = Field<ContextMenuStrip>(f, "importOptionMenu");
                        foreach (var (row, option) in new[] { (0, 2), (2, 0) })
                        {
                            Call(f, "GridView_CellMouseDown", grid, new DataGridViewCellMouseEventArgs(6, row, 0, 0, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
                            seen = menu.Items.Count.ToString();
                            if (menu.Items.Count > option)
                                typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, new object[] { new ToolStripItemClickedEventArgs(menu.Items[option]) });
                            menu.Close();
                        }
                        seen = string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[6].Value)) + "|" + seen;
                        Field<Button>(f, "cancelButton").PerformClick();
                    }));
                Click("saveAsButton");
                return seen;
            });
        }

        /// <summary>
        /// A CGATS file of two Lab colours imported into a new book, its dialog answered with the
        /// search panel's measurement condition and the illuminant and observer left as shown, then
        /// saved; the first colour's details, then a ΔE search from it under D50/2: "conditions
        /// shown (illuminant/observer condition)|details (name L a b C h density)|ΔE of the second
        /// colour|message boxes".
        /// </summary>
        public string ImportLabColoursAndCompare(string path, string first, string second)
        {
            return InNewBook(() =>
            {
                var panel = Field<StandardsSearchPanel>(W, "standardsSearchPanel1");
                var condition = (Zalterix.ColorLibrary.MeasurementConditionType)Call(panel, "selectedMeasurementCondition");
                Answer(() => Field<ToolStripMenuItem>(W, "importFromFileMenuItem").PerformClick(), FileDialog(path),
                    ("SelectIlluminantObserver", f =>
                    {
                        ((SelectIlluminantObserverAndMeasurementConditionFromTextDialog)f).MeasurementCondition = condition;
                        All(f).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                    }),
                    ("ImportColorLibraryDlg", f => { Call(f, "selectAllRows"); Field<Button>(f, "importButton").PerformClick(); }));
                Click("saveAsButton");
                var view = Field<ColorDetailsView>(W, "colorDetailsView2");
                string details = Details(0);
                string seen = Field<Label>(view, "illumObs").Text + " " + Field<Label>(view, "measCond").Text + "|" + details;
                Field<Zalterix.CommonControls.TabBar>(W, "tabBar2").SelectedIndex = 1;
                var results = Field<DataGridView>(panel, "searchResultsGridView");
                Field<CheckBox>(panel, "deCheckBox").Checked = false;
                Field<CheckBox>(panel, "nameCheckBox").Checked = true;
                Field<TextBox>(panel, "nameTextBox").Text = first;
                Call(panel, "searchButton_Click", panel, EventArgs.Empty);
                Field<ComboBox>(panel, "illumObsComboBox").SelectedItem = "D50/CIE_1931";
                Field<NumericUpDown>(panel, "dETolDial").Value = 200;
                Field<ToolStripMenuItem>(panel, "deltaESearchToolStripMenuItem").PerformClick();
                seen += "|" + results.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (string)r.Cells[1].Value == second)?.Cells[4].Value;
                Field<Zalterix.CommonControls.TabBar>(W, "tabBar2").SelectedIndex = 0;
                return seen + "|" + MessageBoxes;
            });
        }

        /// <summary>
        /// The Color Details tab of a book's first colour at the window's normal size, then at the
        /// screen's working area (the window opens maximized; Xvfb has no window manager to do it),
        /// per size: "whether the a*b* wheel's graph leaves its numeric labels, 32 of its 256 units
        /// apart, the width of the widest, whether the wheel lies whole in the view scrolled to its
        /// end|", a space between.
        /// </summary>
        public string DetailsWheelRoom()
        {
            return InNewBook(() =>
            {
                AddColor("Wheel Red", new[] { 50m, 60m, 30m });
                AddColor("Wheel Blue", new[] { 40m, 10m, -50m });
                Details(0);
                var view = Field<ColorDetailsView>(W, "colorDetailsView2");
                var wheel = Field<Zalterix.GUI.ColorWheel>(view, "colorWheel");
                var normal = W.Bounds;
                string seen = "";
                foreach (var bounds in new[] { normal, Screen.PrimaryScreen.WorkingArea })
                {
                    W.Bounds = bounds;
                    Application.DoEvents();
                    Padding margin = Field<Padding>(wheel, "m_margin");
                    int graph = Math.Min(wheel.Width - margin.Horizontal, wheel.Height - margin.Vertical);
                    float widest;
                    using (var g = wheel.CreateGraphics())
                        widest = new[] { 32, 64, 96 }.SelectMany(v => new[] { "+" + v, "-" + v }).Max(t => g.MeasureString(t, wheel.Font).Width);
                    view.AutoScrollPosition = new System.Drawing.Point(0, view.VerticalScroll.Maximum);
                    Application.DoEvents();
                    var shown = view.RectangleToClient(wheel.RectangleToScreen(wheel.ClientRectangle));
                    seen += (graph / 8f >= widest) + " " + view.ClientRectangle.Contains(shown) + "|";
                    view.AutoScrollPosition = System.Drawing.Point.Empty;
                }
                W.Bounds = normal;
                Click("saveAsButton");
                return seen;
            });
        }

        /// <summary>
        /// A wheel given a gamut as flat L*a*b* triples: its outline's a*,b* points, in order.
        /// </summary>
        public string GamutOutline() => OnUi(() =>
        {
            var wheel = new Zalterix.GUI.ColorWheel();
            wheel.addGamut(new double[] { 50, 10, -50, 60, 60, 30, 55, -40, 20 }, System.Drawing.Color.Black);
            var outline = Field<System.Collections.ArrayList>(wheel, "m_polygons").Cast<Zalterix.GUI.Polygon>().Single();
            return string.Join(" ", outline.Points.Select(p => p.X + "," + p.Y));
        });

        /// <summary>
        /// The colour search field above the book's grid at the window's normal size, then at the
        /// screen's working area, per size: "placeholder over the text box's left end, reset shown
        /// before a search, reset shown after Enter inside the box over the text box's right end,
        /// reset shown once the box is emptied|", a space between.
        /// </summary>
        public string ColourSearchField()
        {
            return InNewBook(() =>
            {
                AddColor("Field Red", new[] { 50m, 60m, 30m });
                AddColor("Field Blue", new[] { 40m, 10m, -50m });
                var box = Field<Panel>(W, "panel2");
                var text = Field<TextBox>(W, "searchTextBox");
                var placeholder = Field<Label>(W, "searchColorsLabel");
                var reset = Field<Button>(W, "resetSearchButton");
                var normal = W.Bounds;
                string seen = "";
                foreach (var bounds in new[] { normal, Screen.PrimaryScreen.WorkingArea })
                {
                    W.Bounds = bounds;
                    Application.DoEvents();
                    seen += (placeholder.Visible && placeholder.Left == text.Left && placeholder.Bounds.IntersectsWith(text.Bounds)) + " " + reset.Visible;
                    text.Text = "Red";
                    Call(W, "searchBox_KeyDown", text, new KeyEventArgs(Keys.Return));
                    Application.DoEvents();
                    seen += " " + (reset.Visible && box.ClientRectangle.Contains(reset.Bounds) && reset.Right == text.Right && reset.Bounds.IntersectsWith(text.Bounds));
                    text.Text = "";
                    seen += " " + reset.Visible + "|";
                }
                W.Bounds = normal;
                Click("saveAsButton");
                return seen;
            });
        }

        /// <summary>
        /// The book's name header and its buttons area above the colour grid at the window's
        /// normal size, then at the screen's working area, per size: "header as wide as its
        /// column, buttons area as wide as its column|".
        /// </summary>
        public string BookButtonsArea()
        {
            return InNewBook(() =>
            {
                AddColor("Area Red", new[] { 50m, 60m, 30m });
                AddColor("Area Blue", new[] { 40m, 10m, -50m });
                var column = Field<SplitContainer>(W, "splitContainer1").Panel1;
                var normal = W.Bounds;
                string seen = "";
                foreach (var bounds in new[] { normal, Screen.PrimaryScreen.WorkingArea })
                {
                    W.Bounds = bounds;
                    Application.DoEvents();
                    seen += (Field<Panel>(W, "panel12").Width == column.ClientSize.Width) + " " + (Field<Panel>(W, "buttonBar2").Width == column.ClientSize.Width) + "|";
                }
                W.Bounds = normal;
                Click("saveAsButton");
                return seen;
            });
        }

        /// <summary>
        /// Import Colors of a file into a new book (no duplicates), all imported, then of the same
        /// file again (duplicates), then Cancel; per dialog at its default size: "headers of the
        /// visible grid columns whose header or a value is wider than the column, as the grid
        /// measures them to size its AllCells columns (header content, cell preferred size)|".
        /// </summary>
        public string ImportColorsColumnsCut(string path)
        {
            string seen = "";
            void Look(Form f)
            {
                var grid = Field<DataGridView>(f, "gridView");
                seen += string.Join(",", grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible && (c.HeaderCell.ContentBounds.Width > c.Width
                    || grid.Rows.Cast<DataGridViewRow>().Any(r => r.Cells[c.Index].PreferredSize.Width > c.Width))).Select(c => c.HeaderText)) + "|";
            }
            return InNewBook(() =>
            {
                foreach (bool again in new[] { false, true })
                    Answer(() => Field<ToolStripMenuItem>(W, "importFromFileMenuItem").PerformClick(), FileDialog(path), Ok("SelectIlluminantObserver"),
                        ("ImportColorLibraryDlg", f => f.BeginInvoke(new Action(() =>
                        {
                            Look(f);
                            Call(f, "selectAllRows");
                            Field<Button>(f, again ? "cancelButton" : "importButton").PerformClick();
                        }))));
                Click("saveAsButton");
                return seen;
            });
        }

        /// <summary>
        /// Import Colors of a CGATS file, its dialog's boxes left as shown and OK, then the last
        /// data section's colours: "the boxes as shown (illuminant, observer, condition)|the first
        /// colour's conditions (illuminant/observer condition)|its details (name L a b C h
        /// density)|message boxes". A dialog that refuses OK is cancelled.
        /// </summary>
        public string ImportLastSectionAsShown(string path)
        {
            return InNewBook(() =>
            {
                string boxes = "";
                Answer(() => Field<ToolStripMenuItem>(W, "importFromFileMenuItem").PerformClick(), FileDialog(path),
                    ("SelectIlluminantObserver", f =>
                    {
                        boxes = string.Join(",", All(f).OfType<ComboBox>().Select(c => c.Text));
                        All(f).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                        if (f.DialogResult != DialogResult.OK) Field<Button>(f, "cancelButton").PerformClick();
                    }),
                    ("ImportColorLibraryDlg", f =>
                    {
                        var sets = Field<ComboBox>(f, "sampleSetPopup");
                        sets.SelectedIndex = sets.Items.Count - 1;
                        Call(f, "selectAllRows");
                        Field<Button>(f, "importButton").PerformClick();
                    }));
                if (Grid.Rows.Count == 0) return boxes + "|||" + MessageBoxes;
                var view = Field<ColorDetailsView>(W, "colorDetailsView2");
                string seen = boxes + "|" + Field<Label>(view, "illumObs").Text + " " + Field<Label>(view, "measCond").Text + "|" + Details(0) + "|" + MessageBoxes;
                Click("saveAsButton");
                return seen;
            });
        }
    }

    [Collection("RunningProgram")]
    public class StandardsTests
    {
        private readonly RunningProgram _p;

        public StandardsTests(RunningProgram p)
        {
            _p = p;
            _p.SignIn();
            _p.Program.ClearMessageBoxes();
        }

        private static string Temp(string name, string text)
        {
            string path = Path.Combine(Path.GetTempPath(), "telraLor.Tests-" + Guid.NewGuid().ToString("N") + "-" + name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void ColoursAddedByLabAndBySpectrumShowTheirValuesAndANameIsNotUsedTwice()
        {
            string[] seen = _p.Call<StandardsSide>("AddByLabAndBySpectrum").Split('|');

            Assert.Equal("1:Lab Red,2:Flat Half,3:Lab Dark", seen[0]);
            Assert.Equal("Lab Red 50.00 60.00 30.00 67.08 26.57 0.00", seen[1]);
            Assert.Equal("Flat Half 76.07 0.00 0.00", string.Join(" ", seen[2].Split(' ').Take(5)));
            Assert.Equal("0.30", seen[2].Split(' ').Last());
            Assert.Equal("The name Lab Red already exists in the color book.", seen[3]);
            // The refused name's dialog stays open with its values, and takes another name.
            Assert.Equal("Lab Dark 1.00 2.00 3.00", string.Join(" ", seen[4].Split(' ').Take(5)));
            // The details view lets a user who may edit standards (admin) edit the colour.
            Assert.Equal("True", seen[5]);
        }

        [Fact]
        public void AddColorTakesAdminsSpectralSpotDensityFilter()
        {
            Assert.Equal("Spectral|Spectral", _p.Call<StandardsSide>("AddColorDensityFilter"));
        }

        [Fact]
        public void ASavedBookShowsItsColoursIsUnchangedAndComesBackTheSame()
        {
            Assert.Equal("Saved Red,Saved Half|False|True|1:Saved Red,2:Saved Half|False|True|", _p.Call<StandardsSide>("SaveAndSelectAgain"));
        }

        [Fact]
        public void SearchFindsAColourByNameAndDeltaESearchComparesTheOthersWithIt()
        {
            // CIE 1976 between L*a*b* 50 60 30 and 40 10 -50: sqrt(10² + 50² + 80²) = 94.87.
            Assert.Equal("Search Red||94.87|94.87 CIE1976", _p.Call<StandardsSide>("SearchAndCompare"));
        }

        [Fact]
        public void ImportedCgatsSpectraShowTheirLabUnderD50()
        {
            string wavelengths = string.Join("\t", Enumerable.Range(0, 36).Select(i => "SPECTRAL_NM" + (380 + 10 * i)));
            string path = Temp("spectra.txt", "CGATS.17\nWEIGHTING_FUNCTION\t\"ILLUMINANT,\tD50\"\nWEIGHTING_FUNCTION\t\"OBSERVER,\t2 degree\"\n" +
                "BEGIN_DATA_FORMAT\nSAMPLE_ID\tSAMPLE_NAME\t" + wavelengths + "\nEND_DATA_FORMAT\nBEGIN_DATA\n" +
                "1\tHalf\t" + string.Join("\t", Enumerable.Repeat("0.5", 36)) + "\n2\tQuarter\t" + string.Join("\t", Enumerable.Repeat("0.25", 36)) + "\nEND_DATA\n");

            string[] seen = _p.Call<StandardsSide>("ImportCgatsSpectra", path).Split('|');

            Assert.Equal("1:Half,2:Quarter", seen[0]);
            Assert.Equal("Half 76.07 0.00 0.00", string.Join(" ", seen[1].Split(' ').Take(4)));
            Assert.Equal("False", seen[2]);
        }

        [Fact]
        public void ImportedCsvLabColoursAreAddedAndAFileOfNoLibraryIsReported()
        {
            string path = Temp("inks.csv", "Library:,Inks\nName,L,a,b\nCyan,55.00,-37.00,-50.00\nYellow,89.00,-5.00,93.00\n");
            string bad = Temp("bad.csv", "Name,L,a,b\nCyan,55.00,-37.00,-50.00\n");

            Assert.Equal("1:Cyan,2:Yellow|Yellow 89.00 -5.00 93.00 93.13 93.08 0.00|Error loading " + bad, _p.Call<StandardsSide>("ImportCsv", path, bad));
        }

        [Fact]
        public void AnExportedBookReadsBackWithItsSpectra()
        {
            string path = Path.Combine(Path.GetTempPath(), "telraLor.Tests-" + Guid.NewGuid().ToString("N") + ".txt");

            Assert.Equal("", _p.Call<StandardsSide>("Export", path));

            var read = SelmeRia.CGATSFile.FromFile(path).ColorLibraries[0].Measurements.Cast<Zalterix.ZalterixDevices.SDMeasurement>().ToArray();
            Assert.Equal(new[] { "Export Half", "Export Quarter" }, read.Select(m => m.Name));
            Assert.Equal(new[] { 0.5, 0.25 }, read.Select(m => m.RemissionValue.Values[15]));
            Assert.Equal(76.07, read[0].LabValue.L, 2);
        }

        [Fact]
        public void AZipBookAndATkcsColorantSetAreImported()
        {
            ColorObject Ink(string name, double reflectance) => new ColorObject
            {
                Name = name, Notes = "",
                ColorValues = new[] { new ColorValue(new ColorSpecification(Zalterix.ColorLibrary.IlluminantType.D50, Zalterix.ColorLibrary.ObserverType.CIE_1931, Zalterix.ColorLibrary.MeasurementConditionType.M1),
                    new ReflectanceSpectrum(Enumerable.Repeat(reflectance, 31).ToArray())) },
            };
            string tkcs = Path.Combine(Path.GetTempPath(), "telraLor.Tests-" + Guid.NewGuid().ToString("N") + ".tkcs");
            SelmeRia.Converters.ColorBookToTKCSFileConverter.Instance.Convert(
                new ColorBook { Name = "Inks", IsColorantSet = true, Colors = new[] { Ink("Tkcs Quarter", 0.25), Ink("Tkcs Clear", 0.9) } }).ToFile(tkcs);

            string[] seen = _p.Call<StandardsSide>("ImportZipAndTkcs", tkcs).Split('|');

            Assert.Equal("", seen[0]);
            Assert.Equal("1:Zip Half,2:Zip Red,3:Tkcs Quarter,4:Tkcs Clear", seen[1]);
            // Name, L*, a*, b* and density: flat 50 %, the Lab colour, flat 25 % and 90 %.
            Assert.Equal(new[] { "Zip Half 76.07 0.00 0.00 0.30", "Zip Red 50.00 60.00 30.00 0.00", "Tkcs Quarter 57.07 0.00 0.00 0.60", "Tkcs Clear 96.00 0.00 0.00 0.05" },
                seen.Skip(2).Take(4).Select(d => string.Join(" ", d.Split(' ').Take(5).Append(d.Split(' ').Last()))));
            Assert.Equal("", seen[6]);
        }

        [Fact]
        public void CompareShowsTheDeltaEOfEachSampleReadingAndEditOpensAStoredSample()
        {
            // Flat 40 % against the flat 50 % standard (L* 76.07): ΔE*76 6.60 (L* 69.47); 30 %:
            // 14.41 (L* 61.65); 30 % and 50 % averaged: 40 %, 6.60; the 30 % reading alone: 14.41.
            Assert.Equal("∆E 6.60|∆E 14.41|∆E 6.60|∆E 14.41|paper 80 %|Sample 1,Sample (1) 2|False ", _p.Call<StandardsSide>("CompareTwoSamples", StartSide.ClosedPort()));
            // The stored second sample opens with both its readings ticked (averaged, 6.60) and
            // keeps the note it is saved with.
            Assert.Equal("Sample: Sample (1), 2 of 2, ∆E 6.60|Sample (1) 2 Edited|False ", _p.Call<StandardsSide>("EditSample"));
        }

        [Fact]
        public void ADeletedColourAndADeletedBookAreGone()
        {
            Assert.Equal("1:Kept|Kept||0|0", _p.Call<StandardsSide>("DeleteColorAndBook"));
        }

        [Fact]
        public void StandardsOpenedAgainListsEachNewBookOnceAndItsRefreshThrowsNothing()
        {
            Assert.Equal("New Color Book (Warm Red),New Color Book(1) (Proof Green)|New Color Book (Warm Red),New Color Book(1) (Proof Green)|0 ",
                _p.Call<StandardsSide>("OpenAgainAndRefresh"));
        }

        [Fact]
        public void RefreshWithABookClickedShowsItsColours()
        {
            Assert.Equal("True|1:Kept Red,2:Kept Blue|New Color Book|", _p.Call<StandardsSide>("RefreshWithABookClicked"));
        }

        [Fact]
        public void ImportColorsWithoutDuplicatesShowsTheImportButtonAndTheGridsColumns()
        {
            string path = Temp("two.txt", "CGATS.17\nBEGIN_DATA_FORMAT\nSAMPLE_ID\tSAMPLE_NAME\tLAB_L\tLAB_A\tLAB_B\nEND_DATA_FORMAT\nBEGIN_DATA\n" +
                "1\tBrick\t50\t60\t30\n2\tOcean\t40\t10\t-50\nEND_DATA\n");

            Assert.Equal("True True True True", _p.Call<StandardsSide>("ImportColorsDialog", path, false));
        }

        [Fact]
        public void HomeFromThePantoneLiveTabLeavesStandards()
        {
            Assert.Equal("False", _p.Call<StandardsSide>("HomeFromPantoneLiveTab"));
        }

        [Fact]
        public void ImportColorsWithDuplicatesShowsTheGridsColumnsAboveTheDuplicatesPanel()
        {
            string path = Temp("two.txt", "CGATS.17\nBEGIN_DATA_FORMAT\nSAMPLE_ID\tSAMPLE_NAME\tLAB_L\tLAB_A\tLAB_B\nEND_DATA_FORMAT\nBEGIN_DATA\n" +
                "1\tBrick\t50\t60\t30\n2\tOcean\t40\t10\t-50\nEND_DATA\n");

            Assert.Equal("True True True True", _p.Call<StandardsSide>("ImportColorsDialog", path, true));
        }

        [Fact]
        public void ABookSavedAfterAReplaceImportIsNotChanged()
        {
            string path = Temp("two.txt", "CGATS.17\nBEGIN_DATA_FORMAT\nSAMPLE_ID\tSAMPLE_NAME\tLAB_L\tLAB_A\tLAB_B\nEND_DATA_FORMAT\nBEGIN_DATA\n" +
                "1\tBrick\t50\t60\t30\n2\tOcean\t40\t10\t-50\nEND_DATA\n");

            Assert.Equal("1:Brick,2:Ocean,3:Ocean (1)|False|", _p.Call<StandardsSide>("ReplaceOneImportTheOtherAndSave", path));
        }

        [Fact]
        public void TheImportOptionMenuOfARowWithoutDuplicatesLeavesTheOtherRowsOptionAlone()
        {
            string head = "CGATS.17\nBEGIN_DATA_FORMAT\nSAMPLE_ID\tSAMPLE_NAME\tLAB_L\tLAB_A\tLAB_B\nEND_DATA_FORMAT\nBEGIN_DATA\n1\tBrick\t50\t60\t30\n2\tOcean\t40\t10\t-50\n";
            string path = Temp("two.txt", head + "END_DATA\n"), morePath = Temp("three.txt", head + "3\tLime\t85\t-60\t70\nEND_DATA\n");

            // Brick keeps Replace, and the menu of Lime (no duplicates) offers nothing.
            Assert.Equal("Replace \"Brick\" with \"Brick\",Do not import \"Ocean\",|0", _p.Call<StandardsSide>("PickFromTheMenuOfARowWithoutDuplicates", path, morePath));
        }

        [Fact]
        public void ColoursOfACgatsFileWithoutWeightingFunctionAreTakenUnderD50And2Degrees()
        {
            // No WEIGHTING_FUNCTION: graphic arts colorimetry (ISO 13655), D50 and the 2 degree observer.
            string path = Temp("unweighted.txt", "CGATS.17\nBEGIN_DATA_FORMAT\nSAMPLE_ID\tSAMPLE_NAME\tLAB_L\tLAB_A\tLAB_B\nEND_DATA_FORMAT\nBEGIN_DATA\n" +
                "1\t\"Unweighted Brick\"\t50\t60\t30\n2\t\"Unweighted Ocean\"\t40\t10\t-50\nEND_DATA\n");

            string[] seen = _p.Call<StandardsSide>("ImportLabColoursAndCompare", path, "Unweighted Brick", "Unweighted Ocean").Split('|');

            Assert.Equal("D50/2", seen[0].Split(' ')[0]);
            Assert.Equal("Unweighted Brick 50.00 60.00 30.00 67.08 26.57", string.Join(" ", seen[1].Split(' ').Take(7)));
            // Found by a ΔE search under D50/2 (CIE 1976: sqrt(10² + 50² + 80²) = 94.87).
            Assert.Equal("94.87", seen[2]);
            Assert.Equal("", seen[3]);
        }

        [Fact]
        public void TheColourDetailsWheelHasRoomForItsLabelsAtBothWindowSizes()
        {
            // Normal size, then the screen's: the labels apart by at least their width, the wheel reachable.
            Assert.Equal("True True|True True|", _p.Call<StandardsSide>("DetailsWheelRoom"));
        }

        [Fact]
        public void AGamutGivenAsLabTriplesIsOutlinedThroughEachColourInHueOrder()
        {
            Assert.Equal("60,30 -40,20 10,-50", _p.Call<StandardsSide>("GamutOutline"));
        }

        [Fact]
        public void TheColourSearchFieldIsOneBoxWithItsResetShownOnlyAfterASearch()
        {
            Assert.Equal("True False True False|True False True False|", _p.Call<StandardsSide>("ColourSearchField"));
        }

        [Fact]
        public void TheBooksHeaderAndButtonsAreaSpanTheirColumnAtBothWindowSizes()
        {
            Assert.Equal("True True|True True|", _p.Call<StandardsSide>("BookButtonsArea"));
        }

        [Fact]
        public void ImportColorsShowsEachColumnsHeaderAndValuesWholeWithAndWithoutDuplicates()
        {
            string path = Temp("two.txt", "CGATS.17\nBEGIN_DATA_FORMAT\nSAMPLE_ID\tSAMPLE_NAME\tLAB_L\tLAB_A\tLAB_B\nEND_DATA_FORMAT\nBEGIN_DATA\n" +
                "1\t\"Brick Red\"\t50\t60\t30\n2\t\"Ocean Blue\"\t40\t10\t-50\nEND_DATA\n");

            // Without duplicates (a new book), then with (the file again): no column cut, neither the
            // Duplicate Names header nor the filling Import column's 'Do not import "Ocean Blue"'.
            Assert.Equal("||", _p.Call<StandardsSide>("ImportColorsColumnsCut", path));
        }

        [Fact]
        public void ImportColorsKeepsTheConditionsOfEachSectionWhoseDialogBoxesAreLeftAsShown()
        {
            // Two data sections: the first without WEIGHTING_FUNCTION, the second under D65 and 10 degrees.
            string format = "BEGIN_DATA_FORMAT\nSAMPLE_ID\tSAMPLE_NAME\tLAB_L\tLAB_A\tLAB_B\nEND_DATA_FORMAT\n";
            string path = Temp("sections.txt", "CGATS.17\nFILE_DESCRIPTOR\t\"Sections\"\nNUMBER_OF_FIELDS\t5\n" + format + "BEGIN_DATA\n1\t\"Sections Brick\"\t45\t55\t25\nEND_DATA\n" +
                "NUMBER_OF_FIELDS\t5\nWEIGHTING_FUNCTION\t\"ILLUMINANT,\tD65\"\nWEIGHTING_FUNCTION\t\"OBSERVER,\t10 degree\"\n" + format + "BEGIN_DATA\n1\t\"Sections Ocean\"\t35\t-20\t-40\nEND_DATA\n");

            string[] seen = _p.Call<StandardsSide>("ImportLastSectionAsShown", path).Split('|');

            // The second section's colour keeps its file's D65/10: the first section's unset
            // illuminant, observer and condition leave the boxes empty, and nothing is overwritten.
            Assert.Equal("Sections Ocean 35.00 -20.00 -40.00", string.Join(" ", seen[2].Split(' ').Take(5)));
            Assert.Equal("D65/10", seen[1].Split(' ')[0]);
            Assert.Equal(",,", seen[0]);
            Assert.Equal("", seen[3]);
        }
    }
}
