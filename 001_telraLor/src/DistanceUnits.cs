/*
 * Two distance units: millimetres as 0 and inches as 1.
 */
namespace telraLor
{
    public enum DistanceUnits
    {
        mm = 0,
        inches = 1
    }
}
