using System.Windows;
using System.Windows.Controls;
using ObreTo.ViewModel;
using ObreTo.Model;
using Mivora.Common.CommonObject;
using ObreTo.Utilities;// internazionalizzazione

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCRicercaFogliLavoro.xaml
    /// </summary>
    public partial class UCRicercaFogliLavoro : UCBase {

        /// <summary>
        /// Created once in the constructor and set as DataContext after InitializeComponent, so
        /// XAML bindings resolve against this instance for the control's lifetime.
        /// </summary>
        private readonly UCRicercaFogliLavoroViewModel ucbViewModel;

        /// <summary>
        /// Ctor
        /// </summary>
        public UCRicercaFogliLavoro() {

            // Required to initialize variables
            this.InitializeComponent();

            // Creo l'oggetto ViewModel
            ucbViewModel = new UCRicercaFogliLavoroViewModel();

            // Lo associo al DataContext dello UserControl
            this.DataContext = ucbViewModel;



        }
    }
}
