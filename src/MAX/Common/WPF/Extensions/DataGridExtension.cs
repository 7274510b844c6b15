/*
 * Attached properties and extension methods that let a DataGrid clear its selection, reset its
 * sorting and re-fit its column widths. Setting CanUnselectAllWidthEscape or
 * CanUnselectAllWithBlankArea to true hooks a static preview key or mouse handler onto the grid,
 * and setting it to false removes that handler. Both handlers end in the shared UnselectAll
 * helper, which commits any pending edit, clears row and cell selection and then focuses the grid.
 * ShowSelectAllButton has no change callback here, so its value is just stored on the element.
 * ClearSorting and AutoSizeColumns are called directly on a grid instance.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using MAX.Common.Helpers;
using MAX.Common.WPF.Helpers;

namespace MAX.Common.WPF.Extensions
{
    public static class DataGridExtension
    {
        #region  ShowSelectAllButton

        public static readonly DependencyProperty ShowSelectAllButtonProperty =
            DependencyProperty.RegisterAttached("ShowSelectAllButton", typeof(bool), typeof(DataGridExtension),
                                                new PropertyMetadata(false));

        public static bool GetShowSelectAllButton(DependencyObject obj)
        {
            return (bool)obj.GetValue(ShowSelectAllButtonProperty);
        }

        public static void SetShowSelectAllButton(DependencyObject obj, bool value)
        {
            obj.SetValue(ShowSelectAllButtonProperty, value);
        }

        #endregion

        #region  CanUnselectAllWidthEscape

        public static readonly DependencyProperty CanUnselectAllWidthEscapeProperty =
            DependencyProperty.RegisterAttached("CanUnselectAllWidthEscape", typeof(bool), typeof(DataGridExtension),
                                                new PropertyMetadata(false, OnCanUnselectAllWidthEscapeChanged));

        public static bool GetCanUnselectAllWidthEscape(DependencyObject obj)
        {
            return (bool)obj.GetValue(CanUnselectAllWidthEscapeProperty);
        }

        public static void SetCanUnselectAllWidthEscape(DependencyObject obj, bool value)
        {
            obj.SetValue(CanUnselectAllWidthEscapeProperty, value);
        }

        /// <summary>
        /// Dependency property callbacks run only when the value actually changes, so setting true
        /// twice does not attach the handler twice. A target that is not a DataGrid is ignored.
        /// </summary>
        private static void OnCanUnselectAllWidthEscapeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is DataGrid dataGrid)
                if (e.NewValue is bool value
                 && value)
                    dataGrid.PreviewKeyDown += DataGrid_PreviewKeyDown;
                else
                    dataGrid.PreviewKeyDown -= DataGrid_PreviewKeyDown;
        }

        private static void DataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (sender is DataGrid dataGrid
             && e.Key == Key.Escape)
            {
                // When nothing is selected, the key is left unhandled and Escape keeps its usual
                // meaning in the grid, such as cancelling an edit.
                if (dataGrid.SelectedItem == null
                 || dataGrid.SelectedItems.IsEmpty())
                    return;

                UnselectAll(dataGrid);
                // Marking the tunnelling event handled stops the grid's own KeyDown handling from
                // seeing this Escape, so the edit just committed in UnselectAll is not then
                // cancelled.
                e.Handled = true;
            }
        }

        #endregion

        #region  CanUnselectAllWithBlankArea

        public static readonly DependencyProperty CanUnselectAllWithBlankAreaProperty =
            DependencyProperty.RegisterAttached("CanUnselectAllWithBlankArea", typeof(bool), typeof(DataGridExtension),
                                                new PropertyMetadata(false, OnCanUnselectAllWithBlankAreaChanged));

        public static bool GetCanUnselectAllWithBlankArea(DependencyObject obj)
        {
            return (bool)obj.GetValue(CanUnselectAllWithBlankAreaProperty);
        }

        public static void SetCanUnselectAllWithBlankArea(DependencyObject obj, bool value)
        {
            obj.SetValue(CanUnselectAllWithBlankAreaProperty, value);
        }

        private static void OnCanUnselectAllWithBlankAreaChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is DataGrid dataGrid)
                if ((bool)e.NewValue)
                    dataGrid.PreviewMouseDown += DataGrid_PreviewMouseDown;
                else
                    dataGrid.PreviewMouseDown -= DataGrid_PreviewMouseDown;
        }

        private static void DataGrid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (sender is DataGrid dataGrid)
                if (e.OriginalSource is Visual visual)
                {
                    // A click counts as blank area when its original source has no cell, column
                    // header or scrollbar among its visual parents, for example empty space below
                    // the last row.
                    var isBlankArea = Of.ArrayOf<DependencyObject>(ViewHelper.FindVisualParent<DataGridCell>(visual),
                                                                   ViewHelper
                                                                      .FindVisualParent<
                                                                           DataGridColumnHeader>(visual),
                                                                   ViewHelper.FindVisualParent<ScrollBar>(visual))
                                .All(x => x == null);
                    var isInDataGrid = ViewHelper.FindVisualParent<DataGrid>(visual) != null;
                    // The event is not marked handled, so the click still reaches the grid after
                    // the selection is cleared.
                    if (isBlankArea
                     && isInDataGrid)
                        UnselectAll(dataGrid);
                }
        }

        private static void UnselectAll(DataGrid dataGrid)
        {
            try
            {
                // Committing first writes a cell that is being edited back to its item before the
                // selection is cleared.
                dataGrid.CommitEdit();
                dataGrid.UnselectAll();
                dataGrid.UnselectAllCells();
                dataGrid.Focus();
            }
            catch (Exception)
            {
                // Any exception from the calls above is caught here and is not passed on to the
                // input handler; Debugger.Break stops in a debugger if one is attached.
                System.Diagnostics.Debugger.Break();
            }
        }

        #endregion

        public static void ClearSorting(this DataGrid dataGrid)
        {
            // GetDefaultView returns null for a null ItemsSource, which is why the
            // null-conditional is used. Clearing SortDescriptions returns the view to source
            // order.
            CollectionViewSource.GetDefaultView(dataGrid.ItemsSource)
                                ?.SortDescriptions.Clear();
            // SortDirection only drives the sort arrow in the header and is not reset when the
            // view is cleared, so each column is reset as well.
            foreach (var dataGridColumn in dataGrid.Columns)
                dataGridColumn.SortDirection = null;
        }

        public static void AutoSizeColumns(this DataGrid dataGrid)
        {
            if (dataGrid == null)
                return;
            foreach (var dataGridColumn in dataGrid.Columns)
                if (dataGridColumn.Visibility == Visibility.Visible)
                {
                    // Setting Auto on a width that is already Auto is not a property change, so
                    // nothing would be measured again. The width is therefore first pinned to its
                    // current pixel size: an Auto column 120 wide goes to 120 and then back to
                    // Auto, which fits it again to its present content. Hidden columns are
                    // skipped.
                    dataGridColumn.Width = new DataGridLength(dataGridColumn.ActualWidth);
                    dataGridColumn.Width = DataGridLength.Auto;
                }
        }
    }
}
