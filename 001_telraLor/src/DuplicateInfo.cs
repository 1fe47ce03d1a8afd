/*
 * Records how an entry duplicates an existing color: match kind, that color's index and a delta E.
 */
namespace telraLor
{
    internal struct DuplicateInfo
    {
        public DuplicateType DupType;
        public int ExistingColorIndex;
        public double DeltaE;
    }
}
