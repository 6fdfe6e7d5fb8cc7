/*
 * Creates a UCFatturatoRiepViewModel after InitializeComponent and sets it as DataContext, so
 * every XAML binding resolves against that model; the view adds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCFatturatoRiep.xaml
    /// </summary>
    public partial class UCFatturatoRiep : UCBase
    {
        private readonly UCFatturatoRiepViewModel ucbViewModel;

        public UCFatturatoRiep()
        {
            InitializeComponent();

            ucbViewModel = new UCFatturatoRiepViewModel();
                
            DataContext = ucbViewModel;
        }
    }
}
