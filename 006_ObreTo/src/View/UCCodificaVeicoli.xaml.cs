/*
 * Creates its own view model and passes it the ModelloSearch child's view model when that child's
 * DataContext has the expected type. It closes that child before closing itself.
 */
using ObreTo.ViewModel;
using ObreTo.Model;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCCodificaVeicoli.xaml
    /// </summary>
    public partial class UCCodificaVeicoli : UCBase
    {
        private readonly UCCodificaVeicoliViewModel ucbViewModel;

        public UCCodificaVeicoli()
        {
            InitializeComponent();

            ucbViewModel = new UCCodificaVeicoliViewModel();
            if (ModelloSearch.DataContext is ModelloComponentViewModel)
            {
                ucbViewModel.ModelloViewModel = ModelloSearch.ModelloComponentVM;
            }
            DataContext = ucbViewModel;
        }

        public override void Close()
        {
            if (ModelloSearch != null) ModelloSearch.Close();
            base.Close();
        }
    }
}
