/*
 * Event data that carries the index of the point being moved to, as a public field.
 */
using System;

namespace Zalterix.Vision.Data
{
    public class MovingToPtEventArgs : EventArgs
    {
        public Int32 PtIndex;
        public MovingToPtEventArgs(int ptIndex)
        {
            PtIndex = ptIndex;
        }
    }
}
