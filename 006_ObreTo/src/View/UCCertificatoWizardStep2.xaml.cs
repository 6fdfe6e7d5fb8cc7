namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCCertificatoWizardStep2.xaml (DataContext: UCCertificatoWizardViewModel, set by UCCertificatoWizard)
    /// </summary>
    public partial class UCCertificatoWizardStep2 : UCBase
    {
        public UCCertificatoWizardStep2()
        {
            InitializeComponent();
        }
    }
}
