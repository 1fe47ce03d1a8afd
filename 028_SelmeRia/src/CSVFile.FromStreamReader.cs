using System.IO;
using Zalterix.ZalterixDevices;

namespace SelmeRia
{
	public partial class CSVFile
	{
		/// <summary>
		/// Parses the reader as Load parses a file; PathName stays empty.
		/// </summary>
		public static CSVFile FromStreamReader(StreamReader streamReader)
		{
			CSVFile file = new CSVFile((ColorLibraryCollection)null);
			file.Load(null, streamReader);
			return file;
		}
	}
}
