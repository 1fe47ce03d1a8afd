using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DaldaVex.OmniConnect;
using DaldaVex.OmniConnect.Devices;
using DaldaVex.OmniConnect.Interfaces;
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
            Home.BeginInvoke(new Action(() => Field<Button>(match, "jobEditButton").PerformClick()));
            var wizard = WaitFor(() => Application.OpenForms.OfType<SpotTemplateWizard>().FirstOrDefault(f => f.Visible));
            OnUi(() => Field<Button>(Field<Control>(wizard, "spotInfoPanel1"), "nextButton").PerformClick());
            OnUi(() =>
            {
                // Cool Blue's Delta E tolerance is set to 2.5 in its row.
                Control colors = Field<Control>(wizard, "spotQAColorsPanel1");
                Field<Control>(colors, "destContainer").Controls.OfType<NumericUpDown>().Single(d => d.Name == "dETolDial2").Value = 2.5m;
                Field<Button>(colors, "saveButton").PerformClick();
            });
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
        /// The OmniSim listener's address: the one a test added before (the registry gives the
        /// device path "OmniSim" to the first factory that takes it), else one on port; the
        /// simulator is connected once.
        /// </summary>
        private static string OmniSim(int port)
        {
            var registry = (DeviceRegistry)Program.GetField("OmniRegistry").GetValue(null);
            var factories = (IEnumerable<IDeviceFactory>)typeof(DeviceRegistry).GetField("_deviceFactories", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(registry);
            OmniSimFactory factory = factories.OfType<OmniSimFactory>().FirstOrDefault();
            if (factory == null) registry.AddDeviceFactory(factory = new OmniSimFactory($"http://localhost:{port}/"));
            string url = (string)factory.ConnectionListener.GetType().GetField("_prefix", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(factory.ConnectionListener);
            if (!registry.Devices.Any(d => d.Path == "OmniSim"))
                using (var client = new WebClient()) client.DownloadString(url + "connect");
            return url;
        }

        /// <summary>Paper (90 %), a red (70 % from 580 nm) and a blue (60 % to 490 nm) reflectance.</summary>
        private static readonly double[] Paper = Enumerable.Repeat(0.9, 31).ToArray(),
            Red = Enumerable.Range(0, 31).Select(i => i < 18 ? 0.05 : 0.7).ToArray(),
            Blue = Enumerable.Range(0, 31).Select(i => i < 10 ? 0.6 : 0.05).ToArray();

        private static void Send(string url, double[] ref31)
        {
            using (var client = new WebClient())
                client.DownloadString(url + "send/m0?ref31=" + string.Join(",", ref31.Select(r => r.ToString(CultureInfo.InvariantCulture))));
        }

        /// <summary>
        /// Add Sample Set in the run window (its paper dialog, modal, takes the paper reading when
        /// the job has no set yet), then a red and a blue reading.
        /// </summary>
        private static void MeasureSet(Control main, string url)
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
            Send(url, Red);
            Send(url, Blue);
        }

        private static SpotMeasureDlg Run(Form match, string name)
        {
            OnUi(() => { SelectRow(match, name); Field<Button>(match, "jobRunButton").PerformClick(); });
            return WaitFor(() => Application.OpenForms.OfType<SpotMeasureDlg>().FirstOrDefault(f => f.Visible));
        }

        private static string Sets(Job job) => string.Join(";", job.Sets.Select(set => string.Join(" ", set.StandardSet
            .Select(std => std.Name + ":" + string.Join(",", std.DrawDownValues.Select(d => ColorLib.Ref31ToLab(d.Ref31.Values, IlluminantType.D50, ObserverType.CIE_1931)[0].ToString("F1", CultureInfo.InvariantCulture)))))));

        /// <summary>
        /// Runs the stored job from the Match list: two sample sets, each with the paper (the
        /// first set's dialog) and a red and a blue reading, then Save; the job read back from
        /// the database: "sets in the run|sets read back|message boxes".
        /// </summary>
        public string RunTwoSets(string name, int port)
        {
            ClearMessageBoxes();
            int id = OnUi(() => StoredJob(name).Id);
            string url = OnUi(() => OmniSim(port));
            Form match = OpenModule("Match");
            SpotMeasureDlg measure = Run(match, name);
            var main = OnUi(() => Field<Control>(measure, "spotMeasureMainPanel1"));
            MeasureSet(main, url);
            MeasureSet(main, url);
            string run = OnUi(() => Sets(((SpotMeasureMainPanel)main).Job));
            OnUi(() => Field<Button>(main, "saveButton").PerformClick());
            return OnUi(() =>
            {
                measure.Hide();
                HomeWin.GotoHome(match);
                return string.Join("|", run, Sets(Db.GetJob(null, id, showWait: false)), MessageBoxes);
            });
        }

        private sealed class Recorder : ProgramSide
        {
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
        public void TwoSampleSetsAreMeasuredSavedAndReadBack()
        {
            string s = _p.Call<MatchSide>("RunTwoSets", "Match sets", StartSide.ClosedPort()); System.IO.File.WriteAllText("/tmp/i36-out.txt", s); Assert.Equal("", s);
        }

        [Fact]
        public void AnEditedSpotJobKeepsItsTolerancesAndRuns()
        {
            string s = _p.Call<MatchSide>("EditAndRun", "Match edit"); System.IO.File.WriteAllText("/tmp/i36-out.txt", s); Assert.Equal("", s);
        }
    }
}
