/*
 * Creates its own view model as DataContext. When the embedded CarSearch control's DataContext is
 * a ModelloComponentViewModel, it hands CarSearch.ModelloComponentVM to that view model so both
 * share the same instance.
 */
using ObreTo.ViewModel;namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCVeicoli.xaml
    /// </summary>
    public partial class UCVeicoli 
    {
        private readonly UCVeicoliViewModel ucboViewModel;

        public UCVeicoli()
        {
            InitializeComponent();
            ucboViewModel = new UCVeicoliViewModel();
            DataContext = ucboViewModel;

            if (CarSearch.DataContext is ModelloComponentViewModel)
            {
                ucboViewModel.ModelloViewModel = CarSearch.ModelloComponentVM;
            }
        }

        public override void Close()
        {
            // The embedded search control is closed before the base Close, so its own cleanup also
            // runs.
            if (CarSearch != null) CarSearch.Close();
            base.Close();
        }
    }
}
