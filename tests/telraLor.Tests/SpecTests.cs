using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using telraLor.ChromaSpec;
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

        internal static void Click(object owner, string button) => Field<Button>(owner, button).PerformClick();

        /// <summary>Clicks a button that opens a modal dialog, and returns the dialog once shown.</summary>
        private static readonly System.Collections.Generic.Dictionary<Form, IAsyncResult> s_clicks = new System.Collections.Generic.Dictionary<Form, IAsyncResult>();

        internal static T Open<T>(object owner, string button) where T : Form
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
        internal static bool Closed(Form form)
        {
            bool closed = s_clicks[form].AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(30));
            s_clicks.Remove(form);
            return closed && !OnUi(() => form.Visible);
        }

        /// <summary>Closes what a step left open and goes back to the home window.</summary>
        internal static void Leave()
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
        public string MakeTemplate(string name) => MakeTemplateWithout(name, "");

        /// <summary>As MakeTemplate, with these channels (comma between) unticked in Select Color Bar.</summary>
        public string MakeTemplateWithout(string name, string channels) => makeTemplate(name, null, storedBar(name + " bar", channels), toInksAndSave(fillAtRunTime));

        /// <summary>Chooses a stored bar of paper and the process solids, these channels unticked.</summary>
        private static Action<object> storedBar(string barName, string channels) => regions =>
        {
            OnUi(() => Db.AddColorBar(PaperAndSolids(barName)));
            SelectColorBarDlg bars = Open<SelectColorBarDlg>(regions, "addBarButton");
            OnUi(() =>
            {
                Field<DataGridView>(bars, "gridView").Rows.Cast<DataGridViewRow>().First(r => r.Cells.Cast<DataGridViewCell>().Any(c => barName.Equals(c.Value))).Selected = true;
                Field<RadioButton>(bars, "gearRadioButton").Checked = true;
                Click(bars, "nextButton");
                foreach (CheckBox channel in Field<Panel>(bars, "colorsPanel").Controls.OfType<CheckBox>().Where(c => channels.Split(',').Contains(c.Text)))
                    channel.Checked = false;
                Click(bars, "selectButton");
            });
            Closed(bars);
        };

        /// <summary>The inks step as MakeTemplate leaves it: every colour filled in at run time.</summary>
        private static string fillAtRunTime(SpecJobInksTolerancesPanel inks)
        {
            SpecJobInfoPanel.SetAllComboBoxesToFillInAtRunTime(inks.InksPanel);
            return "";
        }

        /// <summary>" fill at run time" where a colour menu of the inks step offers that entry.</summary>
        private static string fillAtRunTimeOffered(Control inks)
        {
            string entry = (string)typeof(SpecJobWindow).Assembly.GetType("telraLor.Strings.MasterLocalizationList")
                .GetProperty("FilledInAtRunTime", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
            bool offered(Control c) => c.Controls.Cast<Control>().Any(k => k is ComboBox box ? box.Items.Contains(entry) : offered(k));
            return offered(inks) ? " fill at run time" : "";
        }

        /// <summary>
        /// Stock width, Next, substrate and process solid Delta E on the metrics step (and its
        /// further work), Next, the inks step's work, then its Save: the metric rows offered (and
        /// what the metrics step's work saw), then what the inks step saw.
        /// </summary>
        private static Func<SpecJobWindow, object, string> toInksAndSave(Func<SpecJobInksTolerancesPanel, string> atInks, Func<object, string> atMetrics = null) => (editor, regions) => OnUi(() =>
        {
            Field<NumericUpDown>(regions, "stockWidthDial").Value = 500;
            Click(regions, "nextButton");
            object metrics = Field<object>(editor, "specJobMetricsPanel1");
            Field<CheckBox>(metrics, "substrateDECheckBox").Checked = true;
            Field<CheckBox>(metrics, "processSolidsDECheckBox").Checked = true;
            string rows = string.Join(",", new[] { "substrateRow", "solidsRow", "tintsRow", "overprintsRow", "grayBalanceRow" }.Where(r => Field<Control>(metrics, r).Visible)) + atMetrics?.Invoke(metrics);
            Click(metrics, "nextButton");
            var inks = Field<SpecJobInksTolerancesPanel>(editor, "specJobInksTolerancesPanel1");
            string seen = atInks(inks);
            Click(inks, "saveButton");
            return rows + seen;
        });

        /// <summary>
        /// As MakeTemplate, but the colour bar is a new one made in the colour bar editor (New on
        /// the bar list): the stock bar's process solids with paper and the first spot solid
        /// added by double-clicking their swatches into a row of 6, saved under the template's
        /// name + " bar"; with mistake, Save is pressed once with an empty second row added.
        /// </summary>
        public string MakeTemplateWithNewBar(string name, bool mistake) => makeTemplate(name, null, newBar(name, mistake), toInksAndSave(fillAtRunTime));

        /// <summary>
        /// As MakeTemplateWithNewBar (process solids and S1), with Spot Solids Delta E ticked on
        /// the metrics step: the metric rows offered end with "spot check box inside its row";
        /// where it closed, the stored template's spot solid Delta E follows.
        /// </summary>
        public string MakeSpotTemplate(string name)
        {
            string made = makeTemplate(name, null, newBar(name, false), toInksAndSave(fillAtRunTime, metrics =>
            {
                CheckBox spot = Field<CheckBox>(metrics, "spotSolidsDECheckBox");
                spot.Checked = true;
                return " " + (spot.Visible && Field<Control>(metrics, "solidsRow").ClientRectangle.Contains(spot.Bounds));
            }));
            return made.Contains(";") ? made + ";" + OnUi(() => stored(name).AllowSpotSolidsDE) : made;
        }

        /// <summary>As MakeTemplate; the metric rows offered end with "the step titles lie whole in the metrics step's step list".</summary>
        public string MakeTemplateLookingAtSteps(string name) => makeTemplate(name, null, storedBar(name + " bar", ""), toInksAndSave(fillAtRunTime, metrics =>
        {
            Control steps = Field<Control>(metrics, "wizardProgressIndicator1");
            return " " + steps.Controls.OfType<Label>().Where(l => l.Name.StartsWith("title")).All(l => steps.ClientRectangle.Contains(l.Bounds));
        }));

        /// <summary>
        /// A new bar made in the colour bar editor: the swatches (else paper and a spot) double-clicked
        /// into a row of that many patches, saved under the template's name, then chosen gear side.
        /// </summary>
        private static Action<object> newBar(string name, bool mistake, int perRow = 6, string[] swatches = null) => regions =>
        {
            SelectColorBarDlg bars = Open<SelectColorBarDlg>(regions, "addBarButton");
            SpecJobColorBarDlg barEditor = Open<SpecJobColorBarDlg>(bars, "addButton");
            OnUi(() =>
            {
                Field<NumericUpDown>(barEditor, "patchesPerRowDial").Value = perRow;
                foreach (string swatch in swatches ?? new[] { "PAP_swatch", "spotSolid_swatch1" })
                    DoubleClick(barEditor, swatch);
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
        };

        /// <summary>
        /// As MakeTemplate, but the name left empty: Save on the inks step (refused), Back to the
        /// info step, the name typed, Next through the colour bar step: "substrate and process
        /// solid Delta E ticked, metrics Next enabled", then Next and Save on the inks step.
        /// </summary>
        public string MakeTemplateAfterBackAndNext(string name) => makeTemplate(name, info => Field<TextBox>(info, "jobNameBox").Text = "",
            storedBar(name + " bar", ""), (editor, regions) =>
            {
                toInksAndSave(fillAtRunTime)(editor, regions);
                return OnUi(() =>
                {
                    var info = Field<SpecJobInfoPanel>(editor, "specJobInfoPanel1");
                    object metrics = Field<object>(editor, "specJobMetricsPanel1");
                    var inks = Field<SpecJobInksTolerancesPanel>(editor, "specJobInksTolerancesPanel1");
                    Click(inks, "backButton");
                    Click(metrics, "backButton");
                    Click(regions, "backButton");
                    Field<TextBox>(info, "jobNameBox").Text = name;
                    Click(info, "nextButton");
                    Click(regions, "nextButton");
                    string seen = $"{Field<CheckBox>(metrics, "substrateDECheckBox").Checked} {Field<CheckBox>(metrics, "processSolidsDECheckBox").Checked} {Field<Button>(metrics, "nextButton").Enabled}";
                    Click(metrics, "nextButton");
                    Click(inks, "saveButton");
                    return seen;
                });
            });

        private static void DoubleClick(object owner, string swatch) =>
            typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Field<Control>(owner, swatch), new object[] { EventArgs.Empty });

        /// <summary>
        /// Add in Spec, the name (and info's work) and Next on the info step, the bar chosen, then
        /// save's steps; waits until Save closed the editor or showed why it cannot save.
        /// </summary>
        private string makeTemplate(string name, Action<SpecJobInfoPanel> info, Action<object> chooseBar, Func<SpecJobWindow, object, string> save)
        {
            try
            {
                ClearMessageBoxes();
                var spec = (SpecWindow)OpenModule("Spec");
                SpecJobWindow editor = Open<SpecJobWindow>(spec, "jobAddButton");
                object regions = OnUi(() => Field<object>(editor, "specJobRegionsPanel1"));
                string groups = OnUi(() =>
                {
                    var infoPanel = Field<SpecJobInfoPanel>(editor, "specJobInfoPanel1");
                    Field<TextBox>(infoPanel, "jobNameBox").Text = name;
                    info?.Invoke(infoPanel);
                    Click(infoPanel, "nextButton");
                    return string.Join(",", infoPanel.SelectedGroups.Select(g => g.Name));
                });
                chooseBar(regions);
                string offered = save(editor, regions);
                // Save closes the editor, except where the program shows why it cannot save.
                DateTime until = DateTime.Now.AddSeconds(5);
                while (OnUi(() => editor.Visible) && DateTime.Now < until)
                    Thread.Sleep(200);
                bool closed = !OnUi(() => editor.Visible) && Closed(editor);
                string seen = string.Join("|", groups, offered, closed, MessageBoxes, Listed(spec).Split(',')[0]);
                return !closed ? seen : seen + ";" + OnUi(() =>
                {
                    Job job = stored(name);
                    return string.Join("|", job.ColorBar.Patches.Length, job.Standards.Length, job.IsVisionJob, job.AllowSubstrateDE, string.Join(",", job.Groups.Select(g => g.Name)));
                });
            }
            finally
            {
                Leave();
            }
        }

        /// <summary>The last stored template of that name, as the editor reads it.</summary>
        private static Job stored(string name)
        {
            DataRow row = Db.SelectAllJobIdNameList().Rows.Cast<DataRow>().Last(r => (string)r["Name"] == name);
            return Db.GetJob(null, (int)row["Id"], showWait: false, gettingTemplate: true);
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

        /// <summary>
        /// The template list after the filter dialog with the range of these dials (min, max) set
        /// from..to: "name:colours" listed, comma between.
        /// </summary>
        public string Filter(string minDial, string maxDial, int from, int to)
        {
            try
            {
                var spec = (SpecWindow)OpenModule("Spec");
                JobFilterDlg dlg = Open<JobFilterDlg>(Field<JobListGrid>(spec, "jobListGrid1"), "jobFilterButton");
                OnUi(() =>
                {
                    Field<NumericUpDown>(dlg, minDial).Value = from;
                    Field<NumericUpDown>(dlg, maxDial).Value = to;
                    Click(dlg, "applyButton");
                });
                Closed(dlg);
                string listed = OnUi(() => string.Join(",", List(spec).Rows.Cast<DataGridViewRow>().Select(r =>
                    r.Cells[(int)JobListGrid.JobColumn.name].Value + ":" + r.Cells[(int)JobListGrid.JobColumn.colors].Value)));
                OnUi(() => Field<JobListGrid>(spec, "jobListGrid1").RefreshJobList(true, true));
                return listed;
            }
            finally
            {
                Leave();
            }
        }

        /// <summary>
        /// The Spec filter dialog as it opens (the list hides its scans box): "every box shown
        /// lies whole in the dialog|scans shown|the ID box's labels".
        /// </summary>
        public string FilterDialog()
        {
            try
            {
                var spec = (SpecWindow)OpenModule("Spec");
                JobFilterDlg dlg = Open<JobFilterDlg>(Field<JobListGrid>(spec, "jobListGrid1"), "jobFilterButton");
                return OnUi(() =>
                {
                    var boxes = dlg.Controls.OfType<GroupBox>().Where(g => g.Visible).ToArray();
                    bool whole = boxes.Length == 5 && boxes.All(g => dlg.ClientRectangle.Contains(g.Bounds) && g.Controls.Cast<Control>().All(c => g.ClientRectangle.Contains(c.Bounds)));
                    return whole + "|" + Field<GroupBox>(dlg, "scansBox").Visible + "|" + Field<Label>(dlg, "label2").Text + Field<Label>(dlg, "label3").Text;
                });
            }
            finally
            {
                Leave();
            }
        }

        /// <summary>
        /// The job list of a module window ("Spec", "Press", "Reports") as it opens: "name column
        /// header|its width|the grid's width in the list|the Templates/Jobs bar shown".
        /// </summary>
        public string ListLayout(string module)
        {
            Form window = OpenModule(module);
            return OnUi(() =>
            {
                JobListGrid list = Field<JobListGrid>(window, "jobListGrid1");
                DataGridViewColumn name = list.jobGridView.Columns[(int)JobListGrid.JobColumn.name];
                string seen = name.HeaderText + "|" + (name.Width >= 150) + "|" + (list.jobGridView.Width >= list.Width - 20) + "|" + list.TemplatesJobsButton.Visible;
                HomeWin.GotoHome(window);
                return seen;
            });
        }

        /// <summary>
        /// A new template whose colour bar step holds one bar code only, saved from that step:
        /// as MakeTemplate, then the stored template's "bar codes in its markup".
        /// </summary>
        public string MakeBarCodeTemplate(string name) => makeTemplate(name, null, regions =>
        {
            BarCodeInfoDlg dlg = Open<BarCodeInfoDlg>(regions, "addBarCodeButton");
            OnUi(() => Click(dlg, "okButton"));
            Closed(dlg);
        }, (editor, regions) => OnUi(() =>
        {
            Field<NumericUpDown>(regions, "stockWidthDial").Value = 500;
            Click(regions, "saveButton");
            return "";
        }));

        /// <summary>
        /// As MakeTemplate, with Admin's tolerances for the substrate (Delta E 3) and the process
        /// solids (Delta E 4, density 0.1), the inks step's standard ISO 12647-2:2013 and its
        /// Tolerances tab shown before Save: MakeTemplate's answer with the tab's rows (standard,
        /// metric and value, ";" between) after the metric rows, then the stored template's
        /// tolerances. Admin's tolerances are put back afterwards.
        /// </summary>
        public string MakeIsoTemplate(string name)
        {
            GlobalTolerance admin = OnUi(() => Db.GetTolerance(false, true));
            var was = new object[] { admin.SubstrateUseDeltaE, admin.SubstrateDeltaE, admin.ProcessSolidsDeltaE, admin.ProcessSolidsDeltaD };
            Action<bool, double, double, double> set = (useDE, subDE, solidDE, solidDD) => OnUi(() =>
            {
                admin.SubstrateUseDeltaE = useDE;
                admin.SubstrateDeltaE = subDE;
                admin.ProcessSolidsDeltaE = solidDE;
                admin.ProcessSolidsDeltaD = solidDD;
                Db.UpdateTolerance(admin);
            });
            set(true, 3, 4, 0.1);
            try
            {
                return makeTemplate(name, null, storedBar(name + " bar", ""), toInksAndSave(inks =>
                {
                    isoStandard(inks);
                    return "=" + toleranceRows(inks);
                })) + "=" + OnUi(() => stored(name).Tolerances.Length);
            }
            finally
            {
                set((bool)was[0], (double)was[1], (double)was[2], (double)was[3]);
            }
        }

        /// <summary>The inks step's Tolerances tab, shown: its rows (standard, metric and value; ";" between).</summary>
        private static string toleranceRows(SpecJobInksTolerancesPanel inks)
        {
            Field<RadioButtonBar>(inks, "radioButtonBar1").Controls.OfType<Button>().Single(b => (int)b.Tag == 1).PerformClick();
            DataGridView grid = Field<DataGridView>(Field<Control>(inks, "specJobTolerancesPanel1"), "gridView");
            return string.Join(";", grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue))));
        }

        private static void isoStandard(SpecJobInksTolerancesPanel inks) => Field<ComboBox>(inks.InksPanel, "stdYearComboBox").SelectedItem = "ISO 12647-2:2013";

        /// <summary>
        /// Switches ColorDrive on in Admin's ColorDrive tab, with the ColorDrive stand-in as its
        /// server and values for the Brand and Printer job fields (and Location, unless
        /// noLocation), makes a template as MakeTemplate on ISO 12647-2:2013 with those values
        /// chosen on the info step, and switches ColorDrive off again: MakeTemplate's answer, then where it closed the stored
        /// template's "ColorDrive on|holds the stand-in's T1 answer".
        /// </summary>
        public string MakeColorDriveTemplate(string name, bool noLocation)
        {
            string reports = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "cd-reports-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(reports);
            var server = new global::ColorDriveServer.ColorDriveServer(reports);
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server.Start(port);
            string[] fields = noLocation ? new[] { "Brand", "Printer" } : new[] { "Brand", "Printer", "Location" };
            try
            {
                switchColorDrive(true);
                OnUi(() =>
                {
                    ColorDrive.ServerAddr = "127.0.0.1:" + port;
                    foreach (FieldType field in Db.GetCustomJobFields(true).Where(f => ChromaDatabase.ColorDrive_MandatoryJobInfoNames.Contains(f.Name)))
                    {
                        field.Values = fields.Contains(field.Name) ? new[] { field.Name + " 1" } : new string[0];
                        Db.UpdateCustomJobField(field);
                    }
                });
                string made = makeTemplate(name, info =>
                {
                    var find = typeof(SpotInfoPanel).GetMethod("findFieldComboBox", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new[] { typeof(string) }, null);
                    foreach (string field in fields)
                        ((ComboBox)find.Invoke(info, new object[] { field })).SelectedItem = field + " 1";
                }, storedBar(name + " bar", ""), toInksAndSave(inks => { isoStandard(inks); return fillAtRunTimeOffered(inks.InksPanel); }));
                return made.Contains(";") ? made + ";" + OnUi(() => { Job job = stored(name); return job.EnableColorDrive + "|" + job.ColorDriveXmlT1Response.Contains("Brand 1"); }) : made;
            }
            finally
            {
                ColorDriveOff();
                server.Stop();
                System.IO.Directory.Delete(reports, true);
            }
        }

        private static void switchColorDrive(bool on) => AdminSide.InAdmin(() => OnUi(() =>
        {
            Field<CheckBox>(AdminSide.SelectTab<AdminColorDrivePanel>("ColorDrive"), "enableCheckBox").Checked = on;
            return "";
        }));

        /// <summary>ColorDrive off in Admin's preferences, where a test (Admin's) left it on.</summary>
        public string ColorDriveOff() => OnUi(() =>
        {
            GlobalPreference prefs = Db.GetGlobalPreference(false, false);
            if (prefs.EnableColorDrive)
            {
                prefs.EnableColorDrive = false;
                Db.UpdateGlobalPreference(prefs);
            }
            return "";
        });

        /// <summary>
        /// The colour bar editor opened with New on the bar list of a new template's colour bar
        /// step: its patch width, height and spacer unit labels.
        /// </summary>
        public string BarEditorUnits()
        {
            try
            {
                return InNewBarEditor("Units", barEditor => string.Join(",", new[] { "patchWidthUnits", "patchHeightUnits", "spacerUnits" }.Select(l => Field<Label>(barEditor, l).Text)));
            }
            finally
            {
                Leave();
            }
        }

        /// <summary>Add in Spec, the name and Next on the new template's info step: its colour bar step.</summary>
        private static object NewTemplateBarStep(string name)
        {
            SpecJobWindow editor = Open<SpecJobWindow>(OpenModule("Spec"), "jobAddButton");
            return OnUi(() =>
            {
                var info = Field<SpecJobInfoPanel>(editor, "specJobInfoPanel1");
                Field<TextBox>(info, "jobNameBox").Text = name;
                Click(info, "nextButton");
                return Field<object>(editor, "specJobRegionsPanel1");
            });
        }

        /// <summary>
        /// The colour bar editor opened with Add on the bar list of a new template's colour bar
        /// step: what the step reads there (on the program's thread), then both dialogs cancelled.
        /// </summary>
        private static string InNewBarEditor(string name, Func<SpecJobColorBarDlg, string> step)
        {
            SelectColorBarDlg bars = Open<SelectColorBarDlg>(NewTemplateBarStep(name), "addBarButton");
            SpecJobColorBarDlg barEditor = Open<SpecJobColorBarDlg>(bars, "addButton");
            string seen = OnUi(() => step(barEditor));
            OnUi(() => Click(barEditor, "cancelButton"));
            Closed(barEditor);
            OnUi(() => Click(bars, "cancelButton"));
            Closed(bars);
            return seen;
        }

        /// <summary>The colour bar editor's paper swatch pressed and let go twice, as two drags begin: "pressed".</summary>
        public string PressSwatchTwice(string name)
        {
            try
            {
                return InNewBarEditor(name, barEditor =>
                {
                    Control swatch = Field<Control>(barEditor, "PAP_swatch");
                    var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    var press = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
                    for (int i = 0; i < 2; i++)
                    {
                        typeof(Control).GetMethod("OnMouseDown", flags).Invoke(swatch, new object[] { press });
                        typeof(Control).GetMethod("OnMouseUp", flags).Invoke(swatch, new object[] { press });
                    }
                    return "pressed";
                });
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

        /// <summary>As MakeTemplate; the metric rows offered end with "the info step's step titles are the metrics step's".</summary>
        public string MakeTemplateComparingStepTitles(string name)
        {
            string[] info = null;
            return makeTemplate(name, panel => info = Field<Zalterix.CommonControls.WizardProgressIndicator>(panel, "wizardProgressIndicator1").Titles, storedBar(name + " bar", ""),
                toInksAndSave(fillAtRunTime, metrics => " " + info.SequenceEqual(Field<Zalterix.CommonControls.WizardProgressIndicator>(metrics, "wizardProgressIndicator1").Titles)));
        }

        /// <summary>As MakeTemplate; the metric rows offered end with "the info step's dot colours, the metrics step's step label".</summary>
        public string MakeTemplateReadingSteps(string name)
        {
            string dots = null;
            return makeTemplate(name, panel => dots = string.Join(",", Field<Control>(panel, "wizardProgressIndicator1").Controls.OfType<Label>().Where(l => l.Name.StartsWith("dot")).OrderBy(l => l.Name).Select(l => l.ForeColor.Name)),
                storedBar(name + " bar", ""), toInksAndSave(fillAtRunTime, metrics => " " + dots + " " + Field<Label>(metrics, "stepLabel").Text));
        }

        /// <summary>The Spec list as the module opens it: "template listed|names of the rows with scans".</summary>
        public string ListedWithScans(string template)
        {
            var spec = (SpecWindow)OpenModule("Spec");
            return OnUi(() =>
            {
                var rows = List(spec).Rows.Cast<DataGridViewRow>().ToArray();
                HomeWin.GotoHome(spec);
                return rows.Any(r => (string)r.Cells[1].Value == template) + "|" + string.Join(",", rows.Where(r => (string)r.Cells[5].Value != "0").Select(r => r.Cells[1].Value));
            });
        }

        /// <summary>
        /// The editor opened by Add and cancelled, then by Edit of the template and cancelled:
        /// "Add opened it centred over Spec, moved inside the screen's working area|Edit opened it
        /// at the same place|it lay whole on the screen".
        /// </summary>
        public string EditorPlaces(string template)
        {
            try
            {
                var spec = (SpecWindow)OpenModule("Spec");
                System.Drawing.Rectangle Opened(string button)
                {
                    SpecJobWindow editor = Open<SpecJobWindow>(spec, button);
                    System.Drawing.Rectangle bounds = OnUi(() => editor.Bounds);
                    OnUi(() => editor.DialogResult = DialogResult.Cancel);
                    Closed(editor);
                    return bounds;
                }
                System.Drawing.Rectangle added = Opened("jobAddButton");
                OnUi(() => List(spec).Rows.Cast<DataGridViewRow>().First(r => template.Equals(r.Cells[(int)JobListGrid.JobColumn.name].Value)).Selected = true);
                System.Drawing.Rectangle edited = Opened("jobEditButton");
                return OnUi(() =>
                {
                    System.Drawing.Rectangle area = Screen.FromControl(spec).WorkingArea;
                    int x = spec.Left + (spec.Width - added.Width) / 2, y = spec.Top + (spec.Height - added.Height) / 2;
                    var centred = new System.Drawing.Point(Math.Max(area.Left, Math.Min(x, area.Right - added.Width)), Math.Max(area.Top, Math.Min(y, area.Bottom - added.Height)));
                    return $"{added.Location == centred}|{edited == added}|{area.Contains(added)}";
                });
            }
            finally
            {
                Leave();
            }
        }

        /// <summary>
        /// A new template on a stored bar of a spot solid, a 50 % cyan tint and paper (midtones
        /// but no process solid), Next on its colour bar step: "tints row shown, midtone spread
        /// box shown, enabled" on the metrics step.
        /// </summary>
        public string SpotBarMidtoneSpread(string name)
        {
            try
            {
                OnUi(() =>
                {
                    ColorBar bar = PaperAndSolids(name + " bar");
                    var tint = new ColorObject(bar.Patches.First(p => p.ColorObject.GetColorType() == ColorCMYKPlusN.ColorType.C).ColorObject);
                    tint.SetCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.C, 50));
                    var spots = (ColorObject[])typeof(ColorPickerDlg).GetMethod("createDefaultSpotColors", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, null);
                    bar.Patches = new[] { new Patch(spots[0]), new Patch(tint), bar.Patches.Last() };
                    bar.NumRowPatches = new[] { bar.NumPatchesAcross = bar.Patches.Length };
                    Db.AddColorBar(bar);
                });
                object regions = NewTemplateBarStep(name);
                SelectColorBarDlg bars = Open<SelectColorBarDlg>(regions, "addBarButton");
                OnUi(() =>
                {
                    Field<DataGridView>(bars, "gridView").Rows.Cast<DataGridViewRow>().First(r => r.Cells.Cast<DataGridViewCell>().Any(c => (name + " bar").Equals(c.Value))).Selected = true;
                    Field<RadioButton>(bars, "gearRadioButton").Checked = true;
                    Click(bars, "nextButton");
                    Click(bars, "selectButton");
                });
                Closed(bars);
                return OnUi(() =>
                {
                    Field<NumericUpDown>(regions, "stockWidthDial").Value = 500;
                    Click(regions, "nextButton");
                    object metrics = Field<object>(Application.OpenForms.OfType<SpecJobWindow>().First(f => f.Visible), "specJobMetricsPanel1");
                    CheckBox mts = Field<CheckBox>(metrics, "tintsMTSCheckBox");
                    return $"{Field<Control>(metrics, "tintsRow").Visible} {mts.Visible} {mts.Enabled}";
                });
            }
            finally
            {
                Leave();
            }
        }

        /// <summary>
        /// As MakeTemplateWithout, where only the channel boxes that Select Color Bar's channels
        /// page shows whole are unticked, as a user can: "channels shown~" then MakeTemplate's answer.
        /// </summary>
        public string MakeTemplateUntickingShown(string name, string channels)
        {
            string shown = null;
            string made = makeTemplate(name, null, regions =>
            {
                OnUi(() => Db.AddColorBar(PaperAndSolids(name + " bar")));
                SelectColorBarDlg bars = Open<SelectColorBarDlg>(regions, "addBarButton");
                OnUi(() =>
                {
                    Field<DataGridView>(bars, "gridView").Rows.Cast<DataGridViewRow>().First(r => r.Cells.Cast<DataGridViewCell>().Any(c => (name + " bar").Equals(c.Value))).Selected = true;
                    Click(bars, "nextButton");
                    CheckBox[] seen = Field<Panel>(bars, "colorsPanel").Controls.OfType<CheckBox>().Where(shownWhole).ToArray();
                    shown = string.Join(",", seen.Select(c => c.Text));
                    foreach (CheckBox channel in seen.Where(c => channels.Split(',').Contains(c.Text)))
                        channel.Checked = false;
                    Click(bars, "selectButton");
                });
                Closed(bars);
            }, toInksAndSave(fillAtRunTime));
            return shown + "~" + made;
        }

        /// <summary>Visible, and lying whole inside its parent's client area, and its parent so up to the form.</summary>
        private static bool shownWhole(Control c) => c.Parent == null || c.Visible && c.Parent.ClientRectangle.Contains(c.Bounds) && shownWhole(c.Parent);

        /// <summary>
        /// With Admin's preferences preferring gray balance ΔE, and locking it (else preferring
        /// neither gray metric), the colour bar editor opened with Add on a new template's bar
        /// list, the CMY gray swatch added: "gray choice|gray balance ΔE ticked|G7 ticked|gray
        /// choice enabled".
        /// </summary>
        public string NewBarGrayMetric(bool grayBalance)
        {
            GlobalPreference prefs = OnUi(() => Db.GetGlobalPreference(false, false));
            bool[] was = { prefs.AllowGrayBalanceDE, prefs.AllowG7DLCh, prefs.AllowGrayBalanceLocked };
            try
            {
                OnUi(() =>
                {
                    prefs.AllowGrayBalanceDE = prefs.AllowGrayBalanceLocked = grayBalance;
                    prefs.AllowG7DLCh = false;
                    Db.UpdateGlobalPreference(prefs);
                });
                return InNewBarEditor("Gray", barEditor =>
                {
                    DoubleClick(barEditor, "CMY_swatch");
                    return string.Join("|", Field<ComboBox>(barEditor, "grayComboBox").Text, Field<CheckBox>(barEditor, "grayBalanceDECheckBox").Checked,
                        Field<CheckBox>(barEditor, "g7LCHCheckBox").Checked, Field<ComboBox>(barEditor, "grayComboBox").Enabled);
                });
            }
            finally
            {
                Leave();
                OnUi(() =>
                {
                    GlobalPreference now = Db.GetGlobalPreference(false, false);
                    now.AllowGrayBalanceDE = was[0];
                    now.AllowG7DLCh = was[1];
                    now.AllowGrayBalanceLocked = was[2];
                    Db.UpdateGlobalPreference(now);
                });
            }
        }

        /// <summary>
        /// A G7 template: a new bar (the colour bar editor's stock process solids with paper, HC,
        /// HR, SC and CMY double-clicked into a row of 9), G7 ΔL/ΔCh ticked on the metrics step,
        /// the inks step's standard Idealliance G7 / GRACoL2006 Coated1: MakeTemplate's answer.
        /// </summary>
        public string MakeG7Template(string name) => makeG7Template(name, inks => "");

        /// <summary>As MakeG7Template, the metric rows offered followed by "=" and the Tolerances tab's G7 rows shown before Save.</summary>
        public string MakeG7TemplateShowingTolerances(string name) => makeG7Template(name, inks => "=" + string.Join(";", toleranceRows(inks).Split(';').Where(r => r.StartsWith("G7 "))));

        private string makeG7Template(string name, Func<SpecJobInksTolerancesPanel, string> seen) => makeTemplate(name, null, newBar(name, false, 9, new[] { "PAP_swatch", "HC_swatch", "HR_swatch", "SC_swatch", "CMY_swatch" }), toInksAndSave(inks =>
        {
            Field<ComboBox>(inks.InksPanel, "stdYearComboBox").SelectedItem = "Idealliance G7";
            Field<ComboBox>(inks.InksPanel, "stdBackerComboBox").SelectedItem = "GRACoL2006 Coated1";
            return seen(inks);
        }, metrics =>
        {
            Field<CheckBox>(metrics, "g7LCHCheckBox").Checked = true;
            return "";
        }));

        /// <summary>Whether the stored colour bar of that name allows G7 ∆L/∆Ch.</summary>
        public string StoredBarAllowsG7(string bar) => OnUi(() => { Db.LoadColorBarList(); return Db.FindColorBarByNameInLocalList(bar).ReportMetrics.AllowG7DLCh.ToString(); });

        /// <summary>
        /// On a new template's colour bar step, each cancelled: Bar Code Info opened twice, Select
        /// Color Bar opened twice, and from its bar list the colour bar editor opened with Add three
        /// times and with Edit of that bar: "each dialog opened at its first opening's place|each
        /// whole on the screen|the first text the bar's row shows".
        /// </summary>
        public string DialogPlaces(string bar)
        {
            try
            {
                OnUi(() => Db.AddColorBar(PaperAndSolids(bar)));
                object regions = NewTemplateBarStep("Placed bars");
                var places = new System.Collections.Generic.List<System.Drawing.Rectangle>();
                T Opened<T>(object owner, string button) where T : Form
                {
                    T dialog = Open<T>(owner, button);
                    places.Add(OnUi(() => dialog.Bounds));
                    return dialog;
                }
                void Cancel(Form dialog)
                {
                    OnUi(() => dialog.DialogResult = DialogResult.Cancel);
                    Closed(dialog);
                }
                Cancel(Opened<BarCodeInfoDlg>(regions, "addBarCodeButton"));
                Cancel(Opened<BarCodeInfoDlg>(regions, "addBarCodeButton"));
                Cancel(Opened<SelectColorBarDlg>(regions, "addBarButton"));
                SelectColorBarDlg bars = Opened<SelectColorBarDlg>(regions, "addBarButton");
                DataGridViewRow Row() => Field<DataGridView>(bars, "gridView").Rows.Cast<DataGridViewRow>().First(r => r.Cells.Cast<DataGridViewCell>().Any(c => bar.Equals(c.Value)));
                foreach (string button in new[] { "addButton", "addButton", "addButton", "editButton" })
                {
                    OnUi(() => Row().Selected = true);
                    Cancel(Opened<SpecJobColorBarDlg>(bars, button));
                }
                return OnUi(() =>
                {
                    System.Drawing.Rectangle area = Screen.FromControl(bars).WorkingArea;
                    object shown = Row().Cells.Cast<DataGridViewCell>().First(c => c.Visible && c.FormattedValue is string).FormattedValue;
                    return $"{places.GroupBy(p => p.Size).All(g => g.Distinct().Count() == 1)}|{places.All(area.Contains)}|{shown}";
                });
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
            // A template is checked with ColorDrive while it is on; only the ColorDrive test wants that.
            _p.Call<SpecSide>("ColorDriveOff");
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
        public void TheMetricsPageShowsTheSpotSolidsRowOfABarWithSpots()
        {
            // The spot controls lie on the solids row's second line, inside the row; Spot Delta E is stored.
            Assert.Equal("Default|substrateRow,solidsRow True|True||Spot run;6|6|False|True|Default;True", _p.Call<SpecSide>("MakeSpotTemplate", "Spot run"));
        }

        [Fact]
        public void TheMidtoneSpreadBoxStaysDisabledForABarWithSpotsButNoProcessSolid()
        {
            Assert.Equal("True True False", _p.Call<SpecSide>("SpotBarMidtoneSpread", "Spot midtone run"));
        }

        [Fact]
        public void TheMetricsStepShowsItsStepTitlesWhole()
        {
            Assert.StartsWith("Default|substrateRow,solidsRow True|True||", _p.Call<SpecSide>("MakeTemplateLookingAtSteps", "Step run"));
        }

        [Fact]
        public void SavingATemplateWithNoNameShowsTheProgramsMessage()
        {
            // The groups grid is filled, so the name is what Save stops at; the editor stays open.
            Assert.StartsWith("Default|substrateRow,solidsRow|False|Please enter a job name.|", _p.Call<SpecSide>("MakeTemplate", ""));
        }

        [Fact]
        public void BackAndNextAfterARefusedSaveKeepTheMetricsChosen()
        {
            // Save without a name is refused; Back to the name and Next through the colour bar
            // step show the metrics ticked, and the template is stored with them.
            Assert.Equal("Default|True True True|True|Please enter a job name.|Kept metrics run;5|5|False|True|Default",
                _p.Call<SpecSide>("MakeTemplateAfterBackAndNext", "Kept metrics run"));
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
            Assert.Equal("Gravure C:0,Gravure B:0", _p.Call<SpecSide>("Filter", "minID_Dial", "maxID_Dial", int.Parse(ids[1]), int.Parse(ids[2])));
        }

        [Fact]
        public void TheSearchKeepsTheTemplatesWhoseNameStartsWithTheText()
        {
            _p.Call<SpecSide>("StoreTemplates", "Offset sheet,Sheet offset");
            Assert.Equal("Offset sheet", _p.Call<SpecSide>("Search", "Offset"));
        }
        [Fact]
        public void TheJobListShowsTheNamesInSpecPressAndReports()
        {
            Assert.Equal("Template Name|True|True|False", _p.Call<SpecSide>("ListLayout", "Spec"));
            Assert.Equal("Name|True|True|True", _p.Call<SpecSide>("ListLayout", "Press"));
            Assert.Equal("Job Name|True|True|False", _p.Call<SpecSide>("ListLayout", "Reports"));
        }

        [Fact]
        public void TheFilterDialogWithoutItsScansBoxShowsTheOtherBoxesWholeWithMinAndMaxLabels()
        {
            Assert.Equal("True|False|Min:Max:", _p.Call<SpecSide>("FilterDialog"));
        }

        [Fact]
        public void ATemplateWithOnlyABarCodeIsSavedFromTheColourBarStep()
        {
            // Saved from the colour bar step, which offers Save for it; the metrics step was never shown.
            Assert.Equal("Default||True||Bar code run;0|0|False|False|Default", _p.Call<SpecSide>("MakeBarCodeTemplate", "Bar code run"));
        }

        [Fact]
        public void ANewTemplateIsListedWithItsColoursAndKeptByAMinimumOfOneColour()
        {
            _p.Call<SpecSide>("MakeTemplate", "Four colour run");
            Assert.StartsWith("Four colour run:4,", _p.Call<SpecSide>("Filter", "minColors_Dial", "maxColors_Dial", 1, 16));
        }

        [Fact]
        public void ATemplateOnAnIsoStandardShowsAndStoresItsTolerances()
        {
            // The standard's colours carry no limits of their own, so Admin's are taken.
            Assert.Equal("Default|substrateRow,solidsRow=PC1 premium coated ∆E CIE1976 3.00;Black ∆E CIE1976 4.00;Black ∆D 0.10;Cyan ∆E CIE1976 4.00;Cyan ∆D 0.10;" +
                "Magenta ∆E CIE1976 4.00;Magenta ∆D 0.10;Yellow ∆E CIE1976 4.00;Yellow ∆D 0.10|True||Coated run;5|5|False|True|Default=5", _p.Call<SpecSide>("MakeIsoTemplate", "Coated run"));
        }

        [Fact]
        public void ATemplateSavedWhileColorDriveIsOnIsValidatedByTheColorDriveService()
        {
            // Without a location the service refuses the job with its reason; the editor stays open.
            Assert.StartsWith("Default|substrateRow,solidsRow|False|Unrecognized printer location: the job's printer location is empty|",
                _p.Call<SpecSide>("MakeColorDriveTemplate", "Drive run", true));
            Assert.Equal("Default|substrateRow,solidsRow|True||Drive run;5|5|False|True|Default;True|True", _p.Call<SpecSide>("MakeColorDriveTemplate", "Drive run", false));
        }

        [Fact]
        public void TheColourBarEditorNamesTheUnitsItsDialsHold()
        {
            Assert.Equal("inches,inches,inches", _p.Call<SpecSide>("BarEditorUnits"));
        }

        [Fact]
        public void ABarWithAChannelUntickedKeepsItsPaper()
        {
            // Cyan's patch becomes a blank; the paper stays, so its metric is offered.
            Assert.Equal("Default|substrateRow,solidsRow|True||No cyan run;5|4|False|True|Default", _p.Call<SpecSide>("MakeTemplateWithout", "No cyan run", "C"));
        }

        [Fact]
        public void TheTemplateInfoStepShowsTheEditorsStepTitles()
        {
            Assert.StartsWith("Default|substrateRow,solidsRow True|True||", _p.Call<SpecSide>("MakeTemplateComparingStepTitles", "Titled run"));
        }

        [Fact]
        public void WithScoreCardsTheInfoStepIsTheOnlyStepReachedAndTheMetricsStepIsStep3Of4()
        {
            string cards = _p.Call<ScoreCardSide>("ScoreCards", new object[] { null });
            try
            {
                Assert.StartsWith("Default|substrateRow,solidsRow White,Gray,Gray,Gray Step 3 of 4|", _p.Call<SpecSide>("MakeTemplateReadingSteps", "Four step run"));
            }
            finally
            {
                _p.Call<ScoreCardSide>("ScoreCards", cards);
            }
        }

        [Fact]
        public void TheTemplateListLeavesOutARunSavedInPress()
        {
            // Spec lists templates; the run saved from the template (a job with a scan) is not one.
            Assert.Equal("", _p.Call<PressRunSide>("Start", "Spec run template", StartSide.ClosedPort(), false, false));
            Assert.Equal("", _p.Call<PressRunSide>("Measure", 1.0, true));
            _p.Call<PressRunSide>("SaveAndClose");
            Assert.Equal("True|", _p.Call<SpecSide>("ListedWithScans", "Spec run template"));
        }

        [Fact]
        public void TheEditorOpensCentredOverSpecEachTime()
        {
            // Spec is smaller than the editor, so centred over it the editor is moved inside the screen.
            _p.Call<SpecSide>("StoreTemplates", "Placed run");
            Assert.Equal("True|True|True", _p.Call<SpecSide>("EditorPlaces", "Placed run"));
        }

        [Fact]
        public void TheChannelsPageShowsEachChannelOfAFourChannelBar()
        {
            // Cyan's and yellow's patches become blanks; black, magenta and the paper stay.
            Assert.Equal("K,C,M,Y~Default|substrateRow,solidsRow|True||No cyan yellow run;5|3|False|True|Default",
                _p.Call<SpecSide>("MakeTemplateUntickingShown", "No cyan yellow run", "C,Y"));
        }

        [Fact]
        public void ANewBarsGrayMetricFollowsAdminsPreference()
        {
            // Gray balance ΔE preferred and locked: chosen, and its choice cannot be changed; else G7.
            Assert.Equal("∆E Gray Balance|True|False|False", _p.Call<SpecSide>("NewBarGrayMetric", true));
            Assert.Equal("∆Ch Gray Balance|False|True|True", _p.Call<SpecSide>("NewBarGrayMetric", false));
        }

        [Fact]
        public void APatchOfTheColourBarEditorPressedTwiceThrowsNothing()
        {
            Assert.Equal("pressed", _p.Call<SpecSide>("PressSwatchTwice", "Pressed swatch"));
        }

        [Fact]
        public void TheTolerancesTabOfAG7TemplateNamesItsCmyAndKRowsApart()
        {
            // Named as Admin's Tolerances dialog names them; the limits are Admin's G7 ones.
            Assert.StartsWith("Default|substrateRow,solidsRow,grayBalanceRow=G7 Avg CMY ∆Ch 1.50;G7 Max CMY ∆Ch 3.00;G7 Avg CMY ∆L 1.50;G7 Max CMY ∆L 3.00;G7 Avg K ∆L 1.50;G7 Max K ∆L 3.00|True|",
                _p.Call<SpecSide>("MakeG7TemplateShowingTolerances", "G7 named run"));
        }

        [Fact]
        public void TheBarDialogsOpenWholeOnTheScreenAtOnePlaceAndTheBarListNamesTheBar()
        {
            Assert.Equal("True|True|Placed bar", _p.Call<SpecSide>("DialogPlaces", "Placed bar"));
        }
    }
}
