/*
 * Keeps only chosen corners of a CornerRadius, using a four-flag parameter. Corners flagged "1"
 * keep their radius and the rest become 0.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace LANREVEX.Common.WPF.Converters {
  public class CornerRadiusSplitConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      if (value is CornerRadius cornerRadius) {
        if (parameter is string flags) {
          string[] split = flags.Split(',');
          // Any parameter that does not split into exactly four parts returns the radius
          // unchanged.
          if (split.Length != 4) {
            return cornerRadius;
          }

          // Flags go TopLeft, TopRight, BottomRight, BottomLeft, so "1,0,0,1" keeps only the left
          // corners. Only an exact "1" counts, and there is no trimming, so "1, 1,..." zeroes the
          // second corner.
          return new CornerRadius(
            split[0].Equals("1") ? cornerRadius.TopLeft : 0,
            split[1].Equals("1") ? cornerRadius.TopRight : 0,
            split[2].Equals("1") ? cornerRadius.BottomRight : 0,
            split[3].Equals("1") ? cornerRadius.BottomLeft : 0);
        }
      }
      // Non-CornerRadius values, or a missing or non-string parameter, pass through as they are.
      return value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
      throw new NotSupportedException();
    }
  }
}
