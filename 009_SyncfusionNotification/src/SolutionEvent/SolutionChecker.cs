namespace Syncfusion.Notification.SolutionEvent
{
    using Microsoft.VisualStudio.Shell;
    using Microsoft.VisualStudio.Shell.Interop;
    using System;
    using System.Threading;

    /// <summary>
    /// This represents the solution
    /// </summary>
    public class SolutionChecker
    {
        #region Private members
        /// <summary>
        /// Represents the sync context of the checker
        /// </summary>
        private static SynchronizationContext synchronizationContext;

        /// <summary>
        /// Represents the cookie to open the solution.
        /// </summary>
        private uint solutionOpenedCookie;

        /// <summary>
        /// Represents the solution.
        /// </summary>
        private IVsSolution solution;

        /// <summary>
        /// Represents the solution events.
        /// </summary>
        private SolutionEvents solutionEvents;

        /// <summary>
        /// Represents the event handler for opening solution.
        /// </summary>
        private EventHandler<EventArgs> solutionOpenedHandler;

        /// <summary>
        /// Represents the event handler for closing solution.
        /// </summary>
        private EventHandler<EventArgs> solutionClosedHandler;

        /// <summary>
        /// Represents the event handler for loading solution.
        /// </summary>
        private EventHandler<EventArgs> afterBackgroundSolutionLoadHandler;

        /// <summary>
        /// Represents the event handler for closing solution query.
        /// </summary>
        private EventHandler<EventArgs> onQueryCloseSolutionHandler;
        #endregion

        #region Public events
        /// <summary>
        /// Represents the event handler after opening the solution.
        /// </summary>
        public event EventHandler<EventArgs> AfterOpenSolution
        {
            // Subscribers are stored in private delegate fields so the handlers below can test
            // them for null before raising.
            add
            {
                this.solutionOpenedHandler += value;
            }

            remove
            {
                this.solutionOpenedHandler -= value;
            }
        }

        /// <summary>
        /// Represents the event handler after closing the solution.
        /// </summary>
        public event EventHandler<EventArgs> AfterCloseSolution
        {
            add
            {
                this.solutionClosedHandler += value;
            }

            remove
            {
                this.solutionClosedHandler -= value;
            }
        }

        /// <summary>
        /// Represents the event handler after loading the solution in background.
        /// </summary>
        public event EventHandler<EventArgs> AfterBackgroundSolutionLoadComplete
        {
            add
            {
                this.afterBackgroundSolutionLoadHandler += value;
            }

            remove
            {
                this.afterBackgroundSolutionLoadHandler -= value;
            }
        }

        /// <summary>
        /// Represents the event handler when solution has entered the query state.
        /// </summary>
        public event EventHandler<EventArgs> OnQuerySolutionClose
        {
            add
            {
                this.onQueryCloseSolutionHandler += value;
            }

            remove
            {
                this.onQueryCloseSolutionHandler -= value;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of <see cref="SolutionChecker"/> 
        /// </summary>
        /// <param name="solution">Value for the Solution</param>
        public SolutionChecker(IVsSolution solution)
        {
            this.solution = solution;
            // The handlers are wired once here, but nothing fires until Activate registers the
            // sink with the solution.
            this.solutionEvents = new SolutionEvents();
            this.solutionEvents.AfterOpenSolution += new EventHandler<EventArgs>(this.OnAfterOpenSolution);
            this.solutionEvents.AfterCloseSolution += new EventHandler<EventArgs>(this.OnAfterCloseSolution);
            this.solutionEvents.AfterBackgroundSolutionLoadComplete += new EventHandler<EventArgs>(this.OnAfterBackgroundSolutionLoadComplete);
            this.solutionEvents.OnQuerySolutionClose += new EventHandler<EventArgs>(this.OnQueryCloseSolution);
        }
        #endregion

        #region Event handling methods
        /// <summary>
        /// This method raises on solution open event.
        /// </summary>
        /// <param name="sender">Value for the sender</param>
        /// <param name="args">Value for the Open solution</param>
        private void OnAfterOpenSolution(object sender, EventArgs args)
        {
            // With no subscribers the notification is dropped.
            if (this.solutionOpenedHandler == null)
            {
                return;
            }

            // Subscribers receive this checker as the sender and null args, not EventArgs.Empty,
            // so they must not dereference args.
            this.solutionOpenedHandler(this, null);
        }

        /// <summary>
        /// This method raises on solution close event.
        /// </summary>
        /// <param name="sender">Value for the sender</param>
        /// <param name="args">Value for the closed solution</param>
        private void OnAfterCloseSolution(object sender, EventArgs args)
        {
            if (this.solutionClosedHandler == null)
            {
                return;
            }

            // Same contract: this checker as the sender, with null args.
            this.solutionClosedHandler(this, null);
        }

        /// <summary>
        /// This method raises on solution loaded in background event.
        /// </summary>
        /// <param name="sender">Value for the sender</param>
        /// <param name="args">Value for the background solution loaded completely</param>
        private void OnAfterBackgroundSolutionLoadComplete(object sender, EventArgs args)
        {
            if (this.afterBackgroundSolutionLoadHandler == null)
            {
                return;
            }

            // Same contract: this checker as the sender, with null args.
            this.afterBackgroundSolutionLoadHandler(this, null);
        }

        /// <summary>
        /// This method raises when solution has entered into query state.
        /// </summary>
        /// <param name="sender">Value for the sender</param>
        /// <param name="args">Value for the solution close query</param>
        private void OnQueryCloseSolution(object sender, EventArgs args)
        {
            if (this.onQueryCloseSolutionHandler == null)
            {
                return;
            }

            // Same contract: this checker as the sender, with null args.
            this.onQueryCloseSolutionHandler(this, null);
        }
        #endregion

        #region Public methods
        /// <summary>
        /// This method activates the Solution Events.
        /// </summary>
        public void Activate()
        {
            // The field is static, so the first Activate on any instance fixes the context for all
            // of them. It stays null if that thread had no current context.
            if (synchronizationContext == null)
            {
                synchronizationContext = SynchronizationContext.Current;
            }

            // With no solution service, Activate does nothing beyond capturing the context.
            if (this.solution == null)
            {
                return;
            }

            // Deactivate needs this cookie. A second Activate registers again and overwrites the
            // cookie, so Deactivate removes only the latest registration.
            this.solution.AdviseSolutionEvents(this.solutionEvents, out this.solutionOpenedCookie);
        }

        /// <summary>
        /// This method deactivates the Solution Events.
        /// </summary>
        public void Deactivate()
        {
            // Throws when called off the UI thread.
            ThreadHelper.ThrowIfNotOnUIThread("Deactivate");
            if (this.solution == null)
            {
                return;
            }

            // Without a prior Activate the cookie is still zero.
            this.solution.UnadviseSolutionEvents(this.solutionOpenedCookie);
        }
        #endregion
    }
}
