/*
 * Formats Key as a composite format string with up to five arguments when the XAML is loaded, and
 * returns the UndefinedString resource when Key is null.
 */
using System;
using System.Windows.Markup;
using MAX.Common.WPF.Properties;

namespace MAX.Common.WPF.MarkupExtensions
{
    public class StringFormatMarkupExtension : MarkupExtension
    {
        public string Key { get; set; }

        public object Arg1 { get; set; }
        public object Arg2 { get; set; }
        public object Arg3 { get; set; }
        public object Arg4 { get; set; }
        public object Arg5 { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Key is the format text itself, not a lookup name. A placeholder beyond {4} throws
            // FormatException.
            return Key != null ? string.Format( Key, Arg1, Arg2, Arg3, Arg4, Arg5 ) : Resources.UndefinedString;
        }
    }
}
