/*
 * Two temperature scales: C as 0 and F as 1.
 */
namespace telraLor
{
    public enum TemperatureUnits
    {
        C = 0,
        F
    }
}
