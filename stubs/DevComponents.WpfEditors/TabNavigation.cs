// Stand-in for the DevComponents DotNetBar WPF editors (DevComponents.WpfEditors): the tab strip ObreTo names.
using System.Windows.Controls;

namespace DevComponents.WpfEditors
{
    /// <summary>Tab strip.</summary>
    public class TabNavigation : TabControl
    {
    }

    /// <summary>Tab of a TabNavigation.</summary>
    public class SuperTabItem : TabItem
    {
    }
}
