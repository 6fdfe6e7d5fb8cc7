/*
 * Loads the XAML layout, then creates one UCScadenzeElencoViewModel per control instance and sets
 * it as the data context, so the view's bindings resolve against it.
 */
using System.Windows;
using System.Windows.Controls;
using ObreTo.ViewModel;

namespace ObreTo.View
{
    public partial class UCScadenzeElenco : UCBase
    {
        private readonly UCScadenzeElencoViewModel ucboViewModel;

        public UCScadenzeElenco()
        {
            InitializeComponent();
            ucboViewModel = new UCScadenzeElencoViewModel();
            this.DataContext = ucboViewModel;
        }

    }

    
}
