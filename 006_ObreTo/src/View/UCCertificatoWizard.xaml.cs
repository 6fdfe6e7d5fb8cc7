/*
 * Code-behind for a three-step wizard control that builds one view model and shares it as the data
 * context of the control and of each step.
 */
using System.Windows;
using ObreTo.ViewModel;
using System.Windows.Controls;

namespace ObreTo.View
{
    public partial class UCCertificatoWizard : UCBase
    {
        readonly UCCertificatoWizardViewModel ucViewModel;

        public UCCertificatoWizard()
            : base()
        {
            ucViewModel = new UCCertificatoWizardViewModel();
            // The Step fields are created while the XAML loads, so they can only be used after
            // InitializeComponent.
            InitializeComponent();
            this.DataContext = ucViewModel;
            Step1.DataContext = ucViewModel;
            Step1.attachEvent();
            Step2.DataContext = ucViewModel;
            Step3.DataContext = ucViewModel;
        }
    }
}
