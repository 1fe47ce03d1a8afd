/*
 * Plain holder of fields for one color: a ColorObject standard, a sample count, RefLabch and
 * MeaLabch arrays, delta E values, icons and curve points, with no behavior of its own.
 */
using System.Collections.Generic;
using System.Drawing;
using telraLor.Strings;
using Zalterix.Object;

namespace telraLor
{
    class ColorData
    {
        public ColorObject Std;
        public int NumSamples;
        public double[] RefLabch;
        public double[] MeaLabch;
        public double MeaD;
        public double MeaDE;
        public double MaxDE;
        public Image AdjDensityIcon;
        public Image StatusIcon;
        public int AniloxLUTEntryIndex;
        public bool ICShowWarning;
        public double ICAdjDensity;
        public double ICBestDensity;
        public double ICBestDE;
        /// <summary>
        /// A list of pairs rather than a dictionary, so repeated keys are allowed and points stay
        /// in the order they were added.
        /// </summary>
        public List<KeyValuePair<double, double>> ICCurve;
    }
}
