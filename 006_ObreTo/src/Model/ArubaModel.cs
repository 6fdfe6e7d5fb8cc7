/*
 * Wraps calls to the IArubaChannel service proxy so a view model can check credit, send one or
 * many SMS, or look up a previous mailing without waiting. Each public method checks IsDisposed,
 * runs the service call inside a started task and hands the result to a private OnEnd method,
 * which raises the matching event. When a call fails, the exception goes to ManageException and
 * the event is raised with a fallback result: -1, false or null. Results travel in the event's
 * sender argument, not in the StringEventArgs.
 */
using System;
using System.ServiceModel;
using System.Threading.Tasks;
using Mivora.Common.CommonObject;
using ObreTo.Service;
using ObreTo.Utilities;


namespace ObreTo.Model
{
    public class ArubaModel : BaseModel
    {

        #region Verifica credito
        /// <summary>
        /// On success this is raised with the credit as sender and an empty StringEventArgs. When
        /// the service call fails it is raised with -1, also with no message.
        /// </summary>
        public event ArubaEventHandler OnEndVerifyCreditCompleted;
        public void VerifyCredit(string login, string password, string quality, bool isNewArubaPlatform)
        {
            try
            {
                // If the model is already disposed, nothing is started and no completion event is
                // ever raised.
                if (!IsDisposed)
                {
                    // The call returns at once. The result arrives only through
                    // OnEndVerifyCreditCompleted, which is raised from inside the started task, so
                    // handlers may run off the caller's thread.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            IArubaChannel channel = ArubaProxy;
                            // Richiamo il Web Service
                            OnEndVerifyCredit(channel.VerifyCredit(login, password, quality, isNewArubaPlatform ? ArubaPlatform.Digital3 : ArubaPlatform.Standard));

                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                            // A failed call is reported as credit -1, so subscribers must treat -1
                            // as the failure value rather than a real balance.
                            OnEndVerifyCredit(-1);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                // Only failures around starting the task end up here. They are passed to
                // ManageException and no completion event is raised, so a subscriber waiting on
                // the event gets no reply.
                ManageException(ex);
            }
        }
        /// <summary>
        /// If a subscriber throws, the event is raised again with -1 and the exception text.
        /// Handlers can therefore be called twice for one request.
        /// </summary>
        private void OnEndVerifyCredit(decimal response)
        {
            try
            {
                if (OnEndVerifyCreditCompleted != null)
                    OnEndVerifyCreditCompleted(response, new StringEventArgs());
            }
            catch (Exception ex)
            {
                if (OnEndVerifyCreditCompleted != null)
                    OnEndVerifyCreditCompleted(-1, new StringEventArgs(ex.Message));
                ManageException(ex);
            }
        }
        #endregion Verifica credito

        #region Invio SMS
        /// <summary>
        /// The sender is a bool saying whether the message was sent. On failure, the exception
        /// message is carried in the StringEventArgs.
        /// </summary>
        public event ArubaEventHandler OnEndSendSMSCompleted;
        public void SendSMS(string login, string password, string rcpt, string data, string sender, string quality, Mailing mailingInfo)
        {
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            // Unlike VerifyCredit, the platform comes from the session user's
                            // ArubaNewPlatform2016 flag, where true selects Digital3 and false
                            // Standard. Session.Instance.CurrentUser must be set when the task
                            // runs; otherwise the call fails and is reported as false.
                            IArubaChannel channel = ArubaProxy;
                            // Richiamo il Web Service
                            OnEndSendSMS(channel.SendSMS(login, password, rcpt, data, sender, quality, mailingInfo, Session.Instance.CurrentUser.ArubaNewPlatform2016 ? ArubaPlatform.Digital3 : ArubaPlatform.Standard));
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                            OnEndSendSMS(false, ex.Message);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }
        private void OnEndSendSMS(bool sended, string message = "")
        {
            try
            {
                if (OnEndSendSMSCompleted != null)
                    OnEndSendSMSCompleted(sended, new StringEventArgs(message));
            }
            catch (Exception ex)
            {
                if (OnEndSendSMSCompleted != null)
                    OnEndSendSMSCompleted(false, new StringEventArgs(ex.Message));
                ManageException(ex);
            }
        }

        /// <summary>
        /// SendMultipleSMS and SendMultipleTextSMS both raise this event, so a subscriber cannot
        /// tell which of the two produced a given result.
        /// </summary>
        public event ArubaEventHandler OnEndSendMultipleSMSCompleted;
        public void SendMultipleSMS(string login, string password, string[] rcpt, string data, string sender, string quality, Mailing[] mailingInfos)
        {
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            IArubaChannel channel = ArubaProxy;
                            // Richiamo il Web Service
                            OnEndSendMultipleSMS(channel.SendMultipleSMS(login, password, rcpt, data, sender, quality, mailingInfos, Session.Instance.CurrentUser.ArubaNewPlatform2016 ? ArubaPlatform.Digital3 : ArubaPlatform.Standard));
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                            OnEndSendMultipleSMS(false, ex.Message);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        /// <summary>
        /// Follows the same flow as SendMultipleSMS, but data is an array of texts instead of one
        /// text for every recipient. Pairing texts with recipients is left to the service.
        /// </summary>
        public void SendMultipleTextSMS(string login, string password, string[] rcpt, string[] data, string sender, string quality, Mailing[] mailingInfos)
        {
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            IArubaChannel channel = ArubaProxy;
                            // Richiamo il Web Service
                            OnEndSendMultipleSMS(channel.SendMultipleTextSMS(login, password, rcpt, data, sender, quality, mailingInfos, Session.Instance.CurrentUser.ArubaNewPlatform2016 ? ArubaPlatform.Digital3 : ArubaPlatform.Standard));
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                            OnEndSendMultipleSMS(false, ex.Message);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        /// <summary>
        /// Mirrors OnEndSendSMS: a throwing subscriber receives a second call with false and the
        /// exception text.
        /// </summary>
        private void OnEndSendMultipleSMS(bool sended, string message = "")
        {
            try
            {
                if (OnEndSendMultipleSMSCompleted != null)
                    OnEndSendMultipleSMSCompleted(sended, new StringEventArgs(message));
            }
            catch (Exception ex)
            {
                if (OnEndSendMultipleSMSCompleted != null)
                    OnEndSendMultipleSMSCompleted(false, new StringEventArgs(ex.Message));
                ManageException(ex);
            }
        }
        #endregion SMS

        #region ExistPreviousMailing
        public event ArubaEventHandler OnEndExistPreviousMailingCompleted;
        public void ExistPreviousMailing(Mailing mailing)
        {
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            IArubaChannel channel = ArubaProxy;
                            // Richiamo il Web Service
                            OnEndExistPreviousMailing(channel.ExistPreviousMailing(mailing));
                            
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                            // A failed lookup is reported as a null mailing with an empty message.
                            OnEndExistPreviousMailing(null);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }
        /// <summary>
        /// Runs the same lookup on the caller's thread and blocks until the service answers. It has
        /// no IsDisposed check and raises no event. On failure it returns null after
        /// ManageException.
        /// </summary>
        public Mailing ExistPreviousMailingSync(Mailing mailing)
        {
            IArubaChannel channel = null;
            try
            {
                channel = ArubaProxy;
                return channel.ExistPreviousMailing(mailing);
            }
            catch (Exception ex)
            {
                ManageException(ex);
                return null;
            }
        }

        /// <summary>
        /// The sender is the Mailing returned by the service. If a subscriber throws, it is called
        /// again with null and the exception text.
        /// </summary>
        private void OnEndExistPreviousMailing(Mailing mailing)
        {
            try
            {
                if (OnEndExistPreviousMailingCompleted != null)
                    OnEndExistPreviousMailingCompleted(mailing, new StringEventArgs());
            }
            catch (Exception ex)
            {
                if (OnEndExistPreviousMailingCompleted != null)
                    OnEndExistPreviousMailingCompleted(null, new StringEventArgs(ex.Message));
                ManageException(ex);
            }
        }
        #endregion ExistPreviousMailing

        /// <summary>
        /// Used by every event here. The sender parameter carries the result (a decimal credit, a
        /// bool sent flag or a Mailing), and se carries an error message or is empty.
        /// </summary>
        public delegate void ArubaEventHandler(object sender, StringEventArgs se);
    }
}
