using System;
using System.Windows.Input;

namespace MAX.Common.Commands
{
    /// <summary>
    /// Command that runs a method; it can always execute, and a null method does nothing.
    /// </summary>
    public class MethodCommand : ICommand
    {
        private readonly Action action;

        public MethodCommand(Action action)
        {
            this.action = action;
        }

        /// <summary>
        /// Never raised, since CanExecute never changes.
        /// </summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => action?.Invoke();
    }
}
