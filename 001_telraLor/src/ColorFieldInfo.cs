/*
 * Names a field and places it by parentOrigId and set index.
 */
namespace telraLor
{
    internal struct ColorFieldInfo
    {
        public int parentOrigId;
        public int setIndex;
        public string fieldName;
    }
}
