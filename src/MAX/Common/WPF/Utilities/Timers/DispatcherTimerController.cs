/*
 * Runs either a synchronous Action or an asynchronous Func<Task> on each tick of a
 * DispatcherTimer, on a supplied dispatcher or on the constructing thread's dispatcher. A tick
 * that arrives while an earlier async run is still awaiting is skipped. Exceptions go to
 * OnException, which raises ExceptionOccurred. Start and Stop pass straight to the timer, and
 * Dispose unhooks the handler before stopping.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace MAX.Common.WPF.Utilities.Timers;

/// <summary>
/// Dispatcher timer for running asynchronous work on a supplied dispatcher.
/// </summary>
public class DispatcherTimerController : TimerControllerBase
{
    private readonly DispatcherTimer timer;
    private readonly Func<Task> actionAsync;
    private readonly Action action;
    /// <summary>
    /// A plain bool is enough here because every tick and every await continuation runs on the
    /// dispatcher thread.
    /// </summary>
    private bool isTickRunning;
    public override void Dispose()
    {
        // The handler is removed first, so no tick can reach this instance after disposal.
        timer.Tick -= Timer_Tick;
        Stop();
        GC.SuppressFinalize(this);
    }

    public event TypedEventHandler<DispatcherTimerController, Exception> ExceptionOccurred;
    private DispatcherTimerController(DispatcherPriority dispatcherPriority, TimeSpan interval, Dispatcher dispatcher)
    {
        // Dispatcher timer checks to see if it's running on the dispatcher thread.
        // We must use special constructor to pass target dispatcher.
        timer = dispatcher == null ? new DispatcherTimer(dispatcherPriority) { Interval = interval } : new DispatcherTimer(dispatcherPriority, dispatcher) { Interval = interval };
        timer.Tick += Timer_Tick;
    }
    public DispatcherTimerController(DispatcherPriority dispatcherPriority, TimeSpan interval, Func<Task> actionAsync, Dispatcher dispatcher = null) : this(dispatcherPriority, interval, dispatcher)
    {
        this.actionAsync = actionAsync;
    }
    /// <summary>
    /// Only one delegate is set for each instance; if it is null, ticks do nothing.
    /// </summary>
    public DispatcherTimerController(DispatcherPriority dispatcherPriority, TimeSpan interval, Action action, Dispatcher dispatcher = null) : this(dispatcherPriority, interval, dispatcher)
    {
        this.action = action;
    }

    /// <summary>
    /// This method is async void, so exceptions are caught here rather than surfacing on the
    /// dispatcher. For example, with a one-second interval and a 2.5-second task, a run starts at 1
    /// s and ends at 3.5 s. The ticks at 2 s and 3 s return early, and the next run starts at 4 s.
    /// </summary>
    private async void Timer_Tick(object sender, EventArgs e)
    {
        if (isTickRunning)
        {
            return;
        }

        isTickRunning = true;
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
            // The await resumes on the dispatcher thread, so the flag is reset on the same thread
            // that tests it.
            isTickRunning = false;
        }
    }

    public virtual void OnException(Exception exception)
    {
        // This pauses an attached debugger before any handlers are notified.
        Debugger.Break();
        ExceptionOccurred?.Invoke(this, exception);
    }

    public virtual void Start()
    {
        timer.Start();
    }

    public virtual void Stop()
    {
        timer.Stop();
    }
}
