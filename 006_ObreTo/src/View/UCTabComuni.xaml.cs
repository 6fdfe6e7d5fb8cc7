/*
 * Control that creates its own UCTabComuniViewModel in the constructor and binds it as
 * DataContext; it has no other logic.
 */
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCTabComuni.xaml
    /// </summary>
    public partial class UCTabComuni : UCBase
    {
        private readonly UCTabComuniViewModel ucbViewModel;

        public UCTabComuni()
        {
            InitializeComponent();

            ucbViewModel = new UCTabComuniViewModel();
            DataContext = ucbViewModel;
        }
    }
}
