/*
 * Ranks outcomes from fail (0) up to excellent (4), with none set to -1.
 */
namespace telraLor
{
    public enum ColorDriveStatus
    {
        none = -1,
        fail = 0,
        poor = 1,
        satisfactory = 2,
        good = 3,
        excellent = 4
    }
}
