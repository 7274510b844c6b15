/*
 * Holds preboxed objects for common bool, int, double and float values and common WPF enum values.
 * The lookup methods map a value to its shared box, so code that needs an object, such as a
 * dependency property default or a SetValue argument, does not allocate a new box on each call.
 * Boxed value types cannot be changed through an object reference, so sharing one box between
 * callers is harmless. Two boxes compare by value with Equals, but reference equality holds only
 * when both came from the same field here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace MAX.Common.WPF.Utilities;

/// <summary>
/// Value boxing allows to avoid dynamic memory allocation by boxing
/// a value type once, and then reusing that box.
/// </summary>
public static class ValueBoxes
{
    /// <summary>
    /// BooleanBox returns one of these two, so ReferenceEquals(BooleanBox(true), TrueBox) is true.
    /// </summary>
    public static readonly object TrueBox = true;
    public static readonly object FalseBox = false;
    public static readonly object IntNeg1Box = -1;
    /// <summary>
    /// The integer boxes are typed as int. Int0Box.Equals(Double0Box) is false because the boxed
    /// types differ, so match the box type to the property type.
    /// </summary>
    public static readonly object Int0Box = 0;
    public static readonly object Int1Box = 1;
    public static readonly object Int2Box = 2;
    public static readonly object Int3Box = 3;
    public static readonly object Int5Box = 5;
    public static readonly object Int10Box = 10;
    public static readonly object Int99Box = 99;
    public static readonly object Int100Box = 100;
    /// <summary>
    /// double.Equals treats NaN as equal to itself, so DoubleNaNBox.Equals(double.NaN) is true even
    /// though NaN == NaN is false.
    /// </summary>
    public static readonly object DoubleNaNBox = double.NaN;
    public static readonly object DoublePositiveInfinityBox = double.PositiveInfinity;
    public static readonly object DoubleNegativeInfinityBox = double.NegativeInfinity;
    public static readonly object DoubleNeg1Box = -1.0;
    public static readonly object Double0Box = 0.0;
    public static readonly object Double01Box = 0.1;
    public static readonly object Double05Box = 0.5;
    public static readonly object Double1Box = 1.0;
    public static readonly object Double2Box = 2.0;
    public static readonly object Double10Box = 10.0;
    public static readonly object Double20Box = 20.0;
    public static readonly object Double50Box = 50.0;
    public static readonly object Double100Box = 100.0;
    public static readonly object Double200Box = 200.0;
    public static readonly object Double300Box = 300.0;
    /// <summary>
    /// These are float boxes; Float1Box.Equals(Double1Box) is false, so a double property needs the
    /// Double boxes.
    /// </summary>
    public static readonly object Float0Box = 0.0f;
    public static readonly object Float1Box = 1.0f;
    public static readonly object FloatNeg1Box = -1.0f;
    public static readonly object FloatNaNBox = float.NaN;
    public static readonly object FloatPositiveInfinityBox = float.PositiveInfinity;
    public static readonly object FloatNegativeInfinityBox = float.NegativeInfinity;
    /// <summary>
    /// Only orientation, visibility, alignment, text alignment and placement values have lookup
    /// helpers; the numeric boxes are used by field name.
    /// </summary>
    public static readonly object HorizontalBox = Orientation.Horizontal;
    public static readonly object VerticalBox = Orientation.Vertical;
    public static readonly object VisibleBox = Visibility.Visible;
    public static readonly object HiddenBox = Visibility.Hidden;
    public static readonly object CollapsedBox = Visibility.Collapsed;
    public static readonly object HorizontalAlignmentLeftBox = HorizontalAlignment.Left;
    public static readonly object HorizontalAlignmentCenterBox = HorizontalAlignment.Center;
    public static readonly object HorizontalAlignmentRightBox = HorizontalAlignment.Right;
    public static readonly object HorizontalAlignmentStretchBox = HorizontalAlignment.Stretch;
    public static readonly object VerticalAlignmentTopBox = VerticalAlignment.Top;
    public static readonly object VerticalAlignmentCenterBox = VerticalAlignment.Center;
    public static readonly object VerticalAlignmentBottomBox = VerticalAlignment.Bottom;
    public static readonly object VerticalAlignmentStretchBox = VerticalAlignment.Stretch;
    public static readonly object TextAlignmentLeftBox = TextAlignment.Left;
    public static readonly object TextAlignmentCenterBox = TextAlignment.Center;
    public static readonly object TextAlignmentRightBox = TextAlignment.Right;
    public static readonly object TextAlignmentJustifyBox = TextAlignment.Justify;
    public static readonly object PlacementBottomBox = PlacementMode.Bottom;
    public static readonly object PlacementRightBox = PlacementMode.Right;
    public static readonly object PlacementLeftBox = PlacementMode.Left;
    public static readonly object PlacementTopBox = PlacementMode.Top;
    public static readonly object PlacementCenterBox = PlacementMode.Center;
    public static readonly object PlacementMouseBox = PlacementMode.Mouse;
    public static readonly object PlacementRelativeBox = PlacementMode.Relative;
    public static readonly object PlacementAbsoluteBox = PlacementMode.Absolute;

    public static object BooleanBox(bool value)
    {
        // No allocation happens; every call returns one of the two shared objects.
        return value ? ValueBoxes.TrueBox : ValueBoxes.FalseBox;
    }

    public static object OrientationBox(Orientation value)
    {
        // Any value other than Horizontal, including an undefined cast such as (Orientation)5,
        // yields VerticalBox. The switch-based helpers below throw in that case instead.
        return value == Orientation.Horizontal ? HorizontalBox : VerticalBox;
    }

    public static object VisibilityBox(Visibility value)
    {
        // An undefined value such as (Visibility)3 throws ArgumentOutOfRangeException, carrying
        // the offending value.
        return value switch
        {
            Visibility.Visible => VisibleBox,
            Visibility.Hidden => HiddenBox,
            Visibility.Collapsed => CollapsedBox,
            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null),
        };
    }

    public static object HorizontalAlignmentBox(HorizontalAlignment value)
    {
        // Each of the four defined members has its own box; any other value throws.
        return value switch
        {
            HorizontalAlignment.Left => HorizontalAlignmentLeftBox,
            HorizontalAlignment.Center => HorizontalAlignmentCenterBox,
            HorizontalAlignment.Right => HorizontalAlignmentRightBox,
            HorizontalAlignment.Stretch => HorizontalAlignmentStretchBox,
            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null),
        };
    }

    public static object VerticalAlignmentBox(VerticalAlignment value)
    {
        // Same mapping rule as the horizontal helper: the four defined members map to boxes, and
        // anything else throws.
        return value switch
        {
            VerticalAlignment.Top => VerticalAlignmentTopBox,
            VerticalAlignment.Center => VerticalAlignmentCenterBox,
            VerticalAlignment.Bottom => VerticalAlignmentBottomBox,
            VerticalAlignment.Stretch => VerticalAlignmentStretchBox,
            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null),
        };
    }

    public static object TextAlignmentBox(TextAlignment value)
    {
        // TextAlignment values outside Left, Center, Right and Justify throw rather than falling
        // back to a default box.
        return value switch
        {
            TextAlignment.Left => TextAlignmentLeftBox,
            TextAlignment.Center => TextAlignmentCenterBox,
            TextAlignment.Right => TextAlignmentRightBox,
            TextAlignment.Justify => TextAlignmentJustifyBox,
            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null),
        };
    }

    public static object PlacementModeBox(PlacementMode value)
    {
        // Only these eight placement modes have boxes. Any other PlacementMode, such as MousePoint
        // or Custom, reaches the discard arm and throws.
        return value switch
        {
            PlacementMode.Bottom => PlacementBottomBox,
            PlacementMode.Right => PlacementRightBox,
            PlacementMode.Left => PlacementLeftBox,
            PlacementMode.Top => PlacementTopBox,
            PlacementMode.Center => PlacementCenterBox,
            PlacementMode.Mouse => PlacementMouseBox,
            PlacementMode.Relative => PlacementRelativeBox,
            PlacementMode.Absolute => PlacementAbsoluteBox,
            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null),
        };
    }
}
