/*
 * Inverts a Visibility for one-way bindings: Visible becomes Collapsed, and both Collapsed and
 * Hidden become Visible. ConvertBack is not supported.
 */
using MAX.Common.WPF.Utilities;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace MAX.Common.WPF.Converters
{
    /// <summary>
    /// 可视状态转换
    /// </summary>
    public class VisibilityToVisibilityReConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Visibility visibility)
            {
                switch (visibility)
                {
                    case Visibility.Collapsed:
                        return Visibility.Visible;
                    case Visibility.Visible:
                        return Visibility.Collapsed;
                    case Visibility.Hidden:
                        return Visibility.Visible;
                    default:
                        // Reached only by a Visibility value outside the three defined members,
                        // such as an integer cast to the enum.
                        throw new ArgumentOutOfRangeException(nameof(value));
                }
            }
            // Null, or a value of any other type, yields Collapsed.
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
