using System;
using System.Collections;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MAX.Common.WPF.Interfaces;

namespace MAX.Common.WPF.Helpers
{
    public static class SelectionHelper
    {
        /// <summary>
        /// The selector's own selection where it provides one, else the SelectedItems of a ListBox
        /// or MultiSelector, else the single SelectedItem (nothing when it is null).
        /// </summary>
        public static IEnumerable GetSelectedItems(Selector selector)
        {
            switch (selector)
            {
                case IProvidesSelection provider:
                    return provider.GetSelectedItems();
                case ListBox listBox:
                    return listBox.SelectedItems;
                case MultiSelector multiSelector:
                    return multiSelector.SelectedItems;
                default:
                    return selector.SelectedItem == null ? Array.Empty<object>() : new[] { selector.SelectedItem };
            }
        }
    }
}
