using System;
using System.Drawing;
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
    /// The Spec editor's Score Card step, with two of Admin's score cards: substrate ΔE (40 or
    /// less scores 100, 80 scores 0) and process solids ΔE (0 scores 100, 100 scores 0).
    /// </summary>
    public sealed class ScoreCardSide : ProgramSide
    {
        private static ChromaDatabase Db => ChromaDatabase.GlobalChromaDatabase;

        private static void Click(object owner, string button) => Field<Button>(owner, button).PerformClick();

        /// <summary>The form that a click opens modally, once shown.</summary>
        private static T Shown<T>(IAsyncResult click) where T : Form
        {
            T form = null;
            while (form == null && !click.IsCompleted)
            {
                Thread.Sleep(200);
                form = OnUi(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible));
            }
            return form ?? throw new TimeoutException(typeof(T).Name + " did not open");
        }

        /// <summary>
        /// Adds the two score cards, with Admin's paper tolerance in ΔE (as AdminTests leaves it),
        /// or with their ids deletes them: the ids, comma between.
        /// </summary>
        public string ScoreCards(string ids) => OnUi(() =>
        {
            if (ids != null)
                return string.Join(",", ids.Split(',').Select(id => Db.DeleteScoreCard(int.Parse(id))));
            GlobalTolerance tolerances = Db.GetTolerance(false, true);
            tolerances.SubstrateUseDeltaE = true;
            Db.UpdateTolerance(tolerances);
            int[] before = Db.GetScoreCards(true).Select(c => c.Id).ToArray();
            Db.AddScoreCard(new ScoreCard { PatchType = (int)PatchType.PATCH_TYPE_SUBSTRATE, MetricType = (int)MetricType.METRIC_DE, BestMetricValue = 40, WorstMetricValue = 80 });
            Db.AddScoreCard(new ScoreCard { PatchType = (int)PatchType.PATCH_TYPE_SOLIDS, MetricType = (int)MetricType.METRIC_PROCESS_DE, WorstMetricValue = 100 });
            return string.Join(",", Db.GetScoreCards(true).Select(c => c.Id).Except(before));
        });

        /// <summary>Add in Spec, the message boxes cleared: the template editor, shown while Add's handle waits for it to close.</summary>
        private SpecJobWindow NewTemplate(out Form spec, out IAsyncResult add)
        {
            ClearMessageBoxes();
            Form module = spec = OpenModule("Spec");
            add = Home.BeginInvoke((Action)(() => Click(module, "jobAddButton")));
            return Shown<SpecJobWindow>(add);
        }

        /// <summary>The editor cancelled where it stays open and waited for; then home from Spec.</summary>
        private static void CloseTemplate(Form spec, SpecJobWindow editor, IAsyncResult add)
        {
            OnUi(() =>
            {
                if (editor.Visible) editor.DialogResult = DialogResult.Cancel;
            });
            add.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(30));
            OnUi(() => HomeWin.GotoHome(spec));
        }

        /// <summary>
        /// A new template in the editor (a bar of paper, K, C, M and Y, substrate and process solid
        /// ΔE, the print standard ISO 12647-2:2013 with its tolerances), Next on the inks page, then on the score card page the
        /// weights first and 30, then first and second and the passing score; with dropSubstrate,
        /// Back to the metrics page, substrate ΔE off, Next, Next; then Save (with fromInfo, Back to
        /// the info page and its Save): "cyan's tolerances listed|step titles|rows
        /// (patch, metric, weight)|total and Save enabled at first+30|rows|total and Save enabled|
        /// editor closed|message boxes|stored substrate and solids weights and passing score", or
        /// where the editor stays open "Score Card page shown, its total and Save enabled".
        /// </summary>
        public string MakeTemplate(string name, double first, double second, double passing, bool dropSubstrate, bool fromInfo)
        {
            SpecJobWindow editor = NewTemplate(out Form spec, out IAsyncResult add);
            try
            {
                var info = OnUi(() => Field<Control>(editor, "specJobInfoPanel1"));
                object regions = OnUi(() => Field<object>(editor, "specJobRegionsPanel1"));
                object metrics = OnUi(() => Field<object>(editor, "specJobMetricsPanel1"));
                var inks = OnUi(() => Field<telraLor.ChromaSpec.SpecJobInksTolerancesPanel>(editor, "specJobInksTolerancesPanel1"));
                var page = OnUi(() => Field<Control>(editor, "specJobScoreCardPanel1"));
                string Rows() => string.Join(",", Field<Panel>(page, "scoresPanel").Controls.Cast<Control>().Select(c => c is NumericUpDown d ? d.Value.ToString("F0") : c.Text));
                string Total() => Field<Label>(page, "totalValue").Text + " " + Field<Button>(page, "saveButton").Enabled;
                void Weights(double a, double b)
                {
                    NumericUpDown[] dials = Field<Panel>(page, "scoresPanel").Controls.OfType<NumericUpDown>().ToArray();
                    dials[0].Value = (decimal)a;
                    dials[1].Value = (decimal)b;
                }
                OnUi(() =>
                {
                    Field<TextBox>(info, "jobNameBox").Text = name;
                    Click(info, "nextButton");
                    ColorBar bar = Db.CreateDefaultColorBar();
                    bar.Name = name + " bar";
                    bar.Patches = new[] { new Patch(new ColorObject { Name = "Paper", ObjectType = ColorObjectType.Substrate }) }.Concat(bar.Patches).ToArray();
                    bar.NumRowPatches = new[] { bar.NumPatchesAcross = bar.Patches.Length };
                    Db.AddColorBar(bar);
                });
                chooseBar(regions, name + " bar");
                string seen = OnUi(() =>
                {
                    Field<NumericUpDown>(regions, "stockWidthDial").Value = 500;
                    Click(regions, "nextButton");
                    Field<CheckBox>(metrics, "substrateDECheckBox").Checked = true;
                    Field<CheckBox>(metrics, "processSolidsDECheckBox").Checked = true;
                    Click(metrics, "nextButton");
                    // The print standard ISO 12647-2:2013 (its PC1 paper and solids), then the
                    // Tolerances tab.
                    Field<ComboBox>(inks.InksPanel, "stdYearComboBox").SelectedIndex = 0;
                    Field<Control>(inks, "radioButtonBar1").Controls.OfType<Button>().First(b => 1.Equals(b.Tag)).PerformClick();
                    string tolerances = string.Join(",", Field<DataGridView>(Field<Control>(inks, "specJobTolerancesPanel1"), "gridView").Rows
                        .Cast<DataGridViewRow>().Where(r => "Cyan".Equals(r.Cells[0].Value)).Select(r => r.Cells[0].Value + " " + r.Cells[2].FormattedValue));
                    Click(inks, "nextButton");
                    string titles = string.Join(",", Field<Zalterix.CommonControls.WizardProgressIndicator>(page, "wizardProgressIndicator1").Titles);
                    string rows = Rows();
                    Weights(first, 30);
                    string total = Total();
                    Weights(first, second);
                    Field<NumericUpDown>(page, "passingScoreDial").Value = (decimal)passing;
                    if (dropSubstrate)
                    {
                        Click(page, "backButton");
                        Click(inks, "backButton");
                        Field<CheckBox>(metrics, "substrateDECheckBox").Checked = false;
                        Click(metrics, "nextButton");
                        Click(inks, "nextButton");
                    }
                    if (fromInfo)
                        foreach (object step in new[] { page, inks, metrics, regions })
                            Click(step, "backButton");
                    return string.Join("|", tolerances, titles, rows, total, Rows(), Total());
                });
                OnUi(() => Click(fromInfo ? info : page, "saveButton"));
                bool closed = add.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(fromInfo ? 5 : 30)) && !OnUi(() => editor.Visible);
                return string.Join("|", seen, closed, MessageBoxes, !closed ? OnUi(() => page.Visible + " " + Total()) : OnUi(() =>
                {
                    Zalterix.Object.Job stored = Template(name);
                    return $"{stored.ScoreWeights.DeltaE_Substrates:F0} {stored.ScoreWeights.Process_DeltaE_Solids:F0} {stored.MinPassingScore:F0}";
                }));
            }
            finally
            {
                CloseTemplate(spec, editor, add);
            }
        }

        private static Zalterix.Object.Job Template(string name)
        {
            int id = (int)Db.SelectAllJobIdNameList().Rows.Cast<System.Data.DataRow>().Last(r => (string)r["Name"] == name)["Id"];
            return Db.GetJob(null, id, showWait: false, gettingTemplate: true);
        }

        /// <summary>
        /// Runs the template from the Press list and measures paper, K, C, M and Y (flat 90, 5, 50,
        /// 40 and 30 % reflectance) through the OmniSim listener on port; the Score Card tab is
        /// read: "tab shown|columns shown (cut where narrower than their text)|rows (patch, metric,
        /// value, score, weight, weighted score)|total|overall score, passing (green)|passing
        /// score, shown between its label and the total|message boxes".
        /// </summary>
        public string RunTemplate(string name, int port)
        {
            ClearMessageBoxes();
            Form press = OpenModule("Press");
            var run = OnUi(() =>
            {
                PressSide.RunFromList(press, name);
                port = PressSide.OmniSimPort(port);
                PressRunWindow window = Application.OpenForms.OfType<PressRunWindow>().First();
                Label tab = Field<Label>(window, "measureTab");
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tab, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tab, new object[] { EventArgs.Empty });
                // The reused run panel takes the readings once the user is in it again (a panel of
                // an earlier run or of Match may have had them last).
                typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<PressRunMeasurePanel>(window, "jobRunMeasurePanel1"), new object[] { EventArgs.Empty });
                return window;
            });
            using (var omniSim = new WebClient())
            {
                if (!PressSide.s_omniSimConnected) PressSide.s_omniSimConnected = omniSim.DownloadString($"http://localhost:{port}/connect") != null;
                foreach (string reflectance in new[] { "0.9", "0.05", "0.5", "0.4", "0.3" })
                    omniSim.DownloadString($"http://localhost:{port}/send/m0?ref31=" + string.Join(",", Enumerable.Repeat(reflectance, 31)));
            }
            return OnUi(() =>
            {
                var panel = Field<PressRunMeasurePanel>(run, "jobRunMeasurePanel1");
                var view = Field<ScoreCardView>(panel, "scoreCardView1");
                var grid = Field<DataGridView>(view, "scoresGridView");
                string rows = string.Join(";", grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", new[] { 1, 2, 4, 5, 6, 7 }.Select(c => r.Cells[c].FormattedValue))));
                string columns = string.Join(",", grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible)
                    .Select(c => c.HeaderText + (c.Width < c.GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true) ? " (cut)" : "")));
                Label overall = Field<Label>(view, "overallScore"), passing = Field<Label>(view, "passingScore");
                bool passingBesideItsLabel = passing.Left >= Field<Label>(view, "passingScoreLabel").Right && passing.Right <= Field<Label>(view, "totalScoreLabel").Left;
                bool tab = Field<TabControl>(panel, "tabControl2").TabPages.Contains(Field<TabPage>(panel, "scorePage"));
                string seen = string.Join("|", tab, columns, rows, Field<Label>(view, "totalScore").Text, overall.Text + " " + (overall.ForeColor == Color.Green),
                    passing.Text + " " + passingBesideItsLabel, MessageBoxes);
                Field<Button>(run, "backButton").PerformClick();
                HomeWin.GotoHome(press);
                return seen;
            });
        }

        /// <summary>Chooses the stored bar of that name with Add Bar in Select Color Bar, gear side.</summary>
        private static void chooseBar(object regions, string bar)
        {
            IAsyncResult choose = Home.BeginInvoke((Action)(() => Click(regions, "addBarButton")));
            SelectColorBarDlg bars = Shown<SelectColorBarDlg>(choose);
            OnUi(() =>
            {
                Field<DataGridView>(bars, "gridView").Rows.Cast<DataGridViewRow>().First(r => r.Cells.Cast<DataGridViewCell>().Any(c => bar.Equals(c.Value))).Selected = true;
                Field<RadioButton>(bars, "gearRadioButton").Checked = true;
                Click(bars, "nextButton");
                Click(bars, "selectButton");
            });
            choose.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(30));
        }

        /// <summary>Adds Admin's Gray Balance ΔE 100% CMY score card (0 scores 100, 20 scores 0): its id.</summary>
        public string GrayScoreCard() => OnUi(() =>
        {
            int[] before = Db.GetScoreCards(true).Select(c => c.Id).ToArray();
            Db.AddScoreCard(new ScoreCard { PatchType = (int)PatchType.PATCH_TYPE_GRAYBAL, MetricType = (int)MetricType.METRIC_GB_DE_100CMY, WorstMetricValue = 20 });
            return string.Join(",", Db.GetScoreCards(true).Select(c => c.Id).Except(before));
        });

        /// <summary>
        /// A new template whose bar holds paper, K, C, M and the ISO 12647-2:2013 C+M+Y gray, with
        /// substrate, process solid and gray balance ΔE on the metrics page and that print
        /// standard; on the score card page the weights 30, 30 and 40, then Save: "rows (patch,
        /// metric, weight)|total and Save enabled|editor closed|message boxes|stored substrate,
        /// solids and 100% CMY gray weights".
        /// </summary>
        public string MakeGrayTemplate(string name)
        {
            SpecJobWindow editor = NewTemplate(out Form spec, out IAsyncResult add);
            try
            {
                var info = OnUi(() => Field<Control>(editor, "specJobInfoPanel1"));
                object regions = OnUi(() => Field<object>(editor, "specJobRegionsPanel1"));
                object metrics = OnUi(() => Field<object>(editor, "specJobMetricsPanel1"));
                var inks = OnUi(() => Field<telraLor.ChromaSpec.SpecJobInksTolerancesPanel>(editor, "specJobInksTolerancesPanel1"));
                var page = OnUi(() => Field<Control>(editor, "specJobScoreCardPanel1"));
                OnUi(() =>
                {
                    Field<TextBox>(info, "jobNameBox").Text = name;
                    Click(info, "nextButton");
                    ISOColors.GlobalIsoColors.LoadFiles();
                    ColorBar bar = Db.CreateDefaultColorBar();
                    bar.Name = name + " bar";
                    bar.Patches[3] = new Patch(ISOColors.GlobalIsoColors.FindColorsForStandard("ISO 12647-2:2013 PC1").First(c => c.Name == "C+M+Y"));
                    bar.Patches = new[] { new Patch(new ColorObject { Name = "Paper", ObjectType = ColorObjectType.Substrate }) }.Concat(bar.Patches).ToArray();
                    bar.NumRowPatches = new[] { bar.NumPatchesAcross = bar.Patches.Length };
                    Db.AddColorBar(bar);
                });
                chooseBar(regions, name + " bar");
                string seen = OnUi(() =>
                {
                    Field<NumericUpDown>(regions, "stockWidthDial").Value = 500;
                    Click(regions, "nextButton");
                    foreach (string box in new[] { "substrateDECheckBox", "processSolidsDECheckBox", "grayBalanceDECheckBox" })
                        Field<CheckBox>(metrics, box).Checked = true;
                    Click(metrics, "nextButton");
                    Field<ComboBox>(inks.InksPanel, "stdYearComboBox").SelectedIndex = 0;
                    Click(inks, "nextButton");
                    NumericUpDown[] dials = Field<Panel>(page, "scoresPanel").Controls.OfType<NumericUpDown>().ToArray();
                    for (int i = 0; i < dials.Length; i++)
                        dials[i].Value = i < 2 ? 30 : 40;
                    return string.Join(",", Field<Panel>(page, "scoresPanel").Controls.Cast<Control>().Select(c => c is NumericUpDown d ? d.Value.ToString("F0") : c.Text))
                        + "|" + Field<Label>(page, "totalValue").Text + " " + Field<Button>(page, "saveButton").Enabled;
                });
                OnUi(() => Click(page, "saveButton"));
                bool closed = add.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(30)) && !OnUi(() => editor.Visible);
                return string.Join("|", seen, closed, MessageBoxes, !closed ? "" : OnUi(() =>
                {
                    ScoreWeight weights = Template(name).ScoreWeights;
                    return $"{weights.DeltaE_Substrates:F0} {weights.Process_DeltaE_Solids:F0} {weights.GB_DE_100CMY:F0}";
                }));
            }
            finally
            {
                CloseTemplate(spec, editor, add);
            }
        }

        /// <summary>
        /// A job in memory whose cyan is measured 3.0 ΔE*76 off its standard, scored by the score
        /// card view with a solids card (0 scores 100, 10 scores 0) of the process, then of the spot
        /// ΔE metric, each weighted 100: the two totals.
        /// </summary>
        public string SolidsDeltaEScores() => OnUi(() =>
        {
            var spec = new ColorSpecification(IlluminantType.D50, ObserverType.CIE_1931, MeasurementConditionType.M0);
            ColorObject Cyan(ColorObjectType type, double b)
            {
                var color = new ColorObject { Name = "Cyan", ObjectType = type };
                color.AddColorValue(new ColorValue(spec, new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.C)));
                color.AddColorValue(new ColorValue(spec, new ColorCIELab(55, -37, b)));
                return color;
            }
            ColorObject cyan = Cyan(ColorObjectType.Standard, -50);
            var job = new Zalterix.Object.Job
            {
                Name = "Scored in memory", Illuminant = IlluminantType.D50, Observer = ObserverType.CIE_1931,
                ProcessDeltaEFormula = DeltaEFormulaType.CIE1976, SpotDeltaEFormula = DeltaEFormulaType.CIE1976,
                AllowProcessSolidsDE = true, AllowSpotSolidsDE = true,
                ScoreWeights = new ScoreWeight { Process_DeltaE_Solids = 100, Spot_DeltaE_Solids = 100 },
                ColorBar = new ColorBar { Name = "C", Patches = new[] { new Patch(new ColorObject(cyan)) } },
                Standards = new[] { cyan },
                Scans = new[] { new Scan { Values = new[] { Cyan(ColorObjectType.Trial, -47) } } },
                ScanCount = 1,
            };
            return string.Join(" ", new[] { MetricType.METRIC_PROCESS_DE, MetricType.METRIC_SPOT_DE }.Select(metric => ScoreCardView.GetTotalScore(
                new[] { new ScoreCard { PatchType = (int)PatchType.PATCH_TYPE_SOLIDS, MetricType = (int)metric } }, job, 0, null).ToString("F1", System.Globalization.CultureInfo.InvariantCulture)));
        });
    }

    [Collection("RunningProgram")]
    public class ScoreCardTests
    {
        private readonly RunningProgram _p;

        public ScoreCardTests(RunningProgram p)
        {
            _p = p;
            _p.SignIn();
            _p.Call<SpecSide>("ColorDriveOff");
        }

        [Fact]
        public void TheScoreCardPagesWeightsReachTheStoredTemplateAndTheRunsScore()
        {
            string cards = _p.Call<ScoreCardSide>("ScoreCards", new object[] { null });
            try
            {
                // 60 + 30 leaves Save disabled; 60/40 and a passing score of 70 are stored.
                // The tolerances page lists the cyan's ΔE and ΔD from Admin's tolerances.
                Assert.Equal("Cyan 2.00,Cyan 0.05|"
                    + "Job Info,Color Bar,Print Standard/Tolerances,Score Card|Substrate,dE,0,Solids (Process),dE,0|90% False|"
                    + "Substrate,dE,60,Solids (Process),dE,40|100% True|True||60 40 70",
                    _p.Call<ScoreCardSide>("MakeTemplate", "Scored run", 60.0, 40.0, 70.0, false, false));
                // The run opens (the paper's tolerance is a ΔE). The paper's ΔE*76 to the PC1 paper
                // (95, 1, -4) is 4.24 (within 40: score 100), the solids' mean 62.86 (score
                // 37.1): 60.0 + 14.9 = 74.9 passes 70.
                Assert.Equal("True|Patch,Metric,Value,Score,Weight,Weighted Score|"
                    + "Substrate dE 4.24 100.0 60% 60.0;Solids (Process) dE 62.86 37.1 40% 14.9|74.9|74.9 True|70 True|",
                    _p.Call<ScoreCardSide>("RunTemplate", "Scored run", StartSide.ClosedPort()));
            }
            finally
            {
                _p.Call<ScoreCardSide>("ScoreCards", cards);
            }
        }

        [Fact]
        public void AMetricSwitchedOffHandsItsWeightToTheOthers()
        {
            // The metrics page's Next moves the substrate's 60 onto the solids; the page shows
            // what the job then holds.
            string cards = _p.Call<ScoreCardSide>("ScoreCards", new object[] { null });
            try
            {
                Assert.EndsWith("|Job Info,Color Bar,Print Standard/Tolerances,Score Card|Substrate,dE,0,Solids (Process),dE,0|90% False|"
                    + "Solids (Process),dE,100|100% True|True||0 100 70",
                    _p.Call<ScoreCardSide>("MakeTemplate", "Scored sheet", 60.0, 40.0, 70.0, true, false));
            }
            finally
            {
                _p.Call<ScoreCardSide>("ScoreCards", cards);
            }
        }

        [Fact]
        public void SaveFromTheInfoPageRefusesWeightsOf70()
        {
            // 50 + 20: the info page's Save keeps the editor open and shows the Score Card page
            // with the total, 70%, and its Save disabled.
            string cards = _p.Call<ScoreCardSide>("ScoreCards", new object[] { null });
            try
            {
                Assert.EndsWith("|Substrate,dE,50,Solids (Process),dE,20|70% False|False||True 70% False",
                    _p.Call<ScoreCardSide>("MakeTemplate", "Scored label", 50.0, 20.0, 70.0, false, true));
            }
            finally
            {
                _p.Call<ScoreCardSide>("ScoreCards", cards);
            }
        }

        [Fact]
        public void ASolidsDeltaECardScoresTheSolidsDeltaE()
        {
            // ΔE 3.0 on a card where 0 scores 100 and 10 scores 0: 70.0, for the process and the spot ΔE metric.
            Assert.Equal("70.0 70.0", _p.Call<ScoreCardSide>("SolidsDeltaEScores"));
        }

        [Fact]
        public void TheScoreCardStepWeighsAdminsGrayBalanceCardAndTheRunScoresIt()
        {
            string cards = _p.Call<ScoreCardSide>("ScoreCards", new object[] { null }) + "," + _p.Call<ScoreCardSide>("GrayScoreCard");
            try
            {
                // The step lists the gray card with the Substrate and Solids cards; 30/30/40 is stored.
                Assert.Equal("Substrate,dE,30,Solids (Process),dE,30,Gray Balance,Gray Balance ∆E 100% CMY,40|100% True|True||30 30 40",
                    _p.Call<ScoreCardSide>("MakeGrayTemplate", "Gray run"));
                // The run's score card scores the gray (flat 30 % against ISO's C+M+Y: ΔE 35.16, past 20: score 0).
                Assert.Equal("True|Patch,Metric,Value,Score,Weight,Weighted Score|Substrate dE 4.24 100.0 30% 30.0;Solids (Process) dE 51.47 48.5 30% 14.6;"
                    + "Gray Balance Gray Balance ∆E 100% CMY 35.16 0.0 40% 0.0|44.6|44.6 True|0 True|",
                    _p.Call<ScoreCardSide>("RunTemplate", "Gray run", StartSide.ClosedPort()));
            }
            finally
            {
                _p.Call<ScoreCardSide>("ScoreCards", cards);
            }
        }
    }
}
