/*
 * Control that creates its own UCStampaRiepilogativaViewModel in the constructor and binds it as
 * DataContext; it has no other code-behind logic.
 */
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCStampaRiepilogativa.xaml
    /// </summary>
    public partial class UCStampaRiepilogativa : UCBase
    {
        private readonly UCStampaRiepilogativaViewModel ucbViewModel;

        public UCStampaRiepilogativa()
        {
            InitializeComponent();

            ucbViewModel = new UCStampaRiepilogativaViewModel();
            DataContext = ucbViewModel;
        }
    }
}
