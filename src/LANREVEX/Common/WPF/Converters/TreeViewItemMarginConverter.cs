/*
 * Computes a TreeViewItem's left indent by walking up the visual tree to the owning TreeView. It
 * adds one indent step for every ancestor TreeViewItem on the way.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using LANREVEX.Common.Helpers;

namespace LANREVEX.Common.WPF.Converters {
  public class TreeViewItemMarginConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      double itemLeftMarginSize, paramsDouble, totalMarginSize;

      // The indent step comes from a double parameter, a numeric string parameter, or 19 when
      // neither is usable.
      if (parameter is double indent) {
        itemLeftMarginSize = indent;
      } else {
        var paramsStr = parameter as string;
        if (paramsStr != null && paramsStr.IsNotBlank() && double.TryParse(paramsStr, out paramsDouble)) {
          itemLeftMarginSize = paramsDouble;
        } else {
          itemLeftMarginSize = 19;
        }
      }

      totalMarginSize = 0;

      // A value that is not a TreeViewItem makes this null, so the loop is skipped and the indent
      // is 0.
      UIElement uiElm = value as TreeViewItem;
      // The start item is not counted, because the parent is fetched before the check. Two
      // ancestor TreeViewItems with the default step give 19 × 2 = 38.
      while (uiElm != null && uiElm.GetType() != typeof(TreeView)) {
        uiElm = (UIElement)VisualTreeHelper.GetParent(uiElm);

        if (uiElm is TreeViewItem)
          totalMarginSize += itemLeftMarginSize;
      }

      // Only the left side is set; top, right and bottom stay 0.
      return new Thickness(totalMarginSize, 0, 0, 0);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
  }
}
