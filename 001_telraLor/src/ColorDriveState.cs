/*
 * Three run states, numbered 0 to 2: none, running and final.
 */
namespace telraLor
{
    public enum ColorDriveState
    {
        NONE = 0,
        RUNNING = 1,
        FINAL = 2
    }
}
