/*
 * Loads its XAML and binds it to a view model that it creates itself and keeps in a read-only
 * field.
 */
namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCVeicoliElenco.xaml
    /// </summary>
    public partial class UCVeicoliElenco : UCBase
    {

        private readonly ViewModel.UCVeicoliElencoViewModel ucboViewModel;

        public UCVeicoliElenco()
        {

            InitializeComponent();
            ucboViewModel = new ViewModel.UCVeicoliElencoViewModel();
            this.DataContext = ucboViewModel;
        }
    }
}
