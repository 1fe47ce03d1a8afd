using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using Zalterix.Object;
using Zalterix.ZalterixDevices;

namespace Zalterix.OpenColor
{
    public sealed class OpenColorAPI
    {
        /// <summary>
        /// One shared instance; URL and LastError are shared by every caller, so concurrent use
        /// with different hosts would interfere.
        /// </summary>
        public static OpenColorAPI GlobalApi { get; } = new OpenColorAPI(); // The singleton global GMG OpenColor interface

        /// <summary>
        /// A structure representing an overprint
        /// </summary>
        public struct OverprintPatch
        {
            /// <summary>
            /// Percent Cyan in the patch
            /// </summary>
            public readonly double PercentC;
            /// <summary>
            /// Percent Magenta in the patch
            /// </summary>
            public readonly double PercentM;
            /// <summary>
            /// Percent Yellow in the patch
            /// </summary>
            public readonly double PercentY;

            /// <summary>
            /// Constructs a patch with the specified percent C, M, Y. Parameter type is double
            /// </summary>
            /// <param name="percentC"></param>
            /// <param name="percentM"></param>
            /// <param name="percentY"></param>
            public OverprintPatch(double percentC, double percentM, double percentY)
            {
                PercentC = percentC;
                PercentM = percentM;
                PercentY = percentY;
            }

            /// <summary>
            /// Constructs a patch with the specified percent C, M, Y, if using the C, M, Y, as members of a double array.
            /// </summary>
            /// <param name="percentCMY"></param>
            public OverprintPatch(params double[] percentCMY)
            {
                // Accepts one to three values; missing trailing components become 0, so (0.5)
                // means 50% cyan only.
                if (percentCMY.Length > 3 || percentCMY.Length == 0)
                {
                    throw new ArgumentException("Invalid input length", nameof(percentCMY));
                }

                PercentC = percentCMY[0];
                PercentM = percentCMY.Length > 1 ? percentCMY[1] : 0; // zero when only c is given
                PercentY = percentCMY.Length > 2 ? percentCMY[2] : 0; // zero when only c & m are given
            }

            /// <summary>
            /// Empty for substrate
            /// </summary>
            public static OverprintPatch Substrate { get { return new OverprintPatch(0, 0, 0); } }

            /// <summary>
            /// Cyan and Magenta
            /// </summary>
            public static OverprintPatch CM { get { return new OverprintPatch(1, 1, 0); } }

            /// <summary>
            /// Cyan and Yellow
            /// </summary>
            public static OverprintPatch CY { get { return new OverprintPatch(1, 0, 1); } }

            /// <summary>
            /// Magenta and Yellow
            /// </summary>
            public static OverprintPatch MY { get { return new OverprintPatch(0, 1, 1); } }
        }
        
        /// <summary>
        /// Construct the API interface to GMG OpenColor
        /// </summary>
        private OpenColorAPI()
        {
        }

        /// <summary>
        /// Returns the last error if one is set, null otherwise
        /// </summary>
        public string LastError { get; private set; }

        /// <summary>
        /// Specify the host name or IP address where GMG OpenColor is running
        /// </summary>
        public string URL { get; set; }

        private string GetProjectListAsXml()
        {
            // With no URL set, an empty string is returned, which GetProjectList turns into an
            // error.
            if (!string.IsNullOrEmpty(URL))
            {
                return HttpGet($"http://{URL}/projects");
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns an array of projects from GMG OpenColor database
        /// </summary>
        /// <returns></returns>
        public OCProject[] GetProjectList()
        {
            try
            {
                string projectListXml = GetProjectListAsXml();
                if (string.IsNullOrEmpty(projectListXml))
                {
                    throw new Exception("Error getting project list from Open Color database");
                }

                // Create dictionary of projects in Open Color database
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(projectListXml);

                return xmlDoc.GetElementsByTagName("project")
                    .Cast<XmlNode>()
                    .Select(projectNode => new OCProject(projectNode))
                    .ToArray();
            }
            catch (Exception ex)
            {
                LastError = ex.Message;

                // Special case for a common error
                if (LastError == "Unable to connect to the remote server")
                {
                    LastError += " Make sure GMG OpenColor is running";
                }

                // Failure is signalled by null, with the reason left in LastError.
                return null;
            }
        }

        private string GetProjectInkConfigurationAsXml(string projectId)
        {
            return HttpGet($"http://{URL}/project/{projectId}/inkConfig");
        }

        private string ParseError(string xmlResponse)
        {
            // Only bodies beginning with an XML declaration are checked, so a CxF or status body
            // without one is never treated as an error here.
            if (!xmlResponse.StartsWith("<?xml")) return string.Empty;

            var doc = new XmlDocument();
            doc.LoadXml(xmlResponse);
            var nodeList = doc.GetElementsByTagName("error");
            if (nodeList.Count <= 0) return string.Empty;

            var messageList = doc.GetElementsByTagName("message");
            // Prefers the first "message" element anywhere in the document, falling back to the
            // raw content of the first "error" element.
            if (messageList.Count <= 0) return nodeList[0].InnerXml;

            return messageList[0].InnerXml;
        }

        /// <summary>
        /// For all spot colors in the Open Color database with the given names, retrieve Lab(D50,2), and spectrum. Return it all as CxF3.
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="spotColorDbId"></param>
        /// <param name="colorNamesCsv"></param>
        /// <returns></returns>
        public string GetSpotColorTargetColorsAsCxF(string projectId, string spotColorDbId, string colorNamesCsv)
        {
            try
            {
                // The server runs this as an asynchronous task: start it, poll its status until it
                // leaves "Running", then download the result by task ID.
                string startResponse = StartGetSpotTargetColorsAsXml(projectId, spotColorDbId, colorNamesCsv);
                if (string.IsNullOrEmpty(startResponse))
                {
                    throw new Exception("Null or empty start response received");
                }

                string error = ParseError(startResponse);
                if (!string.IsNullOrEmpty(error))
                {
                    throw new Exception(error);
                }

                string taskId, status;
                taskId = TaskIdFromQueryStatusResponse(startResponse, out status);
                if (string.IsNullOrEmpty(taskId))
                {
                    throw new Exception("Null or empty task ID received");
                }

                // Polls once a second with no overall limit; it ends only when the status changes
                // or a request throws, for example on the 5 second timeout.
                while (status == "Running")
                {
                    Thread.Sleep(1000);
                    string statusResponse = QueryGetSpotTargetColorsStatusAsXml(taskId);
                    if (string.IsNullOrEmpty(statusResponse))
                    {
                        throw new Exception("Null or empty status data received");
                    }

                    error = ParseError(statusResponse);
                    if (!string.IsNullOrEmpty(error))
                    {
                        throw new Exception(error);
                    }

                    ProgressFromQueryStatusResponse(statusResponse, out status);
                }

                // An empty status also fails here, since it is neither "Running" nor "Success".
                if (status != "Success")
                {
                    throw new Exception($"status = {status}");
                }

                string colorsAsCxF = DownloadGetSpotTargetColorsAsCxF(taskId);
                if (string.IsNullOrEmpty(colorsAsCxF))
                {
                    throw new Exception("Null or empty CxF data received");
                }

                error = ParseError(colorsAsCxF);
                if (!string.IsNullOrEmpty(error))
                {
                    throw new Exception(error);
                }

                return colorsAsCxF;
            }
            catch (Exception ex)
            {
                LastError = $"Error getting spectral data for spot colors. {ex.Message}";
            }

            return null;
        }

        /// <summary>
        /// For all spot colors in the Open Color database with the given names, retrieve Lab(D50,2), and spectrum. Return it all as Zalterix.Object.ColorObject.
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="spotColorDbId"></param>
        /// <param name="spotColors"></param>
        /// <param name="includeSubstrate"></param>
        /// <returns></returns>
        public ColorObject[] GetSpotColorTargetColorObjects(string projectId, string spotColorDbId, OCColor[] spotColors, bool includeSubstrate = true)
        {
            try
            {
                // A null array throws and is caught, giving null; an empty array gives an empty
                // result without contacting the server.
                if (spotColors.Length < 1)
                {
                    return Array.Empty<ColorObject>();
                }

                // Names are joined unescaped into the query string, so a name containing a comma
                // splits into two names.
                string commaDelimitedColorNames = string.Join(",", spotColors.Select(c => c.Name));
                
                string spotColorCxF = GetSpotColorTargetColorsAsCxF(projectId, spotColorDbId, commaDelimitedColorNames);
                if (spotColorCxF == null) { return null; }

                string[] cxfMeasureTypes = (includeSubstrate) ?
                    new string[] { "Standard", "Substrate" } :
                    new string[] { "Standard" };
                // Only the first color library of the CxF is used, keeping measurements whose type
                // is in the list.
                var spotColorMeasurements = SelmeRia.CXF3File.FromString(spotColorCxF, cxfMeasureTypes).ColorLibraries[0];
                
                var colorObjects = spotColorMeasurements.Measurements
                    .Cast<SDMeasurement>()
                    .Select(m => new ColorObject(m, ""))
                    .ToArray();

                if (includeSubstrate)
                {
                    // Assumes the substrate measurement comes first in the parsed library; the
                    // first object is relabelled whatever it actually is.
                    var substrate = colorObjects.FirstOrDefault();
                    if (substrate != null)
                    {
                        substrate.ObjectType = ColorObjectType.Substrate;
                        substrate.Name = "Substrate";
                    }
                }

                return colorObjects;
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
            }

            return null;
        }

        /// <summary>
        /// Return a color book that contains all the ink, spot, and substrate colors associated with the project.
        /// </summary>
        /// <param name="projectId">Project identifier as it appears in the XML</param>
        /// <param name="spotColorDbId">Identifier for the spot color database as it appears in the XML</param>
        /// <param name="spotColors">Spot colors</param>
        /// <param name="processColors">Process (ink) colors</param>
        /// <param name="includeSubstrate">Include substrate spectral information if true</param>
        /// <returns></returns>
        public ColorBook GetColorsAsBook(string projectId, string spotColorDbId, OCColor[] spotColors, OCColor[] processColors, bool includeSubstrate = true)
        {
            // Goes through GlobalApi rather than this instance; both are the same object because
            // the constructor is private.
            ColorObject[] spotColorObjects = GlobalApi.GetSpotColorTargetColorObjects(projectId, spotColorDbId, spotColors, includeSubstrate);
            if (spotColorObjects == null) { return null; }

            // Sized as process plus returned spot objects, which includes the substrate when
            // requested, so every slot gets filled.
            ColorBook colorBook = new ColorBook
            {
                Colors = new ColorObject[processColors.Length + spotColorObjects.Length]
            };

            int index = 0;

            // put the colors defined by CMYK on first (in the order in which they appear in the project)
            foreach (OCColor process in processColors)
            {
                colorBook.Colors[index++] = ColorObjectFromOCColor(process);
            }

            // put the colors defined by Lab next (in the order in which they appear in the project)
            foreach (ColorObject spot in spotColorObjects)
            {
                colorBook.Colors[index++] = spot;
            }

            //Color book will include C,M,Y,K and the spot color objects.
            colorBook.ColorCount = colorBook.Colors.Length;
            return colorBook;
        }
        
        /// <summary>
        /// Combine the given colors into a color book containing only Lab color values
        /// </summary>
        /// <param name="spotColors">Spot colors</param>
        /// <param name="processColors">Process (ink) colors</param>
        /// <returns></returns>
        public ColorBook GetColorsAsLabOnlyBook(OCColor[] spotColors,
            OCColor[] processColors)
        {
            // Spot colors use only their Lab from the project data; nothing is requested from the
            // server.
            ColorBook colorBook = new ColorBook
            {
                Colors = new ColorObject[processColors.Length + spotColors.Length]
            };

            int index = 0;

            // put the colors defined by CMYK on first (in the order in which they appear in the project)
            foreach (OCColor process in processColors)
            {
                colorBook.Colors[index++] = ColorObjectFromOCColor(process);
            }

            // put the colors defined by Lab next (in the order in which they appear in the project)
            foreach (OCColor spot in spotColors)
            {
                colorBook.Colors[index++] = ColorObjectFromOCColor(spot);
            }

            //Color book will include C,M,Y,K and the spot color objects.
            colorBook.ColorCount = colorBook.Colors.Length;
            return colorBook;
        }

        /// <summary>
        /// Return the spectrum, density, and other metrics for the substrate in the GMG OpenColor database
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public ColorObject GetSubstrateForProject(string projectId)
        {
            return null;
        }

        internal string CreateProofProfileForProject(string projectId, string[] colorNames)
        {
            // Color names are joined with an encoded CRLF; the names themselves are not
            // URL-encoded.
            string requestUrl = $"http://{URL}/proofProfile/get?ProjectData={projectId}&Colors={string.Join("%0D%0A",colorNames)}&PreserveColorOrder=true";
            string post = HttpPost(requestUrl); 
            if (string.IsNullOrEmpty(post))
            {
                throw new Exception("Null or empty start response received");
            }

            string error = ParseError(post);
            if (!string.IsNullOrEmpty(error))
            {
                throw new Exception(error);
            }

            string taskId, status;
            taskId = TaskIdFromQueryStatusResponse(post, out status);
            if (string.IsNullOrEmpty(taskId))
            {
                throw new Exception("Null or empty task ID received");
            }

            while (status == "Running")
            {
                Thread.Sleep(1000);
                // Polls the started task's status by its ID, as the spot color targets do.
                string statusResponse = HttpPost($"http://{URL}/proofProfile/get/{taskId}");
                if (string.IsNullOrEmpty(statusResponse))
                {
                    throw new Exception("Null or empty status data received");
                }

                error = ParseError(statusResponse);
                if (!string.IsNullOrEmpty(error))
                {
                    throw new Exception(error);
                }

                ProgressFromQueryStatusResponse(statusResponse, out status);
            }

            if (status != "Success")
            {
                throw new Exception($"status = {status}");
            }

            // Returns the task ID, not the profile, and only after the status is "Success".
            return taskId;
        }

        internal string GetOverprintCgats(string[] colorNames, double[][] colorPercentages)
        {
            // Replace is used instead of string.Format, so a quote in a color name ends up
            // unescaped inside the keyword.
            const string KeywordTemplate = "KEYWORD \"{0}\" #";
            string fieldNames = string.Join("\t", colorNames);
            StringBuilder sbc = new StringBuilder();
            sbc.AppendLine("ISO28178");
            foreach (string colorName in colorNames)
            {
                sbc.AppendLine($"{KeywordTemplate.Replace("{0}", colorName)}");
            }
            // One more field than there are colors to account for SAMPLE_ID.
            sbc.AppendLine($"NUMBER_OF_FIELDS\t{colorNames.Length + 1}");
            sbc.AppendLine("BEGIN_DATA_FORMAT");
            sbc.AppendLine("SAMPLE_ID\t" + fieldNames);
            sbc.AppendLine("END_DATA_FORMAT");
            sbc.AppendLine($"NUMBER_OF_SETS\t{colorPercentages.Length}");
            sbc.AppendLine("BEGIN_DATA");
            foreach ((double[] p, int i) in colorPercentages.Select((p, i) => (p, i)))
            {
                // Fractions become percentages, e.g. {1, 0.5} gives "100\t50". The values use the
                // current culture's number format, and rows are numbered from 0.
                sbc.AppendLine($"{i}\t{string.Join("\t", p.Select(v => v * 100))}");
            }
            sbc.AppendLine("END_DATA");

            return sbc.ToString();
        }

        /// <summary>
        /// Get list of colors for an overprint patch
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="patchList"></param>
        /// <param name="c"></param>
        /// <param name="m"></param>
        /// <param name="y"></param>
        /// <param name="k"></param>
        /// <returns></returns>
        public ColorBook GetOverprintsForProject(string projectId,
            OverprintPatch[] patchList,
            string c, string m, string y, string k)
        {
            // CMY patches are mapped onto the four CMYK channels with K always 0. The overload
            // called here takes names, field labels and percentages.
            return GetOverprintsForProject(projectId,
                new string[] 
                { c,      m,      y,      k, },
                new string[] 
                { "CMYK_C", "CMYK_M", "CMYK_Y", "CMYK_K" },
                patchList.Select(p => new double[] { p.PercentC, p.PercentM, p.PercentY, 0 }).ToArray());
        }

        /// <summary>
        /// Colors of overprint patches as the project's proof profile predicts them: the profile is
        /// built for the named colors, the patches (one percentage per field, 0..1) are sent as
        /// CGATS to the profile's lookup, and the CxF answer becomes a color book. Null on failure,
        /// with the reason in LastError.
        /// </summary>
        public ColorBook GetOverprintsForProject(string projectId, string[] colorNames, string[] fieldNames, double[][] colorPercentages)
        {
            try
            {
                string taskId = CreateProofProfileForProject(projectId, colorNames);
                string cgats = GetOverprintCgats(fieldNames, colorPercentages);

                string colorsAsCxF;
                using (var body = new MemoryStream(Encoding.UTF8.GetBytes(cgats)))
                {
                    colorsAsCxF = HttpPost($"http://{URL}/proofProfile/lookup/{taskId}", body, "text/plain");
                }
                if (string.IsNullOrEmpty(colorsAsCxF))
                {
                    throw new Exception("Null or empty CxF data received");
                }

                string error = ParseError(colorsAsCxF);
                if (!string.IsNullOrEmpty(error))
                {
                    throw new Exception(error);
                }

                ColorObject[] colors = SelmeRia.CXF3File.FromString(colorsAsCxF, new string[] { "Standard" }).ColorLibraries[0].Measurements
                    .Cast<SDMeasurement>()
                    .Select(m => new ColorObject(m, ""))
                    .ToArray();

                return new ColorBook { Colors = colors, ColorCount = colors.Length };
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
            }

            return null;
        }

        /// <summary>
        /// Create a Zalterix.Object.ColorObject from a Zalterix.OpenColor.OCColor
        /// </summary>
        /// <param name="ocColor"></param>
        /// <returns></returns>
        public static ColorObject ColorObjectFromOCColor(OCColor ocColor)
        {
            // Lab is taken as D50, 2 degree, M0; a null Lab from a short "lab" string throws here.
            return new ColorObject(ocColor.Name,
                                   ocColor.Lab[0], ocColor.Lab[1], ocColor.Lab[2],
                                   ColorLibrary.IlluminantType.D50,
                                   ColorLibrary.ObserverType.CIE_1931,
                                   ColorLibrary.MeasurementConditionType.M0);
        }

        private string TaskIdFromQueryStatusResponse(string xmlResponse, out string status)
        {
            status = string.Empty;
            string taskId = string.Empty;

            // Parse the XML response from Open Color
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlResponse);
            var nodeList = doc.GetElementsByTagName("status");
            if (nodeList.Count <= 0)
            {
                return taskId;
            }

            // Only direct children of the first "status" element are read; a missing "id" yields
            // an empty task ID.
            for (int i = 0; i < nodeList[0].ChildNodes.Count; i++)
            {
                switch (nodeList[0].ChildNodes[i].Name)
                {
                    case "status":
                        status = nodeList[0].ChildNodes[i].InnerText;
                        break;
                    case "id":
                        taskId = nodeList[0].ChildNodes[i].InnerText;
                        break;
                }
            }

            return taskId;
        }

        private string ProgressFromQueryStatusResponse(string xmlResponse, out string status)
        {
            status = string.Empty;
            string progress = string.Empty;

            // Parse the XML response from Open Color
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlResponse);
            var nodeList = doc.GetElementsByTagName("status");
            if (nodeList.Count <= 0)
            {
                return progress;
            }

            for (int i = 0; i < nodeList[0].ChildNodes.Count; i++)
            {
                switch (nodeList[0].ChildNodes[i].Name)
                {
                    case "status":
                        status = nodeList[0].ChildNodes[i].InnerText;
                        break;
                    case "progress":
                        progress = nodeList[0].ChildNodes[i].InnerText;
                        break;
                }
            }

            return progress;
        }

        private string StartGetSpotTargetColorsAsXml(string projectId, string spotColorDbId, string colorNamesCsv)
        {
            // The segment after "get/" is passed through verbatim and shared by the status and
            // download URLs.
            return HttpGet($"http://{URL}/spotColorTargetValues/get/b0b71202-fd5a-4a83-8db2-816f8871d818_1/{projectId}/{spotColorDbId}?format=LabSpectral&fallbackToLabAllowed=true&colors={colorNamesCsv}");
        }

        private string QueryGetSpotTargetColorsStatusAsXml(string taskId)
        {
            return HttpGet($"http://{URL}/spotColorTargetValues/get/b0b71202-fd5a-4a83-8db2-816f8871d818_1/{taskId}");
        }

        private string DownloadGetSpotTargetColorsAsCxF(string taskId)
        {
            return HttpGet($"http://{URL}/spotColorTargetValues/lookup/b0b71202-fd5a-4a83-8db2-816f8871d818_1/{taskId}");
        }

        /// <summary>
        /// Gets an Open Color project and return it as an object
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public OCProject GetProjectInkConfiguration(string projectId)
        {
            try
            {
                string inkConfigXml = GetProjectInkConfigurationAsXml(projectId);

                var doc = new XmlDocument();
                // An empty or non-XML body throws here, which leads to a null return with
                // LastError set.
                doc.LoadXml(inkConfigXml);

                return new OCProject(doc.DocumentElement);
            }
            catch (Exception e)
            {
                LastError = e.Message;
            }

            return null;
        }

        private static Stream StreamHttpGet(string requestUrl)
        {
            var webRequest = WebRequest.Create(requestUrl) as HttpWebRequest;
            webRequest.Method = "GET";
            // Five second timeout for connecting and receiving the response headers.
            webRequest.Timeout = 5000;

            // A non-2xx status throws a WebException, so error bodies reach ParseError only when
            // the server replies with success.
            var webResponse = webRequest.GetResponse() as HttpWebResponse;
            return webResponse.GetResponseStream();
        }

        private static string HttpGet(string requestUrl)
        {
            using (var responseStream = StreamHttpGet(requestUrl))
            {
                using (var reader = new StreamReader(responseStream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        private static Stream StreamHttpPost(string requestUrl, Stream body = null, string contentType = null)
        {
            var webRequest = WebRequest.Create(requestUrl) as HttpWebRequest;
            webRequest.Method = "POST";
            webRequest.Timeout = 5000;
            webRequest.ContentType = contentType;

            if (body != null)
            {
                using (var requestStream = webRequest.GetRequestStream())
                {
                    body.CopyTo(requestStream);
                }
            }
            else
            {
                // Mono sends no length with an empty POST, which an HTTP listener refuses (411).
                webRequest.ContentLength = 0;
            }

            var webResponse = webRequest.GetResponse() as HttpWebResponse;
            return webResponse.GetResponseStream();
        }

        private static string HttpPost(string requestUrl, Stream body = null, string contentType = null)
        {
            using (var responseStream = StreamHttpPost(requestUrl, body, contentType))
            {
                using (var reader = new StreamReader(responseStream))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
