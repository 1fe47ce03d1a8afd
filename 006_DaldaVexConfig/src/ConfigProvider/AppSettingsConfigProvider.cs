/*
 * Reads keys from the application's appSettings section via ConfigurationManager, returning null
 * when the key is absent or reading fails.
 */
using System.Configuration;

namespace DaldaVex.Config.ConfigProvider
{
    public class AppSettingsConfigProvider : IConfigProvider
    {
        public string Get(string key)
        {
            try
            {
                return ConfigurationManager.AppSettings[key];
            }
            catch
            {
                return null;
            }
        }
    }
}
