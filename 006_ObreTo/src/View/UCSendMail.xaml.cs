/*
 * Control that creates its own UCSendMailViewModel in the constructor and binds it as DataContext;
 * it has no other logic.
 */
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCSendMail.xaml
    /// </summary>
    public partial class UCSendMail : UCBase
    {
        private readonly UCSendMailViewModel ucbViewModel;

        public UCSendMail()
        {
            InitializeComponent();

            ucbViewModel = new UCSendMailViewModel();
            DataContext = ucbViewModel;
        }
    }
}
