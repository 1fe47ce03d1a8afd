// Stand-in for the colour database server (see ColorDatabaseServer.csproj).
namespace ColorDatabaseServer
{
    internal static class Program
    {
        private static int Main(string[] args) { return 0; }
    }
}
