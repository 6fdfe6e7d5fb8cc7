/*
 * Fetches and edits unit-of-measure records through the GoProxy service channel. GetElencoAsync
 * runs the list query on a Task.Factory task, and OnEndGetUnitaMisura then sorts the result by
 * Codice and raises OnGetElencoCompleted. That event is raised from the task's thread, not the
 * caller's, so subscribers receive it off the calling thread. AddNew, Update and DeleteRecord call
 * the channel synchronously and return its result. Every member checks IsDisposed first and hands
 * exceptions to ManageException instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Mivora.Common.CommonObject;
using ObreTo.Service;
using System.Linq;
using ObreTo.Utilities;
using System.Threading.Tasks;

namespace ObreTo.Model
{
    public class UnitaMisModel : BaseModel
    {
        public delegate void UnitaMisuraEventHandler(object sender, UnitaMisuraEventArgs pe);

        public event UnitaMisuraEventHandler OnGetElencoCompleted;
        public void GetElencoAsync(string filterUmCod, string filterUmDesc)
        {
            IGoManagementChannel channel = null;

            // gestiamo la non possibilita di operare perche' il model e' stato scollegato
            try
            {
                // When the model is disposed nothing is started, and OnGetElencoCompleted is never
                // raised for this call.
                if (!IsDisposed)
                {
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = this.GoProxy;
                            this.OnEndGetUnitaMisura(channel.GetUnitaMisure(filterUmCod, filterUmDesc));
                        }
                        catch (Exception ex2)
                        {
                            // Errors inside the task can't reach the outer catch, which only sees
                            // failures of StartNew itself, so they are handled here.
                            this.ManageException(ex2);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }
        private void OnEndGetUnitaMisura(Mivora.Common.CommonObject.UnitaMisura[] elencotmp)
        {
            try
            {
                // A null array from the service makes ToList throw ArgumentNullException, which
                // lands in the catch below, and the event is then not raised.
                List<UnitaMisura> tableTmp = elencotmp.ToList();
                if (OnGetElencoCompleted != null)
                    OnGetElencoCompleted(this, new UnitaMisuraEventArgs(tableTmp.OrderBy(l => l.Codice).ToList()));
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        /// <summary>
        /// Crea un nuovo record UnitaMisura nel GO
        /// </summary>
        /// <param name="recNuovo">parametro di tipo UnitaMisura per inserimento nuovo record</param>
        /// <returns>restituisce int che flagga errore inserimento</returns>
        public int AddNew(UnitaMisura recNuovo)
        {
            IGoManagementChannel channel = null;
            // Return codes: this starting value is returned only when the model is disposed, any
            // exception returns -1, and otherwise the service's own result is passed through
            // unchanged.
            int esito = -3;

            if (IsDisposed)
                return esito;

            try
            {
                channel = this.GoProxy;
                esito = channel.InsertUnitaMisura(recNuovo);
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
                return -1;
            }
            return esito;
        }

        /// <summary>
        /// Aggiorna un record UnitaMisura
        /// </summary>
        /// <param name="recToModify">parametro di tipo UnitaMisura che contiene il record da aggiornare</param>        
        public int Update(UnitaMisura recToModify)
        {
            IGoManagementChannel channel = null;
            // -97 is returned only when the model is disposed; as in AddNew, -1 means an exception
            // was handled.
            int esito = -97;

            if (IsDisposed)
                return esito;

            try
            {
                channel = this.GoProxy;
                esito = channel.UpdateUnitaMisura(recToModify);
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
                return -1;
            }
            return esito;
        }

        /// <summary>
        /// Cancella un record UnitaMisura
        /// </summary>
        /// <param name="idToDelete">parametro di tipo int che contiene il numero del record da eliminare</param>        
        public int DeleteRecord(int idToDelete)
        {
            IGoManagementChannel channel = null;
            // -2 is returned only when the model is disposed; -1 means an exception was handled.
            int esito = -2;

            if (IsDisposed)
                return esito;

            try
            {
                channel = this.GoProxy;
                esito = channel.DeleteUnitaMisura(idToDelete);
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
                return -1;
            }

            return esito;
        }
    }
}
