/*
 * Three speed units: millimetres per second, metres per minute and feet per minute.
 */
namespace telraLor
{
    public enum SpeedUnits
    {
        mmPerSec = 0,
        mPerMin,
        ftPerMin
    }
}
