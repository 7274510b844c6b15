/*
 * Describes a menu as a tree of ContextMenuModelItem entries and builds WPF menus from it.
 * CreateContextMenu, CreateMenu and AssignMenu each pass the top-level Items to AddItems, which
 * calls AddItem for each entry. AddItem turns a null entry into a Separator. Otherwise it builds a
 * MenuItem, raises BeforeAddItem, recurses into the item's Children and then attaches it. Both
 * classes implement IList by forwarding to their own list, so menus can be written with collection
 * initializers and indexers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using MAX.Common.Commands;
using MAX.Common.Models;
using MAX.Common.WPF.Controls;
using MAX.Common.WPF.Helpers;

namespace MAX.Common.WPF.Models
{

    public class ContextMenuModel : BindModelBase, IList<ContextMenuModelItem>
    {
        /// <summary>
        /// Raised once for every MenuItem built, but not for separators. It fires after the item's
        /// properties, bindings and icon are set, and before its children are added and it joins
        /// its parent.
        /// </summary>
        public event TypedEventHandler<MenuItem, ContextMenuModelItem> BeforeAddItem;

        public ContextMenuModel() { }
        /// <summary>
        /// The given list becomes Items itself, not a copy, so later changes to it show up in menus
        /// built afterwards. A null list makes building throw when Items is enumerated.
        /// </summary>
        public ContextMenuModel(List<ContextMenuModelItem> items) { Items = items; }

        public List<ContextMenuModelItem> Items { get; } = new List<ContextMenuModelItem>();

        #region - Methods

        /// <summary>
        /// Each call builds new controls from the current model, so the menu reflects the items as
        /// they are at that moment.
        /// </summary>
        public ContextMenu CreateContextMenu()
        {
            ContextMenu cm = new ContextMenu();
            AddItems( cm, Items );
            return cm;
        }

        public Menu CreateMenu()
        {
            Menu cm = new Menu();
            AddItems( cm, Items );
            return cm;
        }

        /// <param name="clear">If true current items will removed</param>
        public void AssignMenu(Menu menu, bool clear = true)
        {
            if ( clear ) menu.Items.Clear();
            AddItems( menu, Items );
        }

        protected virtual void AddItems(ItemsControl parent, List<ContextMenuModelItem> items)
        {
            foreach ( ContextMenuModelItem item in items ) AddItem( parent, item );
        }

        protected virtual void AddItem(ItemsControl parent, ContextMenuModelItem item)
        {
            // A null entry marks a separator line.
            if ( item == null )
            {
                parent.Items.Add( new Separator() );
            }
            else
            {
                MenuItem mi = new MenuItem
                {
                    Header = item.Header,
                    IsEnabled = item.IsEnabled,
                    Visibility = item.IsVisible.ToVisibility( false ),
                    IsCheckable = item.IsCheckable,
                    Command = item.Command,
                    InputGestureText = item.InputGestureText,
                    Tag = item.Tag,
                };

                // SetBinding replaces the local IsChecked or IsEnabled value set above, so a
                // binding takes precedence over the plain flag.
                if ( item.IsCheckedBinding != null )
                   mi.SetBinding( MenuItem.IsCheckedProperty, item.IsCheckedBinding );
                if ( item.IsEnabledBinding != null )
                    mi.SetBinding( MenuItem.IsEnabledProperty, item.IsEnabledBinding );

                mi.Icon = HandleIcon( item, item.IconGlyph );
                BeforeAddItem?.Invoke( mi, item );
                // Children are built into the MenuItem before it is attached, recursing to any
                // depth of submenus.
                AddItems( mi, item.Children );
                parent.Items.Add( mi );
            }
        }

        /// <summary>
        /// A string becomes a FontIcon built from the glyph text. Any other object, including null,
        /// is used as the icon unchanged. Being virtual, it can be overridden to handle other icon
        /// types.
        /// </summary>
        public virtual object HandleIcon(ContextMenuModelItem item, object icon)
        {
            if (icon is string glyph) return new FontIcon(glyph);
            return icon;
        }
        #endregion

        #region - IList ( & ICollection & IEnumerable )

        public int IndexOf(ContextMenuModelItem item) => Items.IndexOf(item);
        public void Insert(int index, ContextMenuModelItem item) => Items.Insert(index, item);
        public void RemoveAt(int index) => Items.RemoveAt(index);

        public void Add(ContextMenuModelItem item) => Items.Add(item);
        public void Clear() => Items.Clear();
        public bool Contains(ContextMenuModelItem item) => Items.Contains(item);
        public void CopyTo(ContextMenuModelItem[] array, int arrayIndex) => Items.CopyTo(array, arrayIndex);

        public bool Remove(ContextMenuModelItem item) => Items.Remove(item);

        public int Count => Items.Count;
        public bool IsReadOnly => false;

        public ContextMenuModelItem this[int index] { get => Items[index]; set => Items[index] = value; }


        public IEnumerator<ContextMenuModelItem> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => Items.GetEnumerator();

        #endregion
    }

    /// <summary>
    /// A single menu entry whose IList members work on Children, so submenu entries can be listed
    /// inside its initializer.
    /// </summary>
    public class ContextMenuModelItem : IList<ContextMenuModelItem>
    {
        /// <summary>
        /// The action is always wrapped in a MethodCommand, even when it is null. Children stays
        /// the empty list from its initializer.
        /// </summary>
        public ContextMenuModelItem(string header, object iconGlyph, Action action = null)
        {
            Header = header;
            IconGlyph = iconGlyph;
            Command = new MethodCommand(action);
            IsEnabled = true;
            IsVisible = true;
        }
        public ContextMenuModelItem(string header, object iconGlyph, ICommand command = null)
        {
            Header = header;
            IconGlyph = iconGlyph;
            Command = command;
            IsEnabled = true;
            IsVisible = true;
        }

        public ContextMenuModelItem(string header, object iconGlyph, List<ContextMenuModelItem> children)
        {
            Header = header;
            IconGlyph = iconGlyph;
            Command = null;
            IsEnabled = true;
            IsVisible = true;
            Children = children ?? new List<ContextMenuModelItem>();
        }

        /// <summary>
        /// A null children argument is replaced by an empty list, so Children is never null after
        /// any constructor.
        /// </summary>
        public ContextMenuModelItem(string header, object iconGlyph, ICommand command = null, bool isEnabled = true, bool isVisible = true, List<ContextMenuModelItem> children = null)
        {
            Header = header;
            IconGlyph = iconGlyph;
            Command = command;
            IsEnabled = isEnabled;
            IsVisible = isVisible;
            Children = children ?? new List<ContextMenuModelItem>();
        }

        #region - Properties

        public string Header { get; set; }

        public object IconGlyph { get; set; }

        public ICommand Command { get; set; }
        public bool IsEnabled { get; set; }
        public bool IsVisible { get; set; }

        public string InputGestureText { get; set; }
        public bool IsCheckable { get; set; }

        public BindingBase IsCheckedBinding { get; set; }
        public BindingBase IsEnabledBinding { get; set; }

        /// <summary>
        /// Get-only, so only constructors can replace the list. Elsewhere it is changed through the
        /// IList members or directly.
        /// </summary>
        public List<ContextMenuModelItem> Children { get; } = new List<ContextMenuModelItem>();
        public object Tag { get; set; }

        #endregion

        #region - IList ( & ICollection & IEnumerable )

        public int IndexOf(ContextMenuModelItem item) => Children.IndexOf(item);
        public void Insert(int index, ContextMenuModelItem item) => Children.Insert(index, item);
        public void RemoveAt(int index) => Children.RemoveAt(index);

        public void Add(ContextMenuModelItem item) => Children.Add(item);
        public void Clear() => Children.Clear();
        public bool Contains(ContextMenuModelItem item) => Children.Contains(item);
        public void CopyTo(ContextMenuModelItem[] array, int arrayIndex) => Children.CopyTo(array, arrayIndex);

        public bool Remove(ContextMenuModelItem item) => Children.Remove(item);

        public int Count => Children.Count;
        public bool IsReadOnly => false;

        public ContextMenuModelItem this[int index] { get => Children[index]; set => Children[index] = value; }

        public IEnumerator<ContextMenuModelItem> GetEnumerator() => Children.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => Children.GetEnumerator();
        #endregion
    }
}
