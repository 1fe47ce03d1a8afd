using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DaldaVex.OmniConnect.Devices;
using DaldaVex.OmniConnect.Interfaces;
using Xunit;

namespace DaldaVex.OmniConnect.Tests
{
    /// <summary>
    /// The device registry as Program sets it up, with the OmniSim stand-in (stubs/OmniSim) run as
    /// its own process against the registry's listener on localhost.
    /// </summary>
    public class DeviceRegistryTests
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
        /// The factory's listener starts on its own thread; waits until it takes connections.
        /// </summary>
        private static DeviceRegistry RegistryWithOmniSim(int port)
        {
            var registry = new DeviceRegistry();
            registry.AddDeviceFactory(new OmniSimFactory($"http://localhost:{port}/"));
            var deadline = DateTime.Now.AddSeconds(10);
            while (true)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                    {
                        return registry;
                    }
                }
                catch (SocketException) when (DateTime.Now < deadline)
                {
                    Thread.Sleep(50);
                }
            }
        }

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
                process.StandardOutput.ReadToEnd();
                process.StandardError.ReadToEnd();
                Assert.True(process.WaitForExit(30000), "OmniSim did not finish");
                return process.ExitCode;
            }
        }

        [Fact]
        public void OmniSimConnectAddsTheDeviceAndDisconnectRemovesIt()
        {
            var port = FreePort();
            using (var registry = RegistryWithOmniSim(port))
            {
                var added = new List<IDevice>();
                var removed = new List<IDevice>();
                registry.DeviceAdded += (_, device) => added.Add(device);
                registry.DeviceRemoved += (_, device) => removed.Add(device);

                Assert.Empty(registry.Devices);
                Assert.Equal(0, RunOmniSim(port, "connect"));

                var omniSim = Assert.Single(registry.Devices);
                Assert.Equal("OmniSim", omniSim.Name);
                Assert.IsAssignableFrom<IZeroFortyFiveDevice>(omniSim);
                Assert.Same(omniSim, Assert.Single(added));

                Assert.Equal(0, RunOmniSim(port, "disconnect"));
                Assert.Empty(registry.Devices);
                Assert.Same(omniSim, Assert.Single(removed));
            }
        }

        [Fact]
        public void OmniSimMeasurementReachesTheRegistryWithTheSampleValues()
        {
            // A sample on a 5 nm grid from 380 to 730 nm; the reading holds its values at 400..700.
            var sample = Enumerable.Range(0, 71).ToDictionary(i => 380 + 5 * i, i => 0.05 + 0.8 * Math.Sin(i / 25.0) * Math.Sin(i / 25.0));
            var samplePath = Path.GetTempFileName();
            File.WriteAllLines(samplePath, sample.Select(p => p.Key + " " + p.Value.ToString("R", CultureInfo.InvariantCulture)));
            var port = FreePort();
            try
            {
                using (var registry = RegistryWithOmniSim(port))
                {
                    var readings = new List<(object sender, ReadOnlyDictionary<MeasurementType, double[]> values)>();
                    registry.MeasurementReceived += (sender, values) => readings.Add((sender, values));

                    // Not yet announced: the listener refuses the reading.
                    Assert.Equal(1, RunOmniSim(port, "measure", samplePath, "m0"));
                    Assert.Empty(readings);

                    Assert.Equal(0, RunOmniSim(port, "connect"));
                    Assert.Equal(0, RunOmniSim(port, "measure", samplePath, "m0"));

                    var reading = Assert.Single(readings);
                    Assert.Same(Assert.Single(registry.Devices), reading.sender);
                    // Stored under the simulator's name for M0 and found under the one the
                    // measurement readers use.
                    var expected = Enumerable.Range(0, 31).Select(i => sample[400 + 10 * i]).ToArray();
                    Assert.Equal(expected, reading.values[MeasurementType.Ref31MeasurementNativeM0]);
                }
            }
            finally
            {
                File.Delete(samplePath);
            }
        }

        [Fact]
        public void OmniSimReadingKeepsItsValuesUnderACommaDecimalCulture()
        {
            var samplePath = Path.GetTempFileName();
            File.WriteAllLines(samplePath, new[] { "400 0.25", "700 0.75" });
            var port = FreePort();
            var culture = CultureInfo.DefaultThreadCurrentCulture;
            // The listener's thread takes this culture, as on a German Windows.
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (var registry = RegistryWithOmniSim(port))
                {
                    var readings = new List<ReadOnlyDictionary<MeasurementType, double[]>>();
                    registry.MeasurementReceived += (sender, values) => readings.Add(values);

                    Assert.Equal(0, RunOmniSim(port, "connect"));
                    Assert.Equal(0, RunOmniSim(port, "measure", samplePath, "m0"));

                    var reading = Assert.Single(readings)[MeasurementType.Ref31MeasurementNativeM0];
                    Assert.Equal(0.25, reading[0], 10);
                    Assert.Equal(0.75, reading[30], 10);
                }
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentCulture = culture;
                File.Delete(samplePath);
            }
        }

        [Fact]
        public void OmniSimPortHeldByAnotherProgramLeavesTheRegistryWithoutDevice()
        {
            // Another program listens on the OmniSim port: the listener stays off, the process goes on.
            var holder = new TcpListener(IPAddress.Loopback, 0);
            holder.Start();
            try
            {
                var port = ((IPEndPoint)holder.LocalEndpoint).Port;
                using (var registry = new DeviceRegistry())
                {
                    registry.AddDeviceFactory(new OmniSimFactory($"http://localhost:{port}/"));
                    Thread.Sleep(1000);
                    Assert.Empty(registry.Devices);
                }
            }
            finally
            {
                holder.Stop();
            }
        }

        [Fact]
        public void WithoutInstrumentsOrSimulatorTheRegistryHasNoDevice()
        {
            // The factories that Program adds at start; no USB device and no simulator are present.
            using (var registry = new DeviceRegistry())
            {
                var added = new List<IDevice>();
                registry.DeviceAdded += (_, device) => added.Add(device);
                registry.AddDeviceFactories(new XRiteExact1Factory(IntPtr.Zero),
                    new XRiteExact2Factory(IntPtr.Zero),
                    new DatacolorPSeriesFactory(IntPtr.Zero),
                    new OmniSimFactory($"http://localhost:{FreePort()}/"));

                Assert.Empty(registry.Devices);
                Assert.Empty(added);
            }
        }

        [Theory]
        [InlineData(@"\\?\usb#vid_0765&pid_30e1#5&1a2b3c&0&2#{34c4c6b7-7ed8-6988-fe01-5f03106b869f}", true)]
        [InlineData(@"\\?\usb#vid_0765&pid_3040#5&1a2b3c&0&2#{34c4c6b7-7ed8-6988-fe01-5f03106b869f}", false)]
        [InlineData(@"\\?\hid#vid_0765&pid_30e1#5&1a2b3c&0&2#{34c4c6b7-7ed8-6988-fe01-5f03106b869f}", false)]
        public void UsbFactoryTakesOnlyPathsOfItsVendorProductAndInterface(string devicePath, bool supported)
        {
            using (var factory = new XRiteExact2Factory(IntPtr.Zero))
            {
                Assert.Equal(supported, ((IDeviceFactory)factory).IsSupported(devicePath));
            }
        }
    }
}
