/*
 * Holds a serializable pairing of a UserId with a SpectroDensSerialNum and builds one from a
 * database row.
 */
using System.Runtime.Serialization;
using System.Data;
using DaldaVex.QueryTools.Extensions;

namespace Zalterix.Object
{
	[DataContract]
	public class PantoneLiveLicense : Base
	{
		[DataMember]
		public string UserId { get; set; }

		[DataMember]
		public string SpectroDensSerialNum { get; set; }

		private void init()
		{
			UserId = string.Empty;
			SpectroDensSerialNum = string.Empty;
		}

		public PantoneLiveLicense()
		{
			init();
		}

		/// <summary>
		/// The object initializer runs after the constructor's init, so the row's columns replace
		/// the empty defaults. SpectroDensSerialNum is read with the nullable variant, unlike
		/// UserId.
		/// </summary>
		public static PantoneLiveLicense Load(DataRow dr)
		{
			return new PantoneLiveLicense
			{
				Id = dr.ParseAsInt("Id"),
				UserId = dr.ParseAsString("UserId"),
				SpectroDensSerialNum = dr.ParseAsNullableString("SpectroDensSerialNum")
			};
		}
	}
}
