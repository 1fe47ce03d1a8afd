using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zalterix.ColorLibrary;
using Zalterix.Object;

namespace telraLor.Tests
{
    public sealed class ColorDriveSide : ProgramSide
    {
        /// <summary>
        /// Runs the job saved last, at the top of the Press window's Jobs list (newest first), then
        /// goes back and home: "scans in the run window's menu|its first solid's L*a*b*|the
        /// ColorDrive tab shows its scores|the wait box still shown|the job locked once
        /// loaded|message boxes".
        /// </summary>
        public string Reopen()
        {
            ClearMessageBoxes();
            Form press = OpenModule("Press");
            return OnUi(() =>
            {
                var list = Field<JobListGrid>(press, "jobListGrid1");
                list.TemplatesJobsButton.Controls.OfType<Button>().First(b => b.Text == "Jobs").PerformClick();
                list.jobGridView.ClearSelection();
                list.jobGridView.Rows[0].Selected = true;
                Field<Button>(press, "jobRunButton").PerformClick();
                var run = Application.OpenForms.OfType<PressRunWindow>().First();
                var panel = Field<PressRunMeasurePanel>(run, "jobRunMeasurePanel1");
                Label measure = Field<Label>(run, "measureTab");
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(measure, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(measure, new object[] { EventArgs.Empty });
                var tabs = Field<TabControl>(panel, "tabControl2");
                tabs.SelectedTab = tabs.TabPages["colorDrivePage"];
                var solids = Field<DataGridView>(Field<Control>(Field<Control>(panel, "solidsTabControl1"), "solidsTablePanel1"), "dataGridView1");
                string seen = string.Join("|", Field<ComboBox>(panel, "scansComboBox").Items.Count, solids.Rows[0].Cells[6].Value,
                    Field<Control>(Field<Control>(panel, "colorDriveTabControl1"), "colorDriveScoresView1").Visible,
                    Application.OpenForms.OfType<WaitDlg>().Any(f => f.Visible), ChromaDatabase.GlobalChromaDatabase.GetJobLocked(panel.Job.ID), MessageBoxes);
                Field<Button>(run, "backButton").PerformClick();
                HomeWin.GotoHome(press);
                return seen;
            });
        }
    }

    /// <summary>
    /// ColorDrive validation and reports as the program builds and sends them, against the
    /// ColorDrive service stand-in; a ColorDrive run of the program reopened.
    /// </summary>
    [Collection("RunningProgram")]
    public class ColorDriveTests : IDisposable
    {
        private readonly RunningProgram _p;
        private readonly string m_reports = Path.Combine(Path.GetTempPath(), "cd-reports-" + Guid.NewGuid().ToString("N"));
        private readonly global::ColorDriveServer.ColorDriveServer m_server;

        public ColorDriveTests(RunningProgram p)
        {
            _p = p;
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Directory.CreateDirectory(m_reports);
            m_server = new global::ColorDriveServer.ColorDriveServer(m_reports);
            m_server.Start(port);
            ColorDrive.ServerAddr = "127.0.0.1:" + port;
        }

        public void Dispose()
        {
            m_server.Stop();
            Directory.Delete(m_reports, true);
        }

        /// <summary>A job with the given ColorDrive job fields and a cyan solid standard.</summary>
        private static Job job(params string[] nameValues)
        {
            Job job = new Job();
            JobCustomFieldData data = job.JobCustomFieldData;
            data.FieldTypes = Enumerable.Range(0, nameValues.Length / 2).Select(i => new FieldType
            {
                Id = 101 + i, Name = nameValues[2 * i], SendToColorDrive = true, JobFieldType = JobFieldType.COLORDRIVE_JOBINFO,
            }).ToArray();
            foreach (FieldType ft in data.FieldTypes)
            {
                data.SetColorDriveCustomFieldMap(ft, ft.Id - 100);
                data.SetCustomFieldValue(ft, nameValues[2 * (ft.Id - 101) + 1]);
            }
            ColorObject cyan = new ColorObject("Cyan", 55, -37, -50, IlluminantType.D50, ObserverType.CIE_1931, MeasurementConditionType.M0);
            cyan.SetCMYKPlusN(new ColorCMYKPlusN(ColorCMYKPlusN.ColorType.C, 100));
            job.Standards = new[] { cyan };
            job.Scans = new[] { new Scan() };
            return job;
        }

        [Fact]
        public void AJobWithoutItsPrinterLocationIsRefusedWithTheReason()
        {
            string session;
            ColorDrive cd = new ColorDrive();

            Assert.False(cd.SendReceiveT1(ColorDriveUtils.CreateT1RequestXml(job("Brand", "Acme", "Printer", "Press 4"), out session)));
            Assert.Equal("Unrecognized printer location: the job's printer location is empty", cd.LastResponseDetails);
        }

        [Fact]
        public void AValidatedJobsReportIsStoredUnderItsSession()
        {
            Job report = job("Brand", "Acme", "Printer", "Press 4", "Location", "Plant 1");
            string session;
            ColorDrive cd = new ColorDrive();
            Assert.True(cd.SendReceiveT1(ColorDriveUtils.CreateT1RequestXml(report, out session)), cd.LastResponse);
            report.ColorDriveXmlT1Response = cd.LastXmlResponse;

            Assert.True(cd.SendReceiveT2c(ColorDriveUtils.CreateT2cRequestXml(report, 0)), cd.LastResponseDetails);

            string stored = File.ReadAllText(Directory.GetFiles(m_reports).Single());
            Assert.Contains("UniqueSessionNumber=\"" + session + "\"", stored);
            Assert.Contains("Name=\"Cyan\"", stored);
            Assert.Equal(new[] { "Solid" }, ColorDriveUtils.FamiliesFromXmlT1Response(report.ColorDriveXmlT1Response).Select(f => f.patchType));
        }

        [Fact]
        public void ARegistrationScoreEnteredIsClearedFromAFamilyWithAFullName()
        {
            Scan scan = new Scan { ColorDriveData = "<Scoring><Families><Family Name=\"Registration\" Score=\"85\" BackgroundColor=\"Green\"/>"
                + "<Family Name=\"Solid\" Score=\"90\"/></Families></Scoring>" };

            Assert.True(ColorDriveUtils.ClearRegFamilyScoresInScan(scan));
            Assert.Equal("<Scoring><Families><Family Name=\"Registration\" Score=\"\" BackgroundColor=\"\" /><Family Name=\"Solid\" Score=\"90\" /></Families></Scoring>",
                scan.ColorDriveData);
        }

        [Fact]
        public void ASavedSubmittedRunReopensFromTheJobsListWithItsScans()
        {
            _p.SignIn();
            using (new AdminColorDrive(_p))
            {
                // With a tint (g7 on), scored with the solids, whose ink the reopened window lists beside the TVI curves.
                Assert.Equal("", _p.Call<PressRunSide>("Start", "Reopen ColorDrive", StartSide.ClosedPort(), true, true));
                Assert.Equal("", _p.Call<PressRunSide>("Measure", 1.0, true));
                _p.Call<PressRunSide>("SelectTab", "colorDrivePage");
                _p.Call<PressRunSide>("ColorDrive", "calculateButton");
                Assert.Equal("FINAL 34.75|True|", _p.Call<PressRunSide>("ColorDrive", "submitButton"));
                _p.Call<PressRunSide>("SaveAndClose");
                Assert.Equal("1|76.07 0.00 0.00|True|False|False|", _p.Call<ColorDriveSide>("Reopen"));
            }
        }
    }
}
