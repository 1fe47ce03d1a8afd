using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;
using Zalterix.ColorLibrary;
using Zalterix.Object;

namespace telraLor.Tests
{
    /// <summary>
    /// ColorDrive validation and reports as the program builds and sends them, against the
    /// ColorDrive service stand-in.
    /// </summary>
    public class ColorDriveTests : IDisposable
    {
        private readonly string m_reports = Path.Combine(Path.GetTempPath(), "cd-reports-" + Guid.NewGuid().ToString("N"));
        private readonly global::ColorDriveServer.ColorDriveServer m_server;

        public ColorDriveTests()
        {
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
    }
}
