/*
 * Code-behind for a transport document view whose data grid is bound to a
 * UCDocumentoTrasportoViewModel built in the constructor. It holds helpers that find realized cell
 * and row containers in a virtualizing DataGrid by forcing layout and scrolling when a container
 * is not yet generated. It also enters edit mode automatically when the current cell moves. A
 * checkbox shows or hides the quantity, unit, price and total columns.
 */
using ObreTo.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace ObreTo.View
{
    /// <summary>
    /// Logica di interazione per UCDocumentoTrasporto.xaml
    /// </summary>
    public partial class UCDocumentoTrasporto : UCBase
    {
        private readonly UCDocumentoTrasportoViewModel ucdtViewModel;

        public UCDocumentoTrasporto()
        {
            InitializeComponent();

            ucdtViewModel = new UCDocumentoTrasportoViewModel();

            this.DataContext = ucdtViewModel;
        }

        private void ucbViewModel_FocusOnFirstCellEvent(object sender, EventArgs e)
        {
            // Targets column 0 of the last row, which is usually the row just added, then starts
            // editing even if no cell container could be found.
            if (dataGrid != null && dataGrid.Items != null && dataGrid.Items.Count > 0)
            {
                var cell = GetCell(dataGrid, GetRow(dataGrid, dataGrid.Items.Count - 1), 0);
                if (cell != null)
                    dataGrid.CurrentCell = new DataGridCellInfo(cell);
                dataGrid.BeginEdit();
            }
        }

        /// <summary>
        /// Returns null when the row is null or its cells presenter cannot be found, even after
        /// scrolling the column into view.
        /// </summary>
        public DataGridCell GetCell(DataGrid grid, DataGridRow row, int column)
        {
            DataGridCell result = null;
            if (row != null)
            {
                DataGridCellsPresenter presenter = GetVisualChild<DataGridCellsPresenter>(row);
                if (presenter == null)
                {
                    // A row with no presenter has not been laid out yet; scrolling to the row and
                    // column forces its visual tree to be generated before the second lookup.
                    grid.ScrollIntoView(row, grid.Columns[column]);
                    presenter = GetVisualChild<DataGridCellsPresenter>(row);
                }
                if (presenter != null)
                    result = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);
            }
            return result;
        }

        /// <summary>
        /// Depth-first search of the visual tree that returns the first descendant of type T, or
        /// null when there is none.
        /// </summary>
        public T GetVisualChild<T>(Visual parent) where T : Visual
        {
            T result = default(T);
            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < numVisuals; i++)
            {
                Visual c = (Visual)VisualTreeHelper.GetChild(parent, i);
                result = c as T;
                if (result == null)
                {
                    result = GetVisualChild<T>(c);
                }
                if (result != null)
                {
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// With row virtualization, rows off screen have no container, so ContainerFromIndex
        /// returns null. Updating the layout and scrolling the item into view realizes the row; the
        /// result can still be null if that fails.
        /// </summary>
        public DataGridRow GetRow(DataGrid grid, int index)
        {
            DataGridRow row = (DataGridRow)grid.ItemContainerGenerator.ContainerFromIndex(index);
            if (row == null)
            {
                grid.UpdateLayout();
                grid.ScrollIntoView(grid.Items[index]);
                row = (DataGridRow)grid.ItemContainerGenerator.ContainerFromIndex(index);
            }
            return row;
        }

        public override void Close()
        {
            base.Close();
        }

        private void dataGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            DataGrid dg = (DataGrid)sender;
            if (dg == null)
                return; // dg is null, you can't do anything here

            if (dg.CurrentCell.Column != null)
            {
                // Edit mode starts on its own only for editable columns in the first eight display
                // positions (DisplayIndex 0 to 7).
                if (dg.CurrentCell.Column.DisplayIndex < 8 && !dg.CurrentCell.Column.IsReadOnly)
                {
                    dataGrid.BeginEdit();
                }
            }

        }

        private void dataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
        }

        private void ckb_Checked(object sender, RoutedEventArgs e)
        {
            // An indeterminate (null) checkbox state is treated as unchecked.
            if (ckbBollaReso.IsChecked.HasValue && ckbBollaReso.IsChecked.Value)
                VisibilityColumnDataGrid(true);
            else
                VisibilityColumnDataGrid(false);

        }

        private void VisibilityColumnDataGrid(bool visibility)
        {
            if (visibility)
            {
                colUMis.Visibility = colQtaAcq.Visibility = colPrezzo.Visibility = colTotImp.Visibility = System.Windows.Visibility.Visible;

                // The returned quantity column is shown only when the view model reports the
                // document as editable, while hiding always collapses it together with the others.
                if (ucdtViewModel.IsEditableDdt)
                    colQtaResa.Visibility = System.Windows.Visibility.Visible;

            }
            else
            {
                colUMis.Visibility = colQtaAcq.Visibility = colQtaResa.Visibility = colPrezzo.Visibility = colTotImp.Visibility = System.Windows.Visibility.Collapsed;
            }

        }

    }
}
