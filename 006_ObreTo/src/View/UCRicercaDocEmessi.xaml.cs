/*
 * Creates a UCRicercaDocEmessiViewModel right after InitializeComponent and sets it as
 * DataContext; the view's code-behind contains nothing beyond this constructor.
 */
using System.Windows;
using System.Windows.Controls;
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Logica di interazione per UCRicercaDocEmessi.xaml
    /// </summary>
    public partial class UCRicercaDocEmessi : UCBase
    {

        readonly UCRicercaDocEmessiViewModel ucbViewModel;
        
        public UCRicercaDocEmessi()
        {
            
            InitializeComponent();
            ucbViewModel = new UCRicercaDocEmessiViewModel();
            this.DataContext = ucbViewModel;
   
        }
    }
}
