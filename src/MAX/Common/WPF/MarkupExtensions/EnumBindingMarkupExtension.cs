/*
 * Turns an enum type into a list of EnumBindingItem entries when used from XAML. Each entry pairs
 * an enum value with display text taken from Converter, or from the value's ToString when there is
 * no converter. With AllowNull set, an entry with a null Value is added at the front, or at the
 * end when DisplayNullLast is set. EnumBindingItem compares by Value, so a raw enum value bound as
 * the selected item matches its entry.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace MAX.Common.WPF.MarkupExtensions
{
    public class EnumBindingMarkupExtension : MarkupExtension
    {
        public IValueConverter Converter { get; set; }

        public object ConverterParameter { get; set; }

        public Type EnumType { get; set; }

        public bool AllowNull { get; set; } = false;

        public object NullDisplay { get; set; } = string.Empty;

        public bool DisplayNullLast { get; set; } = false;


        public EnumBindingMarkupExtension() { }
        public EnumBindingMarkupExtension(Type enumType) { this.EnumType = enumType; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            #region - Check Properties

            // A missing or non-enum EnumType yields null instead of throwing, so the target
            // receives no list.
            if (this.EnumType == null || !this.EnumType.IsEnum) return null;

            #endregion

            #region - Enumeration

            // Enum.GetValues returns the values ordered by their underlying numeric value, which
            // sets the list order. The converter receives each value with target type object and
            // the current culture.
            var enumValues = Enum.GetValues(this.EnumType).Cast<Enum>().Select(val => new EnumBindingItem()
            {
                Value = val,
                Display = Converter != null ? Converter.Convert(val, typeof(Object), ConverterParameter, CultureInfo.CurrentCulture) : val.ToString()
            }).ToList();

            #endregion

            #region - AllowNull

            if (this.AllowNull)
            {

                object display = this.NullDisplay;
                // The converter is asked for the null text only when NullDisplay is explicitly
                // null. With the default empty string it is never consulted.
                if (Converter != null && this.NullDisplay == null)
                {
                    var convertedDisplay = this.Converter.Convert(null, typeof(Object), this.ConverterParameter, CultureInfo.CurrentCulture);

                    if (convertedDisplay != null && !convertedDisplay.Equals(null))
                        display = convertedDisplay;
                }

                var nullEnum = new EnumBindingItem()
                {
                    Value = null,
                    Display = display
                };

                if (DisplayNullLast) enumValues.Add(nullEnum);
                else enumValues.Insert(0, nullEnum);
            }
            #endregion

            return enumValues;
        }
    }

    /// <summary>
    /// Bindable class wich holds values for display and the value itself
    /// </summary>
    public class EnumBindingItem
    {
        public object Display { get; set; }
        public object Value { get; set; }
        public override string ToString() => (Display != null) ? Display.ToString() : string.Empty;
        /// <summary>
        /// Another item matches on equal Value, and any other object is compared directly with
        /// Value. For example, an item whose Value is null equals null.
        /// </summary>
        public override bool Equals(object obj) => (obj is EnumBindingItem item) ? object.Equals(this.Value, item.Value) : object.Equals(this.Value, obj);
        public override int GetHashCode() => (Value != null) ? Value.GetHashCode() : 0;
    }
}
