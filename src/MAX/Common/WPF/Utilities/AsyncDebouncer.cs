using System;
using System.Threading;
using System.Threading.Tasks;

namespace MAX.Common.WPF.Utilities
{
    /// <summary>
    /// Runs only the last action handed in within the delay; each call cancels the wait started by
    /// the one before.
    /// </summary>
    public class AsyncDebouncer
    {
        private readonly TimeSpan _delay;
        private CancellationTokenSource _cts;

        /// <summary>
        /// Raised on the pool thread when an action throws anything but a cancellation.
        /// </summary>
        public event TypedEventHandler<AsyncDebouncer, Exception> ExceptionOccurred;

        /// <summary>
        /// Example: the default 300 means an action runs 300 ms after the last call, if no further
        /// call arrives.
        /// </summary>
        public AsyncDebouncer(int delayMilliseconds = 300)
        {
            _delay = TimeSpan.FromMilliseconds(delayMilliseconds);
        }

        public void Invoke(Func<Task> action)
        {
            // The old source is cancelled but not disposed here; its pending task disposes it only
            // if it is still the current one. The swap is atomic, as that task may end meanwhile.
            var cts = new CancellationTokenSource();
            var token = cts.Token;
            Interlocked.Exchange(ref _cts, cts)?.Cancel();

            // The action runs on a thread-pool thread, not the caller's, so UI work inside it must
            // be marshalled back.
            Task.Run(async () =>
            {
                try
                {
                    // A cancel during the wait throws here and is swallowed below, so superseded
                    // calls end silently.
                    await Task.Delay(_delay, token);
                    if (!token.IsCancellationRequested)
                    {
                        await action();
                    }
                }
                catch (OperationCanceledException)
                {
                   
                }
                catch (Exception exception)
                {
                    ExceptionOccurred?.Invoke(this, exception);
                }
                finally
                {
                    // Only the task whose source is still current clears the field, so a finishing
                    // old task cannot dispose a newer source.
                    if (Interlocked.CompareExchange(ref _cts, null, cts) == cts)
                    {
                        cts.Dispose();
                    }
                }
            });
        }
    }
}
