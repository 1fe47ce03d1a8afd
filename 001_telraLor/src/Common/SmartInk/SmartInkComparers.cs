/*
 * Three comparers each return 1, -1 or 0 for sorting: cup sizes by descending volume, panel rows
 * by descending ink weight, and panel rows by ascending Top.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Zalterix.Object;


namespace telraLor.Common.SmartInk
{
    class CupSizeComparer : IComparer<InkCupSize>
    {
        public int Compare(InkCupSize entry1, InkCupSize entry2)
        {
            // The operands are swapped, so larger volumes sort first: entry1 at 500 and entry2 at
            // 250 returns -1.
            if (entry2.VolumeMilliliters > entry1.VolumeMilliliters)
                return 1;
            else if (entry2.VolumeMilliliters < entry1.VolumeMilliliters)
                return -1;
            else
                return 0;
        }
    }
    class RowWeightComparer : IComparer<SmartInkPanelRow>
    {
        public int Compare(SmartInkPanelRow entry1, SmartInkPanelRow entry2)
        {
            // This uses the same swapped test, so heavier rows come first and equal weights return
            // 0.
            if (entry2.InkWeightValue > entry1.InkWeightValue)
                return 1;
            else if (entry2.InkWeightValue < entry1.InkWeightValue)
                return -1;
            else
                return 0;
        }
    }
    class RowYComparer : IComparer<SmartInkPanelRow>
    {
        public int Compare(SmartInkPanelRow entry1, SmartInkPanelRow entry2)
        {
            // This is plain ascending order, so rows with a smaller Top come first.
            if (entry1.Top > entry2.Top)
                return 1;
            else if (entry1.Top < entry2.Top)
                return -1;
            else
                return 0;
        }
    }
}
