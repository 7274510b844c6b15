using System;
using System.Diagnostics;
using System.Threading;

namespace Common.WPF.Tests;

/// <summary>
/// Polls a condition until it holds or a generous bound runs out.
/// </summary>
internal static class Wait
{
    public static bool Until(Func<bool> condition, int timeoutMilliseconds = 10000)
    {
        var watch = Stopwatch.StartNew();
        while (!condition())
        {
            if (watch.ElapsedMilliseconds > timeoutMilliseconds)
            {
                return false;
            }
            Thread.Sleep(10);
        }
        return true;
    }
}
