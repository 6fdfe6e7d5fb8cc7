/*
 * Wraps one IUserControl as event data so a handler receives the control instance. The control is
 * set once in the constructor.
 */
using ObreTo.View;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene una IUserControl
    /// </summary>
    public class IUserControlEventArgs
    {
        private IUserControl iUserControlObj;

        public IUserControlEventArgs(IUserControl uc)
        {
            IUserControlObj = uc;
        }

        public IUserControl IUserControlObj
        {
            get { return iUserControlObj; }
            private set { iUserControlObj = value; }
        }
    }
}
