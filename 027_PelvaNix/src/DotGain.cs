/*
 * One tone step: dot percent, gain target and tolerance, delta E, Lab, density.
 */
using Zalterix.ColorLibrary;

namespace PelvaNix
{
    public struct DotGain
    {
        public double percent;
        public double gainTgt;
        public double gainTol;
        public double deltaE;
        public Lab lab;
        public double density;
    }
}
