/*
 * Wraps the remote service calls for VAT rates (Iva) plus two lookup lists (electronic-invoice
 * natures and RT departments) behind a model that the view models use. The three list loads run on
 * a background task; each reads GoProxy, calls the service and hands the array to a private OnEnd
 * method, which turns it into a List and raises the matching completion event. Insert, update,
 * delete and the existence check are synchronous and return a status value. Every call first
 * checks IsDisposed, and exceptions are passed to ManageException instead of being thrown to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mivora.Common.CommonObject;
using ObreTo.Utilities;

namespace ObreTo.Model
{
    public class IvaModel : BaseModel 
    {
        #region Membri

        /// <summary>
        /// Signature of OnGetElencoCompleted; subscribers get the model as sender and the rate list
        /// inside IvaEventArgs.
        /// </summary>
        public delegate void IvaEventHandler(object sender, IvaEventArgs pe);

        public event IvaEventHandler OnGetElencoCompleted;
      
        #endregion

        #region Metodi
        /// <summary>
        /// Starts the rate lookup filtered by pDesc and returns at once; the result arrives only
        /// through OnGetElencoCompleted.
        /// </summary>
        public void GetElencoAsync(string pDesc)
        {
            try
            {
                if (IsDisposed)
                    return;
                // The service call and the completion event both run inside this task, so
                // subscribers are called on the task's thread, not on the caller's, and UI code
                // must marshal back itself.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    var channel = default(IGoManagementChannel);
                    try
                    {
                        channel = GoProxy;
                        // If GetAliquoteIva throws, the catch below only reports to
                        // ManageException and OnGetElencoCompleted is not raised, so a subscriber
                        // waiting for it gets no call.
                        OnEndGetAliquoteIva(channel.GetAliquoteIva(pDesc));
                    }
                    catch (Exception ex)
                    { ManageException(ex); }

                });
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
           
        }

        /// <summary>
        /// A null array from the service is passed on as a null list in the event args, not as an
        /// empty list, so handlers must check for null.
        /// </summary>
        private void OnEndGetAliquoteIva(Iva[] elencoTmp)
        {
            try
            {
                List<Iva> _elenco = null;

                if (elencoTmp != null)
                    _elenco = elencoTmp.ToList<Iva>();

                if (OnGetElencoCompleted != null)
                    OnGetElencoCompleted(this, new IvaEventArgs(_elenco));
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        /// <summary>
        /// Returns whatever InsertIva returns, or -1 when the model is disposed or the call throws,
        /// so -1 cannot tell those cases apart.
        /// </summary>
        public int AddNew(Iva recNuovo)
        {
            var result = -1;

            if (IsDisposed)
                return result;

            var channel = default(IGoManagementChannel);

            try
            {
                channel = GoProxy;

                result  = channel.InsertIva(recNuovo);

            }

            catch (Exception ex)
            {
                ManageException(ex);
                return -1;
            }

            return result;
        }

        /// <summary>
        /// Returns -97 when the model is already disposed and -1 when UpdateIva throws; any other
        /// value comes from the service.
        /// </summary>
        public int Update(Iva recToModify)
        {
            var result = -97;

            if (IsDisposed)
                return result;

            var channel = default(IGoManagementChannel);

            try
            {
                channel = GoProxy;

                result = channel.UpdateIva(recToModify);
                
            }
            catch (Exception ex)
            {
                ManageException(ex);
                return -1;
            }

            return result; 
        }

        /// <summary>
        /// Returns -2 when the model is already disposed and -1 when DeleteIva throws; any other
        /// value comes from the service.
        /// </summary>
        public int DeleteRecord(int idToDelete)
        {
            var result = -2;

            if (IsDisposed)
                return result;

            var channel = default(IGoManagementChannel);

            try
            {
                channel = GoProxy;

                result = channel.DeleteIva(idToDelete);
                
            }
            catch (Exception ex)
            {
                ManageException(ex);
                return -1;
            }

            return result;
        }

        /// <summary>
        /// Returns false both when the model is disposed and when the call throws, so false here
        /// does not prove that no detail uses the rate.
        /// </summary>
        public bool ExistDettaglioConIva(int idAliqIva)
        {
            var result = false;

            var channel = default(IGoManagementChannel);

            try
            {
                if(!IsDisposed)
                {
                    channel = GoProxy;
                    result = channel.ExistDettaglioConIva(idAliqIva);
                }
            }

            catch (Exception ex)
            {
                ManageException(ex);
            }

            return result;
        }


        /// <summary>
        /// Raised with the Pair list itself as sender and EventArgs.Empty, so handlers cast sender
        /// to List&lt;Pair&gt;; the list is null when the service returned null.
        /// </summary>
        public event EventHandler OnGetElencoFattElettrCompleted;
        public void GetElencoFattElettrAsync()
        {
            try
            {
                if (IsDisposed)
                    return;
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    var channel = default(IGoManagementChannel);
                    try
                    {
                        channel = GoProxy;
                        OnEndGetNaturaElettr(channel.GetNaturaFattElettronicaList());
                    }
                    catch (Exception ex)
                    { ManageException(ex); }

                });
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }

        }
        private void OnEndGetNaturaElettr(Pair[] elencoTmp)
        {
            try
            {
                List<Pair> _elenco = null;

                if (elencoTmp != null)
                    _elenco = elencoTmp.ToList<Pair>();

                if (OnGetElencoFattElettrCompleted != null)
                    OnGetElencoFattElettrCompleted(_elenco, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }


        /// <summary>
        /// Raised like OnGetElencoFattElettrCompleted with the list as sender; if building the list
        /// fails, it is raised again with a null sender and a StringEventArgs carrying the error
        /// message.
        /// </summary>
        public event EventHandler OnGetElencoRepartiRTCompleted;
        public void GetElencoRepartiRTAsync()
        {

            try
            {
                if (IsDisposed)
                    return;
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    var channel = default(IGoManagementChannel);
                    try
                    {
                        channel = GoProxy;
                        OnEndGetRepartiRTList(channel.GetRepartiRTList());
                    }
                    catch (Exception ex)
                    { ManageException(ex); }

                });
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }

        }
        private void OnEndGetRepartiRTList(Pair[] elencoTmp)
        {
            try
            {
                List<Pair> _elenco = null;

                if (elencoTmp != null)
                    _elenco = elencoTmp.ToList<Pair>();

                if (OnGetElencoRepartiRTCompleted != null)
                    OnGetElencoRepartiRTCompleted(_elenco, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // Subscribers learn of the failure through this event before the exception is
                // logged and passed to ManageException.
                if (OnGetElencoRepartiRTCompleted != null)
                    OnGetElencoRepartiRTCompleted(null, new StringEventArgs(ex.Message));
                Service.Session.Instance.GoLog.Trace(this, ex);
                ManageException(ex);
            }
        }
        #endregion
    }
}
