/*
 * Shows either the export panel or the import panel of one shared view, chosen by the UCSDUState
 * passed to the constructor. It builds a UCImportaDatiUtenteViewModel with the matching group
 * name, adding a true flag only in the automatic-save case. The view model raises CloseApplication
 * when it is done. The handler then detaches itself, closes the view model and clears the user's
 * IsAutoBackup flag. Finally it asks the hosting MainWindow to close this control, logging any
 * exception instead of propagating it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UCSalvaDatiUtente.xaml
    /// </summary>
    public partial class UCSalvaDatiUtente : UCBase
    {
        private readonly UCSDUState _ViewState;
        private readonly UCImportaDatiUtenteViewModel ucavm;
        
        public UCSalvaDatiUtente(Object param)
        {
            // param must be a boxed UCSDUState, otherwise this unboxing cast throws before the
            // view is initialized.
            _ViewState = (UCSDUState)param;

            InitializeComponent();
            
            switch (_ViewState)
            {
                case UCSDUState.AutoSalvaDati:
                    ExportPanel.Visibility = System.Windows.Visibility.Visible;
                    ucavm = new UCImportaDatiUtenteViewModel("GrpSalvaDatiUtente", true);
                    break;
                case UCSDUState.SalvaDati:
                    ExportPanel.Visibility = System.Windows.Visibility.Visible;
                    ucavm = new UCImportaDatiUtenteViewModel("GrpSalvaDatiUtente");
                    break;
                case UCSDUState.ImportaDati:
                    ImportPanel.Visibility = System.Windows.Visibility.Visible;
                    ucavm = new UCImportaDatiUtenteViewModel("GrpImportaDatiUtente");
                    break;
            }

            DataContext = ucavm;
            ucavm.CloseApplication += new EventHandler(ucavm_CloseApplication);
        }

        #region Eventi

        public void ucavm_CloseApplication(object sender, EventArgs e)
        {
            ucavm.CloseApplication -= new EventHandler(ucavm_CloseApplication);
            ucavm.Close();
            try
            {
                Session.Instance.CurrentUser.IsAutoBackup = false;
                MainWindow mw = (MainWindow)Window.GetWindow(this);
                if (mw != null) mw.CloseForm(this, e);
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        #endregion
    }
}
