/*
 * Runs an action on a BackgroundWorker thread and reports the outcome through optional completion
 * and error callbacks. Execute starts the worker without checking IsBusy, so CanExecute, which is
 * false while a run is in progress, is what keeps a second run from starting.
 */
using System;
using System.ComponentModel;

namespace Syncfusion.Notification.Common
{    
    public class AsynchronousCall
    {
        private Func<bool> _canExecute;
        BackgroundWorker _worker = new BackgroundWorker { WorkerSupportsCancellation = true };
        public AsynchronousCall(Action action, Func<bool> canExecute = null, Action completed = null, Action<Exception> error = null)
        {
            _worker.DoWork += (s, e) => { action(); };
            // At most one callback fires: completed when the action finished without throwing, or
            // error with the thrown exception; a null callback is skipped.
            _worker.RunWorkerCompleted += (s, e) =>
            {
                if (e.Error == null && completed != null)
                    completed();
                if (error != null && e.Error != null)
                    error(e.Error);
            };
            this._canExecute = canExecute;
        }

        public void Cancel()
        {
            if (_worker.IsBusy)
            {
                _worker.CancelAsync();
            }
        }

        public bool CanExecute(object parameter)
        {
            if (_canExecute != null)
            {
                return !_worker.IsBusy && _canExecute();
            }
            else
            {
                return !_worker.IsBusy;
            }
        }

        public void Execute(object parameter)
        {
            _worker.RunWorkerAsync();
        }
    }
}
