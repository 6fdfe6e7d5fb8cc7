using System;
using System.Collections.Generic;
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Logica di interazione per UCOpzioniAruba.xaml: credenziali del portale SMS Aruba e testi degli SMS
    /// </summary>
    public partial class UCOpzioniAruba : UCBase
    {
        private UCOpzioniViewModel ucboViewModel;

        public UCOpzioniAruba()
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
