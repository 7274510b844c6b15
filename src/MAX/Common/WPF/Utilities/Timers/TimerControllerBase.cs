using System;

namespace MAX.Common.WPF.Utilities.Timers;

/// <summary>
/// Classes that use different scheduling technologies but share the same basic form and features.
/// </summary>
public abstract class TimerControllerBase : IDisposable
{
    /// <summary>
    /// Each controller stops its own timer here; the base holds no state of its own.
    /// </summary>
    public abstract void Dispose();
}
