using System;
using System.Windows;
using System.Windows.Controls;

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

            ucViewModel.ModelloViewModel = ModelloSearch.ModelloComponentVM;

            ucViewModel.CancelEditingModeEvent += new EventHandler(ucricambiViewModel_CancelEditingModeEvent);
        }


        private void ucricambiViewModel_CancelEditingModeEvent(object sender, EventArgs e)
        {
            articoli.CommitEdit(DataGridEditingUnit.Cell, true);
            articoli.CancelEdit();
          
        }


        public override void Close()
        {
            ucViewModel.CancelEditingModeEvent -= new EventHandler(ucricambiViewModel_CancelEditingModeEvent);

            base.Close();

        }

    }
}
