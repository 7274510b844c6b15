/*
 * A content control that adds a title, which can be any object, beside its content, with width,
 * alignment, placement and padding settings for that title. The class holds only dependency
 * properties and their wrappers, and none of its code reads them. They take effect only through
 * bindings in the style that the static constructor makes WPF look up.
 */
using MAX.Common.WPF.Enums;
using System.Windows;
using System.Windows.Controls;

namespace MAX.Common.WPF.Controls
{
    /// <summary>
    /// 标题内容控件 - 允许在内容上方或左侧显示标题
    /// </summary>
    public class TitleContent : ContentControl
    {
        /// <summary>
        /// Overriding DefaultStyleKey makes WPF look for the implicit style keyed by
        /// typeof(TitleContent) in theme resources instead of ContentControl's. Without a matching
        /// style, the control renders like a plain ContentControl and ignores the title settings.
        /// </summary>
        static TitleContent()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TitleContent),
                new FrameworkPropertyMetadata(typeof(TitleContent)));
        }

        // 依赖属性

        // 标题内容
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(
                "Title",
                typeof(object),
                typeof(TitleContent));

        // 标题宽度
        public static readonly DependencyProperty TitleWidthProperty =
            DependencyProperty.Register(
                "TitleWidth",
                typeof(double),
                typeof(TitleContent),
                new PropertyMetadata(Utilities.ValueBoxes.DoubleNaNBox));

        // 标题水平对齐
        public static readonly DependencyProperty TitleHorizontalAlignmentProperty =
            DependencyProperty.Register(
                "TitleHorizontalAlignment",
                typeof(HorizontalAlignment),
                typeof(TitleContent),
                new PropertyMetadata(Utilities.ValueBoxes.HorizontalAlignmentLeftBox));

        // 标题垂直对齐
        public static readonly DependencyProperty TitleVerticalAlignmentProperty =
            DependencyProperty.Register(
                "TitleVerticalAlignment",
                typeof(VerticalAlignment),
                typeof(TitleContent),
                new PropertyMetadata(Utilities.ValueBoxes.VerticalAlignmentTopBox));

        // 标题位置
        public static readonly DependencyProperty PlacementProperty =
            DependencyProperty.Register(
                "Placement",
                typeof(TitlePlacementType),
                typeof(TitleContent),
                new PropertyMetadata(TitlePlacementType.Top));

        // 顶部标题内边距
        public static readonly DependencyProperty TopTitlePaddingProperty =
            DependencyProperty.Register(
                "TopTitlePadding",
                typeof(Thickness),
                typeof(TitleContent),
                new PropertyMetadata(new Thickness(7, 2, 0, 1)));

        // 左侧标题内边距
        public static readonly DependencyProperty LeftTitlePaddingProperty =
            DependencyProperty.Register(
                "LeftTitlePadding",
                typeof(Thickness),
                typeof(TitleContent),
                new PropertyMetadata(new Thickness(0, 0, 6, 0)));

        // 属性访问器

        // 标题内容
        public object Title
        {
            // These wrappers only forward to GetValue and SetValue. XAML and bindings set the
            // dependency properties directly and skip these setters, so logic added here would not
            // run for them. Title registers no metadata, so it starts as null.
            get { return GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        // 标题宽度
        public double TitleWidth
        {
            // TitleWidth defaults to NaN, which WPF sizing treats as automatic width rather than
            // zero.
            get { return (double)GetValue(TitleWidthProperty); }
            set { SetValue(TitleWidthProperty, value); }
        }

        // 标题水平对齐
        public HorizontalAlignment TitleHorizontalAlignment
        {
            get { return (HorizontalAlignment)GetValue(TitleHorizontalAlignmentProperty); }
            set { SetValue(TitleHorizontalAlignmentProperty, value); }
        }

        // 标题垂直对齐
        public VerticalAlignment TitleVerticalAlignment
        {
            get { return (VerticalAlignment)GetValue(TitleVerticalAlignmentProperty); }
            set { SetValue(TitleVerticalAlignmentProperty, value); }
        }

        // 标题位置
        public TitlePlacementType Placement
        {
            // Placement defaults to Top, and TitlePlacementType offers only Left and Top.
            get { return (TitlePlacementType)GetValue(PlacementProperty); }
            set { SetValue(PlacementProperty, value); }
        }

        // 顶部标题内边距
        public Thickness TopTitlePadding
        {
            // Thickness order is left, top, right, bottom. The top-title default is therefore 7
            // left, 2 top, 0 right and 1 bottom, and LeftTitlePadding's default leaves 6 on the
            // right side only.
            get { return (Thickness)GetValue(TopTitlePaddingProperty); }
            set { SetValue(TopTitlePaddingProperty, value); }
        }

        // 左侧标题内边距
        public Thickness LeftTitlePadding
        {
            get { return (Thickness)GetValue(LeftTitlePaddingProperty); }
            set { SetValue(LeftTitlePaddingProperty, value); }
        }
    }
}
