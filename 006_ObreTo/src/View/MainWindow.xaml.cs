/*
 * Hosts the application's main shell. It builds the window title from assembly metadata and the
 * session profile, wires the MainWindowViewModel's events to tab management and shutdown handlers,
 * and listens on the central messenger for connection and database problems. Messenger callbacks
 * are queued on the dispatcher, where ManageMessageForRegister uses a counter shared on Session so
 * that one alert dialog shows at a time. Closing goes through CloseForm, which may first open the
 * automatic data backup control, and then ExitFromApp, which detaches handlers and releases the
 * view model, browser and connection test manager before closing the window.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Controls;
using ObreTo.ViewModel;
using ObreTo.Service;
using System.Windows;
using System.Windows.Interop;
using System.Reflection;
using ObreTo.Utilities;
using DevComponents.WpfRibbon;
using System.Runtime.InteropServices;
using System.Data;
using System.Threading;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : WindowBase
    {
        #region Private Fields

        /// <summary>
        /// Also used as the DataContext; its events drive adding and closing tabs and shutting
        /// down.
        /// </summary>
        readonly MainWindowViewModel mainWindowViewModel;
        /// <summary>
        /// Win32 flag telling RemoveMenu that its second argument is a zero-based position rather
        /// than a command identifier.
        /// </summary>
        const int MF_BYPOSITION = 0x400;
        /// <summary>
        /// Set once the user has confirmed closing and auto-backup has been started, so a later
        /// CloseForm call skips the confirmation dialog.
        /// </summary>
        bool askedCloseWindow = false;

        /// <summary>
        /// Computed once in the constructor and reused whenever the profile part of the title
        /// changes.
        /// </summary>
        private readonly string appTitleAndVersion;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MainWindow"/> class.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            Assembly a = Assembly.GetExecutingAssembly();
            AssemblyTitleAttribute attribute = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(a, typeof(AssemblyTitleAttribute));
            this.appTitleAndVersion = String.Format("{0} ver. {1}", attribute.Title, a.GetName().Version);
            // The session's profile text is appended right after the version, with no separator
            // added here.
            this.Title = String.Format("{0}{1}", this.appTitleAndVersion, ObreTo.Service.Session.Instance.TitleAccountProfile);

            mnuAbout.Header = ObreTo.Resource.Language.mnuAbout.ToString() + ObreTo.Service.Session.Instance.AccountProfileForHelp;
            mnuHelpMail.Header = ObreTo.Resource.Language.mnuHelpMail.ToString() + ObreTo.Service.Session.Instance.AccountProfileForHelp;
            Init();
            // Runs before any tab exists, so the exit button gets its single-exit label.
            LocalizeExitButton();


            mainWindowViewModel = new MainWindowViewModel();

            //Event handling for the menu. When the menu option is clicked
            //the event is being handled here.
            mainWindowViewModel.MnuCloseCommandRequested += CloseForm;
            mainWindowViewModel.ExitFromAppCommandRequested += ExitFromApp;
            mainWindowViewModel.AddNewTabItemEvent += new MainWindowViewModel.TabItemEventHandler(menuViewModel_AddNewTabItem);
            mainWindowViewModel.CloseTabItemEvent += new MainWindowViewModel.TabItemEventHandler(menuViewModel_CloseAllTabItemEvent);
            mainWindowViewModel.CloseActiveUCCommandRequested += new EventHandler(mainWindowViewModel_CloseActiveUCCommandRequested);

            Session.Instance.ChangeLanguageEvent += Session_ChangeLanguageEvent;

            //below line is used for setting the data context to this window
            //Once the data context is set, the bindings declared in xaml starts
            //to associate with the declared properties in the view model.
            this.DataContext = mainWindowViewModel;
            // Runs after the DataContext is set and the handlers are attached; ConnectionStatus is
            // read only after this check.
            mainWindowViewModel.CheckDatiOfficina();
            this.ConnectionState.Text = mainWindowViewModel.ConnectionStatus;

            //In main window
            App.CentralMessenger.Register("INTERNET_CONNECTION_OK", () => this.Dispatcher.BeginInvoke(new EventHandler(InternetOk), System.Windows.Threading.DispatcherPriority.Send, string.Empty, EventArgs.Empty));
            // Each messenger callback queues its handler on the window's dispatcher at Send
            // priority and passes a resource key as the handler's sender argument. The handlers
            // below therefore run on the UI thread and look up their localized message from that
            // key.
            App.CentralMessenger.Register("INTERNET_CONNECTION_PROBLEM", () => this.Dispatcher.BeginInvoke(new EventHandler(InternetKo), System.Windows.Threading.DispatcherPriority.Send, "MsgTroubleInternet", EventArgs.Empty));
            App.CentralMessenger.Register("LOCAL_CONNECTION_OK", () => this.Dispatcher.BeginInvoke(new EventHandler(ServerOk), System.Windows.Threading.DispatcherPriority.Send, "MsgTroubleNetwork", EventArgs.Empty));
            App.CentralMessenger.Register("LOCAL_CONNECTION_PROBLEM", () => this.Dispatcher.BeginInvoke(new EventHandler(ServerKo), System.Windows.Threading.DispatcherPriority.Send, "MsgTroubleNetwork", EventArgs.Empty));
            App.CentralMessenger.Register("LOCAL_DATABASE_PROBLEM", () => this.Dispatcher.BeginInvoke(new EventHandler(ServerKo), System.Windows.Threading.DispatcherPriority.Send, "MsgTroubleDatabase", EventArgs.Empty));
            // Registered with an empty action, so this message has no visible effect in this
            // window.
            App.CentralMessenger.Register("GENERIC_PROBLEM", () => { return; });
            
            App.CentralMessenger.Register("DATABASE_UPDATE_DOCUMENTO_OPERATION_PROBLEM", () => this.Dispatcher.BeginInvoke(new EventHandler(UpdateDocumentoKo), System.Windows.Threading.DispatcherPriority.Send, "MsgTroubleUpdateDocumento", EventArgs.Empty));
        }

        #endregion

        #region Event Handling

        #region INTERNET CONNECTION
        /// <summary>
        /// Sender is string.Empty here and is ignored; only the internet-connection state is reset.
        /// </summary>
        private void InternetOk(Object sender, EventArgs e)
        {
            App.ManageInternetConnection(false);
        }

        /// <summary>
        /// Shows the localized message whose key arrives as sender, then reports the internet
        /// problem to App.
        /// </summary>
        private void InternetKo(object sender, EventArgs e)
        {
            ManageMessageForRegister(LocRM.GetString((string)sender));
            App.ManageInternetConnection(true);
        }
        #endregion

        #region DATABASE CONNECTION
        /// <summary>
        /// Restores the status text with normal black, non-bold styling and clears the busy flag if
        /// it is set; the key passed as sender is ignored.
        /// </summary>
        private void ServerOk(Object sender, EventArgs e)
        {
            ConnectionState.Text = mainWindowViewModel.ConnectionStatus;
            ConnectionState.Foreground = System.Windows.Media.Brushes.Black;
            ConnectionState.FontWeight = FontWeights.Normal;
            if (mainWindowViewModel.IsBusyApp) mainWindowViewModel.IsBusyApp = false;
        }

        private void ServerKo(object sender, EventArgs e)
        {
            ManageMessageForRegister(LocRM.GetString((string)sender));
        }
        #endregion

        private void UpdateDocumentoKo(object sender, EventArgs e)
        {
            ManageMessageForRegister(LocRM.GetString((string)sender));
        }

        private void ManageMessageForRegister(string message)
        {
            // Returns at once while any dialog is being shown, because the counter lives on the
            // shared Session instance.
            if (Interlocked.Read(ref Session.Instance.semaforoShowedAlertMessage) > 0) return;
            // Only the caller whose increment brings the counter to exactly 1 shows the dialog.
            // After ShowInformation returns, a one-second pause keeps the counter raised before
            // the decrement releases it. Other results fall through to the branches that pull the
            // counter back into the 0 to 1 range.
            if (Interlocked.Increment(ref Session.Instance.semaforoShowedAlertMessage) == 1)
            {
                Dialogs.ShowInformation(message);
                Thread.Sleep(1000);
                Interlocked.Decrement(ref Session.Instance.semaforoShowedAlertMessage);
            }
            else if (Interlocked.Read(ref Session.Instance.semaforoShowedAlertMessage) < 0)
                //Potrebbe causare un deadlock
                while (Interlocked.Read(ref Session.Instance.semaforoShowedAlertMessage) < 0)
                    Interlocked.Increment(ref Session.Instance.semaforoShowedAlertMessage);
            else if (Interlocked.Read(ref Session.Instance.semaforoShowedAlertMessage) > 1)
                //Potrebbe causare un deadlock
                while (Interlocked.Read(ref Session.Instance.semaforoShowedAlertMessage) > 1)
                    Interlocked.Decrement(ref Session.Instance.semaforoShowedAlertMessage);
        }

        /// <summary>
        /// Handles the ChangeLanguageEvent of the Session control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void Session_ChangeLanguageEvent(object sender, EventArgs e)
        {
            // Re-applies localized texts when the session language changes; ExitFromApp detaches
            // this handler.
            Translate();
        }

        void mainWindowViewModel_CloseActiveUCCommandRequested(object sender, EventArgs e)
        {
            // Acts only when the selected tab holds a UserControlContainer whose DataContext is a
            // UserControlContainerViewModel; that view model then removes its current user
            // control.
            if (this.TabControlHeader != null && this.TabControlHeader.SelectedContent != null)
                if (this.TabControlHeader.SelectedContent is UserControlContainer)
                {
                    UserControlContainer ucco = this.TabControlHeader.SelectedContent as UserControlContainer;
                    UserControlContainerViewModel ucbvm = (ucco.DataContext as UserControlContainerViewModel);
                    if (ucbvm != null) ucbvm.RemoveUC();
                }
        }

        void menuViewModel_CloseAllTabItemEvent(object sender, TabItemEventArgs tie)
        {
            // With no tabs open, the same command closes the form instead, through CloseForm's
            // confirmation.
            if (this.TabControlHeader.Items.Count > 0)
            {
                // Walks from the last index down so that removing an item does not shift the
                // indexes still to visit.
                for (int i = this.TabControlHeader.Items.Count - 1; i >= 0; i--)
                {
                    TabItem ti = this.TabControlHeader.Items[i] as TabItem;
                    if (ti != null)
                    {
                        // Container tabs are closed through their view model rather than removed
                        // directly; any other tab is removed from the collection here.
                        object o = ti.Content;
                        if (o != null && o is UserControlContainer)
                            ((UserControlContainerViewModel)(o as UserControlContainer).DataContext).CloseUserControlBase();
                        else
                            this.TabControlHeader.Items.Remove(this.TabControlHeader.Items[i]);
                    }
                }
                // Only when every tab is gone does the exit button return to its single-exit label
                // and memory get released.
                if (this.TabControlHeader.Items.Count == 0)
                {
                    LocalizeExitButton();
                    App.ReleaseUnusedMemory();
                }
            }
            else
            {
                CloseForm(this, EventArgs.Empty);
            }
        }

        private void LocalizeToolbarButton(ButtonDropDown lbl, string str)
        {
            lbl.Header = Utilities.LocRM.GetString(str);
        }

        void menuViewModel_AddNewTabItem(object sender, TabItemEventArgs tie)
        {
            // The count taken before the add equals the new tab's index, so the tab can be
            // selected right after. When i is 0 this is the first tab, and the exit button
            // switches to the exit-all label.
            int i = this.TabControlHeader.Items.Count;
            this.TabControlHeader.Items.Add(tie.TabItemObj);
            this.TabControlHeader.SelectedIndex = i;
            if (i == 0) LocalizeExitButton();
        }

        public void LocalizeExitButton()
        {
            // The label key is tbExitAll while any tab is open and lblEsci otherwise; the null
            // checks let this run before the tab control has items.
            if (this.TabControlHeader != null && this.TabControlHeader.Items != null && this.TabControlHeader.Items.Count != 0)
                LocalizeToolbarButton(lblEsci, "tbExitAll");
            else
                LocalizeToolbarButton(lblEsci, "lblEsci");
        }

        ///<summary>
        ///To handle event when user click on the Chiudi menu
        ///</summary>
        internal void CloseForm(object sender, EventArgs e)
        {
            // The confirmation dialog is skipped once askedCloseWindow has been set.
            if (askedCloseWindow || Dialogs.ShowYesNo(LocRM.GetString("msgCloseForm"), MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // With auto-backup enabled, this call does not exit; it opens the save-data
                // control in its auto-save state instead.
                if (ObreTo.Service.Session.Instance.CurrentUser.IsAutoBackup)
                {
                    askedCloseWindow = true;
                    mainWindowViewModel.MenuOpenUserControlOperation(typeof(UCSalvaDatiUtente).FullName, UCSDUState.AutoSalvaDati);
                }
                else
                {
                    ExitFromApp(sender, e);
                }
            }
        }

        ///<summary>
        /// Function to relase all the resources of the viewmodel
        ///</summary>
        public void ExitFromApp(object sender, EventArgs e)
        {
            //detach event
            mainWindowViewModel.MnuCloseCommandRequested -= new EventHandler(CloseForm);
            // Removing a newly created delegate works because delegates compare equal when they
            // target the same method on the same instance.
            mainWindowViewModel.ExitFromAppCommandRequested -= new EventHandler(ExitFromApp);
            mainWindowViewModel.AddNewTabItemEvent -= new MainWindowViewModel.TabItemEventHandler(menuViewModel_AddNewTabItem);
            mainWindowViewModel.CloseTabItemEvent -= new MainWindowViewModel.TabItemEventHandler(menuViewModel_CloseAllTabItemEvent);
            mainWindowViewModel.CloseActiveUCCommandRequested -= new EventHandler(mainWindowViewModel_CloseActiveUCCommandRequested);

            //call close method
            mainWindowViewModel.Close();

            Session.Instance.ChangeLanguageEvent -= Session_ChangeLanguageEvent;
            // The session's browser is destroyed and disposed only if one exists.
            if (ObreTo.Service.Session.Instance.ChrBrowser != null)
            {
                ObreTo.Service.Session.Instance.ChrBrowser.Destroy();
                ObreTo.Service.Session.Instance.ChrBrowser.Dispose();
            }

            // Shuts down the connection test manager before the window itself closes.
            ObreTo.Service.TCPTestConnectionManager.Instance.Close();
            this.Close();


        }



        ///<summary>
        ///Function to remove the X button from upper side of the window
        ///</summary>
        ///
        private void WindowBase_Loaded(object sender, RoutedEventArgs e)
        {
            //to prevent the form from closing using X button 
            //declare the below variables then call check if current window handle is NULL

            IntPtr hMenu;
            // Holds the system menu item count; n - 1 is the last item's zero-based position.
            Int32 n;

            //get handle to the form's system menu() i.e. set
            //bRevert = false to get the save copy of the menu
            hMenu = GetSystemMenu(new WindowInteropHelper(this).Handle, false);
            //get menu itemcount
            n = GetMenuItemCount(hMenu);
            //delete the last item in the sytem menu(Close)
            RemoveMenu(hMenu, n - 1, MF_BYPOSITION);

        }

        ///<summary>
        ///Il tasto premuto passa al comando Esc del viewmodel (Esc chiude lo user control attivo)
        ///</summary>
        private void WindowBase_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Every key press is forwarded, wrapped with its event args, and the view model
            // command decides what to act on.
            mainWindowViewModel.EscKeyCommand.Execute(new ExtendedCommandParameter(e, null));
        }

        internal void RefreshTitleAndLicence()
        {
            // Rebuilds the title from the cached name and version plus the current profile suffix,
            // then refreshes the help menu headers and the licence state.
            this.Title = String.Format("{0}{1}", this.appTitleAndVersion, ObreTo.Service.Session.Instance.TitleAccountProfile);
            RefreshHelpProfile();
            mainWindowViewModel.RefreshStatoLicenza();
        }

        internal void RefreshHeaderTabItemUC(string s)
        {
            // Only stores the text on the view model; nothing on the window is changed directly
            // here.
            mainWindowViewModel.LabelHeaderTabItem = s;
        }

        internal void RefreshHelpProfile()
        {
            // Uses the same header composition as the constructor, so a profile change reaches the
            // About and help-mail menu entries.
            mnuAbout.Header = ObreTo.Resource.Language.mnuAbout.ToString() + ObreTo.Service.Session.Instance.AccountProfileForHelp;
            mnuHelpMail.Header = ObreTo.Resource.Language.mnuHelpMail.ToString() + ObreTo.Service.Session.Instance.AccountProfileForHelp;
        }

        #endregion

        ///<summary>
        ///Function to hide or modify the submenu
        ///</summary>
        [DllImport("User32")]
        private static extern int RemoveMenu(IntPtr hMenu, int nPosition, int wFlags);

        ///<summary>
        ///Function to get the system menu of the window
        ///</summary>
        [DllImport("User32")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        ///<summary>
        ///To get the count of the submenu items
        ///</summary>
        [DllImport("User32")]
        private static extern int GetMenuItemCount(IntPtr hWnd);

    }
}
