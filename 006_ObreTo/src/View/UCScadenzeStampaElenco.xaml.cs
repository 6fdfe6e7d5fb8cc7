/*
 * Same setup as the sibling control: its XAML elements are built first, then a new view model is
 * created and assigned as data context.
 */
#region import

using ObreTo.ViewModel;
using System.Windows;
using System.Windows.Controls;

#endregion 
namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for user control UCScadenzeStampaElenco.xaml
    /// </summary>
    public partial class UCScadenzeStampaElenco : UCBase
    {
        /// <summary>
        /// Set only in the constructor, so each control instance keeps one view model for its
        /// lifetime.
        /// </summary>
        private readonly UCScadenzeStampaElencoViewModel ucboViewModel;

        public UCScadenzeStampaElenco()
        {
            InitializeComponent();
            ucboViewModel = new UCScadenzeStampaElencoViewModel();
            this.DataContext = ucboViewModel;
        }
    }
}
