/*
 * Control that creates its own UCTabTipiAnagrViewModel in the constructor and binds it as
 * DataContext; it has no other logic.
 */
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCTabTipiAnagr.xaml
    /// </summary>
    public partial class UCTabTipiAnagr : UCBase
    {
        private readonly UCTabTipiAnagrViewModel ucbViewModel;

        public UCTabTipiAnagr()
        {
            InitializeComponent();

            ucbViewModel = new UCTabTipiAnagrViewModel();
            DataContext = ucbViewModel;
        }
    }
}
