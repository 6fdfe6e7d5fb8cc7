/*
 * Loads its XAML and binds it to a view model that it creates itself and keeps in a read-only
 * field.
 */
namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCTabProvince.xaml
    /// </summary>
    public partial class UCTabProvince : UCBase
    {

        readonly ViewModel.UCTabProvinceViewModel ucbViewModel;

        public UCTabProvince()
        {
            this.InitializeComponent();
            ucbViewModel = new ViewModel.UCTabProvinceViewModel();
            this.DataContext = ucbViewModel;
        }
    }
}
