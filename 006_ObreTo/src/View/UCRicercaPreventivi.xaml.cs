/*
 * Creates its own UCRicercaPreventiviViewModel and sets it as DataContext, so the view binds to
 * that view model from construction.
 */
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCRicercaPreventivi.xaml
    /// </summary>
    public partial class UCRicercaPreventivi 
    {
        private readonly UCRicercaPreventiviViewModel ucbViewModel;

        public UCRicercaPreventivi()
        {
            InitializeComponent();

            ucbViewModel = new UCRicercaPreventiviViewModel();
            DataContext = ucbViewModel;
        }
    }
}
