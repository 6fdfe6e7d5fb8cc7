/*
 * Control that creates its own TestViewModel in the constructor and binds it as DataContext; it
 * has no other logic.
 */
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for Test.xaml
    /// </summary>
    public partial class Test : UCBase
    {
        private readonly TestViewModel ucbViewModel;

        public Test()
        {
            InitializeComponent();

            ucbViewModel = new TestViewModel();
            DataContext = ucbViewModel;
        }
    }
}
