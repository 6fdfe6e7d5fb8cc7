/*
 * Loads its XAML and binds it to a view model that it creates itself and keeps in a read-only
 * field.
 */
namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCFatturatoCli.xaml
    /// </summary>
    public partial class UCFatturatoCli : UCBase
    {

        private readonly ViewModel.UCFatturatoCliViewModel ucbViewModel;

        public UCFatturatoCli()
        {
            InitializeComponent();
            ucbViewModel = new ViewModel.UCFatturatoCliViewModel();
            this.DataContext = ucbViewModel;
        }

    }
}
