/*
 * License kinds: -1 for none, then 0 and 1 for the two licensed variants.
 */
namespace telraLor
{
    public enum LicenseType
    {
        None = -1,
        Normal = 0,
        PantoneOnly = 1
    }
}
