/*
 * Static helpers around the WPF MessageBox.Show call. Each method fixes the button set and the
 * icon, and fills a missing title from the localized resources. The notification methods discard
 * the result. The OK/Cancel methods turn the answer into a bool, and the Yes/No/Cancel methods
 * return the raw MessageBoxResult.
 */
using MAX.Common.WPF.Properties;
using System;
using System.Windows;

namespace MAX.Common.WPF.Utilities;

/// <summary>
/// Simple message box class for convenience
/// </summary>
public static class NativeMessageBoxService
{
    public static void Information(string content, string title = null)
    {
        // Only a null title falls back to the resource text; an empty string is not null, so it
        // shows an empty caption.
        _ = MessageBox.Show(content, title ?? Resources.Info, MessageBoxButton.OK, MessageBoxImage.Information);
    }

    public static void Warning(string content, string title = null)
    {
        _ = MessageBox.Show(content, title ?? Resources.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
    }

    public static void Error(string content, string title = null)
    {
        _ = MessageBox.Show(content, title ?? Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
    }

    public static void Error(string content, Exception exception, string title = null)
    {
        // A null exception reduces this overload to the plain Error call, so the same title
        // fallback applies.
        if (exception == null)
        {
            Error(content, title);

            return;
        }

        // The exception message goes on its own line under the content; inner exceptions and the
        // stack trace are not shown.
        _ = MessageBox.Show($"{content}\n{exception.Message}", title ?? Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
    }

    public static bool OkCancelQuestion(string content, string title = null)
    {
        // Any result other than OK, such as pressing Cancel, gives false.
        return MessageBox.Show(content, title ?? Resources.Question, MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK;
    }

    public static bool OkCancelWarning(string content, string title = null)
    {
        return MessageBox.Show(content, title ?? Resources.Warning, MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.OK;
    }

    public static MessageBoxResult YesNoCancelQuestion(string content, string title = null)
    {
        return MessageBox.Show(content, title ?? Resources.Question, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
    }

    public static MessageBoxResult YesNoCancelWarning(string content, string title = null)
    {
        return MessageBox.Show(content, title ?? Resources.Warning, MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
    }
}
