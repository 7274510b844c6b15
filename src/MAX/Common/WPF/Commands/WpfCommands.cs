/*
 * Declares a shared set of WPF routed commands for common actions: search, clear,
 * first/previous/next/last navigation, refresh, add/edit/delete, submit/cancel, zoom, sidebar
 * toggling, settings, import and export. A static initializer creates each command once, with its
 * property name as the command name and WpfCommands as the owner type. Each property has only a
 * getter, so every reference from code or XAML reaches the same instance.
 */
using System.Windows.Input;

namespace MAX.Common.WPF.Commands
{
    /// <summary>
    /// Routed commands carry no logic of their own. Invoking one raises routed events through the
    /// element tree, and nothing happens unless an element on that route has a CommandBinding for
    /// the same instance. That binding also decides whether the command can execute.
    /// </summary>
    public static class WpfCommands
    {
        // 搜索
        public static RoutedCommand Search { get; } = new RoutedCommand(nameof(Search), typeof(WpfCommands));

        // 清除
        public static RoutedCommand Clear { get; } = new RoutedCommand(nameof(Clear), typeof(WpfCommands));

        // 上一个
        public static RoutedCommand Previous { get; } = new RoutedCommand(nameof(Previous), typeof(WpfCommands));

        // 下一个
        public static RoutedCommand Next { get; } = new RoutedCommand(nameof(Next), typeof(WpfCommands));

        // 第一个
        public static RoutedCommand First { get; } = new RoutedCommand(nameof(First), typeof(WpfCommands));

        // 最后一个
        public static RoutedCommand Last { get; } = new RoutedCommand(nameof(Last), typeof(WpfCommands));

        // 刷新
        public static RoutedCommand Refresh { get; } = new RoutedCommand(nameof(Refresh), typeof(WpfCommands));

        // 添加
        public static RoutedCommand Add { get; } = new RoutedCommand(nameof(Add), typeof(WpfCommands));

        // 编辑
        public static RoutedCommand Edit { get; } = new RoutedCommand(nameof(Edit), typeof(WpfCommands));

        // 删除
        public static RoutedCommand Delete { get; } = new RoutedCommand(nameof(Delete), typeof(WpfCommands));

        // 提交
        public static RoutedCommand Submit { get; } = new RoutedCommand(nameof(Submit), typeof(WpfCommands));

        // 取消
        public static RoutedCommand Cancel { get; } = new RoutedCommand(nameof(Cancel), typeof(WpfCommands));

        // 放大
        public static RoutedCommand ZoomIn { get; } = new RoutedCommand(nameof(ZoomIn), typeof(WpfCommands));

        // 缩小
        public static RoutedCommand ZoomOut { get; } = new RoutedCommand(nameof(ZoomOut), typeof(WpfCommands));

        // 切换侧边栏
        public static RoutedCommand ToggleSidebar { get; } = new RoutedCommand(nameof(ToggleSidebar), typeof(WpfCommands));

        // 设置
        public static RoutedCommand Settings { get; } = new RoutedCommand(nameof(Settings), typeof(WpfCommands));

        // 导出
        public static RoutedCommand Export { get; } = new RoutedCommand(nameof(Export), typeof(WpfCommands));

        // 导入
        public static RoutedCommand Import { get; } = new RoutedCommand(nameof(Import), typeof(WpfCommands));
    }
}
