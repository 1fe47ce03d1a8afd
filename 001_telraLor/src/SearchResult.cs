/*
 * Bundles one color search hit: its path, library and book ids, color object, color book and delta
 * E.
 */
using Zalterix.Object;

namespace telraLor
{
    internal struct SearchResult
    {
        public string Path;
        public int LibraryId;
        public int BookId;
        public ColorObject ColorObj;
        public double DeltaE;
        public ColorBook ColorBook;
    };

}
