/*
 * Picks a padding from a three-value multi-binding: the title placement, the container padding and
 * the title padding. Left placement uses the title padding, Top uses the container padding, and
 * other placements get zero.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using MAX.Common.WPF.Enums;

namespace LANREVEX.Common.WPF.Converters {
  public class TitleContentPaddingConverter : IMultiValueConverter {
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
      // The values array is indexed directly, so the binding must supply at least three values; a
      // value of the wrong type gives zero padding.
      if (values[0] is not TitlePlacementType placementType) { return new Thickness(); }
      if (values[1] is not Thickness containerPadding) { return new Thickness(); }
      if (values[2] is not Thickness titlePadding) { return new Thickness(); }

      switch (placementType) {
        case TitlePlacementType.Left:
          return titlePadding;
        case TitlePlacementType.Top:
          return containerPadding;
        default:
          return new Thickness();
      }
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) { throw new NotImplementedException(); }
  }
}
