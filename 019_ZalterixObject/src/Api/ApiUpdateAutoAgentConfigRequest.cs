/*
 * Sends an AutoAgentConfig in a data-contract request; nothing sets it, so it starts null.
 */
using System;
using System.Runtime.Serialization;

namespace Zalterix.Object.Api
{
	[DataContract]
	public class ApiUpdateAutoAgentConfigRequest : ApiRequest
	{
		[DataMember]
		public AutoAgentConfig AutoAgentConfig { get; set; }
	}
}
