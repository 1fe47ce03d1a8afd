/*
 * Flattens an XYZ color into a three-element array ordered X, Y, Z.
 */
using Zalterix.ColorLibrary;

namespace Zalterix.Extensions.ColorLib
{
    public static class XYZExtensions
    {
        public static double[] ToArray(this XYZ xyz)
        {
            return new[] { xyz.X, xyz.Y, xyz.Z };
        }
    }
}
