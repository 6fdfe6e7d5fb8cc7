using System;
using System.Reflection;
using System.Windows.Input;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for AboutSplashWindow.xaml: nome e versione del programma, si chiude al click
    /// </summary>
    public partial class AboutSplashWindow : WindowBase
    {
        public AboutSplashWindow()
        {
            InitializeComponent();

            Assembly a = Assembly.GetExecutingAssembly();
            AssemblyTitleAttribute attribute = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(a, typeof(AssemblyTitleAttribute));
            TxtVersione.Text = String.Format("{0} ver. {1}", attribute.Title, a.GetName().Version);
        }

        private void AboutSplashWindow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }
    }
}
