/*
 * Drives a WPF main window: it builds the menu commands, opens user controls as tab items,
 * supplies the busy overlay texts, exports data to Excel and runs a periodic update check. Nearly
 * every menu command comes from GenerateDelegateCommand. Executing one creates the named control
 * by reflection, optionally with a constructor argument, wraps it in a UserControlContainer inside
 * a TabItem, adds it to Items and hands it to the view through AddNewTabItemEvent; its CanExecute
 * reads the user's authorization strings through CanMenuOpen. The dispatcher captured in the
 * constructor brings results of background work, the update timer and the Excel export, back to
 * its own thread. IsBusyApp, isWaiting, isTagliandoOpen and the server liveness flag together
 * choose the overlay message and button text, and Close stops the timer and detaches from the
 * session resize event.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Collections.Generic;
using System.Configuration;
using System.IO;

using SELVEVIA.Tools.LibUpdater;
using ProxyClient;

using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.View;
using System.ComponentModel;
using System.Threading;



namespace ObreTo.ViewModel
{
    /// <summary>
    /// Implements INotifyPropertyChanged through its own PropertyChanged event and
    /// OnPropertyChanged; most bindable values here are computed getters that are refreshed only by
    /// explicit notifications raised from other members.
    /// </summary>
    public class MainWindowViewModel : BaseViewModel, INotifyPropertyChanged
    {
        #region Events

        /// <summary>
        /// Raised by MnuClose; the view's handler decides which tab to close.
        /// </summary>
        public event EventHandler MnuCloseCommandRequested;
        /// <summary>
        /// Raised by UnlockOperation when the server is unreachable, so the view can exit the
        /// application.
        /// </summary>
        public event EventHandler ExitFromAppCommandRequested;
        /// <summary>
        /// Raised right after a new TabItem is added to Items; MnuOpenUserControl adds the tab only
        /// when this event has a subscriber.
        /// </summary>
        public event TabItemEventHandler AddNewTabItemEvent;
        /// <summary>
        /// Raised by MnuCloseAll with null event args rather than with a specific tab.
        /// </summary>
        public event TabItemEventHandler CloseTabItemEvent;
        /// <summary>
        /// Raised from EscKeyOperation for every Escape key press it receives.
        /// </summary>
        public event EventHandler CloseActiveUCCommandRequested;

        #endregion Events

        //tmr frequenza metti ore 4
        private int hhFrequency = 4;
        //tmr frequenza metti minuti 0
        private int mmFrequency = 0;

        /// <summary>
        /// Dispatcher of the thread that constructs this view model; background callbacks post
        /// their dialogs through it, so the view model has to be created on the UI thread.
        /// </summary>
        private readonly Dispatcher dispatcher;

        /// <summary>
        /// Periodic update-check timer, started in the constructor and disposed in Close.
        /// </summary>
        private System.Threading.Timer _updaterTimer;
        /// <summary>
        /// Period of _updaterTimer, built by LoadFrequencySettings from hours and minutes; with the
        /// defaults 4 and 0 it is 04:00:00.
        /// </summary>
        private TimeSpan _CheckFrequency;

        #region properties

        /// <summary>
        /// Tabs opened through MnuOpenUserControl; LabelHeaderTabItem walks this list to rename the
        /// selected tab.
        /// </summary>
        public List<TabItem> Items
        {
            get { return items; }
        }

        #endregion properties

        public MainWindowViewModel()
        {
            #region commands
            // Enabled only while the busy overlay is up; the IsBusyApp setter calls
            // RaiseCanExecuteChanged when the value flips, so the button state follows.
            UnlockCommand = new DelegateCommand
            (
                   o => { UnlockOperation(); },
                   o => IsBusyApp
            );

            MnuCloseCommand = new DelegateCommand
            (
                   o => { MnuClose(); },
                   o => CanMnuClose
            );

            MnuCloseAllCommand = new DelegateCommand
            (
                   o => { MnuCloseAll(); },
                   o => CanMnuClose
            );

            // Each GenerateDelegateCommand call pairs a control type name with the authorization
            // key checked by CanMenuOpen; the three-argument form also passes a value to the
            // control's constructor.
            MnuOpenUCPrenotazioneCommand = GenerateDelegateCommand
            (
                typeof(UCAgenda).FullName,
                "mnuPrenotazione"
            );
            // Preventivo and FoglioLavoro open the same control type; the UCPFLState value given
            // to its constructor selects the mode, while each command keeps its own authorization
            // key.
            MnuOpenUCPreventivoCommand = GenerateDelegateCommand
            (
                typeof(UCPreventivoFoglioLavoro).FullName,
                "mnuPreventivo",
                UCPFLState.Preventivo
            );
            MnuOpenUCFoglioLavoroCommand = GenerateDelegateCommand
            (
                typeof(UCPreventivoFoglioLavoro).FullName,
                "mnuFoglioLav",
                UCPFLState.FoglioDiLavoro
            );
            MnuOpenUCDocDirettoCommand = GenerateDelegateCommand
            (
                typeof(UCFatturaDiretta).FullName,
                "mnuDocDiretto"
            );
            MnuOpenUCOpzioniCommand = GenerateDelegateCommand
            (
                typeof(UCOpzioni).FullName,
                "mnuOptions"
            ); ;
            // Save and import share the control type and the key mnuBckRest, so a single
            // authorization entry enables or disables both menu items.
            MnuOpenUCSalvaDatiUtenteCommand = GenerateDelegateCommand
            (
                typeof(UCSalvaDatiUtente).FullName,
                "mnuBckRest",
                UCSDUState.SalvaDati
            );
            MnuOpenUCImportaDatiUtenteCommand = GenerateDelegateCommand
            (
                typeof(UCSalvaDatiUtente).FullName,
                "mnuBckRest",
                UCSDUState.ImportaDati
            );
            MnuOpenUCAnagraficaCommand = GenerateDelegateCommand
            (
                typeof(UCAnagrafica).FullName,
                "mnuAnagrafiche"
            );
            MnuOpenUCVeicoliCommand = GenerateDelegateCommand
            (
                typeof(UCVeicoli).FullName,
                "mnuVeicoli"
            );
            MnuOpenUCMagazzinoCommand = GenerateDelegateCommand
            (
                typeof(UCMagazzinoOperazione).FullName,
                "mnuCaricScaric"
            );
            MnuOpenUCListaOperazioniMagazzinoCommand = GenerateDelegateCommand
            (
                typeof(UCMagazzinoListaOperazioni).FullName,
                "mnuCaricScaric"
            );
            MnuOpenUCListaArticoliMagazzinoCommand = GenerateDelegateCommand
            (
                typeof(UCMagazzinoListaArticoli).FullName,
                "mnuCaricScaric"
            );
            MnuOpenUCDocTrasportoCommand = GenerateDelegateCommand
            (
                typeof(UCDocumentoTrasporto).FullName,
                "mnuDocTrasporto"
            );

            // Runs a synchronous contract query during construction, so the constructor waits for
            // it; the result is read later only by VisibilityRicercaPolizzeAssistStradale.
            SetVisibilityRicAssistenzaStradale();

            MnuOpenUCScadenzeElencoCommand = GenerateDelegateCommand
            (
                typeof(UCScadenzeElenco).FullName,
                ""
            );
            // The integers 0, 1 and 2 are boxed and passed to the UCMailingDocX constructor, so
            // that type needs a constructor accepting an int; all three commands share the
            // mnuAnagrafiche key.
            MnuOpenUCMailingCliCommand = GenerateDelegateCommand
            (
                typeof(UCMailingDocX).FullName,
                "mnuAnagrafiche",
                0
            );
            MnuOpenUCMailingFornCommand = GenerateDelegateCommand
            (
                typeof(UCMailingDocX).FullName,
                "mnuAnagrafiche",
                1
            );
            MnuOpenUCMailingVeiCommand = GenerateDelegateCommand
            (
                typeof(UCMailingDocX).FullName,
                "mnuAnagrafiche",
                2
            );
            MnuOpenUCFatturatoCliCommand = GenerateDelegateCommand
            (
                typeof(UCFatturatoCli).FullName,
                "mnuFatturatoCli"
            );
            MnuOpenUCFatturatoRiepCommand = GenerateDelegateCommand
            (
                typeof(UCFatturatoRiep).FullName,
                "mnuFatturatoRiep"
            );
            MnuOpenUCStatisticheVeicoliCommand = GenerateDelegateCommand
            (
                typeof(UCStatisticheVeicoli).FullName,
                "mnuStatOfficina"
            );
            MnuOpenUCStoricoRicambistaCommand = GenerateDelegateCommand
            (
                typeof(UCStoricoRicambista).FullName,
                "mnuStoricoRicambista"
            );
            MnuOpenUCTabComuniCommand = GenerateDelegateCommand
            (
                typeof(UCTabComuni).FullName,
                "mnuComuni"
            );
            MnuOpenUCTabProvinceCommand = GenerateDelegateCommand
            (
                 typeof(UCTabProvince).FullName,
                 "mnuProvince"
            );
            MnuOpenUCTabBancheCommand = GenerateDelegateCommand
            (
                typeof(UCTabBanche).FullName,
                "mnuBanche"
            );
            MnuOpenUCTabIvaCommand = GenerateDelegateCommand
            (
                typeof(UCTabIva).FullName,
                "mnuIva"
            );
            MnuOpenUCTabPagamentiCommand = GenerateDelegateCommand
            (
                typeof(UCTabPagamenti).FullName,
                "mnuPagamenti"
            );
            MnuOpenUCTabDescIntervCommand = GenerateDelegateCommand
            (
                typeof(UCTabDescInterv).FullName,
                "mnuDescr"
            );
            MnuOpenUCTabOperazLavCommand = GenerateDelegateCommand
            (
                typeof(UCTabOperazLav).FullName,
                "mnuTipologie"
            );
            MnuOpenUCTabCategMagCommand = GenerateDelegateCommand
            (
                typeof(UCTabCategMag).FullName,
                "mnuCategorie"
            );
            MnuOpenUCTabTipiAnagrCommand = GenerateDelegateCommand
            (
                typeof(UCTabTipiAnagr).FullName,
                "mnuTipiAnagr"
            );
            MnuOpenUCTabUtentiCommand = GenerateDelegateCommand
            (
                typeof(UCTabUtenti).FullName,
                "mnuUtenti"
            );
            MnuOpenUCTabUnitaMisCommand = GenerateDelegateCommand
            (
                typeof(UCTabUnitaMis).FullName,
                "mnuUniMis"
            );
            MnuOpenUCTabRisorseCommand = GenerateDelegateCommand
            (
                typeof(UCTabRisorse).FullName,
                "mnuRisorse"
            );
            MnuOpenUCTabNumerazioniCommand = GenerateDelegateCommand
            (
                typeof(UCTabNumerazioni).FullName,
                "mnuNumerazioni"
            );
            MnuOpenUCRicRicambiCommand = GenerateDelegateCommand
            (
                typeof(UCRicambi).FullName,
                "mnuRicambi"
            );
            MnuOpenUCRicPrevCommand = GenerateDelegateCommand
            (
                typeof(UCRicercaPreventivi).FullName,
                "mnuRicercaPreventivi"
            );
            MnuOpenUCRicFLavCommand = GenerateDelegateCommand
            (
                typeof(UCRicercaFogliLavoro).FullName,
                "mnuRicercaFogliLavoro"
            );
            MnuOpenUCRicDocEmesCommand = GenerateDelegateCommand
            (
                typeof(UCRicercaDocEmessi).FullName,
                "mnuRicercaDocEmessi"
            );
            // Both DDT search entries open UCRicercaDDT and differ only in the 0 or 1 passed to
            // its constructor.
            MnuOpenUCRicBolleResoCommand = GenerateDelegateCommand
            (
                typeof(UCRicercaDDT).FullName,
                "",
                0
            );
            MnuOpenUCRicDDTCommand = GenerateDelegateCommand
            (
                typeof(UCRicercaDDT).FullName,
                "",
                1
            );
            MnuOpenUCRicercaPolizAssistStradaleCommand = GenerateDelegateCommand
            (
                typeof(UCRicercaPolizAssistStradale).FullName,
                "UCRicercaPolizAssistStradale"
            );
            // Same 0, 1, 2 scheme as the mailing commands, here opening UCAnagrafiche for three
            // different lists under one authorization key.
            MnuOpenUCRicClientiCommand = GenerateDelegateCommand
            (
                typeof(UCAnagrafiche).FullName,
                "mnuAnagrafiche",
                0
            );
            MnuOpenUCRicFornitCommand = GenerateDelegateCommand
            (
                typeof(UCAnagrafiche).FullName,
                "mnuAnagrafiche",
                1
            );
            MnuOpenUCRicVeicoliCommand = GenerateDelegateCommand
            (
                typeof(UCAnagrafiche).FullName,
                "mnuAnagrafiche",
                2
            );
            MnuOpenUCVeicoliElencoCommand = GenerateDelegateCommand
            (
                typeof(UCVeicoliElenco).FullName,
                "mnuVeicoli"
            );
            MnuOpenUCRuoliCommand = GenerateDelegateCommand
            (
                typeof(UCRuoli).FullName,
                "mnuRuoli"
            );
            // About and help are enabled only while the app is not busy, the opposite condition of
            // UnlockCommand.
            MnuOpenAboutCommand = new DelegateCommand
            (
                    o => { AboutSplashWindowShow(); },
                    o => !IsBusyApp
            );
            MnuOpenHelpMailCommand = new DelegateCommand
            (
                    o => { HelpSplashWindowShow(); },
                    o => !IsBusyApp
            );
            MnuTestCommand = GenerateDelegateCommand
            (
                typeof(Test).FullName,
                ""
            );
            #endregion commands

            #region active commands
            // Receives the raw key event wrapped in an ExtendedCommandParameter rather than a
            // plain value.
            EscKeyCommand = new ActiveCommand
            (
                p => EscKeyOperation(p)
            );
            MnuExportDatiCommand = new ActiveCommand
            (
                p => 
                {
                    // A new exporter is created for each run; the field points at the latest one,
                    // which the completion handler unsubscribes and disposes.
                    _exporter = new SalvaDatiUtenteModel();
                    _exporter.OnGetExportExcelCompleted += _exporter_OnGetExportExcelCompleted;
                    // isWaiting is set before IsBusyApp because the IsBusyApp setter raises
                    // BusyAppMessage and BusyAppButton, which read isWaiting; in this order the
                    // overlay shows the wait text and the cancel button from the start.
                    isWaiting = true;
                    IsBusyApp = true;
                    // Starts the export; its result arrives through OnGetExportExcelCompleted, not
                    // as a return value.
                    _exporter.ExportExcel();
                }
            );
            #endregion active commands

            // Unlike the Excel export above, this command opens a control in a tab, gated by the
            // mnuSiglaExp key.
            MnuExportDatiSiglaCommand = GenerateDelegateCommand
            (
                typeof(UCSalvaDatiSigla).FullName,
                "mnuSiglaExp"
            );

            // Must be captured before the timer is created: the timer's due time is zero, so its
            // first callback can run at once and may already need dispatcher.
            dispatcher = Dispatcher.CurrentDispatcher;
            #region des
            // Sets _CheckFrequency, which the timer created next uses as its period.
            LoadFrequencySettings();
            // A due time of zero runs the first update check right away on a thread-pool thread,
            // then again every _CheckFrequency; System.Threading.Timer does not wait for an
            // earlier callback to finish before starting the next.
            _updaterTimer = new Timer
                    (
                        new TimerCallback(RaiseUpdaterDownloadFromLocalServer),
                        null,
                        new TimeSpan(0,0,0),
                        _CheckFrequency
                        );
            #endregion des
            // Forwarded as a Scale change notification; Close removes this handler.
            Session.Instance.ResizeEvent += new EventHandler(Instance_ResizeEvent);
        }

        /// <summary>
        /// Detaches and disposes the exporter, clears the busy state, then posts SaveAs to the
        /// dispatcher with the exported stream as its sender argument, so the save dialog opens on
        /// the dispatcher's thread.
        /// </summary>
        void _exporter_OnGetExportExcelCompleted(object sender, StreamEventArgs sea)
        {
            _exporter.OnGetExportExcelCompleted -= _exporter_OnGetExportExcelCompleted;

            _exporter.Dispose();
            IsBusyApp = false;
            isWaiting = false;
            dispatcher.BeginInvoke(new EventHandler(SaveAs), sea.Data, EventArgs.Empty);
        }

        /// <summary>
        /// sender carries the exported data stream; a null stream returns before any dialog opens,
        /// and cancelling the dialog writes nothing and shows no message.
        /// </summary>
        private void SaveAs(object sender, EventArgs e)
        {
            if (sender == null) return;
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
            dialog.DefaultExt = ".xlsx";
            dialog.Filter = "Excel documents (.xlsx)|*.xlsx";
            dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            Nullable<bool> result = dialog.ShowDialog();
            // ShowDialog returns a nullable bool, and only an explicit true, the save button,
            // writes the file.
            if (result == true)
            {
                // Save document
                Utilities.Util.SaveFile(sender as Stream, dialog.FileName);
                // The localized text uses | as a line separator, which is turned into real line
                // breaks here.
                Dialogs.ShowMessage(LocRM.GetString("ExportExcelDataComplete").Replace("|",Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }

        }

        void Instance_ResizeEvent(object sender, EventArgs e)
        {
            // Scale has no setter; it reads Session.Instance.Scale, so a resize reaches bindings
            // only through this notification.
            OnPropertyChanged("Scale");
        }

        private void _starterServiceModel_NetworkErrorEvent(object sender, EventArgs e)
        {
        }

        #region properties

        #region event

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion event
        /// <summary>
        /// True while an Excel export runs; it takes precedence over every other busy message and
        /// button text.
        /// </summary>
        private bool isWaiting = false;

        private bool isBusyApp;
        /// <summary>
        /// Shows or hides the busy overlay; UnlockOperation clears it, and the Excel export sets
        /// and clears it around its run.
        /// </summary>
        public bool IsBusyApp
        {
            get
            {
                return isBusyApp;
            }
            set
            {
                // Compared before assignment so command state is refreshed only on a real change,
                // while the five property notifications are raised on every set.
                var result = isBusyApp != value;
                isBusyApp = value;
                OnPropertyChanged("IsBusyApp");
                OnPropertyChanged("BusyAppMessage");
                OnPropertyChanged("BusyAppMessageInfo");
                OnPropertyChanged("BusyAppMessageInfoVisibility");
                OnPropertyChanged("BusyAppButton");
                if (result && UnlockCommand != null) UnlockCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Setting this raises no notification; the busy texts that read it are refreshed only the
        /// next time IsBusyApp is assigned.
        /// </summary>
        private bool isTagliandoOpen = false;
        public bool IsTagliandoOpen
        {
            get
            {
                return isTagliandoOpen;
            }
            set
            {
                isTagliandoOpen = value;
            }
        }

        public bool IsProfileCA
        {
            get
            {
                // Compares the stored profile string with the enum name of AccountProfile.CA, so
                // only an exact, same-case value matches.
                return Session.Instance.CurrentUser.AccountProfile == Convert.ToString(AccountProfile.CA);
            }
        }

        public double Scale
        {
            get
            {
                return Session.Instance.Scale;
            }
        }
        public string BusyAppMessage
        {
            get
            {
                // The order of checks decides the message: a waiting export first, then a lost
                // server connection, then an open tagliando, otherwise the default text. For
                // example, with the server down and a tagliando open, the connection error message
                // is returned.
                if (isWaiting) return LocRM.GetString("splashMsgWait");
                else if (!DynamicProxyFactory.IsServerAlive) return LocRM.GetString("BusyConnectionErrorMessage");
                else if (isTagliandoOpen) return LocRM.GetString("BusyTagliandoOpenMessage");
                else return LocRM.GetString("BusyAppMessage");
            }
        }
        /// <summary>
        /// Uses the same precedence as BusyAppMessage so the button label pairs with the message
        /// shown.
        /// </summary>
        public string BusyAppButton
        {
            get
            {
                if (isWaiting) return LocRM.GetString("btnAnnulla");
                else if (!DynamicProxyFactory.IsServerAlive) return LocRM.GetString("BusyConnectionErrorButton");
                else if (isTagliandoOpen) return LocRM.GetString("BusyTagliandoAppButton");
                else return LocRM.GetString("BusyAppButton");
            }
        }
        /// <summary>
        /// The info text and its visibility depend on isTagliandoOpen alone, ignoring isWaiting and
        /// the server state.
        /// </summary>
        public string BusyAppMessageInfo
        {
            get
            {
                if (isTagliandoOpen) return LocRM.GetString("BusyTagliandoOpenMessageInfo");
                else return string.Empty;
            }
        }

        /// <summary>
        /// Returns visibility names as strings, which a binding converts to Visibility values.
        /// </summary>
        public string BusyAppMessageInfoVisibility
        {
            get
            {
                if (isTagliandoOpen) return "Visible";
                else return "Collapsed";
            }
        }

        #endregion properties

        #region DelegateCommand
        public DelegateCommand MnuTestCommand { get; set; }

        public DelegateCommand UnlockCommand { get; set; }
        public DelegateCommand MnuCloseCommand { get; private set; }
        public DelegateCommand MnuCloseAllCommand { get; private set; }
        public DelegateCommand MnuOpenUCPrenotazioneCommand { get; private set; }
        public DelegateCommand MnuOpenUCPreventivoCommand { get; private set; }
        public DelegateCommand MnuOpenUCFoglioLavoroCommand { get; private set; }
        public DelegateCommand MnuOpenUCDocDirettoCommand { get; private set; }
        public DelegateCommand MnuOpenUCOpzioniCommand { get; private set; }
        public DelegateCommand MnuOpenUCSalvaDatiUtenteCommand { get; private set; }
        public DelegateCommand MnuOpenUCImportaDatiUtenteCommand { get; private set; }
        public DelegateCommand MnuOpenUCAnagraficaCommand { get; private set; }
        public DelegateCommand MnuOpenUCVeicoliCommand { get; private set; }
        public DelegateCommand MnuOpenUCMagazzinoCommand { get; private set; }
        public DelegateCommand MnuOpenUCListaOperazioniMagazzinoCommand { get; private set; }
        public DelegateCommand MnuOpenUCListaArticoliMagazzinoCommand { get; private set; }
        public DelegateCommand MnuOpenUCDocTrasportoCommand { get; private set; }
        public DelegateCommand MnuOpenUCScadenzeElencoCommand { get; private set; }
        public DelegateCommand MnuOpenUCMailingCliCommand { get; private set; }
        public DelegateCommand MnuOpenUCMailingFornCommand { get; private set; }
        public DelegateCommand MnuOpenUCMailingVeiCommand { get; private set; }
        public DelegateCommand MnuOpenUCFatturatoCliCommand { get; private set; }
        public DelegateCommand MnuOpenUCFatturatoRiepCommand { get; private set; }
        public DelegateCommand MnuOpenUCStatisticheVeicoliCommand { get; private set; }
        public DelegateCommand MnuOpenUCStoricoRicambistaCommand { get; private set; }
        public DelegateCommand MnuOpenUCTabComuniCommand { get; private set; }
        public DelegateCommand MnuOpenUCTabProvinceCommand { get; private set; }
        public DelegateCommand MnuOpenUCTabBancheCommand { get; private set; }
        public DelegateCommand MnuOpenUCTabIvaCommand { get; private set; }
        public DelegateCommand MnuOpenUCTabPagamentiCommand { get; private set; }
        public DelegateCommand MnuOpenUCTabDescIntervCommand { get; private set; }
        public DelegateCommand MnuOpenUCTabOperazLavCommand { get; private set; }
        public DelegateCommand MnuOpenUCTabCategMagCommand { get; private set; }
        public DelegateCommand MnuOpenUCTabTipiAnagrCommand { get; private set; }
        public DelegateCommand MnuOpenUCTabUtentiCommand { get; private set; }
        public DelegateCommand MnuOpenUCTabUnitaMisCommand { get; private set; }
        public DelegateCommand MnuOpenUCTabRisorseCommand { get; private set; }
        public DelegateCommand MnuOpenUCTabNumerazioniCommand { get; private set; }
        public DelegateCommand MnuOpenUCRicRicambiCommand { get; private set; }
        public DelegateCommand MnuOpenUCRicPrevCommand { get; private set; }
        public DelegateCommand MnuOpenUCRicFLavCommand { get; private set; }
        public DelegateCommand MnuOpenUCRicDocEmesCommand { get; private set; }
        public DelegateCommand MnuOpenUCRicBolleResoCommand { get; private set; }
        public DelegateCommand MnuOpenUCRicDDTCommand { get; private set; }
        public DelegateCommand MnuOpenUCRicercaPolizAssistStradaleCommand { get; private set; }
        public DelegateCommand MnuOpenUCRicClientiCommand { get; private set; }
        public DelegateCommand MnuOpenUCRicFornitCommand { get; private set; }
        public DelegateCommand MnuOpenUCRicVeicoliCommand { get; private set; }
        public DelegateCommand MnuOpenUCVeicoliElencoCommand { get; private set; }
        public DelegateCommand MnuOpenUCRuoliCommand { get; private set; }
        public DelegateCommand MnuOpenAboutCommand { get; private set; }
        public DelegateCommand MnuOpenHelpMailCommand { get; private set; }

        #endregion DelegateCommand

        #region ActiveCommand

        public ActiveCommand EscKeyCommand { get; private set; }

        #endregion ActiveCommand

        #region CommandControls

        private SalvaDatiUtenteModel _exporter;

        public ActiveCommand MnuExportDatiCommand { get; private set; }


        public DelegateCommand MnuExportDatiSiglaCommand { get; private set; }

        #endregion commandControls







        #region commands

        /// <summary>
        /// Both overloads capture the control name and key in closures; CanExecute re-evaluates
        /// CanMenuOpen on each query, so a change to the user's authorizations shows up the next
        /// time the command state is read.
        /// </summary>
        private DelegateCommand GenerateDelegateCommand(string userControlFullName, string moduleCode)
        {
            return new DelegateCommand
            (
                        o => { MenuOpenUserControlOperation(userControlFullName); },
                        o => CanMenuOpen(moduleCode)
            );
        }

        /// <summary>
        /// param is captured once when the command is built and passed unchanged to the control's
        /// constructor on every execution; the command's own parameter o is ignored.
        /// </summary>
        private DelegateCommand GenerateDelegateCommand(string userControlFullName, string moduleCode, object param)
        {
            return new DelegateCommand
            (
                        o => { MenuOpenUserControlOperation(userControlFullName, param); },
                        o => CanMenuOpen(moduleCode)
            );
        }
        #endregion commands

        #region methods

        /// <summary>
        /// Looks up the first authorization that starts with key followed by |. Without a matching
        /// entry the menu is allowed; an entry counts only with at least three fields, and its
        /// second field decides. Example with key mnuIva: mnuIva|1|x gives true, mnuIva|0|x gives
        /// false, and mnuIva|0 has only two fields, so it is logged and the menu stays enabled.
        /// </summary>
        private bool CanMenuOpen(string key)
        {
            var can = true;
            // Lower-casing both sides makes the match case-insensitive; if the list holds several
            // entries for the same key, only the first one is used.
            string roleValue = Session.Instance.CurrentUser.Authorizations.Where(p => p.ToLower().StartsWith(key.ToLower() + "|")).FirstOrDefault();
            if (!string.IsNullOrWhiteSpace(roleValue))
            {
                string[] splittedValues = roleValue.Split('|');

                if (splittedValues.Length > 2)
                {
                    //role value è 0 o 1
                    can = splittedValues[1] == "1";
                }
                else
                {
                    Session.Instance.GoLog.Debug(this, "Lenght errata :" + roleValue);
                }
            }
            return can;
        }

        private void MnuClose()
        {
            MnuCloseCommandRequested(this, EventArgs.Empty);
        }

        private void MnuCloseAll()
        {
            CloseTabItemEvent(this, null);
        }

        public void AboutSplashWindowShow()
        {
            AboutSplashWindow splashScreen = new AboutSplashWindow();
            splashScreen.ShowDialog();
        }

        public void HelpSplashWindowShow()
        {
            HelpSplashWindow splashScreen = new HelpSplashWindow();
            splashScreen.ShowDialog();
        }

        /// <summary>
        /// Opens the options control when the current user's data is flagged incomplete; with no
        /// user logged in, nothing opens.
        /// </summary>
        public void CheckDatiOfficina()
        {
            if (Session.Instance.CurrentUser != null && !Session.Instance.CurrentUser.IsComplete)
            {
                MenuOpenUserControlOperation(typeof(UCOpzioni).FullName);
            }
        }

        /// <summary>
        /// LicenceStatus is computed, so this notification is how bindings re-read it after the
        /// licence state changes.
        /// </summary>
        public void RefreshStatoLicenza()
        {
            OnPropertyChanged("LicenceStatus");
        }

        /// <summary>
        /// Disposes the update timer and unsubscribes from resize; removing with a freshly built
        /// delegate works because delegates compare equal by target and method.
        /// </summary>
        public override void Close()
        {
            if (_updaterTimer != null)
            {
                _updaterTimer.Dispose();
                _updaterTimer = null;
            }
            Session.Instance.ResizeEvent -= new EventHandler(Instance_ResizeEvent);
        }
        /// <summary>
        /// Constant true, so close and close-all are never disabled through CanExecute.
        /// </summary>
        public bool CanMnuClose
        {
            get
            {
                return true;
            }
        }
        #endregion methods













        #region events

        /// <summary>
        /// Raises PropertyChanged synchronously on the calling thread, and only when there are
        /// subscribers.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }



        #endregion events

        #region private

        /// <summary>
        /// Empty virtual hooks that do nothing here; derived classes may override them.
        /// </summary>
        protected virtual void ICommandOperationCompleted()
        {
        }


        protected virtual void ICommandOperationError(Exception ex)
        {
        }


        /// <summary>
        /// Entry points used by the menu commands and CheckDatiOfficina; they forward to the
        /// reflection-based openers below.
        /// </summary>
        internal void MenuOpenUserControlOperation(string userControlFullName)
        {
            MnuOpenUserControl(userControlFullName);
        }

        internal void MenuOpenUserControlOperation(string userControlFullName, object param)
        {
            MnuOpenUserControlWithParam(userControlFullName, param);
        }

        private void EscKeyOperation(object param)
        {
            // Anything other than an ExtendedCommandParameter carrying KeyEventArgs is ignored;
            // exceptions thrown by event handlers are logged and not rethrown.
            ExtendedCommandParameter ecp = param as ExtendedCommandParameter;

            if (ecp != null)
            {
                try
                {
                    if (ecp.EventArgs is KeyEventArgs)
                    {
                        KeyEventArgs kea = (KeyEventArgs)ecp.EventArgs;

                        if (kea.Key == Key.Escape)
                        {
                            //viene preventivamente notificato per qualsiasi
                            //user control che il tasto è stato premuto
                            //poi ogni user control controlla...
                            //se ha il focus ed eventualmente esegue...
                            CloseActiveUCCommandRequested(this, EventArgs.Empty);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Session.Instance.GoLog.Trace(this, ex);
                }
            }
        }

        /// <summary>
        /// A control whose DataContext is null is not shown and is logged instead; a null control
        /// is dropped without a log entry.
        /// </summary>
        private void MnuOpenUserControl(IUserControl uc)
        {
            if (uc != null && uc.DataContext != null)
            {
                var tabItem = new TabItem();
                UserControlContainer ucc = new UserControlContainer();
                tabItem.Content = ucc;

                // AddUC is skipped if the container's DataContext is not a
                // UserControlContainerViewModel, which leaves an empty container in the tab.
                UserControlContainerViewModel ucContainerViewModel = ucc.DataContext as UserControlContainerViewModel;

                if (ucContainerViewModel != null)
                {
                    ucContainerViewModel.AddUC(uc);
                }

                // The tab is stored in Items only together with raising AddNewTabItemEvent; with
                // no subscriber the tab is built and then discarded.
                if (AddNewTabItemEvent != null)
                {
                    items.Add(tabItem);
                    AddNewTabItemEvent(this, new TabItemEventArgs(tabItem));
                }
            }
            else
            {
                if (uc != null) Session.Instance.GoLog.Debug(this, String.Format("ATTENZIONE!!! DataContext null!!! Verificare code behind di {0}", uc.GetType().FullName));
            }
        }

        private void MnuOpenUserControl(string uCName)
        {
            try
            {
                // Type.GetType with a full name but no assembly name searches only the calling
                // assembly and the core library, so every control opened this way has to live in
                // this assembly.
                Type type = Type.GetType(uCName);
                if (type != null)
                {
                    // Uses the parameterless constructor; a result that is not an IUserControl
                    // opens nothing, and constructor exceptions are logged and swallowed so the
                    // menu stays usable.
                    object tab = Activator.CreateInstance(type);
                    IUserControl itab = tab as IUserControl;
                    if (itab != null)
                    {
                        MnuOpenUserControl(itab);
                    }
                }
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        private void MnuOpenUserControlWithParam(string uCName, object param)
        {
            try
            {
                Type type = Type.GetType(uCName);
                if (type != null)
                {
                    // Chooses the constructor that matches param's runtime type; if none does,
                    // Activator throws MissingMethodException, which is logged, and no tab opens.
                    object tab = Activator.CreateInstance(type, param);
                    IUserControl itab = tab as IUserControl;
                    if (itab != null)
                    {
                        MnuOpenUserControl(itab);
                    }
                }
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        /// <summary>
        /// Created at declaration and filled by MnuOpenUserControl.
        /// </summary>
        private List<TabItem> items = new List<TabItem>();

        public string LicenceStatus
        {
            get
            {
                // Fills the localized format with the licence state's enum name, or with an empty
                // string when no user is logged in.
                return string.Format(LocRM.GetString("statusLicence"), Session.Instance.CurrentUser != null ? Session.Instance.CurrentUser.StatoLicenzaOfficinaEnum.ToString() : string.Empty);
            }
        }

        public string ConnectionStatus
        {
            get
            {
                // Shows the proxy server address inside the localized format.
                return string.Format(LocRM.GetString("statusConnection"), DynamicProxyFactory.ServerAddress);
            }
        }

        /// <summary>
        /// Reads the executable's appSettings, and each key that is present overrides its default.
        /// Example: CheckFrequencyHHUpdate=2 and CheckFrequencyMMUpdate=30 give 02:30:00, while
        /// with neither key present the result is 04:00:00. A read or parse error is logged, and
        /// _CheckFrequency keeps the value it had.
        /// </summary>
        public void LoadFrequencySettings()
        {
            try
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                AppSettingsSection section = (AppSettingsSection)config.GetSection("appSettings");

                if (section.Settings.AllKeys.Contains("CheckFrequencyHHUpdate")) hhFrequency = Convert.ToInt32(section.Settings["CheckFrequencyHHUpdate"].Value);
                if (section.Settings.AllKeys.Contains("CheckFrequencyMMUpdate")) mmFrequency = Convert.ToInt32(section.Settings["CheckFrequencyMMUpdate"].Value);

                _CheckFrequency = new TimeSpan(hhFrequency,mmFrequency,0);
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        /// <summary>
        /// Runs on the dispatcher thread. Asks whether to apply the updates found; Yes shows a
        /// second, informational dialog whose callback does nothing, and No ends the exchange.
        /// </summary>
        void alert(object sender, EventArgs e)
        {
            var dg = new DialogService();

            dg.Show(LocRM.GetString("TrovatiAggiornamentiTitle"),
                                                        LocRM.GetString("TrovatiAggiornamentiInfoMesssage"),
                                                        MessageBoxButton.YesNo,
                                                        MessageBoxImage.Question,
                                                        result =>
                                                        {
                                                            try
                                                            {
                                                                if (result.Equals(MessageBoxResult.Yes))
                                                                {
                                                                    dg.Show(LocRM.GetString("ApplicaAggiornamentiTitle"),
                                                                                                            LocRM.GetString("ApplicaAggiornamentiInfoMesssage"),
                                                                                                            MessageBoxButton.OK,
                                                                                                            MessageBoxImage.Asterisk,
                                                                                                            r =>
                                                                                                            {
                                                                       }
                                                                                                        );
                                                                }
                                                            }
                                                            catch (Exception ex)
                                                            {
                                                                Session.Instance.GoLog.Trace(this, ex);
                                                            }
                                                        }
                                                    );
        }

        /// <summary>
        /// Timer callback on a thread-pool thread. Each run builds its own StarterServiceModel,
        /// asks it whether an update exists and, if one does, posts alert to the UI dispatcher at
        /// Send priority. The service is disposed in finally even when the check throws, and a
        /// failing Dispose is logged rather than escaping the timer thread.
        /// </summary>
        private void RaiseUpdaterDownloadFromLocalServer(Object o)
        {
            StarterServiceModel backSrv = null;
            try
            {
                Session.Instance.AuLog.Add(this,"Starting Local Server Updater Thread Check...");

                backSrv = new StarterServiceModel();
                var thereIsNew = backSrv.CheckUpdate();

                if (thereIsNew)
                {
                    // this and EventArgs.Empty become alert's sender and e arguments.
                    dispatcher.BeginInvoke(new EventHandler(alert), DispatcherPriority.Send, this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                Session.Instance.AuLog.Add(this, "ERRORE - Client Update Thread " + ex.Message);
                Session.Instance.GoLog.Trace(this, ex);
            }
            finally
            {
                if (backSrv != null)
                {
                    try
                    {
                        backSrv.Dispose();
                    }
                    catch (Exception ex)
                    {
                        Session.Instance.GoLog.Trace(this, ex);
                    }
                }
            }
        }

        /// <summary>
        /// With the server unreachable and a listener attached, unlocking means exiting: the method
        /// returns and leaves the busy state on. Otherwise the windows tracked by
        /// InternetExplorerManager are closed unless an export is waiting, and the overlay is
        /// cleared.
        /// </summary>
        private void UnlockOperation()
        {
            if (!DynamicProxyFactory.IsServerAlive && ExitFromAppCommandRequested != null)
            {
                ExitFromAppCommandRequested(this, EventArgs.Empty);
                return;
            }
            if (!isWaiting) InternetExplorerManager.Instance.CloseAll();
            IsBusyApp = false;
        }


        /// <summary>
        /// Reflects the session flag at the moment it is read; no change notification is raised for
        /// it.
        /// </summary>
        public string VisibilityHistoryOrders
        {
            get
            {
                return Session.Instance.IsEnabledOrdineRicambisti ? "Visible" : "Collapsed";
            }
        }

        /// <summary>
        /// Set once during construction from the contract count; a later change in that count is
        /// not picked up.
        /// </summary>
        private bool visibilityRicPolizAssistStrad = false;

        private void SetVisibilityRicAssistenzaStradale()
        {
            AssistenzaStradaleModel asm = new AssistenzaStradaleModel();
            var res = asm.GetLimitOfContractsSync();
            //res: nuamber of assistances..  greater than 0 to show
            visibilityRicPolizAssistStrad = (res > 0);
        }

        /// <summary>
        /// Visible only when the session enables the feature and the contract query returned more
        /// than zero.
        /// </summary>
        public string VisibilityRicercaPolizzeAssistStradale
        {
            get
            {
                return 
                  (
                    Session.Instance.IsEnabledAssistenzaStradale && 
                    visibilityRicPolizAssistStrad
                  ) ? "Visible" : "Collapsed";
            }
        }

        #endregion private


        private string labelHeaderTabItem;

        /// <summary>
        /// Setting the label renames every selected tab in Items, then stores the value and
        /// notifies bindings; with Items empty only the stored value changes.
        /// </summary>
        public string LabelHeaderTabItem
        {
            get
            {
                return labelHeaderTabItem;
            }
            set
            {
                if (items != null && items.Count > 0)
                {
                    for (int index = 0; index < items.Count; index++)
                    {
                        if (items[index].IsSelected) items[index].Header = value;
                    }
                }
                labelHeaderTabItem = value;
                OnPropertyChanged("LabelHeaderTabItem");
            }
        }

        /// <summary>
        /// Signature shared by AddNewTabItemEvent and CloseTabItemEvent; TabItemEventArgs wraps the
        /// tab concerned.
        /// </summary>
        public delegate void TabItemEventHandler(object sender, TabItemEventArgs tie);
    }
}
