/*
 * Code-behind that creates the control's own UCTabNumerazioniViewModel and sets it as DataContext,
 * so the XAML bindings resolve against it.
 */
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCTabNumerazioni.xaml
    /// </summary>
    public partial class UCTabNumerazioni : UCBase
    {
        private readonly UCTabNumerazioniViewModel ucbViewModel;

        public UCTabNumerazioni()
        {
            InitializeComponent();
            ucbViewModel = new UCTabNumerazioniViewModel();
            DataContext = ucbViewModel;
        }
    }
}
