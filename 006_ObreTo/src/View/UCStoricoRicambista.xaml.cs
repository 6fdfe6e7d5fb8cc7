/*
 * Control that owns its view model and forwards two selection events, the period combo box and the
 * order tree, to view-model commands. Each command runs only when its CanExecute accepts the same
 * parameter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCStoricoRicambista.xaml
    /// </summary>
    public partial class UCStoricoRicambista : UCBase
    {
        private readonly UCStoricoRicambistaViewModel ucbViewModel;

        public UCStoricoRicambista()
        {
            InitializeComponent();

            ucbViewModel = new UCStoricoRicambistaViewModel();
            DataContext = ucbViewModel;
        }

        private void cboPeriodo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ICommand command = ucbViewModel.SelectedPeriodCommand;
            // The parameter is the combo box itself, not its selected item.
            if (command.CanExecute(sender)) command.Execute(sender);
        }

        private void TreeOrdini_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ICommand command = ucbViewModel.SelectedTreeNodeCommand;
            // Here the parameter is the newly selected tree node, which may be null when the
            // selection is cleared.
            if (command.CanExecute(e.NewValue)) command.Execute(e.NewValue);
        }
    }
}
