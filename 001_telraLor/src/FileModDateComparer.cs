/*
 * Orders file paths by last write time in UTC, oldest first, for use with non-generic sorts such
 * as ArrayList.Sort.
 */
using System;
using System.Collections;

namespace telraLor
{
    class FileModDateComparer : IComparer
    {
        public int Compare(object p1, object p2)
        {
            // Non-string arguments throw InvalidCastException.
            string sFile1 = (string)p1;
            string sFile2 = (string)p2;

            bool exists1 = sFile1 != null && System.IO.File.Exists(sFile1);
            bool exists2 = sFile2 != null && System.IO.File.Exists(sFile2);
            // Null or missing paths sort after existing files, and two such paths compare equal.
            if (!exists1 && !exists2) return 0;
            if (!exists2) return -1;
            if (!exists1) return 1;

            return System.IO.File.GetLastWriteTimeUtc(sFile1).CompareTo(System.IO.File.GetLastWriteTimeUtc(sFile2));
        }

    }   //  class FileModDateComparer : IComparer
}
