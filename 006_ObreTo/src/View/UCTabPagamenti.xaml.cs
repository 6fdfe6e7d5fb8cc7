/*
 * Payments tab that creates its own view model and sets it as the data context for its markup
 * bindings.
 */
using System.Windows.Controls;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCTabPagamenti.xaml
    /// </summary>
    public partial class UCTabPagamenti : UCBase
    {
        private readonly ViewModel.UCTabPagamentiViewModel ucbViewModel;

        public UCTabPagamenti()
        {
            InitializeComponent();

            this.ucbViewModel = new ViewModel.UCTabPagamentiViewModel();

            this.DataContext = ucbViewModel;
        }
    }
}
