/*
 * Three query scope panel kinds: title, and, or, numbered 0 to 2.
 */
namespace telraLor
{
    public enum QueryScopePanelType
    {
        Title = 0,
        And,
        Or
    }
}
