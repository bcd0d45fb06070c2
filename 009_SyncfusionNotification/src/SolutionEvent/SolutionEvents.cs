namespace Syncfusion.Notification.SolutionEvent
{
    using Microsoft.VisualStudio.Shell.Interop;
    using System;

    /// <summary>
    /// This represents the solution events.
    /// </summary>
    internal class SolutionEvents : IVsSolutionEvents, IVsSolutionLoadEvents
    {
        #region Public events
        /// <summary>
        /// Represents the event handler after opening the solution.
        /// </summary>
        public event EventHandler<EventArgs> AfterOpenSolution;

        /// <summary>
        /// Represents the event handler after closing the solution.
        /// </summary>
        public event EventHandler<EventArgs> AfterCloseSolution;

        /// <summary>
        /// Represents the event handler after loading the solution in background.
        /// </summary>
        public event EventHandler<EventArgs> AfterBackgroundSolutionLoadComplete;

        /// <summary>
        /// Represents the event handler when solution has entered the query state.
        /// </summary>
        public event EventHandler<EventArgs> OnQuerySolutionClose;
        #endregion

        #region Public methods
        /// <summary>
        /// This method invokes the event when solution is closed.
        /// </summary>
        /// <param name="unkReserved">Value for reserved interface or interface pointer.</param>
        /// <returns>To indicate the success or failure.</returns>
        public int OnAfterCloseSolution(object unkReserved)
        {
            // Every callback returns 0 (S_OK). This one forwards the close to SolutionChecker
            // subscribers.
            this.RaiseEvent(this.AfterCloseSolution);
            return 0;
        }

        /// <summary>
        /// This method is called after a project is loaded.
        /// </summary>
        /// <param name="stubHierarchy">Value for stub hierarchy object.</param>
        /// <param name="realHierarchy">Value for real hierarchy object.</param>
        /// <returns>To indicate the success or failure.</returns>
        public int OnAfterLoadProject(IVsHierarchy stubHierarchy, IVsHierarchy realHierarchy)
        {
            // This is required by IVsSolutionEvents. Project-level load notifications are ignored.
            return 0;
        }

        /// <summary>
        /// This method is called after a project is opened.
        /// </summary>
        /// <param name="hierarchy">Value for the IVsHierarchy object.</param>
        /// <param name="added"> Value for the added.</param>
        /// <returns>To indicate the success or failure.</returns>
        public int OnAfterOpenProject(IVsHierarchy hierarchy, int added)
        {
            // Opening or adding a project is not forwarded; the added flag is unused.
            return 0;
        }

        /// <summary>
        /// This method invokes open solution event after opening solution.
        /// </summary>
        /// <param name="unkReserved">Value for reserved pointer.</param>
        /// <param name="newSolution">Value for solution.</param>
        /// <returns>To indicate the success or failure.</returns>
        public int OnAfterOpenSolution(object unkReserved, int newSolution)
        {
            // The newSolution flag is ignored, so subscribers cannot tell a newly created solution
            // from an opened one.
            this.RaiseEvent(this.AfterOpenSolution);
            return 0;
        }

        /// <summary>
        /// This method is called before closing the project.
        /// </summary>
        /// <param name="hierarchy">Value for hierarchy.</param>
        /// <param name="removed">Value for removed project.</param>
        /// <returns>To indicate the success or failure.</returns>
        public int OnBeforeCloseProject(IVsHierarchy hierarchy, int removed)
        {
            // Project close is not forwarded.
            return 0;
        }

        /// <summary>
        /// This method is called before closing the soltuion.
        /// </summary>
        /// <param name="unkReserved">Value for reserved interface or interface pointer.</param>
        /// <returns>To indicate the success or failure.</returns>
        public int OnBeforeCloseSolution(object unkReserved)
        {
            // Only the after-close notification is forwarded, not this before-close one.
            return 0;
        }

        /// <summary>
        /// This method is called before unloading a project.
        /// </summary>
        /// <param name="realHierarchy">Value for real hierarchy.</param>
        /// <param name="stubHierarchy">Value for stub hierarchy.</param>
        /// <returns>To indicate the success or failure.</returns>
        public int OnBeforeUnloadProject(IVsHierarchy realHierarchy, IVsHierarchy stubHierarchy)
        {
            // Project unload is not forwarded.
            return 0;
        }

        /// <summary>
        /// This method is called when closing a project is queried.
        /// </summary>
        /// <param name="hierarchy">Value for the IVsHierarchy object.</param>
        /// <param name="removing"> Value to indicate whether its removing.</param>
        /// <param name="cancel">Value to indicate abort the current close process</param>
        /// <returns>To indicate the success or failure.</returns>
        public int OnQueryCloseProject(IVsHierarchy hierarchy, int removing, ref int cancel)
        {
            // cancel is left untouched, so project closes are never vetoed.
            return 0;
        }

        /// <summary>
        /// This method invokes query close solution event.
        /// </summary>
        /// <param name="unkReserved">Value for reserved interface or interface pointer.</param>
        /// <param name="cancel">Value to indicate abort the current close process.</param>
        /// <returns>To indicate the success or failure.</returns>
        public int OnQueryCloseSolution(object unkReserved, ref int cancel)
        {
            // cancel is never set, so the close always proceeds. Subscribers are notified but
            // cannot veto it.
            this.RaiseEvent(this.OnQuerySolutionClose);
            return 0;
        }

        /// <summary>
        /// This method is called when unloading a project is queried.
        /// </summary>
        /// <param name="realHierarchy">Value for real hierarchy.</param>
        /// <param name="cancel"> query cancel state</param>
        /// <returns>To indicate the success or failure.</returns>
        public int OnQueryUnloadProject(IVsHierarchy realHierarchy, ref int cancel)
        {
            // cancel is left untouched, so unloads are never vetoed.
            return 0;
        }

        /// <summary>
        /// This method invokes the event after loading solution in background.
        /// </summary>
        /// <returns>To indicate the success or failure.</returns>
        public int OnAfterBackgroundSolutionLoadComplete()
        {
            // This comes from IVsSolutionLoadEvents and is forwarded like the solution open and
            // close events.
            this.RaiseEvent(this.AfterBackgroundSolutionLoadComplete);
            return 0;
        }

        /// <summary>
        /// This method is called after loading a project batch.
        /// </summary>
        /// <param name="backgroundIdleBatch">Value for backgroundIdleBatch Project.</param>
        /// <returns>To indicate the success or failure.</returns>
        public int OnAfterLoadProjectBatch(bool backgroundIdleBatch)
        {
            // Batch notifications are ignored.
            return 0;
        }

        /// <summary>
        /// This method is called when background solution load begins.
        /// </summary>
        /// <returns>To indicate the success or failure.</returns>
        public int OnBeforeBackgroundSolutionLoadBegins()
        {
            // The start of background loading is not forwarded; only its completion is.
            return 0;
        }

        /// <summary>
        /// This method is called when a batch load of projects begins.
        /// </summary>
        /// <param name="backgroundIdleBatch"> Value for BackgroundIdleBatch load.</param>
        /// <returns>To indicate the success or failure.</returns>
        public int OnBeforeLoadProjectBatch(bool backgroundIdleBatch)
        {
            // Batch notifications are ignored.
            return 0;
        }

        /// <summary>
        /// This method is called before opening the solution.
        /// </summary>
        /// <param name="solutionFilename">Value for Solution file name.</param>
        /// <returns>To indicate the success or failure.</returns>
        public int OnBeforeOpenSolution(string solutionFilename)
        {
            // Only the after-open notification is forwarded, not this before-open one.
            return 0;
        }

        /// <summary>
        /// This method is called when the idle background project batch is going to be loaded.
        /// </summary>
        /// <param name="shouldDelayLoadToNextIdle">Value to indicate load in current idle time or in next.</param>
        /// <returns>To indicate the success or failure.</returns>
        public int OnQueryBackgroundLoadProjectBatch(out bool shouldDelayLoadToNextIdle)
        {
            // The out parameter must be assigned. False asks for the batch to load in the current
            // idle time rather than the next.
            shouldDelayLoadToNextIdle = false;
            return 0;
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// This method raises the event.
        /// </summary>
        /// <param name="eventHandler">Value for the Event handle</param>
        private void RaiseEvent(EventHandler<EventArgs> eventHandler)
        {
            // The event's delegate was captured when it was passed in, so subscriptions changed
            // during the call do not affect this raise.
            var handler = eventHandler;

            if (handler == null)
            {
                return;
            }

            // Args are EventArgs.Empty here; SolutionChecker re-raises with null args.
            handler(this, EventArgs.Empty);
        }
        #endregion
    }
}
