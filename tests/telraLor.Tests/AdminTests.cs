using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zalterix.Object;

namespace telraLor.Tests
{
    /// <summary>
    /// The Admin module, in the program's domain: its window, tabs and dialogs driven through
    /// their own controls and handlers; answers come back as text.
    /// </summary>
    public sealed class AdminSide : ProgramSide
    {
        private static AdminWindow Admin => AdminWindow.GlobalAdminWindow;

        internal static void Click(Control control) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });

        private static Label[] Tabs => Field<Control>(Admin, "tabBar1").Controls.OfType<Label>().Where(l => l.Name.StartsWith("tab") && l.Visible).OrderBy(l => l.Top).ToArray();

        private static UserControl ShownPanel => Admin.Controls.OfType<UserControl>().Single(c => c.Visible);

        /// <summary>Clicks the tab with this title and returns the panel it shows.</summary>
        internal static T SelectTab<T>(string title) where T : Control
        {
            Click(Tabs.Single(t => t.Text == title));
            return (T)(Control)ShownPanel;
        }

        /// <summary>
        /// Opens Admin from the home panel, does the work in it, and goes back with the navigation
        /// bar's Home button, where the next test begins.
        /// </summary>
        internal static string InAdmin(Func<string> work)
        {
            OpenModule("Admin");
            try
            {
                return work();
            }
            finally
            {
                OnUi(() => Click(Field<Control>(Field<Control>(Admin, "navBar1"), "homeButton")));
            }
        }

        /// <summary>
        /// Clicks (without waiting) what opens a modal dialog T, runs work in the dialog once it is
        /// up, then waits until the click's handler has returned.
        /// </summary>
        internal string InDialog<T>(Action click, Func<T, string> work) where T : Form
        {
            IAsyncResult clicked = Home.BeginInvoke(click);
            T dlg = Shown<T>(clicked);
            string seen = OnUi(() => work(dlg));
            Closed<T>(clicked);
            return seen;
        }

        private T Shown<T>(IAsyncResult clicked) where T : Form
        {
            DateTime until = DateTime.Now.AddSeconds(30);
            T dlg;
            while ((dlg = OnUi(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible))) == null)
            {
                if (clicked.IsCompleted) Home.EndInvoke(clicked);
                if (DateTime.Now > until || clicked.IsCompleted) throw new TimeoutException(typeof(T).Name + " did not open: " + MessageBoxes);
                Thread.Sleep(100);
            }
            return dlg;
        }

        private static void Closed<T>(IAsyncResult clicked)
        {
            if (!clicked.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(30)))
                throw new TimeoutException(typeof(T).Name + " did not close");
            Home.EndInvoke(clicked);
        }

        /// <summary>
        /// Opens a dialog T, types with type what its OK refuses and clicks OK, then closes it:
        /// "T:open after OK|what it shows then" (typed reads it).
        /// </summary>
        private string Refused<T>(Action open, Action<T> type, Func<T, string> typed) where T : Form
        {
            IAsyncResult clicked = Home.BeginInvoke(open);
            T dlg = Shown<T>(clicked);
            OnUi(() => { type(dlg); ((Button)dlg.AcceptButton).PerformClick(); });
            string seen = OnUi(() => typeof(T).Name + ":" + dlg.Visible + "|" + typed(dlg));
            OnUi(() => { if (dlg.Visible) dlg.Close(); });
            Closed<T>(clicked);
            return seen;
        }

        internal static string Ok(Form dlg, string seen = "")
        {
            Field<Button>(dlg, "okButton").PerformClick();
            return seen;
        }

        private static string Cancel(Form dlg, string seen = "")
        {
            Field<Button>(dlg, "cancelButton").PerformClick();
            return seen;
        }

        /// <summary>A property of the object that an AdminObjectDlg edits in its grid.</summary>
        internal static PropertyDescriptor GridProperty(AdminObjectDlg dlg, string name)
        {
            return TypeDescriptor.GetProperties(Field<PropertyGrid>(dlg, "propertyGrid").SelectedObject)[name];
        }

        internal static string Rows(DataGridView grid, int column) =>
            string.Join(";", grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)));

        /// <summary>The groups of the anilox table of this name, as its row shows them.</summary>
        private static string Groups(DataGridView tables, string name) =>
            Convert.ToString(tables.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[0].Value) == name).Cells[3].Value);

        /// <summary>
        /// Opens Admin from the home panel: "window shown|wait box up|weight unit|tabs out of
        /// view|panels shown by the tabs, in tab order|ColorDrive job fields|message boxes".
        /// </summary>
        public string OpenAdmin()
        {
            ClearMessageBoxes();
            return InAdmin(() => OnUi(() =>
            {
                Control bar = Field<Control>(Admin, "tabBar1");
                string hidden = string.Join(",", Tabs.Where(t => t.Bottom > bar.ClientSize.Height || t.Right > bar.ClientSize.Width).Select(t => t.Text));
                string panels = string.Join(",", Tabs.Select(t => { Click(t); return ShownPanel.GetType().Name; }));
                object unit = Field<ComboBox>(Field<Control>(Admin, "adminSmartInkPanel1"), "weightUnitsComboBox").SelectedItem;
                string colorDrive = Rows(Field<DataGridView>(Field<Control>(Admin, "adminColorDrivePanel1"), "jobInfoGridView"), 2);
                return string.Join("|", Admin.Visible, WaitDlg.ShowingStaticWaitMessage, unit ?? "none", hidden, panels, colorDrive) + "|" + MessageBoxes;
            }));
        }

        /// <summary>
        /// Picks a substrate delta type in the tolerances dialog and opens the dialog again:
        /// "type shown again|stored SubstrateUseDeltaE".
        /// </summary>
        public string StoreSubstrateDeltaType(int menuItem)
        {
            return InAdmin(() =>
            {
                Func<Button> edit = () => Field<Button>(SelectTab<AdminTolerancesPanel>("Tolerances"), "editButton");
                InDialog<AdminTolerancesDlg>(() => edit().PerformClick(), dlg =>
                {
                    Field<ComboBox>(dlg, "subDeltaTypeComboBox").SelectedIndex = menuItem;
                    return Ok(dlg);
                });
                string shown = InDialog<AdminTolerancesDlg>(() => edit().PerformClick(),
                    dlg => Cancel(dlg, Field<ComboBox>(dlg, "subDeltaTypeComboBox").Text));
                return shown + "|" + OnUi(() => ChromaDatabase.GlobalChromaDatabase.GetTolerance(false, true).SubstrateUseDeltaE);
            });
        }

        /// <summary>
        /// Switches ColorDrive on and gives the Brand field its values (comma-separated) through
        /// the job info edit, then validates: "brand values shown|job field names|message boxes".
        /// </summary>
        public string EditBrandAndValidate(string values)
        {
            return InAdmin(() =>
            {
                ClearMessageBoxes();
                AdminColorDrivePanel panel = OnUi(() => SelectTab<AdminColorDrivePanel>("ColorDrive"));
                DataGridView jobs = OnUi(() => Field<DataGridView>(panel, "jobInfoGridView"));
                InDialog<AdminJobInfoDlg>(() =>
                {
                    Field<CheckBox>(panel, "enableCheckBox").Checked = true;
                    jobs.Rows.Cast<DataGridViewRow>().First(r => ((FieldType)r.Cells[0].Value).Name == "Brand").Selected = true;
                    Field<Button>(panel, "jobEditButton").PerformClick();
                }, dlg =>
                {
                    Field<TextBox>(dlg, "valuesTextBox").Text = values.Replace(",", Environment.NewLine);
                    return Ok(dlg);
                });
                return OnUi(() =>
                {
                    string brand = jobs.Rows.Cast<DataGridViewRow>().First(r => ((FieldType)r.Cells[0].Value).Name == "Brand").Cells[3].Value as string;
                    Field<Button>(panel, "validateButton").PerformClick();
                    return brand + "|" + Rows(jobs, 2);
                }) + "|" + MessageBoxes;
            });
        }

        /// <summary>
        /// Adds a custom ColorDrive field and edits it through the custom grid's context menu, then
        /// asks to delete it: "rows after new|rows after edit|message boxes".
        /// </summary>
        public string CustomFieldThroughTheMenu(string name, string newName)
        {
            return InAdmin(() =>
            {
                ClearMessageBoxes();
                AdminColorDrivePanel panel = OnUi(() => SelectTab<AdminColorDrivePanel>("ColorDrive"));
                DataGridView custom = OnUi(() => Field<DataGridView>(panel, "customInfoGridView"));
                Func<int, Action> menu = i => () => Field<ContextMenuStrip>(panel, "customInfoContextMenu").Items[i].PerformClick();
                InDialog<AdminJobInfoDlg>(menu(0), dlg =>
                {
                    Field<TextBox>(dlg, "nameTextBox").Text = name;
                    return Ok(dlg);
                });
                string added = OnUi(() => Rows(custom, 2));
                InDialog<AdminJobInfoDlg>(menu(2), dlg =>
                {
                    Field<TextBox>(dlg, "nameTextBox").Text = newName;
                    return Ok(dlg);
                });
                string edited = OnUi(() => Rows(custom, 2));
                OnUi(menu(1));
                return added + "|" + edited + "|" + MessageBoxes;
            });
        }

        /// <summary>
        /// Opens a new anilox table (the group list is read) and cancels it, adds a group on the
        /// Groups tab, then adds a table in every group offered (admin sees the tables of its own
        /// groups); renames the group: "groups offered|table's groups|table's groups after the
        /// rename".
        /// </summary>
        public string GroupOfferedToAnilox(string group, string table, string renamed)
        {
            return InAdmin(() =>
            {
                Control anilox = null;
                Action addTable = () =>
                {
                    anilox = SelectTab<ChromaAdmin.AdminAniloxInfoPanel>("Anilox");
                    Field<Button>(anilox, "aniloxAddButton").PerformClick();
                };
                InDialog<ChromaAdmin.AdminAniloxInfoDlg>(addTable, dlg => Cancel(dlg));
                InDialog<AdminObjectDlg>(() => Field<Button>(SelectTab<AdminGroupsPanel>("Groups"), "addButton").PerformClick(), dlg =>
                {
                    GridProperty(dlg, "Name").SetValue(Field<PropertyGrid>(dlg, "propertyGrid").SelectedObject, group);
                    return Ok(dlg);
                });
                string offered = InDialog<ChromaAdmin.AdminAniloxInfoDlg>(addTable, dlg =>
                {
                    Field<TextBox>(dlg, "nameBox").Text = table;
                    CheckedListBox groups = Field<CheckedListBox>(dlg, "groupsList");
                    string names = string.Join(",", groups.Items.Cast<object>());
                    for (int i = 0; i < groups.Items.Count; i++)
                        groups.SetItemChecked(i, true);
                    return Ok(dlg, names);
                });
                string stored = OnUi(() => Groups(Field<DataGridView>(anilox, "aniloxGridView"), table));
                InDialog<AdminObjectDlg>(() =>
                {
                    AdminGroupsPanel groups = SelectTab<AdminGroupsPanel>("Groups");
                    Field<DataGridView>(groups, "gridView").Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == group).Selected = true;
                    Field<Button>(groups, "editButton").PerformClick();
                }, dlg =>
                {
                    GridProperty(dlg, "Name").SetValue(Field<PropertyGrid>(dlg, "propertyGrid").SelectedObject, renamed);
                    return Ok(dlg);
                });
                return offered + "|" + stored + "|" + OnUi(() =>
                {
                    SelectTab<ChromaAdmin.AdminAniloxInfoPanel>("Anilox").LoadFromDatabase(ChromaDatabase.GlobalChromaDatabase);
                    return Groups(Field<DataGridView>(anilox, "aniloxGridView"), table);
                });
            });
        }

        /// <summary>
        /// A value that each Admin dialog with a check refuses (a user without a role, a role name
        /// in use, a score card with both metric values 0, a job field without a name, ColorDrive
        /// without a server address, an anilox table name in use, a group name in use):
        /// "dialog:open|typed value;...|message boxes".
        /// </summary>
        public string RefusedValues()
        {
            ClearMessageBoxes();
            return InAdmin(() =>
            {
                Func<string, string, Action> click = (tab, button) => () => Field<Button>(SelectTab<Control>(tab), button).PerformClick();
                Func<Form, string, TextBox> box = (dlg, name) => Field<TextBox>(dlg, name);
                InDialog<ChromaAdmin.AdminAniloxInfoDlg>(click("Anilox", "aniloxAddButton"), dlg => { box(dlg, "nameBox").Text = "Flexo 1"; return Ok(dlg); });
                return string.Join(";",
                    Refused<AdminUserDlg>(click("Users", "addButton"), dlg => box(dlg, "nameTextBox").Text = "Ann", dlg => box(dlg, "nameTextBox").Text),
                    Refused<AdminRoleDlg>(click("Roles", "addButton"), dlg => box(dlg, "nameTextBox").Text = "Administrator", dlg => box(dlg, "nameTextBox").Text),
                    Refused<AdminScoreCardDlg>(click("Score Cards", "addButton"), dlg =>
                    {
                        Field<NumericUpDown>(dlg, "worstMetricDial").Value = 0;
                        Field<NumericUpDown>(dlg, "bestScoreDial").Value = 90;
                    }, dlg => Field<NumericUpDown>(dlg, "bestScoreDial").Value.ToString("0")),
                    Refused<AdminJobInfoDlg>(click("Job Fields", "addButton"), dlg => box(dlg, "valuesTextBox").Text = "Gloss" + Environment.NewLine + "Matt",
                        dlg => string.Join(",", box(dlg, "valuesTextBox").Lines)),
                    Refused<AdminColorDriveAdvancedDlg>(() =>
                    {
                        Control panel = SelectTab<Control>("ColorDrive");
                        Field<CheckBox>(panel, "enableCheckBox").Checked = true;
                        Field<TabControl>(panel, "tabControl1").SelectedTab = Field<TabPage>(panel, "advancedPage");
                        click("ColorDrive", "advancedEditButton")();
                    }, dlg => { dlg.ServerType = "Test"; dlg.ServerAddress = ""; }, dlg => dlg.ServerType),
                    Refused<ChromaAdmin.AdminAniloxInfoDlg>(click("Anilox", "aniloxAddButton"), dlg => box(dlg, "nameBox").Text = "Flexo 1", dlg => box(dlg, "nameBox").Text),
                    Refused<AdminObjectDlg>(click("Groups", "addButton"), dlg => GridProperty(dlg, "Name").SetValue(Field<PropertyGrid>(dlg, "propertyGrid").SelectedObject, "Default"),
                        dlg => (string)GridProperty(dlg, "Name").GetValue(Field<PropertyGrid>(dlg, "propertyGrid").SelectedObject)))
                    + "|" + MessageBoxes;
            });
        }

        /// <summary>
        /// In a new anilox table adds the entries 3 in the first units and 3 in the second (one
        /// reading each), then edits the second, changes only its units to the first and clicks
        /// OK; the table is cancelled: "measure dialog:open after OK|units shown|entries
        /// listed|message boxes".
        /// </summary>
        public string AniloxEntryGivenAnotherEntrysUnits()
        {
            ClearMessageBoxes();
            return InAdmin(() =>
            {
                IAsyncResult opened = Home.BeginInvoke((Action)(() => Field<Button>(SelectTab<Control>("Anilox"), "aniloxAddButton").PerformClick()));
                ChromaAdmin.AdminAniloxInfoDlg info = Shown<ChromaAdmin.AdminAniloxInfoDlg>(opened);
                foreach (int units in new[] { 0, 1 })
                    InDialog<ChromaAdmin.AdminAniloxMeasureDlg>(() => Field<Button>(info, "addButton").PerformClick(), dlg =>
                    {
                        Field<TextBox>(dlg, "aniloxVolumeValue").Text = "3";
                        Field<ComboBox>(dlg, "unitsComboBox").SelectedIndex = units;
                        dlg.Densities = new[] { 1.2 };
                        return Ok(dlg);
                    });
                DataGridView entries = Field<DataGridView>(info, "entriesGridView");
                string refused = Refused<ChromaAdmin.AdminAniloxMeasureDlg>(() =>
                {
                    entries.Rows[1].Selected = true;
                    Field<Button>(info, "editButton").PerformClick();
                }, dlg => Field<ComboBox>(dlg, "unitsComboBox").SelectedIndex = 0, dlg => Field<ComboBox>(dlg, "unitsComboBox").Text);
                string listed = OnUi(() => Rows(entries, 0));
                OnUi(() => Cancel(info));
                Closed<ChromaAdmin.AdminAniloxInfoDlg>(opened);
                return refused + "|" + listed + "|" + MessageBoxes;
            });
        }

        /// <summary>
        /// Adds a cup size through the SmartInk tab's New and picks the unit among those the cup
        /// dialog offers: "units offered|unit box read-only|cups listed".
        /// </summary>
        public string AddCup(double volume, string units)
        {
            return InAdmin(() =>
            {
                string offered = InDialog<AdminObjectDlg>(
                    () => Field<Button>(SelectTab<ChromaAdmin.AdminSmartInkPanel>("SmartInk Options"), "addButton").PerformClick(),
                    dlg =>
                    {
                        object cup = Field<PropertyGrid>(dlg, "propertyGrid").SelectedObject;
                        PropertyDescriptor unit = GridProperty(dlg, "Units");
                        string seen = string.Join(",", unit.Converter.GetStandardValues().Cast<object>()) + "|" + unit.Converter.GetStandardValuesExclusive();
                        GridProperty(dlg, "Volume").SetValue(cup, volume);
                        unit.SetValue(cup, units);
                        return Ok(dlg, seen);
                    });
                return offered + "|" + OnUi(() => Rows(Field<DataGridView>(ShownPanel, "gridView"), 0) + "/" + Rows(Field<DataGridView>(ShownPanel, "gridView"), 1));
            });
        }

        /// <summary>Clicks the grid's row with the mouse, in its first shown cell, as a user does.</summary>
        private static void ClickRow(DataGridView grid, DataGridViewRow row)
        {
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index, row.Index, false);
            var at = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0);
            foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { at });
        }

        /// <summary>
        /// Clicks the row, then the panel's Delete button answered OK: the rows then shown selected
        /// (the column given), "," between them.
        /// </summary>
        private static string DeleteRow(Control panel, string delButton, DataGridView grid, DataGridViewRow row, int column)
        {
            ClickRow(grid, row);
            StandardsSide.Answer(() => Field<Button>(panel, delButton).PerformClick(), ("MessageBox", f => f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick()));
            return string.Join(",", grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value));
        }

        /// <summary>
        /// Three score cards (tints ΔTVI 50%, best 11, 12 and 13) or three users (Ann 1, 2 and 3)
        /// stored, then on their Admin tab the second clicked and Delete answered OK; Edit then
        /// opens a dialog, which is cancelled: "rows shown selected (Best or Name)|the Best or user
        /// name in the dialog|message boxes" (the question is answered, not recorded). What is
        /// left is deleted.
        /// </summary>
        public string EditAfterDeletingTheSecondOfThree(string tab)
        {
            ChromaDatabase db = ChromaDatabase.GlobalChromaDatabase;
            bool users = tab == "Users";
            string[] names = { "Ann 1", "Ann 2", "Ann 3" };
            int[] ids = OnUi(() =>
            {
                int[] before = users ? db.GetUserList().Select(u => u.Id).ToArray() : db.GetScoreCards(true).Select(c => c.Id).ToArray();
                for (int i = 0; i < 3; i++)
                    if (users) db.AddUser(new User { Name = names[i], Password = "ann" });
                    else db.AddScoreCard(new ScoreCard { PatchType = (int)PatchType.PATCH_TYPE_TINTS, MetricType = (int)MetricType.METRIC_DTVI50, BestMetricValue = 11 + i, WorstMetricValue = 50 });
                return (users ? db.GetUserList().Select(u => u.Id) : db.GetScoreCards(true).Select(c => c.Id)).Except(before).OrderBy(id => id).ToArray();
            });
            ClearMessageBoxes();
            return InAdmin(() =>
            {
                Control panel = OnUi(() => SelectTab<Control>(tab));
                DataGridView grid = Field<DataGridView>(panel, "gridView");
                Func<object, int> id = item => users ? ((User)item).Id : ((ScoreCard)item).Id;
                string selected = OnUi(() => DeleteRow(panel, "delButton", grid, grid.Rows.Cast<DataGridViewRow>().Single(r => id(r.Tag) == ids[1]), users ? 0 : 2));
                string opened = users
                    ? InDialog<AdminUserDlg>(() => Field<Button>(panel, "editButton").PerformClick(), dlg => Cancel(dlg, Field<TextBox>(dlg, "nameTextBox").Text))
                    : InDialog<AdminScoreCardDlg>(() => Field<Button>(panel, "editButton").PerformClick(), dlg => Cancel(dlg, Field<NumericUpDown>(dlg, "bestMetricDial").Value.ToString("0")));
                OnUi(() =>
                {
                    foreach (int left in new[] { ids[0], ids[2] })
                        if (users) db.DeleteUser(left); else db.DeleteScoreCard(left);
                });
                return selected + "|" + opened + "|" + MessageBoxes;
            });
        }

        /// <summary>
        /// Three anilox tables (Anilox 1, 2 and 3) stored, then on Admin's Anilox tab the second
        /// clicked and Delete answered OK; Edit then opens the dialog, which is cancelled: "rows
        /// shown selected|the name in the dialog|message boxes". What is left is deleted.
        /// </summary>
        public string EditAfterDeletingTheSecondAnilox()
        {
            ChromaDatabase db = ChromaDatabase.GlobalChromaDatabase;
            int[] ids = OnUi(() => Enumerable.Range(1, 3).Select(i => db.AddAniloxLookupTable(new AniloxLookupTable { Name = "Anilox " + i })).ToArray());
            ClearMessageBoxes();
            return InAdmin(() =>
            {
                Control panel = OnUi(() => SelectTab<Control>("Anilox"));
                DataGridView grid = Field<DataGridView>(panel, "aniloxGridView");
                string selected = OnUi(() => DeleteRow(panel, "aniloxDelButton", grid, grid.Rows.Cast<DataGridViewRow>().Single(r => ((AniloxLookupTable)r.Cells[4].Value).Id == ids[1]), 0));
                string opened = InDialog<ChromaAdmin.AdminAniloxInfoDlg>(() => Field<Button>(panel, "aniloxEditButton").PerformClick(), dlg => Cancel(dlg, Field<TextBox>(dlg, "nameBox").Text));
                OnUi(() => Array.ForEach(new[] { ids[0], ids[2] }, left => db.DeleteAniloxLookupTable(new AniloxLookupTable { Id = left })));
                return selected + "|" + opened + "|" + MessageBoxes;
            });
        }

        /// <summary>
        /// Three ColorDrive custom fields (Custom 1, 2 and 3) stored, then on Admin's ColorDrive tab
        /// the second clicked and Delete answered OK; Edit then opens the dialog, which is
        /// cancelled: "rows shown selected|the name in the dialog|message boxes". What is left is
        /// deleted.
        /// </summary>
        public string EditAfterDeletingTheSecondCustomField()
        {
            ChromaDatabase db = ChromaDatabase.GlobalChromaDatabase;
            OnUi(() => Array.ForEach(new[] { 1, 2, 3 }, i => db.AddCustomJobField(new FieldType { Name = "Custom " + i, SendToColorDrive = true })));
            ClearMessageBoxes();
            return InAdmin(() =>
            {
                Control panel = OnUi(() => SelectTab<Control>("ColorDrive"));
                DataGridView grid = Field<DataGridView>(panel, "customInfoGridView");
                OnUi(() => { Field<CheckBox>(panel, "enableCheckBox").Checked = true; Field<TabControl>(panel, "tabControl1").SelectedTab = Field<TabPage>(panel, "customPage"); });
                string selected = OnUi(() => DeleteRow(panel, "customDeleteButton", grid, grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[2].Value == "Custom 2"), 2));
                string opened = InDialog<AdminJobInfoDlg>(() => Field<Button>(panel, "customEditButton").PerformClick(), dlg => Cancel(dlg, Field<TextBox>(dlg, "nameTextBox").Text));
                OnUi(() => Array.ForEach(db.SelectJobCustomFieldData(false, 0).FieldTypes.Where(f => f.Name.StartsWith("Custom ")).ToArray(), f => db.DeleteCustomJobField(f.Id)));
                return selected + "|" + opened + "|" + MessageBoxes;
            });
        }

        /// <summary>
        /// A process solids ΔE card and a spot solids ΔE card, with the same values, stored and
        /// listed on Admin's Score Cards tab: "their rows' Patch and Metric", then deleted.
        /// </summary>
        public string SolidsCardsListed()
        {
            ChromaDatabase db = ChromaDatabase.GlobalChromaDatabase;
            int[] ids = OnUi(() =>
            {
                int[] before = db.GetScoreCards(true).Select(c => c.Id).ToArray();
                foreach (MetricType metric in new[] { MetricType.METRIC_PROCESS_DE, MetricType.METRIC_SPOT_DE })
                    db.AddScoreCard(new ScoreCard { PatchType = (int)PatchType.PATCH_TYPE_SOLIDS, MetricType = (int)metric, BestMetricValue = 1, WorstMetricValue = 5, BestScoreValue = 100, WorstScoreValue = 10 });
                return db.GetScoreCards(true).Select(c => c.Id).Except(before).OrderBy(id => id).ToArray();
            });
            return InAdmin(() => OnUi(() =>
            {
                DataGridView grid = Field<DataGridView>(SelectTab<Control>("Score Cards"), "gridView");
                string listed = string.Join(";", grid.Rows.Cast<DataGridViewRow>().Where(r => ids.Contains(((ScoreCard)r.Tag).Id)).OrderBy(r => ((ScoreCard)r.Tag).Id)
                    .Select(r => r.Cells[0].Value + " " + r.Cells[1].Value));
                foreach (int id in ids)
                    db.DeleteScoreCard(id);
                return listed;
            }));
        }
    }

    [Collection("RunningProgram")]
    public class AdminTests
    {
        private readonly RunningProgram _p;

        public AdminTests(RunningProgram p)
        {
            _p = p;
            _p.SignIn();
        }

        [Fact]
        public void AdminOpensOnAFreshDatabaseWithEveryTabInView()
        {
            string[] seen = _p.Call<AdminSide>("OpenAdmin").Split('|');
            Assert.Equal(new[] { "True", "False", "none", "" }, seen.Take(4));
            string[] panels = seen[4].Split(',');
            Assert.True(panels.Length >= 12, seen[4]);
            Assert.Equal(panels.Length, panels.Distinct().Count());
            Assert.Contains("Brand", seen[5].Split(';'));
            Assert.Equal("", seen[6]);
        }

        [Fact]
        public void TheSubstrateDeltaTypeIsStoredAndShownAgain()
        {
            Assert.Equal("Delta L, Delta a, Delta b|False", _p.Call<AdminSide>("StoreSubstrateDeltaType", 1));
            Assert.Equal("Delta E|True", _p.Call<AdminSide>("StoreSubstrateDeltaType", 0));
        }

        [Fact]
        public void ARefusedValueKeepsItsDialogOpenWithWhatWasTyped()
        {
            Assert.Equal("AdminUserDlg:True|Ann;AdminRoleDlg:True|Administrator;AdminScoreCardDlg:True|90;AdminJobInfoDlg:True|Gloss,Matt;"
                + "AdminColorDriveAdvancedDlg:True|Test;AdminAniloxInfoDlg:True|Flexo 1;AdminObjectDlg:True|Default|Required field | Please enter a different name. | "
                + "The best and worst metric values cannot both be 0. | Required field | Required field | An anilox table named \"Flexo 1\" already exists. | "
                + "This name is already used.",
                _p.Call<AdminSide>("RefusedValues"));
        }

        [Fact]
        public void ColorDriveFieldsAreListedAndKeepTheirValuesAfterAnEdit()
        {
            string[] seen = _p.Call<AdminSide>("EditBrandAndValidate", "Acme,Bolt").Split('|');
            Assert.Equal("Acme, Bolt", seen[0]);
            Assert.Contains("Printer", seen[1].Split(';'));
            // Validate passes Brand and stops at the next list, which is still empty.
            Assert.Equal("Please enter a value for Printer.", seen[2]);
        }

        [Fact]
        public void TheCustomFieldMenuAddsEditsAndDeletes()
        {
            Assert.Equal("Plant|Site|Are you sure?", _p.Call<AdminSide>("CustomFieldThroughTheMenu", "Plant", "Site"));
        }

        [Fact]
        public void AGroupAddedOrRenamedIsOfferedToAnilox()
        {
            string[] seen = _p.Call<AdminSide>("GroupOfferedToAnilox", "Press room", "Gravure 1", "Press hall").Split('|');
            Assert.Contains("Press room", seen[0].Split(','));
            Assert.Equal(new[] { "Default, Press room", "Default, Press hall" }, seen.Skip(1));
        }

        [Fact]
        public void AnAniloxEntryEditedToTheUnitsOfAnEntryWithItsVolumeIsRefused()
        {
            Assert.Equal("AdminAniloxMeasureDlg:True|BCM|3.00 BCM;3.00 cm3/m2|Volume already exists.", _p.Call<AdminSide>("AniloxEntryGivenAnotherEntrysUnits"));
        }

        [Fact]
        public void CupUnitsAreAChoiceOfTheKnownUnits()
        {
            Assert.Equal("fl oz,mL|True|8/fl oz", _p.Call<AdminSide>("AddCup", 8.0, "fl oz"));
            Assert.Equal("fl oz,mL|True|8;250/fl oz;mL", _p.Call<AdminSide>("AddCup", 250.0, "mL"));
        }

        [Fact]
        public void AfterADeleteOneRowIsSelectedAndEditOpensIt()
        {
            Assert.Equal("13 → 100|13|", _p.Call<AdminSide>("EditAfterDeletingTheSecondOfThree", "Score Cards"));
            Assert.Equal("Ann 3|Ann 3|", _p.Call<AdminSide>("EditAfterDeletingTheSecondOfThree", "Users"));
        }

        [Fact]
        public void AfterADeleteInTheAniloxListOneRowIsSelectedAndEditOpensIt()
        {
            Assert.Equal("Anilox 3|Anilox 3|", _p.Call<AdminSide>("EditAfterDeletingTheSecondAnilox"));
        }

        [Fact]
        public void AfterADeleteInTheColorDriveCustomListOneRowIsSelectedAndEditOpensIt()
        {
            Assert.Equal("Custom 3|Custom 3|", _p.Call<AdminSide>("EditAfterDeletingTheSecondCustomField"));
        }

        [Fact]
        public void TheScoreCardListNamesSpotSolidsApartFromProcessSolids()
        {
            Assert.Equal("Solids (Process) dE;Solids (Spots) dE", _p.Call<AdminSide>("SolidsCardsListed"));
        }
    }
}
