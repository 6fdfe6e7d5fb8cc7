// Stand-in for the DevComponents DotNetBar WPF ribbon (DevComponents.WpfRibbon): only the controls ObreTo names.
using System.Windows.Controls;

namespace DevComponents.WpfRibbon
{
    /// <summary>Ribbon: a list of ribbon bar panels.</summary>
    public class Ribbon : ItemsControl
    {
    }

    /// <summary>Panel that lays out the ribbon bars.</summary>
    public class RibbonBarPanel : StackPanel
    {
        public RibbonBarPanel()
        {
            Orientation = Orientation.Horizontal;
        }
    }

    /// <summary>Group of ribbon buttons with a header.</summary>
    public class RibbonBar : HeaderedItemsControl
    {
    }

    /// <summary>Button with a header and a drop-down of sub buttons.</summary>
    public class ButtonDropDown : MenuItem
    {
    }

    /// <summary>Plain ribbon button.</summary>
    public class ButtonEx : ButtonDropDown
    {
    }
}
