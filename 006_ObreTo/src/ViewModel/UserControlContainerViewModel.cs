using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using ObreTo.Command;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.View;
using Help = System.Windows.Forms.Help;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// ViewModel associata alla user control che contiene tutte le usercontrol di operazione.
    /// </summary>
    public class UserControlContainerViewModel : BaseViewModel, INotifyPropertyChanged
    {
        private bool isCloseAllMode;
        /// <summary>
        /// The top is the control being shown, and the controls below it are callers waiting for it
        /// to close. When the stack becomes empty, the container is asked to close.
        /// </summary>
        private readonly Stack<IUserControl> stackUC;
        private readonly string manuale;

        /// <summary>
        /// Gestore eventi per la comunicazione del layer view
        /// </summary>
        public delegate void IUserControlEventHandler(object sender, IUserControlEventArgs uce);

        /// <summary>
        /// Comunica di aprire una nuova tab ed esporre la user control
        /// </summary>
        public event IUserControlEventHandler OpenNewTabEvent;

        /// <summary>
        /// Comunica alla view di passare alla successiva user control in stack
        /// </summary>
        public event IUserControlEventHandler PushIUserControlEvent;

        /// <summary>
        /// Comunica alla view di esporre la prima user control in stack
        /// </summary>
        public event IUserControlEventHandler PushFirstIUserControlEvent;

        /// <summary>
        /// Comunica alla view di passare alla pagina preente user control in stack
        /// </summary>
        public event IUserControlEventHandler PopIUserControlEvent;

        /// <summary>
        /// Comunica alla view di chiudere il container delle user control
        /// </summary>
        public event IUserControlEventHandler CloseContainerEvent;

        /// <summary>
        /// Comunica di visualizzare la propria messagebox
        /// </summary>
        public event UserControlAbstractViewModel.MessageEventHandler ShowMessageBoxEvent;

        #region Constructor

        public UserControlContainerViewModel()
        {
            manuale = Session.Instance.Manuale;
            stackUC = new Stack<IUserControl>();
            // Closing goes through RemoveUC, so a pending operation in the active control keeps it
            // open.
            UserControlTopCloseCommand = new ActiveCommand(o => RemoveUC());
            UserControlTopHelpCommand = new ActiveCommand(o => UserControlTopHelpOperation());
        }
        #endregion

        #region Events
        /// <summary>
        /// Evento scatenato quando cambia lo stato del viewmodel, tipicamente per variazone del text prop della user control
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Command
        public ActiveCommand UserControlTopCloseCommand { get; private set; }
        public ActiveCommand UserControlTopHelpCommand { get; private set; }
        #endregion

        #region Properties

        /// <summary>
        /// Assumes every stacked control is a UserControl whose DataContext is a
        /// UserControlAbstractViewModel; the cast throws otherwise.
        /// </summary>
        public string LabelNavigationBar
        {
            get
            {
                if (stackUC != null && stackUC.Count > 0)
                {
                    IUserControl ucb = stackUC.Peek();
                    UserControlAbstractViewModel ucbvm =
                        (UserControlAbstractViewModel)((UserControl)ucb).DataContext;
                    if (ucbvm != null)
                        return ucbvm.LabelNavBar;
                }
                return string.Empty;
            }
        }

        public bool IsBusy
        {
            get
            {
                if (stackUC != null && stackUC.Count > 0)
                {
                    IUserControl ucb = stackUC.Peek();
                    UserControlAbstractViewModel ucbvm =
                        (UserControlAbstractViewModel)((UserControl)ucb).DataContext;
                    if (ucbvm != null)
                        return ucbvm.IsBusy;
                }
                return false;
            }
        }

        public bool IsVisibleInfo
        {
            get
            {
                if (stackUC != null && stackUC.Count > 0)
                {
                    IUserControl ucb = stackUC.Peek();
                    UserControlAbstractViewModel ucbvm =
                        (UserControlAbstractViewModel)((UserControl)ucb).DataContext;
                    if (ucbvm != null)
                        return (!ucbvm.IsValid);
                }
                return false;
            }
        }

        /// <summary>
        /// False on an empty stack or when the top control reports a pending operation. This blocks
        /// both the close command and close-all.
        /// </summary>
        public bool CanRemoveUC
        {
            get
            {
                if (stackUC != null && stackUC.Count > 0)
                {
                    IUserControl iuc = stackUC.Peek();
                    return (!iuc.ExistPendingOperation());
                }
                return false;
            }
        }
        #endregion

        #region Aggiunta, rimozione, chiusura  e inserimento user control in/da stackUCs

        /// <summary>
        /// Add a new user control to tab or container.
        /// </summary>
        public void AddUC(IUserControl ucb)
        {
            //inizializzo lo user control creato
            ucb.Init();

            // Only the first control gets PushFirstIUserControlEvent and an Init of its view
            // model. Later controls get PushIUserControlEvent only.
            bool newTab = stackUC.Count == 0;

            if (!newTab)
            {
                //tolgo la user control attiva dai delegati 
                DettachEventsIUserControl(stackUC.Peek());
            }

            //aggiungo la user nuova user control allo stack
            stackUC.Push(ucb);
            //aggiungo la user control ai delegati
            AttachEventsIUserControl(ucb);

            //aggiorno le informazioni della view
            OnPropertyChanged("LabelNavigationBar");

            if (newTab)
            {
                // The view must subscribe to these events before the first AddUC, because they are
                // raised without a null check.
                PushFirstIUserControlEvent(this, new IUserControlEventArgs(ucb));
                //inizializzo il view modelper la user control
                UserControlAbstractViewModel ucbvm = (UserControlAbstractViewModel)((UserControl)ucb).DataContext;
                if (ucbvm != null) ucbvm.Init();
            }
            else
            {
                PushIUserControlEvent(this, new IUserControlEventArgs(ucb));
            }
        }

        public void RemoveUC()
        {
            if (CanRemoveUC)
            {
                PopUC();
            }
        }

        public void CloseUserControlBase()
        {
            isCloseAllMode = true;
            // Pops until the stack is empty or a control with a pending operation stops it.
            // isCloseAllMode suppresses Reload initialization and argument passing for controls
            // that are about to go too.
            while (stackUC.Count > 0)
            {
                if (CanRemoveUC)
                {
                    PopUC();
                }
                else
                {
                    break;
                }
            }
            isCloseAllMode = false;
        }

        /// <summary>
        /// Notify view model properties changes
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        public string HelpVisibility
        {
            get
            {
                // The text matches Visibility names, so the help button is hidden when no manual
                // is configured.
                return string.IsNullOrWhiteSpace(manuale) ? "Hidden" : "Visible";
            }
        }

        /// <summary>
        /// Apertuara della guida per la maschera attuale.
        /// </summary>
        private void UserControlTopHelpOperation()
        {
            if (!string.IsNullOrWhiteSpace(manuale))
            {
                // Peek throws on an empty stack, so help must only be requested while a control is
                // shown.
                IUserControl ucb = stackUC.Peek();
                UserControlAbstractViewModel ucbvm =
                    (UserControlAbstractViewModel)((UserControl)ucb).DataContext;
                string helpReference = ucbvm.GetHelpReference();
                // Without a topic reference the manual opens at its default page.
                if (string.IsNullOrEmpty(helpReference))
                {
                    Help.ShowHelp(null, manuale);
                }
                else
                {
                    Help.ShowHelp(null, manuale, helpReference);
                }
            }
        }

        /// <summary>
        /// Rimozione user control attiva da stack e recupero old user control.
        /// </summary>
        private void PopUC()
        {
            try
            {
                //rimuove la user control attiva da stack
                IUserControl ucb = stackUC.Pop();
                //rimuove la user control attiva dai delagati 
                DettachEventsIUserControl(ucb);
                //recupero gli argomenti in uscita
                Dictionary<String, object> ucb_largs_out = ucb.GetOutArguments();
                //chiudo la user control attiva
                UserControlAbstractViewModel ucbvmo = (UserControlAbstractViewModel)((UserControl)ucb).DataContext;
                //calcolo lo stato della user control attiva chiusa
                ViewModelState ucbvmo_state = ucbvmo.CallerState;
                ucb.Close();

                bool fire_ucbvmn_init = false;
                if (stackUC.Count > 0)
                {
                    try
                    {
                        //lo stato successivo dipende dal callerstate della user control chiusa
                        switch (ucbvmo_state)
                        {
                            //ho chiusala user control in attesa di un evento esterno
                            case ViewModelState.Wait:
                                fire_ucbvmn_init = true;
                                break;
                            //devo chiudere in ordine tutte le user control fino arrivare ad una in wait (con esplicita operazione di remove) oppure ad una con stato reload
                            case ViewModelState.CloseOnCallback:
                                // Only the first closed control's out arguments are kept. For
                                // example, with stack A, B, C and C closing as CloseOnCallback
                                // while B has state Wait, B is popped as well. A becomes active
                                // and receives C's arguments. Controls popped here were already
                                // detached when another control was pushed above them.
                                while (ucbvmo_state == ViewModelState.CloseOnCallback && stackUC.Count > 0)
                                {
                                    ucb = stackUC.Pop();
                                    ucbvmo = (UserControlAbstractViewModel)((UserControl)ucb).DataContext;
                                    ucbvmo_state = ucbvmo.CallerState;
                                    ucb.Close();
                                }

                                if (stackUC.Count == 0)
                                {
                                    // If the unwinding empties the stack, the container closes and
                                    // nothing is reattached or refreshed.
                                    CloseContainerEvent(this, null);
                                    return;
                                }
                                if (ucbvmo_state == ViewModelState.Wait)
                                {
                                    fire_ucbvmn_init = true;
                                }
                                break;
                                //se lo stato e reload dovro ricaricare la usercontrol, questo funzionamento deve essere attivo per forza negli eventi standard
                        }
                    }
                    catch (Exception e)
                    {
                        Session.Instance.GoLog.Trace(this, e);
                    }
                    //aggiungo la user control ai delegati
                    AttachEventsIUserControl(stackUC.Peek());

                    UserControlAbstractViewModel peekViewModel = PeekViewModel;

                    if (peekViewModel != null)
                    {
                        // InitModels always runs on the newly exposed view model. Init runs only
                        // after a Reload close, and not while the whole stack is being closed.
                        peekViewModel.InitModels();

                        //inizializzo la view model della user control se non ho chiuso tutto lo stack di operazioni
                        if (!isCloseAllMode && ucbvmo_state == ViewModelState.Reload)
                        {
                            if (peekViewModel != null)
                            {
                                peekViewModel.Init();
                            }
                        }
                    }

                    OnPropertyChanged("LabelNavigationBar");

                    // Arguments are handed back only when the closed control's state was Wait, not
                    // in close-all mode, and only if the dictionary has entries.
                    if (!isCloseAllMode && fire_ucbvmn_init != false && ucb_largs_out != null && ucb_largs_out.Count > 0)
                    {
                        //lo stack ha una user control attiva per cui la vecchia user control mi resistuisce a questa gli argomenti in uscita
                        stackUC.Peek().SetInArguments(ucb_largs_out);
                    }
                    //dico alla view di aggiornare per visualizzare la user control attiva
                    PopIUserControlEvent(this, new IUserControlEventArgs(stackUC.Peek()));

                    if (peekViewModel != null)  peekViewModel.RefreshDelegateCommand();
                }
                else
                {
                    //chiedo la chiusura del container
                    CloseContainerEvent(this, null);
                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// Restituisce nel caso sia un view model visualizzato.
        /// </summary>
        private UserControlAbstractViewModel PeekViewModel
        {
            get
            {
                // Peek throws on an empty stack; this is only read after checking that Count is
                // greater than 0.
                UserControl peekUc = stackUC.Peek() as UserControl;

                if (peekUc != null)
                {
                    UserControlAbstractViewModel peekViewModel = peekUc.DataContext as UserControlAbstractViewModel;
                    if (peekViewModel != null) return peekViewModel;
                }
                return null;
            }
        }

        /// <summary>
        /// Collega la user control ai delegati.
        /// </summary>
        private void AttachEventsIUserControl(IUserControl ucb)
        {
            // Controls that are not a UserControl, or lack an abstract view model, get no event
            // forwarding, but IsBusy is still refreshed.
            var ucl = ucb as UserControl;

            if (ucl != null)
            {
                var ubvm = ucl.DataContext as UserControlAbstractViewModel;
                if (ubvm != null)
                {
                    ubvm.ShowIUserControlEvent += UserControlBaseViewModel_ShowIUserControlEvent;
                    ubvm.OpenNewTabWithIUserControlEvent += UserControlContainerViewModel_OpenNewTabWithIUserControlEvent;
                    ubvm.CloseIUserControlEvent += UserControlBaseViewModel_CloseIUserControlEvent;
                    ubvm.ShowMessageEvent += UserControlBaseViewModel_ShowMessageEvent;
                    ubvm.PropertyChanged += UserControlBaseViewModel_PropertyChanged;

                }
            }

            OnPropertyChanged("IsBusy");
        }

        /// <summary>
        /// Apre una nuova tab.
        /// </summary>
        private void UserControlContainerViewModel_OpenNewTabWithIUserControlEvent(object sender, IUserControlEventArgs uce)
        {
            if (OpenNewTabEvent != null)
            {
                OpenNewTabEvent(this, uce);
            }
        }

        /// <summary>
        /// Chiusura user control.
        /// </summary>
        private void UserControlBaseViewModel_CloseIUserControlEvent(object sender, IUserControlEventArgs uce)
        {
            // Unlike RemoveUC, this path pops without checking CanRemoveUC.
            PopUC();
        }

        /// <summary>
        /// Comunica il cambiamento dello stato della user control.
        /// </summary>
        private void UserControlBaseViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e == null) return;
            // Advise and IsVisibleInfo are raised on every change because they derive from the
            // active view model's errors and validity.
            if (e.PropertyName.Equals("IsBusy")) OnPropertyChanged("IsBusy");
            else if (e.PropertyName.Equals("LabelNavBar"))
            {
                OnPropertyChanged("LabelNavigationBar");
            }
            OnPropertyChanged("Advise");
            OnPropertyChanged("IsVisibleInfo");
        }

        /// <summary>
        /// Visualizza la message box per la conferma dell'operazione.
        /// </summary>
        private void UserControlBaseViewModel_ShowMessageEvent(object o, MessageEventArgs m)
        {
            // Raised without a null check, so a subscriber must exist before any view model shows
            // a message.
            ShowMessageBoxEvent(o, m);
        }

        /// <summary>
        /// Aggiunta della nuova user control a Stack.
        /// </summary>
        private void UserControlBaseViewModel_ShowIUserControlEvent(object sender,
            IUserControlEventArgs uce)
        {
            AddUC(uce.IUserControlObj);
        }

        /// <summary>
        /// Rimozione della user control associata ai  delegati.
        /// </summary>
        private void DettachEventsIUserControl(IUserControl ucb)
        {
            var ucl = ucb as UserControl;

            if (ucl == null) return;

            var ubvm = ucl.DataContext as UserControlAbstractViewModel;

            if (ubvm != null)
            {
                ubvm.ShowIUserControlEvent -= UserControlBaseViewModel_ShowIUserControlEvent;
                ubvm.OpenNewTabWithIUserControlEvent -= UserControlContainerViewModel_OpenNewTabWithIUserControlEvent;
                ubvm.CloseIUserControlEvent -= UserControlBaseViewModel_CloseIUserControlEvent;
                ubvm.ShowMessageEvent -= UserControlBaseViewModel_ShowMessageEvent;
                ubvm.PropertyChanged -= UserControlBaseViewModel_PropertyChanged;
            }
        }

        public string Advise
        {
            get
            {
                // The header is the msgAdvise resource plus a newline, followed by the current
                // errors. For UCStampaRiepilogativaViewModel the header is dropped and only the
                // errors remain.
                string effCaption = LocRM.GetString("msgAdvise") + Environment.NewLine;
                if (stackUC != null && stackUC.Count > 0)
                {
                    var ucl = stackUC.Peek() as UserControl;
                    if (ucl != null)
                    {
                        var ucvm = ucl.DataContext as UserControlAbstractViewModel;

                        if (ucvm is UCStampaRiepilogativaViewModel) effCaption = string.Empty;

                        if (ucvm != null) effCaption += ucvm.CurrentErrors;
                    }
                }
                return effCaption;
            }
        }

        /// <summary>
        /// Does nothing; stacked controls are closed only through RemoveUC, CloseUserControlBase or
        /// a close event.
        /// </summary>
        public override void Close()
        {
        }
    }
}
