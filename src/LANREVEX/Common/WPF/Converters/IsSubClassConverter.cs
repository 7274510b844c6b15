/*
 * Tests whether a Type, or the runtime type of an instance, derives from or is assignable to the
 * Type given as the converter parameter. It returns a bool for bindings, and the static IsSubClass
 * can be used directly.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace LANREVEX.Common.WPF.Converters {
  [ValueConversion(typeof(Type), typeof(bool), ParameterType = typeof(Type))]
  public class IsSubClassConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      return IsSubClass(value, parameter);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
      throw new NotSupportedException();
    }

    public static bool IsSubClass(object value, object parameter) {
      // Null values, and parameters that are not a Type, give false.
      if (value == null || !(parameter is Type requiredType)) {
        return false;
      }

      //value需要是Type类型 或者是实例
      if (!(value is Type checkType)) {
        // A non-Type value is tested by its runtime type, so both typeof(Button) and a Button
        // instance work.
        checkType = value.GetType();
      }

      //如果是自然子类
      if (checkType.IsSubclassOf(requiredType))
        return true;

      //如果是遏制关系（接口）
      if (requiredType.IsAssignableFrom(checkType))
        return true;

      return false;
    }
  }
}
