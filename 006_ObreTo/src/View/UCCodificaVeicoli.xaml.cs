using ObreTo.ViewModel;
using ObreTo.Model;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCCodificaVeicoli.xaml
    /// </summary>
    public partial class UCCodificaVeicoli : UCBase
    {
        private readonly UCCodificaVeicoliViewModel t;

        public UCCodificaVeicoli()
        {
            InitializeComponent();

            t = new UCCodificaVeicoliViewModel();
            if (ModelloSearch.DataContext is ModelloComponentViewModel)
            {
                t.ModelloViewModel = ModelloSearch.ModelloComponentVM;
            }
            DataContext = t;
        }

        public override void Close()
        {
            if (ModelloSearch != null) ModelloSearch.Close();
            base.Close();
        }
    }
}
