/*
 * Wires up the invoice-address view. The constructor creates its view model, makes it the
 * DataContext and subscribes to the model's ResetComuneText event, so the model can clear the
 * txtComuni autocomplete text box. Close removes that subscription before running the base close.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCAnagraficaIndirizziFatture.xaml
    /// </summary>
    public partial class UCAnagraficaIndirizziFatture : UCBase
    {
        private readonly UCAnagraficaIndirizziFattureViewModel ucbViewModel;

        public UCAnagraficaIndirizziFatture()
        {
            InitializeComponent();
            
            ucbViewModel = new UCAnagraficaIndirizziFattureViewModel();
            DataContext = ucbViewModel;

            // gestione del comune con autocomplete tramite ucbViewModel
            ucbViewModel.ResetComuneText += new UserControlAbstractViewModel.GenericEventHandler(ucbViewModel_ResetComuneText);

        }

        /// <summary>
        /// The event argument is ignored; the handler only empties the text shown in the
        /// autocomplete box.
        /// </summary>
        private void ucbViewModel_ResetComuneText(Object o)
        {
            this.txtComuni.Text = String.Empty;
        }

        public override void Close()
        {
            // A new delegate works for unsubscribing because delegates for the same method and
            // target compare equal.
            ucbViewModel.ResetComuneText -= new UserControlAbstractViewModel.GenericEventHandler(ucbViewModel_ResetComuneText);
            base.Close();
        }
    }
}
