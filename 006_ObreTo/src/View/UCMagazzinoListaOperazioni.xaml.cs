/*
 * Loads the control's markup, creates a new view model and sets it as the DataContext so the
 * bindings resolve against it. The bool constructor can also make three grid columns visible.
 */
using System.Windows;
using System.Windows.Controls;
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCMagazzinoListaOperazioni.xaml
    /// </summary>
    public partial class UCMagazzinoListaOperazioni : UCBase
    {
        private readonly UCMagazzinoListaOperazioniViewModel ucboViewModel;
        
        public UCMagazzinoListaOperazioni()
        {
            this.InitializeComponent();
            ucboViewModel = new UCMagazzinoListaOperazioniViewModel();
            DataContext = this.ucboViewModel;
        }

        /// <summary>
        /// Passing true makes the select, returned-quantity and info columns visible; passing false
        /// leaves them as the markup sets them.
        /// </summary>
        public UCMagazzinoListaOperazioni(bool value)
        {
            this.InitializeComponent();
            ucboViewModel = new UCMagazzinoListaOperazioniViewModel();
            DataContext = this.ucboViewModel;
            if(value)
            {
                this.colSelect.Visibility = Visibility.Visible;
                this.colQtaResa.Visibility = Visibility.Visible;
                this.colInfo.Visibility = Visibility.Visible;
            }
        }
    }
}
