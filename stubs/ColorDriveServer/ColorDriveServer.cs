// Stand-in for the ColorDrive quality-report service: an HTTP listener on this machine that takes
// the SOAP QualityReport documents 001's ColorDrive posts to <address>/T1, /T2a, /T2b and /T2c.
// T1 checks the job fields its answer needs (brand, printer, location) and answers the session,
// the scoring set of the brand and the score families of the request's references. T2a, T2b and
// T2c need the session of a T1, score each family from its samples' Delta E (the mean), keep the
// families the client scored itself (registration, visual), and are stored, one file per report,
// in the folder given on the command line. Each score comes with the colour the program shows it
// in, and the total with its type: RUNNING for T2a, FINAL for T2b and T2c. A refused request is
// answered with its Error.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace ColorDriveServer
{
    public class ColorDriveServer
    {
        private readonly HttpListener m_listener = new HttpListener();
        private readonly string m_folder;

        public ColorDriveServer(string folder)
        {
            m_folder = folder;
        }

        /// <summary>Listens on 127.0.0.1:port; the address to give Admin's ColorDrive server is "http://127.0.0.1:port".</summary>
        public void Start(int port)
        {
            m_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            m_listener.Start();
            new Thread(serve) { IsBackground = true, Name = "ColorDriveServer" }.Start();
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
                try
                {
                    string request;
                    using (StreamReader reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                        request = reader.ReadToEnd();
                    int status = 200;
                    string body = answer(ctx.Request.Url.AbsolutePath.Trim('/'), request, ref status);
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    ctx.Response.StatusCode = status;
                    ctx.Response.ContentType = "text/xml; charset=utf-8";
                    ctx.Response.ContentLength64 = bytes.Length;
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
                catch (ObjectDisposedException)
                {
                    // Mono's listener has already answered this request itself.
                }
            }
        }

        private string answer(string transaction, string request, ref int status)
        {
            if (!new[] { "T1", "T2a", "T2b", "T2c" }.Contains(transaction))
            {
                status = 404;
                return "No such transaction: " + transaction;
            }
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(request);
            }
            catch (XmlException ex)
            {
                status = 400;
                return "The request is not XML: " + ex.Message;
            }
            XmlElement report = doc.GetElementsByTagName("QualityReport").Cast<XmlElement>().FirstOrDefault();
            XmlElement info = doc.GetElementsByTagName("TransactionInfo").Cast<XmlElement>().FirstOrDefault();
            if (report == null || info == null)
                return reply(doc, transaction, null, "The request holds no QualityReport with a TransactionInfo");
            if (info.GetAttribute("Identifier") != transaction)
                return reply(doc, transaction, null, "The request is a " + info.GetAttribute("Identifier") + ", not a " + transaction);

            string error = transaction == "T1" ? checkJob(report) : checkSession(info);
            if (error != null)
                return reply(doc, transaction, null, error);

            List<XmlElement> families = scoreFamilies(report, transaction != "T1", out error);
            if (error != null && transaction == "T2a")
                return reply(doc, transaction, null, error);
            if (transaction == "T1")
            {
                string brand = attribute(report, "PrintedFor", "Brand");
                XmlElement context = (XmlElement)report.SelectSingleNode("Context");
                if (context.SelectSingleNode("ScoringSet") == null)
                {
                    XmlElement set = doc.CreateElement("ScoringSet");
                    set.SetAttribute("Id", "ScoringSet." + brand);
                    set.SetAttribute("Name", brand);
                    context.AppendChild(set);
                }
            }
            else
            {
                store(transaction, info, request);
            }
            return reply(doc, transaction, families, null);
        }

        private static string attribute(XmlElement report, string element, string name)
        {
            XmlElement e = report.GetElementsByTagName(element).Cast<XmlElement>().FirstOrDefault();
            return e == null ? string.Empty : e.GetAttribute(name).Trim();
        }

        /// <summary>
        /// A job's T1 (one with Conditions) is answered with the brand's scoring set for that
        /// printer and location, so it needs all three. A T1 of names alone (Admin's check of a
        /// brand, a printer or a location) needs one name at least.
        /// </summary>
        private static string checkJob(XmlElement report)
        {
            string[] names = { "brand", "printer", "printer location" };
            string[] values = { attribute(report, "PrintedFor", "Brand"), attribute(report, "PrintedBy", "Printer"), attribute(report, "PrintedBy", "Location") };
            if (report.SelectSingleNode("Conditions") == null)
                return values.Any(v => v.Length > 0) ? null : "The request names no brand, printer or printer location";
            string[] missing = Enumerable.Range(0, 3).Where(i => values[i].Length == 0)
                .Select(i => "Unrecognized " + names[i] + ": the job's " + names[i] + " is empty").ToArray();
            return missing.Length > 0 ? string.Join("\n", missing) : null;
        }

        private static string checkSession(XmlElement info)
        {
            if (info.GetAttribute("UniqueSessionNumber").Trim().Length == 0)
                return "The report has no session: the job was not validated (T1)";
            return null;
        }

        /// <summary>The family a reference of this type and tint is scored in: patch type and name.</summary>
        private static string[] family(string type, string tint)
        {
            switch (type)
            {
                case "Solid": return new[] { "Solid", "Solid" };
                case "DotgainOnly": return new[] { "Tint", "Tint " + tint };
                case "Overprint": return new[] { "Overprint", "Overprint" };
                case "GrayBalance": return new[] { "Gray Balance", "GB" };
                case "BalanceHighlight": return new[] { "Gray Balance", "GB-25" };
                case "BalanceMidTone": return new[] { "Gray Balance", "GB-50" };
                case "BalanceShadow": return new[] { "Gray Balance", "GB-75" };
                case "Paperwhite": return new[] { "Paper White", "Paper White" };
                default: return null;
            }
        }

        /// <summary>
        /// One family per kind of reference; with samples, each sample is scored with its Delta E
        /// and the family with their mean. A family without a sample is an error.
        /// </summary>
        private static List<XmlElement> scoreFamilies(XmlElement report, bool withSamples, out string error)
        {
            XmlDocument doc = report.OwnerDocument;
            Dictionary<string, XmlElement> families = new Dictionary<string, XmlElement>();
            Dictionary<string, string> familyOfReference = new Dictionary<string, string>();
            foreach (XmlElement r in report.SelectNodes("Conditions/References/Reference"))
            {
                string[] f = family(r.GetAttribute("Type"), r.GetAttribute("Tint"));
                if (f == null)
                    continue;
                familyOfReference[r.GetAttribute("Id")] = f[1];
                if (families.ContainsKey(f[1]))
                    continue;
                XmlElement e = doc.CreateElement("Family");
                e.SetAttribute("Id", "Family." + f[1].Replace(' ', '.'));
                e.SetAttribute("Name", f[1]);
                e.SetAttribute("PatchType", f[0]);
                e.SetAttribute("Tint", f[0] == "Tint" ? r.GetAttribute("Tint") : "100");
                e.SetAttribute("AttributeType", "DeltaE");
                families.Add(f[1], e);
            }
            error = null;
            if (!withSamples)
                return families.Values.ToList();

            Dictionary<string, List<double>> scores = families.Keys.ToDictionary(k => k, k => new List<double>());
            foreach (XmlElement s in report.SelectNodes("Measured/Samples/Sample"))
            {
                string name;
                double deltaE;
                if (!familyOfReference.TryGetValue(s.GetAttribute("ReferenceId"), out name) ||
                    !double.TryParse(s.GetAttribute("DeltaE"), NumberStyles.Float, CultureInfo.InvariantCulture, out deltaE))
                    continue;
                XmlElement samples = (XmlElement)families[name].SelectSingleNode("Samples") ?? (XmlElement)families[name].AppendChild(doc.CreateElement("Samples"));
                XmlElement sample = doc.CreateElement("Sample");
                sample.SetAttribute("Id", s.GetAttribute("Id"));
                sample.SetAttribute("PatchName", s.GetAttribute("Name"));
                sample.SetAttribute("Score", deltaE.ToString("0.##", CultureInfo.InvariantCulture));
                samples.AppendChild(sample);
                scores[name].Add(deltaE);
            }
            string[] missing = scores.Where(kv => kv.Value.Count == 0).Select(kv => kv.Key).ToArray();
            if (missing.Length > 0)
                error = "Missing samples for the families: " + string.Join(", ", missing);
            foreach (KeyValuePair<string, List<double>> kv in scores.Where(kv => kv.Value.Count > 0))
                families[kv.Key].SetAttribute("Score", kv.Value.Average().ToString("0.##", CultureInfo.InvariantCulture));
            return families.Values.ToList();
        }

        private void store(string transaction, XmlElement info, string request)
        {
            string name = string.Join("-", DateTime.Now.ToString("yyyyMMdd-HHmmss-fff", CultureInfo.InvariantCulture), transaction,
                info.GetAttribute("UniqueSessionNumber"), info.GetAttribute("MeasurementId"));
            name = new string(name.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c).ToArray());
            lock (this)
            {
                string path = Path.Combine(m_folder, name + ".xml");
                for (int n = 2; File.Exists(path); n++)
                    path = Path.Combine(m_folder, name + "-" + n + ".xml");
                File.WriteAllText(path, request, Encoding.UTF8);
            }
        }

        /// <summary>
        /// The answer: the request's QualityReport with TransactionInfo typed Response (or Error,
        /// with the Error element), and the scored families in its Evaluation.
        /// </summary>
        private static string reply(XmlDocument request, string transaction, List<XmlElement> families, string error)
        {
            const string soap = "http://schemas.xmlsoap.org/soap/envelope/";
            string urn = "urn:com:schawk:pqpconnect:EPQWebService_" + transaction;
            XmlDocument doc = new XmlDocument();
            XmlElement envelope = doc.CreateElement("soapenv", "Envelope", soap);
            doc.AppendChild(envelope);
            XmlElement body = doc.CreateElement("soapenv", "Body", soap);
            envelope.AppendChild(body);
            XmlElement response = doc.CreateElement("urn", "EPQWebService_" + transaction + "Response", urn);
            body.AppendChild(response);

            XmlElement source = request.GetElementsByTagName("QualityReport").Cast<XmlElement>().FirstOrDefault();
            XmlElement report = source != null ? (XmlElement)doc.ImportNode(source, true) : doc.CreateElement("QualityReport");
            response.AppendChild(report);
            XmlElement info = report.GetElementsByTagName("TransactionInfo").Cast<XmlElement>().FirstOrDefault();
            if (info != null)
                info.SetAttribute("Type", error == null ? "Response" : "Error");
            if (error != null)
            {
                XmlElement errors = doc.CreateElement("Errors");
                XmlElement e = doc.CreateElement("Error");
                e.InnerText = error;
                errors.AppendChild(e);
                report.AppendChild(errors);
                return doc.OuterXml;
            }

            XmlElement evaluation = (XmlElement)report.SelectSingleNode("Evaluation") ?? (XmlElement)report.AppendChild(doc.CreateElement("Evaluation"));
            XmlElement scoring = (XmlElement)evaluation.SelectSingleNode("Scoring") ?? (XmlElement)evaluation.AppendChild(doc.CreateElement("Scoring"));
            XmlElement list = (XmlElement)scoring.SelectSingleNode("Families") ?? (XmlElement)scoring.AppendChild(doc.CreateElement("Families"));
            // The families the client scored (registration, visual) stay as given, after the computed ones.
            XmlNode first = list.FirstChild;
            foreach (XmlElement f in families)
                list.InsertBefore(doc.ImportNode(f, true), first);
            double[] scores = families.Where(f => f.HasAttribute("Score"))
                .Select(f => double.Parse(f.GetAttribute("Score"), CultureInfo.InvariantCulture)).ToArray();
            foreach (XmlElement e in list.GetElementsByTagName("*").Cast<XmlElement>().Where(e => e.Name == "Family" || e.Name == "Sample"))
            {
                double score;
                if (double.TryParse(e.GetAttribute("Score"), NumberStyles.Float, CultureInfo.InvariantCulture, out score))
                    e.SetAttribute("BackgroundColor", backgroundColor(score));
            }
            if (scores.Length > 0)
            {
                // T2a answers the running score, T2b the final one (T2c, the submitted report, too).
                list.SetAttribute("ScoreType", transaction == "T2a" ? "RUNNING" : "FINAL");
                list.SetAttribute("Score", scores.Average().ToString("0.##", CultureInfo.InvariantCulture));
                list.SetAttribute("BackgroundColor", backgroundColor(scores.Average()));
            }
            return doc.OuterXml;
        }

        /// <summary>
        /// The colour the program shows a score (a Delta E) in, from green (2 or less) over
        /// yellow-green, yellow and orange to red (over 8).
        /// </summary>
        private static string backgroundColor(double deltaE)
        {
            string[] colors = { "#009900", "#99CC00", "#FFFF00", "#FF9900", "#FF0000" };
            return colors[Math.Min(colors.Length - 1, (int)Math.Ceiling(Math.Max(deltaE, 0.01) / 2) - 1)];
        }
    }

    public static class Program
    {
        /// <summary>mono ColorDriveServer.exe --data FOLDER [--port N]; a free port when none is given.</summary>
        public static void Main(string[] args)
        {
            int i = Array.IndexOf(args, "--data"), j = Array.IndexOf(args, "--port");
            if (i < 0 || i + 1 >= args.Length)
            {
                Console.Error.WriteLine("usage: ColorDriveServer.exe --data FOLDER [--port N]");
                Environment.Exit(2);
            }
            Directory.CreateDirectory(args[i + 1]);
            int port = j >= 0 && j + 1 < args.Length ? int.Parse(args[j + 1]) : freePort();
            new ColorDriveServer(args[i + 1]).Start(port);
            Console.WriteLine("ColorDrive server listening on http://127.0.0.1:" + port + ", reports stored in " + Path.GetFullPath(args[i + 1]));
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
