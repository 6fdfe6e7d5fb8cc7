/*
 * Fetches a user in the background. GetUserAsync starts a task that queries the service channel
 * with the username and an encoded password. OnEndGetUser then raises OnGetUserCompleted with the
 * returned user. Subscribers get the result from inside that task, not on the calling thread.
 * Errors go to ManageException and are never thrown to the caller.
 */
using System;
using System.Threading.Tasks;
using Mivora.Common.CommonObject;
using ObreTo.Utilities;

namespace ObreTo.Model
{
    /// <summary>
    /// Classe model per controllo autenticazione
    /// </summary>
    public class AuthenticationModel : BaseModel
    {
        #region OnGetUserCompleted

        public delegate void GoUserEventHandler(object sender, GoUserEventArgs roe);

        public event GoUserEventHandler OnGetUserCompleted;

        #endregion

        /// <summary>
        /// Retrieves user by username and password
        /// </summary>
        /// <param name="username">Username whose is searching</param>
        /// <param name="password">Password</param>
        public void GetUserAsync(String username, String password)
        {
            IGoManagementChannel channel = null;
            try
            {
                if (IsDisposed)
                {
                    // finish
                    return;
                }
                // use a Task
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        channel = (IGoManagementChannel)GoProxy;

                        // The service receives the password only after Crypt.EncodeVarChar, and
                        // this call blocks the task until it answers.
                        OnEndGetUser(channel.GetGoUser(username, Crypt.EncodeVarChar(password)));
                    }
                    catch (Exception ex)
                    {
                        ManageException(ex);
                    }
                });
            }
            catch (Exception ex)
            {
                // Catches only failures in starting the task, since errors inside it are caught
                // above.
                ManageException(ex);
            }
        }

        /// <summary>
        /// Action on completed User request
        /// </summary>
        /// <param name="result"></param>
        private void OnEndGetUser(GoUser result)
        {
            try
            {
                if (OnGetUserCompleted != null)
                {
                    OnGetUserCompleted(this, new GoUserEventArgs(result));
                }
            }
            catch (Exception ex)
            {
                // If a handler throws, subscribers are notified again with a null user, so
                // handlers must accept null.
                OnGetUserCompleted(this, new GoUserEventArgs(null));
                ManageException(ex);
            }
        }
    }
}
