/*
 * Code-behind for the registry view: each constructor loads the XAML, creates a fresh
 * UCAnagraficheViewModel and makes it the DataContext, so bindings resolve against that view
 * model.
 */
using System.Windows.Controls;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.ViewModel;
using Mivora.Common.CommonObject;

namespace ObreTo.View
{
    /// <summary>
    /// Logica di interazione per UCAnagrafiche.xaml
    /// </summary>
    public partial class UCAnagrafiche : UCBase
    {
        private readonly UCAnagraficheViewModel _ucboViewModel;

        public UCAnagrafiche()
        {
            InitializeComponent();
            _ucboViewModel = new UCAnagraficheViewModel();
            DataContext = _ucboViewModel;
        }

        public UCAnagrafiche(int selectedIndexTab)
        {
            InitializeComponent();
            // The tab index is passed straight to the view model, which decides which tab starts
            // selected.
            _ucboViewModel = new UCAnagraficheViewModel(selectedIndexTab);
            DataContext = _ucboViewModel;
        }
    }
}
