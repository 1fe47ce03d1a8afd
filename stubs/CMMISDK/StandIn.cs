// Stand-in for the measuring-instrument SDK (CMMISDK): the return codes it answers with.
namespace Dradevio.CMMISDK.API
{
    internal static class StandIn
    {
        /// <summary>No instrument is connected under the given instrument number.</summary>
        public const int NotConnected = 10;

        /// <summary>The connection to the instrument could not be made.</summary>
        public const int ConnectFailed = 100;

        public const int Normal = 0;
        public const int InvalidParameter = 25;
        public const int CalculateColorFailed = 195;
    }
}
