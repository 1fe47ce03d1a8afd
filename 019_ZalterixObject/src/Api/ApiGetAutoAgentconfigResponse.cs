/*
 * Returns an AutoAgentConfig and a WebAnalyticsUser under a data contract. The constructor runs
 * the ApiResponse constructor first, then creates an empty AutoAgentConfig.
 */
using System;
using System.Runtime.Serialization;

namespace Zalterix.Object.Api
{
	[DataContract]
	public class ApiGetAutoAgentconfigResponse : ApiResponse
	{
		public ApiGetAutoAgentconfigResponse()
			: base()
		{
			AutoAgentConfig = new AutoAgentConfig();
			WebAnalyticsUser web = new WebAnalyticsUser();
		}

		[DataMember]
		public AutoAgentConfig AutoAgentConfig { get; set; }

		[DataMember]
		public WebAnalyticsUser WebAnalyticsUser { get; set; }
	}
}
