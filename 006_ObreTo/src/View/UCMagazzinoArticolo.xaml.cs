using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using ObreTo.ViewModel;

using ObreTo.Utilities;

using System.Text.RegularExpressions; //regular expression

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCMagazzinoArticolo.xaml
    /// </summary>
    public partial class UCMagazzinoArticolo : UCBase
    {
        // ASSERT: Variabile di comodo. In questo modo anzichè linkarmi al codice front-end, uso questa copia per memorizzarmi la variabile view model.
        //         In questo modo posso linkare lo stesso codice di sopra in contesti viewModel diversi (come ad esempio nella funzionalita Partita Contabile)
        private readonly UCMagazzinoArticoloViewModel ucboViewModel;

        public UCMagazzinoArticolo()
        {
            InitializeComponent();

            // The view model is created after InitializeComponent and then becomes the
            // DataContext.
            this.ucboViewModel = new UCMagazzinoArticoloViewModel();
            this.DataContext = this.ucboViewModel;
        }

        /// <summary>
        /// Setting Handled drops the typed text. Input holding any character outside 0-9, such as a
        /// minus sign or a decimal separator, is rejected whole.
        /// </summary>
        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }
    }
}
