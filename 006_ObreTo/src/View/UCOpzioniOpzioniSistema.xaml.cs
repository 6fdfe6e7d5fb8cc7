/*
 * Code-behind for a WPF user control that shows system options; it binds to a UCOpzioniViewModel
 * that the opener hands in through SetInArguments. Close does nothing, so there is no cleanup for
 * this view.
 */
using Microsoft.Win32;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.ViewModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCOpzioniOpzioniSistema.xaml
    /// </summary>
    public partial class UCOpzioniOpzioniSistema : UCBase
    {
        private UCOpzioniViewModel ucboViewModel;

        public UCOpzioniOpzioniSistema()
        {
            InitializeComponent();

            Init();
        }

        public override void SetInArguments(Dictionary<string, object> input)
        {
            // Without the "UCOpzioniViewModel" key the DataContext stays as it was, so the
            // bindings keep their previous source.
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
