/*
 * Polls a notification service every 60 seconds on a background task, hands each alert to a
 * callback on a form's UI thread and then marks it received on the server. The poll also provides
 * a panel that plays a GIF once, with an optional sound. Start replaces the shared static
 * cancellation source. Stop and a process-exit handler cancel that source to end the loop, and
 * Start disposes it once the loop's task ends. The panel starts its animation from its first
 * paint, counts paints to decide when to play the sound and when to stop, and raises
 * AnimationFinished when it stops.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Zalterix.Object;
using Zalterix.Proxy;
using System.Threading.Tasks;

namespace telraLor
{
    public static class AlertPoll
    {
        /// <summary>
        /// Shared by Stop, Start and the exit handler; each Start overwrites it, so Stop only
        /// reaches the most recent poll loop.
        /// </summary>
        private static CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        
        public static void Stop()
        {
            try
            {
                if (_cancellationTokenSource != null && !_cancellationTokenSource.IsCancellationRequested)
                {
                    _cancellationTokenSource.Cancel();
                }
            }
            catch (ObjectDisposedException)
            {
                Console.WriteLine($"[{nameof(AlertPoll)} {Thread.CurrentThread.ManagedThreadId}] CTS was already disposed. Thread was terminated");
            }
        }
        /// <summary>
        /// Returns to the caller at its first await, so the caller cannot observe when polling ends
        /// or why; outcomes are only written to the console.
        /// </summary>
        public static async void Start(ChromaQA myChromaQa, Form parent, Action<AlertMessage> callback)
        {
            _cancellationTokenSource = new CancellationTokenSource();
            var cancellationToken = _cancellationTokenSource.Token;

            Console.WriteLine($"[{nameof(AlertPoll)} {Thread.CurrentThread.ManagedThreadId}] Thread initialized.");

            var task = Task.Run(async () =>
            {
                while (true)
                {
                    // Throws out of the loop, so the task ends as canceled and the handler around
                    // the await logs it as a graceful shutdown.
                    cancellationToken.ThrowIfCancellationRequested();

                    try
                    {
                    var alerts = NotificationProxy.GetAlerts(myChromaQa);
                    foreach (var alert in alerts)
                    {
                        // Invoke blocks until the callback has run on the UI thread and rethrows
                        // its exception here. An alert is therefore stamped received only after
                        // its callback succeeds, and a throw skips the stamp and the rest of the
                        // batch until the next cycle.
                        parent.Invoke((MethodInvoker)delegate
                        {
                            callback?.Invoke(alert); // Queue the alert in the main thread to prevent cross-thread access issues.
                        });
                        NotificationProxy.ReceivedAlert(myChromaQa, alert.DeliveryTargetId); // stamp received on server (is already queued in receiver of this class)
                    }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine($"[{nameof(AlertPoll)} {Thread.CurrentThread.ManagedThreadId}] Alert fetch failed, retrying next cycle: {ex.Message}");
                    }

                    try
                    {
                        // Passing the token lets Stop end the wait at once instead of after up to
                        // 60 seconds.
                        await Task.Delay(TimeSpan.FromSeconds(60), cancellationToken);
                    }
                    catch (TaskCanceledException)
                    {
                        Console.WriteLine($"[{nameof(AlertPoll)} {Thread.CurrentThread.ManagedThreadId}] Delay was cancelled. Terminating thread.");
                        break;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine($"[{nameof(AlertPoll)} {Thread.CurrentThread.ManagedThreadId}] An unexpected error occurred: {ex.Message}");
                    }
                }
            }, cancellationToken);

            AppDomain.CurrentDomain.ProcessExit += (sender, eventArgs) => // Handle app closing
            {
                try
                {
                    _cancellationTokenSource.Cancel();
                }
                catch (ObjectDisposedException)
                {
                    Console.WriteLine($"[{nameof(AlertPoll)} {Thread.CurrentThread.ManagedThreadId}] CTS was already disposed. Thread was terminated");
                }
            };

            try
            {
                // Awaiting here returns control to the caller; an exception escaping the loop
                // ends polling and is only logged below.
                await task; // Keep the main thread open as long as the poll thread is alive
                Console.WriteLine($"[{nameof(AlertPoll)} {Thread.CurrentThread.ManagedThreadId}] Background task completed or was cancelled.");
            }
            catch (OperationCanceledException)
            {
                Console.WriteLine($"[{nameof(AlertPoll)} {Thread.CurrentThread.ManagedThreadId}] Main thread caught OperationCanceledException. This is expected during graceful shutdown.");
            }
            catch (Exception ex)
            {
                Console.WriteLine($"[{nameof(AlertPoll)} {Thread.CurrentThread.ManagedThreadId}] An unhandled exception in main thread: {ex.Message}");
            }
            finally
            {
                // Runs however the loop ended; afterwards a Stop on this source can raise
                // ObjectDisposedException, which Stop catches.
                _cancellationTokenSource?.Dispose();
                Console.WriteLine($"[{nameof(AlertPoll)} {Thread.CurrentThread.ManagedThreadId}] Alert poll exiting.");
            }
        }
    }

    public class AnimatedImagePanel : Panel
    {
        private Bitmap animatedImage;
        private System.Media.SoundPlayer animatedPing;
        /// <summary>
        /// Number of paints a run lasts: the GIF's frame count minus five, so a 30-frame GIF stops
        /// after 25 paints, left on frame 24.
        /// </summary>
        private int numFrames = 1;
        /// <summary>
        /// Paints since the run started; zero makes the next paint restart it, and numFrames marks
        /// it as stopped.
        /// </summary>
        private int frameCount = 0;
        private System.Drawing.Imaging.FrameDimension frameDimension = null;

        public AnimatedImagePanel(string gifFilePath, string wavFilePath = null)
        {
            animatedImage = new Bitmap(gifFilePath);

            if (!String.IsNullOrEmpty(wavFilePath)) animatedPing = new System.Media.SoundPlayer(wavFilePath);

            Size = animatedImage.Size;
            // Double buffering avoids flicker while each frame is redrawn.
            DoubleBuffered = true;
            frameDimension = new System.Drawing.Imaging.FrameDimension(animatedImage.FrameDimensionsList[0]);
            numFrames = animatedImage.GetFrameCount(frameDimension) - 5;
        }

        public event EventHandler AnimationFinished;
        public bool IsAnimating { get; private set; }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // Hiding the panel mid-run ends the animation and still raises AnimationFinished.
            if (!this.Visible)
            {
                if (IsAnimating)
                {
                    stopAnimation();
                }
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            // Zero makes the next paint restart the run from the first frame.
            frameCount = 0;
            Invalidate();
        }

        private void OnFrameChanged(Object o, EventArgs e)
        {
            Invalidate();

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (frameCount == 0)
			{
                startAnimation();
			}

            System.Drawing.ImageAnimator.UpdateFrames();
            // Scales the frame to the panel's current size, which starts as the image size.
            e.Graphics.DrawImage(animatedImage, 0, 0, Width, Height);

            // Plays once per run, on the eighth paint.
            if (frameCount == 7)
			{
                if (animatedPing != null) animatedPing.Play();
			}
            
            // After a stop, frameCount equals numFrames, so later paints push it past numFrames
            // and never stop again until a click resets it.
            if (++frameCount == numFrames)
            {
                stopAnimation();
            }
        }

        void startAnimation()
        {
            frameCount = 0;
            IsAnimating = true;
            animatedImage.SelectActiveFrame(frameDimension, 0);
            // The animator calls OnFrameChanged whenever a frame is due, which invalidates the
            // panel and so drives OnPaint.
            System.Drawing.ImageAnimator.Animate(animatedImage, new EventHandler(OnFrameChanged));
        }

        void stopAnimation()
        {
            frameCount = numFrames;
            IsAnimating = false;

            // Leaves the run's last frame showing rather than whichever frame the animator had
            // reached.
            animatedImage.SelectActiveFrame(frameDimension, numFrames - 1);
            // A new delegate for the same method and instance compares equal, so this removes the
            // handler added in startAnimation.
            System.Drawing.ImageAnimator.StopAnimate(animatedImage, new EventHandler(OnFrameChanged));

            AnimationFinished?.Invoke(this, new EventArgs());
        }
    }
}
