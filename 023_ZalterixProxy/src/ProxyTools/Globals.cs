/// <summary>
/// $Id$
/// File Name: Globals.cs
/// Assembly: Zalterix.Proxy
/// 
/// </summary>

namespace Zalterix.Proxy.ProxyTools
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using Zalterix.Object;
    using DaldaVex.Serialization;
    using static System.TimeZoneInfo;

    /// <summary>
    /// Static class for application globals
    /// </summary>
    public static class Globals
    {
        /// <summary>
        /// Entry assembly of the running process, set once in the static constructor; its name
        /// selects the product name and its version goes into the ClientInfo header.
        /// </summary>
        private static readonly Assembly Assembly;

        /// <summary>
        /// One serializer shared by the constructor and SetLanguage to turn each ClientInfo into
        /// the string stored as the header value.
        /// </summary>
        private static readonly XmlSerializer<ClientInfo> ClientInfoSerializer;

        /// <summary>
        /// Header name to value map that the proxy methods pass on each call as outgoing HTTP
        /// headers; it holds the single "ClientInfo" entry.
        /// </summary>
        public static Dictionary<string, string> Headers { get; }

        private static string GetProductName()
        {
            // The name is lowered first, so the match ignores case; any other name throws, and
            // because this runs from the static constructor, Globals then fails to initialise.
            switch (Assembly.GetName().Name.ToLowerInvariant())
            {
                case "chromaqa cs":
                case "telralor":
                    return "ChromaQA";
                case "soma color mind":
                    return "SOMA ColorMind";
                case "spectrovision":
                    return "SpectroVision";
                default:
                    throw new Exception("Unknown assembly");
            }
        }

        static Globals()
        {
            // A null entry assembly stops initialisation here, before any header is built.
            Assembly = Assembly.GetEntryAssembly() ?? throw new Exception("Invalid entry assembly");

            ClientInfoSerializer = new XmlSerializer<ClientInfo>();

            Headers = new Dictionary<string, string>();

            Headers.Add("ClientInfo", new ClientInfo
            {
                SoftwareName    = GetProductName(),
                SoftwareVersion = Assembly.GetName().Version.ToString(),
                TimeZone        = Local
            }.Serialize(ClientInfoSerializer));
        }

        public static void SetLanguage(string language)
        {
            // Rebuilds the whole ClientInfo so name, version and local time zone are read again
            // alongside the new language; the indexer replaces the existing key, where Add would
            // throw on the duplicate.
            Headers["ClientInfo"] = new ClientInfo
            {
                SoftwareName    = GetProductName(),
                SoftwareVersion = Assembly.GetName().Version.ToString(),
                TimeZone = Local,
                Language = language,

            }.Serialize(ClientInfoSerializer);
        }
    }
}
