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
                this.DataContext = ((UCOpzioniViewModel)input["UCOpzioniViewModel"]);
            }
        }

        public override void Close()
        {
        }
    }
}
