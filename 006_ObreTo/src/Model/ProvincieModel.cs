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
    /// Model for the provinces. It wraps the GoProxy channel calls and reports list results through
    /// OnGetElencoCompleted.
    /// </summary>
    public class ProvincieModel : BaseModel
    {
        /// <summary>
        /// Delegato per l'evento generato dalle query sulle provincie
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="pe"></param>
        public delegate void ProvinceEventHandler(object sender, ProvincieEventArgs pe);

        /// <summary>
        /// Evento al completamento della query sulle provincie
        /// </summary>
        public event ProvinceEventHandler OnGetElencoCompleted;

        /// <summary>
        /// Recupera elenco provincie secondo i filtri passati
        /// </summary>
        public void GetElencoAsync(string filterSigla, string filterDescr)
        {
            try
            {
                if (!IsDisposed)
                {
                    // Runs the query on a new task and returns at once. A failure inside the task
                    // goes to ManageException without raising the event, so subscribers get
                    // nothing. filterSigla and filterDescr reach the service unchanged.
                    Task.Factory.StartNew(() =>
                    {
                        IGoManagementChannel channel = null;

                        try
                        {
                            channel = GoProxy;
                            OnEndGetProvince(channel.GetProvince(filterSigla, filterDescr));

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
        /// <param name="ptmp"></param>
        private void OnEndGetProvince(Mivora.Common.CommonObject.Provincia[] ptmp)
        {
            try
            {
                List<Mivora.Common.CommonObject.Provincia> listaTmp = null;
                // A null result is passed on as a null list; otherwise the list is ordered by
                // Sigla. Handlers run on the task's thread, not on the caller's.
                if (ptmp != null)
                    listaTmp = ptmp.OrderBy(o => o.Sigla).ToList();
                if (OnGetElencoCompleted != null)
                    OnGetElencoCompleted(this,
                        new ProvincieEventArgs(listaTmp));
            }
            catch (Exception exp)
            {
                ManageException(exp);
            }
        }

        /// <summary>
        /// Inserisce un nuovo record di provincie nel database.
        /// </summary>
        /// <param name="recNuovo">Il record di provincie da inserire</param>
        /// <returns>Il numero del record inserito (se inferiore a 0 in caso di errore)</returns>
        public int AddNew(Mivora.Common.CommonObject.Provincia recNuovo)
        {
            // -3 when disposed, -1 on any exception, otherwise the service result.
            int res = -3;

            if (IsDisposed)
                return res;

            IGoManagementChannel channel = null;

            try
            {
                channel = GoProxy;
                // The caller's record is passed directly, not rebuilt field by field as the
                // description model does.
                res = channel.InsertProvincia(recNuovo);
            }
            catch (Exception exp)
            {
                ManageException(exp);
                return -1;
            }

            return res;
        }

        /// <summary>
        /// Aggiorna un record di provincie nel database.
        /// </summary>
        /// <param name="recToModify">Il record di provincie da aggiornare</param>
        /// <returns>Il numero delle righe aggiornate (se inferiore a 0 in caso di errore)</returns>
        public int Update(Mivora.Common.CommonObject.Provincia recToModify)
        {
            // -97 when disposed, -1 on exception.
            int res = -97;

            if (IsDisposed)
                return res;

            IGoManagementChannel channel = null;

            try
            {
                channel = GoProxy;
                res = channel.UpdateProvincia(recToModify);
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
        /// <param name="idToDelete">Il numero del record di provincie da cancellare</param>
        /// <returns>Numero di record cancellati (se 0 nessun record cancellato, -1 in caso di errore)</returns>
        public int DeleteRecord(int idToDelete)
        {
            // -2 when disposed, -1 on exception. Otherwise the service result, where 0 means
            // nothing was deleted.
            int res = -2;

            if (IsDisposed)
                return res;

            IGoManagementChannel channel = null;

            try
            {
                channel = GoProxy;
                res = channel.DeleteProvincia(idToDelete);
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
