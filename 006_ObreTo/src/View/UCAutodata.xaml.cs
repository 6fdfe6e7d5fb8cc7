/*
 * Code-behind for a view that creates its own view model and sets it as the data context. Whenever
 * the view model raises its cancel-editing event, the view forces the olii grid out of edit mode.
 * Close removes that handler before the base close runs.
 */
using ObreTo.Service;
using ObreTo.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ObreTo.View
{
    /// <summary>
    /// Logica di interazione per UCAutodata.xaml
    /// </summary>
    public partial class UCAutodata : UCBase
    {
        private readonly UCAutodataViewModel ucViewModel;


        public UCAutodata()
        {
            InitializeComponent();

            ucViewModel = new UCAutodataViewModel();
            DataContext = ucViewModel;

            ucViewModel.CancelEditingModeEvent += ucViewModel_CancelEditingModeEvent;
        }


        void ucViewModel_CancelEditingModeEvent(object sender, EventArgs e)
        {
            StopEdit(olii);
        }

        private void StopEdit(DataGrid datagrid)
        {
            try
            {
                // The current cell's pending value is committed first, leaving edit mode, and then
                // CancelEdit drops any row edit still open; an exception is only logged, so the
                // view keeps running.
                datagrid.CommitEdit(DataGridEditingUnit.Cell, true);
                datagrid.CancelEdit();
            }
            catch (Exception exc)
            {
                Session.Instance.GoLog.Trace(this, exc);
            }
        }

        public override void Close()
        {
            ucViewModel.CancelEditingModeEvent -= ucViewModel_CancelEditingModeEvent;

            base.Close();
        }
    }
}
