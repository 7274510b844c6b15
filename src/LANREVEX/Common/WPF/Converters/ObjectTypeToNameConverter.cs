/*
 * Gives a display name for an object or a Type. For a Type, it uses the type's
 * DisplayNameAttribute if present, otherwise the type name. For an instance whose ToString carries
 * no information of its own, it does the same; otherwise it returns the instance unchanged.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

using LANREVEX.Common.WPF.Helpers;

namespace LANREVEX.Common.WPF.Converters
{
  ///<summary>
  /// 将object的类型或者类型输出其DisplayName属性
  /// 
  /// 使用string.IsNullOrEmpty判断，是因为导航条导航中间部分，Content可能是空的。
  ///</summary>
  public class ObjectTypeToNameConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (value != null)
      {
        //如果是类型
        if (value is Type)
        {
          var type = (Type)value;
          // Only attributes declared on the type itself are read (inherit is false), so a
          // DisplayName on a base class is not used.
          var displayAttr = type.GetCustomAttributes(false).OfType<DisplayNameAttribute>().FirstOrDefault();
          // Without the attribute, the short Name is returned, not the full namespace-qualified
          // name.
          return displayAttr == null ? type.Name : displayAttr.DisplayName;
        }
        else
        {
          var type = value.GetType();
          var strValue = value.ToString();
          // Object.ToString by default returns the type's full name, which matches
          // UnderlyingSystemType.ToString(), so this catches types that do not override ToString
          // as well as empty text.
          if (string.IsNullOrEmpty(strValue) || strValue == type.UnderlyingSystemType.ToString())
          {
            var displayAttr = type.GetCustomAttributes(false).OfType<DisplayNameAttribute>().FirstOrDefault();
            return displayAttr == null ? type.Name : displayAttr.DisplayName;
          }
          else
          {
            // The object itself is returned, not its string, so the binding target decides how to
            // render it.
            return value;
          }
        }
      }
      // A null value stays null.
      return null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}
