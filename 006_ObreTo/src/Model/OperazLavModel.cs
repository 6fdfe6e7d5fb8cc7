/*
 * Wraps the service calls for OperazioniLav records. GetElencoAsync fetches the list on a pool
 * thread, sorts it by OperDesc and hands it to OnGetElencoCompleted subscribers. AddNew, Update
 * and DeleteRecord call the service synchronously and return its integer result. Each public
 * method checks IsDisposed first and, if it is set, returns early without calling out. Exceptions
 * go to ManageException, after which the synchronous methods return -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Mivora.Common.CommonObject;
using ObreTo.Utilities;
using System.ServiceModel;

namespace ObreTo.Model
{
    public class OperazLavModel : BaseModel
    {
        public delegate void OperazioniLavEventHandler(object sender, OperazioniLavEventArgs pe);

        /// <summary>
        /// Backing delegate for OnGetElencoCompleted; null means nobody is subscribed.
        /// </summary>
        private OperazioniLavEventHandler OnGetElencoEvent = null;
        public event OperazioniLavEventHandler OnGetElencoCompleted
        {
            // Adds without a lock: a combined delegate is built from the value read, and
            // CompareExchange stores it only if the field still holds that value; if another
            // thread changed it meanwhile, the loop retries with the newer value so no
            // subscription is lost.
            add
            {
                OperazioniLavEventHandler handler2;
                OperazioniLavEventHandler onGetElencoEvent = this.OnGetElencoEvent;
                do
                {
                    handler2 = onGetElencoEvent;
                    OperazioniLavEventHandler handler3 = (OperazioniLavEventHandler)Delegate.Combine(handler2, value);
                    onGetElencoEvent = System.Threading.Interlocked.CompareExchange<OperazioniLavEventHandler>(ref this.OnGetElencoEvent, handler3, handler2);
                }
                while (onGetElencoEvent != handler2);
            }
            // Same retry loop with Delegate.Remove; removing a handler that was never added leaves
            // the field as it was.
            remove
            {
                OperazioniLavEventHandler handler2;
                OperazioniLavEventHandler onGetElencoEvent = this.OnGetElencoEvent;
                do
                {
                    handler2 = onGetElencoEvent;
                    OperazioniLavEventHandler handler3 = (OperazioniLavEventHandler)Delegate.Remove(handler2, value);
                    onGetElencoEvent = System.Threading.Interlocked.CompareExchange<OperazioniLavEventHandler>(ref this.OnGetElencoEvent, handler3, handler2);
                }
                while (onGetElencoEvent != handler2);
            }
        }

        public void GetElencoAsync(string pDesc)
        {
            try
            {
                if (this.IsDisposed)
                    return;

                // The service call and the event both run on a pool thread, so subscribers are
                // called off the caller's thread; IsDisposed is not checked again inside the task.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    IGoManagementChannel channel = null;
                    try
                    {
                        channel = GoProxy;
                        OnEndGetOperazioniLav(channel.GetOperazioniLav(pDesc));
                    }
                    catch (Exception e)
                    {
                        ManageException(e);
                    }
                });
            }
            catch (Exception e)
            {
                // Reached only if starting the task itself throws; failures of the service call
                // are caught inside the task.
                ManageException(e);
            }
        }

        private void OnEndGetOperazioniLav(OperazioniLav[] elencoTmp)
        {
            try
            {
                List<OperazioniLav> vct = null;
                // A null array stays null, so subscribers receive null rather than an empty list;
                // OrderBy is stable, so records with equal OperDesc keep the service's order.
                if (elencoTmp != null) vct = elencoTmp.OrderBy(l => l.OperDesc).ToList();

                if (OnGetElencoEvent != null)
                    OnGetElencoEvent(this, new OperazioniLavEventArgs(vct));
            }
            catch (Exception e)
            {
                ManageException(e);
            }
        }


        public int AddNew(OperazioniLav recNuovo)
        {
            IGoManagementChannel channel = null;
            // -3 when disposed, -1 after an exception, otherwise whatever InsertOperazioniLav
            // returns.
            int res = -3;
            if (IsDisposed) return res;
            try
            {
                channel = GoProxy;
                res = channel.InsertOperazioniLav(recNuovo);
            }
            catch (Exception e)
            {
                ManageException(e);
                return -1;
            }

            return res;
        }

        public int Update(OperazioniLav recToModify)
        {
            IGoManagementChannel channel = null;
            // -97 marks a disposed model here, distinct from the -1 used after an exception.
            int res = -97;
            if (IsDisposed) return res;
            try
            {
                channel = GoProxy;
                res = channel.UpdateOperazioniLav(recToModify);
            }
            catch (Exception e)
            {
                ManageException(e);
                return -1;
            }
            return res;
        }

        public int DeleteRecord(int idToDelete)
        {
            IGoManagementChannel channel = null;
            // -2 when disposed, -1 after an exception, otherwise DeleteOperazioniLav's own result.
            int res = -2;
            if (IsDisposed) return res;
            try
            {
                channel = GoProxy;
                res = channel.DeleteOperazioniLav(idToDelete);
            }
            catch (Exception e)
            {
                ManageException(e);
                return -1;
            }
            return res;
        }
    }
}
