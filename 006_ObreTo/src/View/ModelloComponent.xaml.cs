/*
 * Code-behind for a user control that creates its own view model and wires it to a flip panel,
 * brand and model combo boxes, and an autocomplete box for versions. The constructor translates
 * the labels, then subscribes to view model events that flip the panel or clear the version text,
 * and installs a custom filter for the autocomplete. Selection changes in the combo boxes are
 * forwarded to view model commands. Close undoes each subscription and closes the view model, so
 * it is meant to be called when the control is discarded.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ObreTo.View {
    /// <summary>
    /// Interaction logic for ModelloComponent.xaml
    /// </summary>
    public partial class ModelloComponent : UserControl {
        protected Utilities.GOLogger GOLog;

        private readonly ViewModel.ModelloComponentViewModel mcvm;

        public ModelloComponent () {
            GOLog = new Utilities.GOLogger();
            InitializeComponent();
            // Translate must follow InitializeComponent, because it looks up MainPanel by name and
            // that element exists only once the XAML is loaded.
            Translate();
            mcvm = new ViewModel.ModelloComponentViewModel();
            mcvm.ShowFrontViewEvent += mcvm_ShowFrontViewEvent;
            mcvm.ShowBackViewEvent += mcvm_ShowBackViewEvent;
            mcvm.ResetViewEvent += mcvm_ResetVersioneEvent;
            DataContext = mcvm;
            TxtVersione.ItemFilter += SearchItem;
        }

        /// <summary>
        /// Only Versione items can match. Description, cylinder capacity and engine code are
        /// compared case-insensitively, and both power values by substring of their text form, so a
        /// search of "1.6" matches a Cilindrata of "1.6".
        /// </summary>
        private bool SearchItem(string search, object value) {
            bool retVal = false;

            if (value is Mivora.Common.CommonObject.Versione) {
                Mivora.Common.CommonObject.Versione versione = ((Mivora.Common.CommonObject.Versione)value);
                retVal = (!string.IsNullOrWhiteSpace(versione.DescrizioneVersione) && versione.DescrizioneVersione.ToLower().Contains(search.ToLower()))
                    || versione.PotenzaCv.ToString().Contains(search.ToLower())
                    || versione.PotenzaKw.ToString().Contains(search.ToLower())
                    || (!string.IsNullOrWhiteSpace(versione.Cilindrata) && versione.Cilindrata.ToLower().Contains(search.ToLower()))
                    || (!string.IsNullOrWhiteSpace(versione.CodiceMotore) && versione.CodiceMotore.ToLower().Contains(search.ToLower()));
            }

            return retVal;
        }

        private void mcvm_ResetVersioneEvent (object sender, EventArgs e) {
            // The flag is cleared around the text reset, so view model logic gated by it does not
            // react to the emptied text; it is then turned back on.
            mcvm.IsAutocompleteEventActive = false;
            TxtVersione.Text = null;
            mcvm.IsAutocompleteEventActive = true;
        }

        private void mcvm_ShowBackViewEvent (object sender, EventArgs e) {
            // A back view event flips the panel, and a front view event turns it back.
            panel.IsFlipped = true;
        }

        private void mcvm_ShowFrontViewEvent (object sender, EventArgs e) {
            panel.IsFlipped = false;
        }

        public ViewModel.ModelloComponentViewModel ModelloComponentVM {
            get {
                return mcvm;
            }
        }

        public void Translate () {
            try {
                //tentato il collegamento con la sola resource non funziona perchè non dettermina il riferimento all'object giusto del user control...
                object temp = this.FindName("MainPanel");//la stringa rappresenta l'elemento x: name del controlllo
                if (temp != null) {
                    if (temp is Panel) {
                        //translate con proprietà nei figli e non in saveTag del Primo Stackpanel
                        Utilities.LocRM.Traslator((temp as Panel).Children);
                    }
                }
            }
            catch (Exception ex) {
                GOLog.Trace(this, ex);
            }
        }

        public void Close () {
            // Detaching these handlers stops the view model's events from keeping this control
            // referenced after it is closed.
            mcvm.ShowFrontViewEvent -= mcvm_ShowFrontViewEvent;
            mcvm.ShowBackViewEvent -= mcvm_ShowBackViewEvent;
            mcvm.ResetViewEvent -= mcvm_ResetVersioneEvent;
            if (TxtVersione != null)
                TxtVersione.ItemFilter -= SearchItem;
            if (mcvm != null)
                mcvm.Close();
        }

        //permettiamo l'apertura via single click.....
        private void ComboBox_GotFocus (object sender, RoutedEventArgs e) {
            ((ComboBox)sender).IsDropDownOpen = true;
        }

        //la scelta della marca e del modello carica i modelli e le versioni
        private void CmbMarca_SelectionChanged (object sender, SelectionChangedEventArgs e) {
            // Only the first newly added item is passed on, and CanExecute is asked with null
            // rather than with that item. A selection change that only removes items does nothing.
            System.Windows.Input.ICommand command = mcvm.ChangedMarcaCommand;
            if (e.AddedItems.Count > 0 && command.CanExecute(null)) command.Execute(e.AddedItems[0]);
        }

        private void CmbModello_SelectionChanged (object sender, SelectionChangedEventArgs e) {
            System.Windows.Input.ICommand command = mcvm.ChangedModelloCommand;
            if (e.AddedItems.Count > 0 && command.CanExecute(null)) command.Execute(e.AddedItems[0]);
        }

        /// <summary>
        /// Opening the dropdown on focus shows the version suggestions with a single click.
        /// </summary>
        private void TxtVersione_GotFocus (object sender, RoutedEventArgs e) {
            ((AutoCompleteBox)sender).IsDropDownOpen = true;
        }
    }
}
