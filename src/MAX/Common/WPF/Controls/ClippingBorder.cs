/*
 * Clips its child to a rounded rectangle that follows the border's inner corner. Each render
 * updates one cached RectangleGeometry from CornerRadius, BorderThickness and the child's
 * RenderSize, then assigns it to the child's Clip. Swapping Child puts back the Clip value the
 * departing child had locally before it was added.
 */
using System;
using System.Linq;
using MAX.Common.WPF.Utilities;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Runtime.CompilerServices;

namespace MAX.Common.WPF.Controls
{
    /// <summary>
    /// 裁剪内部子元素的边框
    /// </summary>
    public class ClippingBorder : Border
    {
        /// <summary>
        /// 旧裁剪值，用于恢复之前的裁剪值
        /// </summary>
        private object? oldClip;

        protected override void OnRender(DrawingContext dc)
        {
            OnApplyChildClip();
            base.OnRender(dc);
        }

        public override UIElement? Child
        {
            get => base.Child;
            set
            {
                if (Child != value)
                {
                    // 恢复之前裁剪值
                    Child?.SetValue(ClipProperty, oldClip);
                    // 保存当前裁剪值
                    if (value != null)
                    {
                        // ReadLocalValue captures only a locally set Clip, so the value restored
                        // later is what the element itself carried before this border assigned its
                        // geometry.
                        oldClip = value.ReadLocalValue(ClipProperty);
                    }
                    else
                    {
                        oldClip = null;
                    }
                    base.Child = value;
                }
            }
        }

        /// <summary>
        /// 裁剪矩形缓存
        /// </summary>
        private readonly RectangleGeometry clipRect = new();

        /// <summary>
        /// 子元素被裁剪的区域，用于重写
        /// </summary>
        /// <remarks>通过重写此方法可以实现自定义裁剪效果</remarks>
        protected virtual void OnApplyChildClip()
        {
            if (Child is { } child)
            {
                // Subtracting half the left border thickness puts the clip curve at the middle of
                // the stroke, e.g. TopLeft 8 with thickness 2 gives radius 7. Only the top-left
                // radius is used for every corner, and negative results clamp to 0.
                clipRect.RadiusY = clipRect.RadiusX =
                    Math.Max(0, CornerRadius.TopLeft - BorderThickness.Left * 0.5);
                clipRect.Rect = new Rect(Child.RenderSize);
                child.Clip = clipRect;
            }
        }
    }
}
