/*
 * Finds the newest SpectroVision user settings file under the local application data folder and
 * reads single settings from it. FullPath picks the most recently written folder whose name
 * contains "SpectroVision.exe_", then its subfolder with the highest dotted version, and caches
 * that path once it is built. GetValueAsString reloads the XML on every call, and GetValueAsDouble
 * parses its text.
 */
using System;
using System.Linq;
using System.Xml;
using System.IO;

namespace telraLor
{
    class SpectroVisionUserConfig
    {
        static string s_fullPath;
        static string FullPath
        {
            get
            {
                // If no matching folder was found, the cached value is a directory, so every later
                // load fails and returns an empty string.
                if (s_fullPath != null) return s_fullPath;
                DateTime BiggestDate = DateTime.MinValue;
                int BiggestYearIndex = -1;
                string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                folder += @"\DALDAVEX";
                // This throws if the folder is missing; only the try block in GetValueAsString
                // catches it.
                var yearFolders = Directory.GetDirectories(folder);
                for (int i = 0; i < yearFolders.Length; i++)
                {
                    if (yearFolders[i].Contains(@"SpectroVision.exe_"))
                    {
                        DateTime Date = Directory.GetLastWriteTimeUtc(yearFolders[i]);
                        // The comparison is strict, so the first folder wins a tie on write time.
                        if (Date.CompareTo(BiggestDate) > 0)
                        {
                            BiggestYearIndex = i;
                            BiggestDate = Date;
                        }
                    }
                }
                if (BiggestYearIndex > -1)
                {
                    folder = yearFolders[BiggestYearIndex];
                    // From here on this holds the index of the best version folder.
                    BiggestYearIndex = -1;
                    int[] BiggestParts = null;
                    var versionFolders = Directory.GetDirectories(folder);
                    for (int i = 0; i < versionFolders.Length; i++)
                    {
                        var tokens = versionFolders[i].Split('\\');
                        var versionNumbers = tokens[tokens.Length - 1].Split('.');
                        // Parts are compared in order from the major part down; the highest
                        // version wins, and the first folder wins a tie.
                        int[] parts = new int[4];
                        for (int j = 0; j < versionNumbers.Length && j < 4; j++)
                            parts[j] = int.Parse(versionNumbers[j]);
                        int cmp = 0;
                        for (int j = 0; j < 4 && cmp == 0 && BiggestParts != null; j++)
                            cmp = parts[j].CompareTo(BiggestParts[j]);
                        if (BiggestParts == null || cmp > 0)
                        {
                            BiggestParts = parts;
                            BiggestYearIndex = i;
                        }
                    }
                    if (BiggestYearIndex > -1)
                    {
                        folder = Path.Combine(versionFolders[BiggestYearIndex], "user.config");
                    }
                }
                s_fullPath = folder;
                return s_fullPath;
            }
        }

        public static double HomeToWebCtrDistanceMM;

        public static double GetValueAsDouble(string key)
        {
            double result = 0.0;
            var value = GetValueAsString(key);
            // An empty or unparsable value leaves 0.0, which looks the same as a stored zero;
            // parsing uses the current culture.
            double.TryParse(value, out result);
            return result;
        }

        public static string GetValueAsString(string key)
        {
            try
            {
                XmlDocument docXML = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched.
                docXML.XmlResolver = null;
                docXML.Load(FullPath);
                XmlNodeList settingsNodes = docXML.GetElementsByTagName("userSettings");
                if (settingsNodes.Count > 0)
                {
                    XmlNode settingsNode = settingsNodes[0];
                    if (settingsNode.ChildNodes.Count > 0)
                    {
                        // Only the first section under userSettings is searched for the key.
                        XmlNode settingsChildNode = settingsNode.ChildNodes[0];
                        foreach (XmlNode node in settingsChildNode.ChildNodes)
                        {
                            if (node.Name == "setting")
                            {
                                XmlNode nameNode = node.Attributes.GetNamedItem("name");
                                if (nameNode != null && nameNode.Value == key)
                                {
                                    return node.InnerText;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }

            // A missing key and any load or parse failure both end here.
            return string.Empty;
        }
    }
}
