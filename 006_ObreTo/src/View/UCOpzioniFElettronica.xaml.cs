using System;
using System.Collections.Generic;
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Logica di interazione per UCOpzioniFElettronica.xaml: cartella di esportazione delle fatture elettroniche,
    /// Trasmittente e Terzo intermediario
    /// </summary>
    public partial class UCOpzioniFElettronica : UCBase
    {
        private UCOpzioniViewModel ucboViewModel;

        public UCOpzioniFElettronica()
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
            }
        }

        public override void Close()
        {
        }
    }
}
