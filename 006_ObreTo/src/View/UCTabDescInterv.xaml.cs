/*
 * Control that creates its own UCTabDescIntervViewModel in the constructor and binds it as
 * DataContext; it has no other logic.
 */
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCTabDescInterv.xaml
    /// </summary>
    public partial class UCTabDescInterv : UCBase
    {
        private readonly UCTabDescIntervViewModel ucbViewModel;

        public UCTabDescInterv()
        {
            InitializeComponent();

            ucbViewModel = new UCTabDescIntervViewModel();
            DataContext = ucbViewModel;
        }
    }
}
