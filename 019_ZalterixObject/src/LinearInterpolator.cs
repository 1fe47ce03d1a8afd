using System;

namespace Zalterix.Object
{
    /// <summary>
    /// Piecewise linear interpolation over sampled (x, y) pairs. There is no extrapolation: an x
    /// outside the sampled range gives -1.
    /// </summary>
    public static class LinearInterpolator
    {
        /// <summary>
        /// Converts orig_ys and new_xs to a new array of y's using orig_xs as base x.
        /// </summary>
        /// <param name="orig_xs">The Original X's (inputs to the orginal function)</param>
        /// <param name="orig_ys">The original Y's (outputs of the original function). Must be an equal length array orig_xs.</param>
        /// <param name="new_xs">The new desired X's (inputs to the new function)</param>
        /// <returns>A new array of linearly interpolated y's where param new_xs was used as input to the original funtion.</returns>
        public static double[] Interpolate(double[] orig_xs, double[] orig_ys, double[] new_xs)
        {
            // Both arrays are checked for null and matching length. new_xs is checked for null
            // too, but all of these cases throw with the same message.
            if (orig_xs == null || orig_ys == null || orig_xs.Length != orig_ys.Length || new_xs == null)
            {
                throw new ArgumentException("orig_xs and orig_ys must have same length");
            }

            double[] new_ys = new double[new_xs.Length];
            for (int i = 0; i < new_xs.Length; i++)
            {
                new_ys[i] = CalculateY(orig_xs, orig_ys, new_xs[i]);
            }

            return new_ys;
        }

        /// <summary>
        /// Calculates Y for new X using linear interpolation with orig_xs and orig_ys as the original function sample.
        /// </summary>
        /// <param name="orig_xs">The Original X's (inputs to the orginal function. Must be monotonically increasing or decreasing.))</param>
        /// <param name="orig_ys">The original Y's (outputs of the original function). Y must be monotonically increasing as X increases.
        /// Must be an equal length array orig_xs. </param>
        /// <param name="new_x">The new X to use as input to the new Y function.</param>
        /// <returns>A corresponding new value for y or -1 on error.</returns>
        public static double CalculateY(double[] orig_xs, double[] orig_ys, double new_x)
        {
            if (orig_xs == null || orig_ys == null || orig_xs.Length != orig_ys.Length)
            {
                throw new ArgumentException("orig_xs and orig_ys must have same length");
            }

            // An exact match returns the stored y directly. If the x value appears more than once,
            // the first match wins.
            int exactMatchIndex = Array.IndexOf(orig_xs, new_x);
            if (exactMatchIndex != -1)
            {
                return orig_ys[exactMatchIndex];
            }

            // The previous point is the last index whose x is <= new_x, and the next point is the
            // first index whose x is >= new_x. This brackets new_x correctly only when the xs are
            // in ascending order.
            int prevIndex = findPrevOrigIndex(orig_xs, new_x);
            if (prevIndex != -1)
            {
                int nextIndex = findNextOrigIndex(orig_xs, new_x);
                if (nextIndex != -1)
                {
                    double prev_x = orig_xs[prevIndex];
                    double prev_y = orig_ys[prevIndex];
                    double next_x = orig_xs[nextIndex];
                    double next_y = orig_ys[nextIndex];
                    // Example: points (1, 10) and (3, 30) give a slope of 10 and an intercept of
                    // 0, so x = 2 gives 20. A NaN new_x finds no bracketing point and returns -1.
                    // Equal bracketing xs would make this a division by zero.
                    double slope = (next_y - prev_y) / (next_x - prev_x);
                    double yIntercept = next_y - (slope * next_x);
                    double Y = (slope * new_x) + yIntercept;
                    return Y;
                }
            }
            // Returns -1 when new_x lies outside the sampled range or the arrays are empty. A
            // genuine y of -1 cannot be told apart from this case.
            return -1;
        }

        private static int findPrevOrigIndex(double[] orig_xs, double new_x)
        {
            for (int i = orig_xs.Length - 1; i >= 0; i--)
            {
                if (orig_xs[i] <= new_x)
                {
                    return i;
                }
            }
            return -1;
        }

        private static int findNextOrigIndex(double[] orig_xs, double new_x)
        {
            for (int i = 0; i < orig_xs.Length; i++)
            {
                if (orig_xs[i] >= new_x)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
