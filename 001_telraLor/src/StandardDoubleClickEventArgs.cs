/*
 * Event data that carries a single standard index, set by the constructor and read through a
 * public field.
 */
using System;
using Zalterix.Object;

namespace telraLor
{
    public class StandardDoubleClickEventArgs : EventArgs
    {
        public int StandardIndex;

        public StandardDoubleClickEventArgs(int standardIndex)
        {
            StandardIndex = standardIndex;
        }
    }
}
