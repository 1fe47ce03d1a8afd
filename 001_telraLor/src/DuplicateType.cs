/*
 * Kinds of duplicate match: by name, by delta E, or both.
 */
namespace telraLor
{
    internal enum DuplicateType
    {
        Name = 0,
        DeltaE,
        NameAndDeltaE
    }
}
