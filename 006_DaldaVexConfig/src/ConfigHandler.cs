/*
 * Loads configuration values through a pluggable provider, validates them and caches them by key.
 * Without an explicit provider, the CONFIG_PROVIDER environment variable selects one. Register
 * reads each key, applies the entry's default, runs its validator and stores the result; Get reads
 * only that cache, so keys must be registered first.
 */
using System;
using System.Collections.Generic;
using DaldaVex.Config.ConfigProvider;

namespace DaldaVex.Config;

public sealed class ConfigHandler
{
    private readonly IConfigProvider _configProvider;

    private static IConfigProvider GetDefaultProvider()
    {
        try
        {
            // Unset or unrecognised values, and any exception reading the variable, fall back to
            // app settings.
            switch (Environment.GetEnvironmentVariable("CONFIG_PROVIDER"))
            {
                case "DOCKER_SECRETS":
                    return new DockerSecretsConfigProvider();
                case "ENVIRONMENT":
                    return new EnvironmentConfigProvider();
                default:
                    return new AppSettingsConfigProvider();
            }
        }
        catch
        {
            return new AppSettingsConfigProvider();
        }
    }

    private readonly Dictionary<string, string> _config = [];

    public ConfigHandler(IConfigProvider configProvider = null)
    {
        _configProvider = configProvider ?? GetDefaultProvider();
    }

    public ConfigHandler Register(ConfigEntry entry)
    {
        string entryValue = _configProvider.Get(entry.Key);
        // An empty string from the provider counts as a value, so the default is not used.
        if (entryValue == null && entry.GetDefault != null)
        {
            entryValue = entry.GetDefault(entry.Key);
        }

        string errorMessage = entry.IsValid?.Invoke(entryValue);

        if (errorMessage != null && !string.IsNullOrEmpty(errorMessage))
        {
            throw new Exception($"Error parsing config entry with key {entry.Key}: {errorMessage}");
        }

        _config[entry.Key] = entryValue;

        return this;
    }

    public ConfigHandler Register(params ConfigEntry[] configuration)
    {
        foreach (var c in configuration)
        {
            Register(c);
        }

        return this;
    }

    public string Get(string key)
    {
        try
        {
            // Unregistered keys return null rather than throwing.
            return _config[key];
        }
        catch
        {
            return null;
        }
    }
}
