/*
 * Turns a collection, an enumerable or an int count into a bool for bindings such as visibility or
 * enablement. The parameter chooses the test: exactly one item, more than one, or any at all.
 * Handle is static so it can be reused outside XAML.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Data;
using LANREVEX.Common.Helpers;

namespace LANREVEX.Common.WPF.Converters {
  /// <summary>
  /// 把IConllection等转为是否
  /// 默认转换条件是 是否有Item 即 Count不为0
  /// Parameter设为Only1  则判断是否只有1个（用于多选时ComboBox的Item都是相同的情况，很奇怪）
  /// Parameter设为MoreThan1  则判断是否大于1个
  /// </summary>
  public class IListToBoolConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      return Handle(value, parameter);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { throw new NotSupportedException(); }

    public static bool Handle(object value, object parameter) {
      // A null value is always false, whatever the parameter.
      if (value == null)
        return false;


      // The parameter is normalised by trimming and lowercasing; Compare then also ignores case.
      var p = parameter.SafeToString().ToLower().Trim();

      int count;
      // ICollection uses Count directly; other enumerables are counted through CountIEnumerable;
      // an int is taken as the count itself; any other type counts as 0.
      if (value is ICollection icoll) {
        count = icoll.Count;
      } else if (value is IEnumerable ienum) {
        count = ienum.CountIEnumerable();
      } else if (value is int intVal)
        count = intVal;
      else
        count = 0;


      if (Compare(p, IListConverterParameters.Only1))
        return count == 1;


      if (Compare(p, IListConverterParameters.MoreThan1))
        return count > 1;


      // With no recognised parameter this means "has any items"; a negative int also gives true
      // here.
      return count != 0;
    }

    private static bool Compare(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
  }
}
