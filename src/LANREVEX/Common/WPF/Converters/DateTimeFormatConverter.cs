/*
 * Formats a bound DateTime as text. A non-blank string converter parameter wins; otherwise the
 * StringFormat dependency property is used.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using LANREVEX.Common.Helpers;

namespace LANREVEX.Common.WPF.Converters {
  public class DateTimeFormatConverter : DependencyObject, IValueConverter {
    /// <summary>
    /// The default gives, for example, 2024/03/05 14:07:09 style output; because this is a
    /// dependency property, it can be bound or overridden per instance in XAML.
    /// </summary>
    public static readonly DependencyProperty StringFormatProperty = DependencyProperty.Register("StringFormat", typeof(string), typeof(DateTimeFormatConverter), new PropertyMetadata("yyyy/MM/dd HH:mm:ss"));

    public string StringFormat {
      get { return (string)GetValue(StringFormatProperty); }
      set { SetValue(StringFormatProperty, value); }
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      if (value is DateTime dt) {
        // A blank or whitespace-only parameter counts as absent, so the StringFormat property is
        // used.
        if (parameter is string p && p.IsNotBlank()) {
          return dt.ToString(p);
        } else {
          return dt.ToString(StringFormat);
        }
      }

      // Anything other than a DateTime, including null, is returned unconverted.
      return value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
      throw new NotSupportedException();
    }
  }
}
