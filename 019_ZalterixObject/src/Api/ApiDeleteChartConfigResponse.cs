/*
 * Response for a chart configuration delete, reporting success.
 */
namespace Zalterix.Object.Api
{
    public class ApiDeleteChartConfigResponse : ApiResponse
    {
        public bool Success { get; set; }
        public ApiDeleteChartConfigResponse()
        {
            // Reads as failure until explicitly set true.
            Success = false;
        }
    }
}
