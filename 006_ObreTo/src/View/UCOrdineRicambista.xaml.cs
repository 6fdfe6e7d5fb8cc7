/*
 * Binds the order view to a new UCOrdineRicambistaViewModel set as its DataContext, and handles
 * cell changes on the articoliVisibili grid. Only display columns 0 and 7 are made editable, and
 * moving onto column 0 of a MivoraArticolo row toggles its IsSelected flag. Close removes the
 * CurrentCellChanged handler and logs any exception before the base close runs.
 */
using ObreTo.ViewModel;
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Interop;
using ObreTo.Utilities;
using ObreTo.Service;
using Mivora.Common.CommonObject;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCOrdineRicambista.xaml
    /// </summary>
    public partial class UCOrdineRicambista : ObreTo.View.UCBase
    {
        #region Fields
        readonly UCOrdineRicambistaViewModel ucordinericambistaViewModel;
        #endregion Fields

        #region Constructors

        public UCOrdineRicambista(): base()
        { 
            InitializeComponent();
            ucordinericambistaViewModel = new UCOrdineRicambistaViewModel();
            this.DataContext = ucordinericambistaViewModel;
        }

        public override void Close()
        {
            try
            {
                articoliVisibili.CurrentCellChanged -= new EventHandler<EventArgs>(dataGrid_CurrentCellChanged);
            }
            catch (Exception ex)
            {
                // Logging keeps the exception from stopping base.Close.
                Session.Instance.GoLog.Trace(this, ex);
            }
            base.Close();
        }
        #endregion Constructors
        private void dataGrid_CurrentCellChanged(object sender, System.EventArgs e)
        {
            DataGrid dg = (DataGrid)sender;
            if (dg == null) return;
            // Stops when there is no current column.
            if (dg.CurrentCell.Column == null) return;
            // Columns are matched by DisplayIndex, so reordering the columns changes which ones
            // open. Positions 0 and 7 become editable and every other column is set read-only.
            if (dg.CurrentCell.Column.DisplayIndex == 0 || dg.CurrentCell.Column.DisplayIndex == 7)
            {
                dg.CurrentCell.Column.IsReadOnly = false;
                articoliVisibili.BeginEdit();
                // Each move onto a column-0 cell flips IsSelected once: a false flag becomes true,
                // and a second visit makes it false again.
                if (dg.CurrentCell.Column.DisplayIndex == 0 && dg.CurrentCell.Item != null && dg.CurrentCell.Item is MivoraArticolo)
                {
                    ((MivoraArticolo)dg.CurrentCell.Item).IsSelected = !((MivoraArticolo)dg.CurrentCell.Item).IsSelected;
                }
            }
            else
            {
                dg.CurrentCell.Column.IsReadOnly = true;
            }            
        }
    }
}
