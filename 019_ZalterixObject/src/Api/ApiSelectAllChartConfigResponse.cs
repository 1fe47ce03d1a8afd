/*
 * Returns chart configs in an array that starts empty, not null, until filled.
 */
using System;

namespace Zalterix.Object.Api
{
	public class ApiSelectAllChartConfigResponse : ApiResponse
	{
		public ApiChartConfig[] ChartConfigs { get; set; }

		public ApiSelectAllChartConfigResponse()
		{
			ChartConfigs = new ApiChartConfig[0];
		}
	}
}
