/*
 * Options page that uses a UCOpzioniViewModel supplied by the caller instead of creating one.
 * SetInArguments must run before the checkbox does anything: it sets DataContext, syncs chkSched30
 * from bdOptSched, and only then attaches Checked and Unchecked, so the initial assignment does
 * not write back. Close detaches both handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Logica di interazione per UCOpzioniParametriGestione.xaml: contatori, garanzia, banca e RiBa/SIA,
    /// smaltimento rifiuti, frazione dell'agenda e impostazioni di posta
    /// </summary>
    public partial class UCOpzioniParametriGestione : UCBase
    {
        private UCOpzioniViewModel ucboViewModel;

        public UCOpzioniParametriGestione()
        {
            InitializeComponent();

            Init();
        }

        public override void SetInArguments(Dictionary<String, Object> input)
        {
            if (input.ContainsKey("UCOpzioniViewModel"))
            {
                ucboViewModel = (UCOpzioniViewModel)input["UCOpzioniViewModel"];
                DataContext = ucboViewModel;
                // frazione dell'agenda: 30 minuti se spuntato, altrimenti 60
                chkSched30.IsChecked = ucboViewModel.bdOptSched == FrazioneAppuntamento.Frazione_30;
                // Both events share one handler, which recomputes the value from the current check
                // state.
                chkSched30.Checked += chkSched30_Changed;
                chkSched30.Unchecked += chkSched30_Changed;
            }
        }

        private void chkSched30_Changed(object sender, RoutedEventArgs e)
        {
            // A null IsChecked also maps to Frazione_60, so only an explicit check gives
            // Frazione_30.
            ucboViewModel.bdOptSched = chkSched30.IsChecked == true ? FrazioneAppuntamento.Frazione_30 : FrazioneAppuntamento.Frazione_60;
        }

        /// <summary>
        /// Safe to call even if the key was never supplied: removing a handler that was never
        /// attached does nothing.
        /// </summary>
        public override void Close()
        {
            chkSched30.Checked -= chkSched30_Changed;
            chkSched30.Unchecked -= chkSched30_Changed;
        }
    }
}
