using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zalterix.Object;

namespace telraLor.Tests
{
    /// <summary>
    /// Admin's ColorDrive jobs through its own tab and dialogs, against the ColorDrive stand-in.
    /// </summary>
    public sealed class OpenColorWindowSide : ProgramSide
    {
        /// <summary>
        /// Points Admin's ColorDrive tab at the server (Advanced), gives the job fields their
        /// values ("Name=v1,v2;...") and presses Validate: "message boxes".
        /// </summary>
        public string ValidateInAdmin(string address, string fields)
        {
            var admin = new AdminSide();
            return AdminSide.InAdmin(() =>
            {
                AdminColorDrivePanel panel = OnUi(() => AdminSide.SelectTab<AdminColorDrivePanel>("ColorDrive"));
                TabControl tabs = OnUi(() => Field<TabControl>(panel, "tabControl1"));
                admin.InDialog<AdminColorDriveAdvancedDlg>(() =>
                {
                    Field<CheckBox>(panel, "enableCheckBox").Checked = true;
                    tabs.SelectedTab = Field<TabPage>(panel, "advancedPage");
                    Field<Button>(panel, "advancedEditButton").PerformClick();
                }, dlg =>
                {
                    dlg.ServerType = GlobalPreference.COLORDRIVE_PRODUCTION_SERVER_TYPE;
                    dlg.ServerAddress = address;
                    return AdminSide.Ok(dlg);
                });
                DataGridView jobs = OnUi(() => Field<DataGridView>(panel, "jobInfoGridView"));
                foreach (string field in fields.Split(';'))
                {
                    admin.InDialog<AdminJobInfoDlg>(() =>
                    {
                        tabs.SelectedTab = Field<TabPage>(panel, "jobInfoTab");
                        jobs.ClearSelection();
                        jobs.Rows.Cast<DataGridViewRow>().First(r => ((FieldType)r.Cells[0].Value).Name == field.Split('=')[0]).Selected = true;
                        Field<Button>(panel, "jobEditButton").PerformClick();
                    }, dlg =>
                    {
                        Field<TextBox>(dlg, "valuesTextBox").Text = field.Split('=')[1].Replace(",", Environment.NewLine);
                        return AdminSide.Ok(dlg);
                    });
                }
                ClearMessageBoxes();
                OnUi(() => Field<Button>(panel, "validateButton").PerformClick());
                return MessageBoxes;
            });
        }
    }

    /// <summary>
    /// A ColorDrive stand-in on a free port, which Admin's ColorDrive tab is pointed at and
    /// validates with a brand, printer and location; the reports it stores go to Reports. Dispose
    /// empties the printer and location again (AdminTests' Validate expects the printer list
    /// empty), stops the server and deletes the reports.
    /// </summary>
    internal sealed class AdminColorDrive : IDisposable
    {
        private readonly RunningProgram _p;
        private readonly global::ColorDriveServer.ColorDriveServer _server;
        private readonly string _address;

        public AdminColorDrive(RunningProgram p)
        {
            _p = p;
            Directory.CreateDirectory(Reports);
            _server = new global::ColorDriveServer.ColorDriveServer(Reports);
            int port = StartSide.ClosedPort();
            _server.Start(port);
            _address = "http://127.0.0.1:" + port;
            Validated = _p.Call<OpenColorWindowSide>("ValidateInAdmin", _address, "Brand=Acme;Printer=Press 4;Location=Plant 1");
        }

        public string Reports { get; } = Path.Combine(Path.GetTempPath(), "cd-" + Guid.NewGuid().ToString("N"));

        /// <summary>Admin's Validate: its message boxes.</summary>
        public string Validated { get; }

        public void Dispose()
        {
            _p.Call<OpenColorWindowSide>("ValidateInAdmin", _address, "Printer=;Location=");
            _server.Stop();
            Directory.Delete(Reports, true);
        }
    }

    [Collection("RunningProgram")]
    public class OpenColorWindowTests
    {
        private readonly RunningProgram _p;

        public OpenColorWindowTests(RunningProgram p)
        {
            _p = p;
            _p.SignIn();
        }

        [Fact]
        public void AdminsValidateTellsThatColorDriveApprovedTheNames()
        {
            using (var colorDrive = new AdminColorDrive(_p))
                Assert.Equal("The values are approved by ColorDrive.", colorDrive.Validated);
        }
    }
}
