/*
 * Response for a chart configuration update, reporting success.
 */
namespace Zalterix.Object.Api
{
    public class ApiUpdateChartConfigResponse : ApiResponse
    {
        public bool Success { get; set; }
        public ApiUpdateChartConfigResponse()
        {
            // Reads as failure until explicitly set true.
            Success = false;
        }
    }
}
