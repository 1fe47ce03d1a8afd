using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zalterix.ColorLibrary;
using Zalterix.Object;

namespace telraLor.Tests
{
    /// <summary>
    /// The Match module behind the licence: a spot job with two colours (Warm Red as S1, Cool
    /// Blue as S2, on paper) stored as Standards makes it, edited in the job wizard, run from the
    /// Match list with OmniSim readings (as Program's OmniSim listener takes them), saved, shown
    /// in Details and reported.
    /// </summary>
    public sealed class MatchSide : ProgramSide
    {
        private static ChromaDatabase Db => ChromaDatabase.GlobalChromaDatabase;

        private static ColorObject Standard(string name, ColorObjectType type, ColorCMYKPlusN.ColorType colorType, double l, double a, double b)
        {
            var co = new ColorObject(name, l, a, b, IlluminantType.D50, ObserverType.CIE_1931, MeasurementConditionType.M0) { ObjectType = type };
            if (colorType != ColorCMYKPlusN.ColorType.Undefined) co.AddCMYKPlusN(new ColorCMYKPlusN(colorType, 100));
            return co;
        }

        private static Job StoredJob(string name)
        {
            var job = new Job
            {
                Name = name, JobType = JobType.Basic, IsSpotJob = true,
                Illuminant = IlluminantType.D50, Observer = ObserverType.CIE_1931, MeasurementCondition = MeasurementConditionType.M0,
                ProcessDeltaEFormula = DeltaEFormulaType.CIE1976, SpotDeltaEFormula = DeltaEFormulaType.CIE1976, DensityFilter = FilterType.STATUS_T_FILTER,
                Standards = new[]
                {
                    Standard("Paper", ColorObjectType.Substrate, ColorCMYKPlusN.ColorType.Undefined, 95, 0, -2),
                    Standard("Warm Red", ColorObjectType.Standard, ColorCMYKPlusN.ColorType.S1, 50, 60, 40),
                    Standard("Cool Blue", ColorObjectType.Standard, ColorCMYKPlusN.ColorType.S2, 40, 5, -50),
                },
                Tolerances = new[] { new Tolerance(ColorCMYKPlusN.ColorType.S1, "Warm Red", 3, DeltaEFormulaType.CIE1976), new Tolerance(ColorCMYKPlusN.ColorType.S2, "Cool Blue", 4, DeltaEFormulaType.CIE1976) },
            };
            job.ColorBar.Name = name;
            // The getting-started dialog (modal) is turned off as its own check box does.
            var settings = (System.Configuration.ApplicationSettingsBase)Program.Assembly.GetType("telraLor.Properties.Settings").GetProperty("UserSettings").GetValue(null);
            settings["DoNotShowGettingStartedDlg"] = true;
            return Db.AddJob(job);
        }

        private static void SelectRow(Form window, string name)
        {
            var grid = Field<JobListGrid>(window, "jobListGrid1").jobGridView;
            grid.ClearSelection();
            grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[1].Value == name).Selected = true;
        }

        private static T WaitFor<T>(Func<T> shown) where T : class
        {
            DateTime until = DateTime.Now.AddSeconds(30);
            T found;
            while ((found = OnUi(shown)) == null && DateTime.Now < until) Thread.Sleep(100);
            return found ?? throw new TimeoutException(typeof(T).Name + " not shown; message boxes: " + new Recorder().MessageBoxes);
        }

        private static string Tolerances(Job job) => string.Join(",", job.Tolerances.Select(t => $"{t.StandardName}:{t.StandardColorType}:{t.ColorObject.GetDeltaE()}"));

        /// <summary>
        /// Edits the stored job in the Match window's wizard (Next, then Save on the colours
        /// page), then runs it: "tolerances before|after the save|summary rows of the run|message boxes".
        /// </summary>
        public string EditAndRun(string name)
        {
            ClearMessageBoxes();
            int id = OnUi(() => StoredJob(name).Id);
            Form match = OpenModule("Match");
            string before = OnUi(() => Tolerances(Db.GetJob(null, id, showWait: false)));
            OnUi(() => SelectRow(match, name));
            IAsyncResult edit = Home.BeginInvoke(new Action(() => Field<Button>(match, "jobEditButton").PerformClick()));
            var wizard = WaitFor(() => Application.OpenForms.OfType<SpotTemplateWizard>().FirstOrDefault(f => f.Visible));
            OnUi(() => Field<Button>(Field<Control>(wizard, "spotInfoPanel1"), "nextButton").PerformClick());
            OnUi(() =>
            {
                // Cool Blue's Delta E tolerance is set to 2.5 in its row.
                Control colors = Field<Control>(wizard, "spotQAColorsPanel1");
                Field<Control>(colors, "destContainer").Controls.OfType<NumericUpDown>().Single(d => d.Name == "dETolDial2").Value = 2.5m;
                Field<Button>(colors, "saveButton").PerformClick();
            });
            // Edit releases the job's lock only once the wizard's ShowDialog has returned.
            edit.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(30));
            string after = OnUi(() => Tolerances(Db.GetJob(null, id, showWait: false)));
            OnUi(() => { SelectRow(match, name); Field<Button>(match, "jobRunButton").PerformClick(); });
            SpotMeasureDlg measure = WaitFor(() => Application.OpenForms.OfType<SpotMeasureDlg>().FirstOrDefault(f => f.Visible));
            return OnUi(() =>
            {
                var main = Field<Control>(measure, "spotMeasureMainPanel1");
                string rows = string.Join(";", Field<DataGridView>(Field<Control>(main, "spotSummaryPanel1"), "dataGridView1").Rows.Cast<DataGridViewRow>()
                    .Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Take(2).Select(c => c.FormattedValue))));
                measure.Hide();
                HomeWin.GotoHome(match);
                return string.Join("|", before, after, rows, MessageBoxes);
            });
        }

        /// <summary>
        /// Edits the stored job, which has a logo, in the Match window's wizard (Next, then Save
        /// on the colours page): "the logo's path read back|message boxes".
        /// </summary>
        public string EditKeepsLogo(string name)
        {
            ClearMessageBoxes();
            int id = OnUi(() =>
            {
                Job job = StoredJob(name);
                job.Logo = new JobFile { JobFileType = JobFileType.Logo, JobId = job.Id };
                job.Logo.File.FileName = "logo.png";
                job.Logo.File.Path = @"C:\logos\logo.png";
                Db.UpdateJob(job, false, false);
                return job.Id;
            });
            Form match = OpenModule("Match");
            OnUi(() => SelectRow(match, name));
            Home.BeginInvoke(new Action(() => Field<Button>(match, "jobEditButton").PerformClick()));
            var wizard = WaitFor(() => Application.OpenForms.OfType<SpotTemplateWizard>().FirstOrDefault(f => f.Visible));
            OnUi(() => Field<Button>(Field<Control>(wizard, "spotInfoPanel1"), "nextButton").PerformClick());
            OnUi(() => Field<Button>(Field<Control>(wizard, "spotQAColorsPanel1"), "saveButton").PerformClick());
            return OnUi(() =>
            {
                HomeWin.GotoHome(match);
                return Db.GetJob(null, id, showWait: false).Logo?.File?.Path + "|" + MessageBoxes;
            });
        }

        /// <summary>
        /// The address of the program's OmniSim listener, connected: the press tests' side adds it
        /// once (the registry gives the device path "OmniSim" to the first factory that takes it,
        /// so both sides share it) and connects it once.
        /// </summary>
        private static string OmniSim(int port)
        {
            port = (int)typeof(PressSide).GetMethod("OmniSimPort", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { port });
            FieldInfo connected = typeof(PressSide).GetField("s_omniSimConnected", BindingFlags.Static | BindingFlags.NonPublic);
            if (!(bool)connected.GetValue(null))
                using (var client = new WebClient()) connected.SetValue(null, client.DownloadString($"http://localhost:{port}/connect") != null);
            return $"http://localhost:{port}/";
        }

        /// <summary>Paper (90 %) and blue (60 % to 490 nm) reflectances; a red one is 5 % up to 570 nm.</summary>
        private static readonly double[] Paper = Enumerable.Repeat(0.9, 31).ToArray(),
            Blue = Enumerable.Range(0, 31).Select(i => i < 10 ? 0.6 : 0.05).ToArray();

        private static void Send(string url, double[] ref31)
        {
            using (var client = new WebClient())
                client.DownloadString(url + "send/m0?ref31=" + string.Join(",", ref31.Select(r => r.ToString(CultureInfo.InvariantCulture))));
        }

        /// <summary>
        /// Add Sample Set in the run window; its paper dialog (modal) takes the paper reading when
        /// the job has no set yet.
        /// </summary>
        private static void AddSet(Control main, string url)
        {
            int sets = OnUi(() => Field<ComboBox>(main, "sampleSetComboBox").Items.Count);
            Home.BeginInvoke(new Action(() => Field<Button>(main, "addSampleSetButton").PerformClick()));
            if (sets == 0)
            {
                var paper = WaitFor(() => Application.OpenForms.OfType<MatchPaperWhiteDlg>().FirstOrDefault(f => f.Visible));
                Send(url, Paper);
                OnUi(() => Field<Button>(Field<Control>(paper, "paperWhitePanel1"), "doneButton").PerformClick());
            }
            while (OnUi(() => Field<ComboBox>(main, "sampleSetComboBox").Items.Count == sets)) Thread.Sleep(100);
        }

        /// <summary>A red reading (red: its reflectance from 580 nm) and a blue one into the last set.</summary>
        private static void Measure(Control main, string url, double red)
        {
            Send(url, Enumerable.Range(0, 31).Select(i => i < 18 ? 0.05 : red).ToArray());
            Send(url, Blue);
            // The program takes each reading on its UI thread.
            while (OnUi(() => ((SpotMeasureMainPanel)main).Job.Sets.Last().StandardSet.Sum(s => s.DrawDownValues.Length) < 2)) Thread.Sleep(100);
        }

        /// <summary>Clicks a tab bar's tab (0 first) as a user does.</summary>
        private static void ClickTab(Control tabBar, int index)
        {
            Control tab = tabBar.Controls.Find("tab" + (index + 1), false).Single();
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tab, new object[] { EventArgs.Empty });
        }

        private static SpotMeasureDlg Run(Form match, string name)
        {
            OnUi(() => { SelectRow(match, name); Field<Button>(match, "jobRunButton").PerformClick(); });
            return WaitFor(() => Application.OpenForms.OfType<SpotMeasureDlg>().FirstOrDefault(f => f.Visible));
        }

        /// <summary>
        /// Stores the job, runs it from the Match list and measures a first set (the paper, then a
        /// red and a blue reading): the job's id, the Match window, the run window, its main panel
        /// and the OmniSim address.
        /// </summary>
        private (int id, Form match, SpotMeasureDlg measure, Control main, string url) MeasuredRun(string name, int port)
        {
            ClearMessageBoxes();
            int id = OnUi(() => StoredJob(name).Id);
            string url = OnUi(() => OmniSim(port));
            Form match = OpenModule("Match");
            SpotMeasureDlg measure = Run(match, name);
            var main = OnUi(() => Field<Control>(measure, "spotMeasureMainPanel1"));
            AddSet(main, url);
            Measure(main, url, 0.7);
            return (id, match, measure, main, url);
        }

        private static string Sets(Job job) => string.Join(";", job.Sets.Select(set => string.Join(" ", set.StandardSet
            .Select(std => (std.ObjectType == ColorObjectType.Substrate ? "paper" : std.Name) + ":" + string.Join(",", std.DrawDownValues.Select(d => ColorLib.Ref31ToLab(d.Ref31.Values, IlluminantType.D50, ObserverType.CIE_1931)[0].ToString("F1", CultureInfo.InvariantCulture)))))));

        /// <summary>
        /// Runs the stored job from the Match list: two sample sets, the first with the paper (in
        /// Add's dialog), each with a red and a blue reading; Add again on the second set while it
        /// is empty (refused); then Save. "sets in the run|sets read back|message boxes", each set
        /// as its standards' readings (L*).
        /// </summary>
        public string RunTwoSets(string name, int port)
        {
            var (id, match, measure, main, url) = MeasuredRun(name, port);
            AddSet(main, url);
            OnUi(() => Field<Button>(main, "addSampleSetButton").PerformClick());
            Measure(main, url, 0.5);
            string run = OnUi(() => Sets(((SpotMeasureMainPanel)main).Job));
            OnUi(() => Field<Button>(main, "saveButton").PerformClick());
            return OnUi(() =>
            {
                measure.Hide();
                HomeWin.GotoHome(match);
                return string.Join("|", run, Sets(Db.GetJob(null, id, showWait: false)), MessageBoxes);
            });
        }

        /// <summary>
        /// Measures one set of the stored job in its run, clicks the magnifier of Warm Red's Lab
        /// graph and opens the details' InkCheck page, then Close: "the sample's Delta E in the
        /// details|the ink check's|message boxes".
        /// </summary>
        public string Details(string name, int port)
        {
            var (_, match, measure, main, _) = MeasuredRun(name, port);
            return OnUi(() =>
            {
                ClickTab(Field<Control>(main, "tabBar1"), 2);
                var panel = Field<Control>(main, "graphsPanel").Controls.OfType<SpotDeltaLabPanel>().First(p => p.Header == "Warm Red");
                Field<Button>(panel, "magGlassButton").PerformClick();
                var details = Field<Control>(main, "spotMeasureDetailsPanel1");
                ClickTab(Field<Control>(details, "tabBar1"), 1);
                string seen = string.Join("|", Field<Label>(details, "deltaEResult").Text, Field<SpotInkCheckView>(details, "spotInkCheckView1").MeasDeltaE.ToString("F2", CultureInfo.InvariantCulture), MessageBoxes);
                Field<Button>(details, "detailsExitButton").PerformClick();
                measure.Hide();
                HomeWin.GotoHome(match);
                return seen;
            });
        }

        /// <summary>
        /// Measures one set of the stored job in its run, with Warm Red named "Warm Red, Matte" (a
        /// name with a comma, as Standards takes it), then More options → Export Job to CSV to
        /// path: the file's first row after the header.
        /// </summary>
        public string ExportCsvOfACommaName(string name, int port, string path)
        {
            var (_, match, measure, main, _) = MeasuredRun(name, port);
            return OnUi(() =>
            {
                ((SpotMeasureMainPanel)main).Job.StandardsNoSubstrate.First(s => s.Name == "Warm Red").Name = "Warm Red, Matte";
                StandardsSide.Answer(() => Field<ComboBox>(main, "moreOptionsComboBox").SelectedIndex = 1, StandardsSide.FileDialog(path));
                measure.Hide();
                HomeWin.GotoHome(match);
                return File.ReadLines(path).Skip(1).First();
            });
        }

        /// <summary>
        /// Measures one set of the stored job in its run and a second, darker red reading, then
        /// clicks Select on Warm Red's Lab graph: how many red dots (readings) the graph shows,
        /// counted as runs of rows inside the plot (a dot's cross line parts no run)|message boxes.
        /// </summary>
        public string SelectGraph(string name, int port)
        {
            var (_, match, measure, main, url) = MeasuredRun(name, port);
            Send(url, Enumerable.Range(0, 31).Select(i => i < 18 ? 0.05 : 0.4).ToArray());
            while (OnUi(() => ((SpotMeasureMainPanel)main).Job.Sets.Last().StandardSet.Sum(s => s.DrawDownValues.Length) < 3 || Field<System.Windows.Forms.Timer>(main, "m_grayOutTimer").Enabled)) Thread.Sleep(100);
            return OnUi(() =>
            {
                ClickTab(Field<Control>(main, "tabBar1"), 2);
                var panel = Field<Control>(main, "graphsPanel").Controls.OfType<SpotDeltaLabPanel>().First(p => p.Header == "Warm Red");
                Field<Button>(panel, "forceSelectButton").PerformClick();
                var graph = panel.Graph.SpotEllipseGraph;
                Padding m = graph.Margins;
                int dots;
                using (var image = new Bitmap(graph.BackgroundImage))
                {
                    // 12 pixels in from the plot's edges, clear of the axis colour bars.
                    var rows = Enumerable.Range(m.Top + 12, image.Height - m.Vertical - 24).Where(y => Enumerable.Range(m.Left + 12, image.Width - m.Horizontal - 24)
                        .Select(x => image.GetPixel(x, y)).Any(c => c.R >= 200 && c.G <= 50 && c.B <= 50)).ToList();
                    dots = rows.Count(y => !rows.Any(r => r < y && r >= y - 4));
                }
                measure.Hide();
                HomeWin.GotoHome(match);
                return dots + "|" + MessageBoxes;
            });
        }

        /// <summary>
        /// Runs the stored job from the Match list, goes Back, and runs it again in the same
        /// window: "each run's window inside the screen's working area|summary rows of the second
        /// run|message boxes".
        /// </summary>
        public string RunTwice(string name)
        {
            ClearMessageBoxes();
            OnUi(() => StoredJob(name));
            Form match = OpenModule("Match");
            SpotMeasureDlg measure = Run(match, name);
            bool Inside() => OnUi(() => Screen.FromControl(measure).WorkingArea.Contains(measure.Bounds));
            bool first = Inside();
            OnUi(() => Field<Button>(Field<Control>(measure, "spotMeasureMainPanel1"), "backButton").PerformClick());
            WaitFor(() => match.Visible ? match : null);
            measure = Run(match, name);
            bool second = Inside();
            return OnUi(() =>
            {
                string rows = string.Join(";", Field<DataGridView>(Field<Control>(Field<Control>(measure, "spotMeasureMainPanel1"), "spotSummaryPanel1"), "dataGridView1").Rows.Cast<DataGridViewRow>()
                    .Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Take(2).Select(c => c.FormattedValue))));
                measure.Hide();
                HomeWin.GotoHome(match);
                return string.Join("|", first + " " + second, rows, MessageBoxes);
            });
        }

        /// <summary>
        /// Edit in the Match window opens the job wizard on the stored job: what its group list
        /// shows (the visible cells of each row), then Cancel.
        /// </summary>
        public string WizardGroups(string name)
        {
            OnUi(() => StoredJob(name));
            Form match = OpenModule("Match");
            OnUi(() => SelectRow(match, name));
            Home.BeginInvoke(new Action(() => Field<Button>(match, "jobEditButton").PerformClick()));
            var wizard = WaitFor(() => Application.OpenForms.OfType<SpotTemplateWizard>().FirstOrDefault(f => f.Visible));
            return OnUi(() =>
            {
                Control info = Field<Control>(wizard, "spotInfoPanel1");
                string groups = string.Join(";", Field<DataGridView>(info, "groupGridView").Rows.Cast<DataGridViewRow>()
                    .Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Where(c => c.OwningColumn.Visible).Select(c => c.FormattedValue))));
                Field<Button>(info, "cancelButton").PerformClick();
                HomeWin.GotoHome(match);
                return groups;
            });
        }

        /// <summary>
        /// Two sample sets of the stored job measured in its run, then Print Report: the Match
        /// report of the last set, then the Trend over both sets: "window inside the screen|the
        /// general information's rows|the single set's Delta Lab graphs|the trend graphs|message
        /// boxes".
        /// </summary>
        public string Report(string name, int port)
        {
            var (_, match, measure, main, url) = MeasuredRun(name, port);
            AddSet(main, url);
            Measure(main, url, 0.5);
            Home.BeginInvoke(new Action(() => Field<Button>(main, "printReportButton").PerformClick()));
            var report = WaitFor(() => Application.OpenForms.OfType<MatchReportWizard>().FirstOrDefault(f => f.Visible));
            string Graphs<T>() where T : Control => OnUi(() => string.Join(",", Field<Control>(report, "spotReportsPanel1").Controls.OfType<T>().Select(c => c.GetType().GetProperty("Header").GetValue(c))));
            string single = Graphs<SpotDeltaLabPanel>();
            string info = OnUi(() => string.Join(",", Field<DataGridView>(Field<Control>(report, "reportView1"), "genInfoTable").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value)));
            OnUi(() => Field<ComboBox>(Field<Control>(report, "optionsPanel"), "typeComboBox").SelectedIndex = 1);
            string trend = Graphs<SpotDeltaETrendPanel>();
            return OnUi(() =>
            {
                bool inside = Screen.PrimaryScreen.WorkingArea.Contains(report.Bounds);
                report.Close();
                measure.Hide();
                HomeWin.GotoHome(match);
                return string.Join("|", inside, info, single, trend, MessageBoxes);
            });
        }

        /// <summary>
        /// A measured set of the stored job, then Print Report: each colour's Delta Lab graph as
        /// "name:whether the report's graph panel holds it whole", then "|" and the message boxes.
        /// </summary>
        public string ReportGraphsWhole(string name, int port)
        {
            var (_, match, measure, main, _) = MeasuredRun(name, port);
            Home.BeginInvoke(new Action(() => Field<Button>(main, "printReportButton").PerformClick()));
            var report = WaitFor(() => Application.OpenForms.OfType<MatchReportWizard>().FirstOrDefault(f => f.Visible));
            return OnUi(() =>
            {
                Control graphs = Field<Control>(report, "spotReportsPanel1");
                string seen = string.Join(",", graphs.Controls.OfType<SpotDeltaLabPanel>().Select(p => p.Header + ":" + (p.Bottom <= graphs.Height)));
                report.Close();
                measure.Hide();
                HomeWin.GotoHome(match);
                return seen + "|" + MessageBoxes;
            });
        }

        /// <summary>
        /// Two sample sets of the stored job measured in its run, then Print Report, Print and OK
        /// on the print dialog (the default queue, PDF, writes to folder): the pages of the PDF
        /// that the print made, each as the colours whose graph it shows (the graph's swatch in
        /// the colour's own RGB), "|" between them, then the message boxes.
        /// </summary>
        public string PrintReport(string name, int port, string folder)
        {
            var (_, match, measure, main, url) = MeasuredRun(name, port);
            AddSet(main, url);
            Measure(main, url, 0.5);
            var swatches = OnUi(() => ((SpotMeasureMainPanel)main).Job.StandardsNoSubstrate.ToDictionary(s => s.Name, s => s.GetColor()));
            string[] before = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf") : new string[0];
            Home.BeginInvoke(new Action(() => Field<Button>(main, "printReportButton").PerformClick()));
            var report = WaitFor(() => Application.OpenForms.OfType<MatchReportWizard>().FirstOrDefault(f => f.Visible));
            OnUi(() => report.BeginInvoke((Action)(() => Field<Button>(report, "printButton").PerformClick())));
            Form dlg = WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().FullName.Contains("DialogForm")));
            OnUi(() => ((Button)dlg.AcceptButton).PerformClick());
            string pdf = WaitFor(() => Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf").Except(before).FirstOrDefault() : null);
            // The printer writes the file for a while.
            for (long size = -1; size != new System.IO.FileInfo(pdf).Length; Thread.Sleep(1000)) size = new System.IO.FileInfo(pdf).Length;
            string pages = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pages);
            Process.Start(new ProcessStartInfo("pdftoppm", $"-png -r 40 \"{pdf}\" \"{pages}/page\"") { UseShellExecute = false }).WaitForExit();
            string seen = string.Join("|", Directory.GetFiles(pages).OrderBy(f => f).Select(file =>
            {
                using (var page = new Bitmap(file))
                {
                    var pixels = Enumerable.Range(0, page.Width * page.Height).Select(i => page.GetPixel(i % page.Width, i / page.Width)).ToArray();
                    return string.Join(",", swatches.Where(sw => pixels.Count(c => Math.Abs(c.R - sw.Value.R) + Math.Abs(c.G - sw.Value.G) + Math.Abs(c.B - sw.Value.B) < 20) > 9).Select(sw => sw.Key));
                }
            }));
            Directory.Delete(pages, true);
            return OnUi(() =>
            {
                report.Close();
                measure.Hide();
                HomeWin.GotoHome(match);
                return string.Join("|", seen, MessageBoxes);
            });
        }

        /// <summary>Shown and whole: not cut by any container up to the given one.</summary>
        private static bool Whole(Control c, Control upTo)
        {
            if (!c.Visible || c.Width == 0 || c.Height == 0) return false;
            var r = c.Bounds;
            for (Control p = c.Parent; p != upTo.Parent; p = p.Parent)
            {
                if (!p.ClientRectangle.Contains(r)) return false;
                r.Offset(p.Location);
            }
            return true;
        }

        /// <summary>Both whole in the window, the first on the second's row and left of it.</summary>
        private static bool Beside(Control label, Control field, Control window) =>
            Whole(label, window) && Whole(field, window) && label.Right <= field.Left && label.Top < field.Bottom && label.Bottom > field.Top;

        /// <summary>
        /// The job wizard's pages as Edit opens them: "each setting's caption beside its field, the
        /// group list and the step titles whole|each colour row's copy, clear and Delta E controls
        /// whole and clear of its colour".
        /// </summary>
        public string WizardLayout(string name)
        {
            OnUi(() => StoredJob(name));
            Form match = OpenModule("Match");
            OnUi(() => SelectRow(match, name));
            Home.BeginInvoke(new Action(() => Field<Button>(match, "jobEditButton").PerformClick()));
            var wizard = WaitFor(() => Application.OpenForms.OfType<SpotTemplateWizard>().FirstOrDefault(f => f.Visible));
            return OnUi(() =>
            {
                Control info = Field<Control>(wizard, "spotInfoPanel1");
                bool infoPage = new[] { "templateNameLabel jobNameBox", "label1 spotDensityFilterComboBox", "label6 illumComboBox", "label2 obsComboBox" }
                    .Select(pair => pair.Split(' ')).All(pair => Beside(Field<Control>(info, pair[0]), Field<Control>(info, pair[1]), wizard))
                    && Whole(Field<Control>(info, "groupGridView"), wizard) && Whole(Field<Control>(Field<Control>(info, "wizardProgressIndicator1"), "title2"), wizard);
                Field<Button>(info, "nextButton").PerformClick();
                Control rows = Field<Control>(Field<Control>(wizard, "spotQAColorsPanel1"), "destContainer");
                var colours = rows.Controls.Cast<Control>().Where(c => c.Name.StartsWith("destPanel")).ToArray();
                bool colorsPage = new[] { "destPanel1", "destPanel2", "destCopyButton1", "destCopyButton2", "destClearButton2", "dETolDial2" }.All(n => Whole(rows.Controls[n], wizard))
                    && rows.Controls.Cast<Control>().Where(c => c.Visible && (c is Button || c is NumericUpDown)).All(c => colours.All(colour => !c.Bounds.IntersectsWith(colour.Bounds)));
                Field<Button>(Field<Control>(wizard, "spotQAColorsPanel1"), "cancelButton").PerformClick();
                HomeWin.GotoHome(match);
                return infoPage + "|" + colorsPage;
            });
        }

        /// <summary>
        /// A measured set in the run window: "the Summary's colour names shown, its four panels
        /// whole, each above the next and all above the status strip|each CIELab panel's Details
        /// button and last reading whole".
        /// </summary>
        public string RunLayout(string name, int port)
        {
            var (_, match, measure, main, _) = MeasuredRun(name, port);
            return OnUi(() =>
            {
                ClickTab(Field<Control>(main, "tabBar1"), 1);
                Control summary = Field<Control>(main, "spotSummaryPanel1");
                // The values above the ink check graph, the Lab/LCh table above the Delta Lab graph.
                var panels = new[] { "adjustmentPanelBorder", "inkCheckBorder", "labchPanelBorder", "spotDeltaLabGraphBorder" }.Select(n => Field<Control>(summary, n)).ToArray();
                bool summaryTab = Field<DataGridView>(summary, "dataGridView1").Columns[0].Displayed && panels.All(c => Whole(c, summary))
                    && panels[0].Bottom <= panels[1].Top && panels[2].Bottom <= panels[3].Top
                    && summary.RectangleToScreen(summary.ClientRectangle).Bottom <= Field<Control>(measure, "statusStrip1").RectangleToScreen(Rectangle.Empty).Top;
                ClickTab(Field<Control>(main, "tabBar1"), 2);
                bool labTab = Field<Control>(main, "graphsPanel").Controls.OfType<SpotDeltaLabPanel>()
                    .All(p => Whole(Field<Control>(p, "magGlassButton"), p) && Whole(Field<Control>(p, "lastL"), p) && Whole(Field<Control>(p, "lastDE"), p));
                measure.Hide();
                HomeWin.GotoHome(match);
                return summaryTab + "|" + labTab + "|" + MessageBoxes;
            });
        }

        private sealed class Recorder : ProgramSide
        {
        }

        /// <summary>
        /// Stores the job as a template, runs it from the Match list, types newName into the Info
        /// tab's Job Name box, measures a set and saves: "the saved job's name|message boxes".
        /// </summary>
        public string RunTemplate(string name, string newName, int port)
        {
            ClearMessageBoxes();
            OnUi(() => { Job template = StoredJob(name); template.IsTemplate = true; Db.UpdateJob(template, false, true); });
            string url = OnUi(() => OmniSim(port));
            Form match = OpenModule("Match");
            SpotMeasureDlg measure = Run(match, name);
            var main = OnUi(() => Field<Control>(measure, "spotMeasureMainPanel1"));
            OnUi(() => Field<TextBox>(Field<Control>(main, "infoPanel1"), "jobNameTextBox").Text = newName);
            AddSet(main, url);
            Measure(main, url, 0.7);
            OnUi(() => Field<Button>(main, "saveButton").PerformClick());
            return OnUi(() =>
            {
                string saved = Db.GetJob(null, ((SpotMeasureMainPanel)main).Job.Id, showWait: false).Name;
                measure.Hide();
                HomeWin.GotoHome(match);
                return saved + "|" + MessageBoxes;
            });
        }

        /// <summary>
        /// Measures the stored job's first set (red, then blue), then a second set one reading at
        /// a time: after the first set and after each reading of the second, the summary's
        /// selected rows and the Delta E of its details below, "rows:ΔE" with ";" between them,
        /// then "|" and the message boxes.
        /// </summary>
        public string DetailsAfterEachReading(string name, int port)
        {
            var (_, match, measure, main, url) = MeasuredRun(name, port);
            Control summary = OnUi(() => Field<Control>(main, "spotSummaryPanel1"));
            string Seen() => OnUi(() => string.Join(",", Field<DataGridView>(summary, "dataGridView1").SelectedRows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value))
                + ":" + Field<Label>(summary, "currentDEValue").Text);
            string seen = Seen();
            AddSet(main, url);
            foreach (double[] reading in new[] { Enumerable.Range(0, 31).Select(i => i < 18 ? 0.05 : 0.5).ToArray(), Blue })
            {
                int readings = OnUi(() => ((SpotMeasureMainPanel)main).Job.Sets.Last().StandardSet.Sum(s => s.DrawDownValues.Length));
                Send(url, reading);
                while (OnUi(() => ((SpotMeasureMainPanel)main).Job.Sets.Last().StandardSet.Sum(s => s.DrawDownValues.Length) == readings)) Thread.Sleep(100);
                seen += ";" + Seen();
            }
            return OnUi(() =>
            {
                measure.Hide();
                HomeWin.GotoHome(match);
                return seen + "|" + MessageBoxes;
            });
        }

        /// <summary>
        /// Measures the stored job's first set (red, then blue) and draws the Summary tab's grid as
        /// it paints itself: the selected row's name, then the background (a corner pixel, RGB hex)
        /// of each of its Name, Measurements, Density and Delta E cells, then "|" and the message boxes.
        /// </summary>
        public string SelectedSummaryRowPainted(string name, int port)
        {
            var (_, match, measure, main, _) = MeasuredRun(name, port);
            OnUi(() => ClickTab(Field<Control>(main, "tabBar1"), 1));
            return OnUi(() =>
            {
                var grid = Field<DataGridView>(Field<Control>(main, "spotSummaryPanel1"), "dataGridView1");
                DataGridViewRow row = grid.SelectedRows.Cast<DataGridViewRow>().Single();
                string seen;
                using (var image = new Bitmap(grid.Width, grid.Height))
                {
                    grid.DrawToBitmap(image, new Rectangle(0, 0, grid.Width, grid.Height));
                    seen = row.Cells[0].Value + ":" + string.Join(",", Enumerable.Range(0, 4).Select(c =>
                    {
                        Rectangle cell = grid.GetCellDisplayRectangle(c, row.Index, false);
                        return (image.GetPixel(cell.X + 3, cell.Y + 3).ToArgb() & 0xFFFFFF).ToString("X6");
                    }));
                }
                measure.Hide();
                HomeWin.GotoHome(match);
                return seen + "|" + MessageBoxes;
            });
        }

        /// <summary>
        /// Converts the stored job named name to a template from window's list through its menu
        /// item, the save dialog answered OK (its first group ticked, where it offers groups)
        /// while the database's address is a closed port: how many jobs then bear the name.
        /// </summary>
        internal static int ConvertWithTheDatabaseClosed(Form window, string menuItem, string name, int closedPort)
        {
            ChromaQA qa = OnUi(() => Db.GetChromaQA());
            string location = qa.Location;
            try
            {
                OnUi(() =>
                {
                    SelectRow(window, name);
                    StandardsSide.Answer(() => Field<ToolStripMenuItem>(window, menuItem).PerformClick(), ("SaveJobIDDlg", f =>
                    {
                        CheckedListBox groups = Field<CheckedListBox>(f, "groupsListBox");
                        if (groups.Items.Count > 0)
                            groups.SetItemChecked(0, true);
                        qa.Location = "http://127.0.0.1:" + closedPort + "/";
                        Field<Button>(f, "okButton").PerformClick();
                    }));
                });
            }
            finally
            {
                qa.Location = location;
            }
            return OnUi(() =>
            {
                HomeWin.GotoHome(window);
                return Db.SelectAllJobIdNameList().Rows.Cast<System.Data.DataRow>().Count(r => (string)r["Name"] == name);
            });
        }

        /// <summary>
        /// The stored job converted to a template from the Match list while the database cannot
        /// be reached (ConvertWithTheDatabaseClosed): "templates under the name|message boxes".
        /// </summary>
        public string ConvertToATemplateThatCannotBeSaved(string name, int closedPort)
        {
            ClearMessageBoxes();
            OnUi(() => StoredJob(name));
            return ConvertWithTheDatabaseClosed(OpenModule("Match"), "convertJobToTemplateToolStripMenuItem", name, closedPort) + "|" + MessageBoxes;
        }

        /// <summary>
        /// Runs the stored job from the Match list while the instrument's settings differ from the
        /// job's; its question to change them is closed, so the run window is not loaded: "whether
        /// the job is locked|message boxes".
        /// </summary>
        public string RunRefusedByTheInstrument(string name)
        {
            ClearMessageBoxes();
            int id = OnUi(() => StoredJob(name).Id);
            Form match = OpenModule("Match");
            return OnUi(() =>
            {
                SelectRow(match, name);
                Field<Button>(match, "jobRunButton").PerformClick();
                HomeWin.GotoHome(match);
                return Db.GetJobLocked(id) + "|" + MessageBoxes;
            });
        }

        /// <summary>
        /// The job wizard's Save and Run on the stored job (the Match window's handler of the
        /// wizard's SaveAndRun, which the wizard raises once it has saved the job) while the
        /// instrument's settings differ from the job's; its question to change them is closed, so
        /// the run window is not loaded: "whether the job is locked|message boxes".
        /// </summary>
        public string SaveAndRunRefusedByTheInstrument(string name)
        {
            ClearMessageBoxes();
            int id = OnUi(() => StoredJob(name).Id);
            Form match = OpenModule("Match");
            return OnUi(() =>
            {
                using (var wizard = new SpotTemplateWizard(match, true, false, name))
                {
                    wizard.LoadFromAdmin(Db);
                    wizard.LoadFromJob(Db.GetJob(null, id, showWait: false));
                    match.GetType().GetMethod("SpotTemplateWizard_SaveAndRun", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(match, new object[] { wizard, EventArgs.Empty });
                }
                HomeWin.GotoHome(match);
                return Db.GetJobLocked(id) + "|" + MessageBoxes;
            });
        }
    }

    [Collection("RunningProgram")]
    public class MatchTests
    {
        private readonly RunningProgram _p;

        public MatchTests(RunningProgram p)
        {
            _p = p;
            _p.SignIn();
        }

        [Fact]
        public void AnEditedSpotJobKeepsItsTolerancesAndRuns()
        {
            // Each Delta E tolerance keeps its colour (name and type) through the wizard's Save,
            // Cool Blue with its new 2.5; the run's summary lists both colours.
            Assert.Equal("Warm Red:S1:3,Cool Blue:S2:4|Warm Red:S1:3,Cool Blue:S2:2.5|Warm Red 0;Cool Blue 0|",
                _p.Call<MatchSide>("EditAndRun", "Match edit"));
        }

        [Fact]
        public void AnEditedSpotJobKeepsItsLogo()
        {
            Assert.Equal(@"C:\logos\logo.png|", _p.Call<MatchSide>("EditKeepsLogo", "Match logo"));
        }

        [Fact]
        public void TwoSampleSetsAreMeasuredSavedAndReadBack()
        {
            // Each reading lands on its colour in its set (L*: the red at 70 % from 580 nm 59.9, at
            // 50 % 52.8; the blue 33.4), the paper in the first set, and all is read back as saved.
            const string sets = "Warm Red:59.9 Cool Blue:33.4 paper:;Warm Red:52.8 Cool Blue:33.4";
            Assert.Equal(sets + "|" + sets + "|The current sample has no data. | The latest changes have been saved.",
                _p.Call<MatchSide>("RunTwoSets", "Match sets", StartSide.ClosedPort()));
        }

        [Fact]
        public void DetailsShowTheChromaHueViewAndTheInkCheckPage()
        {
            // The red reading's Delta E*76 to Warm Red, in the CIELab page and on the ink check's.
            Assert.Equal("19.63|19.63|", _p.Call<MatchSide>("Details", "Match details", StartSide.ClosedPort()));
        }

        [Fact]
        public void AnExportedCsvQuotesAStandardNameThatHoldsAComma()
        {
            string path = Path.Combine(Path.GetTempPath(), "telraLor.Tests-" + Guid.NewGuid().ToString("N") + ".csv");
            // Set 1, the name as one quoted field, reading 1: the columns stay under their header.
            Assert.StartsWith("1,\"Warm Red, Matte\",1,", _p.Call<MatchSide>("ExportCsvOfACommaName", "Match csv", StartSide.ClosedPort(), path));
        }

        [Fact]
        public void SelectingAColourKeepsEveryReadingOnItsLabGraph()
        {
            // Both red readings (L* 59.9 and a darker one) stay plotted when the graph is redrawn
            // on the highlight colour.
            Assert.Equal("2|", _p.Call<MatchSide>("SelectGraph", "Match select", StartSide.ClosedPort()));
        }

        [Fact]
        public void ASpotJobRunsASecondTimeInTheSameWindow()
        {
            // The run window opens whole on the screen both times.
            Assert.Equal("True True|Warm Red 0;Cool Blue 0|", _p.Call<MatchSide>("RunTwice", "Match twice"));
        }

        [Fact]
        public void TheMatchReportShowsTheSpotGraphsOfTheChosenSets()
        {
            // The window fits the screen; the general information lists no row "All" (the options'
            // whole-section mark); the last set's Delta Lab graphs, then the trend over both sets.
            Assert.Equal("True|Job Name,Last Modified By,Date,Scans|Warm Red,Cool Blue|Warm Red,Cool Blue|",
                _p.Call<MatchSide>("Report", "Match report", StartSide.ClosedPort()));
        }

        [Fact]
        public void TheMatchReportHoldsEachSpotGraphWhole()
        {
            Assert.Equal("Warm Red:True,Cool Blue:True|", _p.Call<MatchSide>("ReportGraphsWhole", "Match report whole", StartSide.ClosedPort()));
        }

        [Fact]
        public void TheMatchReportPrintsItsGraphs()
        {
            // The PDF printer's pages: the information blocks with Warm Red's Delta Lab graph,
            // then Cool Blue's.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            Assert.Equal("Warm Red|Cool Blue|", _p.Call<MatchSide>("PrintReport", "Match print", StartSide.ClosedPort(), folder));
        }

        [Fact]
        public void TheJobWizardListsTheGroupsByName()
        {
            Assert.Equal("True Default", _p.Call<MatchSide>("WizardGroups", "Match groups"));
        }

        [Fact]
        public void TheJobWizardShowsEachFieldWholeBesideItsCaption()
        {
            Assert.Equal("True|True", _p.Call<MatchSide>("WizardLayout", "Match wizard layout"));
        }

        [Fact]
        public void TheRunWindowShowsTheSummaryAndLabPanelsWhole()
        {
            Assert.Equal("True|True|", _p.Call<MatchSide>("RunLayout", "Match run layout", StartSide.ClosedPort()));
        }

        [Fact]
        public void AMatchRunSavedFromATemplateTakesTheNameTypedOnItsInfoTab()
        {
            Assert.Equal("Match renamed run|The latest changes have been saved.",
                _p.Call<MatchSide>("RunTemplate", "Match template", "Match renamed run", StartSide.ClosedPort()));
        }

        [Fact]
        public void AfterEachReadingTheDetailsShowTheColourJustMeasured()
        {
            // One summary row stays selected, the one just measured, and the details below show
            // its Delta E*76 (as its row does): Cool Blue's blue reading 44.77, Warm Red's red at
            // 50 % from 580 nm 11.10.
            Assert.Equal("Cool Blue:44.77;Warm Red:11.10;Cool Blue:44.77|",
                _p.Call<MatchSide>("DetailsAfterEachReading", "Match details follow", StartSide.ClosedPort()));
        }

        [Fact]
        public void TheSelectedSummaryRowIsHighlightedInEveryCell()
        {
            // Cool Blue, just measured, is selected: its Density and Delta E cells show the
            // grid's selection colour (204, 232, 255) as its Name and Measurements cells do.
            Assert.Equal("Cool Blue:CCE8FF,CCE8FF,CCE8FF,CCE8FF|",
                _p.Call<MatchSide>("SelectedSummaryRowPainted", "Match selected row painted", StartSide.ClosedPort()));
        }

        /// <summary>
        /// Runs a Match side method with the device service stand-in's instrument connected, set
        /// to D65 while the jobs are D50, then unplugs it so that the other runs go without it.
        /// </summary>
        private string WithAnInstrumentOnD65(string method, string name)
        {
            var service = new ZalterixDeviceServiceHost.DeviceServiceHost(true);
            service.Start(20102);
            try
            {
                Assert.Equal("SD-204711|SPECTRODENS_ADVANCED", _p.Call<SpectroDensSide>("Connect"));
                service.Instrument.SetProperty("Illuminant", "D65");
                return _p.Call<MatchSide>(method, name);
            }
            finally
            {
                service.Command("unplug");
                _p.Call<SpectroDensSide>("Unplugged");
                service.Stop();
            }
        }

        [Fact]
        public void AConversionToATemplateThatCannotBeSavedSaysSo()
        {
            // The job alone keeps its name; the save's error is shown, then the list's (the address
            // is still closed when the list is read again).
            string shown = _p.Call<MatchSide>("ConvertToATemplateThatCannotBeSaved", "Match unsaved template", StartSide.ClosedPort());
            Assert.StartsWith("1|", shown);
            Assert.Equal(2, shown.Split(new[] { "There was a problem accessing the database" }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void ARunThatTheInstrumentsSettingsStopLeavesTheJobUnlocked()
        {
            Assert.Equal("False|The instrument settings will be changed to match the job. Continue?",
                WithAnInstrumentOnD65("RunRefusedByTheInstrument", "Match refused run"));
        }

        [Fact]
        public void ASaveAndRunThatTheInstrumentsSettingsStopLeavesTheSavedJobUnlocked()
        {
            Assert.Equal("False|The instrument settings will be changed to match the job. Continue?",
                WithAnInstrumentOnD65("SaveAndRunRefusedByTheInstrument", "Match refused save and run"));
        }
    }
}
