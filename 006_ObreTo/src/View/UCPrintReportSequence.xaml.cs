/*
 * Code-behind that loads the XAML and binds a new view model as the data context, so all behaviour
 * sits in the view model.
 */
namespace ObreTo.View
{
    using System.Windows;
    using System.Windows.Controls;

    using ObreTo.ViewModel;

    /// <summary>
    /// Interaction logic for UCPrintReportSequence.xaml
    /// </summary>
    public partial class UCPrintReportSequence : UCBase
    {
        private readonly UCPrintReportSequenceViewModel ucPrintSequenceViewModel;

        public UCPrintReportSequence()
        {
            this.InitializeComponent();

            // Each control instance creates its own view model after InitializeComponent has built
            // the elements.
            this.ucPrintSequenceViewModel = new UCPrintReportSequenceViewModel();
            DataContext = this.ucPrintSequenceViewModel;
        }
    }
}
