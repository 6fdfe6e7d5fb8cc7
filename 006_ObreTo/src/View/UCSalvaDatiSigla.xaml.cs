/*
 * Control that creates its own UCSalvaDatiSiglaViewModel in the constructor and binds it as
 * DataContext; it has no other code-behind logic.
 */
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCSalvaDatiSigla.xaml
    /// </summary>
    public partial class UCSalvaDatiSigla : UCBase
    {
        private readonly UCSalvaDatiSiglaViewModel ucbViewModel;

        public UCSalvaDatiSigla()
        {
            InitializeComponent();

            ucbViewModel = new UCSalvaDatiSiglaViewModel();
            DataContext = ucbViewModel;
        }
    }
}
