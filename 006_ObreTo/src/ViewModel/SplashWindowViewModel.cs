/*
 * Drives the startup window through a fixed sequence: Init starts the StarterServiceModel, which
 * then either skips the update check (when launched by the updater) or runs it, and login is
 * enabled only after that. Service callbacks pass their UI changes through the dispatcher captured
 * at construction. Login reads the password from the PasswordBox passed as the command parameter,
 * authenticates through AuthenticationModel, fills Session and opens MainWindow. IsBusy and
 * bdUsername gate LoginCommand, and Close must be called to detach every subscription and dispose
 * both models.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.View;
using SELVEVIA.Tools.LibUpdater;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// ViewModel della finestra di avvio: verifica del server, aggiornamento, autenticazione e stato della licenza
    /// </summary>
    public class SplashWindowViewModel : BaseViewModel, INotifyPropertyChanged
    {
        #region Events
        /// <summary>
        /// Chiede la chiusura della finestra (sender true: uscita dall'applicazione)
        /// </summary>
        public event EventHandler CloseWindowRequestEvent;

        /// <summary>
        /// Chiede il focus sul campo utente
        /// </summary>
        public event EventHandler FocusKeybordEvent;

        /// <summary>
        /// Raised by OnPropertyChanged for bdUsername, bdMessaggio and IsBusy.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Fields
        /// <summary>
        /// Captured in the constructor, so the view model must be created on the UI thread; every
        /// service callback posts its UI work here.
        /// </summary>
        private readonly Dispatcher dispatcher;
        /// <summary>
        /// True when the startup arguments contain Constant.KEY; in that case the update check is
        /// skipped.
        /// </summary>
        private readonly bool launchedByUpdater;
        private StarterServiceModel _starterServiceModel;
        private AuthenticationModel _authenticationModel;
        private string username;
        /// <summary>
        /// Kept after LoginOperation so LoginCompleted can store it encoded in Session.
        /// </summary>
        private string password;
        private string messaggio;
        private bool isBusy;
        #endregion

        #region Constructor
        public SplashWindowViewModel(string[] args)
        {
            dispatcher = Dispatcher.CurrentDispatcher;
            // Null args count as a normal launch, so the update check still runs.
            launchedByUpdater = args != null && Utility.HasKey(args, Constant.KEY);

            _starterServiceModel = new StarterServiceModel();
            _starterServiceModel.StartedGoManagementEvent += _starterServiceModel_StartedGoManagementEvent;
            _starterServiceModel.StartedUpdateEvent += _starterServiceModel_StartedUpdateEvent;
            _starterServiceModel.ExistUpdateEvent += _starterServiceModel_ExistUpdateEvent;
            _starterServiceModel.ErrorConnectionEvent += _starterServiceModel_ErrorConnectionEvent;
            // Both error events share one handler, which only clears the busy state and shows the
            // network message.
            _starterServiceModel.NetworkErrorEvent += _starterServiceModel_ErrorConnectionEvent;

            _authenticationModel = new AuthenticationModel();
            _authenticationModel.OnGetUserCompleted += _authenticationModel_OnGetUserCompleted;
            _authenticationModel.NetworkErrorEvent += _starterServiceModel_ErrorConnectionEvent;

            // CanExecute reads CanLogin, so every setter that changes IsBusy or bdUsername must
            // call RaiseCanExecuteChanged.
            LoginCommand = new DelegateCommand(o => LoginOperation(o), o => CanLogin);
            // Passes true as the event sender, the flag documented on CloseWindowRequestEvent as
            // leaving the application.
            ExitCommand = new DelegateCommand(o => RaiseCloseWindowRequest(true), o => true);
        }
        #endregion

        #region Properties
        public DelegateCommand LoginCommand { get; private set; }

        public DelegateCommand ExitCommand { get; private set; }

        public string bdUsername
        {
            get { return username; }
            set
            {
                username = value;
                OnPropertyChanged("bdUsername");
                LoginCommand.RaiseCanExecuteChanged();
            }
        }

        public string bdMessaggio
        {
            get { return messaggio; }
            set
            {
                messaggio = value;
                OnPropertyChanged("bdMessaggio");
            }
        }

        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                isBusy = value;
                OnPropertyChanged("IsBusy");
                LoginCommand.RaiseCanExecuteChanged();
            }
        }

        public bool CanLogin
        {
            // A username that is only whitespace keeps the command disabled; the password is not
            // checked because it is read from the PasswordBox only at login.
            get { return !IsBusy && !string.IsNullOrWhiteSpace(username); }
        }
        #endregion

        #region Avvio
        /// <summary>
        /// Verifica che il server risponda
        /// </summary>
        public void Init()
        {
            // Busy is set first, so login stays disabled until a startup callback clears it.
            IsBusy = true;
            bdMessaggio = LocRM.GetString("splashMsgWait");
            _starterServiceModel.StartGoManagement();
        }

        /// <summary>
        /// StartUpdate is called directly from this callback rather than through the dispatcher,
        /// because it changes no UI state.
        /// </summary>
        private void _starterServiceModel_StartedGoManagementEvent(object sender, EventArgs e)
        {
            // l'avvio lanciato dall'updater non ricontrolla l'aggiornamento
            if (launchedByUpdater)
                dispatcher.BeginInvoke(new Action(ReadyForLogin), DispatcherPriority.Send);
            else
                _starterServiceModel.StartUpdate();
        }

        private void _starterServiceModel_StartedUpdateEvent(object sender, EventArgs e)
        {
            // Send priority puts this ahead of other queued dispatcher work, but BeginInvoke still
            // returns before it runs.
            dispatcher.BeginInvoke(new Action(ReadyForLogin), DispatcherPriority.Send);
        }

        /// <summary>
        /// Esiste un aggiornamento del client: avvia l'updater (percorso e argomenti) ed esce
        /// </summary>
        private void _starterServiceModel_ExistUpdateEvent(object sender, EventArgs e)
        {
            // The event passes its data in sender: index 0 is the program to start and index 1 is
            // its argument string.
            string[] tupla = (string[])sender;
            try
            {
                Process.Start(tupla[0], tupla[1]);
                // The window closes with the exit flag only after Process.Start has returned
                // without throwing.
                dispatcher.BeginInvoke(new Action(() => RaiseCloseWindowRequest(true)), DispatcherPriority.Send);
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
                // If the program cannot be started, the error is traced and login is enabled with
                // the current client.
                dispatcher.BeginInvoke(new Action(ReadyForLogin), DispatcherPriority.Send);
            }
        }

        private void _starterServiceModel_ErrorConnectionEvent(object sender, EventArgs e)
        {
            dispatcher.BeginInvoke(new Action(() =>
            {
                IsBusy = false;
                // Clearing IsBusy re-enables login when a username is present, so the user can try
                // again after a network failure.
                bdMessaggio = LocRM.GetString("MsgTroubleNetwork");
            }), DispatcherPriority.Send);
        }

        private void ReadyForLogin()
        {
            IsBusy = false;
            bdMessaggio = string.Empty;
            if (FocusKeybordEvent != null) FocusKeybordEvent(this, EventArgs.Empty);
        }
        #endregion

        #region Autenticazione
        /// <summary>
        /// Richiede l'utente con le credenziali (la password arriva dalla PasswordBox passata come parametro)
        /// </summary>
        private void LoginOperation(object param)
        {
            PasswordBox passwordBox = param as PasswordBox;
            // Any other parameter, including null, sends an empty password.
            password = passwordBox != null ? passwordBox.Password : string.Empty;
            IsBusy = true;
            bdMessaggio = LocRM.GetString("splashMsgWait");
            // The result arrives through OnGetUserCompleted; until then IsBusy blocks a second
            // login.
            _authenticationModel.GetUserAsync(username, password);
        }

        private void _authenticationModel_OnGetUserCompleted(object sender, GoUserEventArgs roe)
        {
            // A null event and a null Data both count as a failed login.
            GoUser user = roe != null ? roe.Data : null;
            // The licence lookup runs here, before the BeginInvoke, and only for a non-null user.
            if (user != null)
            {
                // stato della licenza chiesto al server: demo se l'officina non ha codice
                user.StatoLicenzaOfficina = (int)(string.IsNullOrEmpty(user.CodiceOfficina)
                    ? LicenceBL.Utils.IsAvailableDemoLicence(user.Piva)
                    : LicenceBL.Utils.GetStatoLicenza(user.CodiceOfficina, user.Piva));
            }
            // The user is captured in the closure so LoginCompleted receives it on the UI thread.
            dispatcher.BeginInvoke(new Action(() => LoginCompleted(user)), DispatcherPriority.Send);
        }

        private void LoginCompleted(GoUser user)
        {
            if (user == null)
            {
                IsBusy = false;
                bdMessaggio = LocRM.GetString("splashMsgDataError");
                if (FocusKeybordEvent != null) FocusKeybordEvent(this, EventArgs.Empty);
                return;
            }

            // Session is filled before MainWindow is constructed, so anything MainWindow reads
            // from Session during construction already sees this user.
            Session.Instance.Username = username;
            Session.Instance.PasswordEncoded = Crypt.EncodeVarChar(password);
            Session.Instance.CurrentUser = user;
            Session.Instance.GoLog.Debug(this, "Login " + username + ", licenza " + user.StatoLicenzaOfficinaEnum);

            MainWindow mainWindow = new MainWindow();
            // The new window becomes Application.Current.MainWindow before the splash asks to
            // close, so the splash is no longer the main window when it goes.
            Application.Current.MainWindow = mainWindow;
            mainWindow.Show();

            // false closes only the splash and leaves the application running.
            RaiseCloseWindowRequest(false);
        }
        #endregion

        private void RaiseCloseWindowRequest(bool exit)
        {
            // The sender is the boxed exit flag, not this view model.
            if (CloseWindowRequestEvent != null) CloseWindowRequestEvent(exit, EventArgs.Empty);
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Removes all seven subscriptions made in the constructor before disposing the models, so
        /// late callbacks no longer reach this view model.
        /// </summary>
        public override void Close()
        {
            _starterServiceModel.StartedGoManagementEvent -= _starterServiceModel_StartedGoManagementEvent;
            _starterServiceModel.StartedUpdateEvent -= _starterServiceModel_StartedUpdateEvent;
            _starterServiceModel.ExistUpdateEvent -= _starterServiceModel_ExistUpdateEvent;
            _starterServiceModel.ErrorConnectionEvent -= _starterServiceModel_ErrorConnectionEvent;
            _starterServiceModel.NetworkErrorEvent -= _starterServiceModel_ErrorConnectionEvent;
            _starterServiceModel.Dispose();
            _authenticationModel.OnGetUserCompleted -= _authenticationModel_OnGetUserCompleted;
            _authenticationModel.NetworkErrorEvent -= _starterServiceModel_ErrorConnectionEvent;
            _authenticationModel.Dispose();
        }
    }
}
