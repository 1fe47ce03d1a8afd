/*
 * Immutable pair of an index and display text, both set once in the constructor.
 */
using System;

namespace telraLor
{
    internal class ScanMenuItem
    {
        public int Index { get; }

        public string DisplayText { get; }

        public ScanMenuItem(int index, string displayText)
        {
            Index = index;
            DisplayText = displayText;
        }

        /// <summary>
        /// String conversion yields only the display text, not the index.
        /// </summary>
        public override string ToString() => DisplayText;
    }
}
