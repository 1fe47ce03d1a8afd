/*
 * Supplies raw configuration strings by key; null means the key has no value.
 */
namespace DaldaVex.Config.ConfigProvider
{
    public interface IConfigProvider
    {
        string Get(string key);
    }
}
