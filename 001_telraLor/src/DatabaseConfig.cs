/*
 * Holds three string settings (a common name, a database GUID and a product key), which stay empty
 * strings unless values are passed in.
 */
namespace telraLor
{
    public class DatabaseConfig
    {
        public DatabaseConfig()
        {
            this.CommonName = string.Empty;
            this.DatabaseGuid = string.Empty;
            this.ProductKey = string.Empty;
        }

        /// <summary>
        /// A call with no arguments binds to the parameterless constructor, because C# prefers the
        /// overload that needs no default values.
        /// </summary>
        public DatabaseConfig(string commonName = "", string databaseGuid = "", string productKey = "")
        {
            this.CommonName = commonName;
            this.DatabaseGuid = databaseGuid;
            this.ProductKey = productKey;
        }

        public string CommonName { get; set; }
        public string DatabaseGuid { get; set; }
        public string ProductKey { get; set; }
    }
}
