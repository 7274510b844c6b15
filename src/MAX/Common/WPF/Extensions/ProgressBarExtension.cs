/*
 * Attached Progress property that drives a ProgressBar, or any IProgressControl, from one nullable
 * number. A number shows determinate progress, while null switches the control to an indeterminate
 * state.
 */
using System.Windows;
using System.Windows.Controls;
using MAX.Common.WPF.Interfaces;

namespace MAX.Common.WPF.Extensions
{
    public static class ProgressBarExtension
    {
        #region Public Static Methods

        public static readonly DependencyProperty ProgressProperty =
            DependencyProperty.RegisterAttached("Progress",
                                                typeof(double?),
                                                typeof(ProgressBarExtension),
                                                new PropertyMetadata(null,
                                                                     OnProgressChanged));

        public static double? GetProgress(DependencyObject obj)
        {
            return (double?)obj.GetValue(ProgressProperty);
        }

        public static void SetProgress(DependencyObject obj, double? value)
        {
            obj.SetValue(ProgressProperty, value);
        }

        #endregion

        #region Private Static Methods

        static void OnProgressChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // ProgressBar is tested first, so a ProgressBar that also implements IProgressControl
            // takes this branch. For example, Progress 42.5 gives Value 42.5 with IsIndeterminate
            // false, and null gives Value 0 with IsIndeterminate true.
            if (d is ProgressBar progressBar)
                if (e.NewValue is double progress)
                {
                    progressBar.Value         = progress;
                    progressBar.IsIndeterminate = false;
                }
                else
                {
                    progressBar.Value         = 0;
                    progressBar.IsIndeterminate = true;
                }
            else if (d is IProgressControl progressControl)
                if (e.NewValue is double progress)
                {
                    progressControl.Value         = progress;
                    progressControl.IsIndeterminate = false;
                }
                else
                {
                    progressControl.Value         = 0;
                    progressControl.IsIndeterminate = true;
                }
        }

        #endregion
    }
}
