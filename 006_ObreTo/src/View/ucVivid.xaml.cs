/*
 * Code-behind for the Vivid user control: it creates UCVividViewModel as the DataContext, links it
 * to the model-search component's view model, and turns grid and tree events into view-model
 * command calls. The view model's CancelEditingModeEvent is subscribed on construction and removed
 * again in Close.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using ObreTo.ViewModel;


namespace ObreTo.View
{
    public partial class UCVivid : UCBase
    {
        readonly UCVividViewModel ucViewModel;

        public UCVivid()
            : base()
        {
            InitializeComponent();

            ucViewModel = new UCVividViewModel();

            DataContext = ucViewModel;

            // Must come after InitializeComponent, since ModelloSearch is created by it.
            ucViewModel.ModelloViewModel = ModelloSearch.ModelloComponentVM;

            ucViewModel.CancelEditingModeEvent += new EventHandler(ucricambiViewModel_CancelEditingModeEvent);
        }


        private void ucricambiViewModel_CancelEditingModeEvent(object sender, EventArgs e)
        {
            // Commits the current cell and leaves cell editing first, then cancels the edit that
            // is still open on the grid.
            articoli.CommitEdit(DataGridEditingUnit.Cell, true);
            articoli.CancelEdit();
          
        }

        private void TagliandoTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            EseguiComando(ucViewModel.SelectedTreeNodeCommand, e.NewValue);
        }

        private void operazioni_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            EseguiComando(ucViewModel.OperazioneClickRowCommand, operazioni.SelectedItem);
        }

        private void operazioni_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            EseguiComando(ucViewModel.DoubleClickRowCommand, operazioni.SelectedItem);
        }

        private void articoli_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            EseguiComando(ucViewModel.DoubleClickRowCommand, articoli.SelectedItem);
        }

        /// <summary>
        /// Runs the command only when CanExecute accepts the parameter, so a null selection is
        /// silently dropped unless the command allows it.
        /// </summary>
        private static void EseguiComando(ICommand command, object param)
        {
            if (command.CanExecute(param)) command.Execute(param);
        }


        public override void Close()
        {
            // A new delegate on the same target and method compares equal, so this removes the
            // handler added in the constructor.
            ucViewModel.CancelEditingModeEvent -= new EventHandler(ucricambiViewModel_CancelEditingModeEvent);

            base.Close();

        }

    }
}
