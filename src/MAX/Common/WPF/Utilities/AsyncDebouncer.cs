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
            // if it is still the current one.
            _cts?.Cancel();
            _cts = new CancellationTokenSource();
            var token = _cts.Token;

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
                finally
                {
                    // Only the task whose token is still current clears the field, so a finishing
                    // old task cannot dispose a newer source.
                    if (_cts != null && _cts.Token == token)
                    {
                        _cts.Dispose();
                        _cts = null;
                    }
                }
            });
        }
    }
}
