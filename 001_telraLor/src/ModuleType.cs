/*
 * Numbers the application modules, from None as 0 through Match as 7.
 */
namespace telraLor
{
    public enum ModuleType
    {
        None = 0,
        Admin = 1,
        Spec = 2,
        Press = 3,
        Reports = 4,
        Query = 5,
        Standards = 6,
        Match = 7
    }
}
