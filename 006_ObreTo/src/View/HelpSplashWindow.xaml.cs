/*
 * Window that creates its own view model, sets it as DataContext, and closes when the view model
 * raises its close request. Init runs after DataContext is set, so the base translation runs on
 * the bound window.
 */
using System;
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for HelpSplashWindow.xaml: segnalazione via mail all'assistenza
    /// </summary>
    public partial class HelpSplashWindow : WindowBase
    {
        private readonly HelpSplashWindowViewModel hswViewModel;

        public HelpSplashWindow()
        {
            InitializeComponent();

            hswViewModel = new HelpSplashWindowViewModel();
            hswViewModel.CloseWindowRequestEvent += hswViewModel_CloseWindowRequestEvent;
            DataContext = hswViewModel;
            Init();
        }

        private void hswViewModel_CloseWindowRequestEvent(object sender, EventArgs e)
        {
            // Unsubscribes before closing so a repeated request cannot call Close again.
            hswViewModel.CloseWindowRequestEvent -= hswViewModel_CloseWindowRequestEvent;
            Close();
        }
    }
}
