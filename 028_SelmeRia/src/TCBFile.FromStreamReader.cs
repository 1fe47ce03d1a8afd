using System.IO;
using Zalterix.ZalterixDevices;

namespace SelmeRia
{
    public partial class TCBFile
    {
        /// <summary>
        /// Like Load, which only records the path, this reads no sample data: the result holds
        /// no colour libraries.
        /// </summary>
        public static TCBFile FromStreamReader(StreamReader streamReader)
        {
            return new TCBFile((ColorLibraryCollection)null);
        }
    }
}
