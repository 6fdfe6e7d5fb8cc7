/*
 * Builds the control from its XAML, then creates its own UCTabUtentiViewModel and sets it as
 * DataContext, so every binding in the markup resolves against that instance.
 */
using System.Windows.Controls;
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCTabUtenti.xaml
    /// </summary>
    public partial class UCTabUtenti : UCBase
    {
        private readonly UCTabUtentiViewModel ucbViewModel;
       

        public UCTabUtenti()
        {
            InitializeComponent();
            ucbViewModel = new UCTabUtentiViewModel();
            DataContext = ucbViewModel;
        }
    }
}
