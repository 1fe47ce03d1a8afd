/*
 * Carries the row index of a copy click to its event handlers.
 */
using System;

namespace Zalterix.CommonControls.OpenColor
{
    public class CopyClickEventArgs : EventArgs
    {
        public int RowIndex;

        public CopyClickEventArgs(int rowIndex)
        {
            RowIndex = rowIndex;
        }
    }
}
