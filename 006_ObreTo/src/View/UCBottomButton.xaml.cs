/*
 * Hosts a bar of buttons bound to its own view model; Close shuts that view model down and clears
 * DataContext to release the bindings.
 */
using System.Windows.Controls;
using ObreTo.Utilities;
using ObreTo.ViewModel;

namespace ObreTo.View
{
    public partial class UCBottomButton : UserControl, ILocalization
    {
        private readonly UCBottomButtonViewModel ucbbViewModel;

        public UCBottomButton()
        {
            InitializeComponent();
            ucbbViewModel = new UCBottomButtonViewModel();
            DataContext = ucbbViewModel;
        }

        public void Translate()
        {
            foreach (var item in spBottomButton.Children)
            {
                // Only direct Button children are relabelled, using their Tag as the resource key;
                // a Button without a Tag throws here.
                if (item is Button)
                    (item as Button).Content = LocRM.GetString((item as Button).Tag.ToString());
            }
        }

        public void Close()
        {
            ucbbViewModel.Close();
            DataContext = null;
        }
    }
}
