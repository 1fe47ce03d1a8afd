using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using Xunit;
using Zalterix.Object;

namespace Zalterix.OpenColor.Tests
{
    /// <summary>
    /// The OpenColor client against a listener on this machine that records each request and
    /// answers from a table of canned replies keyed by path.
    /// </summary>
    public class OpenColorApiTests : IDisposable
    {
        private readonly HttpListener m_listener = new HttpListener();
        private readonly List<string> m_requests = new List<string>();
        private readonly Dictionary<string, Queue<string>> m_replies = new Dictionary<string, Queue<string>>();
        private readonly string m_host;

        public OpenColorApiTests()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            m_host = "127.0.0.1:" + port;
            m_listener.Prefixes.Add("http://" + m_host + "/");
            m_listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = m_listener.GetContext(); }
                catch (Exception) { return; }
                string path = ctx.Request.Url.PathAndQuery;
                string reply;
                lock (m_requests)
                {
                    m_requests.Add(path);
                    string key = m_replies.Keys.FirstOrDefault(k => path.StartsWith(k, StringComparison.Ordinal));
                    reply = key == null ? "" : (m_replies[key].Count > 1 ? m_replies[key].Dequeue() : m_replies[key].Peek());
                }
                byte[] body = Encoding.UTF8.GetBytes(reply);
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        }

        private void Reply(string pathPrefix, params string[] bodies)
        {
            lock (m_requests)
                m_replies[pathPrefix] = new Queue<string>(bodies);
        }

        public void Dispose()
        {
            m_listener.Close();
        }

        private static OCColor Color(string name, string lab)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml($"<color><name>{name}</name><lab>{lab}</lab></color>");
            return new OCColor(doc.DocumentElement);
        }

        [Fact]
        public void ProjectListIsReadFromTheProjectsResource()
        {
            Reply("/projects", "<projects><project><projectId>p1</projectId><projectName>Carton</projectName><projectLastChange>20240131_154500</projectLastChange></project>"
                             + "<project><projectId>p2</projectId><projectName>Label</projectName></project></projects>");
            OpenColorAPI api = OpenColorAPI.GlobalApi;
            api.URL = m_host;

            OCProject[] projects = api.GetProjectList();

            Assert.Equal(new[] { "/projects" }, m_requests);
            Assert.Equal(new[] { "p1", "p2" }, projects.Select(p => p.Id));
            Assert.Equal("Carton", projects[0].Name);
            Assert.Equal(new DateTime(2024, 1, 31, 15, 45, 0), projects[0].LastModified);
        }

        [Fact]
        public void SpotColorTargetsAreStartedPolledAndDownloadedByTaskId()
        {
            const string service = "/spotColorTargetValues/get/b0b71202-fd5a-4a83-8db2-816f8871d818_1/";
            Reply(service + "proj", "<status><status>Running</status><id>t42</id></status>");
            Reply(service + "t42", "<status><status>Success</status><progress>100</progress></status>");
            Reply("/spotColorTargetValues/lookup/", "<cxf>colors</cxf>");
            OpenColorAPI api = OpenColorAPI.GlobalApi;
            api.URL = m_host;

            string cxf = api.GetSpotColorTargetColorsAsCxF("proj", "db7", "Orange,Green");

            Assert.Equal("<cxf>colors</cxf>", cxf);
            Assert.Equal(new[]
            {
                service + "proj/db7?format=LabSpectral&fallbackToLabAllowed=true&colors=Orange,Green",
                service + "t42",
                "/spotColorTargetValues/lookup/b0b71202-fd5a-4a83-8db2-816f8871d818_1/t42",
            }, m_requests);
        }

        [Fact]
        public void AnErrorReplyStopsTheTaskAndIsReportedAsLastError()
        {
            const string service = "/spotColorTargetValues/get/b0b71202-fd5a-4a83-8db2-816f8871d818_1/";
            Reply(service, "<?xml version=\"1.0\"?><error><message>Unknown database</message></error>");
            OpenColorAPI api = OpenColorAPI.GlobalApi;
            api.URL = m_host;

            Assert.Null(api.GetSpotColorTargetColorsAsCxF("proj", "nodb", "Orange"));
            Assert.Contains("Unknown database", api.LastError);
            Assert.Single(m_requests);
        }

        [Fact]
        public void LabOnlyBookHoldsProcessColorsFirstWithTheirD50Lab()
        {
            ColorBook book = OpenColorAPI.GlobalApi.GetColorsAsLabOnlyBook(
                new[] { Color("Orange", "70,40,60") },
                new[] { Color("Cyan", "55,-37,-50"), Color("Black", "16,0,0") });

            Assert.Equal(new[] { "Cyan", "Black", "Orange" }, book.Colors.Select(c => c.Name));
            Assert.Equal(3, book.ColorCount);
            ColorCIELab lab = book.Colors[2].GetColorValueByType(ColorValueType.Lab).ColorCIELab;
            Assert.Equal(new[] { 70.0, 40.0, 60.0 }, new[] { lab.L, lab.A, lab.B });
            Assert.Equal(Zalterix.ColorLibrary.IlluminantType.D50, book.Colors[2].ColorValues[0].ColorSpecification.IlluminantType);
        }
    }
}
