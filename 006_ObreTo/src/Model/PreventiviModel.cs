/*
 * Wraps the remote calls for quotes (Preventivo). The two reads run on a background task and hand
 * their result to subscribers through events. Insert, update and delete run synchronously, convert
 * detail rows before sending, and then raise the application-wide quote-changed notification.
 * Exceptions are passed to ManageException instead of being thrown to the caller.
 */
namespace ObreTo.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Mivora.Common.CommonObject;
    using ObreTo.Utilities;

    /// <summary>
    /// Classe per la gestione dell'ANAGRAFICA PREVENTIVI
    /// </summary>
    public class PreventiviModel : BaseModel
    {
        public delegate void PreventiviEventHandler(object sender, ObreTo.Utilities.PreventiviEventArgs pe);
        private event PreventiviEventHandler onGetElencoCompleted;
        /// <summary>
        /// The public event only forwards to the private field, so the class can test for
        /// subscribers and raise the event itself.
        /// </summary>
        public event PreventiviEventHandler OnGetElencoCompleted
        {
            add { this.onGetElencoCompleted += value; }
            remove { this.onGetElencoCompleted -= value; }
        }

        public delegate void PreventivoEventHandler(object sender, ObreTo.Utilities.PreventivoEventArgs pe);
        private event PreventivoEventHandler onGetPreventivoCompleted;
        public event PreventivoEventHandler OnGetPreventivoCompleted
        {
            add { this.onGetPreventivoCompleted += value; }
            remove { this.onGetPreventivoCompleted -= value; }
        }

        /// <summary>
        /// Richiede l'elenco delle testate dei preventivi
        /// </summary>
        public void GetElencoAsync(DateTime dtInizio, DateTime dtFine)
        {
            IGoManagementChannel channel = null;

            try
            {
                // When the model is disposed, no task is started and the completion event never
                // fires.
                if (!IsDisposed)
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = GoProxy;
                            // The service call blocks inside the task, and its result goes
                            // straight to OnEndGetTestatePreventivi on the same worker.
                            OnEndGetTestatePreventivi(channel.GetTestatePreventivi(dtInizio, dtFine));
                        }
                        catch (Exception ex)
                        {
                            // Service failures are handled here, so no completion event is raised
                            // for that request.
                            ManageException(ex);
                        }
                    });
            }
            catch (Exception e)
            {
                ManageException(e);
            }
        }

        /// <summary>
        /// Sorts the headers by Codice, highest first, and fills StatoPrevDesc from the localized
        /// resources. For example, Stato 2 looks up the key "PrevStato2". A null array reaches
        /// subscribers as a null list, not an empty one.
        /// </summary>
        private void OnEndGetTestatePreventivi(Preventivo[] elencoTmp)
        {
            try
            {
                List<Preventivo> elenco = null;
                if (elencoTmp != null)
                {
                    elenco = (from l in elencoTmp orderby l.Codice descending select l).ToList();
                    foreach (Preventivo prev in elenco)
                    {
                        prev.StatoPrevDesc = ObreTo.Utilities.LocRM.GetString("PrevStato" + prev.Stato.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    }
                }

                // Handlers run inside the task started by GetElencoAsync, not on the thread that
                // made the request.
                if (onGetElencoCompleted != null)
                    this.onGetElencoCompleted(this, new ObreTo.Utilities.PreventiviEventArgs(elenco));
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        /// <summary>
        /// Restituisce un Preventivo completo in base al suo identificativo
        /// </summary>
        public void GetPreventivoAsync(int idPreventivo)
        {
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = GoProxy;
                            OnEndGetPreventivo(channel.GetPreventivo(idPreventivo));
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                        }
                    });
            }
            catch (Exception e)
            {
                ManageException(e);
            }
        }

        /// <summary>
        /// Passes the service result on unchanged, null included, inside the background task.
        /// </summary>
        private void OnEndGetPreventivo(Preventivo result)
        {
            try
            {
                if (onGetPreventivoCompleted != null)
                    this.onGetPreventivoCompleted(this, new ObreTo.Utilities.PreventivoEventArgs(result));
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        /// <summary>
        /// Saves without returning anything, and the stored quote sent back by the service is
        /// discarded.
        /// </summary>
        public void InsertPreventivoOnClose(Preventivo prev)
        {
            IGoManagementChannel channel = null;
            if (IsDisposed) return;

            try
            {
                channel = GoProxy;
                channel.InsertPreventivo(ParsePreventivoForWcf(prev));
                ObreTo.Service.EventManager.Instance.RaiseOnPreventivoChanged(this, EventArgs.Empty);
            }
            catch (Exception e)
            {
                ManageException(e);
            }
        }

        public void UpdatePreventivoOnClose(Preventivo prev)
        {
            IGoManagementChannel channel = null;
            if (IsDisposed) return;

            try
            {
                channel = GoProxy;
                channel.UpdatePreventivo(ParsePreventivoForWcf(prev));
                ObreTo.Service.EventManager.Instance.RaiseOnPreventivoChanged(this, EventArgs.Empty);
            }
            catch (Exception e)
            {
                ManageException(e);
            }
        }

        /// <summary>
        /// Returns the argument unchanged when disposed, and null if the call fails. The returned
        /// quote has its details rebuilt as DettaglioDocumentoDataGrid rows using ivaList.
        /// </summary>
        public Preventivo InsertPreventivo(Preventivo prev, List<Iva> ivaList)
        {
            IGoManagementChannel channel = null;
            if (IsDisposed) return prev;

            Preventivo toRet = null;
            try
            {
                channel = GoProxy;
                toRet = RestorePreventivoWithDettagliDatagrid(channel.InsertPreventivo(ParsePreventivoForWcf(prev)), ivaList);
                ObreTo.Service.EventManager.Instance.RaiseOnPreventivoChanged(this, EventArgs.Empty);
                return toRet;
            }
            catch (Exception e)
            {
                ManageException(e);
                return null;
            }
        }

        /// <summary>
        /// Returns the argument when disposed or when the call fails. On success it returns the
        /// service result as received, without grid rows.
        /// </summary>
        public Preventivo UpdatePreventivo(Preventivo prev)
        {
            IGoManagementChannel channel = null;
            if (IsDisposed) return prev;

            Preventivo toRet = null;
            try
            {
                channel = GoProxy;
                toRet = channel.UpdatePreventivo(ParsePreventivoForWcf(prev));
                ObreTo.Service.EventManager.Instance.RaiseOnPreventivoChanged(this, EventArgs.Empty);
                return toRet;
            }
            catch (Exception e)
            {
                ManageException(e);
                return prev;
            }
        }

        /// <summary>
        /// Returns -1 when disposed or on failure, and otherwise the service's own result.
        /// </summary>
        public int DeletePreventivo(int idPreventivo)
        {
            IGoManagementChannel channel = null;
            if (IsDisposed) return -1;

            try
            {
                channel = GoProxy;
                // If disposal happens after the first check, no call is made and 0 is returned,
                // yet the changed notification is still raised.
                int result = !IsDisposed ? channel.DeletePreventivo(idPreventivo) : 0;
                ObreTo.Service.EventManager.Instance.RaiseOnPreventivoChanged(this, EventArgs.Empty);
                return result;
            }
            catch (Exception e)
            {
                ManageException(e);
                return -1;
            }
        }

        /// <summary>
        /// Replaces each detail with a new DettaglioDocumento built from it, so that grid subclass
        /// rows go to the service as the base type. The caller's object is changed in place and
        /// returned.
        /// </summary>
        private Preventivo ParsePreventivoForWcf(Preventivo p)
        {
            if (p == null) return p;

            if (p.Dettagli != null && p.Dettagli.Any())
            {
                p.Dettagli = p.Dettagli.Select(x => new DettaglioDocumento(x)).ToList();
            }

            return p;
        }

        /// <summary>
        /// Reverses ParsePreventivoForWcf: it wraps each detail for the data grid with the given
        /// VAT list, then casts the rows back to the base type for the list.
        /// </summary>
        private Preventivo RestorePreventivoWithDettagliDatagrid(Preventivo p, List<Iva> ivaList)
        {
            if (p == null) return p;

            if (p.Dettagli != null && p.Dettagli.Any())
            {
                p.Dettagli = p.Dettagli.Select(a => new DettaglioDocumentoDataGrid(a, ivaList)).Cast<DettaglioDocumento>().ToList();
            }

            return p;
        }
    }
}
