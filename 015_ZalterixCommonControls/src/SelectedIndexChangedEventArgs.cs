/*
 * Event data holding the previous and new selected index of a selection change, both set by the
 * constructor.
 */
using System;

namespace Zalterix.CommonControls
{
    public class SelectedIndexChangedEventArgs : EventArgs
    {
        public int OldIndex;
        public int NewIndex;

        public SelectedIndexChangedEventArgs(int oldIndex, int newIndex)
        {
            OldIndex = oldIndex;
            NewIndex = newIndex;
        }
    }
}
