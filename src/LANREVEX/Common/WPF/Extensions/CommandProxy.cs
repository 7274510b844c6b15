/*
 * Forwards ICommand calls to whichever command is bound to the Command property and relays that
 * command's CanExecuteChanged as its own. Each change of Command goes through OnCommandChanged to
 * UpdateCommandBinding, which moves one shared handler from the old command to the new one and
 * then raises CanExecuteChanged so bound controls query CanExecute again.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace LANREVEX.Common.WPF.Extensions
{
    public class CommandProxy : Freezable, ICommand
    {

        /// <summary>
        /// Created once and reused, so the -= on an old command removes the very delegate that +=
        /// added; a fresh lambda on each change would not match.
        /// </summary>
        private EventHandler? _internalCanExecuteChangedHandler;  // 保存事件代理，用来安全 -=

        public ICommand? Command {
            get => (ICommand?)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public event EventHandler? CanExecuteChanged;

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(CommandProxy),
                new PropertyMetadata(null, OnCommandChanged));

        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            
            if (d is CommandProxy proxy) {

                proxy.UpdateCommandBinding(e.OldValue as ICommand, e.NewValue as ICommand);

            }

        }

        private void UpdateCommandBinding(ICommand? oldCommand, ICommand? newCommand) {

            if (_internalCanExecuteChangedHandler == null) {

                _internalCanExecuteChangedHandler = (s, e) => RaiseCanExecuteChanged();

            }

            if (oldCommand != null) {

                oldCommand.CanExecuteChanged -= _internalCanExecuteChangedHandler;

            }

            if (newCommand != null) {

                newCommand.CanExecuteChanged += _internalCanExecuteChangedHandler;

            }

            // Raised even when the new command is null, so listeners see CanExecute turn false.
            RaiseCanExecuteChanged(); // 立即刷新状态

        }

        private void RaiseCanExecuteChanged() { 
        
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        
        }

        /// <summary>
        /// With no command bound, CanExecute reports false and Execute does nothing.
        /// </summary>
        public bool CanExecute(object? parameter) => Command?.CanExecute(parameter) ?? false;

        public void Execute(object? parameter) => Command?.Execute(parameter);

        protected override Freezable CreateInstanceCore() => this;

    }
}
