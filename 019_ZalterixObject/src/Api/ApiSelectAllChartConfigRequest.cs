/*
 * Requests every chart config for one user; UserId defaults to -1.
 */
using System;

namespace Zalterix.Object.Api
{
	public class ApiSelectAllChartConfigRequest : ApiRequest
	{
		public int UserId { get; set; }

		public ApiSelectAllChartConfigRequest()
		{
			UserId = -1;
		}
	}
}
