/*
 * Spare-parts screen that builds its own view model and links it to the view model of the embedded
 * model search control. It reacts to view model events by ending grid edits or toggling the main
 * window's busy flag. Tree selections and row double clicks are passed to view model commands.
 * Close removes each subscription and closes the search control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCRicambi.xaml
    /// </summary>
    public partial class UCRicambi : UCBase
    {
        private readonly UCRicambiViewModel ucricambiViewModel;

        public UCRicambi()
        {
            InitializeComponent();

            this.ucricambiViewModel = new UCRicambiViewModel();

            this.DataContext = ucricambiViewModel;

            // Must run after InitializeComponent, because the embedded search control exists only
            // once the markup is loaded.
            ucricambiViewModel.ModelloViewModel = ModelloSearch.ModelloComponentVM;

            ucricambiViewModel.CancelEditingModeEvent += ucricambiViewModel_CancelEditingModeEvent;

            ucricambiViewModel.LockApplication += ucbViewModel_LockApplication;
            ucricambiViewModel.UnlockApplication += ucbViewModel_UnlockApplication;

            btnCatalog2.Content = LocRM.GetString("BtnNewArtCE");
        }

        private void ucricambiViewModel_CancelEditingModeEvent(object sender, EventArgs e)
        {
            // The current cell is committed and left first, then the grid's remaining edit is
            // cancelled.
            articoliVisibili.CommitEdit(DataGridEditingUnit.Cell, true);
            articoliVisibili.CancelEdit();
        }

        private void CategoryTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ICommand command = ucricambiViewModel.SelectedTreeNodeCommand;
            if (command.CanExecute(e.NewValue)) command.Execute(e.NewValue);
        }

        private void articoliVisibili_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ICommand command = ucricambiViewModel.DoubleClickRowCommand;
            // The selected row, possibly null, is the command parameter, not the row under the
            // mouse.
            if (command.CanExecute(articoliVisibili.SelectedItem)) command.Execute(articoliVisibili.SelectedItem);
        }

        private void ucbViewModel_UnlockApplication(object sender, EventArgs e)
        {
            // GetWindow returns null when the control is not in a window. A host window of another
            // type makes this cast throw.
            MainWindow mw = (MainWindow) Window.GetWindow(this);
            if (mw != null) ((MainWindowViewModel) mw.DataContext).IsBusyApp = false;
        }

        private void ucbViewModel_LockApplication(object sender, EventArgs e)
        {
            MainWindow mw = (MainWindow) Window.GetWindow(this);
            if (mw != null) ((MainWindowViewModel) mw.DataContext).IsBusyApp = true;
        }

        public override void Close()
        {
            // Unsubscribing drops the view model's references to this control's handlers. Any
            // exception is only logged, so a failure here also skips base.Close.
            try
            {
                ucricambiViewModel.CancelEditingModeEvent -= ucricambiViewModel_CancelEditingModeEvent;
                ucricambiViewModel.LockApplication -= ucbViewModel_LockApplication;
                ucricambiViewModel.UnlockApplication -= ucbViewModel_UnlockApplication;

                if (ModelloSearch != null) ModelloSearch.Close();

                base.Close();
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }
    }
}
