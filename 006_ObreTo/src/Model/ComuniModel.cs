/*
 * Client-side model for Comune records, the GetNazioniEstere list and CalculateCodiceFiscale,
 * built on BaseModel's proxies and error handling. Read operations start a Task that makes a
 * blocking service call and hands the result to a private OnEnd method, which raises the matching
 * completion event from inside that task. When a call fails, the exception goes to ManageException
 * and no completion event is raised. Insert, update and delete run synchronously on the caller's
 * thread and return the service's result or a negative sentinel. Once the model is disposed, every
 * public method does nothing or returns its sentinel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ObreTo.Service;
using Mivora.Common.CommonObject;
using ObreTo.Utilities;
using System.ServiceModel;

namespace ObreTo.Model
{
    public class ComuniModel : BaseModel
    {
        public delegate void ComuneEventHandler(object sender, ComuneEventArgs pe);

        /// <summary>
        /// The sender is this model and the args carry the sorted list; the other three events
        /// instead put their result in the sender argument and pass EventArgs.Empty.
        /// </summary>
        public event ComuneEventHandler OnGetElencoCompleted;
        public event EventHandler OnGetElencoComuniCompleted;
        public event EventHandler OnGetElencoNazioniCompleted;
        public event EventHandler OnCalculateCompleted;

        /// <summary>
        /// Returns immediately, and results arrive through OnGetElencoCompleted. The outer catch
        /// only covers starting the task; the inner one covers the service call, because exceptions
        /// thrown inside the task never reach the outer block.
        /// </summary>
        public void GetElencoAsync(string pCitta, string pCap, string pProv)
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
                            channel = GoProxy;
                            OnEndGetComuni(channel.GetComuni(pCitta, pCap, pProv));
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

        public void GetElencoPartial()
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
                            channel = GoProxy;
                            OnEndGetOnlyComuni(channel.GetOnlyComuni());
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

        private void OnEndGetOnlyComuni(string[] elencoTmp)
        {
            try
            {
                // lancio l'evento
                if (OnGetElencoComuniCompleted != null)
                    OnGetElencoComuniCompleted((elencoTmp != null) ? elencoTmp.ToList<string>() : new List<string>(), EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // Also catches exceptions thrown by event handlers, reporting them as if the
                // service call had failed.
                ManageException(ex);
            }
        }

        private void OnEndGetComuni(Comune[] elencoTmp)
        {
            try
            {
                List<Comune> newElenco = null;
                // Sorted by ComuneCitta, then by ComuneCAP; a null result stays null and is passed
                // inside ComuneEventArgs, so handlers must allow for it.
                if (elencoTmp != null)
                    newElenco = elencoTmp.OrderBy(c => c.ComuneCitta).ThenBy(p => p.ComuneCAP).ToList<Comune>();

                // lancio l'evento
                if (OnGetElencoCompleted != null)
                    OnGetElencoCompleted(this, new ComuneEventArgs(newElenco));
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        /// <summary>
        /// Blocking call that returns the service's value, -3 if the model is disposed, or -1 if
        /// the call throws. Because ManageException only queues the notification, the -1 is
        /// returned before the error message is shown.
        /// </summary>
        public int AddNew(Comune recNuovo)
        {
            int ret = -3;

            if (IsDisposed)
                return ret;

            IGoManagementChannel proxy = null;
            try
            {
                proxy = GoProxy;
                ret = proxy.InsertComune(recNuovo);
            }
            catch (Exception ex)
            {
                ManageException(ex);

                return -1;
            }

            return ret;
        }

        /// <summary>
        /// Same pattern as AddNew, returning -97 when disposed and -1 on an exception.
        /// </summary>
        public int Update(Comune recToModify)
        {
            int ret = -97;

            if (IsDisposed)
                return ret;

            IGoManagementChannel proxy = null;
            try
            {
                proxy = GoProxy;
                ret = proxy.UpdateComune(recToModify);
            }
            catch (Exception ex)
            {
                ManageException(ex);

                return -1;
            }

            return ret;
        }

        /// <summary>
        /// Same pattern as AddNew, returning -2 when disposed and -1 on an exception.
        /// </summary>
        public int DeleteRecord(int idToDelete)
        {
            int ret = -2;

            if (IsDisposed)
                return ret;

            IGoManagementChannel proxy = null;

            try
            {
                proxy = GoProxy;
                ret = proxy.DeleteComune(idToDelete);
            }
            catch (Exception ex)
            {
                ManageException(ex);

                return -1;
            }

            return ret;
        }

        public void GetElencoNazioni()
        {
            try
            {
                ICatalogChannel channel = null;

                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = CatalogProxy;
                            OnEndGetNazioni(channel.GetNazioniEstere());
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

        private void OnEndGetNazioni(Pair[] elencoTmp)
        {
            try
            {
                // lancio l'evento
                if (OnGetElencoNazioniCompleted != null)
                    OnGetElencoNazioniCompleted(elencoTmp, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        public void CalculateCF(DatiAnagrafici da)
        {
            try
            {
                ICatalogChannel channel = null;

                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = CatalogProxy;
                            OnEndCalculate(channel.CalculateCodiceFiscale(da));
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

        private void OnEndCalculate(string cf)
        {
            try
            {
                // lancio l'evento
                if (OnCalculateCompleted != null)
                    OnCalculateCompleted(cf, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }
    }
}
