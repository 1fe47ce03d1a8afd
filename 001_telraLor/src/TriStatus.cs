/*
 * Check results: none as 0, then pass, fail and warning.
 */
namespace telraLor
{
    public enum TriStatus
    {
        none = 0,
        pass,
        fail,
        warning
    };
}
