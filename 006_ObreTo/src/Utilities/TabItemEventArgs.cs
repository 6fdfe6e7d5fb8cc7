/*
 * Carries a TabItem as an event payload; the control is set once in the constructor and cannot be
 * reassigned afterwards.
 */
using System.Windows.Controls;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene un TabItem
    /// </summary>
    public class TabItemEventArgs
    {
        private TabItem tabItemObj;

        public TabItemEventArgs(TabItem tabItem)
        {
            TabItemObj = tabItem;
        }

        public TabItem TabItemObj
        {
            get { return tabItemObj; }
            private set { tabItemObj = value; }
        }
    }
}
