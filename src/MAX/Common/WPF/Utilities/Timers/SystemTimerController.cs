using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Timer = System.Timers.Timer;

namespace MAX.Common.WPF.Utilities.Timers;

/// <summary>
/// Timer built on <see cref="System.Timers.Timer"/> for service-like scenarios.
/// Behaves like DispatcherTimerController but runs on a background thread by default.
/// </summary>
public class SystemTimerController : TimerControllerBase
{
    #region Setup

    private readonly Timer timer;
    private readonly Action action;
    private readonly Func<Task> actionAsync;
    private bool isTickRunning;

    /// <summary>
    /// Stopped before disposal so that no new Elapsed is raised during teardown.
    /// </summary>
    public override void Dispose()
    {
        Stop();
        timer.Dispose();
        GC.SuppressFinalize(this);
    }

    public event TypedEventHandler<SystemTimerController, Exception> ExceptionOccurred;
    private SystemTimerController(TimeSpan interval)
    {
        // The interval in milliseconds must be above zero and no more than Int32.MaxValue, or the
        // Timer constructor throws. With AutoReset, Elapsed keeps firing on pool threads
        // regardless of whether the previous run has finished.
        timer = new Timer(interval.TotalMilliseconds) { AutoReset = true };
        timer.Elapsed += Timer_Elapsed;
    }

    /// <summary>
    /// Creates a non-async SystemTimerController job
    /// </summary>
    /// <param name="interval"></param>
    /// <param name="action"></param>
    public SystemTimerController(TimeSpan interval, Action action) : this(interval)
    {
        this.action = action;
    }

    /// <summary>
    /// Creates an async SystemTimerController job
    /// </summary>
    /// <param name="interval"></param>
    /// <param name="actionAsync"></param>
    public SystemTimerController(TimeSpan interval, Func<Task> actionAsync) : this(interval)
    {
        this.actionAsync = actionAsync;
    }

    #endregion

    #region Methods

    /// <summary>
    /// async void returns at the first await, so later Elapsed calls find the flag set and are
    /// dropped until the run ends.
    /// </summary>
    private async void Timer_Elapsed(object sender, ElapsedEventArgs e)
    {
        // Elapsed can be raised on two pool threads at once, so the flag is tested and set in one
        // step.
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
        Debugger.Break();
        ExceptionOccurred?.Invoke(this, exception);
    }

    /// <summary>
    /// Created stopped; Elapsed is raised only after Start.
    /// </summary>
    public void Start()
    {
        timer.Start();
    }

    public void Stop()
    {
        timer.Stop();
    }

    #endregion
}
