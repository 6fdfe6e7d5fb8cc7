/*
 * Hosts a user control whose bindings resolve against a UCTabUnitaMisViewModel created after
 * InitializeComponent and kept for the control's lifetime.
 */
using ObreTo.Utilities;
using ObreTo.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCTabUnitaMis.xaml
    /// </summary>
    public partial class UCTabUnitaMis : UCBase
    {
        private readonly UCTabUnitaMisViewModel ucbViewModel;
        public UCTabUnitaMis()
        {
            InitializeComponent();
            ucbViewModel = new UCTabUnitaMisViewModel();

            DataContext = ucbViewModel;
        }
    }
}
