/*
 * Sets up the main window and gives MoreButton a context menu, built by CreateContextMenu from a
 * ContextMenuModel that holds an About item and a null entry.
 */
using System.Windows;
using MAX.Common.WPF.Models;
using MAX.Common.WPF.Utilities;

namespace Example
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            // A null entry stands for a separator.
            var menu = new ContextMenuModel
            {
                new ContextMenuModelItem("About", "\uE946", () => NativeMessageBoxService.Information("Common.WPF example")),
                null,
            };
            // Runs after InitializeComponent, which sets MoreButton from the markup.
            MoreButton.ContextMenu = menu.CreateContextMenu();
        }
    }
}
