using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using MAX.Common.WPF.Enums;

namespace LANREVEX.Common.WPF.Converters {
  public class TitleContentPaddingConverter : IMultiValueConverter {
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
      // Each of the three inputs must have the expected type; a mismatch or a missing binding
      // value yields zero padding.
      var placementType = values[0]; if (placementType is TitlePlacementType == false) { return new Thickness(); } else { placementType = (TitlePlacementType)placementType; }
      var containerPadding = values[1]; if (containerPadding is Thickness == false) { return new Thickness(); } else { containerPadding = (Thickness)containerPadding; }
      var titlePadding = values[2]; if (titlePadding is Thickness == false) { return new Thickness(); } else { titlePadding = (Thickness)titlePadding; }

      // Left placement uses the title padding, Top the container padding; other placements get
      // none.
      switch ((TitlePlacementType)placementType) {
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
