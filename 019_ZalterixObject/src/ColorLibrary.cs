using System;
using System.Linq;
using System.Runtime.Serialization;
using DaldaVex.Serialization;

namespace Zalterix.Object
{
    /// <summary>
    /// Serialized with DataContract, so the constructor does not run on deserialization and members
    /// absent from the payload stay null.
    /// </summary>
    [DataContract]
    public class ColorLibrary: Base
    {
        /// <summary>
        /// Instantiates the instance arrays and initializes the values.
        /// </summary>
        private void init()
        {
            Id = -1;
            Name = string.Empty;
            Groups = new Group[0];
            ColorBooks = new ColorBook[0];
            // Kind is forced to Unspecified so the local clock time is carried without a UTC or
            // local marker.
            ClientLastModified = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);
        }
        public ColorLibrary():base()
        {
            init();
        }

        /// <summary>
        /// Name of the library
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Groups associated with the library
        /// </summary>
        [DataMember]
        public Group[] Groups { get; set; }

        /// <summary>
        /// Color books in the library
        /// </summary>
        [DataMember]
        public ColorBook[] ColorBooks { get; set; }

        /// <summary>
        /// Timestamp from the client when the ColorLibrary was last modified
        /// </summary>
        [DataMember]
        public DateTime? ClientLastModified { get; set; }

        /// <summary>
        /// Method to calc the total number of colors in this library
        /// </summary>
        /// <returns></returns>
        public int CalcTotalColors()
        {
            int total = 0;
            // A null ColorBooks array, or a null Colors array in any book, throws here.
            foreach (ColorBook cb in ColorBooks)
            {
                total += cb.Colors.Length;
            }
            return total;
        }

        public bool ColorLibraryCompare(ColorLibrary inCopy)
        {
            bool equal = false;

            // Names are compared ordinally and case-sensitively; a name mismatch returns false
            // before any book is compared.
            if (Name != inCopy.Name)
                return equal;

            if (AreColorBooksEqual(inCopy.ColorBooks))
                equal = true;

            return equal;
        }

       public bool AreColorBooksEqual(ColorBook[] inBooks)
        {
            bool equal = ColorBooks.Count() == inBooks.Count();
            // Books are matched by position, so the same books in a different order compare as
            // unequal.
            if (ColorBooks.Count() == inBooks.Count())
            {
                for (int x = 0; x < ColorBooks.Count(); x++)
                {
                    // Each book is compared with a null second argument and false as the third.
                    equal = ColorBooks[x].ColorBookCompare(inBooks[x], null, false);
                    if (!equal)
                        break;
                }
            }
            // Two empty arrays return true, because equal starts from the count comparison.
            return equal;
        }
    }
}
