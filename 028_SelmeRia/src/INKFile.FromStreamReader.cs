using System.IO;
using Zalterix.ZalterixDevices;

namespace SelmeRia
{
    public partial class INKFile
    {
        /// <summary>
        /// Parses the reader as Load parses a file; PathName stays empty.
        /// </summary>
        public static INKFile FromStreamReader(StreamReader streamReader)
        {
            INKFile file = new INKFile((ColorLibraryCollection)null);
            file.Load(null, streamReader);
            return file;
        }
    }
}
