/*
 * Keeps only chosen sides of a Thickness, using a four-flag parameter. Sides flagged "1" keep
 * their size and the rest become 0.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace LANREVEX.Common.WPF.Converters {
  public class ThicknessSplitConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      if (value is Thickness thickness) {
        if (parameter is string flags) {
          // Commas and spaces both separate flags and empty entries are dropped, so "1,0,1,0", "1
          // 0 1 0" and "1, 0, 1, 0" all work.
          string[] split = flags.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
          // Any other number of flags returns the thickness unchanged.
          if (split.Length != 4) {
            return thickness;
          }

          // Flags go Left, Top, Right, Bottom, so "0,1,0,1" keeps only the top and bottom.
          return new Thickness(
            split[0].Equals("1") ? thickness.Left : 0,
            split[1].Equals("1") ? thickness.Top : 0,
            split[2].Equals("1") ? thickness.Right : 0,
            split[3].Equals("1") ? thickness.Bottom : 0);
        }
      }
      // Non-Thickness values, or a non-string parameter, pass through unchanged.
      return value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
      throw new NotSupportedException();
    }
  }
}
