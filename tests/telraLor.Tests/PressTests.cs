using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using DaldaVex.OmniConnect;
using DaldaVex.OmniConnect.Devices;
using Xunit;
using Zalterix.ColorLibrary;
using Zalterix.Object;

namespace telraLor.Tests
{
    /// <summary>
    /// Press and Match runs, signed in behind the licence: a job stored with paper, C, M, Y and K
    /// (ISO 12647-2:2013 PC1) is run from the Press window's list, and the OmniSim simulator's
    /// listener (as Program adds it with the setting OmniSimEnable) takes the readings, sent as
    /// the OmniSim stand-in sends them.
    /// </summary>
    public sealed class PressSide : ProgramSide
    {
        private static ChromaDatabase Db => ChromaDatabase.GlobalChromaDatabase;

        internal static Job StoredJob(string name, bool spot)
        {
            ISOColors.GlobalIsoColors.LoadFiles();
            ColorObject[] iso = ISOColors.GlobalIsoColors.FindColorsForStandard("ISO 12647-2:2013 PC1");
            ColorObject[] solids = new[] { "Cyan", "Magenta", "Yellow", "Black" }.Select(n => iso.First(c => c.Name == n)).Take(spot ? 1 : 4).ToArray();
            var job = new Job
            {
                Name = name, JobType = JobType.Basic, IsSpotJob = spot,
                Illuminant = IlluminantType.D50, Observer = ObserverType.CIE_1931, MeasurementCondition = MeasurementConditionType.M0,
                ProcessDeltaEFormula = DeltaEFormulaType.CIE1976, SpotDeltaEFormula = DeltaEFormulaType.CIE1976, DensityFilter = FilterType.STATUS_T_FILTER,
                Standards = new[] { iso.First(c => c.ObjectType == ColorObjectType.Substrate) }.Concat(solids).ToArray(),
                Tolerances = solids.Select(s => new Tolerance(s.GetColorType(), s.Name, 5, DeltaEFormulaType.CIE1976, 0.15)).ToArray(),
            };
            job.ColorBar.Name = name;
            job.ColorBar.Patches = solids.Select(s => new Patch(s)).ToArray();
            job.ColorBar.NumPatchesDown = 1;
            job.ColorBar.NumRowPatches = new[] { job.ColorBar.NumPatchesAcross = solids.Length };
            return Db.AddJob(job);
        }

        private static int s_omniSimPort;
        internal static bool s_omniSimConnected;

        /// <summary>
        /// The OmniSim listener's port: added (and later connected) once, on the first port given,
        /// since the registry gives the device path "OmniSim" to the first factory that takes it.
        /// </summary>
        internal static int OmniSimPort(int port)
        {
            if (s_omniSimPort == 0)
                ((DeviceRegistry)Program.GetField("OmniRegistry").GetValue(null)).AddDeviceFactory(new OmniSimFactory($"http://localhost:{s_omniSimPort = port}/"));
            return s_omniSimPort;
        }

        /// <summary>Selects the job's row in the module window's list and clicks its Run button: the row's cells.</summary>
        internal static string RunFromList(Form window, string name)
        {
            var grid = Field<JobListGrid>(window, "jobListGrid1").jobGridView;
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[1].Value == name);
            grid.ClearSelection();
            row.Selected = true;
            Field<Button>(window, "jobRunButton").PerformClick();
            return string.Join(",", row.Cells.Cast<DataGridViewCell>().Skip(1).Take(6).Select(c => c.Value));
        }

        /// <summary>
        /// The stored job converted to a template from the Press list while the database cannot
        /// be reached (MatchSide.ConvertWithTheDatabaseClosed): "templates under the name|message
        /// boxes".
        /// </summary>
        public string ConvertToATemplateThatCannotBeSaved(string name, int closedPort)
        {
            ClearMessageBoxes();
            OnUi(() => StoredJob(name, false));
            return MatchSide.ConvertWithTheDatabaseClosed(OpenModule("Press"), "convertToolStripMenuItem", name, closedPort) + "|" + MessageBoxes;
        }

        /// <summary>
        /// Stores the job, runs it from the Press list, opens the Measure tab and measures the
        /// paper and the four patches through the OmniSim listener on port, then saves the run:
        /// "list row|run window visible|solids table rows|message boxes|scans stored".
        /// </summary>
        public string RunPressJob(string name, int port)
        {
            ClearMessageBoxes();
            int id = OnUi(() => StoredJob(name, false).Id);
            Form press = OpenModule("Press");
            string row = OnUi(() => RunFromList(press, name));
            var run = OnUi(() => Application.OpenForms.OfType<PressRunWindow>().First());
            var panel = OnUi(() => Field<PressRunMeasurePanel>(run, "jobRunMeasurePanel1"));
            OnUi(() =>
            {
                Label tab = Field<Label>(run, "measureTab");
                typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(tab, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(tab, new object[] { EventArgs.Empty });
                port = OmniSimPort(port);
            });
            using (var omniSim = new WebClient())
            {
                if (!s_omniSimConnected) s_omniSimConnected = omniSim.DownloadString($"http://localhost:{port}/connect") != null;
                foreach (double reflectance in new[] { 0.9, 0.5, 0.4, 0.3, 0.05 })
                    omniSim.DownloadString($"http://localhost:{port}/send/m0?ref31=" + string.Join(",", Enumerable.Repeat(reflectance.ToString(CultureInfo.InvariantCulture), 31)));
            }
            string rows = OnUi(() =>
            {
                var grid = Field<DataGridView>(Field<Control>(Field<Control>(panel, "solidsTabControl1"), "solidsTablePanel1"), "dataGridView1");
                return string.Join(";", grid.Rows.Cast<DataGridViewRow>().Select(r => $"{r.Cells[2].Value} {r.Cells[6].Value} {((double[])r.Cells[9].Value)[0]:F2} {r.Cells[17].Value}"));
            });
            return OnUi(() =>
            {
                string visible = run.Visible.ToString();
                Field<Button>(panel, "saveButton").PerformClick();
                Field<Button>(run, "backButton").PerformClick();
                HomeWin.GotoHome(press);
                return string.Join("|", row, visible, rows, MessageBoxes, Db.GetJob(null, id, showWait: false).ScanCount);
            });
        }

        /// <summary>
        /// Stores a spot job with one colour and runs it from the Match list. An OmniSim reading
        /// before any sample set is refused; then Add takes the paper (90 %) in its dialog, and a
        /// 50 % reading lands on the colour: "list row|measure window visible|message boxes|the
        /// summary row (colour, measurements, density, ΔE)".
        /// </summary>
        public string RunMatchJob(string name, int port)
        {
            ClearMessageBoxes();
            OnUi(() =>
            {
                StoredJob(name, true);
                // The getting-started dialog (modal) is turned off as its own check box does.
                var settings = (System.Configuration.ApplicationSettingsBase)Program.Assembly.GetType("telraLor.Properties.Settings").GetProperty("UserSettings").GetValue(null);
                settings["DoNotShowGettingStartedDlg"] = true;
                port = OmniSimPort(port);
            });
            Form match = OpenModule("Match");
            string row = OnUi(() => RunFromList(match, name));
            SpotMeasureDlg measure = OnUi(() => Application.OpenForms.OfType<SpotMeasureDlg>().First());
            var main = OnUi(() => Field<Control>(measure, "spotMeasureMainPanel1"));
            string Send(double r) => "http://localhost:" + port + "/send/m0?ref31=" + string.Join(",", Enumerable.Repeat(r.ToString(CultureInfo.InvariantCulture), 31));
            using (var omniSim = new WebClient())
            {
                if (!s_omniSimConnected) s_omniSimConnected = omniSim.DownloadString($"http://localhost:{port}/connect") != null;
                omniSim.DownloadString(Send(0.5));
                // Add opens the paper dialog modally, so it is clicked without waiting.
                Home.BeginInvoke(new Action(() => Field<Button>(main, "addSampleSetButton").PerformClick()));
                while (OnUi(() => !Application.OpenForms.OfType<MatchPaperWhiteDlg>().Any(f => f.Visible))) Thread.Sleep(100);
                omniSim.DownloadString(Send(0.9));
                OnUi(() => Field<Button>(Field<Control>(Application.OpenForms.OfType<MatchPaperWhiteDlg>().First(), "paperWhitePanel1"), "doneButton").PerformClick());
                // The next reading goes to the run once the new set is in its menu.
                while (OnUi(() => Field<ComboBox>(main, "sampleSetComboBox").Items.Count == 0)) Thread.Sleep(100);
                omniSim.DownloadString(Send(0.5));
            }
            return OnUi(() =>
            {
                string seen = string.Join("|", row, measure.Visible, MessageBoxes, string.Join(" ", Field<DataGridView>(Field<Control>(main, "spotSummaryPanel1"), "dataGridView1").Rows[0].Cells.Cast<DataGridViewCell>().Take(4).Select(c => c.FormattedValue)));
                measure.Hide();
                HomeWin.GotoHome(match);
                return seen;
            });
        }

        /// <summary>The Press list as Back left it: "the count's noun|template listed|rows with scans".</summary>
        public string ListedAfterBack(string template) => OnUi(() =>
        {
            var list = Field<JobListGrid>(Application.OpenForms.Cast<Form>().First(f => f.GetType().Name == "PressWindow"), "jobListGrid1");
            var rows = list.jobGridView.Rows.Cast<DataGridViewRow>().ToArray();
            return Field<Label>(list, "totalJobs").Text.Split(' ').Last() + "|" + rows.Any(r => (string)r.Cells[1].Value == template) + "|"
                + string.Join(",", rows.Where(r => (string)r.Cells[5].Value != "0").Select(r => r.Cells[1].Value));
        });

        /// <summary>
        /// Shows the run window's Tints tab at its TVI Trend: per graph shown, "title: its bars' values".
        /// </summary>
        public string TviTrend() => OnUi(() =>
        {
            var panel = Field<PressRunMeasurePanel>(Application.OpenForms.OfType<PressRunWindow>().First(), "jobRunMeasurePanel1");
            var tabs = Field<TabControl>(panel, "tabControl2");
            tabs.SelectedTab = tabs.TabPages["tintsPage"];
            var tints = Field<Control>(panel, "tintsTabControl1");
            Field<DataGridView>(tints, "tabGridView").Rows.Cast<DataGridViewRow>().First(r => "TVI Trend".Equals(r.Cells[1].Value)).Selected = true;
            return string.Join(";", Field<System.Collections.Generic.List<BarGraph>>(Field<Control>(tints, "dotGainTrendView1"), "m_graphList").Where(g => g.Visible)
                .Select(g => Field<string>(g, "m_title") + ": " + string.Join(" ", Field<System.Collections.IList>(g, "m_bars").Cast<object>()
                    .Select(b => ((double)b.GetType().GetProperty("Value").GetValue(b)).ToString("F2", CultureInfo.InvariantCulture)))));
        });

        /// <summary>
        /// Sets the Dash tab's first cell to Tints TVI Trend: "graphs shown within the cell's view|the
        /// control at the centre of the cell's view box".
        /// </summary>
        public string DashTviTrend() => OnUi(() =>
        {
            var panel = Field<PressRunMeasurePanel>(Application.OpenForms.OfType<PressRunWindow>().First(), "jobRunMeasurePanel1");
            var tabs = Field<TabControl>(panel, "tabControl2");
            tabs.SelectedTab = tabs.TabPages["dashPage"];
            DashboardCell cell = Field<DashboardCell[]>(Field<Control>(panel, "dashboardPanel1"), "m_cells")[0];
            cell.SelectGraphControl(DashboardCell.TINTS, DashboardCell.TVI_TREND);
            Control view = Field<Control>(cell, "m_graphControl"), box = Field<Control>(cell, "comboBoxPanel1");
            int seen = Field<System.Collections.Generic.List<BarGraph>>(view, "m_graphList")
                .Count(g => g.Visible && view.ClientRectangle.IntersectsWith(view.RectangleToClient(g.RectangleToScreen(g.ClientRectangle))));
            return seen + "|" + cell.GetChildAtPoint(new System.Drawing.Point(box.Left + box.Width / 2, box.Top + box.Height / 2))?.Name;
        });

        /// <summary>
        /// Shows the Overprints tab at its ΔE Trend: "graphs reaching into the view's width/graphs".
        /// </summary>
        public string OverprintsDeltaETrend() => OnUi(() =>
        {
            var panel = Field<PressRunMeasurePanel>(Application.OpenForms.OfType<PressRunWindow>().First(), "jobRunMeasurePanel1");
            var tabs = Field<TabControl>(panel, "tabControl2");
            tabs.SelectedTab = tabs.TabPages["overprintsPage"];
            var overprints = Field<Control>(panel, "overprintsTabControl1");
            Field<DataGridView>(overprints, "tabGridView").Rows.Cast<DataGridViewRow>().First(r => DashboardCell.OVERPRINTS_DE_TREND.Equals(r.Cells[1].Value)).Selected = true;
            Control view = Field<Control>(overprints, "overprintsDeltaETrendView1");
            var graphs = Field<System.Collections.Generic.List<BarGraph>>(view, "m_graphList");
            return graphs.Count(g => view.RectangleToClient(g.RectangleToScreen(g.ClientRectangle)) is var r && r.Right > 0 && r.Left < view.ClientSize.Width) + "/" + graphs.Count;
        });

        /// <summary>Sets the preferences' ΔD metric, which new templates take (CreateDefaultJob): its former setting.</summary>
        public string DeltaDMetric(bool on) => OnUi(() =>
        {
            GlobalPreference prefs = Db.GetGlobalPreference(false, false);
            bool was = prefs.AllowProcessSolidsDD;
            prefs.AllowProcessSolidsDD = on;
            Db.UpdateGlobalPreference(prefs);
            return was.ToString();
        });

        /// <summary>Sets the preferences' process tone value, which new templates take (CreateDefaultJob): its former setting.</summary>
        public string ProcessToneValue(int type) => OnUi(() =>
        {
            GlobalPreference prefs = Db.GetGlobalPreference(false, false);
            SpotColorToneValueType was = prefs.ProcessColorToneValueType;
            prefs.ProcessColorToneValueType = (SpotColorToneValueType)type;
            Db.UpdateGlobalPreference(prefs);
            return ((int)was).ToString();
        });

        /// <summary>
        /// The run's Tints TVI Trend, emptied (InitFromJob), given the run's measured scan as the
        /// latest scan arriving whole (AddLatestScan), then reloaded (LoadFromScans): per graph,
        /// "title: its bars' values", added and reloaded with "|" between.
        /// </summary>
        public string TviTrendAddedAndReloaded() => OnUi(() =>
        {
            var tints = Field<Control>(Field<PressRunMeasurePanel>(Application.OpenForms.OfType<PressRunWindow>().First(), "jobRunMeasurePanel1"), "tintsTabControl1");
            var view = Field<SpectroEdgeDotGainTrendView>(tints, "dotGainTrendView1");
            var job = Field<Job>(tints, "m_newJob");
            string Bars() => string.Join(";", Field<System.Collections.Generic.List<BarGraph>>(view, "m_graphList")
                .Select(g => Field<string>(g, "m_title") + ": " + string.Join(" ", Field<System.Collections.IList>(g, "m_bars").Cast<object>()
                    .Select(b => ((double)b.GetType().GetProperty("Value").GetValue(b)).ToString("F2", CultureInfo.InvariantCulture)))));
            view.InitFromJob(job, -1, PressSideType.Both, 50);
            view.AddLatestScan(job);
            string added = Bars();
            view.LoadFromScans(job, job.ScanCount - 1);
            return added + "|" + Bars();
        });

        private static readonly ColorSpecification s_m0 = new ColorSpecification(IlluminantType.D50, ObserverType.CIE_1931, MeasurementConditionType.M0);

        /// <summary>A scan of flat reflectances, one reading each.</summary>
        private static Scan FlatScan(params double[] reflectances) => new Scan
        {
            Values = reflectances.Select(r =>
            {
                var reading = new ColorObject();
                reading.AddColorValue(new ColorValue(s_m0, new ReflectanceSpectrum(Enumerable.Repeat(r, 31).ToArray())));
                return reading;
            }).ToArray(),
        };

        /// <summary>
        /// A job (not stored) with the ISO 12647-2:2013 PC1 paper and solids of the given names, and
        /// with tints, 50 % tints of the solids; its colour bar holds the solids, then the tints.
        /// </summary>
        private static Job UnstoredJob(JobType type, bool tints, params string[] names)
        {
            ISOColors.GlobalIsoColors.LoadFiles();
            ColorObject[] iso = ISOColors.GlobalIsoColors.FindColorsForStandard("ISO 12647-2:2013 PC1");
            ColorObject[] solids = names.Select(n => iso.First(c => c.Name == n)).ToArray();
            Patch[] tintPatches = (tints ? solids : new ColorObject[0]).Select(s => new Patch(new ColorObject(s))).ToArray();
            foreach (Patch tint in tintPatches)
                tint.AdjustDotPercent(0, 160, 220, 50);
            var job = new Job
            {
                Name = "Unstored", JobType = type, AllowProcessSolidsDE = true, AllowProcessSolidsDD = true, AllowTintsTVI = tints,
                Illuminant = IlluminantType.D50, Observer = ObserverType.CIE_1931, MeasurementCondition = MeasurementConditionType.M0,
                ProcessDeltaEFormula = DeltaEFormulaType.CIE1976, DensityFilter = FilterType.STATUS_T_FILTER,
                Standards = new[] { iso.First(c => c.ObjectType == ColorObjectType.Substrate) }.Concat(solids).Concat(tintPatches.Select(t => t.ColorObject)).ToArray(),
                Tolerances = solids.Select(s => new Tolerance(s.GetColorType(), s.Name, 5, DeltaEFormulaType.CIE1976, 0.15))
                    .Concat(tintPatches.Select(t => new Tolerance(t.ColorObject.GetColorType(), t.ColorObject.Name, 50, 5))).ToArray(),
            };
            job.ColorBar.Patches = solids.Select(s => new Patch(new ColorObject(s))).Concat(tintPatches).ToArray();
            job.ColorBar.NumPatchesDown = 1;
            job.ColorBar.NumRowPatches = new[] { job.ColorBar.NumPatchesAcross = job.ColorBar.Patches.Length };
            return job;
        }

        /// <summary>Per graph, "title: its bars' values".</summary>
        private static string TrendBars(SpectroEdgeDotGainTrendView view) => string.Join(";", Field<System.Collections.Generic.List<BarGraph>>(view, "m_graphList")
            .Select(g => Field<string>(g, "m_title") + ": " + string.Join(" ", Field<System.Collections.IList>(g, "m_bars").Cast<object>()
                .Select(b => ((double)b.GetType().GetProperty("Value").GetValue(b)).ToString("F2", CultureInfo.InvariantCulture)))));

        /// <summary>
        /// The TVI Trend of a job with 50 % cyan and magenta tints whose three scans read the paper
        /// (90 %) ahead of the bar but for the second, which has none: the scans arriving one by one
        /// (AddLatestScan), then reloaded (LoadFromScans), "bars|bars".
        /// </summary>
        public string TviTrendOfAScanWithoutPaper() => OnUi(() =>
        {
            Job job = UnstoredJob(JobType.Basic, true, "Cyan", "Magenta");
            Scan[] scans = { FlatScan(0.9, 0.5, 0.4, 0.6, 0.6), FlatScan(0.5, 0.4, 0.6, 0.6), FlatScan(0.9, 0.5, 0.4, 0.6, 0.6) };
            var view = new SpectroEdgeDotGainTrendView();
            view.InitFromJob(job, -1, PressSideType.Both, 50);
            for (int n = 1; n <= scans.Length; n++)
            {
                job.Scans = scans.Take(n).ToArray();
                job.ScanCount = n;
                view.AddLatestScan(job);
            }
            string added = TrendBars(view);
            view.LoadFromScans(job, job.ScanCount - 1);
            return added + "|" + TrendBars(view);
        });

        private static string HalvesBars(Control view) => Field<BarGraph>(view, "barGraph1").BarCount + "," + Field<BarGraph>(view, "barGraph2").BarCount;

        /// <summary>
        /// A vision job without a markup file, its scan reading paper, C, M, Y and K, shown with the
        /// two sides split in the Solids ΔD and ΔE views: per view, "bars of the left half,bars of
        /// the right half", then whether the Solids ink check list shows its second side's column.
        /// </summary>
        public string SplitSolidsViewsWithoutMarkup() => OnUi(() =>
        {
            Job job = UnstoredJob(JobType.SpectroEdge, false, "Cyan", "Magenta", "Yellow", "Black");
            job.Scans = new[] { FlatScan(0.9, 0.5, 0.4, 0.3, 0.05) };
            job.ScanCount = 1;
            var density = new DensityGraphView();
            density.LoadData(job, 0, PressSideType.Split);
            var deltaE = new DeltaEGraphView();
            deltaE.LoadData(job, 0, PressSideType.Split);
            var inkCheck = new SolidsInkCheckListPanel();
            inkCheck.InitFromJob(null, job, PressSideType.Both);
            return HalvesBars(density) + "|" + HalvesBars(deltaE) + "|" + Field<Panel>(inkCheck, "headerPanel2").Visible;
        });

        /// <summary>
        /// The Solids ΔE view of a vision job without a markup file, shown split before its first
        /// scan, then its side selector's Gear button clicked: the side the view then shows. The
        /// saved side that the click stores is put back.
        /// </summary>
        public string DeltaESideChosenAfterASplitWithoutScans() => OnUi(() =>
        {
            var settings = (System.Configuration.ApplicationSettingsBase)Program.Assembly.GetType("telraLor.Properties.Settings").GetProperty("UserSettings").GetValue(null);
            object saved = settings["SolidsDeltaE_Sides"];
            try
            {
                var view = new DeltaEGraphView();
                view.LoadData(UnstoredJob(JobType.SpectroEdge, false, "Cyan", "Magenta", "Yellow", "Black"), -1, PressSideType.Split);
                Field<System.Collections.Generic.List<RadioButton>>(Field<OperatorGearSelector>(view, "operatorGearSelector1"), "m_buttons")
                    .First(b => PressSideType.Gear.Equals(b.Tag)).PerformClick();
                return Field<PressSideType>(view, "m_pressSide").ToString();
            }
            finally
            {
                settings["SolidsDeltaE_Sides"] = saved;
                settings.Save();
            }
        });

        /// <summary>
        /// The Solids ΔE view of a vision job shown split before its first scan, then its preview
        /// box ticked and cleared: the view's side, once both redraws are done.
        /// </summary>
        public string DeltaEPreviewToggledAfterASplitWithoutScans() => OnUi(() =>
        {
            var view = new DeltaEGraphView();
            view.LoadData(UnstoredJob(JobType.SpectroEdge, false, "Cyan", "Magenta", "Yellow", "Black"), -1, PressSideType.Split);
            CheckBox preview = Field<CheckBox>(view, "previewCheckBox");
            preview.Checked = !preview.Checked;
            preview.Checked = !preview.Checked;
            return Field<PressSideType>(view, "m_pressSide").ToString();
        });

        /// <summary>
        /// Shows the Solids tab at its ΔD Trend: "graphs reaching into the view's width/graphs|the view scrolls sideways".
        /// </summary>
        public string DeltaDTrend() => OnUi(() =>
        {
            var panel = Field<PressRunMeasurePanel>(Application.OpenForms.OfType<PressRunWindow>().First(), "jobRunMeasurePanel1");
            var tabs = Field<TabControl>(panel, "tabControl2");
            tabs.SelectedTab = tabs.TabPages["solidsPage"];
            var solids = Field<Control>(panel, "solidsTabControl1");
            Field<DataGridView>(solids, "tabGridView").Rows.Cast<DataGridViewRow>().First(r => SolidsTabControl.SOLIDS_DD_TREND.Equals(r.Cells[1].Value)).Selected = true;
            var view = Field<ScrollableControl>(solids, "deltaDTrendView");
            var graphs = Field<System.Collections.Generic.List<BarGraph>>(view, "m_graphList");
            return graphs.Count(g => view.RectangleToClient(g.RectangleToScreen(g.ClientRectangle)) is var r && r.Right > 0 && r.Left < view.ClientSize.Width) + "/" + graphs.Count + "|" + view.HorizontalScroll.Visible;
        });

        /// <summary>
        /// The Solids ΔE view averaging the production scans (as a ColorProof report shows it) of a
        /// job with C, M, Y and K whose magenta has no tolerance, its two scans reading paper 90 %,
        /// then 50, 40, 30 and 5 %, both make-ready scans if makeReady: each bar as "label ΔE", or
        /// "-" for a bar left empty.
        /// </summary>
        public string AveragedDeltaEOfAnInkWithoutTolerance(bool makeReady) => OnUi(() =>
        {
            Job job = UnstoredJob(JobType.Basic, false, "Cyan", "Magenta", "Yellow", "Black");
            job.Tolerances = job.Tolerances.Where(t => t.StandardName != "Magenta").ToArray();
            job.Scans = new[] { FlatScan(0.9, 0.5, 0.4, 0.3, 0.05), FlatScan(0.9, 0.5, 0.4, 0.3, 0.05) };
            job.ScanCount = 2;
            job.Scans[0].IsMakeReady = job.Scans[1].IsMakeReady = makeReady;
            var view = new DeltaEGraphView();
            view.LoadData(job, 1, PressSideType.Both, true);
            return string.Join(";", Field<System.Collections.IList>(Field<BarGraph>(view, "barGraph1"), "m_bars").Cast<object>()
                .Select(b => (bool)b.GetType().GetProperty("IsValid").GetValue(b)
                    ? b.GetType().GetProperty("Label").GetValue(b) + " " + ((double)b.GetType().GetProperty("Value").GetValue(b)).ToString("F2", CultureInfo.InvariantCulture)
                    : "-"));
        });
    }

    [Collection("RunningProgram")]
    public class PressTests
    {
        private readonly RunningProgram _p;

        public PressTests(RunningProgram p)
        {
            _p = p;
            _p.SignIn();
        }

        [Fact]
        public void AnOmniSimReadingLandsInThePressRunWithItsComputedValues()
        {
            // Paper, then flat 50, 40, 30 and 5 % reflectance for C, M, Y, K. 50 %: L* 76.07, a* b*
            // 0; ΔE*76 to the standard cyan (56, -36, -51) is 65.57; density -log10(0.5) = 0.30.
            // The list row counts the job's 4 colours.
            string run = _p.Call<PressSide>("RunPressJob", "Press run", StartSide.ClosedPort());
            Assert.Equal("Press run,SpectroDens,Job,4,0,|True|100% C 76.07 0.00 0.00 65.57 0.30;100% M 69.47 0.00 0.00 78.12 0.40;"
                + "100% Y 61.65 0.00 0.00 97.02 0.52;100% K 26.73 0.00 0.00 10.73 1.30||1", run);
        }

        [Fact]
        public void AConversionToATemplateThatCannotBeSavedSaysSo()
        {
            // As in Match: the save's error, then the list's (the address is still closed).
            string shown = _p.Call<PressSide>("ConvertToATemplateThatCannotBeSaved", "Press unsaved template", StartSide.ClosedPort());
            Assert.StartsWith("1|", shown);
            Assert.Equal(2, shown.Split(new[] { "There was a problem accessing the database" }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void TheMatchRunWindowOpensForASpotJob()
        {
            // The 50 % reading gives L* 76.07, a* b* 0: density 0.30, ΔE*76 to the cyan 65.57.
            Assert.Equal("Match run,SpectroDens,Job,1,0,|True|Use the green button to measure.|Cyan 1 0.30 65.57",
                _p.Call<PressSide>("RunMatchJob", "Match run", StartSide.ClosedPort()));
        }

        [Fact]
        public void BackFromARunSavedFromATemplateListsNoRunJobOnTheTemplatesTab()
        {
            // Back reloads the Templates tab's query, which leaves out the jobs with scans.
            Assert.Equal("", _p.Call<PressRunSide>("Start", "Back template", StartSide.ClosedPort(), false, false));
            Assert.Equal("", _p.Call<PressRunSide>("Measure", 1.0, true));
            _p.Call<PressRunSide>("SaveAndClose");
            Assert.Equal("Templates|True|", _p.Call<PressSide>("ListedAfterBack", "Back template"));
        }

        [Fact]
        public void TheTintsTviTrendOfATwoScanRunDrawsItsGraph()
        {
            // PressRunSide's G7 run: its 50 % cyan tint reads 70 % against the 90 % paper and the
            // 50 % solid, a TVI of 0; the second scan (0.9 times, the first scan's paper) 10.
            Assert.Equal("", _p.Call<PressRunSide>("Start", "Run TVI trend", StartSide.ClosedPort(), false, true));
            Assert.Equal("", _p.Call<PressRunSide>("Measure", 1.0, true));
            Assert.Equal("", _p.Call<PressRunSide>("Save"));
            Assert.Equal("", _p.Call<PressRunSide>("Measure", 0.9, false));
            string trend = _p.Call<PressSide>("TviTrend");
            _p.Call<PressRunSide>("SaveAndClose");
            Assert.Equal("50% Cyan: 0.00 10.00", trend);
        }

        [Fact]
        public void AScanArrivingWholeShowsTheProcessTintsSctvAsTheReloadedTrendDoes()
        {
            // Process tone value SCTV (ISO 20654): the 50 % cyan tint (70 % against the 90 % paper
            // and the 50 % solid) is -4.84, added as the latest scan and reloaded alike.
            int was = int.Parse(_p.Call<PressSide>("ProcessToneValue", (int)SpotColorToneValueType.SCTV_ISO_20654));
            try
            {
                Assert.Equal("", _p.Call<PressRunSide>("Start", "SCTV trend", StartSide.ClosedPort(), false, true));
                Assert.Equal("", _p.Call<PressRunSide>("Measure", 1.0, true));
                string trend = _p.Call<PressSide>("TviTrendAddedAndReloaded");
                _p.Call<PressRunSide>("SaveAndClose");
                Assert.Equal("50% Cyan: -4.84|50% Cyan: -4.84", trend);
            }
            finally
            {
                _p.Call<PressSide>("ProcessToneValue", was);
            }
        }

        [Fact]
        public void AGreyTintsSpotToneValueIsTheSameUnderEachIlluminant()
        {
            // Flat readings: paper 90 %, the 50 % tint 5 %, a dark solid 0.5 %. Under any illuminant
            // X/Xn = Y/Yn = Z/Zn is the reflectance, so ISO 20654 gives 100 (f(0.9) - f(0.05)) /
            // (f(0.9) - f(0.005)) - 50 = 25.71, the solid below (6/29)^3 on the linear segment.
            Func<double, PelvaNix.Ref31> flat = r => new PelvaNix.Ref31(Enumerable.Repeat(r, 31).ToArray());
            string sctv = string.Join(" ", new[] { IlluminantType.D50, IlluminantType.D65, IlluminantType.A }.Select(illuminant =>
            {
                var job = new PelvaNix.Job { Illuminant = illuminant, Observer = ObserverType.CIE_1931 };
                job.ColorBar = new PelvaNix.ColorBar { Patches = new[] {
                    new PelvaNix.Patch(PelvaNix.PatchType.SD, 6, 6, new[] { 1.0 }, new[] { 0, 0, 0 }), new PelvaNix.Patch(PelvaNix.PatchType.DP, 6, 6, new[] { 0.5 }, new[] { 128, 128, 128 }) } };
                job.Scans = new[] { new PelvaNix.Scan { PaperRef = flat(0.9), Ref31s = new System.Collections.ArrayList { flat(0.005), flat(0.05) } } };
                return JobUtils.findScanSCTV(job, 0, 1).ToString("F2", CultureInfo.InvariantCulture);
            }));
            Assert.Equal("25.71 25.71 25.71", sctv);
        }

        [Fact]
        public void ADashboardTintsTviTrendCellShowsItsGraphsInsideTheCell()
        {
            // The run of TheTintsTviTrendOfATwoScanRunDrawsItsGraph, its Dash tab's first cell set to
            // Tints TVI Trend: its 50 % cyan graph is seen, and the dot % box leaves the view box free.
            Assert.Equal("", _p.Call<PressRunSide>("Start", "Dash TVI trend", StartSide.ClosedPort(), false, true));
            Assert.Equal("", _p.Call<PressRunSide>("Measure", 1.0, true));
            Assert.Equal("", _p.Call<PressRunSide>("Save"));
            Assert.Equal("", _p.Call<PressRunSide>("Measure", 0.9, false));
            string cell = _p.Call<PressSide>("DashTviTrend");
            _p.Call<PressRunSide>("SaveAndClose");
            Assert.Equal("1|comboBoxPanel1", cell);
        }

        [Fact]
        public void TheOverprintsDeltaETrendKeepsItsGraphsInSightWhenAScanComesIn()
        {
            // A scan measured while the Overprints tab shows its ΔE Trend scrolls the view to its
            // newest scans: both graphs (M+Y, C+Y) stay within the view.
            Assert.Equal("", _p.Call<PressRunSide>("Start", "Overprints trend", StartSide.ClosedPort(), false, false));
            Assert.Equal("", _p.Call<PressRunSide>("Measure", 1.0, true));
            Assert.Equal("", _p.Call<PressRunSide>("Save"));
            _p.Call<PressSide>("OverprintsDeltaETrend");
            Assert.Equal("", _p.Call<PressRunSide>("Measure", 0.9, false));
            string seen = _p.Call<PressSide>("OverprintsDeltaETrend");
            _p.Call<PressRunSide>("SaveAndClose");
            Assert.Equal("2/2", seen);
        }

        [Fact]
        public void AScanWithoutPaperLeavesAnEmptyBarInEveryTviTrendGraph()
        {
            // Paper 90 %, solids 50 % (cyan) and 40 % (magenta), tints 60 %: TVI 25 for cyan, 10 for
            // magenta. The second scan has no paper reading, so no TVI: each graph keeps an empty
            // bar for it, and the third scan is shown as it came in and when reloaded.
            Assert.Equal("50% Cyan: 25.00 0.00 25.00;50% Magenta: 10.00 0.00 10.00|50% Cyan: 25.00 0.00 25.00;50% Magenta: 10.00 0.00 10.00",
                _p.Call<PressSide>("TviTrendOfAScanWithoutPaper"));
        }

        [Fact]
        public void TheSolidsViewsOfAVisionJobWithoutMarkupShowBothSidesSplit()
        {
            // Without a markup file every patch counts for both sides, so each half shows the four
            // solids, and the ink check list shows its second side's column.
            Assert.Equal("4,4|4,4|True", _p.Call<PressSide>("SplitSolidsViewsWithoutMarkup"));
        }

        [Fact]
        public void TheSolidsDeltaEViewTakesASideChosenAfterASplitWithoutScans()
        {
            Assert.Equal("Gear", _p.Call<PressSide>("DeltaESideChosenAfterASplitWithoutScans"));
        }

        [Fact]
        public void TheSolidsDeltaEPreviewTogglesAfterASplitWithoutScans()
        {
            Assert.Equal("Split", _p.Call<PressSide>("DeltaEPreviewToggledAfterASplitWithoutScans"));
        }

        [Fact]
        public void TheSolidsDeltaDTrendKeepsItsGraphsInSightAndScrollsSideways()
        {
            // A template with the ΔD metric: in the run window's default size the ΔD Trend's graphs
            // (C, M, Y, K) are wider than the view; a scan measured while it is shown scrolls to the
            // newest scans with all four graphs within the view, which scrolls sideways.
            bool was = bool.Parse(_p.Call<PressSide>("DeltaDMetric", true));
            Assert.Equal("", _p.Call<PressRunSide>("Start", "Solids DD trend", StartSide.ClosedPort(), false, false));
            Assert.Equal("", _p.Call<PressRunSide>("Measure", 1.0, true));
            Assert.Equal("", _p.Call<PressRunSide>("Save"));
            _p.Call<PressSide>("DeltaDTrend");
            Assert.Equal("", _p.Call<PressRunSide>("Measure", 0.9, false));
            string seen = _p.Call<PressSide>("DeltaDTrend");
            _p.Call<PressRunSide>("SaveAndClose");
            _p.Call<PressSide>("DeltaDMetric", was);
            Assert.Equal("4/4|True", seen);
        }

        [Fact]
        public void TheAveragedSolidsDeltaEViewLeavesAnInkWithoutToleranceEmpty()
        {
            // Both production scans read 50, 40, 30 and 5 %: ΔE*76 65.57, 78.12, 97.02 and 10.73
            // for C, M, Y and K. Magenta has no tolerance, so its bar stays empty and the others
            // are drawn.
            Assert.Equal("C 65.57;-;Y 97.02;K 10.73", _p.Call<PressSide>("AveragedDeltaEOfAnInkWithoutTolerance", false));
        }

        [Fact]
        public void TheAveragedSolidsDeltaEViewOfAJobWithOnlyMakeReadyScansDrawsNoBars()
        {
            // No production scan to average: every bar stays empty (it read NaN).
            Assert.Equal("-;-;-;-", _p.Call<PressSide>("AveragedDeltaEOfAnInkWithoutTolerance", true));
        }

        [Fact]
        public void RestoringTheTolerancesAfterASecondOkSheetGivesBackTheFirstOnes()
        {
            // A job of one cyan ink without a colour bar: each OK sheet set from its 50 % reading
            // moves the cyan density from 1.30 to 0.30, and each restore gives back the 1.30.
            var job = new PelvaNix.Job { Inks = new[] { new PelvaNix.Ink(PelvaNix.ToleranceType.C, "Cyan", "", "") },
                Tolerances = new[] { new PelvaNix.Tolerance(PelvaNix.ToleranceType.C) { Density = 1.3 } }, ColorBar = new PelvaNix.ColorBar { Patches = new PelvaNix.Patch[0] } };
            job.Scans = new[] { new PelvaNix.Scan { Ref31s = new System.Collections.ArrayList { new PelvaNix.Ref31(Enumerable.Repeat(0.5, 31).ToArray()) } } };
            JobUtils.setTolerancesFromScan(ref job, 0);
            JobUtils.RestoreOriginalTolerances(job);
            JobUtils.setTolerancesFromScan(ref job, 0);
            Assert.Equal("1.30", JobUtils.RestoreOriginalTolerances(job)[0].Density.ToString("F2", CultureInfo.InvariantCulture));
        }
    }
}
