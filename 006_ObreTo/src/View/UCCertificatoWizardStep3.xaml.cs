namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCCertificatoWizardStep3.xaml (DataContext: UCCertificatoWizardViewModel, set by UCCertificatoWizard)
    /// </summary>
    public partial class UCCertificatoWizardStep3 : UCBase
    {
        public UCCertificatoWizardStep3()
        {
            InitializeComponent();
        }
    }
}
