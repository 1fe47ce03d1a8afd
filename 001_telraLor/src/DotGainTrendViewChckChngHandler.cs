/*
 * Declares another callback type that takes no arguments and returns nothing.
 */
namespace telraLor
{
    public delegate void DotGainTrendViewChckChngHandler();
}
