/*
 * Carries a UserControl as an event payload; it is a plain class, not derived from EventArgs, and
 * its control cannot be reassigned.
 */
using System.Windows.Controls;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene una UserControl
    /// </summary>
    public class UserControlEventArgs
    {
        private UserControl userControlObj;

        public UserControlEventArgs(UserControl uc)
        {
            UserControlObj = uc;
        }

        public UserControl UserControlObj
        {
            get { return userControlObj; }
            private set { userControlObj = value; }
        }
    }
}
