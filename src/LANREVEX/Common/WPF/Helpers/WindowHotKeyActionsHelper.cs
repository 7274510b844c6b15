/*
 * Adds keyboard shortcuts to dialog windows by pairing a new RoutedCommand with a CommandBinding
 * that runs the action and an InputBinding that maps the key to that command. Escape closes the
 * window, and in the confirm-deny form Enter also closes it after recording the outcome in
 * Confirm.
 */
using System;
using System.Windows;
using System.Windows.Input;
using MAX.Common.WPF.Helpers;

namespace LANREVEX.Common.WPF.Helpers
{
    public static class WindowHotKeyActionsHelper
    {
        /// <summary>
        /// 绑定弹窗快捷键：Enter → 确认 | Esc → 取消
        /// </summary>
        public static void PopupWindowEscapeAndEnter(IConfirmDenyWindow window, Func<bool>? isConfirmValid = null) {

            // Each call creates its own commands, so calling this twice on one window adds a
            // second set of bindings.
            var cancelCommand = new RoutedCommand();
            var confirmCommand = new RoutedCommand();

            // Esc 绑定为取消
            window.Self.CommandBindings.Add(
                new CommandBinding(cancelCommand, (s, e) =>
                {
                    // Escape records Confirm as false whatever the validator would return.
                    window.Confirm = false;
                    window.Self.Close();
                }));

            window.Self.InputBindings.Add(
                new InputBinding(cancelCommand, new KeyGesture(Key.Escape)));

            // Enter 绑定为确认
            window.Self.CommandBindings.Add(
                new CommandBinding(confirmCommand, (s, e) =>
                {
                    // Only an explicit false from the validator blocks Enter and leaves the window
                    // open; passing no validator counts as valid.
                    if(isConfirmValid?.Invoke() == false) {

                        return;

                    }
                    window.Confirm = true;
                    window.Self.Close();
                }));
                

            window.Self.InputBindings.Add(
                new InputBinding(confirmCommand, new KeyGesture(Key.Enter)));
        }

        /// <summary>
        /// 绑定弹窗快捷键：Esc → 取消
        /// </summary>
        public static void PopupWindowEscape(Window window) {

            var cancelCommand = new RoutedCommand();

            // Esc 绑定为取消
            window.CommandBindings.Add(
                new CommandBinding(cancelCommand, (s, e) =>
                {
                    window.Close();
                }));

            window.InputBindings.Add(
                new InputBinding(cancelCommand, new KeyGesture(Key.Escape)));

        }
    }
}
