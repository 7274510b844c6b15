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
    /// Back conversion uses the same logic because the mapping is symmetric in the target type.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Convert(value, targetType);

    public static object Convert(object value, Type targetType) {
      if (targetType == typeof(Point)) {
        return ToPoint(value);
      } else if (targetType == typeof(Vector2)) {
        return ToVector2(value);
      }

      // Other target types get the value unchanged.
      return value;
    }

    public static Point ToPoint(object value) {
      Point point;
      if (value is Point)
        point = (Point)value;
      else if (value is Vector2) {
        var vector = (Vector2)value;
        return vector.ToPoint();
      } else
        point = default;

      return point;
    }

    public static Vector2 ToVector2(object value) {
      if (value is Point)
        return ((Point)value).ToVector2();
      else if (value is Vector2)
        return (Vector2)value;

      // Unsupported inputs become a default vector.
      return new Vector2();
    }
  }
}
