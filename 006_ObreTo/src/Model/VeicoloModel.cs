/*
 * Fronts the vehicle service calls. Reads (one vehicle by id or by plate, the vehicles of one
 * anagrafica, the full list, the client links of a vehicle) run on pool threads and report through
 * events, with lists sorted by Targa or RagioneSociale and null arrays turned into empty lists. A
 * plate lookup that finds nothing raises OnGetVeicoloNotFound instead. Writes, deletes and
 * CheckTarga are synchronous and return the service's value, a fixed code when disposed, or -1
 * (false for the boolean delete) after ManageException. InsertVeicoloCliente, InsertRecord and
 * UpdateRecord copy a positive returned value into the record's Id.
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
    public class VeicoloModel : BaseModel
    {
        /// <summary>
        /// One handler type per result shape, each paired with the event args type that carries
        /// that result.
        /// </summary>
        public delegate void VeicoloEventHandler(object sender, VeicoloEventArgs ae);
        public delegate void VeicoliEventHandler(object sender, VeicoliEventArgs ae);
        public delegate void VeicoliElencoEventHandler(object sender, VeicoliElencoEventArgs ae);
        public delegate void VeicoliClienteEventHandler(object sender, VeicoliClienteEventArgs ae);
        /// <summary>
        /// Shared by GetVeicolo and GetVeicoloByTargaAsync; subscribers can tell them apart only by
        /// sender, which is this for the id lookup and null for the plate lookup.
        /// </summary>
        private VeicoloEventHandler OnGetVeicoloEvent = null;
        public event VeicoloEventHandler OnGetVeicoloCompleted
        {
            // Lock-free add: combine onto the value read, and CompareExchange publishes it only if
            // the field is unchanged, otherwise retry with the newer value. Every other add and
            // remove accessor in this class repeats this loop on its own field.
            add
            {
                VeicoloEventHandler handler2;
                VeicoloEventHandler onGetVeicoloEvent = this.OnGetVeicoloEvent;
                do
                {
                    handler2 = onGetVeicoloEvent;
                    VeicoloEventHandler handler3 = (VeicoloEventHandler)Delegate.Combine(handler2, value);
                    onGetVeicoloEvent = System.Threading.Interlocked.CompareExchange<VeicoloEventHandler>(ref this.OnGetVeicoloEvent, handler3, handler2);
                }
                while (onGetVeicoloEvent != handler2);
            }
            // Remove variant of the loop; removing a handler that is not subscribed leaves the
            // field unchanged.
            remove
            {
                VeicoloEventHandler handler2;
                VeicoloEventHandler onGetVeicoloEvent = this.OnGetVeicoloEvent;
                do
                {
                    handler2 = onGetVeicoloEvent;
                    VeicoloEventHandler handler3 = (VeicoloEventHandler)Delegate.Remove(handler2, value);
                    onGetVeicoloEvent = System.Threading.Interlocked.CompareExchange<VeicoloEventHandler>(ref this.OnGetVeicoloEvent, handler3, handler2);
                }
                while (onGetVeicoloEvent != handler2);
            }
        }

        /// <summary>
        /// Backing delegate for the results of GetVeicoliAsync.
        /// </summary>
        private VeicoliEventHandler OnGetVeicoliEvent = null;
        public event VeicoliEventHandler OnGetVeicoliCompleted
        {
            add
            {
                VeicoliEventHandler handler2;
                VeicoliEventHandler onGetVeicoliEvent = this.OnGetVeicoliEvent;
                do
                {
                    handler2 = onGetVeicoliEvent;
                    VeicoliEventHandler handler3 = (VeicoliEventHandler)Delegate.Combine(handler2, value);
                    onGetVeicoliEvent = System.Threading.Interlocked.CompareExchange<VeicoliEventHandler>(ref this.OnGetVeicoliEvent, handler3, handler2);
                }
                while (onGetVeicoliEvent != handler2);
            }
            remove
            {
                VeicoliEventHandler handler2;
                VeicoliEventHandler onGetVeicoliEvent = this.OnGetVeicoliEvent;
                do
                {
                    handler2 = onGetVeicoliEvent;
                    VeicoliEventHandler handler3 = (VeicoliEventHandler)Delegate.Remove(handler2, value);
                    onGetVeicoliEvent = System.Threading.Interlocked.CompareExchange<VeicoliEventHandler>(ref this.OnGetVeicoliEvent, handler3, handler2);
                }
                while (onGetVeicoliEvent != handler2);
            }
        }

        /// <summary>
        /// Backing delegate for the results of GetVeicoliElencoAsync, kept apart from
        /// OnGetVeicoliEvent so the two lists can be handled separately.
        /// </summary>
        private VeicoliElencoEventHandler OnGetVeicoliElencoEvent = null;
        public event VeicoliElencoEventHandler OnGetVeicoliElencoCompleted
        {
            add
            {
                VeicoliElencoEventHandler handler2;
                VeicoliElencoEventHandler onGetVeicoliElencoEvent = this.OnGetVeicoliElencoEvent;
                do
                {
                    handler2 = onGetVeicoliElencoEvent;
                    VeicoliElencoEventHandler handler3 = (VeicoliElencoEventHandler)Delegate.Combine(handler2, value);
                    onGetVeicoliElencoEvent = System.Threading.Interlocked.CompareExchange<VeicoliElencoEventHandler>(ref this.OnGetVeicoliElencoEvent, handler3, handler2);
                }
                while (onGetVeicoliElencoEvent != handler2);
            }
            remove
            {
                VeicoliElencoEventHandler handler2;
                VeicoliElencoEventHandler onGetVeicoliElencoEvent = this.OnGetVeicoliElencoEvent;
                do
                {
                    handler2 = onGetVeicoliElencoEvent;
                    VeicoliElencoEventHandler handler3 = (VeicoliElencoEventHandler)Delegate.Remove(handler2, value);
                    onGetVeicoliElencoEvent = System.Threading.Interlocked.CompareExchange<VeicoliElencoEventHandler>(ref this.OnGetVeicoliElencoEvent, handler3, handler2);
                }
                while (onGetVeicoliElencoEvent != handler2);
            }
        }

        /// <summary>
        /// Plain EventHandler because nothing is carried: it is raised with a null sender and
        /// EventArgs.Empty when a plate lookup returns null.
        /// </summary>
        private EventHandler OnGetVeicoloNotFoundEvent = null;
        public event EventHandler OnGetVeicoloNotFound
        {
            add
            {
                EventHandler handler2;
                EventHandler onGetVeicoloNotFoundEvent = this.OnGetVeicoloNotFoundEvent;
                do
                {
                    handler2 = onGetVeicoloNotFoundEvent;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler2, value);
                    onGetVeicoloNotFoundEvent = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.OnGetVeicoloNotFoundEvent, handler3, handler2);
                }
                while (onGetVeicoloNotFoundEvent != handler2);
            }
            remove
            {
                EventHandler handler2;
                EventHandler onGetVeicoloNotFoundEvent = this.OnGetVeicoloNotFoundEvent;
                do
                {
                    handler2 = onGetVeicoloNotFoundEvent;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler2, value);
                    onGetVeicoloNotFoundEvent = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.OnGetVeicoloNotFoundEvent, handler3, handler2);
                }
                while (onGetVeicoloNotFoundEvent != handler2);
            }
        }

        /// <summary>
        /// Backing delegate for the results of GetVeicoliClienteFromVeicolo.
        /// </summary>
        private VeicoliClienteEventHandler OnGetVeicoliClienteEvent = null;
        public event VeicoliClienteEventHandler OnGetVeicoliClienteCompleted
        {
            add
            {
                VeicoliClienteEventHandler handler2;
                VeicoliClienteEventHandler onGetVeicoliClienteEvent = this.OnGetVeicoliClienteEvent;
                do
                {
                    handler2 = onGetVeicoliClienteEvent;
                    VeicoliClienteEventHandler handler3 = (VeicoliClienteEventHandler)Delegate.Combine(handler2, value);
                    onGetVeicoliClienteEvent = System.Threading.Interlocked.CompareExchange<VeicoliClienteEventHandler>(ref this.OnGetVeicoliClienteEvent, handler3, handler2);
                }
                while (onGetVeicoliClienteEvent != handler2);
            }
            remove
            {
                VeicoliClienteEventHandler handler2;
                VeicoliClienteEventHandler onGetVeicoliClienteEvent = this.OnGetVeicoliClienteEvent;
                do
                {
                    handler2 = onGetVeicoliClienteEvent;
                    VeicoliClienteEventHandler handler3 = (VeicoliClienteEventHandler)Delegate.Remove(handler2, value);
                    onGetVeicoliClienteEvent = System.Threading.Interlocked.CompareExchange<VeicoliClienteEventHandler>(ref this.OnGetVeicoliClienteEvent, handler3, handler2);
                }
                while (onGetVeicoliClienteEvent != handler2);
            }
        }

        #region get veicolo
        /// <summary>
        /// Lettura asincrona di un veicolo tramite id
        /// </summary>
        /// <param name="idVeicolo"></param>
        public void GetVeicolo(int idVeicolo)
        {
            try
            {
                if (IsDisposed)
                    return;
                // The call runs on a pool thread and OnEndGetVeicolo raises OnGetVeicoloCompleted
                // from that same thread; IsDisposed is checked only before the task starts.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    IGoManagementChannel channel = null;
                    try
                    {
                        channel = GoProxy;
                        OnEndGetVeicolo(channel.GetVeicolo(idVeicolo));
                    }
                    catch (Exception e)
                    {
                        ManageException(e);
                    }
                });
            }
            catch (Exception e)
            {
                // Reached only if starting the task throws; errors from the service call are
                // handled inside the task.
                ManageException(e);
            }
        }

        /// <summary>
        /// A null array becomes an empty list, so handlers always get a list; e.g. null from the
        /// service yields VeicoliClienteEventArgs with zero entries, while a filled array arrives
        /// sorted by RagioneSociale.
        /// </summary>
        public void OnEndGetVeicoliClienteFromVeicolo(VeicoloCliente[] vctmp)
        {
            try
            {
                List<VeicoloCliente> vct = null;
                if (vctmp != null)
                {
                    vct = vctmp.OrderBy(l => l.RagioneSociale).ToList();    
                }
                if (OnGetVeicoliClienteEvent != null)
                    OnGetVeicoliClienteEvent(this, vct != null ? new VeicoliClienteEventArgs(vct) : new VeicoliClienteEventArgs(new List<VeicoloCliente>()));
            }
            catch (Exception e)
            {
                ManageException(e);
            }
        }
        /// <summary>
        /// Asynchronous counterpart of OnEndGetVeicoliClienteFromVeicolo: the links for idVeicolo
        /// arrive only through OnGetVeicoliClienteCompleted.
        /// </summary>
        public void GetVeicoliClienteFromVeicolo(int idVeicolo)
        {
            try
            {
                if (IsDisposed)
                    return;
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    IGoManagementChannel channel = null;
                    try
                    {
                        channel = GoProxy;
                        OnEndGetVeicoliClienteFromVeicolo(channel.GetVeicoliClienteFromVeicolo(idVeicolo));
                    }
                    catch (Exception e)
                    {
                        ManageException(e);
                    }
                });
            }
            catch (Exception e)
            {
                ManageException(e);
            }
        }
        /// <summary>
        /// The outcome arrives as either OnGetVeicoloCompleted or OnGetVeicoloNotFound, never as a
        /// return value.
        /// </summary>
        public void GetVeicoloByTargaAsync(string targa)
        {
            try
            {
                if (IsDisposed)
                    return;

                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    IGoManagementChannel channel = null;
                    try
                    {
                        channel = GoProxy;
                        OnEndGetVeicoloByTarga(channel.GetVeicoloByTarga(targa));
                    }
                    catch (Exception e)
                    {
                        ManageException(e);
                    }
                });
            }
            catch (Exception e)
            {
                ManageException(e);
            }
        }
        /// <summary>
        /// Picks one event from the result: a vehicle goes to OnGetVeicoloCompleted, null goes to
        /// OnGetVeicoloNotFound. If the matching event has no subscriber nothing is raised, and a
        /// found vehicle is never reported as not found even when only the not-found event has
        /// subscribers.
        /// </summary>
        public void OnEndGetVeicoloByTarga(Veicolo result)
        {
            try
            {
                if (OnGetVeicoloEvent != null && result != null)
                {
                    // Sender is null here, unlike OnEndGetVeicolo which passes this for the same
                    // event.
                    OnGetVeicoloEvent(null, new VeicoloEventArgs(result));
                }
                else if (OnGetVeicoloNotFoundEvent != null && result == null)
                {
                    OnGetVeicoloNotFoundEvent(null, System.EventArgs.Empty);
                }
            }
            catch (Exception e)
            {
                ManageException(e);
            }
        }
        /// <summary>
        /// Inserisce una relazione cliente - veicolo
        /// </summary>
        /// <returns></returns>
        public int InsertVeicoloCliente(VeicoloCliente vc)
        {
            IGoManagementChannel channel = null;
            // -3 when disposed, -1 after an exception, otherwise the service result.
            int res = -3;
            try
            {
                if (IsDisposed)
                    return res;
                channel = GoProxy;
                res = channel.InsertVeicoloCliente(vc);

                // A positive result is taken as the new link's id and written into vc; e.g. 57
                // sets vc.Id to 57 and returns 57, while 0 or a negative value leaves vc.Id as it
                // was.
                if (res > 0)
                {
                    vc.Id = res;
                }

                return res;
            }
            catch (Exception e)
            {
                ManageException(e);
                return -1;
            }
        }

        /// <summary>
        /// Cancellazione della relazione cliente - veicolo identificata dall'id
        /// </summary>
        /// <returns></returns>
        public int DeleteVeicoloCliente(int idToDelete)
        {
            IGoManagementChannel channel = null;
            // 0 is what a disposed model returns; otherwise DeleteVeicoloCliente's value is passed
            // through unchanged, and -1 follows an exception.
            int res = 0;
            try
            {
                if (IsDisposed)
                    return res;
                channel = GoProxy;
                return channel.DeleteVeicoloCliente(idToDelete);
            }
            catch (Exception e)
            {
                ManageException(e);
                return -1;
            }
        }


        /// <summary>
        /// Cancellazione di tutti Clienti associati al veicolo passato in ingresso tramite l'id
        /// </summary>
        /// <returns></returns>
        public bool DeleteVeicoloAnagraficheClienti(int idVeicolo)
        {
            IGoManagementChannel channel = null;
            try
            {
                // false covers both a disposed model and a failed call; true or false otherwise
                // comes straight from the service.
                if (IsDisposed)
                    return false;
                channel = GoProxy;
                return channel.DeleteVeicoloAnagraficheClienti(idVeicolo);
            }
            catch (Exception e)
            {
                ManageException(e);
                return false;
            }
        }
        #endregion

        #region get veicoli
        /// <summary>
        /// prelievo asincrono di tutti i veicoli di un'anagrafica dalla banca dati
        /// </summary>
        /// <returns></returns>
        public void GetVeicoliAsync(int idAnag)
        {
            try
            {
                if (IsDisposed)
                    return;

                // Results go to OnEndGetVeicoli, which raises OnGetVeicoliCompleted on the pool
                // thread.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    IGoManagementChannel channel = null;
                    try
                    {
                        channel = GoProxy;
                        OnEndGetVeicoli(channel.GetVeicoli(idAnag));
                    }
                    catch (Exception e)
                    {
                        ManageException(e);
                    }
                });
            }
            catch (Exception e)
            {
                ManageException(e);
            }
        }
        public void GetVeicoliElencoAsync()
        {
            try
            {
                if (IsDisposed)
                {
                    return;
                }


                // Takes no filter; the whole list arrives through OnGetVeicoliElencoCompleted
                // rather than OnGetVeicoliCompleted.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    IGoManagementChannel channel = null;
                    try
                    {
                        channel = GoProxy;
                        OnEndGetVeicoliElenco(channel.GetVeicoliElenco());
                    }
                    catch (Exception e)
                    {
                        ManageException(e);
                    }
                });
            }
            catch (Exception e)
            {
                ManageException(e);
            }
        }

        /// <summary>
        /// Controllo della targa sulla banca dati
        /// </summary>
        /// <returns></returns>
        public int CheckTarga(string targa)
        {
            IGoManagementChannel channel = null;

            try
            {
                // 0 when disposed, -1 after an exception; any other value is CheckTarga's own
                // answer, passed through unchanged.
                if (IsDisposed)
                    return 0;

                channel = GoProxy;
                return channel.CheckTarga(targa);
            }
            catch (Exception e)
            {
                ManageException(e);
                return -1;
            }
        }
        public void OnEndGetVeicoli(Veicolo[] vctmp)
        {
            try
            {
                List<Veicolo> vct = null;
                if (vctmp != null)
                {
                    // Only copied here; sorting happens when the event is raised, and a null array
                    // gives an empty list instead.
                    vct = vctmp.ToList();
                }

                // Example: plates arriving as BB, AA are delivered as AA, BB; OrderBy is stable,
                // so equal plates keep the service's order.
                if (OnGetVeicoliEvent != null)
                    OnGetVeicoliEvent(this, vct != null ? new VeicoliEventArgs(vct.OrderBy(l => l.Targa).ToList()) : new VeicoliEventArgs(new List<Veicolo>()));
            }
            catch (Exception e)
            {
                ManageException(e);
            }
        }
        public void OnEndGetVeicoliElenco(Veicolo[] vctmp)
        {
            try
            {
                List<Veicolo> vct = null;
                if (vctmp != null)
                {
                    // Same null-to-empty handling and Targa ordering as OnEndGetVeicoli, but
                    // raised on OnGetVeicoliElencoCompleted.
                    vct = vctmp.ToList();
                }

                if (OnGetVeicoliElencoEvent != null)
                    OnGetVeicoliElencoEvent(this, vct != null ? new VeicoliElencoEventArgs(vct.OrderBy(l => l.Targa).ToList()) : new VeicoliElencoEventArgs(new List<Veicolo>()));
            }
            catch (Exception e)
            {
                ManageException(e);
            }
        }
        public void OnEndGetVeicolo(Veicolo result)
        {
            try
            {
                // Raised with this as sender even when result is null; only the plate lookup
                // switches to the not-found event.
                if (OnGetVeicoloEvent != null)
                    OnGetVeicoloEvent(this, new VeicoloEventArgs(result));
            }
            catch (Exception e)
            {
                ManageException(e);
            }
        }
        #endregion
        
        /// <summary>
        /// Metodo di master per l'inserimento di un record
        /// </summary>
        /// <param name="recNuovo"></param>
        /// <returns></returns>
        public int InsertRecord(Veicolo recNuovo)
        {
            IGoManagementChannel channel = null;
            // -3 when disposed, -1 after an exception, otherwise the value returned by
            // InsertVeicolo.
            int res = -3;
            try
            {
                if (IsDisposed)
                    return res;
                channel = GoProxy;
                res = channel.InsertVeicolo(recNuovo);

                // A positive value is the new vehicle's id and is stored into recNuovo.Id before
                // returning, so the caller's object matches the stored row.
                if (res > 0)
                {
                    recNuovo.Id = res;
                }

                return res;
            }
            catch (Exception e)
            {
                ManageException(e);
                return -1;
            }
        }

        /// <summary>
        /// Metodo master per la modifica del record passato in ingresso
        /// </summary>
        /// <param name="recModify"></param>
        /// <returns></returns>
        public int UpdateRecord(Veicolo recModify)
        {
            IGoManagementChannel channel = null;
            // -97 when disposed, -1 after an exception, otherwise UpdateVeicolo's result.
            int res = -97;
            try
            {
                if (IsDisposed)
                    return res;
                channel = GoProxy;
                res = channel.UpdateVeicolo(recModify);

                // As with the insert, a positive value returned by UpdateVeicolo is written into
                // recModify.Id; zero or negative leaves Id untouched.
                if (res > 0)
                {
                    recModify.Id = res;
                }

                return res;
            }
            catch (Exception e)
            {
                ManageException(e);
                return -1;
            }
        }

        /// <summary>
        /// Metodo per la cancellazione del record identificato dalla chiave in ingresso
        /// </summary>
        /// <param name="idToDelete"></param>
        /// <returns></returns>
        public int DeleteRecord(int idToDelete)
        {
            IGoManagementChannel channel = null;
            try
            {
                // 0 when disposed, -1 after an exception, otherwise DeleteVeicolo's result.
                if (IsDisposed)
                    return 0;
                channel = GoProxy;
                int res = channel.DeleteVeicolo(idToDelete);
                return res;
            }
            catch (Exception e)
            {
                ManageException(e);
                return -1;
            }
        }
    }
}
