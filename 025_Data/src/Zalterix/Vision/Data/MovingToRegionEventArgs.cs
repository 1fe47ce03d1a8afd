/*
 * Event data that carries the index of the region being moved to, as a public field.
 */
using System;

namespace Zalterix.Vision.Data
{
    public class MovingToRegionEventArgs : EventArgs
    {
        public Int32 RgnIndex;
        public MovingToRegionEventArgs(int rgnIndex)
        {
            RgnIndex = rgnIndex;
        }
    }
}
