using System;

namespace ObreTo.Command
{
    /// <summary>
    /// Subclass of <see cref="DelegateCommand"/> that is invoked and open a new Module or User Control.
    /// </summary>    
    public class DelegateMenuCommand : DelegateCommand
    {
        #region Fields
        /// <summary>
        /// Set only through the property; passed in unchanged by the constructors, with no null or
        /// empty check.
        /// </summary>
        private String _userControlName;
        private String _labelKeyTab;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor of <see cref="DelegateMenuCommand"/> for Main Menu Item.
        /// </summary>
        public DelegateMenuCommand(Action<object> executeMethod, Func<object, Boolean> canExecuteMethod, String ucName, String labelKey)
            : base(executeMethod, canExecuteMethod)
        {                                
            // Both values are stored as given. The execute delegate does not receive them; it
            // receives only the command parameter.
            UserControlName = ucName;
            LabelKeyTab = labelKey;
        }

        /// <summary>
        /// Constructor of <see cref="DelegateMenuCommand"/> for Circular Tab Item.
        /// </summary>
        public DelegateMenuCommand(Action<object> executeMethod, Func<object, Boolean> canExecuteMethod, String ucName)
            : base(executeMethod, canExecuteMethod)
        {                                
            UserControlName = ucName;
            // This constructor always leaves LabelKeyTab null, so code reading it must handle a
            // missing key.
            LabelKeyTab = null;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Get the name of the UC to open
        /// </summary>
        public String UserControlName
        {
            get { return _userControlName; }
            set { _userControlName = value; }
        }

        /// <summary>
        /// Get the key for localization of the tab
        /// </summary>
        public String LabelKeyTab
        {
            get { return _labelKeyTab; }
            set { _labelKeyTab = value; }
        }
        #endregion
    }
}
