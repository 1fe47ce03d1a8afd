using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;
using Zalterix.Object;

namespace Zalterix.OpenColor.Tests
{
    /// <summary>
    /// OpenColor imports as the program makes them, against the OpenColor server stand-in serving
    /// the sample project (stubs/OpenColorServer/sample).
    /// </summary>
    public class OpenColorServerTests : IDisposable
    {
        private readonly global::OpenColorServer.OpenColorServer m_server;
        private readonly OpenColorAPI m_api = OpenColorAPI.GlobalApi;

        public OpenColorServerTests()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            m_server = new global::OpenColorServer.OpenColorServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OpenColorData"));
            m_server.Start(port);
            m_api.URL = "127.0.0.1:" + port;
        }

        public void Dispose()
        {
            m_server.Stop();
        }

        [Fact]
        public void ImportedSpotColorsCarryTheProjectsSpectraAndLab()
        {
            OCProject project = m_api.GetProjectInkConfiguration(m_api.GetProjectList().Single().Id);
            OCMeasure db = project.SpotColorDbs.Single();

            ColorBook book = m_api.GetColorsAsBook(project.Id, db.Id, db.Colors.Take(2).ToArray(), project.Inks.Take(1).ToArray());

            Assert.Equal(new[] { "Cyan", "Substrate", "Orange", "Green" }, book.Colors.Select(c => c.Name));
            ColorObject orange = book.Colors[2];
            Assert.Equal(db.Colors[0].Lab[0], orange.GetLab()[0], 1);
            Assert.Equal(db.Colors[0].Lab[2], orange.GetLab()[2], 1);
            Assert.Equal(0.05, orange.GetRef31()[0], 2);
        }

        [Fact]
        public void AProjectTheServerDoesNotHoldIsReportedAsLastError()
        {
            Assert.Null(m_api.GetProjectInkConfiguration("lost"));
            Assert.Contains("404", m_api.LastError);
        }
    }
}
