/*
 * Creates and binds its view model and passes tree selection and grid double-clicks to the view
 * model's commands, each only when CanExecute allows it. When the view model raises
 * CancelEditingModeEvent, the view ends editing in the grid; Close removes that subscription.
 */
using System;
using ObreTo.ViewModel;
using System.Windows.Controls;
using System.Windows.Input;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCRicambiInMagazzino.xaml
    /// </summary>
    public partial class UCRicambiInMagazzino : UCBase
    {
        private readonly UCRicambiInMagazzinoViewModel ucricambiInMagazzinoViewModel;

        public UCRicambiInMagazzino()
        {
            InitializeComponent();

            ucricambiInMagazzinoViewModel = new UCRicambiInMagazzinoViewModel();
            DataContext = ucricambiInMagazzinoViewModel;

            ucricambiInMagazzinoViewModel.CancelEditingModeEvent += ucricambiInMagazzinoViewModel_CancelEditingModeEvent;
        }

        void ucricambiInMagazzinoViewModel_CancelEditingModeEvent(object sender, EventArgs e)
        {
            // The current cell edit is committed first, then the remaining edit on
            // articoliVisibili is cancelled.
            articoliVisibili.CommitEdit(DataGridEditingUnit.Cell, true);
            articoliVisibili.CancelEdit();
        }
        private void CategoryTree_SelectedItemChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            ICommand command = ucricambiInMagazzinoViewModel.SelectedTreeNodeCommand;
            // The newly selected tree node is the command parameter; a rejected CanExecute makes
            // the change do nothing.
            if (command.CanExecute(e.NewValue)) command.Execute(e.NewValue);
        }

        private void articoliVisibili_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ICommand command = ucricambiInMagazzinoViewModel.DoubleClickRowCommand;
            // Uses the grid's selected item rather than the row under the pointer, so a
            // double-click with no selection passes null.
            if (command.CanExecute(articoliVisibili.SelectedItem)) command.Execute(articoliVisibili.SelectedItem);
        }

        public override void Close()
        {
            // Unsubscribing keeps the view model from holding this control through its event after
            // it closes.
            ucricambiInMagazzinoViewModel.CancelEditingModeEvent -= ucricambiInMagazzinoViewModel_CancelEditingModeEvent;
            base.Close();
        }
    }
}
