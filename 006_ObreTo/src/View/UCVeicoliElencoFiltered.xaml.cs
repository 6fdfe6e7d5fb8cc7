/*
 * Binds this view to a UCVeicoliElencoFilteredViewModel, created in each constructor after
 * InitializeComponent and set as DataContext.
 */
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCVeicoliElencoFiltered.xaml
    /// </summary>
    public partial class UCVeicoliElencoFiltered : UCBase
    {
        readonly UCVeicoliElencoFilteredViewModel ucboViewModel;

        public UCVeicoliElencoFiltered()
        {
            InitializeComponent();
            ucboViewModel = new UCVeicoliElencoFilteredViewModel();
            this.DataContext = ucboViewModel;            
        }

       
        /// <summary>
        /// Passes selectedIndexTab straight to the view model, which decides what the index
        /// selects.
        /// </summary>
        public UCVeicoliElencoFiltered(int selectedIndexTab)
        {
            InitializeComponent();
            ucboViewModel = new UCVeicoliElencoFilteredViewModel(selectedIndexTab);
            this.DataContext = ucboViewModel; 
        }

       
    }
}
