/*
 * Provides one editing grid view for the Preventivo and FoglioDiLavoro states and picks the view
 * model from the constructor argument. The view model drives the host window through events: lock
 * and unlock set the busy flags on the main window view model, and the focus request moves the
 * grid to the last row. Grid handlers enforce the editing rules. Columns from display index 4 turn
 * read-only while bdIsInGaranzia is set and are restored afterwards, and edits are cancelled
 * whenever the view model is not editable.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.ViewModel;

namespace ObreTo.View
{
    public partial class UCPreventivoFoglioLavoro : UCBase
    {
        private readonly UCPFLState _ViewState;
        readonly UCPreventivoFoglioLavoroViewModel ucbViewModel;
        /// <summary>
        /// Holds only the columns this control locked for bdIsInGaranzia, so restoring them never
        /// unlocks columns that were read-only to begin with.
        /// </summary>
        private readonly List<DataGridColumn> _colonneBloccateGaranzia = new List<DataGridColumn>();

        public UCPreventivoFoglioLavoro(object param)
        {
            InitializeComponent();
            // The argument must be a boxed UCPFLState, or the cast throws. Any other state value
            // leaves the view model and DataContext null.
            _ViewState = (UCPFLState)param;

            switch (_ViewState)
            {
                case UCPFLState.Preventivo:
                    ucbViewModel = new UCPreventivoViewModel();
                    break;
                case UCPFLState.FoglioDiLavoro:
                    ucbViewModel = new UCFoglioLavoroViewModel();
                    break;
            }

            if (ucbViewModel != null)
            {
                ucbViewModel.FocusOnFirstCellEvent += ucbViewModel_FocusOnFirstCellEvent;
                ucbViewModel.LockApplication += ucbViewModel_LockApplication;
                ucbViewModel.UnlockApplication += ucbViewModel_UnlockApplication;
            }

            DataContext = ucbViewModel;

            // Sealizzo il ViewModel
            if (VeicoloClienteComp.DataContext is VeicoloClienteComponentEasyViewModel)
            {
                if (ucbViewModel != null) ucbViewModel.VeicoloClienteViewModel = VeicoloClienteComp.VeicoloClienteComponentVM;
            }

            btnCatalog2.Content = LocRM.GetString("BtnNewArtCE");
        }

        void ucbViewModel_UnlockApplication(object sender, EventArgs e)
        {
            var win = (MainWindow)Window.GetWindow(this);
            if (win != null)
            {
                ((MainWindowViewModel)win.DataContext).IsTagliandoOpen = false;
                ((MainWindowViewModel)win.DataContext).IsBusyApp = false;
            }
        }

        void ucbViewModel_LockApplication(object sender, EventArgs e)
        {
            var win = (MainWindow)Window.GetWindow(this);
            if (win != null)
            {
                // Only TagliandiEventArgs set IsTagliandoOpen; any other lock clears it, while
                // IsBusyApp is set in both cases.
                if (e is TagliandiEventArgs)
                    ((MainWindowViewModel)win.DataContext).IsTagliandoOpen = true;
                else
                    ((MainWindowViewModel)win.DataContext).IsTagliandoOpen = false;
                ((MainWindowViewModel)win.DataContext).IsBusyApp = true;
            }
        }

        public T GetVisualChild<T>(Visual parent) where T : Visual
        {
            // Searches depth-first, testing each child before its own subtree, and returns null
            // when nothing matches.
            T child = null;

            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < numVisuals; i++)
            {
                var v = (Visual)VisualTreeHelper.GetChild(parent, i);
                var o = v as T;
                child = o ?? GetVisualChild<T>(v);
                if (child != null)
                {
                    break;
                }
            }
            return child;
        }



        public DataGridCell GetCell(DataGrid grid, DataGridRow row, int column)
        {
            DataGridCell cell = null;

            if (row != null)
            {
                DataGridCellsPresenter presenter = GetVisualChild<DataGridCellsPresenter>(row);
                // A null presenter means the row's cells are not generated yet. Scrolling the
                // column into view realizes them before the retry, and the column index must be
                // valid for grid.Columns.
                if (presenter == null)
                {
                    grid.ScrollIntoView(row, grid.Columns[column]);
                    presenter = GetVisualChild<DataGridCellsPresenter>(row);
                }


                if (presenter != null)
                    cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);
            }

            return cell;
        }

        public DataGridRow GetRow(DataGrid grid, int index)
        {
            var row = (DataGridRow)grid.ItemContainerGenerator.ContainerFromIndex(index);


            // The second lookup can still return null.
            if (row == null)
            {
                // may be virtualized, bring into view and try again
                grid.UpdateLayout();
                grid.ScrollIntoView(grid.Items[index]);
                row = (DataGridRow)grid.ItemContainerGenerator.ContainerFromIndex(index);
            }
            return row;
        }

        void ucbViewModel_FocusOnFirstCellEvent(object sender, EventArgs e)
        {
            if (dataGrid != null && dataGrid.Items != null && dataGrid.Items.Count > 0)
            {
                // The target is column 0 of the last row: with 5 items it asks for row index 4.
                // BeginEdit runs even when no cell was found.
                var cell = GetCell(dataGrid, GetRow(dataGrid, dataGrid.Items.Count - 1), 0);
                if (cell != null)
                    dataGrid.CurrentCell = new DataGridCellInfo(cell);
                dataGrid.BeginEdit();
            }
        }

        public override void Close()
        {
            // If ucbViewModel is null, the first unsubscription throws, the error is only traced,
            // and base.Close is skipped.
            try
            {
                ucbViewModel.FocusOnFirstCellEvent -= ucbViewModel_FocusOnFirstCellEvent;
                ucbViewModel.LockApplication -= ucbViewModel_LockApplication;
                ucbViewModel.UnlockApplication -= ucbViewModel_UnlockApplication;
                dataGrid.CurrentCellChanged -= dataGrid_CurrentCellChanged;
                dataGrid.BeginningEdit -= dataGrid_BeginningEdit;
                if (VeicoloClienteComp != null) VeicoloClienteComp.Close();

                base.Close();
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        void dataGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            var datagrid = (DataGrid)sender;
            if (datagrid == null) return;
            if (datagrid.CurrentCell.Column == null) return;

            // Se è in garanzia disabilito colonna PrxArticolo, PrezzoArticolo, ScontoArt, Famiglia e Tipo Prodotto
            if (ucbViewModel.bdIsInGaranzia && datagrid.CurrentCell.Column.DisplayIndex >= 4)
            {
                if (!datagrid.CurrentCell.Column.IsReadOnly && !_colonneBloccateGaranzia.Contains(datagrid.CurrentCell.Column))
                    _colonneBloccateGaranzia.Add(datagrid.CurrentCell.Column);
                datagrid.CurrentCell.Column.IsReadOnly = true;
                return;
            }

            // Ripristino le colonne bloccate dalla garanzia
            if (!ucbViewModel.bdIsInGaranzia && _colonneBloccateGaranzia.Count > 0)
            {
                foreach (var colonna in _colonneBloccateGaranzia)
                    colonna.IsReadOnly = false;
                _colonneBloccateGaranzia.Clear();
            }


            // Non forzare la modifica delle ultime 3 colonne sola lettura
            if (datagrid.CurrentCell.Column.DisplayIndex < 9 && !datagrid.CurrentCell.Column.IsReadOnly)
            {
                datagrid.CurrentCell.Column.IsReadOnly = false;
                dataGrid.BeginEdit();
            }
        }

        private void dataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Inserisco controllo per "IsEditable"
            if (!ucbViewModel.IsEditable)
            {
                e.Cancel = true;
            }
        }
    }
}
