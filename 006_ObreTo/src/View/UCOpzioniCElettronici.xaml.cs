using Mivora.Common.CommonObject;
using ObreTo.ViewModel;
using System;
using System.Collections.Generic;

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


        public override void SetInArguments(Dictionary<String, Object> input)
        {
            if (input.ContainsKey("UCOpzioniViewModel"))
            {
                var vm = (UCOpzioniViewModel)input["UCOpzioniViewModel"];
                this.DataContext = vm;
                // il registratore telematico scelto: un radio button per tipo
                var tipi = new Dictionary<System.Windows.Controls.RadioButton, TipoRegistratoreTelematico> { { rbRTNessuno, TipoRegistratoreTelematico.Nessuno }, { rbRTDitron, TipoRegistratoreTelematico.DITRON }, { rbRTRtsWPos1, TipoRegistratoreTelematico.RtsWPos1 } };
                foreach (var t in tipi)
                {
                    t.Key.IsChecked = vm.bdTipoRegistratoreTelematico == t.Value;
                    t.Key.Checked += (s, e) => vm.bdTipoRegistratoreTelematico = tipi[(System.Windows.Controls.RadioButton)s];
                }
            }
        }

        public override void Close()
        {
        }
    }
}
