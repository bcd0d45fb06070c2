/*
 * Adapts delegates to the WPF ICommand interface. RelayCommand<T> casts the command parameter to T
 * before calling its execute and can-execute delegates. The non-generic RelayCommand runs either a
 * parameterless Action or an Action<object> that receives the parameter, with an optional
 * parameterless predicate. In both, CanExecuteChanged forwards subscriptions to
 * CommandManager.RequerySuggested only when a predicate was supplied, so commands without one
 * never prompt a re-query.
 */
#region Namespaces
using System.Windows.Input;
using System;
#endregion

namespace Syncfusion.Blazor.Scaffolding.UI.UI
{
    public class RelayCommand<T> : ICommand
    {
        private readonly Predicate<T> _canExecute;
        private readonly Action<T> _execute;

        public RelayCommand(Action<T> execute)
            : this(execute, null)
        {
        }

        /// <summary>
        /// execute is required and a null value throws ArgumentNullException. canExecute may be
        /// null, meaning the command is always executable.
        /// </summary>
        public RelayCommand(Action<T> execute, Predicate<T> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }
            _execute = execute;
            _canExecute = canExecute;
        }
        public event EventHandler CanExecuteChanged
        {
            add
            {
                if (_canExecute != null)
                {
                    CommandManager.RequerySuggested += value;
                }
            }
            remove
            {
                if (_canExecute != null)
                {
                    CommandManager.RequerySuggested -= value;
                }
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // The cast throws InvalidCastException if parameter is not a T. For a value-type T, a
            // null parameter also fails, because null cannot be unboxed.
            return _canExecute == null ? true : _canExecute((T)parameter);
        }

        public void Execute(object parameter)
        {
            _execute((T)parameter);

        }
    }

    public class RelayCommand : ICommand
    {
        private readonly Func<bool> _canExecute;
        private readonly Action _execute;
        private readonly Action<object> _execute1;
        public RelayCommand(Action execute)
            : this(execute, null)
        {
        }

        public RelayCommand(Action execute, Func<bool> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }
            _execute = execute;_canExecute = canExecute;
        }

        /// <summary>
        /// Stores into _execute1 rather than _execute, so Execute passes the command parameter to
        /// this delegate.
        /// </summary>
        public RelayCommand(Action<object> execute, Func<bool> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }
            _execute1 = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add
            {
                if (_canExecute != null)
                {
                    CommandManager.RequerySuggested += value;
                }
            }
            remove
            {
                if (_canExecute != null)
                {
                    CommandManager.RequerySuggested -= value;
                }
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            return _canExecute == null ? true : _canExecute();
        }

        /// <summary>
        /// Each instance has exactly one of the two delegates set by its constructor, so only one
        /// runs. The parameterless form ignores the parameter.
        /// </summary>
        public void Execute(object parameter)
        {
            if (_execute != null)
            {
                _execute();
            }
            if (_execute1 != null)
            {


                _execute1.Invoke(parameter);
            }
        }
    }
}
