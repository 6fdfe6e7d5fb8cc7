/*
 * User control that forwards each role combo box selection to its view model's command, and
 * unhooks that forwarding when closed.
 */
using ObreTo.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace ObreTo.View
{
    /// <summary>
    /// Logica di interazione per UCRuoli.xaml
    /// </summary>
    public partial class UCRuoli : UCBase
    {
        private readonly UCRuoliViewModel ucrvm;

        public UCRuoli()
        {
            InitializeComponent();
            ucrvm = new UCRuoliViewModel();
            // XAML bindings resolve against this view model.
            DataContext = ucrvm;
            CmbRuoli.SelectionChanged += CmbRuoli_SelectionChanged;
        }

        /// <summary>
        /// Passes the raw SelectedItem, which is null when the selection is cleared.
        /// </summary>
        private void CmbRuoli_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ((System.Windows.Input.ICommand)ucrvm.SelectedRuoloCommand).Execute(CmbRuoli.SelectedItem);
        }

        public override void Close()
        {
            // Detaches first so no selection change reaches the command during or after base
            // cleanup.
            CmbRuoli.SelectionChanged -= CmbRuoli_SelectionChanged;
            base.Close();
        }
    }
}
