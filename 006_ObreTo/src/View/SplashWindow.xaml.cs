/*
 * Code-behind of a startup window. It builds a SplashWindowViewModel from the args it receives,
 * sets it as the DataContext, and reacts to two view-model events: one moves keyboard focus to
 * TxtUsername and one closes the window. Closing runs OnClosed, which releases the view model and
 * the bindings and forces a garbage collection.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ObreTo.Utilities;
using ObreTo.Service;
using ObreTo.ViewModel;

namespace ObreTo.View
{
    /// <summary>
    /// Interaction logic for SplashWindow.xaml
    /// </summary>
    public partial class SplashWindow : Window
    {
        SplashWindowViewModel swvm;
        /// <summary>
        /// setta se la finestra è chiusa o meno
        /// </summary>
        public bool IsClosed { get; private set; }

        public SplashWindow(string[] args)
        {
            InitializeComponent();
            LocRM.Traslator(BaseContainer.Children);

            try
            {
                swvm = new SplashWindowViewModel(args);
                this.DataContext = swvm;
                swvm.CloseWindowRequestEvent += new EventHandler(swvm_CloseWindowRequestEvent);
                swvm.FocusKeybordEvent += swvm_FocusKeybordEvent;
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex); ;
            }
        }

        public void Init()
        {
            swvm.Init();
        }

        private void swvm_FocusKeybordEvent(object sender, EventArgs e)
        {
            try
            {
                Keyboard.Focus(this.TxtUsername);
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        #region Private Methods

        /// <summary>
        /// Both handlers are detached first, so the view model keeps no reference to this window
        /// once it closes. Only a sender that is the boxed Boolean true also closes the proxy
        /// factory and logs the exit; any other sender just closes the window.
        /// </summary>
        void swvm_CloseWindowRequestEvent(object sender, EventArgs e)
        {
            try
            {
                swvm.CloseWindowRequestEvent -= new EventHandler(swvm_CloseWindowRequestEvent);
                swvm.FocusKeybordEvent -= swvm_FocusKeybordEvent;

                if (sender is Boolean && (Boolean)sender)
                {
                    var closeResp = ProxyClient.DynamicProxyFactory.Instance.Close();
                    if (!String.IsNullOrEmpty(closeResp))
                    {
                        Session.Instance.GoLog.Debug(this, closeResp);
                    }

                    Session.Instance.GoLog.Debug(this, "Application exit");
                }

                // Close leads to OnClosed, where the view model is closed and released.
                Close();
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex); ;
            }
        }
        #endregion

        private void ReleaseResource()
        {
            var obj = FindName("BaseContainer");

            if (obj != null && obj is Panel)
            {
                Util.UnBind((obj as Panel).Children);
            }
        }

        /// <summary>
        /// Order matters here: swvm.Close runs before swvm is cleared, and IsClosed is set before
        /// base.OnClosed, so handlers of the Closed event already see true.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            swvm.Close();
            ReleaseResource();

            this.DataContext = null;

            swvm = null;
            IsClosed = true;

            base.OnClosed(e);

            // Collects, waits for pending finalizers, then collects again, so objects released by
            // those finalizers are reclaimed too.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
    }
}
