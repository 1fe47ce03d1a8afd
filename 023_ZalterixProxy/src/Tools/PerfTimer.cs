namespace Zalterix.Proxy.Tools
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Times one stage of a proxy call and writes its duration to the console, beside the
    /// TimeLogger rows.
    /// </summary>
    public static class PerfTimer
    {
        public static T Time<T>(string stage, Func<T> work)
        {
            var stopwatch = Stopwatch.StartNew();
            try
            {
                return work();
            }
            finally
            {
                Console.WriteLine($"{stage}: {stopwatch.ElapsedMilliseconds} ms");
            }
        }
    }
}
