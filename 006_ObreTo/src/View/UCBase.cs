/*
 * Base user control that links a view to its view model through DataContext and re-translates its
 * labels when the session language changes. The constructor subscribes to the session-wide
 * language event, and Dispose removes that subscription. Close calls Dispose, so a control keeps
 * receiving the event until it is closed or disposed. Pending-operation checks and argument
 * passing go to the view model when DataContext is a UserControlAbstractViewModel. Otherwise they
 * return false or null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using ObreTo.Utilities;
using ObreTo.ViewModel;
using ObreTo.Service;

namespace ObreTo.View
{
    public class UCBase : System.Windows.Controls.UserControl, IUserControl, ILocalization, IDisposable
    {
        public UCBase()
        {
            Session.Instance.ChangeLanguageEvent += Session_ChangeLanguageEvent;
            // Keeps the control itself out of keyboard focus, leaving focus to its child elements.
            Focusable = false;
        }

        public void Dispose()
        {
            Session.Instance.ChangeLanguageEvent -= Session_ChangeLanguageEvent;
        }

        void Session_ChangeLanguageEvent(object sender, EventArgs e)
        {
            Translate();
        }

        /// <summary>
        /// This is null whenever DataContext is unset or of another type. ExistPendingOperation,
        /// GetOutArguments and SetInArguments check for that case.
        /// </summary>
        private UserControlAbstractViewModel UcaViewModel
        {
            get
            {
                if (this.DataContext is UserControlAbstractViewModel)
                {
                    return (UserControlAbstractViewModel)this.DataContext;
                }
                else return null;
            }
        }

        public virtual void Init()
        {
            Translate();
        }

        /// <summary>
        /// Closes the view model first, then unsubscribes from the language event through Dispose.
        /// </summary>
        public virtual void Close()
        {
            UcaViewModel.Close();
            Dispose();
        }

        public virtual bool ExistPendingOperation()
        {
            bool result = false;
            if (UcaViewModel != null)
            {
                result = UcaViewModel.ExistPendingOperation;
            }
            return result;
        }

        public virtual Dictionary<string, object> GetOutArguments()
        {
            if (UcaViewModel != null)
            {
                return UcaViewModel.OutputArguments;
            }
            else return null;

        }

        public virtual void SetInArguments(Dictionary<string, object> input)
        {
            // A null dictionary is ignored rather than passed on.
            if (input != null && UcaViewModel != null)
            {
                UcaViewModel.SetInArguments(input);
            }
        }

        /// <summary>
        /// Only the children of an element named MainPanel that is a Panel go to LocRM.Traslator. A
        /// control without one is left as it is. Any exception is logged instead of thrown.
        /// </summary>
        public virtual void Translate()
        {
            try
            {
                var mainPanel = FindName("MainPanel");
                if (mainPanel != null && mainPanel is Panel)
                {
                    LocRM.Traslator(((Panel)mainPanel).Children);
                }
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }
    }
}
