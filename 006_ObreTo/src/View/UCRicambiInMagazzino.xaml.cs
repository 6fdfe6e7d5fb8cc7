using System;
using ObreTo.ViewModel;
using System.Windows.Controls;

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
            articoliVisibili.CommitEdit(DataGridEditingUnit.Cell, true);
            articoliVisibili.CancelEdit();
        }
        public override void Close()
        {
            ucricambiInMagazzinoViewModel.CancelEditingModeEvent -= ucricambiInMagazzinoViewModel_CancelEditingModeEvent;
            base.Close();
        }
    }
}
