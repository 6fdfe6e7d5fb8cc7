/*
 * Options panel that takes its view model from the caller instead of creating one, so it shares
 * that view model's state with the caller.
 */
using System.Collections.Generic;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCOpzioniAggiornamentoEurocat.xaml
    /// </summary>
    public partial class UCOpzioniAggiornamentoEurocat : UCBase
    {
        public string UpdateServerDir;
        private ViewModel.UCOpzioniViewModel ucboViewModel;

        public UCOpzioniAggiornamentoEurocat()
        {
            InitializeComponent();
            Init();
        }

        public override void SetInArguments(Dictionary<string, object> input)
        {
            // If the key is missing, the data context stays as it was. A value of any other type
            // makes the cast below throw.
            if (!input.ContainsKey("UCOpzioniViewModel")) return;
            ucboViewModel = (ViewModel.UCOpzioniViewModel) input["UCOpzioniViewModel"];
            DataContext = ucboViewModel;
        }
     }
}
