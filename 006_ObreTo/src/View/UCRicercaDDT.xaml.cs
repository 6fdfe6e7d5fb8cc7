using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCRicercaDDT.xaml
    /// </summary>
    public partial class UCRicercaDDT : UCBase
    {
        //  ASSERT: Variabile di comodo. In questo modo anzichè linkarmi al codice front-end, uso questa copia per memorizzarmi la variabile view model.
        //          In questo modo posso linkare lo stesso codice di sopra in contesti viewModel diversi (come ad esempio nella funzionalita Partita Contabile)
        private readonly UCRicercaDDTViewModel ucbViewModel;

        public UCRicercaDDT()
        {
            InitializeComponent();

            this.ucbViewModel = new UCRicercaDDTViewModel();
            this.DataContext = this.ucbViewModel;
        }

        /// <summary>
        /// Passes the tab index to the view model, which decides the tab shown first; otherwise the
        /// same as the default constructor.
        /// </summary>
        public UCRicercaDDT(int selectedIndexTab)
        {
            InitializeComponent();

            this.ucbViewModel = new UCRicercaDDTViewModel(selectedIndexTab);
            this.DataContext = this.ucbViewModel;
        }
    }
}
