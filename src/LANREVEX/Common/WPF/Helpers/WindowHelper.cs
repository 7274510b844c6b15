/*
 * Wraps setting a window's Owner and closing a window so any exception is caught and handed back
 * instead of thrown; each operation also has an overload that reports only success as a bool.
 */
using System;
using System.Windows;

namespace LANREVEX.Common.WPF.Helpers
{
    public static class WindowHelper
    {
        public static bool SetOwnerSafe(
            this Window window,
            Window? owner) {

            return SetOwnerSafe(window, owner, out _);

        }

        public static bool SetOwnerSafe(
            this Window window,
            Window? owner,
            out Exception? exception) {

            try {

                window.Owner = owner;

                exception = null;
                return true;

            }

            catch(Exception ex) {

                exception = ex;
                return false;

            }

        }

        public static bool CloseSafe(this Window window) {

            return CloseSafe(window, out _);

        }

        public static bool CloseSafe(this Window window, out Exception? exception) {

            try {

                // A null window is skipped and still counts as success, returning true with no
                // exception.
                window?.Close();

                exception = null;
                return true;

            }

            catch (Exception ex) {

                exception = ex;
                return false;

            }

        }

    }
}
