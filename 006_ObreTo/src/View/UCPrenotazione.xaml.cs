/*
 * Control that creates its own UCPrenotazioneViewModel in the constructor and binds it as
 * DataContext; it has no other logic.
 */
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCPrenotazione.xaml
    /// </summary>
    public partial class UCPrenotazione : UCBase
    {
        private readonly UCPrenotazioneViewModel ucbViewModel;

        public UCPrenotazione()
        {
            InitializeComponent();

            ucbViewModel = new UCPrenotazioneViewModel();
            DataContext = ucbViewModel;
        }
    }
}
