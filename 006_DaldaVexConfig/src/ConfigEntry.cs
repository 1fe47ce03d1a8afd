/*
 * Pairs a configuration key with an optional validator that returns an error message, and an
 * optional default factory.
 */
using System;

namespace DaldaVex.Config;

public class ConfigEntry(string key, Func<string, string> isValid = null, Func<string, string> getDefault = null)
{
  public string Key { get; } = key;
  public Func<string, string> IsValid { get; } = isValid;
  public Func<string, string> GetDefault { get; } = getDefault;
}
