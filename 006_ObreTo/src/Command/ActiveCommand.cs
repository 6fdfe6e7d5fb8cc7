/*
 * Wraps one action as a WPF ICommand that is always enabled and logs, rather than rethrows, any
 * exception the action throws.
 */
using System;
using System.Windows;
using System.Windows.Input;

using ObreTo.Service;

namespace ObreTo.Command
{
    public class ActiveCommand : ICommand
    {
        #region Fields
        private readonly Action<Object> executeMethod;
        #endregion

        #region Constructor
        public ActiveCommand(Action<Object> executeMethod)
        {
            this.executeMethod = executeMethod;
        }
        #endregion

        /// <summary>
        /// The accessors store nothing, so handlers are never kept or raised, and CanExecute always
        /// answers true anyway.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public Boolean CanExecute(Object parameter)
        {
            return true;
        }

        public void Execute(Object parameter)
        {
            try
            {
                if (executeMethod != null)
                    executeMethod(parameter);
            }
            catch (Exception e)
            {
                Session.Instance.GoLog.Trace(this, e);
            }
        }
    }
}
