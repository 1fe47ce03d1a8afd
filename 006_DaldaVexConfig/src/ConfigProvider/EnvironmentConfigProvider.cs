/*
 * Reads each key as a process environment variable, returning null when it is unset or reading
 * throws.
 */
using System;

namespace DaldaVex.Config.ConfigProvider
{
    public class EnvironmentConfigProvider : IConfigProvider
    {
        public string Get(string key)
        {
            try
            {
                return Environment.GetEnvironmentVariable(key);
            }
            catch
            {
                return null;
            }
        }
    }
}
