/*
 * Carries the ids of the changed books and a flag for a deleted reference; the constructor stores
 * both unchanged.
 */
using System;

namespace telraLor
{
    public class ColorBooksChangedEventArgs : EventArgs
    {
        public int[] BookIds;
        public bool DeletedReference;
        public ColorBooksChangedEventArgs(int[] bookIds, bool deletedReference)
        {
            BookIds = bookIds;
            DeletedReference = deletedReference;
        }
    }
}
