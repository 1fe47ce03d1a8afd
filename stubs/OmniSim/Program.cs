// Stand-in for the OmniSim simulator program, which is not part of this source. The program
// listens for it on http://localhost:<OmniSimPort>/ (DaldaVex.OmniConnect.Devices.
// OmniSimConnectionListener); this client plays the instrument: it announces the device, measures
// a sample spectrum that it is given in a file, and removes the device again.
//
//   OmniSim.exe [--port N] connect
//   OmniSim.exe [--port N] measure SAMPLE [m0|m1|m2|m3]
//   OmniSim.exe [--port N] disconnect
//   OmniSim.exe [--port N] status
//
// N is the program's OmniSimPort setting (8080 when not given). SAMPLE is a text file with one
// "wavelength value" pair a line (nm, reflectance factor; space, tab, comma or semicolon between,
// '#' starts a comment line). The reading sent is the sample's reflectance at 400, 410 ... 700 nm,
// interpolated linearly between its wavelengths and held at its first and last value outside them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;

namespace OmniSim
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var arguments = args.ToList();
            var port = 8080;
            var portIndex = arguments.IndexOf("--port");
            if (portIndex >= 0 && portIndex + 1 < arguments.Count)
            {
                port = int.Parse(arguments[portIndex + 1], CultureInfo.InvariantCulture);
                arguments.RemoveRange(portIndex, 2);
            }

            if (arguments.Count == 0)
            {
                Console.Error.WriteLine("usage: OmniSim.exe [--port N] connect | measure SAMPLE [m0|m1|m2|m3] | disconnect | status");
                return 2;
            }

            var baseUrl = $"http://localhost:{port}/";
            switch (arguments[0])
            {
                case "connect":
                    return Send(baseUrl + "connect");
                case "disconnect":
                    return Send(baseUrl + "disconnect");
                case "status":
                    return Send(baseUrl + "connected");
                case "measure" when arguments.Count >= 2:
                    var condition = arguments.Count >= 3 ? arguments[2].ToLowerInvariant() : "m0";
                    var ref31 = ReadRef31(arguments[1]);
                    var values = string.Join(",", ref31.Select(v => v.ToString("R", CultureInfo.InvariantCulture)));
                    return Send(baseUrl + "send/" + condition + "?ref31=" + values);
                default:
                    Console.Error.WriteLine("unknown command: " + string.Join(" ", arguments));
                    return 2;
            }
        }

        /// <summary>
        /// The reading a sample file gives: its reflectance at 400, 410 ... 700 nm (the device
        /// service stand-in's SpectroDens reads its files so too).
        /// </summary>
        public static double[] ReadRef31(string path) => Ref31(ReadSample(path));

        /// <summary>
        /// Wavelength and reflectance pairs of the sample, sorted by wavelength.
        /// </summary>
        private static SortedList<double, double> ReadSample(string path)
        {
            var sample = new SortedList<double, double>();
            foreach (var line in File.ReadAllLines(path))
            {
                var text = line.Trim();
                if (text.Length == 0 || text.StartsWith("#"))
                {
                    continue;
                }

                var parts = text.Split(new[] { ' ', '\t', ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                sample[double.Parse(parts[0], CultureInfo.InvariantCulture)] =
                    double.Parse(parts[1], CultureInfo.InvariantCulture);
            }

            if (sample.Count == 0)
            {
                throw new InvalidDataException("The sample holds no spectrum: " + path);
            }

            return sample;
        }

        /// <summary>
        /// The sample's reflectance at the 31 wavelengths 400 to 700 nm in 10 nm steps.
        /// </summary>
        private static double[] Ref31(SortedList<double, double> sample)
        {
            var wavelengths = sample.Keys;
            var reflectances = sample.Values;
            return Enumerable.Range(0, 31).Select(i =>
            {
                double wavelength = 400 + 10 * i;
                if (wavelength <= wavelengths[0])
                {
                    return reflectances[0];
                }

                for (var k = 1; k < wavelengths.Count; k++)
                {
                    if (wavelength <= wavelengths[k])
                    {
                        var t = (wavelength - wavelengths[k - 1]) / (wavelengths[k] - wavelengths[k - 1]);
                        return reflectances[k - 1] + t * (reflectances[k] - reflectances[k - 1]);
                    }
                }

                return reflectances[wavelengths.Count - 1];
            }).ToArray();
        }

        /// <summary>
        /// Sends one request, prints the program's answer and returns 0 when it was accepted.
        /// </summary>
        private static int Send(string url)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Proxy = null;
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    Console.WriteLine(reader.ReadToEnd());
                    return 0;
                }
            }
            catch (WebException e) when (e.Response is HttpWebResponse response)
            {
                using (response)
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    Console.Error.WriteLine($"{(int)response.StatusCode}: {reader.ReadToEnd()}");
                    return 1;
                }
            }
            catch (WebException e)
            {
                Console.Error.WriteLine("OmniSim listener not reachable at " + url + ": " + e.Message);
                return 1;
            }
        }
    }
}
