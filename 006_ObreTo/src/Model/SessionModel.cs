/*
 * Refreshes the signed-in user and licence state from the Go management channel and hands UI
 * updates to the WPF dispatcher. RefreshLicenzaAsync replaces Session.Instance.CurrentUser on a
 * background task, then posts the RinnovaLicenza result to App.CambiaProfiloSafeThread. That
 * completion handler and RefreshHeaderTabItemUC both dispose the model after posting, so an
 * instance serves one such call. GetGoUser and GetStatoLicenza block the caller and report failure
 * as null or -1.
 */
using Mivora.Common.CommonObject;
using ObreTo.Service;
using ObreTo.Utilities;
using System;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace ObreTo.Model
{
    public class SessionModel : BaseModel
    {

        public void RefreshLicenzaAsync()
        {
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = this.GoProxy;

                            // CurrentUser is replaced before its licence fields are read, so the
                            // licence state below is written onto the freshly fetched user. A null
                            // user makes the next line throw into the catch.
                            Session.Instance.CurrentUser = channel.GetGoUser(Session.Instance.Username, Session.Instance.PasswordEncoded);

                            // A user with no workshop code gets the demo licence state, looked up
                            // by Piva alone.
                            if (String.IsNullOrEmpty(Session.Instance.CurrentUser.CodiceOfficina))
                            {
                                Session.Instance.CurrentUser.StatoLicenzaOfficina = channel.GetStatoLicenzaDemo(Session.Instance.CurrentUser.Piva);
                            }
                            else
                            {
                                Session.Instance.CurrentUser.StatoLicenzaOfficina = channel.GetStatoLicenza(Session.Instance.CurrentUser.CodiceOfficina, Session.Instance.CurrentUser.Piva);
                            }

                            this.OnRinnovaLicenzaComplete(channel.RinnovaLicenza());
                        }
                        catch (Exception ex)
                        {
                            this.ManageException(ex);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        private void OnRinnovaLicenzaComplete(string s)
        {
            try
            {
                // BeginInvoke queues the profile change on the UI thread at Send priority and
                // returns at once. Dispose below may therefore run before the queued handler does.
                Application.Current.Dispatcher.BeginInvoke(new App.HandlerProfile(App.CambiaProfiloSafeThread), DispatcherPriority.Send, new object[] { s });
                // Once disposed, later async calls on this model start nothing.
                Dispose();
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        public void RefreshHeaderTabItemUC(string s)
        {
             try
            {
                Application.Current.Dispatcher.BeginInvoke(new App.HandlerProfile(App.RefreshHeaderTabItemUCThread), DispatcherPriority.Send, new object[] { s });
                // Disposes this model just as the licence path does, so it cannot be reused
                // afterwards.
                Dispose();
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        /// <summary>
        /// Rilegge dal server l'utente collegato (null se non riuscito)
        /// </summary>
        public GoUser GetGoUser()
        {
            if (this.IsDisposed) return null;

            try
            {
                return this.GoProxy.GetGoUser(Session.Instance.Username, Session.Instance.PasswordEncoded);
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
                return null;
            }
        }

        /// <summary>
        /// GetStatoLicenza Sincrono
        /// </summary>
        public int GetStatoLicenza()
        {
            IGoManagementChannel channel = null;
            // -1 is returned both when disposed and when the call throws. Unlike
            // RefreshLicenzaAsync, this method leaves the session user untouched.
            if (this.IsDisposed) return -1;

            try
            {
                channel = this.GoProxy;
                if (String.IsNullOrEmpty(Session.Instance.CurrentUser.CodiceOfficina))
                {
                    return channel.GetStatoLicenzaDemo(Session.Instance.CurrentUser.Piva);
                }
                else
                {
                    return channel.GetStatoLicenza(Session.Instance.CurrentUser.CodiceOfficina, Session.Instance.CurrentUser.Piva);
                }
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
                return -1;
            }
        }
    }
}
