using System;
using System.Collections.Generic;
using System.Linq;
using Mivora.Common.CommonObject;
using ObreTo.Utilities;
using System.ServiceModel;
using System.Threading.Tasks;

namespace ObreTo.Model
{
    /// <summary>
    /// Model for the intervention descriptions. It wraps the GoProxy channel calls and reports list
    /// results through OnGetElencoCompleted.
    /// </summary>
    public class DescIntervModel : BaseModel
    {
        /// <summary>
        /// Delegato per l'evento generato dalle query sulle descrizioni intervento
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="pe"></param>
        public delegate void DescIntervEventHandler(object sender, DescIntervEventArgs pe);

        /// <summary>
        /// Evento al completamento della query sulle descrizioni intervento
        /// </summary>
        public event DescIntervEventHandler OnGetElencoCompleted;

        /// <summary>
        /// Recupera elenco descrizioni intervento secondo i filtri passati
        /// </summary>
        public void GetElencoAsync(string pDesc, string pLang)
        {
            try
            {
                if (!IsDisposed)
                {
                    // The query runs on a new task, so the method returns before any result
                    // arrives. A failure inside the task goes to ManageException and the event is
                    // then not raised at all. The outer catch only covers starting the task.
                    Task.Factory.StartNew(() =>
                    {
                        IGoManagementChannel channel = null;

                        try
                        {
                            channel = GoProxy;
                            OnEndGetDescInterv(channel.GetDescInterv(pDesc, pLang));

                        }
                        catch (Exception exp)
                        {
                            ManageException(exp);

                        }
                    });

                }
            }
            catch (Exception exp)
            {
                ManageException(exp);
            }
        }

        /// <summary>
        /// Gestisce l'evento di completamento della query
        /// </summary>
        private void OnEndGetDescInterv(Mivora.Common.CommonObject.DescInterv[] elencoTmp)
        {
            try
            {
                List<Mivora.Common.CommonObject.DescInterv> listaTmp = null;
                // A null result from the service is passed on as a null list, not as an empty one.
                // Otherwise the list is ordered by MessDesc.
                if (elencoTmp != null)
                    listaTmp = elencoTmp.OrderBy(l => l.MessDesc).ToList();

                // Handlers run on the task's thread, not on the caller's.
                if (OnGetElencoCompleted != null)
                    OnGetElencoCompleted(this,
                        new DescIntervEventArgs(listaTmp));
            }
            catch (Exception exp)
            {
                ManageException(exp);
            }
        }

        /// <summary>
        /// Builds IdMess from at most the first 19 characters of the description, dropping space
        /// characters only. Example: "Cambio olio motore" (18 characters) gives "Cambiooliomotore".
        /// Descriptions that differ only in spaces, or only after the 19th character, yield the
        /// same id. An empty string gives an empty id, and null throws, which AddNew turns into -1.
        /// </summary>
        private string calcolaIDMessaggio(string pMesg)
        {
            string retVal = "";
            int i;
            int last = (pMesg.Length > 19) ? 18 : pMesg.Length - 1;

            for (i = 0; i <= last; i++)
            {
                if (!pMesg.Substring(i, 1).Equals(" "))
                {
                    retVal += pMesg.Substring(i, 1);
                }
            }

            return retVal;
        }


        /// <summary>
        /// Inserisce un nuovo record di desc intervento nel database.
        /// </summary>
        /// <param name="recNuovo">Il record di desc intervento da inserire</param>
        /// <returns>Il numero del record inserito (se inferiore a 0 in caso di errore)</returns>
        public int AddNew(Mivora.Common.CommonObject.DescInterv recNuovo)
        {
            // -3 when disposed, -1 on any exception, otherwise the service result.
            int res = -3;

            if (IsDisposed)
                return res;

            IGoManagementChannel channel = null;

            try
            {
                channel = GoProxy;
                
                // This overwrites IdMess on the caller's object, so the caller sees the computed
                // id even when the insert then fails.
                recNuovo.IdMess = calcolaIDMessaggio(recNuovo.MessDesc);

                // Only IdMess and MessDesc are taken from recNuovo. The language is always sent as
                // "I", whatever recNuovo.MessLang holds.
                res = channel.InsertDescInterv(new Mivora.Common.CommonObject.DescInterv()
                {
                    IdMess = recNuovo.IdMess,
                    MessLang = "I",
                    MessDesc = recNuovo.MessDesc
                });
            }
            catch (Exception exp)
            {
                ManageException(exp);
                return -1;
            }

            return res;
        }

        /// <summary>
        /// Aggiorna un record di desc intervento nel database.
        /// </summary>
        /// <param name="recToModify">Il record di desc intervento da aggiornare</param>
        /// <returns>Il numero delle righe aggiornate (se inferiore a 0 in caso di errore)</returns>
        public int Update(Mivora.Common.CommonObject.DescInterv recToModify)
        {
            // Returned when the model is disposed; exceptions give -1 instead.
            const int ERR_EDIT_RECORD_CLASS_DB_UPDATE = -97;

            int res = ERR_EDIT_RECORD_CLASS_DB_UPDATE;

            if (IsDisposed)
                return res;

            IGoManagementChannel channel = null;

            try
            {
                channel = GoProxy;

                res = channel.UpdateDescInterv(new Mivora.Common.CommonObject.DescInterv()
                {
                    IdMess = recToModify.IdMess,
                    MessDesc = recToModify.MessDesc,
                    MessLang = recToModify.MessLang,
                    IdDescr = recToModify.IdDescr
                });
            }
            catch (Exception exp)
            {
                ManageException(exp);
                return -1;
            }

            return res;
        }

        /// <summary>
        /// Cancella un record dal database.
        /// </summary>
        /// <param name="pStrIdMsg">L'IdMess del record da cancellare</param>
        /// <returns>Numero di record cancellati (se 0 nessun record cancellato, -1 in caso di errore)</returns>
        public int DeleteRecord(string pStrIdMsg)
        {
            // -2 when disposed, -1 on exception.
            int res = -2;

            if (IsDisposed)
                return res;

            IGoManagementChannel channel = null;

            try
            {
                channel = GoProxy;
                res = channel.DeleteDescInterv(pStrIdMsg);
            }
            catch (Exception exp)
            {
                ManageException(exp);
                return -1;
            }

            return res;
        }
    }
}
