/*
 * Attached SelectedEnum property that keeps a Selector's selected value and one bound value in
 * step in both directions. A change to SelectedEnum is written into SelectedValue, and the
 * selector's SelectionChanged handler writes SelectedValue back, so the binding source follows the
 * user's choice.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace MAX.Common.WPF.Extensions
{
    public static class EnumBindingExtension
    {
        #region Public Static Methods

        public static readonly DependencyProperty SelectedEnumProperty =
            DependencyProperty.RegisterAttached("SelectedEnum",
                                                typeof(object),
                                                typeof(EnumBindingExtension),
                                                new FrameworkPropertyMetadata(null,
                                                                              FrameworkPropertyMetadataOptions
                                                                                 .BindsTwoWayByDefault,
                                                                              OnSelectedEnumChanged));

        public static void SetSelectedEnum(DependencyObject element, object value)
        {
            element.SetValue(SelectedEnumProperty, value);
        }

        public static object GetSelectedEnum(DependencyObject element)
        {
            return element.GetValue(SelectedEnumProperty);
        }

        #endregion

        #region Private Static Methods

        static void OnSelectedEnumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is Selector selector)
            {
                // Items are matched through a property named Value, unless the selector already
                // sets its own SelectedValuePath.
                if (string.IsNullOrEmpty(selector.SelectedValuePath))
                    selector.SelectedValuePath = "Value";

                selector.SelectedValue = e.NewValue;

                // This callback runs on every change, so removing the handler before adding it
                // keeps exactly one handler per selector.
                selector.SelectionChanged -= Selector_SelectionChanged;
                selector.SelectionChanged += Selector_SelectionChanged;
            }
        }

        static void Selector_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is Selector selector)
            {
                var value = selector.SelectedValue;
                // If the value equals the current one, no change callback fires, so this cannot
                // loop. Under the two-way default, the new value is pushed to the bound source.
                SetSelectedEnum(selector, value);
            }
        }

        #endregion
    }
}
