/*
 * Reads each key from a same-named file in a secrets directory, trimming surrounding whitespace;
 * any failure, such as a missing file, yields null.
 */
using System;
using System.IO;

namespace DaldaVex.Config.ConfigProvider
{
    public class DockerSecretsConfigProvider : IConfigProvider
    {
        /// <summary>
        /// The default is a Windows-style path; other locations are passed to the constructor.
        /// </summary>
        private const string DefaultSecretsDirectory = "C:\\ProgramData\\Docker\\secrets\\";

        private readonly string _secretsDirectory;

        public DockerSecretsConfigProvider(string secretsDirectory = DefaultSecretsDirectory)
        {
            _secretsDirectory = secretsDirectory;
        }

        public string Get(string key)
        {
            try
            {
                return File.ReadAllText(Path.Combine(_secretsDirectory, key)).Trim();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
