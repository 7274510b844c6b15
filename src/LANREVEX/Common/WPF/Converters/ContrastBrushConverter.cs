/*
 * Picks a contrasting brush for a colour bound from XAML, using the DarkBrush and LightBrush set
 * on the converter. The colour can arrive as a SolidColorBrush, a WPF Color or a
 * System.Drawing.Color. All three go to the same GetContrastColorBrush helper.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using LANREVEX.Common.WPF.Helpers;

namespace LANREVEX.Common.WPF.Converters {
  /// <summary>
  /// Derives from DependencyObject so DarkBrush and LightBrush can be dependency properties, set or
  /// bound in XAML.
  /// </summary>
  public class ContrastBrushConverter : DependencyObject, IValueConverter {
    /// <summary>
    /// Both brushes default to null, so they should be set wherever the converter is declared.
    /// </summary>
    public static readonly DependencyProperty LightBrushProperty = DependencyProperty.Register("LightBrush", typeof(Brush), typeof(ContrastBrushConverter), new PropertyMetadata(null));
    public static readonly DependencyProperty DarkBrushProperty = DependencyProperty.Register("DarkBrush", typeof(Brush), typeof(ContrastBrushConverter), new PropertyMetadata(null));

    public Brush DarkBrush {
      get { return (Brush)GetValue(DarkBrushProperty); }
      set { SetValue(DarkBrushProperty, value); }
    }

    public Brush LightBrush {
      get { return (Brush)GetValue(LightBrushProperty); }
      set { SetValue(LightBrushProperty, value); }
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      if (value is SolidColorBrush brush) {
        // Only the brush's Color is passed on; its opacity and any transform are not used.
        return brush.Color.GetContrastColorBrush(DarkBrush, LightBrush);
      } else if (value is System.Drawing.Color drawingColor) {
        return drawingColor.GetContrastColorBrush(DarkBrush, LightBrush);
      } else if (value is Color color) {
        return color.GetContrastColorBrush(DarkBrush, LightBrush);
      }

      // Null and any other value type fall back to black instead of throwing.
      return System.Windows.Media.Brushes.Black;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
      throw new NotSupportedException();
    }
  }
}
