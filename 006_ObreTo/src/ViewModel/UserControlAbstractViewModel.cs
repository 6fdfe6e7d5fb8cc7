/*
 * Base for view models hosted in a container. It owns busy and changed flags, input and output
 * argument dictionaries, the standard button commands, lists of data models and child components,
 * and attribute-based validation. Subclasses register models with AddBaseModel and then call
 * InitModels, which hooks network and SQL error events that clear IsBusy. Close saves pending
 * changes when allowed, closes the components and disposes the models. Other controls are created
 * by class name, given caller state, state and input arguments, and announced through events the
 * container handles, as are close requests and message boxes. Command enablement combines
 * per-module authorization with IsBusy and is re-evaluated on the dispatcher whenever those flags
 * change.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.View;
using Talridor.Present.Validation;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Astrazione per i ViewModel delle user control contenute in UserControlContainer:
    /// stato, argomenti in ingresso/uscita, apertura e chiusura di altre user control, comandi dei bottoni, model e validazione
    /// </summary>
    public abstract class UserControlAbstractViewModel : BaseViewModel, INotifyPropertyChanged, IValidatingViewModel
    {
        #region Delegate

        public delegate void GenericEventHandler(object o);

        public delegate void MessageEventHandler(object sender, MessageEventArgs m);

        public delegate void IUserControlEventHandler(object sender, IUserControlEventArgs uce);

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Chiede al container di esporre una nuova user control sopra quella attuale
        /// </summary>
        public event IUserControlEventHandler ShowIUserControlEvent;

        /// <summary>
        /// Chiede al container di aprire la user control in una nuova tab
        /// </summary>
        public event IUserControlEventHandler OpenNewTabWithIUserControlEvent;

        /// <summary>
        /// Chiede al container di chiudere la user control attuale
        /// </summary>
        public event IUserControlEventHandler CloseIUserControlEvent;

        /// <summary>
        /// Chiede al container di visualizzare una message box
        /// </summary>
        public event MessageEventHandler ShowMessageEvent;

        #endregion

        #region Fields

        /// <summary>
        /// Models disposed together in DestroyModels; AddBaseModel keeps this list free of null and
        /// duplicates.
        /// </summary>
        private readonly List<BaseModel> baseModels = new List<BaseModel>();
        /// <summary>
        /// Child component view models closed by Close; AddComponent and RemoveComponent keep it in
        /// step with the children.
        /// </summary>
        private readonly List<AbstractComponentViewModel> components = new List<AbstractComponentViewModel>();
        private bool isBusy;
        private bool isChanged;
        private ViewModelState state;
        private string labelNavBar;

        /// <summary>
        /// Numero di model ancora da completare nell'init (decrementato in CheckInitCompleted)
        /// </summary>
        protected int semaforo;

        /// <summary>
        /// Istante di inizio del caricamento
        /// </summary>
        protected DateTime timestampTimer;

        #endregion

        #region Constructor

        protected UserControlAbstractViewModel()
        {
            // The dispatcher of the constructing thread is captured, so every BeginInvoke in this
            // class and its subclasses runs on that thread.
            Dispatcher = Dispatcher.CurrentDispatcher;
            DialogService = new DialogService();
            InputArguments = new Dictionary<string, object>();
            CallerState = ViewModelState.None;
            // The validator reads validation attributes from this view model itself; the indexer,
            // Error and Errors below expose its results translated.
            Validator = new DefaultViewModelValidator(new AttributeBasedViewModelValidatorContributor()) { Model = this, Enabled = true };
        }

        #endregion

        #region Abstract

        public abstract string GetLabel();

        public abstract void SetLabelNavBar();

        public abstract string GetModuleCode();

        /// <summary>
        /// Aggiorna i comandi esclusivi del ViewModel legati a condizioni
        /// </summary>
        protected abstract void RefreshViewModelCommandsConditioned();

        /// <summary>
        /// Aggiorna i comandi esclusivi del ViewModel
        /// </summary>
        protected abstract void RefreshViewModelCommandsUnConditioned();

        #endregion

        #region Properties

        protected Dispatcher Dispatcher { get; private set; }

        protected IDialogService DialogService { get; private set; }

        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                // Unlike IsChanged, every assignment notifies and queues a command refresh, even
                // when the value is unchanged.
                isBusy = value;
                OnPropertyChanged("IsBusy");
                RefreshDelegateCommand();
            }
        }

        public bool IsChanged
        {
            get { return isChanged; }
            set
            {
                // Equal values return early, so a stream of edits on the selected object raises
                // one notification and one refresh.
                if (isChanged == value) return;
                isChanged = value;
                OnPropertyChanged("IsChanged");
                RefreshDelegateCommand();
            }
        }

        public virtual ViewModelState State
        {
            get { return state; }
            set
            {
                state = value;
                OnPropertyChanged("State");
            }
        }

        /// <summary>
        /// Stato che il chiamante chiede alla chiusura (Wait, CloseOnCallback, Reload ...)
        /// </summary>
        public ViewModelState CallerState { get; set; }

        public Dictionary<string, object> InputArguments { get; set; }

        public Dictionary<string, object> OutputArguments { get; private set; }

        /// <summary>
        /// Etichetta della barra di navigazione del container
        /// </summary>
        public string LabelNavBar
        {
            get
            {
                // Null means the label is not yet computed. The field is set to empty before
                // SetLabelNavBar runs, so a subclass that assigns nothing still leaves a non-null
                // label, and reading the property inside SetLabelNavBar does not recurse.
                if (labelNavBar == null)
                {
                    labelNavBar = string.Empty;
                    SetLabelNavBar();
                }
                return labelNavBar;
            }
            set
            {
                labelNavBar = value;
                OnPropertyChanged("LabelNavBar");
            }
        }

        /// <summary>
        /// Intestazione della tab che contiene la user control
        /// </summary>
        public string LabelHeaderTabItem { get; set; }

        /// <summary>
        /// Oggetto le cui modifiche impostano IsChanged
        /// </summary>
        protected INotifyPropertyChanged INotifySelectedObject { get; set; }

        /// <summary>
        /// Esiste un'operazione in corso che impedisce la chiusura
        /// </summary>
        public virtual bool ExistPendingOperation
        {
            // By default a pending operation is just a load or command in progress; subclasses may
            // widen it.
            get { return IsBusy; }
        }

        protected bool IsTruckProfile
        {
            get { return Session.Instance.AccountProfileEnum == AccountProfile.TR; }
        }

        protected bool IsMivoraProfile
        {
            get { return Session.Instance.AccountProfileEnum == AccountProfile.RH; }
        }

        /// <summary>
        /// Credenziali Aruba per l'invio degli SMS impostate
        /// </summary>
        protected bool CheckAccountAruba
        {
            get { return !string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.ArubaLogin) && !string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.ArubaPassword); }
        }

        /// <summary>
        /// Account Aruba completo per l'invio (la nuova piattaforma richiede l'alias del mittente)
        /// </summary>
        protected bool CheckSendAccountAruba
        {
            // Sending needs a stored login and password and, when the newer-platform flag is on,
            // also a sender alias. For example, credentials set with the flag on and a blank alias
            // gives false.
            get { return CheckAccountAruba && (!Session.Instance.CurrentUser.ArubaNewPlatform2016 || !string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.ArubaAlias)); }
        }

        /// <summary>
        /// Motivo per cui non si possono inviare SMS
        /// </summary>
        protected string InfoCanSendSms
        {
            // With credentials present, the only remaining cause is the missing alias; otherwise
            // the credentials message is formatted with an empty argument. Pipe characters in the
            // resource text become line breaks.
            get { return (CheckAccountAruba ? LocRM.GetString("MsgSendSMSWithoutAlias") : string.Format(LocRM.GetString("paramArubaCredenzialiInfo"), string.Empty)).Replace("|", Environment.NewLine); }
        }

        #endregion

        #region Autorizzazioni

        protected bool UserCanRead
        {
            get { return UserCan(1); }
        }

        protected bool UserCanWrite
        {
            get { return UserCan(2); }
        }

        protected bool UserCanUpdate
        {
            get { return UserCan(3); }
        }

        protected bool UserCanDelete
        {
            get { return UserCan(4); }
        }

        /// <summary>
        /// Autorizzazione dell'utente sul modulo ("codice|lettura|scrittura|modifica|cancellazione"): senza voce è concesso
        /// </summary>
        private bool UserCan(int index)
        {
            // A null module code is treated as empty, so it would match only entries that start
            // with a bare pipe.
            string moduleCode = GetModuleCode() ?? string.Empty;
            if (Session.Instance.CurrentUser.Authorizations == null) return true;
            // The match is case-insensitive on the code followed by a pipe, so a module code does
            // not match an entry for a longer code that merely starts with it. A null list or no
            // matching entry grants access.
            string roleValue = Session.Instance.CurrentUser.Authorizations.FirstOrDefault(p => p.ToLower().StartsWith(moduleCode.ToLower() + "|"));
            if (string.IsNullOrWhiteSpace(roleValue)) return true;
            string[] values = roleValue.Split('|');
            // Missing positions grant access. With the entry code|1|0, index 1 reads 1 (read
            // allowed), index 2 reads 0 (write denied), and indexes 3 and 4 fall beyond the three
            // parts and return true.
            return values.Length <= index || values[index] == "1";
        }

        public bool CanRead { get { return UserCanRead && !IsBusy; } }

        public virtual bool CanNew { get { return UserCanWrite && !IsBusy; } }

        public virtual bool CanEdit { get { return UserCanUpdate && !IsBusy; } }

        public virtual bool CanDelete { get { return UserCanDelete && !IsBusy; } }

        /// <summary>
        /// Saving needs either write or update rights, plus an idle view.
        /// </summary>
        public virtual bool CanSave { get { return (UserCanWrite || UserCanUpdate) && !IsBusy; } }

        public virtual bool CanReload { get { return !IsBusy; } }

        #endregion

        #region Commands

        public DelegateCommandBase OkCommand { get; set; }
        public DelegateCommandBase NewCommand { get; set; }
        public DelegateCommandBase EditCommand { get; set; }
        public DelegateCommandBase DeleteCommand { get; set; }
        public DelegateCommandBase SearchCommand { get; set; }
        public DelegateCommandBase ClearSearchCommand { get; set; }
        public DelegateCommandBase PrintCommand { get; set; }
        public DelegateCommandBase SelCommand { get; set; }
        public DelegateCommandBase ReloadCommand { get; set; }

        /// <summary>
        /// Comandi da collegare ai bottoni di UCBottomButton
        /// </summary>
        public Dictionary<BottomButtonKey, ICommand> GetDelegateCommmand()
        {
            // Only non-null commands are added, so the button bar gets just the buttons this view
            // model defines; each key is used once, so Add cannot collide.
            var delegates = new Dictionary<BottomButtonKey, ICommand>();
            if (OkCommand != null) delegates.Add(BottomButtonKey.tbOK, OkCommand);
            if (NewCommand != null) delegates.Add(BottomButtonKey.tbNew, NewCommand);
            if (EditCommand != null) delegates.Add(BottomButtonKey.tbEdit, EditCommand);
            if (DeleteCommand != null) delegates.Add(BottomButtonKey.tbDelete, DeleteCommand);
            if (SearchCommand != null) delegates.Add(BottomButtonKey.tbSearch, SearchCommand);
            if (ClearSearchCommand != null) delegates.Add(BottomButtonKey.tbClearSearch, ClearSearchCommand);
            if (PrintCommand != null) delegates.Add(BottomButtonKey.tbPrint, PrintCommand);
            if (SelCommand != null) delegates.Add(BottomButtonKey.tbSel, SelCommand);
            if (ReloadCommand != null) delegates.Add(BottomButtonKey.tbReloadCommand, ReloadCommand);
            return delegates;
        }

        /// <summary>
        /// Aggiorna lo stato di abilitazione di tutti i comandi, accodandolo nel thread della view
        /// </summary>
        public void RefreshDelegateCommand()
        {
            // Callers may be on any thread; the refresh is queued at Send priority on the captured
            // dispatcher so can-execute changes reach the bound buttons on the UI thread.
            Dispatcher.BeginInvoke(new Action(RefreshDelegateCommandThreadSafe), DispatcherPriority.Send);
        }

        protected virtual void RefreshDelegateCommandThreadSafe()
        {
            // Base button commands are refreshed first, then the subclass's own commands.
            RefreshBaseDelegateCommands();
            RefreshViewModelCommands();
        }

        /// <summary>
        /// Aggiorna i comandi dei bottoni
        /// </summary>
        protected void RefreshBaseDelegateCommands()
        {
            RaiseCanExecuteForCommand(OkCommand);
            RaiseCanExecuteForCommand(NewCommand);
            RaiseCanExecuteForCommand(EditCommand);
            RaiseCanExecuteForCommand(DeleteCommand);
            RaiseCanExecuteForCommand(SearchCommand);
            RaiseCanExecuteForCommand(ClearSearchCommand);
            RaiseCanExecuteForCommand(PrintCommand);
            RaiseCanExecuteForCommand(SelCommand);
            RaiseCanExecuteForCommand(ReloadCommand);
        }

        protected void RefreshViewModelCommands()
        {
            RefreshViewModelCommandsConditioned();
            RefreshViewModelCommandsUnConditioned();
        }

        protected void RaiseCanExecuteForCommand(ICommand command)
        {
            // Null commands and commands not implementing IRaiseCommand are skipped without error.
            var raise = command as IRaiseCommand;
            if (raise != null) raise.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Termine di un comando asincrono
        /// </summary>
        protected void ICommandOperationCompleted()
        {
            IsBusy = false;
            RefreshDelegateCommand();
        }

        /// <summary>
        /// Errore di un comando asincrono
        /// </summary>
        protected void ICommandOperationError(Exception ex)
        {
            // The exception is only logged; clearing busy makes the view usable again.
            Session.Instance.GoLog.Trace(this, ex);
            ICommandOperationCompleted();
        }

        protected void BaseFilteringFinished(object sender, EventArgs e)
        {
            RefreshDelegateCommand();
        }

        protected void BaseCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RefreshDelegateCommand();
        }

        #endregion

        #region Init e Model

        public virtual void Init()
        {
            SetLabelNavBar();
        }

        public virtual void InitModels()
        {
            foreach (BaseModel model in baseModels)
            {
                // Removing before adding keeps a single handler per event when InitModels runs
                // more than once; only models already added with AddBaseModel are wired.
                model.NetworkErrorEvent -= BaseModel_ErrorEvent;
                model.NetworkErrorEvent += BaseModel_ErrorEvent;
                model.SqlServerErrorEvent -= BaseModel_ErrorEvent;
                model.SqlServerErrorEvent += BaseModel_ErrorEvent;
            }
        }

        public virtual void DestroyModels()
        {
            foreach (BaseModel model in baseModels)
            {
                model.NetworkErrorEvent -= BaseModel_ErrorEvent;
                model.SqlServerErrorEvent -= BaseModel_ErrorEvent;
                // Models are disposed and the list cleared, so a new InitModels with fresh models
                // is needed before any further load.
                model.Dispose();
            }
            baseModels.Clear();
        }

        protected void AddBaseModel(BaseModel model)
        {
            if (model != null && !baseModels.Contains(model)) baseModels.Add(model);
        }

        private void BaseModel_ErrorEvent(object sender, EventArgs e)
        {
            // Any network or SQL error from a registered model clears busy, so commands become
            // available again.
            IsBusy = false;
        }

        /// <summary>
        /// Chiamato al termine di ogni caricamento asincrono dell'init: all'ultimo libera la user control
        /// </summary>
        protected virtual void CheckInitCompleted()
        {
            // Interlocked keeps concurrent completions from losing a decrement, and only the call
            // that reaches exactly zero finishes. With semaforo set to 3 before three loads, the
            // third completion clears IsBusy and logs the time elapsed since timestampTimer.
            // Subclasses set both before starting the loads.
            if (Interlocked.Decrement(ref semaforo) == 0)
            {
                IsBusy = false;
                Session.Instance.GoLog.Debug(this, "Init completato in " + (DateTime.Now - timestampTimer));
            }
        }

        /// <summary>
        /// Riceve gli argomenti in ingresso (dal chiamante o dalla user control chiusa)
        /// </summary>
        public void SetInArguments(Dictionary<string, object> input)
        {
            // A null dictionary becomes empty, so LoadDataFromInput and subclasses can read
            // InputArguments without a null check.
            InputArguments = input ?? new Dictionary<string, object>();
            LoadDataFromInput();
        }

        protected virtual void LoadDataFromInput()
        {
            // By default the arguments are not inspected; the data are simply reloaded.
            Init();
        }

        protected void AddComponent(AbstractComponentViewModel component)
        {
            // Registration ignores null and repeated additions of the same component.
            if (component != null && !components.Contains(component)) components.Add(component);
        }

        protected void RemoveComponent(AbstractComponentViewModel component)
        {
            components.Remove(component);
        }

        /// <summary>
        /// Salvataggio del lavoro in corso alla chiusura
        /// </summary>
        public virtual void SaveOnClose()
        {
        }

        public override void Close()
        {
            // Pending edits are saved only while CanSave holds, that is with write or update
            // rights and nothing busy.
            if (IsChanged && CanSave) SaveOnClose();
            DettachNotifySelectedObject();
            // Iterates a copy, so the list may change during the Close calls without invalidating
            // the enumeration; models are destroyed only after all components have closed.
            foreach (AbstractComponentViewModel component in components.ToList()) component.Close();
            components.Clear();
            DestroyModels();
        }

        public virtual string GetHelpReference()
        {
            return string.Empty;
        }

        #endregion

        #region Apertura e chiusura user control

        protected void InstanceIUserControlByClassNameWithParam(string className, Dictionary<string, object> inArguments, ViewModelState callerState, ViewModelState state, object param = null)
        {
            // Overload that packs the separate arguments into IUserControlParamEventArgs.
            InstanceIUserControlByClassNameWithParam(new IUserControlParamEventArgs(className, inArguments, callerState, state, param));
        }

        /// <summary>
        /// Istanzia la user control dal nome della classe e la espone sopra quella attuale
        /// </summary>
        protected void InstanceIUserControlByClassNameWithParam(IUserControlParamEventArgs args)
        {
            IUserControl uc = CreateIUserControl(args);
            // Nothing happens when creation fails or no container is subscribed.
            if (uc != null && ShowIUserControlEvent != null) ShowIUserControlEvent(this, new IUserControlEventArgs(uc));
        }

        /// <summary>
        /// Istanzia la user control dal nome della classe e la apre in una nuova tab
        /// </summary>
        protected void OpenIUserControlByClassNameWithParamInAnotherTab(IUserControlParamEventArgs args)
        {
            IUserControl uc = CreateIUserControl(args);
            if (uc != null && OpenNewTabWithIUserControlEvent != null) OpenNewTabWithIUserControlEvent(this, new IUserControlEventArgs(uc));
        }

        private IUserControl CreateIUserControl(IUserControlParamEventArgs args)
        {
            try
            {
                // A name that is not assembly-qualified is searched only in the calling assembly
                // and the core library; an unknown name gives null.
                Type type = Type.GetType(args.ClassName);
                if (type == null) return null;

                // Param chooses the constructor: null uses the parameterless one, otherwise a
                // constructor taking that single argument.
                IUserControl uc = (args.Param == null ? Activator.CreateInstance(type) : Activator.CreateInstance(type, args.Param)) as IUserControl;
                if (uc == null) return null;

                // The instance is cast to UserControl to reach its DataContext; if it is not one,
                // the cast throws and the catch returns null.
                var vm = ((UserControl)uc).DataContext as UserControlAbstractViewModel;
                if (vm != null)
                {
                    // Caller state and state are set before the input arguments are delivered, so
                    // they are already in place when the new control loads its data.
                    vm.CallerState = args.CallerState;
                    vm.State = args.State;
                }
                uc.SetInArguments(args.InArguments);
                return uc;
            }
            catch (Exception ex)
            {
                // Any failure in type lookup, construction or argument loading is logged and
                // reported as null.
                Session.Instance.GoLog.Trace(this, ex);
                return null;
            }
        }

        /// <summary>
        /// Chiude la user control restituendo al chiamante gli argomenti in uscita
        /// </summary>
        protected void CloseUserControl(Dictionary<string, object> outArguments = null)
        {
            // Output arguments are stored before the close event, so the container can read them
            // from this instance; the event args passed are null.
            OutputArguments = outArguments;
            if (CloseIUserControlEvent != null) CloseIUserControlEvent(this, null);
        }

        /// <summary>
        /// Aggiorna l'intestazione della tab con l'etichetta attuale
        /// </summary>
        protected void RefreshHeaderTabItemUC()
        {
            // The current GetLabel text is pushed through a new SessionModel instance on each
            // call.
            new SessionModel().RefreshHeaderTabItemUC(GetLabel());
        }

        #endregion

        #region Messaggi

        protected void ShowMessage(string message, MessageBoxButton button, MessageBoxImage image)
        {
            if (ShowMessageEvent != null) ShowMessageEvent(this, new MessageEventArgs(message, button, image));
        }

        protected void ShowMessage(string title, string message, MessageBoxButton button, MessageBoxImage image)
        {
            if (ShowMessageEvent != null) ShowMessageEvent(this, new MessageEventArgs(title, message, button, image));
        }

        #endregion

        #region Notifiche

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Notifica tutte le proprietà il cui nome inizia con il prefisso
        /// </summary>
        protected void RefreshBinding(string prefix)
        {
            // Reflects over the runtime type's public properties. For example,
            // RefreshBinding("Pb") on the numbering list view model raises PbListaGrid,
            // PbListaGridDocElettronici and PbRecScelto.
            foreach (var p in GetType().GetProperties().Where(p => p.Name.StartsWith(prefix)))
                OnPropertyChanged(p.Name);
        }

        protected void AttachNotifySelectedObject()
        {
            if (INotifySelectedObject == null) return;
            // Detaching before attaching leaves a single subscription on repeated calls. Detach
            // before replacing INotifySelectedObject, since only the current object is
            // unsubscribed.
            INotifySelectedObject.PropertyChanged -= SelectedObject_PropertyChanged;
            INotifySelectedObject.PropertyChanged += SelectedObject_PropertyChanged;
        }

        protected void DettachNotifySelectedObject()
        {
            if (INotifySelectedObject != null) INotifySelectedObject.PropertyChanged -= SelectedObject_PropertyChanged;
        }

        private void SelectedObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The object's own IsChanged and IsBusy notifications are ignored so they cannot mark
            // the view modified; any other property change sets IsChanged.
            if (e.PropertyName == "IsChanged" || e.PropertyName == "IsBusy") return;
            IsChanged = true;
        }

        #endregion

        #region Validazione

        public DefaultViewModelValidator Validator { get; set; }

        public string this[string columnName]
        {
            // The validator's message may hold several lines; each line is translated as a
            // resource key.
            get { return Traduci(Validator[columnName]); }
        }

        public string Error
        {
            get { return CurrentErrors; }
        }

        public bool IsValid
        {
            get { return Validator.IsValid; }
        }

        public string[] Errors
        {
            // Each current validator error is treated as a resource key and translated.
            get { return Validator.GetCurrentErrors().Select(LocRM.GetString).ToArray(); }
        }

        /// <summary>
        /// Errori di validazione tradotti, uno per riga
        /// </summary>
        public string CurrentErrors
        {
            get { return string.Join(Environment.NewLine, Errors); }
        }

        private static string Traduci(string errori)
        {
            // Null or empty means no error and is returned unchanged.
            if (string.IsNullOrEmpty(errori)) return errori;
            return string.Join(Environment.NewLine, errori.Split(new[] { Environment.NewLine }, StringSplitOptions.None).Select(LocRM.GetString));
        }

        #endregion
    }
}
