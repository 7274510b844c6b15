/*
 * Formats a byte count as KB, MB or GB with two decimals. It uses 1024-based units, and FormatSize
 * is public and static so it can be called outside bindings.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace LANREVEX.Common.WPF.Converters {
  /// <summary>
  /// 根据文件Size的数值，转为任意的单位
  /// </summary>
  public class FileSizeDisplayConverter : IValueConverter {

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      if (value is long longValue) {
        return FormatSize(longValue);
      } else if (value is int intValue) {
        return FormatSize(intValue);
      }
      // Only long and int are handled; any other type, including null, shows as empty text.
      return string.Empty;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { throw new NotImplementedException(); }

    public static string FormatSize(long bytes) {
      if (bytes < 0) {
        // Negative counts are printed as the plain number with no unit.
        return string.Format("{0}", bytes);
      } else if (bytes < 1048576) {
        // Everything below 1 MiB is shown in KB, even tiny sizes: 0 gives "0.00 KB" and 512 gives
        // "0.50 KB".
        return string.Format("{0:F2} KB", bytes / 1024d);
      } else if (bytes < 1073741824) {
        return string.Format("{0:F2} MB", bytes / 1048576d);
      } else {
        // For example, 1610612736 bytes is 1.5 × 1073741824, so it gives "1.50 GB".
        return string.Format("{0:F2} GB", bytes / 1073741824d);
      }
    }
  }
}
