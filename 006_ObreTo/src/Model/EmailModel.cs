/*
 * Sends a batch of mail objects through the catalog service on a background task and reports the
 * boolean outcome to subscribers. The single-mail overload wraps its argument in a one-element
 * array. The completion handler broadcasts a connection message before it raises the mailing
 * event.
 */
using System;
using System.Threading.Tasks;
using Mivora.Common.CommonObject;
using ObreTo.Service;
using ObreTo.Utilities;

namespace ObreTo.Model
{
    public class EmailModel : BaseModel
    {
        #region Mail

        public event EventHandler OnSendedMail;

        public event EventHandler OnSendedMails;

        public event EventHandler OnSendedMailing;
        /// <summary>
        /// Invio email di mailing
        /// </summary>

        public void SenMailing(Mail[] mails)
        {
            try
            {
                if (!IsDisposed)
                {
                    // The send runs off the calling thread, so OnSendedMailing handlers are
                    // invoked on a worker thread. When the model is disposed, nothing is sent and
                    // no event fires.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = CatalogProxy;
                            // If SendMailing throws, only ManageException runs and the completion
                            // event is not raised.
                            OnSendMailingComplete(channel.SendMailing(mails));
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        public void SenMailing(Mail mail)
        {
            SenMailing(new[] { mail });
        }
        private void OnSendMailingComplete(bool result)
        {
            try
            {
                App.CentralMessenger.NotifyColleagues("INTERNET_CONNECTION_OK");

                if (OnSendedMailing != null)
                {
                    // The service result is passed as the boxed bool in the sender argument, so
                    // handlers must cast sender to bool.
                    OnSendedMailing(result, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }
        #endregion
    }
}
