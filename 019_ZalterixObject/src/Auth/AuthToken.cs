/*
 * Holds an authentication token's claims: issue time, user, group ids, account and session GUIDs,
 * and a flag. The XmlElement and XmlArray Order values 0 to 5 fix the XML element sequence,
 * whatever order the properties are declared in.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Zalterix.Object.Auth
{
	[DataContract]
	public class AuthToken
	{
		[DataMember]
		[XmlElement(Order = 0)]
		public DateTime IssuedAt { get; set; }

		[DataMember]
		[XmlElement(Order = 1)]
		public int UserId { get; set; }

		[DataMember]
		[XmlArray(Order = 2)]
		public int[] GroupIds { get; set; }

		[DataMember]
		[XmlElement(Order = 3)]
		public string AccountGuid { get; set; }

		[DataMember]
		[XmlElement(Order = 4)]
		public bool IsZalterixUser { get; set; }

		[DataMember]
		[XmlElement(Order = 5)]
		public string SessionGuid { get; set; }
	}
}
