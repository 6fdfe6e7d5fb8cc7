/*
 * Search view that creates its own UCRicercaPolizAssistStradaleViewModel and sets it as
 * DataContext; all other behavior comes from the XAML bindings and the view model.
 */
using ObreTo.Service;
using ObreTo.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCRicercaPolizAssistStradale.xaml
    /// </summary>
    public partial class UCRicercaPolizAssistStradale : UCBase
    {
        private readonly UCRicercaPolizAssistStradaleViewModel ucbViewModel;

        public UCRicercaPolizAssistStradale()
        {
            InitializeComponent();

            ucbViewModel = new UCRicercaPolizAssistStradaleViewModel();

            this.DataContext = ucbViewModel;
        }


    }
}
