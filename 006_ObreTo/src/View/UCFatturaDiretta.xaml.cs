/*
 * Control that creates its own UCFatturaDirettaViewModel in the constructor and binds it as
 * DataContext; it has no other code-behind logic.
 */
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCFatturaDiretta.xaml
    /// </summary>
    public partial class UCFatturaDiretta : UCBase
    {
        private readonly UCFatturaDirettaViewModel ucbViewModel;

        public UCFatturaDiretta()
        {
            InitializeComponent();

            ucbViewModel = new UCFatturaDirettaViewModel();
            DataContext = ucbViewModel;
        }
    }
}
