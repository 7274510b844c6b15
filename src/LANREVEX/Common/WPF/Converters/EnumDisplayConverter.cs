/*
 * Turns an enum value into display text through an EnumDisplayManagerBase. The per-instance
 * manager is preferred over the shared static one.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using LANREVEX.Common.Helpers;
using LANREVEX.Common.Utilities;

namespace LANREVEX.Common.WPF.Converters {
  public class EnumDisplayConverter : IValueConverter {
    /// <summary>
    /// xaml作用域外可能使用的枚举资源文件
    /// </summary>
    public static EnumDisplayManagerBase EnumDisplayManager { get; set; }

    /// <summary>
    /// xaml作用域内自己的枚举资源文件
    /// </summary>
    public EnumDisplayManagerBase SelfEnumDisplayManager { get; set; }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      if (value is Enum enumValue) {
        // The instance manager wins even when the static one is also set; the static one is only
        // the fallback.
        var manager = SelfEnumDisplayManager ?? EnumDisplayManager;
        if (manager != null) {
          return manager.GetDisplayText(enumValue);
        }
      }
      // Non-enum values, and enums with no manager available, fall back to SafeToString of the
      // value.
      return value.SafeToString();
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { throw new NotImplementedException(); }
  }
}
