/*
 * Attached IsVisible property that collapses a Grid ColumnDefinition or RowDefinition to zero size
 * and later restores it. When hiding, the current size, minimum and maximum are saved in three
 * private attached properties on the definition itself. When showing, those saved values are
 * copied back. Other element types are ignored.
 */
using System.Windows;
using System.Windows.Controls;

namespace MAX.Common.WPF.Extensions
{
    public static class GridLayoutHelper
    {
        /// <summary>
        /// The default is true and the callback runs only on a change, so the first call that
        /// reaches the callback is a hide.
        /// </summary>
        public static readonly DependencyProperty IsVisibleProperty =
            DependencyProperty.RegisterAttached("IsVisible", typeof(bool), typeof(GridLayoutHelper),
                                                new PropertyMetadata(true, OnIsVisibleChanged));

        private static readonly DependencyProperty OriginalLengthProperty
            = DependencyProperty.RegisterAttached("OriginalLength", typeof(GridLength), typeof(GridLayoutHelper));

        private static readonly DependencyProperty OriginalMinLengthProperty
            = DependencyProperty.RegisterAttached("OriginalMinLength", typeof(double), typeof(GridLayoutHelper));

        private static readonly DependencyProperty OriginalMaxLengthProperty
            = DependencyProperty.RegisterAttached("OriginalMaxLength", typeof(double), typeof(GridLayoutHelper));

        public static bool GetIsVisible(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsVisibleProperty);
        }

        public static void SetIsVisible(DependencyObject obj, bool value)
        {
            obj.SetValue(IsVisibleProperty, value);
        }

        static void OnIsVisibleChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var     isVisible = (bool)e.NewValue;
            switch (dependencyObject)
            {
                case ColumnDefinition column:
                {
                    if (!isVisible)
                    {
                        column.SetValue(OriginalLengthProperty, column.Width);
                        column.SetValue(OriginalMinLengthProperty, column.MinWidth);
                        column.SetValue(OriginalMaxLengthProperty, column.MaxWidth);
                        // MinWidth is zeroed too, because a MinWidth above zero would keep the
                        // column at that width despite Width 0. MaxWidth is saved but left
                        // unchanged. For example, Width 2* with MinWidth 50 becomes 0 and 0, and
                        // showing the column gives back 2* and 50.
                        column.Width    = new GridLength(0);
                        column.MinWidth = 0;
                    }
                    else
                    {
                        // ReadLocalValue returns UnsetValue unless a hide has stored a length, so
                        // showing a definition that was never hidden leaves its size alone. Stored
                        // values stay after restoring and are overwritten by the next hide.
                        var value = column.ReadLocalValue(OriginalLengthProperty);
                        if (value != DependencyProperty.UnsetValue)
                        {
                            column.Width    = (GridLength)value;
                            column.MinWidth = (double)column.GetValue(OriginalMinLengthProperty);
                            column.MaxWidth = (double)column.GetValue(OriginalMaxLengthProperty);
                        }
                    }

                    break;
                }
                case RowDefinition row:
                {
                    if (!isVisible)
                    {
                        row.SetValue(OriginalLengthProperty, row.Height);
                        row.SetValue(OriginalMinLengthProperty, row.MinHeight);
                        row.SetValue(OriginalMaxLengthProperty, row.MaxHeight);
                        // These are the same save-and-zero steps as for columns, using Height,
                        // MinHeight and MaxHeight.
                        row.Height    = new GridLength(0);
                        row.MinHeight = 0;
                    }
                    else
                    {
                        var value = row.ReadLocalValue(OriginalLengthProperty);
                        if (value != DependencyProperty.UnsetValue)
                        {
                            row.Height    = (GridLength)value;
                            row.MinHeight = (double)row.GetValue(OriginalMinLengthProperty);
                            row.MaxHeight = (double)row.GetValue(OriginalMaxLengthProperty);
                        }
                    }

                    break;
                }
            }
        }
    }
}
