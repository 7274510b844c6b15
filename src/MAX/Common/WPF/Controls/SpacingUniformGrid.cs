/*
 * Lays out child elements in a grid of equal-size cells separated by fixed row and column gaps.
 * Both layout passes call GetRowColumnCount first, so measure and arrange agree on the grid shape;
 * a Rows or Columns value of 0 means that dimension is derived from the child count. Measure sizes
 * every cell to the largest child, and arrange splits whatever final size it receives evenly among
 * the cells after taking out the gaps, filling them row by row.
 */
using System.Windows;
using System.Windows.Controls;

namespace MAX.Common.WPF.Controls
{
    /// <summary>
    /// 允许均匀间隔项目的面板
    /// </summary>
    public class SpacingUniformGrid : Panel
    {
        // 依赖属性

        // 行数量
        public static readonly DependencyProperty RowsProperty =
            DependencyProperty.Register("Rows", typeof(int), typeof(SpacingUniformGrid),
                new FrameworkPropertyMetadata(Utilities.ValueBoxes.Int0Box, FrameworkPropertyMetadataOptions.AffectsMeasure));

        // 列数量
        public static readonly DependencyProperty ColumnsProperty =
            DependencyProperty.Register("Columns", typeof(int), typeof(SpacingUniformGrid),
                new FrameworkPropertyMetadata(Utilities.ValueBoxes.Int0Box, FrameworkPropertyMetadataOptions.AffectsMeasure));

        // 行间距
        public static readonly DependencyProperty RowSpacingProperty =
            DependencyProperty.Register("RowSpacing", typeof(double), typeof(SpacingUniformGrid),
                new FrameworkPropertyMetadata(Utilities.ValueBoxes.Double0Box, FrameworkPropertyMetadataOptions.AffectsMeasure));

        // 列间距
        public static readonly DependencyProperty ColumnSpacingProperty =
            DependencyProperty.Register("ColumnSpacing", typeof(double), typeof(SpacingUniformGrid),
                new FrameworkPropertyMetadata(Utilities.ValueBoxes.Double0Box, FrameworkPropertyMetadataOptions.AffectsMeasure));

        // 属性访问器

        // 行数
        public int Rows
        {
            // The registrations use AffectsMeasure, so setting any of these four values queues a
            // new measure pass, and an arrange pass follows it.
            get { return (int)GetValue(RowsProperty); }
            set { SetValue(RowsProperty, value); }
        }

        // 列数
        public int Columns
        {
            get { return (int)GetValue(ColumnsProperty); }
            set { SetValue(ColumnsProperty, value); }
        }

        // 行间距
        public double RowSpacing
        {
            get { return (double)GetValue(RowSpacingProperty); }
            set { SetValue(RowSpacingProperty, value); }
        }

        // 列间距
        public double ColumnSpacing
        {
            get { return (double)GetValue(ColumnSpacingProperty); }
            set { SetValue(ColumnSpacingProperty, value); }
        }

        // 渲染方法

        // 测量
        protected override Size MeasureOverride(Size availableSize)
        {
            var childrenCount = InternalChildren.Count;
            // With no children the grid requests no space at all, and spacing is not counted
            // either.
            if (childrenCount == 0)
            {
                return new Size(0, 0);
            }

            // 计算行列数
            GetRowColumnCount(childrenCount, out var rows, out var cols);

            // 测量所有子项
            var childConstraint = new Size(double.PositiveInfinity, double.PositiveInfinity);
            // Each child is measured with infinite space, so its DesiredSize is its natural size.
            // The largest width and the largest height seen become the size of every cell, so one
            // wide child widens all columns.
            var maxChildWidth = 0.0;
            var maxChildHeight = 0.0;

            foreach (UIElement child in InternalChildren)
            {
                if (child != null)
                {
                    child.Measure(childConstraint);
                    var childSize = child.DesiredSize;

                    if (childSize.Width > maxChildWidth)
                        maxChildWidth = childSize.Width;

                    if (childSize.Height > maxChildHeight)
                        maxChildHeight = childSize.Height;
                }
            }

            // 计算总大小
            var totalWidth = maxChildWidth * cols + ColumnSpacing * System.Math.Max(0, cols - 1);
            // Gaps sit only between cells, hence cols - 1 and rows - 1. For example, 3 columns
            // with a widest child of 50 and ColumnSpacing 10 give 50*3 + 10*2 = 170.
            var totalHeight = maxChildHeight * rows + RowSpacing * System.Math.Max(0, rows - 1);

            return new Size(totalWidth, totalHeight);
        }

        // 排列
        protected override Size ArrangeOverride(Size finalSize)
        {
            var childrenCount = InternalChildren.Count;
            if (childrenCount == 0)
            {
                // Arranging nothing still reports the whole final size as used.
                return finalSize;
            }

            // 计算行列数
            GetRowColumnCount(childrenCount, out var rows, out var cols);

            // 计算单元格大小
            var cellWidth = 0.0;
            var cellHeight = 0.0;

            // Cell size comes from the final size, not from the measured children. At width 170
            // with 3 columns and spacing 10, each cell is (170 - 20) / 3 = 50 wide; at width 230
            // it would be 70. The check avoids dividing by zero.
            if (cols > 0)
            {
                cellWidth = (finalSize.Width - (ColumnSpacing * System.Math.Max(0, cols - 1))) / cols;
            }

            if (rows > 0)
            {
                cellHeight = (finalSize.Height - (RowSpacing * System.Math.Max(0, rows - 1))) / rows;
            }

            // 排列子项
            var i = 0;
            // Children take cells in row-major order, one index per cell.
            for (var r = 0; r < rows; r++)
            {
                var y = r * (cellHeight + RowSpacing);

                for (var c = 0; c < cols; c++)
                {
                    // Returns as soon as every child has a cell, so any remaining cells in the
                    // last row stay empty.
                    if (i >= childrenCount)
                        return finalSize;

                    // With the numbers above, the columns start at x = 0, 60 and 120.
                    var x = c * (cellWidth + ColumnSpacing);
                    var rect = new Rect(x, y, cellWidth, cellHeight);

                    // The null-conditional skips null entries, matching the null check in measure.
                    InternalChildren[i]?.Arrange(rect);
                    i++;
                }
            }

            return finalSize;
        }

        // 帮助方法

        // 计算行列数
        private void GetRowColumnCount(int childrenCount, out int rows, out int cols)
        {
            rows = Rows;
            cols = Columns;

            // 如果都没有指定，计算合适的行列数
            if (rows == 0 && cols == 0)
            {
                // 尝试创建接近正方形的网格
                rows = (int)System.Math.Sqrt(childrenCount);
                // When both counts are 0 the grid aims for a square: rows is the square root
                // rounded up, and cols is just enough to hold every child. For 5 children, Sqrt
                // gives 2, 2*2 < 5 raises rows to 3, and cols = ceil(5/3) = 2.
                if (rows * rows < childrenCount)
                {
                    rows++;
                }
                cols = (int)System.Math.Ceiling((double)childrenCount / rows);
            }
            // 只指定列数
            else if (rows == 0)
            {
                // Rounds up so that a partial last row still counts: 7 children in 3 columns need
                // 3 rows. When both counts are set, they are used as they are.
                rows = (int)System.Math.Ceiling((double)childrenCount / cols);
            }
            // 只指定行数
            else if (cols == 0)
            {
                cols = (int)System.Math.Ceiling((double)childrenCount / rows);
            }
        }
    }
}
