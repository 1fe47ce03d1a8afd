using System;
using System.IO;
using DaldaVex.Config;
using DaldaVex.Config.ConfigProvider;
using Xunit;

namespace DaldaVex.Config.Tests
{
    public class ConfigHandlerTests
    {
        [Fact]
        public void ReadsValuesThroughProvidersAndFallsBackToDefaults()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "DbHost"), "localhost\n");
            Environment.SetEnvironmentVariable("TELRALOR_TEST_PORT", "8080");

            ConfigHandler secrets = new ConfigHandler(new DockerSecretsConfigProvider(folder))
                .Register(new ConfigEntry("DbHost"), new ConfigEntry("Missing", getDefault: key => key + "-default"));
            ConfigHandler environment = new ConfigHandler(new EnvironmentConfigProvider())
                .Register(new ConfigEntry("TELRALOR_TEST_PORT"));

            Assert.Equal("localhost", secrets.Get("DbHost"));
            Assert.Equal("Missing-default", secrets.Get("Missing"));
            Assert.Null(secrets.Get("NeverRegistered"));
            Assert.Equal("8080", environment.Get("TELRALOR_TEST_PORT"));
        }

        [Fact]
        public void InvalidEntryStopsRegistrationWithItsKey()
        {
            ConfigHandler handler = new ConfigHandler(new EnvironmentConfigProvider());

            Exception error = Assert.Throws<Exception>(() => handler.Register(
                new ConfigEntry("TELRALOR_TEST_UNSET", isValid: value => value == null ? "required" : null),
                new ConfigEntry("PATH")));

            Assert.Contains("TELRALOR_TEST_UNSET", error.Message);
            Assert.Null(handler.Get("PATH"));
        }
    }
}
