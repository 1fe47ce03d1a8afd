using System;
using System.Collections.Generic;
using System.IO;

namespace SelmeRia
{
	public partial class ColorTagsFile
	{
		private ColorTagsFile(StreamReader streamReader)
		{
			m_tagTypes = Array.Empty<TagType>();
			m_tagSetList = new List<ColorTagSet>();
			LastError = string.Empty;
			Load(null, streamReader);
		}

		/// <summary>
		/// Parses the reader as Load parses a file; errors are reported in LastError.
		/// </summary>
		public static ColorTagsFile FromStreamReader(StreamReader streamReader)
		{
			return new ColorTagsFile(streamReader);
		}
	}
}
