using System;

namespace BlazorTemplateStudioBase
{
    /// <summary>
	/// Provide information about the button CommandBinding.
	/// </summary>
	/// <remarks>
	/// This class is inherited <see cref="System.Windows.Input.ICommand"/> for creating <see cref="System.Windows.Input.ICommand"/> commands.
	/// </remarks>
    public class ButtonCommandBinding : System.Windows.Input.ICommand
    {
        #region Private variables

        private readonly Action handler;
        private bool isEnabled;
        #endregion

        /// <summary>
        /// Initializes instance of the <see cref="ButtonCommandBinding"/>.
        /// </summary>
        public ButtonCommandBinding(Action handler)
        {
            this.handler = handler;
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets a boolean value that indicates whether to enable or disable.
        /// </summary>
        public bool IsEnabled
        {
            get { return this.isEnabled; }
            set
            {
                // CanExecuteChanged is raised only on an actual change. A new binding starts
                // disabled because isEnabled defaults to false.
                if (value != this.isEnabled)
                {
                    this.isEnabled = value;
                    if (this.CanExecuteChanged != null)
                        this.CanExecuteChanged(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region ICommand Members

        #region Public Methods
        /// <summary>
        ///  Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            return this.IsEnabled;
        }

        public event EventHandler CanExecuteChanged;
        #endregion

        #region Execute Method
        /// <summary>
        ///  Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            handler();
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// Provide information about the relay CommandBinding.
    /// </summary>
    /// <remarks>
    /// This class is inherited <see cref="System.Windows.Input.ICommand"/> for creating <see cref="System.Windows.Input.ICommand"/> commands.
    /// </remarks>
    public class RelayCommand : System.Windows.Input.ICommand
    {
        #region Fields

        private readonly Func<bool> _canExecute;
        private readonly Action _execute;
        private readonly Action<object> _execute1;
        #endregion
        #region Constructors

        public RelayCommand(Action execute, Func<bool> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            this._execute = execute;
            this._canExecute = canExecute;
        }

        public RelayCommand(Action<object> execute, Func<bool> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            this._execute1 = execute;
            this._canExecute = canExecute;
        }
        #endregion

        #region ICommand Members

        public event EventHandler CanExecuteChanged
        {
            add
            {
                // Handlers are attached to the global CommandManager.RequerySuggested only when a
                // predicate exists. Without one, CanExecute is always true and re-querying is not
                // needed.
                if (this._canExecute != null)
                {
                    System.Windows.Input.CommandManager.RequerySuggested += value;
                }
            }
            remove
            {
                if (this._canExecute != null)
                {
                    System.Windows.Input.CommandManager.RequerySuggested -= value;
                }
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            return this._canExecute == null || this._canExecute();
        }

        /// <summary>
        /// Each constructor sets exactly one of the two delegates. Only the Action&lt;object&gt;
        /// form receives the command parameter.
        /// </summary>
        public void Execute(object parameter)
        {
            if (this._execute != null)
            {
                this._execute();
            }
            if (this._execute1 != null)
            {
                this._execute1(parameter);
            }
        }
        #endregion
    }
}
