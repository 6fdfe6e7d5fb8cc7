/*
 * Fetches and changes RisorsaOfficina records through the service channel that GoProxy returns.
 * The two GetElencoAsync overloads start a thread-pool task that calls the service and passes the
 * array to a private callback. That callback builds a list and raises the matching completion
 * event on the worker thread, so subscribers run off the UI thread. AddNew, Update and
 * DeleteRecord are blocking calls that return the service's integer result. Each operation checks
 * IsDisposed first and sends exceptions to ManageException instead of letting them propagate.
 */
using System;
using System.Linq;
using Mivora.Common.CommonObject;
using ObreTo.Utilities;
using System.ServiceModel;
using System.Threading.Tasks;

namespace ObreTo.Model
{
    public class RisorseModel : BaseModel
    {
        /// <summary>
        /// Raised by the TipoRisorsa overload, with the service records passed through unchanged;
        /// the args carry null when the service returned null.
        /// </summary>
        public event RisorseOfficinaEventHandler OnGetElencoCompleted;
        public delegate void RisorseOfficinaEventHandler(object sender, RisorseOfficinaEventArgs roe);

        /// <summary>
        /// Raised by the description/type overload after each record has been rebuilt with a
        /// localized RisDescTipo.
        /// </summary>
        public event RisorseOfficinaElencoEventHandler OnGetElencoRisorseCompleted;
        public delegate void RisorseOfficinaElencoEventHandler(object sender, RisorseOfficinaEventArgs roe);

        /// <summary>
        /// Sends the enum's ToString() text, which for a defined member is its name rather than its
        /// number. When the model is disposed nothing is started and no event is raised, so a
        /// caller waiting on OnGetElencoCompleted gets no reply.
        /// </summary>
        public void GetElencoAsync(TipoRisorsa tr)
        {
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    // The service call runs on a pool task, so this method returns at once. The
                    // outer catch only sees failures in starting the task; service and handler
                    // failures are caught inside the task.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = GoProxy;
                            OnEndGetRisorseOfficina(channel.GetRisorseOfficina(tr.ToString()));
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

        /// <summary>
        /// Same pattern as the other overload but raises OnGetElencoRisorseCompleted; pDesc and
        /// pTipo are passed to the service untouched.
        /// </summary>
        public void GetElencoAsync(string pDesc, int pTipo)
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
                            OnEndGetElencoRisorse(channel.GetElencoRisorse(pDesc, pTipo));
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


        #region callBack

        private void OnEndGetElencoRisorse(RisorsaOfficina[] elencoTmp)
        {
            try
            {
                // Each record is copied into a new object and RisDescTipo is filled from
                // resources. RisTipo 0 gives the RisorsaComboItem1 text, and any other value, such
                // as 1 or 5, gives RisorsaComboItem2. A null array stays null instead of becoming
                // an empty list.
                var privElenco = elencoTmp != null ? elencoTmp.Select(recOk => new RisorsaOfficina()
                        {
                            IdRisorsa = recOk.IdRisorsa,
                            RisDesc = recOk.RisDesc,
                            RisDisp = recOk.RisDisp,
                            RisTipo = recOk.RisTipo,
                            RisDescTipo = recOk.RisTipo == 0 ? LocRM.GetString("RisorsaComboItem1") : LocRM.GetString("RisorsaComboItem2"),
                            RisColore = recOk.RisColore
                        }).ToList() : null;
                // The event is raised inside the try, so an exception thrown by a subscriber is
                // also passed to ManageException.
                if (OnGetElencoRisorseCompleted != null)
                    OnGetElencoRisorseCompleted(this, new RisorseOfficinaEventArgs(privElenco));
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        private void OnEndGetRisorseOfficina(RisorsaOfficina[] elencoTmp)
        {
            try
            {
                var privElenco = elencoTmp != null ? elencoTmp.ToList() : null;
                if (OnGetElencoCompleted != null)
                    OnGetElencoCompleted(this, new RisorseOfficinaEventArgs(privElenco));
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }
        #endregion callBack

        #region AddNew()
        /// <summary>
        /// Returns the service's insert result. When disposed it returns the ErrUpdateData code
        /// without calling the service, and on any exception it returns -1 after ManageException.
        /// </summary>
        public int AddNew(RisorsaOfficina recNuovo)
        {
            var esito = (int)ProxyErrorCode.ErrUpdateData;
            IGoManagementChannel channel = null;

            if (IsDisposed) return esito;

            try
            {
                channel = GoProxy;
                esito = channel.InsertRisorsa(recNuovo);
            }
            catch (Exception ex)
            {
                ManageException(ex);
                return -1;
            }
            return esito;

        }
        #endregion AddNew()

        #region Update
        /// <summary>
        /// Effettua l'update di una risorsa
        /// </summary>
        /// <param name="recToModify">Record da modificare</param>
        /// <returns>esito delle operazioni</returns>
        public int Update(RisorsaOfficina recToModify)
        {
            // Used only when the model is disposed; a thrown exception yields -1 instead, so
            // callers can get two different failure codes.
            var esito = (int)ProxyErrorCode.ErrSistem;
            IGoManagementChannel channel = null;

            if (IsDisposed) return esito;

            try
            {
                channel = GoProxy;
                esito = channel.UpdateRisorsa(recToModify);
            }
            catch (Exception ex)
            {
                ManageException(ex);
                return -1;
            }
            return esito;
        }
        #endregion Update

        #region DeleteRecord()
        /// <summary>
        /// Esegue l'eliminazione di una risorsa
        /// </summary>
        /// <param name="idToDelete"></param>
        /// <returns></returns>
        public int DeleteRecord(int idToDelete)
        {
            // Returned when disposed; each of the three write methods uses its own code for this
            // case: ErrUpdateData, ErrSistem and ErrDeleteNoData.
            var esito = (int)ProxyErrorCode.ErrDeleteNoData;
            IGoManagementChannel channel = null;

            if (IsDisposed) return esito;

            try
            {
                channel = GoProxy;
                esito = channel.DeleteRisorsa(idToDelete);
            }
            catch (Exception ex)
            {
                ManageException(ex);
                return -1;
            }
            return esito;
        }
        #endregion DeleteRecord()
    }
}
