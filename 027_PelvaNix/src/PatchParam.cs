/*
 * Holds a single constant, maxInks, equal to 32.
 */
using Zalterix.ColorLibrary;

namespace PelvaNix
{
    public enum PatchParam
    {
        maxInks = 32,
    }
}
