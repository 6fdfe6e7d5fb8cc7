/*
 * Code-behind that creates its own UCTabIvaViewModel once, in the constructor, and binds it as the
 * DataContext for the XAML.
 */
using System.Windows;
using System.Windows.Controls;


using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCTabIva.xaml
    /// </summary>
    public partial class UCTabIva : UCBase
    {
        readonly UCTabIvaViewModel ucbViewModel;

        public UCTabIva()
        {
            InitializeComponent();

            ucbViewModel = new UCTabIvaViewModel();
            this.DataContext = ucbViewModel;
        }
    }
}
