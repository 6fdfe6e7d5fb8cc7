/*
 * Runs order requests against the Mivora service proxy in the background and reports each reply
 * through a matching completion event. Each public method checks IsDisposed, then starts a task
 * that takes MivoraProxy, makes one call and passes the reply to a private method. That method
 * raises the event with the reply as the sender and EventArgs.Empty as arguments. Callers get no
 * return value, so they must subscribe before calling. Exceptions from scheduling, the call or a
 * handler all go to ManageException, and a failed call raises no event.
 */
using Mivora.Common.CommonObject;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ObreTo.Model
{
    public class MivoraOrderModel : BaseModel
    {
        /// <summary>
        /// Handlers receive the proxy's bool reply boxed as the sender, not this model, so they
        /// must cast sender to read it.
        /// </summary>
        public event EventHandler SendOrderCompletedEvent;
    
        /// <summary>
        /// Sender is a List&lt;MivoraOrdine&gt; copy of the reply, or null when the proxy returned
        /// null.
        /// </summary>
        public event EventHandler GetListOrdersCompletedEvent;

        public event EventHandler GetOrderDetailsCompletedEvent;

        /// <summary>
        /// Sender is the MivoraArticolo array returned by the proxy, passed through unchanged.
        /// </summary>
        public event EventHandler CompletedOrderQuantityForArticlesCompletedEvent;


        #region Public Methods

        public void SendOrder(MivoraOrdine o)
        {
            try
            {
                // On a disposed model the request is dropped silently: no call is made and no
                // event fires, so a waiting subscriber gets nothing.
                if (!IsDisposed)
                {
                    // The call runs inside the started task, so this method returns at once and
                    // the event is raised from that task rather than from the caller's thread.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = MivoraProxy;
                            SendOrderCompleted(channel.SendOrdine(o));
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
                // Only reached if starting the task fails; errors inside the call are handled by
                // the inner catch.
                ManageException(ex);
            }
        }

        public void GetListOrders(PeriodoEnum p)
        {
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = MivoraProxy;
                            // CodiceOfficina is read when the task runs, not when GetListOrders is
                            // called. A missing session or current user throws inside the task and
                            // goes to ManageException.
                            GetListOrdersCompleted(channel.GetOrdiniList(p, Service.Session.Instance.CurrentUser.CodiceOfficina));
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

        public void GetDetailsForOrder(string numOrder)
        {
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = MivoraProxy;
                            GetDetailsForOrderCompleted(channel.GetOrdine(numOrder));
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

        public void CompletedOrderQuantityForArticles(MivoraArticolo[] articoli, string numPreventivo)
        {
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = MivoraProxy;
                            // As in GetListOrders, CodiceOfficina comes from the current session
                            // user at run time and is sent along with the articles and
                            // numPreventivo.
                            CompletedOrderQuantityForArticlesCompleted(channel.CompletedOrderQuantityForArticles(articoli, numPreventivo, Service.Session.Instance.CurrentUser.CodiceOfficina));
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

        #endregion

        #region Private Methods

        private void SendOrderCompleted(bool result)
        {
            try
            {
                if (SendOrderCompletedEvent != null)
                {
                    SendOrderCompletedEvent(result, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        private void GetListOrdersCompleted(MivoraOrdine[] result)
        {
            try
            {
                // A null reply stays null rather than becoming an empty list, so subscribers must
                // check for null before enumerating.
                List<MivoraOrdine> res = null;
                if (result != null)
                    res = new List<MivoraOrdine>(result);
                if (GetListOrdersCompletedEvent != null)
                {
                    GetListOrdersCompletedEvent(res, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        private void GetDetailsForOrderCompleted(MivoraOrdine response)
        {
            try
            {
                if (GetOrderDetailsCompletedEvent != null)
                {
                    GetOrderDetailsCompletedEvent(response, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        private void CompletedOrderQuantityForArticlesCompleted(MivoraArticolo[] result)
        {
            try
            {
                if (CompletedOrderQuantityForArticlesCompletedEvent != null)
                {
                    CompletedOrderQuantityForArticlesCompletedEvent(result, EventArgs.Empty);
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
