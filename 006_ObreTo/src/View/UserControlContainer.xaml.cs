/*
 * Lets a container's view model decide what this view shows. The constructor subscribes to the
 * view model's events. The handlers swap the single control held in Container and pass its command
 * delegate to the bottom buttons. They also set the tab header, open a nested container in a new
 * tab, remove this container's own tab, or forward message box requests to Dialogs. Close undoes
 * the constructor's subscriptions and then closes the bottom buttons and the view model.
 */
using ObreTo.Utilities;
using ObreTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for UserControlContainer.xaml
    /// </summary>
    public partial class UserControlContainer : UserControl
    {
        private readonly UserControlContainerViewModel ucbViewModel;
        public UserControlContainer()
        {
            InitializeComponent();
            BottomButtons.Translate();
            ucbViewModel = new UserControlContainerViewModel();

            ucbViewModel.PushFirstIUserControlEvent += ucbViewModel_PushFirstIUserControlEvent;
            // Push and pop share one handler, so both replace the shown control with the one
            // carried in the event args.
            ucbViewModel.PushIUserControlEvent += ucbViewModel_ShowUserControlEvent;
            ucbViewModel.CloseContainerEvent += ucbViewModel_CloseContainerEvent;
            ucbViewModel.OpenNewTabEvent += ucbViewModel_OpenNewTabEvent;
            ucbViewModel.PopIUserControlEvent += ucbViewModel_ShowUserControlEvent;
            ucbViewModel.ShowMessageBoxEvent += ucbViewModel_ShowMessageBoxEvent;
            DataContext = ucbViewModel;
        }
        /// <summary>
        /// Detaches exactly the handlers attached in the constructor, so the view model no longer
        /// calls into this view. It then closes the view model and clears DataContext so bindings
        /// let go of it.
        /// </summary>
        public void Close()
        {
            BottomButtons.Close();
            ucbViewModel.PushFirstIUserControlEvent -= ucbViewModel_PushFirstIUserControlEvent;
            ucbViewModel.PushIUserControlEvent -= ucbViewModel_ShowUserControlEvent;
            ucbViewModel.CloseContainerEvent -= ucbViewModel_CloseContainerEvent;
            ucbViewModel.OpenNewTabEvent -= ucbViewModel_OpenNewTabEvent;
            ucbViewModel.PopIUserControlEvent -= ucbViewModel_ShowUserControlEvent;
            ucbViewModel.ShowMessageBoxEvent -= ucbViewModel_ShowMessageBoxEvent;
            ucbViewModel.Close();
            DataContext = null;
        }

        /// <summary>
        /// Acts only when this container sits in a TabItem inside a TabControl and the event's
        /// control has a DataContext; otherwise nothing happens.
        /// </summary>
        void ucbViewModel_OpenNewTabEvent(object sender, IUserControlEventArgs uce)
        {
            if (Parent is TabItem)
            {
                if ((Parent as TabItem).Parent is TabControl)
                {
                    TabControl tabControl = (Parent as TabItem).Parent as TabControl;
                    if (tabControl !=null)
                    {
                        // The count is read before the add, so it equals the new tab's index. With
                        // 3 tabs, the new tab lands at index 3 and becomes selected.
                        int i = tabControl.Items.Count;
                        if (uce.IUserControlObj != null && ((UserControl)uce.IUserControlObj).DataContext != null)
                        {
                            TabItem tabItem = new TabItem();
                            UserControlContainer newui = new UserControlContainer();
                            tabItem.Content = newui;
                            ((UserControlContainerViewModel)newui.DataContext).AddUC(uce.IUserControlObj);
                            tabControl.Items.Add(tabItem);
                            tabControl.SelectedIndex = i;
                        }
                    }
                }
            }
        }

        void ucbViewModel_ShowMessageBoxEvent(object o, MessageEventArgs m)
        {
            // Whitespace-only titles count as missing and select the overload without a title.
            if (string.IsNullOrWhiteSpace(m.Title))
                Dialogs.ShowMessage(m.Message, m.MBoxButton, m.MBoxImage);
            else
                Dialogs.ShowMessage(m.Title, m.Message, m.MBoxButton, m.MBoxImage);

        }

        void ucbViewModel_ShowUserControlEvent(object sender, IUserControlEventArgs uce)
        {
            // Null args are ignored.
            if (uce != null)
                ShowUserControl(uce.IUserControlObj);
        }

        /// <summary>
        /// Removes this container's tab from its TabControl after detaching everything. When no
        /// tabs remain, it asks the main window to localize its exit button.
        /// </summary>
        void ucbViewModel_CloseContainerEvent(object sender, IUserControlEventArgs uce)
        {
            if (Parent is TabItem)
            {
                TabItem thisTab = (Parent as TabItem);
                if (thisTab.Parent is TabControl)
                {
                    TabControl parentTabControl = (thisTab.Parent as TabControl);
                    if (parentTabControl != null)
                    {
                        // Looked up while the tab is still in the tree, so the window can still be
                        // reached from this control.
                        MainWindow mw = (MainWindow)Window.GetWindow(this);
                        DettachEvents();
                        parentTabControl.Items.Remove(thisTab);
                        if (parentTabControl.Items.Count == 0 && mw != null)
                        {
                            mw.LocalizeExitButton();
                        }
                        // Clears header, content and DataContext so the removed tab keeps no
                        // reference to this container.
                        thisTab.Header = null;
                        thisTab.Content = null;
                        thisTab.DataContext = null;
                        GC.Collect();
                    }
                }
            }

        }

        /// <summary>
        /// Names the enclosing tab after the first control's view model label, then shows that
        /// control. Parent must be a TabItem and the DataContext a UserControlAbstractViewModel, or
        /// the casts throw.
        /// </summary>
        void ucbViewModel_PushFirstIUserControlEvent(object sender, IUserControlEventArgs uce)
        {
            UserControlAbstractViewModel vm = (UserControlAbstractViewModel)((UserControl)uce.IUserControlObj).DataContext;
            ((TabItem)Parent).Header = vm.GetLabel();
            ShowUserControl(uce.IUserControlObj);
        }


        /// <summary>
        /// Keeps one child at a time: Container is emptied, then the new control is added. The
        /// bottom buttons get its command delegate only when its DataContext is a
        /// UserControlAbstractViewModel; otherwise they keep the previous one.
        /// </summary>
        private void ShowUserControl(IUserControl uc)
        {
            resetUserControl();
            Container.Children.Add((UserControl)uc);
            if (((UserControl)uc).DataContext is UserControlAbstractViewModel)
            {
                ((UCBottomButtonViewModel)BottomButtons.DataContext).SetDelegateCommand(((UserControlAbstractViewModel)((UserControl)uc).DataContext).GetDelegateCommmand());
            }
        }

        private void resetUserControl()
        {
            // Dispatcher.Invoke runs synchronously on the UI thread, so the old child is gone
            // before the new one is added.
            Dispatcher.Invoke(new Action(() => Container.Children.Clear()), null);
        }

        /// <summary>
        /// After Close, collects, waits for finalizers and collects again, so objects released by
        /// finalizers are reclaimed as well.
        /// </summary>
        private void DettachEvents()
        {
            Close();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
    }
}
