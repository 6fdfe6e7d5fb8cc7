/*
 * Wraps an execute delegate and a can-execute delegate as a WPF ICommand, running the execute
 * delegate either directly or on a BackgroundWorker. The constructor you call fixes the mode: the
 * two-argument one runs the delegate synchronously, and the four-argument one creates the worker
 * and optional completion and error callbacks. Async runs go from ICommand.Execute to
 * RunWorkerAsync, then to _workerDoWork on a pool thread, then to _workerRunWorkerCompleted.
 * CanExecuteChanged subscribers are stored as weak references and notified through
 * RaiseCanExecuteChanged. IsActive is a separate flag whose real changes raise IsActiveChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using ObreTo.ViewModel;

namespace ObreTo.Command
{
    public abstract class DelegateCommandBase : ICommand, IActiveAware, IRaiseCommand
    {
        #region Fields

        private readonly Action<object> executeMethod;
        private readonly Func<object, bool> canExecuteMethod;
        private bool _isActive;
        #endregion

        #region .ctor

        /// <summary>
        /// Basic encapsulation design contructor
        /// </summary>        
        /// <param name="executeMethod">Delegate method, no async execution</param>
        /// <param name="canExecuteMethod">Method for conditional execution</param>
        protected DelegateCommandBase(Action<object> executeMethod, Func<object, bool> canExecuteMethod)
        {
            // The check covers both delegates, but the exception always names executeMethod as the
            // parameter.
            if (executeMethod == null || canExecuteMethod == null) throw new ArgumentNullException("executeMethod", "Neither the executeMethod nor the canExecuteMethod delegates can be null.");
            this.executeMethod = executeMethod;
            this.canExecuteMethod = canExecuteMethod;
            // Sync mode leaves _worker, _completed and _error null, so every use of the worker
            // below is guarded by _isAsync.
            _isAsync = false;
        }

        //background delegate execution without waiting for GUI
        private readonly Action<object> _completed;   //completed handler        
        private readonly Action<Exception> _error;    //error handler
        private readonly BackgroundWorker _worker;     //for async execution
        private bool _isAsync;

        /// <summary>
        /// Async encapsulation design contructor
        /// </summary>        
        /// <param name="executeMethod">Delegate method, no async execution</param>
        /// <param name="canExecuteMethod">Method for conditional execution</param>
        /// <param name="completed">Delegate method to call after Delegate method</param>
        /// <param name="error">Delegate method to call after exception in Delegate method</param>
        protected DelegateCommandBase(Action<object> executeMethod, Func<object, bool> canExecuteMethod, Action<object> completed, Action<Exception> error)
        {
            if (executeMethod == null || canExecuteMethod == null) throw new ArgumentNullException("executeMethod", "Neither the executeMethod nor the canExecuteMethod delegates can be null.");

            this.executeMethod = executeMethod;
            this.canExecuteMethod = canExecuteMethod;            
            _completed = completed;
            _error = error;

            //standard worker
            _worker = new BackgroundWorker();            
            // Enabling cancellation lets Cancel call CancelAsync without BackgroundWorker throwing
            // InvalidOperationException.
            _worker.WorkerSupportsCancellation = true;
            _worker.DoWork += _workerDoWork;
            _worker.RunWorkerCompleted += _workerRunWorkerCompleted;
            _isAsync = true;
        }
        #endregion

        #region IActiveAware

        public bool IsActive
        {
            get
            {
                return _isActive;
            }
            set
            {
                // Only a real change raises IsActiveChanged, so assigning the same value twice
                // notifies once.
                if (_isActive != value)
                {
                    _isActive = value;
                    OnIsActiveChanged();
                }
            }
        }

        protected virtual void OnCanExecuteChanged()
        {
            // Delivery goes through the weak-reference list, which is still null if no handler has
            // ever subscribed.
            WeakEventHandlerManager.CallWeakReferenceHandlers(this, _canExecuteChangedHandlers);
        }

        public void RaiseCanExecuteChanged()
        {
            OnCanExecuteChanged();
        }

        public virtual event EventHandler IsActiveChanged;

        protected virtual void OnIsActiveChanged()
        {
            if (IsActiveChanged != null)
            {
                IsActiveChanged(this, EventArgs.Empty);
            }
        }
        #endregion

        #region ICommand explicit implementation

        void ICommand.Execute(object parameter)
        {
            // In sync mode the delegate runs on the caller's thread. In async mode RunWorkerAsync
            // throws if the worker is already busy, which is why ICommand.CanExecute reports false
            // during a run.
            if (!_isAsync)
                Execute(parameter);
            else
                _worker.RunWorkerAsync(parameter);
        }

        bool ICommand.CanExecute(object parameter)
        {
            // While a background run is in progress the command is disabled whatever
            // canExecuteMethod would say.
            if (_isAsync && _worker.IsBusy)
                return false;
            else
                return CanExecute(parameter);
        }
        #endregion

        #region Execute and CanExecute

        /// <summary>
        /// Executes the command.
        /// </summary>
        protected void Execute(object parameter)
        {
            executeMethod(parameter);
        }

        internal void _workerDoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread; an exception thrown here is caught by BackgroundWorker
            // and reaches _workerRunWorkerCompleted as e.Error instead of the caller.
            Execute(e.Argument);
        }

        private void _workerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Result is read only when e.Error is null, because reading Result after a failed
            // run throws.
            if (_completed != null && e.Error == null)
                _completed(e.Result);
            // Both callbacks are optional; if _error is null, a failure is dropped without notice.
            if (_error != null && e.Error != null)
                _error(e.Error);
        }

        /// <summary>
        /// Cancels the async command.
        /// </summary>
        public void Cancel()
        {
            // CancelAsync only sets the worker's CancellationPending flag; the delegate already
            // running is not interrupted.
            if (_isAsync && _worker.IsBusy)
                _worker.CancelAsync();
        }

        /// <summary>
        /// Dispose the async commands resources
        /// </summary>
        /// <param name="force">force disposing of the resources</param>
        protected void Dispose(Boolean force)
        {
            // Does nothing in sync mode or when force is false; the handlers are unhooked before
            // disposal so the worker no longer references this command.
            if (_isAsync && force)
            {
                Cancel();
                _worker.DoWork -= _workerDoWork;
                _worker.RunWorkerCompleted -= _workerRunWorkerCompleted;
                _worker.Dispose();
            }
        }
        
        /// <summary>
        /// Determines if the command can execute by invoked the <see cref="canExecuteMethod"/> delegate
        /// </summary>
        /// <param name="parameter">Command Parameter</param>
        /// <returns><see langword="true"/> if the command can execute,otherwise <see langword="false"/></returns>
        protected bool CanExecute(object parameter)
        {
            return canExecuteMethod == null || canExecuteMethod(parameter);
        }
        #endregion

        #region ICommand Members

        private List<WeakReference> _canExecuteChangedHandlers;

        public event EventHandler CanExecuteChanged
        {
            add
            {
                // The field starts null and is passed by ref, which lets the helper assign the
                // list on first subscription.
                WeakEventHandlerManager.AddWeakReferenceHandler(ref _canExecuteChangedHandlers, value, 2);
            }
            remove
            {
                WeakEventHandlerManager.RemoveWeakReferenceHandler(_canExecuteChangedHandlers, value);
            }                
        }
        #endregion
    }
}
