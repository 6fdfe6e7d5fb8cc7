/*
 * Loads the control's markup, then creates a new view model and makes it the DataContext, so every
 * binding in the control resolves against that instance.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Reporting.WinForms;
using ObreTo.ViewModel;

using System.Windows.Forms;
using System.Windows.Threading;


namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCSendMailing.xaml
    /// </summary>
    public partial class UCSendMailing : UCBase
    {
        private readonly UCSendMailingViewModel ucsmViewModel;
        ReportViewer reportViewer;
        
        public UCSendMailing()
        {
            this.InitializeComponent();
            ucsmViewModel = new UCSendMailingViewModel();
            DataContext = this.ucsmViewModel;
        }
    }
}
