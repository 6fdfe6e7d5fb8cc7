/*
 * Binds the view to a new UCTabDettNumerazioniViewModel and lets that model scroll the GrdElenco
 * grid. When the model raises IniziaDaRigaPredefinita with a row item, the handler brings that
 * item into view. Close detaches the handler before the base close.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCTabDettNumerazioni.xaml
    /// </summary>
    public partial class UCTabDettNumerazioni : UCBase
    {
        private readonly UCTabDettNumerazioniViewModel ucbViewModel;

        public UCTabDettNumerazioni()
        {
            InitializeComponent();

            ucbViewModel = new UCTabDettNumerazioniViewModel();
            ucbViewModel.IniziaDaRigaPredefinita += new UCTabDettNumerazioniViewModel.VediRigaEventHandler(ucbViewModel_IniziaDaRigaPredefinita);

            DataContext = ucbViewModel;
        }


        /// <summary>
        /// The sender is the row item itself, not the event source, so it goes straight to
        /// ScrollIntoView.
        /// </summary>
        private void ucbViewModel_IniziaDaRigaPredefinita(object sender)
        {
            GrdElenco.ScrollIntoView(sender);
        }

        public override void Close()
        {
            ucbViewModel.IniziaDaRigaPredefinita -= new UCTabDettNumerazioniViewModel.VediRigaEventHandler(ucbViewModel_IniziaDaRigaPredefinita);
            base.Close();
        }
    }
}
