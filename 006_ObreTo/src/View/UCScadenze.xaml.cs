/*
 * Builds the control's XAML elements, then gives it a new view model as data context so its
 * bindings resolve against that instance.
 */
#region import

using ObreTo.ViewModel;
using System.Windows;
using System.Windows.Controls;

#endregion 
namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for user control UCScadenze.xaml
    /// </summary>
    public partial class UCScadenze : UCBase
    {
        private readonly UCScadenzeViewModel ucboViewModel;

        public UCScadenze()
        {
            InitializeComponent();
            ucboViewModel = new UCScadenzeViewModel();
            // Bindings declared in the XAML pick up this object once it is assigned.
            this.DataContext = ucboViewModel;
        }
    }
}
