/*
 * Converts between WPF Point and the Vector2 type, in either direction. The binding's target type
 * picks the result type, so Convert and ConvertBack share one path.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using LANREVEX.Common.Data;
using LANREVEX.Common.WPF.Helpers;

namespace LANREVEX.Common.WPF.Converters {
  public class VectorPointConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => Convert(value, targetType);

    /// <summary>
    /// ConvertBack reuses the same method, because the target type already says which way to
    /// convert.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Convert(value, targetType);

    public static object Convert(object value, Type targetType) {
      if (targetType == typeof(Point)) {
        return ToPoint(value);
      } else if (targetType == typeof(Vector2)) {
        return ToVector2(value);
      }

      // Any other target type gets the value back unconverted.
      return value;
    }

    public static Point ToPoint(object value) {
      if (value is Point point)
        return point;
      else if (value is Vector2 vector)
        return vector.ToPoint();

      // Values that are neither Point nor Vector2 give the origin point (0,0).
      return default;
    }

    public static Vector2 ToVector2(object value) {
      if (value is Point point)
        return point.ToVector2();
      else if (value is Vector2 vector)
        return vector;

      // As with ToPoint, unrecognised values give a default-constructed Vector2 instead of
      // throwing.
      return new Vector2();
    }
  }
}
