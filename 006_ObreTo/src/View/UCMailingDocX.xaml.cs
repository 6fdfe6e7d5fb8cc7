/*
 * Hosts the mailing view and binds it to a new view model; the overloaded constructor opens a
 * given tab and mirrors that index into the view model.
 */
using System.Windows;
using System.Windows.Controls;
using ObreTo.ViewModel;
using System.Windows.Controls.Primitives;
using ObreTo.Service;
using ObreTo.Utilities;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCMailingDocX.xaml
    /// </summary>
    public partial class UCMailingDocX : UCBase
    {
        private readonly UCMailingDocXViewModel ucboViewModel;

        public UCMailingDocX()
        {
            InitializeComponent();
            this.ucboViewModel = new UCMailingDocXViewModel();
            this.DataContext = this.ucboViewModel;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so tc and the view model exist before the
        /// index is set.
        /// </summary>
        public UCMailingDocX(int selectedIndexTab)
            : this()
        {
            this.tc.SelectedIndex = selectedIndexTab;
            this.ucboViewModel.SelectedTabIndex = selectedIndexTab;
        }
    }
}
