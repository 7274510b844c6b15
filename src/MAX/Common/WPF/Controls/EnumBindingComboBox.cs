/*
 * Fills a ComboBox with one ComboBoxItem per member of EnumType and keeps its selection in sync
 * with SelectedEnum. Setting EnumType rebuilds the items and reapplies SelectedEnum. Setting
 * SelectedEnum selects the item whose tag name equals the value's ToString(). A user's pick is
 * parsed back to an enum value and written to SelectedEnum. Labels come from EnumContentHandler
 * when one is set, otherwise from the member's description or name, and changing the handler
 * relabels the existing items in place.
 */
using MAX.Common.Helpers;
using MAX.Common.Models;
using MAX.Common.WPF.Utilities;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MAX.Common.WPF.Controls
{
    /// <summary>
    /// 绑定枚举类型的下拉框
    /// </summary>
    /// <remarks>插入XAML使用时请注意枚举类型的完整名称（命名空间）</remarks>
    [Obsolete("Use EnumBindingMarkupExtension and EnumBindingExtension instead.")]
    public class EnumBindingComboBox : ComboBox
    {
        public static readonly DependencyProperty EnumTypeProperty = DependencyProperty.Register(
            nameof(EnumType),
            typeof(Type),
            typeof(EnumBindingComboBox),
            new FrameworkPropertyMetadata(null, OnEnumTypeChanged));

        /// <summary>
        /// Two-way by default, so a value written in OnSelectionChanged flows back to the bound
        /// source without extra binding setup.
        /// </summary>
        public static readonly DependencyProperty SelectedEnumProperty = DependencyProperty.Register(
            nameof(SelectedEnum),
            typeof(object),
            typeof(EnumBindingComboBox),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedEnumChanged));

        public static readonly DependencyProperty EnumContentHandlerProperty = DependencyProperty.Register(
            nameof(EnumContentHandler),
            typeof(IEnumContentHandler),
            typeof(EnumBindingComboBox),
            new PropertyMetadata(null, OnEnumContentHandlerChanged));

        /// <summary>
        /// 选中的枚举类型
        /// </summary>
        public Type EnumType
        {
            get => (Type)GetValue(EnumTypeProperty);
            set => SetValue(EnumTypeProperty, value);
        }

        /// <summary>
        /// 选中的枚举
        /// </summary>
        public object SelectedEnum
        {
            get => GetValue(SelectedEnumProperty);
            set => SetValue(SelectedEnumProperty, value);
        }

        /// <summary>
        /// 枚举描述处理器，可用于获取国际化枚举描述
        /// </summary>
        public IEnumContentHandler EnumContentHandler
        {
            get => (IEnumContentHandler)GetValue(EnumContentHandlerProperty);
            set => SetValue(EnumContentHandlerProperty, value);
        }

        private static void OnEnumTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is EnumBindingComboBox enumComboBox)
            {
                enumComboBox.RefreshItems();
            }
        }

        private static void OnSelectedEnumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is EnumBindingComboBox enumComboBox)
            {
                enumComboBox.UpdateSelection();
            }
        }

        private static void OnEnumContentHandlerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is EnumBindingComboBox enumComboBox)
            {
                enumComboBox.UpdateEnumContentHandler();
            }
        }

        private void RefreshItems()
        {
            // With no type, or a type that is not an enum, the existing items are left as they
            // are.
            if (EnumType == null || !EnumType.IsEnum)
            {
                return;
            }

#pragma warning disable CS0618 // 类型或成员已过时
            Items.Clear();

            // Each item's Tag keeps the EnumItem and its Name. Relabeling, selection matching and
            // parsing back all work from that Name, never from the displayed Content.
            foreach (var item in EnumItem.GetEnumItems(EnumType))
            {
                // The label falls back to the member name when NotBlankCheck yields null for the
                // description.
                var comboBoxItem = new ComboBoxItem()
                {
                    Content = item.Description.NotBlankCheck() ?? item.Name,
                    Tag = new EnumBindingItemTag(item, item.Name),
                    ToolTip = item.ToolTip,
                };

                // A handler replaces the description-based label. The enum value it receives is
                // rebuilt from item.Value with Enum.ToObject.
                if (EnumContentHandler != null)
                {
                    var enumInstance = Enum.ToObject(EnumType, item.Value);
                    comboBoxItem.Content = EnumContentHandler.Handle(enumInstance);
                }

                _ = Items.Add(comboBoxItem);
            }
#pragma warning restore CS0618 // 类型或成员已过时

            // Clearing the items drops any selection, so the current SelectedEnum is applied again
            // to the new items.
            UpdateSelection();
        }

        private void UpdateEnumContentHandler()
        {
#pragma warning disable CS0618 // 类型或成员已过时
            // Only Content changes here; Items and the selection stay intact. Removing the handler
            // restores the description-or-name labels.
            if (EnumContentHandler != null)
            {
                foreach (var comboBoxItem in Items.OfType<ComboBoxItem>())
                {
                    if (comboBoxItem.Tag is EnumBindingItemTag tag)
                    {
                        // The value is recovered by parsing the tag's name against EnumType, so
                        // EnumType must still be the type the items were built from.
                        var enumInstance = Enum.Parse(EnumType, tag.Name);
                        comboBoxItem.Content = EnumContentHandler.Handle(enumInstance);
                    }
                }
            }
            else
            {
                foreach (var comboBoxItem in Items.OfType<ComboBoxItem>())
                {
                    if (comboBoxItem.Tag is EnumBindingItemTag tag)
                    {
                        comboBoxItem.Content = tag.Item.Description.NotBlankCheck() ?? tag.Item.Name;
                    }
                }
            }
#pragma warning restore CS0618 // 类型或成员已过时
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);

            if (SelectedItem is ComboBoxItem comboBoxItem)
            {
                if (comboBoxItem.Tag is EnumBindingItemTag tag)
                {
#pragma warning disable CS0618 // 类型或成员已过时
                    // Parsing the tag name back to an enum value and assigning SelectedEnum pushes
                    // the pick to the binding. That assignment runs UpdateSelection, which finds
                    // the same item again.
                    SelectedEnum = Enum.Parse(EnumType, tag.Name);
#pragma warning restore CS0618 // 类型或成员已过时
                }
            }
        }

        private void UpdateSelection()
        {
            // A null SelectedEnum, or a name that matches no item, leaves the current selection
            // unchanged.
            if (SelectedEnum != null)
            {
#pragma warning disable CS0618 // 类型或成员已过时
                // Items are matched by name, so the value's ToString() must equal a member name as
                // stored in the tag.
                var name = SelectedEnum.ToString();
                foreach (var comboBoxItem in Items.OfType<ComboBoxItem>())
                {
                    if (comboBoxItem.Tag is EnumBindingItemTag tag && tag.Name == name)
                    {
                        SelectedItem = comboBoxItem;
                        return;
                    }
                }
#pragma warning restore CS0618 // 类型或成员已过时
            }
        }
    }

    /// <summary>
    /// <see cref="EnumBindingComboBox"/>的选项标记
    /// </summary>
    /// <param name="Item">枚举对象</param>
    /// <param name="Name">枚举名称</param>
    public record EnumBindingItemTag(EnumItem Item, string Name);
}
