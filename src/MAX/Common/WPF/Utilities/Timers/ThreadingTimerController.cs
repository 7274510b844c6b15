using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace MAX.Common.WPF.Utilities.Timers;

/// <summary>
/// Timer built on <see cref="System.Threading.Timer"/> for service-like scenarios.
/// Behaves like DispatcherTimerController but runs on a background thread by default.
/// </summary>
public class ThreadingTimerController : TimerControllerBase
{
    #region Setup

    public event TypedEventHandler<ThreadingTimerController, Exception> ExceptionOccurred;

    private readonly object state = new();
    private readonly Timer timer;
    private readonly Action action;
    private readonly Func<Task> actionAsync;
    private bool isTickRunning;

    /// <summary>
    /// Unlike the other controllers, this one starts counting at construction and has no Start or
    /// Stop; only Dispose halts it.
    /// </summary>
    private ThreadingTimerController(TimeSpan period)
    {
        // Created unstarted; each public constructor starts it once its delegate is set, so a zero
        // due time cannot run the first callback before. A period of Timeout.InfiniteTimeSpan gives
        // a single run; negative values other than minus one millisecond throw.
        timer = new Timer(Callback, state, Timeout.InfiniteTimeSpan, period);
    }

    /// <summary>
    /// Creates a non-async ThreadingTimerController job
    /// </summary>
    /// <param name="period"></param>
    /// <param name="due"></param>
    /// <param name="action"></param>
    public ThreadingTimerController(TimeSpan period, TimeSpan due, Action action) : this(period)
    {
        this.action = action;
        timer.Change(due, period);
    }

    /// <summary>
    /// Creates an async ThreadingTimerController job
    /// </summary>
    /// <param name="period"></param>
    /// <param name="due"></param>
    /// <param name="actionAsync"></param>
    public ThreadingTimerController(TimeSpan period, TimeSpan due, Func<Task> actionAsync) : this(period)
    {
        this.actionAsync = actionAsync;
        timer.Change(due, period);
    }

    /// <summary>
    /// Creates a non-async ThreadingTimerController job
    /// </summary>
    /// <param name="period"></param>
    /// <param name="action"></param>
    public ThreadingTimerController(TimeSpan period, Action action) : this(period, TimeSpan.Zero, action) { }

    /// <summary>
    /// Creates an async ThreadingTimerController job
    /// </summary>
    /// <param name="period"></param>
    /// <param name="actionAsync"></param>
    public ThreadingTimerController(TimeSpan period, Func<Task> actionAsync) : this(period, TimeSpan.Zero, actionAsync) { }

    #endregion

    #region Methods

    /// <summary>
    /// Runs on pool threads; async void returns at the first await, so callbacks during a run see
    /// the flag and are dropped.
    /// </summary>
    private async void Callback(object state)
    {
        // Callbacks can overlap on pool threads, so the flag is tested and set in one step.
        if (Interlocked.CompareExchange(ref isTickRunning, true, false))
        {
            return;
        }

        try
        {
            action?.Invoke();
            if (actionAsync != null)
            {
                await actionAsync();
            }
        }
        catch (Exception exception)
        {
            OnException(exception);
        }
        finally
        {
            Volatile.Write(ref isTickRunning, false);
        }
    }

    public virtual void OnException(Exception exception)
    {
        // Pauses an attached debugger; the error is then reported, not rethrown, and the schedule
        // continues.
        Debugger.Break();
        ExceptionOccurred?.Invoke(this, exception);
    }

    public override void Dispose()
    {
        // Prevents further callbacks, but a callback that is already running is not waited for.
        timer.Dispose();
        GC.SuppressFinalize(this);
    }

    #endregion
}
