using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace MAX.Common.WPF.Utilities;

/// <summary>
/// Utility for activating (bringing to foreground) windows of other instances of the application.
/// Useful for single-instance apps or when replacing an old instance.
/// </summary>
public static class WindowActivator
{
    /// <summary>
    /// Win32 values for ShowWindow, SetWindowPos and GetWindow, as their names say.
    /// </summary>
    private const int SW_RESTORE = 9;
    private const int SW_SHOWNORMAL = 1;
    private const uint SWP_NOMOVE = 0x0002;
    private const uint SWP_NOSIZE = 0x0001;
    private const uint SWP_SHOWWINDOW = 0x0040;
    private const uint GW_OWNER = 4;

    private delegate bool EnumWindowsProc(nint hWnd, nint lParam);

    /// <summary>
    /// Zero as the insert-after handle places the window at the top of the Z order.
    /// </summary>
    private static readonly nint HWND_TOP = IntPtr.Zero;

    // ---------------- P/Invoke ----------------

    [DllImport("user32.dll")] private static extern bool IsIconic(nint hWnd);

    [DllImport("user32.dll")] private static extern bool IsWindowVisible(nint hWnd);

    [DllImport("user32.dll")] private static extern bool ShowWindowAsync(nint hWnd, int nCmdShow);

    [DllImport("user32.dll")] private static extern bool SetForegroundWindow(nint hWnd);

    [DllImport("user32.dll")] private static extern bool BringWindowToTop(nint hWnd);

    [DllImport("user32.dll")] private static extern nint GetForegroundWindow();

    [DllImport("user32.dll")] private static extern bool AttachThreadInput(uint idAttach, uint idAttachTo, bool fAttach);

    [DllImport("user32.dll")] private static extern uint GetWindowThreadProcessId(nint hWnd, out uint lpdwProcessId);

    [DllImport("user32.dll")] private static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, nint lParam);

    [DllImport("user32.dll")] private static extern nint GetLastActivePopup(nint hWnd);

    [DllImport("user32.dll")] private static extern nint GetWindow(nint hWnd, uint uCmd);

    [DllImport("user32.dll")]
    private static extern bool SetWindowPos(nint hWnd, nint hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

    // ---------------- Public API ----------------

    /// <summary>
    /// Brings the first found top-level window belonging to the given process to the foreground.
    /// Skips the current process and restores windows if minimized.
    /// </summary>
    /// <param name="processName">Process name (case-insensitive, without extension).</param>
    /// <returns>True if a window was successfully activated, false otherwise.</returns>
    public static bool ActivateOtherInstanceWindow(string processName)
    {
        using var current = Process.GetCurrentProcess();
        // Matches by process name only, so any process with that name counts as another instance.
        var candidates = Process.GetProcessesByName(processName);

        try
        {
            foreach (var p in candidates)
            {
                if (p.Id == current.Id)
                {
                    continue;
                }

                // The first process that yields a window wins; the remaining candidates are not
                // visited.
                nint hwnd = GetBestTopLevelWindowForProcess(p);

                if (hwnd == IntPtr.Zero)
                {
                    continue;
                }

                // If minimized, restore immediately (don't wait)
                if (IsIconic(hwnd))
                {
                    // ShowWindowAsync only posts the request, so a hung instance cannot block the
                    // caller.
                    _ = ShowWindowAsync(hwnd, SW_RESTORE);
                }
                else if (!IsWindowVisible(hwnd))
                {
                    // Headless/hidden window
                    _ = ShowWindowAsync(hwnd, SW_SHOWNORMAL);
                    // NOMOVE and NOSIZE make the zero coordinates and size ignored; only Z order and
                    // visibility change.
                    _ = SetWindowPos(hwnd, HWND_TOP, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE | SWP_SHOWWINDOW);
                }

                // Try to focus
                if (!SetForegroundWindow(hwnd))
                {
                    // Fallback with thread attach due to focus lock
                    AttachInputToForeground(hwnd);
                }

                // True means a window was found and focus was requested, not that it actually got
                // focus.
                _ = BringWindowToTop(hwnd);
                return true;
            }
        }
        finally
        {
            // Each Process object from the lookup holds a handle until it is disposed.
            foreach (var p in candidates)
            {
                p.Dispose();
            }
        }

        // Nothing found
        return false;
    }

    // ---------------- Helpers ----------------

    /// <summary>
    /// Tries to get the most suitable top-level window handle for the process:
    /// - Prefer a visible window;
    /// - If multiple exist, prefer the last active popup;
    /// - If none visible, return the first top-level window found for the PID;
    /// - If none found via EnumWindows, fall back to Process.MainWindowHandle.
    /// </summary>
    /// <param name="p">Target process.</param>
    /// <returns>Handle of the best candidate window or IntPtr.Zero if none.</returns>
    private static nint GetBestTopLevelWindowForProcess(Process p)
    {
        nint best = IntPtr.Zero;

        // The callback runs synchronously inside EnumWindows, so best is final once the call
        // returns.
        _ = EnumWindows((hwnd, _) =>
        {
            GetWindowThreadProcessId(hwnd, out uint pid);

            if (pid != (uint)p.Id)
            {
                return true;
            }

            // Skip owned windows (tool/dialog owner chains)
            if (GetWindow(hwnd, GW_OWNER) != IntPtr.Zero)
            {
                return true;
            }

            if (IsWindowVisible(hwnd))
            {
                // Prefer the active popup of this top-level window if exists
                best = GetLastActivePopupSafe(hwnd);
                // The first visible unowned window in enumeration order is taken, together with
                // its last active popup.
                return false; // stop enumeration
            }

            // Keep first non-visible candidate in case no visible found later
            if (best == IntPtr.Zero)
            {
                best = hwnd;
            }

            return true;
        }, IntPtr.Zero);

        if (best == IntPtr.Zero)
        {
            // Last resort: wait a bit for idle UI and read main window handle
            try { _ = p.WaitForInputIdle(500); }
            catch { /* ignore */ }

            if (p.MainWindowHandle != IntPtr.Zero)
            {
                best = GetLastActivePopupSafe(p.MainWindowHandle);
            }
        }

        return best;
    }

    /// <summary>
    /// Safely resolves the last active popup of a given window handle.
    /// Returns the same hwnd if popup is zero or equal to hwnd.
    /// </summary>
    private static nint GetLastActivePopupSafe(nint hwnd)
    {
        nint popup = GetLastActivePopup(hwnd);

        // GetLastActivePopup returns the window itself when there is no popup; zero is treated the
        // same way.
        return popup != IntPtr.Zero && popup != hwnd ? popup : hwnd;
    }

    /// <summary>
    /// Attaches input queues between the current foreground thread and the window thread
    /// to overcome Windows foreground lock, then attempts to focus the window again.
    /// </summary>
    /// <param name="hwnd">Target window handle.</param>
    private static void AttachInputToForeground(nint hwnd)
    {
        uint targetThread = GetWindowThreadProcessId(hwnd, out _);
        uint foregroundThread = GetWindowThreadProcessId(GetForegroundWindow(), out _);

        // Zero means a lookup failed, for example when there is no foreground window; a thread
        // cannot be attached to itself.
        if (targetThread != 0 && foregroundThread != 0 && targetThread != foregroundThread)
        {
            // Detach always even if SetForegroundWindow fails
            if (AttachThreadInput(targetThread, foregroundThread, true))
            {
                _ = SetForegroundWindow(hwnd);
                _ = AttachThreadInput(targetThread, foregroundThread, false);
            }
        }
    }
}
