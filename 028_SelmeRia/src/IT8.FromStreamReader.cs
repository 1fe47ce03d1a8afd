using System.IO;

namespace SelmeRia
{
    public partial class IT8File
    {
        private IT8File(StreamReader streamReader)
        {
            if (!load(null, streamReader))
            {
                m_records = new IT8Record[] { };
            }
        }

        /// <summary>
        /// Parses the reader as the file constructor parses a file; check IsValid and LastError.
        /// </summary>
        public static IT8File FromStreamReader(StreamReader streamReader)
        {
            return new IT8File(streamReader);
        }
    }
}
