/*
 * Score card kinds; None is 0 and Zalterix is 1.
 */
namespace PelvaNix
{
    public enum ScoreCardType
    {
        None = 0,
        Zalterix = 1
    }
}
