using System;
using System.Net.Http;
using System.Text;
using System.Xml;

namespace telraLor
{
    /// <summary>
    /// Client for the ColorDrive service. Each SendReceive call posts one request document
    /// (built by ColorDriveUtils) to the configured server and keeps the answer.
    /// ServerType and ServerAddr are set once at start-up from the global preferences.
    /// A call returns true only when the server answered and the answer carries no error;
    /// otherwise LastResponse holds a message that starts with "[ERROR]" and
    /// LastResponseDetails the error text the server gave, when any.
    /// </summary>
    public class ColorDrive
    {
        // Attribute names of the PrintedBy / PrintedFor / job description elements.
        public const string JOB_KEY_BRAND = "Brand";
        public const string JOB_KEY_COMPANY = "Company";
        public const string JOB_KEY_ITEMDESCRIPTION = "ItemDescription";
        public const string JOB_KEY_JOBDESCRIPTION = "JobDescription";
        public const string JOB_KEY_LOCATION = "Location";
        public const string JOB_KEY_PRINTER = "Printer";
        public const string JOB_KEY_PRODUCT = "Product";

        // Attribute names of the MeasurementCondition element.
        public const string MC_KEY_DENSITYPOLFILTER = "DensityPolFilter";
        public const string MC_KEY_DENSITYTYPE = "DensityType";
        public const string MC_KEY_ILLUMINANT = "Illuminant";
        public const string MC_KEY_MEASUREMENTCONDITION = "MeasurementCondition";
        public const string MC_KEY_OBSERVER = "Observer";
        public const string MC_KEY_SPECTRALPOLFILTER = "SpectralPolFilter";

        // The MeasurementInformation element and its attributes. The device is a child element.
        public const string MEAS_KEY = "MeasurementInformation";
        public const string MEAS_KEY_DEVICE = "MeasurementDevice";
        public const string MEAS_KEY_MEASUREDON = "MeasuredOn";
        public const string MEAS_KEY_PANEL = "Panel";
        public const string MEAS_KEY_PRINTEDON = "PrintedOn";
        public const string MEAS_KEY_RECEIVEDON = "ReceivedOn";
        public const string MEAS_KEY_ROLL = "Roll";
        public const string MEAS_KEY_SHEET = "Sheet";

        // The ProductionInformation element and its attributes.
        public const string PROD_KEY = "ProductionInformation";
        public const string PROD_KEY_ITEMSPERMETER = "ItemsPerMeter";
        public const string PROD_KEY_LOT = "Lot";
        public const string PROD_KEY_PRINTMETHOD = "PrintMethod";
        public const string PROD_KEY_RUNLENGTH = "RunLength";
        public const string PROD_KEY_TOTALROLLSORSHEETS = "TotalRollsOrSheets";

        private const string ERROR_TAG = "[ERROR]";
        private static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };

        /// <summary>Server type from the global preferences ("Production", ...).</summary>
        public static string ServerType { get; set; } = string.Empty;

        /// <summary>Server address from the global preferences: a host name or a full URL.</summary>
        public static string ServerAddr { get; set; } = string.Empty;

        /// <summary>Short result of the last call; starts with "[ERROR]" when it failed.</summary>
        public string LastResponse { get; private set; } = string.Empty;

        /// <summary>Error details the server gave with the last answer; empty when none.</summary>
        public string LastResponseDetails { get; private set; } = string.Empty;

        /// <summary>The full XML document the server returned for the last call.</summary>
        public string LastXmlResponse { get; private set; } = string.Empty;

        /// <summary>T1: validates the job context (brand, printer, location) and returns the families.</summary>
        public bool SendReceiveT1(string xml) { return sendReceive("T1", xml); }

        /// <summary>T2a: sends a measurement for evaluation.</summary>
        public bool SendReceiveT2a(string xml) { return sendReceive("T2a", xml); }

        /// <summary>T2b: sends a measurement with its scores and returns the scored report.</summary>
        public bool SendReceiveT2b(string xml) { return sendReceive("T2b", xml); }

        /// <summary>T2c: submits the job's final result.</summary>
        public bool SendReceiveT2c(string xml) { return sendReceive("T2c", xml); }

        private static Uri serviceUri(string transaction)
        {
            string addr = (ServerAddr ?? string.Empty).Trim();
            if (addr.Length == 0)
                return null;
            if (!addr.StartsWith("http://", StringComparison.OrdinalIgnoreCase) &&
                !addr.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                addr = "http://" + addr;
            Uri uri;
            if (!Uri.TryCreate(addr.TrimEnd('/') + "/" + transaction, UriKind.Absolute, out uri))
                return null;
            return uri;
        }

        private bool sendReceive(string transaction, string xml)
        {
            LastResponse = string.Empty;
            LastResponseDetails = string.Empty;
            LastXmlResponse = string.Empty;

            Uri uri = serviceUri(transaction);
            if (uri == null)
            {
                LastResponse = ERROR_TAG + " ColorDrive server address is not set or not valid: '" + ServerAddr + "'";
                return false;
            }

            string body;
            try
            {
                using (var content = new StringContent(xml ?? string.Empty, Encoding.UTF8, "application/xml"))
                using (HttpResponseMessage resp = s_client.PostAsync(uri, content).GetAwaiter().GetResult())
                {
                    body = resp.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    if (!resp.IsSuccessStatusCode)
                    {
                        LastResponse = ERROR_TAG + " " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
                        LastResponseDetails = errorText(body);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                LastResponse = ERROR_TAG + " " + uri.Host + ": " + ex.Message;
                return false;
            }

            LastXmlResponse = body;
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(body);
            }
            catch (XmlException ex)
            {
                LastResponse = ERROR_TAG + " The ColorDrive answer is not XML: " + ex.Message;
                return false;
            }

            string error = errorText(doc);
            if (error.Length > 0)
            {
                LastResponse = ERROR_TAG + " " + error;
                LastResponseDetails = error;
                return false;
            }
            LastResponse = transaction + " OK";
            return true;
        }

        /// <summary>Text of the Error / Errors elements of an answer, or of a non-XML body.</summary>
        private static string errorText(string body)
        {
            if (string.IsNullOrWhiteSpace(body))
                return string.Empty;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(body);
                return errorText(doc);
            }
            catch (XmlException)
            {
                return body.Trim();
            }
        }

        private static string errorText(XmlDocument doc)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string tag in new[] { "Error", "Errors" })
            {
                foreach (XmlNode n in doc.GetElementsByTagName(tag))
                {
                    if (n.ParentNode != null && n.ParentNode.Name == "Errors")
                        continue; // listed through its parent
                    string text = n.InnerText.Trim();
                    if (text.Length == 0 && n.Attributes != null && n.Attributes["Message"] != null)
                        text = n.Attributes["Message"].Value;
                    if (text.Length > 0)
                    {
                        if (sb.Length > 0) sb.AppendLine();
                        sb.Append(text);
                    }
                }
            }
            // An answer whose TransactionInfo is typed "Error" is an error even without text.
            foreach (XmlNode n in doc.GetElementsByTagName("TransactionInfo"))
            {
                XmlAttribute type = n.Attributes?["Type"];
                if (type != null && type.Value.Equals("Error", StringComparison.OrdinalIgnoreCase) && sb.Length == 0)
                    sb.Append("ColorDrive rejected the request");
            }
            return sb.ToString();
        }
    }
}
