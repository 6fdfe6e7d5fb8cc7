/*
 * Control that creates its own UCStampaViewModel in the constructor and binds it as DataContext;
 * it has no other logic.
 */
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCStampa.xaml
    /// </summary>
    public partial class UCStampa : UCBase
    {
        private readonly UCStampaViewModel ucbViewModel;

        public UCStampa()
        {
            InitializeComponent();

            ucbViewModel = new UCStampaViewModel();
            DataContext = ucbViewModel;
        }
    }
}
