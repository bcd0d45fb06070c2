/*
 * Adapts two delegates to ICommand: Execute runs the action and CanExecute returns the predicate's
 * answer, each passing the command parameter through unchanged.
 */
using System;
using System.Windows.Input;

namespace Syncfusion.Notification.Commands
{
    public class NotificationCommand : ICommand

    {
        private Action<object> executeMethod;
        private Func<object, bool> canExecuteMethod;

        /// <summary>
        /// Both delegates are stored as given and invoked directly, so each must be non-null before
        /// its method is called.
        /// </summary>
        public NotificationCommand(Action<object> executeMethod, Func<object, bool> canExecuteMethod)
        {
            this.executeMethod = executeMethod;
            this.canExecuteMethod = canExecuteMethod;
        }
        public event EventHandler CanExecuteChanged;
        public bool CanExecute(object parameter)
        {
            return canExecuteMethod(parameter);
        }

        public void Execute(object parameter)
        {
            executeMethod(parameter);
        }
    }
}
