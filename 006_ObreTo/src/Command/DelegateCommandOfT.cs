using System;

namespace ObreTo.Command
{
    /// <summary>
    /// A command whose sole purpose is to relay its functionality to other objects by invoking delegates. The
    /// default return value for the CanExecute method is 'true'.
    /// </summary>
    /// <typeparam name="T">Type of parameter.</typeparam>
    public partial class DelegateCommand<T> : DelegateCommandBase
    {
        /// <summary>
        /// Initializes a new instance of <see cref="DelegateCommand&lt;T&gt;"/>.
        /// </summary>
        /// <param name="executeMethod">Delegate to execute when Execute is called on the command.</param>
        public DelegateCommand(Action<T> executeMethod)
            : base(o => executeMethod((T)o), o => true)
        {
        }

        /// <summary>
        /// Determines if the command can be executed by executing the canExecuteMethod delegate
        /// </summary>
        /// <param name="parameter">Command parameter.</param>
        /// <returns>Returns true if the command can execute. False otherwise.</returns>
        public bool CanExecute(T parameter)
        {
            return base.CanExecute(parameter);
        }

        /// <summary>
        /// Executes the command and invokes the executeMethod delegate.
        /// </summary>
        /// <param name="parameter">Command parameter.</param>
        public void Execute(T parameter)
        {
            base.Execute(parameter);
        }
    }
}
