// Stand-in for the SpectroDens instrument that the device service drives: one simulated
// instrument on USB, attached when the service stand-in is started with --instrument. It keeps
// the properties that the program sets and reads them back, stores colour books, scans a fixed
// list of Wi-Fi networks, calibrates, and takes readings of spectrum files (OmniSim's format),
// which it pushes as the device does. On its SpectroCheck it reads the eight tiles in turn and
// grades each reading against the tile's reference (SpectroCheck/<tile>.txt beside the program).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Zalterix.ColorLibrary;

namespace ZalterixDeviceServiceHost
{
    public class SimulatedSpectroDens
    {
        /// <summary>The tiles of the SpectroCheck, in the order the instrument reads them.</summary>
        public static readonly string[] Tiles = { "White", "Pale_Gray", "Mid_Grey", "Dark_Gray", "Deep_Pink", "Green", "Cyan", "UV_White" };

        /// <summary>Delta E 2000 up to which a tile passes, and up to which it is a warning.</summary>
        private const double PassDeltaE = 1.0, WarnDeltaE = 2.0;

        private static readonly string[] ReadOnly = { "SerialNumber", "DeviceType", "FirmwareVersion", "HardwareVersion", "NextServiceDate", "WiFiScan",
            "LibStorageColorBookNames", "LibStorageColorBookNamesPantone", "SpectroCheckVersion", "SpectroCheckDataComplete", "SpectroCheckResult" };

        private readonly object lock_ = new object();
        private readonly Dictionary<string, string> properties_ = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "SerialNumber", "SD-204711" },
            { "DeviceType", "SPECTRODENS_ADVANCED" },
            { "FirmwareVersion", "2.05" },
            { "HardwareVersion", "3" },
            { "MeasurementMode", "Lab" },
            { "DeltaMode", "0" },
            { "MeasurementCondition", "M0" },
            { "Illuminant", "D50" },
            { "Observer", "CIE_1931" },
            { "PolarizationFilter", "M0" },
            { "WhiteReference", "ABSOLUTE" },
            { "ServiceLocale", "en-US" },
            { "NextServiceDate", DateTime.Today.AddYears(1).ToString(CultureInfo.GetCultureInfo("en-US")) },
            { "DeviceWiFiEnable", "False" },
            { "WiFiAutoSearch", "False" },
            { "WiFiIPAddress", "" },
            { "WiFiSSID", "" },
            { "DeviceWiFiPassword", "" },
            { "DeviceWiFiSecurityMode", "NONE" },
            { "DeviceWiFiNetworkType", "Infrastructure" },
            { "DeviceWiFiDHCP", "Enabled" },
            { "DeviceIPAddress", "" },
            { "DeviceWiFiNetMask", "255.255.255.0" },
            { "WiFiScan", "Print room;WPA2\tPress hall;WPA\tVisitors;NONE\t" },
            { "SpectroCheckVersion", "2" },
            { "SpectroCheckTemperature", "23.0" },
            { "SpectroCheckMeasureEnable", "False" },
        };
        private readonly List<(string Name, bool Pantone)> books_ = new List<(string, bool)>();
        private readonly Dictionary<string, Lab> tileReadings_ = new Dictionary<string, Lab>();
        private double[] lastReading_;
        private bool onSpectroCheck_;

        /// <summary>Messages the instrument sends on its own: type, name, data.</summary>
        public event Action<string, string, string> Push;

        public static string Error(string code, string description) => "Error: 0x" + code + "\r\nDescription: " + description;

        public string GetProperty(string name)
        {
            lock (lock_)
            {
                switch (name.ToUpperInvariant())
                {
                    case "LIBSTORAGECOLORBOOKNAMES":
                        return string.Join(";", books_.Select(b => b.Name));
                    case "LIBSTORAGECOLORBOOKNAMESPANTONE":
                        return string.Join(";", books_.Select(b => b.Name + (b.Pantone ? " {Pantone}" : " {Standard}")));
                    case "SPECTROCHECKDATACOMPLETE":
                        return (Tiles.All(tileReadings_.ContainsKey) ? "True" : "False");
                    case "SPECTROCHECKRESULT":
                        return SpectroCheckResult();
                }
                return properties_.TryGetValue(name, out string value) ? value : Error("00002001", "Unknown property " + name + ".");
            }
        }

        /// <summary>Sets a property; the answer is the value kept, or an error.</summary>
        public string SetProperty(string name, string value)
        {
            lock (lock_)
            {
                switch (name.ToUpperInvariant())
                {
                    case "ADDLIBSTORAGE":
                        return AddBook(value, value, false);
                    case "ADDPANTONELIBSTORAGE":
                        // "yyyy_MM_dd;library XML": the Pantone book expires on that date.
                        string[] parts = value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        if (parts.Length != 2 || parts[0].Split('_').Length != 3)
                            return Error("00005112", "Parsing data failed. Expiration date and library XML data is required.");
                        return AddBook(parts[1], value, true);
                    case "DELETELIBSTORAGE":
                        if (!int.TryParse(value, out int index))
                            return Error("00002002", "Unable to parse integer value.");
                        if (index < 0 || index >= books_.Count)
                            return Error("00005090", "Colorbook index too high.");
                        books_.RemoveAt(index);
                        return value;
                    case "SPECTROCHECKMEASUREENABLE":
                        // Enabling starts a new check: the tiles are read again.
                        tileReadings_.Clear();
                        break;
                }
                if (ReadOnly.Contains(name, StringComparer.OrdinalIgnoreCase))
                    return Error("00002003", "Property " + name + " is read-only.");
                if (!properties_.ContainsKey(name))
                    return Error("00002001", "Unknown property " + name + ".");
                properties_[name] = value;
                return value;
            }
        }

        /// <summary>The values of the last reading, one a tab, as GetValues answers them.</summary>
        public string GetValues(string type)
        {
            lock (lock_)
            {
                if (lastReading_ == null)
                    return Error("00003001", "No measurement available.");
                return string.Join("\t", lastReading_.Select(v => v.ToString("0.######", CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>A message sent to the instrument; the answer, and what the instrument does.</summary>
        public string SendMessage(string name, string data)
        {
            if (name.Equals("StartCalibration", StringComparison.OrdinalIgnoreCase))
            {
                // The instrument calibrates on its white reference and reports when it is done.
                new System.Threading.Thread(() =>
                {
                    System.Threading.Thread.Sleep(300);
                    Push?.Invoke("SendMessage", "CalibrationAbsolute", "OK");
                }) { IsBackground = true }.Start();
                return "OK";
            }
            return Error("00002004", "Unknown message " + name + ".");
        }

        /// <summary>
        /// Puts the instrument on its SpectroCheck (or takes it off), as the device reports it.
        /// </summary>
        public string PlaceOnSpectroCheck(bool on)
        {
            lock (lock_)
            {
                onSpectroCheck_ = on;
                tileReadings_.Clear();
            }
            Push?.Invoke("SendMessage", "SpectroCheckAttached", on ? "True" : "False");
            return on ? "On the SpectroCheck." : "Off the SpectroCheck.";
        }

        /// <summary>
        /// Takes a reading of the sample in the file and pushes it; on the SpectroCheck with
        /// measuring enabled, it is the reading of the next tile not read yet.
        /// </summary>
        public string Measure(string path)
        {
            double[] ref31 = ReadSpectrum(path);
            string tile = null;
            lock (lock_)
            {
                lastReading_ = ref31;
                if (onSpectroCheck_ && properties_["SpectroCheckMeasureEnable"].Equals("True", StringComparison.OrdinalIgnoreCase))
                {
                    tile = Tiles.FirstOrDefault(t => !tileReadings_.ContainsKey(t));
                    if (tile != null)
                        tileReadings_[tile] = LabOf(ref31);
                }
            }
            if (tile != null)
                Push?.Invoke("SendMessage", "SpectroCheckMeasurement", tile);
            Push?.Invoke("SendMessage", "Measurement", "Sample");
            return tile == null ? "Sample measured." : "SpectroCheck tile " + tile + " measured.";
        }

        private string AddBook(string xml, string reply, bool pantone)
        {
            string name;
            try
            {
                var doc = new XmlDocument();
                doc.LoadXml(xml);
                name = doc.SelectSingleNode("/ColorLibrary/value[@name='Name']")?.InnerText;
            }
            catch (XmlException)
            {
                name = null;
            }
            if (string.IsNullOrEmpty(name))
                return Error("00005110", "Parsing XML library data failed.");
            books_.Add((name, pantone));
            return reply;
        }

        /// <summary>
        /// One line a tile, "+" passed, "0" warning, "-" failed, then the overall result (the
        /// worst tile).
        /// </summary>
        private string SpectroCheckResult()
        {
            if (!Tiles.All(tileReadings_.ContainsKey))
                return Error("00007001", "SpectroCheck data incomplete.");
            var marks = Tiles.Select(t =>
            {
                double dE = tileReadings_[t].DeltaE(LabOf(ReadSpectrum(TileFile(t))), DeltaEFormulaType.CIE2000);
                return dE <= PassDeltaE ? "+" : dE <= WarnDeltaE ? "0" : "-";
            }).ToArray();
            string overall = marks.Contains("-") ? "-" : marks.Contains("0") ? "0" : "+";
            return string.Join("\r\n", Tiles.Select((t, i) => t + " " + marks[i])) + "\r\nOverall " + overall;
        }

        private static string TileFile(string tile) =>
            Path.Combine(Path.GetDirectoryName(typeof(SimulatedSpectroDens).Assembly.Location), "SpectroCheck", tile + ".txt");

        private static Lab LabOf(double[] ref31) =>
            ColorTransform.RemissionToLab(new Remission { Values = ref31 }, IlluminantType.D50, ObserverType.CIE_1931);

        /// <summary>
        /// A spectrum in OmniSim's format ("wavelength value" a line), read as OmniSim reads it:
        /// 400..700 nm by 10 nm.
        /// </summary>
        public static double[] ReadSpectrum(string path) => OmniSim.Program.ReadRef31(path);
    }
}
