/*
 * Checks AsyncDebouncer and the two timer controllers against the clock. Wait.Until polls wherever
 * something has to happen, and sleeps are used only to show that nothing happens. Counters and
 * lists are shared with timer threads, so they go through Interlocked, Volatile or a lock.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MAX.Common.WPF.Utilities;
using MAX.Common.WPF.Utilities.Timers;
using Xunit;

namespace Common.WPF.Tests;

public class TimerTests
{
    [Fact]
    public void AsyncDebouncerRunsOnlyTheLastOfQuickCallsOnce()
    {
        // The three calls follow each other with no pause, so only the last one, id 3, is expected
        // to run.
        var debouncer = new AsyncDebouncer(100);
        var runs = new List<int>();
        for (var i = 1; i <= 3; i++)
        {
            // The for loop has a single variable shared by every lambda, so each action needs its
            // own copy to record the right id.
            var id = i;
            debouncer.Invoke(() =>
            {
                lock (runs) runs.Add(id);
                return Task.CompletedTask;
            });
        }

        Assert.True(Wait.Until(() => { lock (runs) return runs.Contains(3); }));
        lock (runs) Assert.Equal(new[] { 3 }, runs);
    }

    [Fact]
    public void AsyncDebouncerTakesACallMadeAsThePreviousActionEnds()
    {
        var debouncer = new AsyncDebouncer(0);
        using var ran = new SemaphoreSlim(0);
        // Many rounds with a zero delay make it likely that some call arrives just as the previous
        // action ends. Each round waits for its own run, so a call that is lost fails the wait.
        for (var i = 0; i < 100000; i++)
        {
            debouncer.Invoke(() =>
            {
                ran.Release();
                return Task.CompletedTask;
            });
            Assert.True(ran.Wait(10000));
        }
    }

    [Fact]
    public void SystemTimerControllerRunsOnlyBetweenStartAndStop()
    {
        var count = 0;
        using var timer = new SystemTimerController(TimeSpan.FromMilliseconds(20), () => Interlocked.Increment(ref count));

        // Nothing may run before Start, even after several periods have gone by.
        Thread.Sleep(150);
        Assert.Equal(0, Volatile.Read(ref count));

        timer.Start();
        Assert.True(Wait.Until(() => Volatile.Read(ref count) >= 2));

        timer.Stop();
        AssertNoMoreRuns(() => Volatile.Read(ref count));
    }

    [Fact]
    public void SystemTimerControllerReportsAThrowingActionAndGoesOn()
    {
        var errors = new List<Exception>();
        using var timer = new SystemTimerController(TimeSpan.FromMilliseconds(20), () => throw new InvalidOperationException("tick"));
        timer.ExceptionOccurred += (sender, exception) =>
        {
            Assert.Same(timer, sender);
            lock (errors) errors.Add(exception);
        };

        timer.Start();

        // Two or more reports show that ticks keep coming after a throw. The handler also requires
        // the sender to be the controller itself.
        Assert.True(Wait.Until(() => { lock (errors) return errors.Count >= 2; }));
        lock (errors) Assert.All(errors, e => Assert.Equal("tick", e.Message));
    }

    [Fact]
    public void ThreadingTimerControllerRunsFromConstructionUntilDisposed()
    {
        var count = 0;
        // There is no Start call: this controller is expected to tick from construction on, and
        // only Dispose stops it.
        var timer = new ThreadingTimerController(TimeSpan.FromMilliseconds(20), () => Interlocked.Increment(ref count));

        Assert.True(Wait.Until(() => Volatile.Read(ref count) >= 2));

        timer.Dispose();
        AssertNoMoreRuns(() => Volatile.Read(ref count));
    }

    /// <summary>
    /// Lets a run already under way end, then checks that no further run comes.
    /// </summary>
    private static void AssertNoMoreRuns(Func<int> count)
    {
        Thread.Sleep(100);
        var settled = count();
        Thread.Sleep(150);
        Assert.Equal(settled, count());
    }
}
