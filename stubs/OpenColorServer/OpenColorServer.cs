// Stand-in for the OpenColor server that 020's OpenColorAPI talks to: an HTTP listener on this
// machine serving the routes OpenColorAPI calls, from the projects kept in a data folder (one
// FILE.xml per project, its id the file name): projectName, projectProcess, projectMedia, a
// substrate spectrum, projectInks and projectSpotColorDbs whose colours hold a spectrum (31
// reflectances, 400-700 nm by 10 nm) or a lab "L,a,b". Lab and display RGB are computed from the
// spectra (D50, 2 degree); spot colour targets and proof-profile overprints are computed from
// them and answered as CxF.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using PelvaNix;
using SelmeRia;
using Zalterix.ColorLibrary;
using Zalterix.ZalterixDevices;
using ColorLib = PelvaNix.ColorLib;
using ColorLibrary = Zalterix.ZalterixDevices.ColorLibrary;

namespace OpenColorServer
{
    public class OpenColorServer
    {
        private readonly HttpListener m_listener = new HttpListener();
        private readonly string m_folder;
        private readonly Dictionary<string, string[]> m_profiles = new Dictionary<string, string[]>(); // task id -> project id and colour names
        private readonly Dictionary<string, string> m_targets = new Dictionary<string, string>();     // task id -> CxF

        public OpenColorServer(string folder)
        {
            m_folder = folder;
        }

        /// <summary>Listens on 127.0.0.1:port; the address to give Admin's OpenColor server is "127.0.0.1:port".</summary>
        public void Start(int port)
        {
            m_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            m_listener.Start();
            new Thread(serve) { IsBackground = true, Name = "OpenColorServer" }.Start();
        }

        public void Stop()
        {
            m_listener.Close();
        }

        private void serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = m_listener.GetContext(); }
                catch (Exception) { return; }
                int status = 200;
                string body;
                try
                {
                    body = answer(ctx.Request, ref status);
                }
                catch (Exception ex)
                {
                    // The task routes report errors in a successful answer, as OpenColorAPI reads them.
                    body = error(ex.Message);
                    if (!ctx.Request.Url.AbsolutePath.StartsWith("/proofProfile/") && !ctx.Request.Url.AbsolutePath.StartsWith("/spotColorTargetValues/"))
                        status = 500;
                }
                try
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    ctx.Response.StatusCode = status;
                    ctx.Response.ContentType = "text/xml; charset=utf-8";
                    ctx.Response.ContentLength64 = bytes.Length;
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
                catch (ObjectDisposedException)
                {
                    // Mono's listener has already answered this request itself (411 to a POST without a length).
                }
            }
        }

        private string answer(HttpListenerRequest request, ref int status)
        {
            string[] p = request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            if (p.Length == 1 && p[0] == "projects")
                return projectList();
            if (p.Length == 3 && p[0] == "project" && p[2] == "inkConfig")
            {
                XmlDocument project = load(p[1]);
                if (project == null)
                {
                    status = 404;
                    return error("Project '" + p[1] + "' not found");
                }
                return inkConfig(p[1], project);
            }
            if (p.Length == 2 && p[0] == "proofProfile" && p[1] == "get")
                return startProofProfile(request.QueryString["ProjectData"], request.QueryString["Colors"] ?? "");
            if (p.Length == 3 && p[0] == "proofProfile" && p[1] == "lookup")
            {
                using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    return lookupProofProfile(p[2], reader.ReadToEnd());
            }
            if (p.Length == 5 && p[0] == "spotColorTargetValues" && p[1] == "get")
                return startSpotTargets(p[3], p[4], request.QueryString["colors"] ?? "", request.QueryString["fallbackToLabAllowed"] == "true");
            if (p.Length == 4 && p[0] == "spotColorTargetValues" && (p[1] == "get" || p[1] == "lookup"))
            {
                string cxf;
                lock (m_targets)
                    m_targets.TryGetValue(p[3], out cxf);
                if (cxf == null)
                    return error("Unknown task '" + p[3] + "'");
                return p[1] == "get" ? taskStatus(p[3]) : cxf;
            }
            status = 404;
            return error("No such resource: " + request.Url.AbsolutePath);
        }

        private static string error(string message)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement e = doc.CreateElement("error");
            doc.AppendChild(e);
            add(e, "message", message);
            return doc.OuterXml;
        }

        private static string taskStatus(string taskId)
        {
            return "<status><status>Success</status><id>" + taskId + "</id><progress>100</progress></status>";
        }

        private static XmlElement add(XmlNode parent, string name, string text)
        {
            XmlElement e = parent.OwnerDocument.CreateElement(name);
            e.InnerText = text;
            parent.AppendChild(e);
            return e;
        }

        private XmlDocument load(string projectId)
        {
            string path = Path.Combine(m_folder, projectId + ".xml");
            if (projectId.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || !File.Exists(path))
                return null;
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            return doc;
        }

        private static string text(XmlNode node, string name)
        {
            return node.SelectSingleNode(name)?.InnerText ?? string.Empty;
        }

        private string projectList()
        {
            XmlDocument answer = new XmlDocument();
            XmlElement projects = answer.CreateElement("projects");
            answer.AppendChild(projects);
            foreach (string file in Directory.GetFiles(m_folder, "*.xml").OrderBy(f => f, StringComparer.Ordinal))
            {
                string id = Path.GetFileNameWithoutExtension(file);
                projects.AppendChild(header(answer, id, load(id)));
            }
            return answer.OuterXml;
        }

        private XmlElement header(XmlDocument answer, string id, XmlDocument project)
        {
            XmlElement e = answer.CreateElement("project");
            add(e, "projectId", id);
            foreach (string name in new[] { "projectName", "projectProcess", "projectMedia" })
                add(e, name, text(project.DocumentElement, name));
            add(e, "projectLastChange", File.GetLastWriteTime(Path.Combine(m_folder, id + ".xml")).ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture));
            return e;
        }

        private string inkConfig(string id, XmlDocument project)
        {
            XmlDocument answer = new XmlDocument();
            XmlElement e = header(answer, id, project);
            answer.AppendChild(e);
            XmlElement inks = answer.CreateElement("projectInks");
            e.AppendChild(inks);
            foreach (XmlNode color in project.DocumentElement.SelectNodes("projectInks/color"))
                inks.AppendChild(colorNode(answer, color));
            XmlElement dbs = answer.CreateElement("projectSpotColorDbs");
            e.AppendChild(dbs);
            foreach (XmlNode db in project.DocumentElement.SelectNodes("projectSpotColorDbs/measure"))
            {
                XmlElement m = answer.CreateElement("measure");
                dbs.AppendChild(m);
                foreach (string name in new[] { "measureID", "measureName", "measureType" })
                    add(m, name, text(db, name));
                XmlElement colors = answer.CreateElement("colors");
                m.AppendChild(colors);
                foreach (XmlNode color in db.SelectNodes("colors/color"))
                    colors.AppendChild(colorNode(answer, color));
            }
            return answer.OuterXml;
        }

        private static XmlElement colorNode(XmlDocument answer, XmlNode color)
        {
            Lab lab = labOf(color);
            XmlElement e = answer.CreateElement("color");
            add(e, "name", text(color, "name"));
            add(e, "rgb", System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.FromArgb(ColorLib.LabToColor(lab).ToArgb())));
            add(e, "lab", string.Format(CultureInfo.InvariantCulture, "{0:0.##},{1:0.##},{2:0.##}", lab.L, lab.a, lab.b));
            return e;
        }

        /// <summary>The 31 reflectances of a colour's spectrum element, or null when it has none.</summary>
        private static double[] spectrumOf(XmlNode color)
        {
            XmlNode s = color?.SelectSingleNode("spectrum");
            if (s == null)
                return null;
            double[] values = s.InnerText.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
                .Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            if (values.Length != 31)
                throw new Exception("Spectrum of '" + text(color, "name") + "' has " + values.Length + " values, not 31");
            return values;
        }

        private static Lab labOf(XmlNode color)
        {
            double[] spectrum = spectrumOf(color);
            if (spectrum != null)
                return ColorLib.Ref31ToLab(spectrum, IlluminantType.D50, ObserverType.CIE_1931);
            double[] lab = text(color, "lab").Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            return new Lab(lab[0], lab[1], lab[2]);
        }

        private static SDMeasurement measurement(string name, double[] spectrum, Lab lab, byte status)
        {
            SDMeasurement m = ColorLib.NewSDMeasurement();
            m.Name = name;
            m.Info = Encoding.UTF8.GetBytes(name);
            m.Illuminant = IlluminantType.D50;
            m.Observer = ObserverType.CIE_1931;
            m.MeasurementCondition = MeasurementConditionType.M0;
            m.Status = status;
            if (spectrum != null)
                m.RemissionValue = new Remission { Values = spectrum };
            m.LabValue = lab;
            return m;
        }

        private static string cxf(IEnumerable<SDMeasurement> measurements)
        {
            ColorLibrary library = new ColorLibrary("OpenColor");
            foreach (SDMeasurement m in measurements)
                library.Measurements.Add(m);
            ColorLibraryCollection libraries = new ColorLibraryCollection();
            libraries.Add(library);
            return new CXF3File(libraries).ToXmlString("OpenColorServer");
        }

        private string newTask()
        {
            return Guid.NewGuid().ToString("N");
        }

        private XmlDocument project(string projectId)
        {
            XmlDocument doc = load(projectId ?? "");
            if (doc == null)
                throw new Exception("Project '" + projectId + "' not found");
            return doc;
        }

        private static double[] substrateOf(XmlDocument project)
        {
            double[] substrate = spectrumOf(project.DocumentElement.SelectSingleNode("substrate"));
            if (substrate == null)
                throw new Exception("The project has no substrate spectrum");
            return substrate;
        }

        /// <summary>Spot colour targets of the named colours of a spot colour database, the substrate first.</summary>
        private string startSpotTargets(string projectId, string dbId, string colorNames, bool fallbackToLab)
        {
            XmlDocument doc = project(projectId);
            XmlNode db = doc.DocumentElement.SelectNodes("projectSpotColorDbs/measure").Cast<XmlNode>().FirstOrDefault(m => text(m, "measureID") == dbId);
            if (db == null)
                throw new Exception("Spot color database '" + dbId + "' not found in project '" + projectId + "'");
            double[] substrate = substrateOf(doc);
            List<SDMeasurement> result = new List<SDMeasurement>
            {
                measurement("Substrate", substrate, ColorLib.Ref31ToLab(substrate, IlluminantType.D50, ObserverType.CIE_1931), CXF3File.SubstrateStatus)
            };
            foreach (string name in colorNames.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                XmlNode color = db.SelectNodes("colors/color").Cast<XmlNode>().FirstOrDefault(c => text(c, "name") == name);
                if (color == null)
                    throw new Exception("Color '" + name + "' not found in spot color database '" + dbId + "'");
                double[] spectrum = spectrumOf(color);
                if (spectrum == null && !fallbackToLab)
                    throw new Exception("Color '" + name + "' has no spectrum");
                result.Add(measurement(name, spectrum, labOf(color), CXF3File.StandardStatus));
            }
            string taskId = newTask();
            lock (m_targets)
                m_targets[taskId] = cxf(result);
            return taskStatus(taskId);
        }

        /// <summary>A proof profile of the project for the given colours (one per CGATS field, in order).</summary>
        private string startProofProfile(string projectId, string colorNames)
        {
            XmlDocument doc = project(projectId);
            substrateOf(doc);
            string[] names = colorNames.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            foreach (string name in names)
                if (spectrumOf(inkOrSpot(doc, name)) == null)
                    throw new Exception("Color '" + name + "' has no spectrum");
            string taskId = newTask();
            lock (m_profiles)
                m_profiles[taskId] = new[] { projectId }.Concat(names).ToArray();
            return taskStatus(taskId);
        }

        private static XmlNode inkOrSpot(XmlDocument project, string name)
        {
            XmlNode color = project.DocumentElement.SelectNodes("projectInks/color|projectSpotColorDbs/measure/colors/color")
                .Cast<XmlNode>().FirstOrDefault(c => text(c, "name") == name);
            if (color == null)
                throw new Exception("Color '" + name + "' not found in the project");
            return color;
        }

        /// <summary>
        /// The CGATS patches (percentages per field) printed with the profile's colours: each ink
        /// at coverage p scales the substrate's reflectance by (1 - p) + p * R_ink / R_substrate.
        /// </summary>
        private string lookupProofProfile(string taskId, string cgats)
        {
            string[] profile;
            lock (m_profiles)
                m_profiles.TryGetValue(taskId, out profile);
            if (profile == null)
                throw new Exception("Unknown task '" + taskId + "'");
            XmlDocument doc = project(profile[0]);
            double[] substrate = substrateOf(doc);
            double[][] inks = profile.Skip(1).Select(n => spectrumOf(inkOrSpot(doc, n))).ToArray();

            string[] lines = cgats.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            int begin = Array.IndexOf(lines, "BEGIN_DATA"), end = Array.IndexOf(lines, "END_DATA");
            if (begin < 0 || end < begin)
                throw new Exception("No CGATS data");
            List<SDMeasurement> result = new List<SDMeasurement>();
            foreach (string line in lines.Skip(begin + 1).Take(end - begin - 1))
            {
                string[] f = line.Split('\t');
                if (f.Length != inks.Length + 1)
                    throw new Exception("CGATS row '" + line + "' has " + (f.Length - 1) + " values for " + inks.Length + " colors");
                double[] spectrum = (double[])substrate.Clone();
                for (int i = 0; i < inks.Length; i++)
                {
                    double p = double.Parse(f[i + 1].Replace(',', '.'), CultureInfo.InvariantCulture) / 100;
                    for (int w = 0; w < 31; w++)
                        spectrum[w] *= (1 - p) + p * inks[i][w] / substrate[w];
                }
                result.Add(measurement(f[0], spectrum, ColorLib.Ref31ToLab(spectrum, IlluminantType.D50, ObserverType.CIE_1931), CXF3File.StandardStatus));
            }
            return cxf(result);
        }
    }

    public static class Program
    {
        /// <summary>mono OpenColorServer.exe --data FOLDER [--port N]; a free port when none is given.</summary>
        public static void Main(string[] args)
        {
            int i = Array.IndexOf(args, "--data"), j = Array.IndexOf(args, "--port");
            if (i < 0 || i + 1 >= args.Length || !Directory.Exists(args[i + 1]))
            {
                Console.Error.WriteLine("usage: OpenColorServer.exe --data FOLDER [--port N]");
                Environment.Exit(2);
            }
            int port = j >= 0 && j + 1 < args.Length ? int.Parse(args[j + 1]) : freePort();
            new OpenColorServer(args[i + 1]).Start(port);
            Console.WriteLine("OpenColor server listening on 127.0.0.1:" + port + ", projects in " + Path.GetFullPath(args[i + 1]));
            Thread.Sleep(Timeout.Infinite);
        }

        private static int freePort()
        {
            System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
