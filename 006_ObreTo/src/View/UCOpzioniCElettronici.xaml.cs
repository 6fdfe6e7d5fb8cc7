/*
 * Options view that binds to a UCOpzioniViewModel passed in through SetInArguments and maps three
 * radio buttons onto the view model's telematic register type. Buttons are checked to match the
 * current value, then changes flow back through rbRT_Checked. Close removes those handlers.
 */
using Mivora.Common.CommonObject;
using ObreTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace ObreTo.View
{
    /// <summary>
    /// Logica di interazione per UCOpzioniCElettronici.xaml
    /// </summary>
    public partial class UCOpzioniCElettronici : UCBase
    {
        public UCOpzioniCElettronici()
        {

            InitializeComponent();

            Init();
        }


        private UCOpzioniViewModel ucboViewModel;

        // il registratore telematico scelto: un radio button per tipo
        private Dictionary<RadioButton, TipoRegistratoreTelematico> tipiRegistratore;

        public override void SetInArguments(Dictionary<String, Object> input)
        {
            // Without the "UCOpzioniViewModel" key, nothing is bound and the map stays null, which
            // Close checks for.
            if (input.ContainsKey("UCOpzioniViewModel"))
            {
                ucboViewModel = (UCOpzioniViewModel)input["UCOpzioniViewModel"];
                this.DataContext = ucboViewModel;
                tipiRegistratore = new Dictionary<RadioButton, TipoRegistratoreTelematico> { { rbRTNessuno, TipoRegistratoreTelematico.Nessuno }, { rbRTDitron, TipoRegistratoreTelematico.DITRON }, { rbRTRtsWPos1, TipoRegistratoreTelematico.RtsWPos1 } };
                foreach (var t in tipiRegistratore)
                {
                    // Initial states are set before the handlers are attached, so this first sync
                    // does not write the value back to the view model.
                    t.Key.IsChecked = ucboViewModel.bdTipoRegistratoreTelematico == t.Value;
                    t.Key.Checked += rbRT_Checked;
                }
            }
        }

        private void rbRT_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Only Checked is handled, since in a radio group checking one button unchecks the
            // others.
            ucboViewModel.bdTipoRegistratoreTelematico = tipiRegistratore[(RadioButton)sender];
        }

        public override void Close()
        {
            if (tipiRegistratore != null)
                foreach (RadioButton rb in tipiRegistratore.Keys)
                    rb.Checked -= rbRT_Checked;
        }
    }
}
