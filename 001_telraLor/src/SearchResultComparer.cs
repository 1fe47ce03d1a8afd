/*
 * Orders SearchResult entries by one key chosen when the comparer is built: the color object's
 * name, the DeltaE value or the path. Any other SortType makes every pair compare equal, so the
 * sort key cannot affect the result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using Encoding = System.Text.Encoding;

using System.Drawing;
using System.IO;

using Zalterix.Object;
using ColorLibrary = Zalterix.ColorLibrary;
using PelvaNix;
using static telraLor.Properties.Resources;
using telraLor.Properties;

namespace telraLor
{
    internal class SearchResultComparer : IComparer<SearchResult>
    {
        /// <summary>
        /// Fixed for the comparer's lifetime; sorting by a different key needs a new comparer.
        /// </summary>
        private SortType m_sortType;

        public SearchResultComparer(SortType sortType)
        {
            m_sortType = sortType;
        }
        
        public int Compare(SearchResult entry1, SearchResult entry2)
        {
            switch (m_sortType)
            {
                case SortType.Name:
                    return entry1.ColorObj.Name.CompareTo(entry2.ColorObj.Name);
                // Ascending numeric order, so the closest colors (smallest DeltaE) come first.
                case SortType.DeltaE:
                    return entry1.DeltaE.CompareTo(entry2.DeltaE);
                case SortType.Path:
                    return entry1.Path.CompareTo(entry2.Path);
                default:
                    // An unmatched sort type reports each pair as equal instead of throwing.
                    return 0;
            }
        }
    }
}
