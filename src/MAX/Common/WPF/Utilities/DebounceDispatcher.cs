/*
 * Runs an action on the creating thread's dispatcher once no further Debounce call arrives within
 * the delay; each call restarts the wait and replaces the action.
 */
using System;
using System.Windows.Threading;

namespace MAX.Common.WPF.Utilities
{
    public class DebounceDispatcher
    {
        private DispatcherTimer timer;

        public void Debounce(TimeSpan delay, Action action)
        {
            // Stopping the earlier timer drops its pending action, so only the latest action in a
            // burst runs.
            timer?.Stop();

            timer = new DispatcherTimer { Interval = delay };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                action();
            };
            timer.Start();
        }
    }
}
