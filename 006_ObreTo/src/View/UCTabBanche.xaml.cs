/*
 * Creates and binds its own view model, and empties the txtComuni text whenever the view model
 * raises ResetComuneText. Close removes that subscription before the base cleanup runs.
 */
namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCTabBanche.xaml
    /// </summary>
    public partial class UCTabBanche : UCBase
    {
        private readonly ViewModel.UCTabBancheViewModel ucbViewModel;

        public UCTabBanche()
        {
            this.InitializeComponent();
            ucbViewModel = new ViewModel.UCTabBancheViewModel();
            this.DataContext = ucbViewModel;
            ucbViewModel.ResetComuneText += ucbViewModel_ResetComuneText;
        }

        void ucbViewModel_ResetComuneText(object o)
        {
            // The event argument is ignored; each raise simply clears the text.
            txtComuni.Text=string.Empty;
        }

        public override void Close()
        {
            // Unsubscribing first keeps the view model's event from holding on to this control.
            ucbViewModel.ResetComuneText -= ucbViewModel_ResetComuneText;
            base.Close();
        }

    }
}
