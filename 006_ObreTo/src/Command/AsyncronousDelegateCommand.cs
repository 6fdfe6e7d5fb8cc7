using System;
using System.Windows.Input;

namespace ObreTo.Command
{
    /// <summary>
    /// Delegates command to asyncronously execute actions
    /// </summary>
    public class AsyncronousDelegateCommand : DelegateCommandBase, IDisposable
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="AsyncronousDelegateCommand"/>.
        /// </summary>
        /// <param name="executeMethod">Delegate to execute when Execute is called on the command.</param>
        public AsyncronousDelegateCommand(Action<object> executeMethod, Func<object, bool> canExecuteMethod, Action<object> completed = null, Action<Exception> error = null)
            : base(executeMethod, canExecuteMethod, completed, error)
        {
        }

        #endregion //Constructors

        public void Execute()
        {
            ((ICommand)this).Execute(null);
        }

        public bool CanExecute()
        {
            return ((ICommand)this).CanExecute(null);
        }

        public void Dispose()
        {
            this.Dispose(true);
        }
    }
}
