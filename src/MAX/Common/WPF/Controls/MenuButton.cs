/*
 * A button that opens its own ContextMenu when released with the left button (through OnClick) or
 * the right button. The menu is placed relative to the button at PlacementMode and opens only if
 * at least one MenuItem in it is Visible. HideMenu closes it again.
 */
using MAX.Common.WPF.Utilities;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;

namespace MAX.Common.WPF.Controls
{
    /// <summary>
    /// 点击显示菜单的按钮
    /// </summary>
    /// <remarks>
    /// 一般情况只需要绑定<see cref="Button.ContextMenu"/>，该菜单将附加到此按钮上，并会在左键或右键按起时打开。
    /// </remarks>
    public class MenuButton : Button
    {
        /// <summary>
        /// 菜单打开位置
        /// </summary>
        public PlacementMode PlacementMode
        {
            get => (PlacementMode)GetValue(PlacementModeProperty);
            set => SetValue(PlacementModeProperty, value);
        }

        /// <summary>
        /// 打开位置依赖属性
        /// </summary>
        public static readonly DependencyProperty PlacementModeProperty =
            DependencyProperty.Register(
                nameof(PlacementMode),
                typeof(PlacementMode),
                typeof(MenuButton),
                new PropertyMetadata(ValueBoxes.PlacementBottomBox));

        /// <summary>
        /// 点击左键时打开菜单
        /// </summary>
        protected override void OnClick()
        {
            base.OnClick();
            ShowMenu();
        }

        /// <summary>
        /// 点击右键时打开菜单
        /// </summary>
        protected override void OnMouseRightButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseRightButtonUp(e);
            // Marking the event handled stops it from bubbling further up the element tree once
            // this button has shown the menu.
            e.Handled = true;
            ShowMenu();
        }

        protected override void OnPreviewMouseRightButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseRightButtonUp(e);
        }

        /// <summary>
        /// 打开菜单（仅包含显示的菜单项时打开）
        /// </summary>
        public void ShowMenu()
        {
            if (ContextMenu is { } menu)
            {
                // A ContextMenu lives in a popup outside the visual tree and does not inherit the
                // button's DataContext. Copying it lets bindings inside the menu resolve.
                menu.DataContext = DataContext;
                menu.PlacementTarget = this;
                menu.Placement = PlacementMode;
                var found = false;
                // Only MenuItem entries count here. Separators or other item types never make the
                // menu open, and a menu whose items are all Hidden or Collapsed stays shut.
                foreach (var item in menu.Items.OfType<MenuItem>())
                {
                    if (item.Visibility == Visibility.Visible)
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    menu.IsOpen = true;
                }
            }
        }

        /// <summary>
        /// 关闭菜单
        /// </summary>
        public void HideMenu()
        {
            if (ContextMenu is { } menu)
            {
                menu.IsOpen = false;
            }
        }
    }
}
