using System.IO;
using SelmeRia.Converters;

namespace SelmeRia
{
    public partial class CGATSFile
    {
        /// <summary>
        /// Reads a CGATS file through the CGATS parser: one colour library per data section.
        /// </summary>
        static public CGATSFile FromStreamReader(StreamReader streamReader)
        {
            CGATS_ASCII cgats = CGATS_ASCII.FromStreamReader(streamReader);
            return new CGATSFile(CGATS_ASCIIToColorLibraryCollectionConverter.Instance.Convert(cgats));
        }
    }
}
