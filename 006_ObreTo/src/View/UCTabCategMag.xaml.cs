/*
 * Code-behind for a user control that creates its own UCTabCategMagViewModel and sets it as
 * DataContext right after InitializeComponent, so XAML bindings resolve against it.
 */
using System.Windows;
using System.Windows.Controls;
using ObreTo.ViewModel;
using System.Windows.Media.Animation;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCTabCategMag.xaml
    /// </summary>
    public partial class UCTabCategMag : UCBase
    {
        private readonly UCTabCategMagViewModel ucbViewModel;

        public UCTabCategMag()
        {
            InitializeComponent();

            ucbViewModel = new UCTabCategMagViewModel();
            this.DataContext = ucbViewModel;
        }
    }
}
