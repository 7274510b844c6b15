/*
 * Keeps the UniformGrid's Columns count in step with its width. A change to any of the three
 * layout properties, and every render-size change, calls UpdateColumns. That method divides
 * ActualWidth by CellMinWidth, raises the result to MinColumns, caps it at MaxColumns when that is
 * positive, and writes it to Columns. Rows are left to UniformGrid.
 */
using MAX.Common.WPF.Utilities;
using System;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows;

namespace MAX.Common.WPF.Controls
{
    /// <summary>
    /// 支持根据每个单元格最小宽度自动计算列数
    /// </summary>
    public class AutoColumnsUniformGrid : UniformGrid
    {
        /// <summary>
        /// 单元格最小宽度
        /// </summary>
        public double CellMinWidth
        {
            get => (double)GetValue(CellMinWidthProperty);
            set => SetValue(CellMinWidthProperty, value);
        }

        /// <summary>
        /// 最小列数
        /// </summary>
        /// <remarks>保底值，最小为1</remarks>
        public int MinColumns
        {
            get => (int)GetValue(MinColumnsProperty);
            set => SetValue(MinColumnsProperty, value);
        }

        /// <summary>
        /// 最大列数
        /// </summary>
        /// <remarks>保底值，最小为1，为0时不限制</remarks>
        public int MaxColumns
        {
            get => (int)GetValue(MaxColumnsProperty);
            set => SetValue(MaxColumnsProperty, value);
        }

        /// <summary>
        /// 单元格最小宽度依赖属性
        /// </summary>
        public static readonly DependencyProperty CellMinWidthProperty =
            DependencyProperty.Register(
                nameof(CellMinWidth),
                typeof(double),
                typeof(AutoColumnsUniformGrid),
                new PropertyMetadata(ValueBoxes.Double200Box, OnLayoutPropertyChanged));

        /// <summary>
        /// 最小列数依赖属性
        /// </summary>
        public static readonly DependencyProperty MinColumnsProperty =
            DependencyProperty.Register(
                nameof(MinColumns),
                typeof(int),
                typeof(AutoColumnsUniformGrid),
                new PropertyMetadata(ValueBoxes.Int1Box, OnLayoutPropertyChanged));

        /// <summary>
        /// 最大列数依赖属性
        /// </summary>
        public static readonly DependencyProperty MaxColumnsProperty =
            DependencyProperty.Register(
                nameof(MaxColumns),
                typeof(int),
                typeof(AutoColumnsUniformGrid),
                new PropertyMetadata(ValueBoxes.Int0Box, OnLayoutPropertyChanged));

        /// <summary>
        /// 布局改变处理
        /// </summary>
        private static void OnLayoutPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // One change callback serves all three properties, so changing any limit recomputes
            // Columns at once rather than waiting for the next resize.
            if (d is AutoColumnsUniformGrid grid)
            {
                grid.UpdateColumns();
            }
        }

        /// <summary>
        /// 渲染大小改变时处理
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            // ActualWidth already reflects the new render size at this point, so the recalculation
            // sees the current width.
            UpdateColumns();
        }

        /// <summary>
        /// 更新列数
        /// </summary>
        private void UpdateColumns()
        {
            // A non-positive CellMinWidth would divide by zero or give a negative count, and
            // ActualWidth is zero before the first layout. In both cases Columns keeps its current
            // value.
            if (CellMinWidth <= 0 || ActualWidth <= 0)
            {
                return;
            }

            // The int cast floors the quotient so no cell drops below the minimum width. For
            // example, ActualWidth 650 and CellMinWidth 200 give 3 columns, each about 216.7 wide.
            var calculatedColumns = Math.Max(MinColumns, (int)(ActualWidth / CellMinWidth));
            if (MaxColumns > 0)
            {
                // With MaxColumns 2, the 3 above becomes 2, and a MaxColumns of 0 or less means no
                // cap. The cap wins over MinColumns when MinColumns is larger.
                calculatedColumns = Math.Min(calculatedColumns, MaxColumns);
            }

            // Ensures at least one column even when MinColumns is zero or negative and the width
            // fits no whole cell.
            Columns = Math.Max(1, calculatedColumns);
        }
    }
}
