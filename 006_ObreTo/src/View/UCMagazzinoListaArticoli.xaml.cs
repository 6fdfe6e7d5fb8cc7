/*
 * Code-behind for a list view. It creates its view model as DataContext, forwards selection
 * changes and double-clicks on articoliVisibili to the view model's commands, and hands the view
 * model's output arguments to its host.
 */
using System.Collections.Generic;
using ObreTo.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ObreTo.View
{
    public partial class UCMagazzinoListaArticoli : UCBase
    {
        #region Private Fields
        private readonly UCMagazzinoListaArticoliViewModel ucboViewModel;
        #endregion

        #region Constructors
        /// <summary>
        /// InitializeComponent runs first so the named controls exist; setting DataContext
        /// afterwards lets the XAML bindings resolve against the new view model.
        /// </summary>
        public UCMagazzinoListaArticoli()
        {

            this.InitializeComponent();

            this.ucboViewModel = new UCMagazzinoListaArticoliViewModel();
            this.DataContext = this.ucboViewModel;

        }
        #endregion

        #region Events
        /// <summary>
        /// Passes the whole articoliVisibili control, not its selected item, as the command
        /// parameter; CanExecute is checked first so a disabled command is not run.
        /// </summary>
        private void articoliVisibili_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ICommand command = ucboViewModel.SelectionRowCommand;
            if (command.CanExecute(articoliVisibili)) command.Execute(articoliVisibili);
        }

        /// <summary>
        /// Passes only SelectedItem, which is null when a double-click happens with nothing
        /// selected.
        /// </summary>
        private void articoliVisibili_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ICommand command = ucboViewModel.DoubleClickCommand;
            if (command.CanExecute(articoliVisibili.SelectedItem)) command.Execute(articoliVisibili.SelectedItem);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Falls back to a dictionary with REF_ARTICOLO_SELECTED_IN_LIST mapped to null, so a
        /// caller reading that key finds it present even when the view model produced no output.
        /// </summary>
        public override Dictionary<string, object> GetOutArguments()
        {
            Dictionary<string, object> result = null;
            if (this.ucboViewModel != null && this.ucboViewModel.OutputArguments != null)
            {
                result = this.ucboViewModel.OutputArguments;
            }
            else
            {
                result = new Dictionary<string, object>() { { "REF_ARTICOLO_SELECTED_IN_LIST", null } };
            }
            return result;
        }
        #endregion
    }
}
