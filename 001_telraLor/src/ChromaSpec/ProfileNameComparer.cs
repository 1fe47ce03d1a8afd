/*
 * Sorts process color profiles by Name, using that value's own CompareTo for the ordering.
 */
using System;
using System.Collections.Generic;
using Zalterix.Object;

namespace telraLor.ChromaSpec
{
    public class ProfileNameComparer : IComparer<ProcessColorProfile>
    {
        public int Compare(ProcessColorProfile profile1, ProcessColorProfile profile2)
        {
            // A null profile on either side throws, because both Names are read directly.
            return profile1.Name.CompareTo(profile2.Name);
        }
    }
}
