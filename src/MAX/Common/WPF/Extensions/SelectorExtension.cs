/*
 * Attached properties for a Selector that run a command on selection change, copy the current
 * selection into a supplied list, and move item selection from mouse press to mouse release. Each
 * property's change callback removes and re-adds static event handlers on the selector. Those
 * handlers read the attached values back from the sender when events arrive. The mouse-up option
 * works as a pair: the left-button preview press is swallowed, then the release selects the item
 * under the pointer.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using MAX.Common.WPF.Helpers;

namespace MAX.Common.WPF.Extensions
{
    internal class SelectorExtension
    {
        public static readonly DependencyProperty SelectionChangedCommandProperty =
            DependencyProperty.RegisterAttached("SelectionChangedCommand",
                                                typeof(ICommand),
                                                typeof(SelectorExtension),
                                                new PropertyMetadata(null,
                                                                     OnSelectionChangedCommandChanged));

        public static readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.RegisterAttached("SelectedItems",
                                                typeof(IList),
                                                typeof(SelectorExtension),
                                                new PropertyMetadata(null,
                                                                     OnSelectedItemsChanged));

        public static readonly DependencyProperty ShouldSelectItemOnMouseUpProperty =
            DependencyProperty.RegisterAttached("ShouldSelectItemOnMouseUp",
                                                typeof(bool),
                                                typeof(SelectorExtension),
                                                new PropertyMetadata(false,
                                                                     HandleShouldSelectItemOnMouseUpChange));

        public static ICommand GetSelectionChangedCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(SelectionChangedCommandProperty);
        }

        public static void SetSelectionChangedCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(SelectionChangedCommandProperty, value);
        }

        static void OnSelectionChangedCommandChanged(DependencyObject     d,
                                                     DependencyPropertyChangedEventArgs e)
        {
            if (d is Selector selector)
            {
                // Removing first means a replaced command never leaves two handlers, and setting
                // null or a value that is not a command detaches the handler entirely.
                selector.SelectionChanged -= Selector_SelectionChanged;
                if (e.NewValue is ICommand)
                    selector.SelectionChanged += Selector_SelectionChanged;
            }
        }

        static void Selector_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The command is looked up at event time and executed with the selector itself as its
            // parameter, not the event arguments.
            GetSelectionChangedCommand(sender as DependencyObject)
               ?.Execute(sender);
        }

        public static IList GetSelectedItems(DependencyObject obj)
        {
            return (IList)obj.GetValue(SelectedItemsProperty);
        }

        public static void SetSelectedItems(DependencyObject obj, IList value)
        {
            obj.SetValue(SelectedItemsProperty, value);
        }

        static void OnSelectedItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is Selector selector)
            {
                // The handler is detached for an old list and attached for a new one, so swapping
                // one list for another keeps a single handler, and setting null detaches it.
                if (e.OldValue is IList)
                    selector.SelectionChanged -= Selector_SelectionChangedToSelectedItems;

                if (e.NewValue is IList)
                    selector.SelectionChanged += Selector_SelectionChangedToSelectedItems;
            }
        }

        static void Selector_SelectionChangedToSelectedItems(object sender, SelectionChangedEventArgs e)
        {
            var list = GetSelectedItems((DependencyObject)sender);

            if (list == null)
                return;

            if (sender is Selector selector)
            {
                var selectedItems = SelectionHelper.GetSelectedItems(selector);
                // The supplied list is filled in place rather than replaced, so its owner sees a
                // Clear followed by one Add per selected item, with null entries skipped. Changes
                // flow only from selector to list; editing the list does not change the selection
                // here.
                list.Clear();
                foreach (var selectedItem in selectedItems)
                    if (selectedItem != null)
                        list.Add(selectedItem);
            }
        }

        public static void SetShouldSelectItemOnMouseUp(DependencyObject element, bool value)
        {
            element.SetValue(ShouldSelectItemOnMouseUpProperty, value);
        }

        public static bool GetShouldSelectItemOnMouseUp(DependencyObject element)
        {
            return (bool)element.GetValue(ShouldSelectItemOnMouseUpProperty);
        }

        static void HandleShouldSelectItemOnMouseUpChange(DependencyObject            d,
                                                          DependencyPropertyChangedEventArgs e)
        {
            if (d is Selector selector)
            {
                // Both handlers are removed before any are re-added, so the pair is never attached
                // twice or left half attached.
                selector.PreviewMouseDown -= HandleSelectPreviewMouseDown;
                selector.MouseUp          -= HandleSelectMouseUp;

                if (e.NewValue is bool boolean
                 && boolean)
                {
                    selector.PreviewMouseDown += HandleSelectPreviewMouseDown;
                    selector.MouseUp          += HandleSelectMouseUp;
                }
            }
        }

        static void HandleSelectMouseUp(object sender, MouseButtonEventArgs e)
        {
            var selector = (Selector)sender;

            if (e.ChangedButton == MouseButton.Left)
                if (e.OriginalSource is Visual visual)
                {
                    // ContainerFromElement maps the clicked visual to the item container that
                    // holds it, or returns null for clicks outside any item.
                    var container = selector.ContainerFromElement(visual);
                    if (container != null)
                    {
                        // IndexFromContainer gives -1 for a container this generator does not own,
                        // and the check below skips that case.
                        var pos = selector.ItemContainerGenerator.IndexFromContainer(container);
                        if (pos >= 0)
                            selector.SelectedIndex = pos;
                    }
                }
        }

        static void HandleSelectPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Left presses outside a scrollbar are marked handled so the selector does not select
            // on press. Presses on a scrollbar pass through so it can still be dragged, and other
            // buttons are never handled here.
            var scrollBar = ViewHelper.FindVisualParent<ScrollBar>((DependencyObject)e.OriginalSource);
            if (scrollBar == null)
                e.Handled = e.ChangedButton == MouseButton.Left;
        }
    }
}
