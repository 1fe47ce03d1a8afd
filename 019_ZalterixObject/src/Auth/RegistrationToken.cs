/*
 * Holds registration data for XML and data contract serialization, with XML element order fixed
 * from 0 to 4.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Zalterix.Object.Auth
{
	[DataContract]
	public class RegistrationToken
	{
		[DataMember]
		[XmlElement(Order = 0)]
		public DateTime IssuedAt { get; set; }

		[DataMember]
		[XmlElement(Order = 1)]
		public string AccountGuid { get; set; }

		[DataMember]
		[XmlElement(Order = 2)]
		public string ProductKey { get; set; }

		[DataMember]
		[XmlElement(Order = 3)]
		public ChromaProductType? ProductType { get; set; }

		[DataMember]
		[XmlElement(Order = 4)]
		public string MachineToken { get; set; }

		/// <summary>
		/// XmlSerializer finds this method by its ShouldSerialize name, so a null ProductType
		/// leaves its element out of the XML.
		/// </summary>
		public bool ShouldSerializeProductType()
		{
			return ProductType.HasValue;
		}
	}
}
