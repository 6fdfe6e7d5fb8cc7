/*
 * Hosts a customer-registry form: it creates its view model, binds it as DataContext, and checks
 * for existing customers as the business name, VAT number or tax code fields change or lose focus.
 * Every check is skipped when the current user's PIVADuplicatedEnabled flag is true. Lost-focus
 * handlers run a lookup whenever their field is non-blank. Text-changed handlers only repeat
 * lookups while PbListaClientiGrid already exists (business name) or already holds rows (VAT, tax
 * code). The view model clears the Comuni box through ResetComuneText, and Close detaches that
 * handler before closing.
 */
using System.Windows;
using System.Windows.Controls;
using ObreTo.Service;
using ObreTo.ViewModel;
using System.Diagnostics.CodeAnalysis;

namespace ObreTo.View
{
    /// <summary>
    /// Logica di interazione per UCAnagrafica.xaml
    /// </summary>
    public partial class UCAnagrafica : UCBase
    {
        /// <summary>
        /// Created once in the constructor and used by every handler; being readonly, the
        /// subscription made in the constructor and the unsubscription in Close act on the same
        /// instance.
        /// </summary>
        readonly UCAnagraficaViewModel ucboViewModel;

        public UCAnagrafica()
        {
            InitializeComponent();
            ucboViewModel = new UCAnagraficaViewModel();
            this.DataContext = ucboViewModel;
            // Removed again in Close; without that the view model's event would keep a reference
            // to this control.
            ucboViewModel.ResetComuneText += ucbViewModel_ResetComuneText;
        }

        //metodo aggiunto per resettare il campo Comuni la cui valorizzazione non è riconducibile ad un campo della classe ViewModel
       private void ucbViewModel_ResetComuneText(object o)
        {
            // Only the text is cleared; the event argument is ignored and the items source stays
            // as it is.
            txtComuni.Text = string.Empty;
        }

        public override void Close()
        {   
            ucboViewModel.ResetComuneText -= ucbViewModel_ResetComuneText;
            // Clearing ItemsSource drops the control's reference to its item collection before the
            // base close runs.
            if (txtComuni != null) txtComuni.ItemsSource = null;
            base.Close();
        }

        private void TextBox_RagioneSociale_LostFocus(object sender, RoutedEventArgs e)
        {
            // With the flag set, this handler and every other lookup handler in the class do
            // nothing.
            if (!Session.Instance.CurrentUser.PIVADuplicatedEnabled)
            {
                if (!string.IsNullOrWhiteSpace(ucboViewModel.bdCodiceFiscale) || !string.IsNullOrWhiteSpace(ucboViewModel.bdPartitaIva))
                {
                    // Blank values are sent as empty strings, never whitespace; e.g. tax code "X"
                    // with VAT "  " calls LoadSPGridListClienti("CONTROL_PIVA_CODFIS", "", "X"),
                    // with the VAT argument first.
                    string codiceFiscaleParam = !string.IsNullOrWhiteSpace(ucboViewModel.bdCodiceFiscale) ? ucboViewModel.bdCodiceFiscale : string.Empty;
                    string partitaIvaParam = !string.IsNullOrWhiteSpace(ucboViewModel.bdPartitaIva) ? ucboViewModel.bdPartitaIva : string.Empty;
                    ucboViewModel.LoadSPGridListClienti("CONTROL_PIVA_CODFIS", partitaIvaParam, codiceFiscaleParam);
                }
                // The business-name lookup is a fallback: it runs only if the VAT/tax code lookup
                // was skipped or left the grid null or empty.
                if (ucboViewModel.PbListaClientiGrid == null || ucboViewModel.PbListaClientiGrid.Count == 0)
                {
                    if (!string.IsNullOrEmpty(ucboViewModel.bdRagSoc) && !string.IsNullOrWhiteSpace(ucboViewModel.bdRagSoc))
                        ucboViewModel.LoadSPGridListClienti("CONTROL_RAGSOC", ucboViewModel.bdRagSoc, "");
                }
            }
        }

        private void TextBox_RagioneSociale_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!Session.Instance.CurrentUser.PIVADuplicatedEnabled)
            {
                // A null grid means no lookup has produced a list yet, so typing alone triggers
                // nothing until one has.
                if (e.Changes.Count != 0 && ucboViewModel.PbListaClientiGrid != null)
                {
                    if (!string.IsNullOrEmpty(((System.Windows.Controls.TextBox)sender).Text) && !string.IsNullOrWhiteSpace(((System.Windows.Controls.TextBox)sender).Text))
                    {
                        // Lookups start only once the bound name is longer than six characters:
                        // "Rossi S" (7) searches, while "Rossi" (5) does not. An empty or blank
                        // box resets the grid instead.
                        if (!string.IsNullOrEmpty(ucboViewModel.bdRagSoc) && !string.IsNullOrWhiteSpace(ucboViewModel.bdRagSoc) && ucboViewModel.bdRagSoc.Length > 6)
                            ucboViewModel.LoadSPGridListClienti("CONTROL_RAGSOC", ucboViewModel.bdRagSoc, "");
                    }
                    else
                    {
                        ucboViewModel.ResetGridListClienti();
                    }
                }
            }
        }

        private void TextBox_PartitaIva_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!Session.Instance.CurrentUser.PIVADuplicatedEnabled)
            {
                if (!string.IsNullOrWhiteSpace(ucboViewModel.bdPartitaIva))
                {
                    string codiceFiscaleParam = !string.IsNullOrWhiteSpace(ucboViewModel.bdCodiceFiscale) ? ucboViewModel.bdCodiceFiscale : string.Empty;
                    ucboViewModel.LoadSPGridListClienti("CONTROL_PIVA_CODFIS", ucboViewModel.bdPartitaIva, codiceFiscaleParam);
                }
            }
        }

        private void TextBox_PartitaIva_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!Session.Instance.CurrentUser.PIVADuplicatedEnabled)
            {
                // Unlike the business-name handler, this requires rows already in the grid, so
                // typing re-checks only after an earlier lookup found matches.
                if (e.Changes.Count != 0 && ucboViewModel.PbListaClientiGrid != null && ucboViewModel.PbListaClientiGrid.Count > 0)
                {
                    if (!string.IsNullOrWhiteSpace(((TextBox)sender).Text))
                    {
                        if (!string.IsNullOrWhiteSpace(ucboViewModel.bdPartitaIva))
                        {
                            string codiceFiscaleParam = !string.IsNullOrWhiteSpace(ucboViewModel.bdCodiceFiscale) ? ucboViewModel.bdCodiceFiscale : string.Empty;
                            ucboViewModel.LoadSPGridListClienti("CONTROL_PIVA_CODFIS", ucboViewModel.bdPartitaIva, codiceFiscaleParam);
                        }
                    }
                    else if (!string.IsNullOrWhiteSpace(ucboViewModel.bdCodiceFiscale))
                    {
                        // With the VAT number cleared, its match flag is dropped and the search
                        // narrows to the remaining tax code.
                        ucboViewModel.ExistAnagWithPartitaIva = false;
                        ucboViewModel.LoadSPGridListClienti("CONTROL_CODFIS", string.Empty, ucboViewModel.bdCodiceFiscale);
                    }
                    else
                    {
                        // With both fields blank there is nothing left to match, so the flag is
                        // dropped and the grid emptied.
                        ucboViewModel.ExistAnagWithPartitaIva = false;
                        ucboViewModel.ResetGridListClienti();
                    }
                }
            }
        }

        private void TextBox_CodiceFiscale_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!Session.Instance.CurrentUser.PIVADuplicatedEnabled)
            {
                // Mirrors the VAT lost-focus check, with the tax code required and the VAT number
                // optional.
                if (!string.IsNullOrWhiteSpace(ucboViewModel.bdCodiceFiscale))
                {
                    string partitaIvaParam = !string.IsNullOrWhiteSpace(ucboViewModel.bdPartitaIva) ? ucboViewModel.bdPartitaIva : string.Empty;
                    ucboViewModel.LoadSPGridListClienti("CONTROL_PIVA_CODFIS", partitaIvaParam , ucboViewModel.bdCodiceFiscale);
                }
            }
        }

        private void TextBox_CodiceFiscale_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!Session.Instance.CurrentUser.PIVADuplicatedEnabled)
            {
                // Mirror of the VAT text-changed handler with the roles of the two fields swapped.
                if (e.Changes.Count != 0 && ucboViewModel.PbListaClientiGrid != null && ucboViewModel.PbListaClientiGrid.Count > 0)
                {
                    if (!string.IsNullOrWhiteSpace(((TextBox)sender).Text))
                    {
                        if (!string.IsNullOrWhiteSpace(ucboViewModel.bdCodiceFiscale))
                        {
                            string partitaIvaParam = !string.IsNullOrWhiteSpace(ucboViewModel.bdPartitaIva) ? ucboViewModel.bdPartitaIva : string.Empty;
                            ucboViewModel.LoadSPGridListClienti("CONTROL_PIVA_CODFIS", partitaIvaParam, ucboViewModel.bdCodiceFiscale);
                        }
                    }
                    else if (!string.IsNullOrWhiteSpace(ucboViewModel.bdPartitaIva))
                    {
                        // Clearing the tax code falls back to a VAT-only CONTROL_PIVA lookup.
                        ucboViewModel.ExistAnagWithCodFisc = false;
                        ucboViewModel.LoadSPGridListClienti("CONTROL_PIVA", ucboViewModel.bdPartitaIva, "");
                    }
                    else
                    {
                        ucboViewModel.ExistAnagWithCodFisc = false;
                        ucboViewModel.ResetGridListClienti();
                    }
                }
            }
        }

        private void UCBase_Loaded(object sender, RoutedEventArgs e)
        {

        }


    }
}
