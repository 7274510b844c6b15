/*
 * Works out the 1-based position of an item inside an ItemsControl's items or any IList, from a
 * two-value multi-binding. The result can also be shown as letters.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using LANREVEX.Common.Helpers;

namespace LANREVEX.Common.WPF.Converters {
  /// <summary>
  /// 计算ItemsControl中，元素的序号
  /// MultiValues传入 ItemsControl 及 在其中的元素Item
  /// 
  /// 传入参数 A  序号转为字母 序号大于0才有效
  /// </summary>
  public class IListToIndexConverter : IMultiValueConverter {
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
      // ElementAtOrDefault yields null when fewer values are bound, so missing bindings give -1
      // instead of an index exception.
      object source = values.ElementAtOrDefault(0);
      object item = values.ElementAtOrDefault(1);

      int index = -1;
      // IndexOf returns -1 for an item that is not found, so after the +1 a missing item becomes
      // 0; the third item becomes 1-based 3.
      if (source is ItemCollection itemCollection)
        index = itemCollection.IndexOf(item) + 1;
      if (source is IList ilist)
        index = ilist.IndexOf(item) + 1;

      // The letter form is only used for positive indexes, so 0 and -1 are always returned as
      // numbers.
      if (index > 0) {
        if (parameter?.ToString() == "A")
          return StringHelper.IndexToColumn(index);
      }

      // The index is returned as a string even without the "A" parameter, so the target receives
      // text.
      return index.ToString();
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) { throw new NotSupportedException(); }
  }
}
