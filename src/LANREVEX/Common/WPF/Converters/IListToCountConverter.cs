/*
 * Gives a bound collection's item count as an int, for showing list sizes in the UI.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Data;
using LANREVEX.Common.Helpers;

namespace LANREVEX.Common.WPF.Converters {
  /// <summary>
  /// 把IList等转为int，
  /// 用于界面上列表的数目计算
  /// </summary>
  public class IListToCountConverter : IValueConverter {

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {

      if (value is ICollection icoll) {
        // ICollection is tested before IEnumerable so that a collection's own Count is used
        // instead of counting through CountIEnumerable.
        return icoll.Count;
      } else if (value is IEnumerable ienum) {
        return ienum.CountIEnumerable();
      }else if(value is int intVal) {
        // An int passes through as the count.
        return intVal;
      }

      // -1 marks a value that is neither a collection nor an int, including null.
      return -1;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
      throw new NotSupportedException();
    }
  }
}
