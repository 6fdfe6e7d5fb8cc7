/*
 * Fetches customer vehicle records through the service channel returned by GoProxy and delivers
 * them to subscribers or callers. The Async methods start a task that calls the channel and hands
 * the resulting array to a completion handler. That handler turns the array into a list and raises
 * one of two events, so subscribers run inside the started task. Every path checks IsDisposed
 * before touching the channel and sends exceptions to ManageException instead of rethrowing. The
 * synchronous methods (insert, transfer update, merge, delete, name check, lookup) call the
 * channel directly and signal disposal or failure through fixed return values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mivora.Common.CommonObject;
using ObreTo.Utilities;
using System.ServiceModel;
using System.Threading.Tasks;

namespace ObreTo.Model
{
    [Serializable()]
    public class VeicoloClienteModel : BaseModel
    {
        /// <summary>
        ///  Delegato per l'evento generato dalle query sui veicoli cliente
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ae"></param>
        public delegate void VeicoliClientiEventHandler(object sender, VeicoliClientiEventArgs ae);

        /// <summary>
        /// Evento al completamento della query sui veicoli cliente
        /// </summary>
        public event VeicoliClientiEventHandler OnGetVeicoliClientiCompleted;

        /// <summary>
        /// Evento al completamento della query per veicoli cliente delle anagrafiche
        /// </summary>
        public event VeicoliClientiEventHandler OnGetVeicoliClientiFromAnagCompleted;

        /// <summary>
        /// Loads the full customer vehicle list; the result arrives through
        /// OnGetVeicoliClientiCompleted, sorted by Targa.
        /// </summary>
        public void GetVeicoliClientiAsync()
        {
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        IGoManagementChannel channel = null;

                        try
                        {
                            // Each call reads GoProxy again rather than caching a channel in the
                            // model.
                            channel = GoProxy;
                            Mivora.Common.CommonObject.VeicoloCliente[] vctmp = channel.GetVeicoliCliente();

                            // Runs on the task's thread, so event handlers also run there.
                            OnEndGetVeicoliCliente(vctmp);

                        }
                        catch (Exception exp)
                        {
                            // Exceptions thrown inside the task would otherwise be left
                            // unobserved; they are logged here and no event is raised, so
                            // subscribers get no notification on failure.
                            ManageException(exp);

                        }
                    });
                }
            }
            catch (Exception exp)
            {
                // Only covers failures while starting the task, not the remote call itself.
                ManageException(exp);
            }
        }

        /// <summary>
        /// Same flow as GetVeicoliClientiAsync with a different service query, raising the same
        /// completion event.
        /// </summary>
        public void GetPartialVeicoliClientiAsync()
        {
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        IGoManagementChannel channel = null;

                        try
                        {

                            channel = GoProxy;
                            OnEndGetPartialVeicoliCliente(channel.GetPartialVeicoliCliente());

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
        /// Recupera lista veicoli leggeri
        /// </summary>
        public void GetVeicoliClientiLiteAsync()
        {
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        IGoManagementChannel channel = null;

                        try
                        {
                            channel = GoProxy;
                            // Passes false to the checked query; the list ends up in the same
                            // event as the full and partial loads.
                            OnEndGetVeicoliClientiLite(channel.GetVeicoliClienteWithCheck(false));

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
        /// Recupera dati veicoli cliente per una specifica anagrafica
        /// </summary>
        /// <param name="idAnag"></param>
        public void GetVeicoliClienteFromAnagAsync(int idAnag, bool IsCallByInit)
        {
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        IGoManagementChannel channel = null;

                        try
                        {
                            channel = GoProxy;
                            // idAnag and IsCallByInit are captured by the lambda, so the values at
                            // call time are used even though the task runs later.
                            Mivora.Common.CommonObject.VeicoloCliente[] vctmp = channel.GetVeicoliClienteFromAnag(idAnag);

                            OnEndGetVeicoliClienteFromAnag(vctmp, IsCallByInit);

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
        /// Filters by company name and plate using the given search mode, delivered through the
        /// shared completion event.
        /// </summary>
        public void GetVeicoliClienteByFilterAsync(string ragsoc, string targa, VeicoloClienteSearch typeSearch)
        {
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        IGoManagementChannel channel = null;

                        try
                        {
                            channel = GoProxy;
                            OnEndGetVeicoliClienteByFilter(channel.GetVeicoliClientiByFilters(ragsoc, targa, typeSearch));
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

        public void GetVeicoliClienteFromAnagraficheAsync(List<Mivora.Common.CommonObject.Anagrafica> anags)
        {
            try
            {
                IGoManagementChannel channel = null;
                // The ids are collected on the caller's thread before the disposal check; a null
                // anags list throws here and is caught by the outer handler.
                int[] idAnag = anags.Select(a => a.Id).ToArray();

                if (!IsDisposed)
                {

                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            // channel is declared outside the lambda and captured, unlike the
                            // other async methods, which keep it local to the task.
                            channel = GoProxy;

                            OnGetVeicoliClientiFromAnagraficheCompleted(channel.GetVeicoliClienteFromAnagrafiche(idAnag));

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
        /// Unlike the other handlers, the list is passed unsorted, and it stays null when the
        /// service returns null.
        /// </summary>
        private void OnGetVeicoliClientiFromAnagraficheCompleted(Mivora.Common.CommonObject.VeicoloCliente[] vctmp)
        {
            List<Mivora.Common.CommonObject.VeicoloCliente> listaTmp = null;

            try
            {
                if (vctmp != null)
                {
                    listaTmp = vctmp.ToList();

                }

                if (OnGetVeicoliClientiFromAnagCompleted != null)
                    OnGetVeicoliClientiFromAnagCompleted(this, new VeicoliClientiEventArgs(listaTmp));
            }
            catch (Exception exp)
            {
                // If building the list or any handler throws, the event is raised a second time
                // with the same list, which may be null, before logging. A handler that throws on
                // both calls propagates out of this catch to the task's catch at 582.
                if (OnGetVeicoliClientiFromAnagCompleted != null)
                    OnGetVeicoliClientiFromAnagCompleted(this, new VeicoliClientiEventArgs(listaTmp));

                ManageException(exp);
            }
        }

        /// <summary>
        /// Gestisce l'evento di completamento della query
        /// </summary>
        /// <param name="vctmp"></param>
        public void OnEndGetVeicoliCliente(Mivora.Common.CommonObject.VeicoloCliente[] vctmp)
        {
            try
            {
                RaiseEventOnGetVeicoliClientiCompleted(vctmp);
            }
            catch (Exception exp)
            {
                ManageException(exp);
            }
        }

        /// <summary>
        /// Gestisce l'evento di completamento della query
        /// </summary>
        /// <param name="vctmp"></param>
        public void OnEndGetVeicoliClientiLite(Mivora.Common.CommonObject.VeicoloCliente[] vctmp)
        {
            try
            {
                RaiseEventOnGetVeicoliClientiCompleted(vctmp);
            }
            catch (Exception exp)
            {
                ManageException(exp);
            }
        }
        /// <summary>
        /// Gestisce l'evento di completamento della query
        /// </summary>
        /// <param name="vctmp"></param>
        public void OnEndGetPartialVeicoliCliente(Mivora.Common.CommonObject.VeicoloCliente[] vctmp)
        {
            try
            {
                RaiseEventOnGetVeicoliClientiCompleted(vctmp);
            }
            catch (Exception exp)
            {
                ManageException(exp);
            }
        }

        /// <summary>
        /// Gestisce l'evento di completamento della query
        /// </summary>
        /// <param name="vctmp"></param>
        public void OnEndGetVeicoliClienteByFilter(Mivora.Common.CommonObject.VeicoloCliente[] vctmp)
        {
            try
            {
                RaiseEventOnGetVeicoliClientiCompleted(vctmp);
            }
            catch (Exception exp)
            {
                ManageException(exp);
            }
        }


        /// <summary>
        /// Shared by the four OnEnd handlers above, so subscribers of OnGetVeicoliClientiCompleted
        /// cannot tell which query produced the list.
        /// </summary>
        private void RaiseEventOnGetVeicoliClientiCompleted(Mivora.Common.CommonObject.VeicoloCliente[] vctmp)
        {
            try
            {
                List<Mivora.Common.CommonObject.VeicoloCliente> listaTmp = null;

                if (vctmp != null)
                {
                    listaTmp = vctmp.ToList();

                }

                if (OnGetVeicoliClientiCompleted != null)
                    OnGetVeicoliClientiCompleted(this, (listaTmp == null) ? new VeicoliClientiEventArgs(new List<Mivora.Common.CommonObject.VeicoloCliente>()) : new VeicoliClientiEventArgs(listaTmp.OrderBy(l => l.Targa).ToList()));
            }
            catch (Exception exp)
            {
                ManageException(exp);
            }
        }


        /// <summary>
        /// Public, like the other OnEnd handlers, so it can be called with an array obtained
        /// elsewhere to raise the same event.
        /// </summary>
        public void OnEndGetVeicoliClienteFromAnag(Mivora.Common.CommonObject.VeicoloCliente[] vctmp, bool IsCallByInit)
        {
            try
            {
                List<Mivora.Common.CommonObject.VeicoloCliente> listaTmp = null;

                if (vctmp != null)
                {
                    listaTmp = vctmp.ToList();

                }

                // The sender is the IsCallByInit flag, so one handler can tell the initial load
                // from later reloads by casting sender to bool.
                if (OnGetVeicoliClientiFromAnagCompleted != null)
                    OnGetVeicoliClientiFromAnagCompleted(IsCallByInit, (listaTmp == null) ? new VeicoliClientiEventArgs(new List<Mivora.Common.CommonObject.VeicoloCliente>()) : new VeicoliClientiEventArgs(listaTmp.OrderBy(l => l.Targa).ToList()));
            }
            catch (Exception exp)
            {
                ManageException(exp);
            }
        }

        /// <summary>
        /// Inserisce un nuovo veicoloCliente nel database.
        /// </summary>
        /// <param name="recNuovo">Il veicoloCliente da inserire</param>
        /// <returns>Il numero del veicoloCliente inserito (se inferiore a 0 in caso di errore)</returns>
        public int AddNew(Mivora.Common.CommonObject.VeicoloCliente recNuovo)
        {
            IGoManagementChannel channel = null;

            // The IsDisposed check sits inside the try, so any failure still returns -1 through
            // the catch.
            try
            {
                // -3 means disposed, -1 means an exception occurred, and anything else is the
                // service's own return value.
                int lastIdInserted = -3;

                if (IsDisposed)
                    return lastIdInserted;

                channel = GoProxy;
                lastIdInserted = channel.InsertVeicoloCliente(recNuovo);

                // The new id is written back to the caller's object only for positive results; for
                // example, a returned 57 sets recNuovo.Id to 57, while 0 or a negative value
                // leaves Id unchanged.
                if (lastIdInserted > 0)
                {
                    recNuovo.Id = lastIdInserted;
                }

                return lastIdInserted;
            }
            catch (Exception exp)
            {
                ManageException(exp);
                return -1;
            }
        }

        /// <summary>
        /// Aggiorna la data di cessione o fine storico di un veicolo cliente (associazione veicolo-anagrafica)
        /// </summary>
        /// <param name="idVeiCli"></param>
        /// <param name="end"></param>
        /// <param name="isCeduto"></param>
        /// <returns></returns>
        public bool UpdateVeicoloClienteCessione(int idVeiCli, DateTime? end, bool isCeduto)
        {
            IGoManagementChannel channel = null;

            try
            {
                bool result = false;

                if (IsDisposed)
                    return false;

                channel = GoProxy;
                // end may be null, and it is forwarded as-is together with the isCeduto flag.
                result = channel.UpdateVeicoloClienteCessione(idVeiCli, end, isCeduto);

                return result;
            }
            catch (Exception exp)
            {
                ManageException(exp);
                return false;
            }
        }

        /// <summary>
        /// Unisce l'anagrafica secondaria in quella principale
        /// </summary>
        /// <param name="anaPrincipale"></param>
        /// <param name="anaSecondaria"></param>
        public void UnisciAnagrafiche(Mivora.Common.CommonObject.Anagrafica anaPrincipale, Mivora.Common.CommonObject.Anagrafica anaSecondaria)
        {
            // No result is returned, so callers cannot learn from this method whether the merge
            // ran, was skipped because the model is disposed, or failed.
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    channel = GoProxy;
                    channel.UnisciAnagrafiche(anaPrincipale, anaSecondaria);
                }
                

            }
            catch (Exception exp)
            {
                ManageException(exp);
            }
        }
                
        /// <summary>
        /// Cancella un record dal database.
        /// </summary>
        /// <param name="idToDelete">Il numero del veicoloCliente da cancellare</param>
        /// <returns>Numero di veicoliCliente cancellati (se 0 nessun record cancellato, -1 in caso di errore)</returns>
        public int DeleteRecord(int idToDelete)
        {
            IGoManagementChannel channel = null;

            try
            {
                // A disposed model returns 0, the same value the service uses when no record was
                // deleted.
                if (IsDisposed)
                    return 0;


                channel = GoProxy;
                return channel.DeleteVeicoloCliente(idToDelete);

            }
            catch (Exception exp)
            {
                ManageException(exp);
                return -1;
            }
        }


        /// <summary>
        /// Returns -1 on disposal or on exception; any other value comes unchanged from the
        /// service.
        /// </summary>
        public int CheckRagioneSociale(string ragSoc)
        {
            IGoManagementChannel channel = null;

            try
            {
                if (IsDisposed)
                    return -1;

                channel = GoProxy;
                return channel.CheckRagioneSociale(ragSoc);

            }
            catch (Exception exp)
            {
                ManageException(exp);
                return -1;
            }
        }

        /// <summary>
        /// Recupera veicoli cliente dell'anagrafica
        /// </summary>
        /// <param name="idAnagrafica"></param>
        /// <returns></returns>
        public Mivora.Common.CommonObject.VeicoloCliente[] GetVeicoliForAnagrafica(int idAnagrafica)
        {
            IGoManagementChannel channel = null;

            try
            {
                if (IsDisposed)
                    return null;

                channel = GoProxy;
                // Synchronous counterpart of GetVeicoliClienteFromAnagAsync: the array is returned
                // unsorted and raises no event, and null can mean disposed, failed, or no data.
                return channel.GetVeicoliClienteFromAnag(idAnagrafica);

            }
            catch (Exception exp)
            {
                ManageException(exp);
                return null;
            }
        }

    }
}
