/*
 * Defers equality to Patch.Equals but returns one constant hash, so hashed collections using it
 * compare every item by Equals.
 */
using System.Collections.Generic;

namespace Zalterix.Object
{
    public  class PatchEqualityComparer : IEqualityComparer<Patch> {

        public bool Equals(Patch p1, Patch p2) {
            return p1.Equals(p2);
        }

        public int GetHashCode(Patch p1) {
            return 0;
        }
    }
}
