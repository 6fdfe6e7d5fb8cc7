/*
 * Options view that swaps child controls. Selecting a tree node sends the new item to the view
 * model's SelectedItemCommand. The view model answers through its ShowUserControl event with the
 * control to place in Container. Each new control replaces the previous one, which is closed
 * first.
 */
using System.Windows.Controls;
using ObreTo.Utilities;
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCOpzioni.xaml
    /// </summary>
    public partial class UCOpzioni 
    {
        private readonly UCOpzioniViewModel ucboViewModel;

        public UCOpzioni()
        {
            InitializeComponent();

            ucboViewModel = new UCOpzioniViewModel();
            ucboViewModel.ShowUserControl += ShowUserControl;
            DataContext = ucboViewModel;
            TreeView1.SelectedItemChanged += TreeView1_SelectedItemChanged;
        }

        private void TreeView1_SelectedItemChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            ucboViewModel.SelectedItemCommand.Execute(e.NewValue);
        }

        private void ShowUserControl(object sender, UserControlEventArgs uce)
        {
            // Content that does not implement IUserControl is replaced without being closed.
            var oldContent = Container.Content as IUserControl;
            if (oldContent != null) oldContent.Close();
            Container.Content = uce.UserControlObj;
        }

        /// <summary>
        /// Detaches both handlers before closing the hosted control and then the base, so no tree
        /// selection can load another child during shutdown.
        /// </summary>
        public override void Close()
        {
            ucboViewModel.ShowUserControl -= ShowUserControl;
            TreeView1.SelectedItemChanged -= TreeView1_SelectedItemChanged;
            var oldContent = Container.Content as IUserControl;
            if (oldContent != null) oldContent.Close();
            base.Close();
        }
    }
}
