using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DaldaVex.OmniConnect;
using DaldaVex.OmniConnect.Devices;
using Xunit;
using Zalterix.ColorLibrary;
using Zalterix.CommonControls.QuickCompare;
using Zalterix.Object;

namespace Zalterix.CommonControls.Tests
{
    /// <summary>
    /// Needs a display (xvfb-run). Readings come from the OmniSim stand-in (stubs/OmniSim), run
    /// as its own process against the device registry's listener on localhost.
    /// </summary>
    public class QuickCompareDlgTests
    {
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Runs OmniSim while the UI thread keeps pumping, since the dialog handles the reading on
        /// it while OmniSim waits for the registry's answer.
        /// </summary>
        private static int RunOmniSim(int port, params string[] args)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OmniSim.exe");
            var onMono = Type.GetType("Mono.Runtime") != null;
            var arguments = $"--port {port} " + string.Join(" ", args.Select(a => "\"" + a + "\""));
            var startInfo = new ProcessStartInfo(onMono ? "mono" : exe, onMono ? $"\"{exe}\" {arguments}" : arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (var process = Process.Start(startInfo))
            {
                var output = Task.Run(() => process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd());
                var deadline = DateTime.Now.AddSeconds(30);
                while (!process.HasExited && DateTime.Now < deadline)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                Assert.True(process.HasExited, "OmniSim did not finish");
                output.Wait();
                return process.ExitCode;
            }
        }

        private static double[] WriteSample(string path, Func<int, double> reflectance)
        {
            // A 10 nm grid from 400 to 700 nm, the 31 values a reading holds.
            var values = Enumerable.Range(0, 31).Select(reflectance).ToArray();
            File.WriteAllLines(path, values.Select((v, i) => (400 + 10 * i) + " " + v.ToString("R", CultureInfo.InvariantCulture)));
            return values;
        }

        [Fact]
        public void TwoReadingsGiveTheirDeltaE()
        {
            var refPath = Path.GetTempFileName();
            var samplePath = Path.GetTempFileName();
            var port = FreePort();
            var refRef31 = WriteSample(refPath, i => 0.2 + 0.6 * i / 30.0);
            var sampleRef31 = WriteSample(samplePath, i => 0.25 + 0.5 * i / 30.0);
            try
            {
                using (var registry = new DeviceRegistry())
                using (var dlg = new QuickCompareDlg())
                using (var acceptParams = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    registry.AddDeviceFactory(new OmniSimFactory($"http://localhost:{port}/"));
                    dlg.OmniDeviceRegistry = registry;
                    dlg.LoadDefaults(3.0, DeltaEFormulaType.CIE1976, new double[] { 1, 1, 1 }, new double[] { 2, 1 });
                    dlg.Show();
                    Application.DoEvents();

                    // The first reading asks for illuminant and observer; the defaults (D50, 2°)
                    // are accepted.
                    acceptParams.Tick += (s, e) =>
                    {
                        foreach (var form in Application.OpenForms.OfType<MeasureParamsDlg>().ToArray())
                            form.DialogResult = DialogResult.OK;
                    };
                    acceptParams.Start();

                    Thread.Sleep(500);
                    Assert.Equal(0, RunOmniSim(port, "connect"));
                    Assert.Equal(0, RunOmniSim(port, "measure", refPath, "m0"));
                    Assert.Equal(0, RunOmniSim(port, "measure", samplePath, "m0"));

                    double[] refLab = ColorLib.Ref31ToLab(refRef31, IlluminantType.D50, ObserverType.CIE_1931);
                    double[] sampleLab = ColorLib.Ref31ToLab(sampleRef31, IlluminantType.D50, ObserverType.CIE_1931);
                    double expected = Math.Round(ColorLib.DeltaE(refLab, sampleLab, DeltaEFormulaType.CIE1976, null), 2);

                    var deltaEResult = dlg.Controls.Find("deltaEResult", true).Single();
                    var passFailLabel = dlg.Controls.Find("passFailLabel", true).Single();
                    Assert.True(expected > 3.0, "the two samples are meant to differ by more than the tolerance");
                    Assert.Equal(expected.ToString("F2"), deltaEResult.Text);
                    Assert.Equal("FAIL!", passFailLabel.Text);
                    dlg.Close();
                }
            }
            finally
            {
                File.Delete(refPath);
                File.Delete(samplePath);
            }
        }
    }
}
