using System;

namespace ObreTo.Command
{
    /// <summary>
    /// Subclass of <see cref="DelegateCommandBase"/> that is invoked without param.
    /// </summary>    
    public partial class DelegateCommand : DelegateCommandBase
    {
        #region .ctor
        /// <summary>        
        /// Basic encapsulation design contructor
        /// </summary>        
        /// <param name="executeMethod">Execute method delegate</param>
        public DelegateCommand(Action executeMethod) :
            this(o => executeMethod(), o => true)
        {

        }

        /// <summary>
        /// Basic encapsulation design contructor
        /// </summary>        
        /// <param name="executeMethod">Execute method delegate</param>
        /// <param name="canExecuteMethod">CanExecute method delegate</param>
        public DelegateCommand(Action<object> executeMethod, Func<object, Boolean> canExecuteMethod)
            : base(executeMethod, canExecuteMethod)
        {            
        }     
        #endregion

        #region Methods

        /// <summary>
        /// Executes the command.
        /// </summary>
        public void Execute()
        {
            // Calls the protected synchronous overload directly, so the delegate runs on the
            // caller's thread with a null parameter and never goes through the ICommand path.
            Execute(null);
        }

        /// <summary>
        /// Determines whether this <see cref="DelegateCommand"/> can execute.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance can execute; otherwise, <c>false</c>.
        /// </returns>
        public bool CanExecute()
        {
            // Only evaluates the can-execute delegate with a null parameter; unlike
            // ICommand.CanExecute it does not report false while a worker is busy.
            return CanExecute(null);
        }
        #endregion
    }
}
