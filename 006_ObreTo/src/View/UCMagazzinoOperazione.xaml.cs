using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Mivora.Common.CommonObject;
using ObreTo.ViewModel;
using System.Linq;

namespace ObreTo.View
{
    public partial class UCMagazzinoOperazione : UCBase
    {
        /// <summary>
        /// Display index of the quantity column. The focus event targets it, and the read-only
        /// rules keep it editable on saved rows.
        /// </summary>
        private const int columnQta = 6;
        private readonly UCMagazzinoOperazioneViewModel ucboViewModel;

        public UCMagazzinoOperazione()
        {
            InitializeComponent();
            ucboViewModel = new UCMagazzinoOperazioneViewModel();
            if (ucboViewModel != null)
            {
                ucboViewModel.FocusOnFirstCellEvent += ucboViewModel_FocusOnFirstCellEvent;
                ucboViewModel.FocusOnCellEvent += ucboViewModel_FocusOnCellEvent;
            }

            this.DataContext = ucboViewModel;
        }

        #region Utility
        /// <summary>
        /// Fonte stackoverflow
        /// Recupera un controllo all'interno di un visualtree in base al tipo
        /// </summary>
        public T GetVisualChild<T>(Visual parent) where T : Visual
        {
            // Depth-first search returning the first descendant of type T, or null if none exists.
            // The parent itself is never tested.
            T child = default(T);
            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < numVisuals; i++)
            {
                Visual v = (Visual)VisualTreeHelper.GetChild(parent, i);
                child = v as T;
                if (child == null)
                {
                    child = GetVisualChild<T>(v);
                }
                if (child != null)
                {
                    break;
                }
            }
            return child;
        }

        /// <summary>
        /// Ritorna la cella in base al datagrid, riga e colonna
        /// </summary>
        public DataGridCell GetCell(DataGrid grid,
                                           DataGridRow row, int column)
        {
            if (row != null)
            {
                DataGridCellsPresenter presenter = GetVisualChild<DataGridCellsPresenter>(row);

                // try to get the cell but it may possibly be virtualized
                if (presenter == null)
                {
                    // With virtualized rows the cells may not exist yet. Scrolling and then
                    // forcing a layout pass realizes them before the second lookup.
                    grid.ScrollIntoView(row.Item, grid.Columns[column]);
                    grid.UpdateLayout();
                    presenter = GetVisualChild<DataGridCellsPresenter>(row);
                }

                if (presenter == null)
                {
                    return null;
                }

                // Column is used as the generator index. The result is null when that cell has no
                // container, and callers check for that.
                DataGridCell cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);
                return cell;
            }
            return null;
        }

        /// <summary>
        /// Ritorna la riga in base al datagridd e index
        /// </summary>
        public DataGridRow GetRow(DataGrid grid, int index)
        {
            // The container is null for a virtualized row. The retry can still return null, and
            // GetCell then returns null for a null row.
            DataGridRow row = (DataGridRow)grid.ItemContainerGenerator.ContainerFromIndex(index);
            if (row == null)
            {
                // may be virtualized, bring into view and try again
                grid.UpdateLayout();
                grid.ScrollIntoView(grid.Items[index]);
                row = (DataGridRow)grid.ItemContainerGenerator.ContainerFromIndex(index);
            }
            return row;
        }
        #endregion

        void ucboViewModel_FocusOnFirstCellEvent(object sender, System.EventArgs e)
        {
            // Spostiamo il focus sul primo edit della griglia
            if (GridElencoDettCarico != null && GridElencoDettCarico.Items != null && GridElencoDettCarico.Items.Count > 0)
            {
                // The last item is the newest row, so focus goes to its first column.
                DataGridCell c = GetCell(GridElencoDettCarico, GetRow(GridElencoDettCarico, GridElencoDettCarico.Items.Count - 1), 0);
                if (c != null)
                    GridElencoDettCarico.CurrentCell = new DataGridCellInfo(c);
                GridElencoDettCarico.BeginEdit();
            }
        }

        void ucboViewModel_FocusOnCellEvent(object sender, System.EventArgs e)
        {
            // Spostiamo il focus sulla cella specifica della griglia
            if (GridElencoDettCarico != null && GridElencoDettCarico.Items != null && GridElencoDettCarico.Items.Count > 0)
            {
                // Same last row, but on the quantity column. This only moves the current cell and
                // does not start an edit.
                DataGridCell c = GetCell(GridElencoDettCarico, GetRow(GridElencoDettCarico, GridElencoDettCarico.Items.Count - 1), columnQta);
                if (c != null)
                {
                    GridElencoDettCarico.CurrentCell = new DataGridCellInfo(c);
                }
            }
        }

        /// <summary>
        /// The view model's events hold delegates to this view. They are removed here so the view
        /// model no longer references it.
        /// </summary>
        public override void Close()
        {
            ucboViewModel.FocusOnFirstCellEvent -= ucboViewModel_FocusOnFirstCellEvent;
            ucboViewModel.FocusOnCellEvent -= ucboViewModel_FocusOnCellEvent;
            base.Close();
        }

        /// <summary>
        /// Abilitiamo il controllo per la modifica dei campi
        /// </summary>
        private void dataGrid_CurrentCellChanged(object sender, System.EventArgs e)
        {
            DataGrid dg = (DataGrid)sender;
            // These positions are DisplayIndex values, so reordering the grid's columns changes
            // which columns each rule hits. Columns 0 and 1 lock once an article is set. On saved
            // rows only the quantity column stays editable, plus columns 7, 8 and 9 when the cost
            // is zero.
            int[] colonneRO = {2, 3, 4, 5, 10, 11, 12, 13, 14};
            int[] colonneConArticolo = new[] { 0, 1 };
            int[] colonneSaved = new[] { 7, 8, 9 };

            if (dg == null || dg.CurrentCell == null)
            {
                return;
            }
            if (dg.CurrentCell.Column != null)
            {
                // Se l'articolo è valorizzato, allora le colonne che espongono le info non devono essere accessibili
                if (((DettaglioOperazioneMagazzino) dg.CurrentItem).Articolo != null && colonneConArticolo.Contains(dg.CurrentCell.Column.DisplayIndex))
                {
                    dg.CurrentCell.Column.IsReadOnly = true;
                }
                else if (((DettaglioOperazioneMagazzino) dg.CurrentItem).IsSaved
                    && dg.CurrentCell.Column.DisplayIndex != columnQta
                    && !(((DettaglioOperazioneMagazzino) dg.CurrentItem).HasCostoZero && colonneSaved.Contains(dg.CurrentCell.Column.DisplayIndex)))
                {
                    // Se il record è stato salvato e la colonna non è quella per l'edit della qta, salvo le colonne modificabili quando il costo è di 0
                    dg.CurrentCell.Column.IsReadOnly = true;
                }
                else if (!colonneRO.Contains(dg.CurrentCell.Column.DisplayIndex))
                {
                    dg.CurrentCell.Column.IsReadOnly = false;
                    GridElencoDettCarico.BeginEdit();
                }
            }
        }

    }
}
