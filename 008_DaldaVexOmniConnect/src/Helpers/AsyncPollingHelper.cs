/*
 * Runs Action repeatedly on a thread-pool task, aiming to start it once every LoopTimeMs
 * milliseconds until Stop cancels the loop. Exceptions thrown by Action go to ExceptionHandler,
 * and the loop continues.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace DaldaVex.OmniConnect.Helpers
{
    public class AsyncPollingHelper
    {
        private CancellationTokenSource _cancellationTokenSource;

        public Action Action { get; set; }

        public Action<Exception> ExceptionHandler { get; set; }

        public int LoopTimeMs { get; set; }

        public void Start()
        {
            // Each loop captures its own token source, so a second Start replaces the field, and
            // Stop then cancels only the newest loop.
            var cancellationTokenSource = new CancellationTokenSource();
            _cancellationTokenSource = cancellationTokenSource;

            Task.Run(() =>
            {
                var stopWatch = Stopwatch.StartNew();

                while (true)
                {
                    // Cancellation is checked once per pass, so Stop takes effect only after the
                    // current action and sleep have finished.
                    if (cancellationTokenSource.Token.IsCancellationRequested)
                    {
                        break;
                    }

                    stopWatch.Restart();
                    try
                    {
                        Action?.Invoke();
                    }
                    catch (Exception e)
                    {
                        ExceptionHandler?.Invoke(e);
                    }
                    // Sleeps for the rest of the period. With LoopTimeMs 100 and an action taking
                    // 30 ms, it sleeps 70 ms; an action taking 150 ms clamps the sleep to 0, and
                    // the next pass starts at once.
                    Thread.Sleep(Math.Max(0, LoopTimeMs - (int)stopWatch.ElapsedMilliseconds));
                }
            }, _cancellationTokenSource.Token);
        }

        public void Stop()
        {
            _cancellationTokenSource?.Cancel();
        }
    }
}
