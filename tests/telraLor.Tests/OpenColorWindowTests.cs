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
            string reports = Path.Combine(Path.GetTempPath(), "cd-admin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(reports);
            var server = new global::ColorDriveServer.ColorDriveServer(reports);
            int port = StartSide.ClosedPort();
            server.Start(port);
            try
            {
                Assert.Equal("The values are approved by ColorDrive.",
                    _p.Call<OpenColorWindowSide>("ValidateInAdmin", "http://127.0.0.1:" + port, "Brand=Acme;Printer=Press 4;Location=Plant 1"));
            }
            finally
            {
                // AdminTests' Validate expects the printer list empty.
                _p.Call<OpenColorWindowSide>("ValidateInAdmin", "http://127.0.0.1:" + port, "Printer=;Location=");
                server.Stop();
                Directory.Delete(reports, true);
            }
        }
    }
}
