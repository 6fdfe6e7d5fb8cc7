/*
 * Client-side model for customer and supplier records (anagrafiche), their invoicing records
 * (anagrafiche fattura), the vehicles linked to them, and tax-code and VAT-number checks. Every
 * operation forwards to the service channel returned by GoProxy. Synchronous methods call the
 * channel directly and return its reply, or a fallback value (-1, false, null or the caller's own
 * object) when the model is disposed or the call throws. Asynchronous methods start a task that
 * calls the channel and passes the reply to a private OnEnd method, which raises the matching
 * completion event. No path reaches the channel without first checking IsDisposed, and exceptions
 * go to ManageException instead of reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mivora.Common.CommonObject;
using System.Threading.Tasks;
using ObreTo.Utilities;
using ObreTo.View;
using System.ServiceModel;
using System.Windows;

namespace ObreTo.Model
{
    /// <summary>
    /// The class uses GoProxy and IsDisposed without declaring them. Each method pairs exactly one
    /// channel operation with either a return value or a completion event, so adding an operation
    /// means copying one of these two shapes.
    /// </summary>
    [Serializable]
    public class AnagraficaModel : BaseModel
    {
        #region Costanti

        /// <summary>
        /// These are the selector values accepted by GetListAnagAttive. Its switch compares them
        /// exactly and case-sensitively, so any other string, including lower case or null, leaves
        /// that method's result null.
        /// </summary>
        public const string ANAGRAFICHE_ALL = "ALL";
        public const string ANAGRAFICHE_CLIENTI = "CLIENTI";
        public const string ANAGRAFICHE_FORNITORI = "FORNITORI";

        #endregion

        #region Eventi
        /// <summary>
        /// This event is raised both by GetAnagraficaAsync and by GetAnagraficaCompleta. A
        /// subscriber cannot tell from the event alone which of the two requests produced the
        /// record it receives.
        /// </summary>
        public event AnagraficaEventHandler OnGetAnagraficaCompleted;
        public delegate void AnagraficaEventHandler(object sender, AnagraficaEventArgs ae);

        /// <summary>
        /// This event is raised for the lists from GetAnagraficheClientiAsync and
        /// GetAnagraficheClientiAttiviAsync. It is also raised for the replies of
        /// GetPartialAnagraficheAsync, whatever flags that call was given.
        /// </summary>
        public event AnagraficheClientiEventHandler OnGetElencoClientiCompleted;
        /// <summary>
        /// This delegate type is also used by OnGetListAnagAttiveCompleted and
        /// OnGetAnagraficheByFiltersCompleted. All three events carry AnagraficheEventArgs built
        /// from a list that may be null.
        /// </summary>
        public delegate void AnagraficheClientiEventHandler(object sender, AnagraficheEventArgs pe);

        /// <summary>
        /// This event fires once for each GetListAnagAttiveAsync call whose task finishes without
        /// an exception. The list may be null when the selector matched no case, or when the
        /// synchronous query it reused failed or found the model disposed.
        /// </summary>
        public event AnagraficheClientiEventHandler OnGetListAnagAttiveCompleted;
        
        /// <summary>
        /// This event is raised after GetVeicoliClienteAttiviFromAnagAsync, with the channel's
        /// vehicle array copied into a list.
        /// </summary>
        public event VeicoliClientiEventHandler OnGetVeicoliClienteAttiviFromAnagCompleted;
        public delegate void VeicoliClientiEventHandler(object sender, VeicoliClientiEventArgs pe);
 
        public event AnagraficheFornitoriEventHandler OnGetElencoFornitoriCompleted;
        /// <summary>
        /// This delegate has the same signature as AnagraficheClientiEventHandler but is a separate
        /// type. Handlers for the supplier event must be declared against this one.
        /// </summary>
        public delegate void AnagraficheFornitoriEventHandler(object sender, AnagraficheEventArgs pe);
 
        /// <summary>
        /// This event is raised by GetAnagraficaFatturaAsync with the single invoicing record
        /// exactly as the channel returned it.
        /// </summary>
        public event AnagraficaFatturaEventHandler OnGetAnagraficaFatturaCompleted;
        public delegate void AnagraficaFatturaEventHandler(object sender, AnagraficaFatturaEventArgs ae);

        /// <summary>
        /// This event is raised by GetAnagraficheFatturaAsync. The records are sorted by
        /// RagioneSociale, or the list is null when the channel replied with null.
        /// </summary>
        public event AnagraficheFattureEventHandler OnGetElencoAnagraficheFattureCompleted;
        public delegate void AnagraficheFattureEventHandler(object sender, AnagraficheFattureEventArgs pe);

        /// <summary>
        /// This event is raised by GetAnagraficheByFiltersAsync. Unlike the other list events, its
        /// list keeps the channel's order and is not sorted.
        /// </summary>
        public event AnagraficheClientiEventHandler OnGetAnagraficheByFiltersCompleted;

        /// <summary>
        /// Both check events share this delegate and BoolEventArgs, which carry only the channel's
        /// boolean answer.
        /// </summary>
        public event AnagraficaCheckEventHandler OnCheckCodiceFiscaleCompleted;
        public delegate void AnagraficaCheckEventHandler(object sender, BoolEventArgs result);

        /// <summary>
        /// This event is raised by CheckPartitaIvaAsync only when the channel call returns. When
        /// the call throws, nothing is raised, so a subscriber waiting for it gets no signal.
        /// </summary>
        public event AnagraficaCheckEventHandler OnCheckPartitaIvaCompleted;

        #endregion

        #region Methods PUBLIC
        #region CHECK


        /// <summary>
        /// funzione per trovare le anagrafiche sulla ragione sociale
        /// </summary>
        /// <param name="ragSoc"></param>
        /// <returns></returns>
        public int CheckRagioneSociale(string ragSoc)
        {
            var channel = default(IGoManagementChannel);
            try
            {
                // A disposed model skips the channel and returns -1, the same value as a caught
                // exception. Callers therefore cannot tell those cases apart from a channel reply
                // that is itself -1.
                if (!IsDisposed)
                {
                    channel = this.GoProxy;
                    // The channel's integer reply is returned unchanged.
                    return channel.CheckRagioneSociale(ragSoc);                
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
                return -1;
            }
        }

        #endregion


        #region VeicoliCliente

        /// <summary>
        /// funzione sincrona per i veicoli abbinati alle anagrafiche attive del cliente in input
        /// </summary>
        /// <param name="idAnagrafiche"></param>
        /// <returns></returns>
        public List<VeicoloCliente> GetVeicoliClienteAttiviFromAnag(List<int> idAnagrafiche)
        {
            // The list stays null unless the channel call succeeds. A disposed model and a caught
            // exception both return null, not an empty list.
            List<VeicoloCliente> listaV = null;
            var channel = default(IGoManagementChannel);
            try
            {
                if (!IsDisposed)
                {
                    channel = this.GoProxy;
                    // The id list is copied to an array for the channel and the reply is converted
                    // back to a list. A null idAnagrafiche, or a null reply, throws here and lands
                    // in the catch, which returns the still-null list.
                    listaV = (channel.GetVeicoliClienteFromAnagrafiche(idAnagrafiche.ToArray())).ToList();
                }

                return listaV;
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
                return listaV;
            }
        }

        /// <summary>
        /// funzione asincrona per i veicoli abbinati alle anagrafiche attive del cliente in input
        /// </summary>
        /// <param name="idAnagrafiche"></param>
        public void GetVeicoliClienteAttiviFromAnagAsync(List<int> idAnagrafiche)
        {
            try
            {
                if (!IsDisposed)
                {
                    // StartNew returns to the caller at once. The channel call and the event run
                    // later inside the task, and the inner catch handles their exceptions, so the
                    // outer catch only covers the IsDisposed check and starting the task.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = this.GoProxy;
                            // The lambda captures idAnagrafiche and reads it only when the task
                            // runs. Changes the caller makes to the list after this method returns
                            // can therefore change the ids that are sent.
                            this.OnEndGetVeicoliClienteAttiviFromAnag(channel.GetVeicoliClienteFromAnagrafiche(idAnagrafiche.ToArray()));
                        }
                        catch (Exception ex)
                        {
                            this.ManageException(ex);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        /// <summary>
        /// This runs on the task started by GetVeicoliClienteAttiviFromAnagAsync, so subscribers
        /// are invoked on that task's thread, not the caller's. A handler that touches the UI has
        /// to marshal back to the UI thread itself.
        /// </summary>
        private void OnEndGetVeicoliClienteAttiviFromAnag(VeicoloCliente[] result)
        {
            try
            {
                // With no subscribers the result is dropped, because the model keeps no copy of
                // it.
                if (this.OnGetVeicoliClienteAttiviFromAnagCompleted != null)
                    this.OnGetVeicoliClienteAttiviFromAnagCompleted(this, new VeicoliClientiEventArgs(result.ToList()));
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }
        #endregion VeicoliCliente


        /// <summary>
        /// determina la lista delle anagrafiche Clienti, Fornitori, Tutti se presenti
        /// </summary>
        /// <param name="typeAnag"></param>
        /// <returns></returns>
        public List<Anagrafica> GetListAnagAttive(string typeAnag, string filterRagSoc = "")
        {
            // There is no IsDisposed check here. Each helper below makes its own check and returns
            // null when the model is disposed.
            List<Anagrafica> lista = null;
            // ALL fetches active clients and suppliers together, sorted by RagioneSociale, and
            // ignores filterRagSoc. CLIENTI and FORNITORI run a company-name filtered query. An
            // unmatched selector falls through every case and returns null.
            switch (typeAnag)
            {
                case ANAGRAFICHE_ALL:
                    lista = GetAnagraficheClientiFornitoriAttivi();
                    break;

                case ANAGRAFICHE_CLIENTI:
                    lista = GetListAnagClienti(filterRagSoc);
                    break;

                // For example, typeAnag "FORNITORI" with filter "ros" ends up calling
                // GetAnagraficheByFilters("ros", 1, 0, 1).
                case ANAGRAFICHE_FORNITORI:
                    lista = GetListAnagFornitori(filterRagSoc);
                    break;
            }

            return lista;
        }

        /// <summary>
        /// funzione getListAnagAttiveAsync: se il parametro è uguale a "ALL" allora recupera tutte le anagrafiche clienti/fornitori attive
        /// altrimenti chiama GetListAnagAttive
        /// </summary>
        /// <param name="typeAnag"></param>
        public void GetListAnagAttiveAsync(string typeAnag, string filterRagSoc = "")
        {
            try
            {
                if (!IsDisposed)
                {
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            // richiedo l'anagrafica cliente/fornitore attiva
                            if (typeAnag.Equals(AnagraficaModel.ANAGRAFICHE_ALL))
                            {
                                // For ALL the channel is called directly on this path, so the list
                                // keeps the channel's order without the RagioneSociale sort that
                                // GetAnagraficheClientiFornitoriAttivi applies. A null typeAnag
                                // makes Equals throw, and no event is raised.
                                var channel = this.GoProxy;
                                this.OnEndGetListAnagAttive(channel.GetAnagraficheClientiFornitoriAttivi().ToList());
                            }
                            else
                            {
                                // Other selectors reuse the synchronous dispatcher on this task's
                                // thread. Because that dispatcher catches its own failures and
                                // returns null, the event still fires, carrying null, when the
                                // query fails.
                                this.OnEndGetListAnagAttive(GetListAnagAttive(typeAnag, filterRagSoc));
                            }
                        }
                        catch (Exception ex)
                        {
                            this.ManageException(ex);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }


        /// <summary>
        /// The list is passed through unchanged, null included, with no sorting or copying.
        /// </summary>
        private void OnEndGetListAnagAttive(List<Anagrafica> result)
        {
            try
            {
                if (this.OnGetListAnagAttiveCompleted != null)
                    this.OnGetListAnagAttiveCompleted(this, new AnagraficheEventArgs(result));
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        
        /// <summary>
        /// funzione per recuperare le anagrafiche attive di tipo clienti or/and fornitori
        /// </summary>
        /// <returns></returns>
        private List<Anagrafica> GetAnagraficheClientiFornitoriAttivi()
        {
            List<Anagrafica> lista = null;
            var channel = default(IGoManagementChannel);

            try
            {
                if (!IsDisposed)
                {
                    channel = this.GoProxy;
                    // OrderBy uses the default culture-aware string comparer and puts a null
                    // RagioneSociale first. It is stable, so records with equal names keep the
                    // channel's relative order. A null reply throws here, is caught, and the
                    // method returns null.
                    lista = channel.GetAnagraficheClientiFornitoriAttivi().OrderBy(o => o.RagioneSociale).ToList();                
                }

                return lista;
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
                return lista;
            }
        }

        /// <summary>
        /// funzione chiamata per le sole anagrafiche clienti
        /// </summary>
        /// <returns></returns>
        private List<Anagrafica> GetListAnagClienti(string filterRagSoc = "")
        {
            List<Anagrafica> anagClientiAttive = null;
            var channel = default(IGoManagementChannel);
            try
            {
                if (!IsDisposed)
                {
                    channel = this.GoProxy;
                    // The arguments follow the order name filter, isAttivo, isCliente,
                    // isFornitore, as GetAnagraficheByFiltersAsync passes them, so 1, 1, 0 asks
                    // for active clients only. The result is not sorted here.
                    anagClientiAttive = channel.GetAnagraficheByFilters(filterRagSoc, 1, 1, 0).ToList();
                }

                return anagClientiAttive;
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
                return anagClientiAttive;
            }
        }

        /// <summary>
        /// funzione chiamata per le sole anagrafiche fornitori
        /// </summary>
        /// <returns></returns>
        private List<Anagrafica> GetListAnagFornitori(string filterRagSoc = "")
        {
            List<Anagrafica> anagFornitoriAttivi = null;
            var channel = default(IGoManagementChannel);
            try
            {
                if (!IsDisposed)
                {
                    channel = this.GoProxy;
                    // This is the same query with isCliente 0 and isFornitore 1, so it selects
                    // active suppliers only. Neither filtered helper sorts its result.
                    anagFornitoriAttivi = channel.GetAnagraficheByFilters(filterRagSoc, 1, 0, 1).ToList();                
                }

                return anagFornitoriAttivi;
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
                return anagFornitoriAttivi;
            }
        }

        /// <summary>
        /// funzione sincrona per il check del codice fiscale
        /// </summary>
        /// <param name="codiceFiscale"></param>
        /// <param name="typeControl"></param> typeControl = true (controllo su tutte le anagrafiche attive e in approvazione)
        ///                                    typeControl = false (controllo solo sulle anagrafiche attive)
        /// <returns></returns>
        public bool CheckCodiceFiscale(string codiceFiscale, string typeControl)
        {
            var channel = default(IGoManagementChannel);
            try
            {
                // typeControl is a string that is forwarded untouched. A disposed model or a
                // caught exception both return false, which the caller cannot distinguish from a
                // false reply from the channel.
                if (!IsDisposed)
                {
                    channel = this.GoProxy;
                    return channel.CheckCodiceFiscale(codiceFiscale, typeControl);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
                return false;
            }
        }

        /// <summary>
        /// funzione sincrona per il check della partita iva
        /// </summary>
        /// <param name="partitaIva"></param>
        /// <param name="typeControl"></param> typeControl = true (controllo su tutte le anagrafiche attive e in approvazione)
        ///                                    typeControl = false (controllo solo sulle anagrafiche attive)
        /// <returns></returns>
        public bool CheckPartitaIva(string partitaIva, string typeControl)
        {
            var channel = default(IGoManagementChannel);
            try
            {
                // This uses the same fallback as CheckCodiceFiscale: false when the model is
                // disposed or the call throws, otherwise the channel's answer.
                if (!IsDisposed)
                {
                    channel = this.GoProxy;
                    return channel.CheckPartitaIva(partitaIva, typeControl);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
                return false;
            }
        }

        /// <summary>
        /// funzione per il check del codice fiscale
        /// typeControl = true (controllo su tutte le anagrafiche attive e in approvazione)
        /// typeControl = false (controllo solo sulle anagrafiche attive)
        /// </summary>
        /// <param name="codiceFiscale"></param>
        /// <param name="typeControl"></param>
        public void CheckCodiceFiscaleAsync(string codiceFiscale, string typeControl)
        {
            try
            {
                if (!IsDisposed)
                {
                    // The arguments are captured and the check runs inside the task. If the
                    // channel throws, ManageException is called and OnCheckCodiceFiscaleCompleted
                    // is never raised.
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = this.GoProxy;
                            this.OnEndGetCheckCodiceFiscale(channel.CheckCodiceFiscale(codiceFiscale, typeControl));
                        }
                        catch (Exception ex)
                        {
                            this.ManageException(ex);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }
        
        /// <summary>
        /// The only caller passes the channel's real answer, so this event never carries the false
        /// fallback that the synchronous method uses.
        /// </summary>
        private void OnEndGetCheckCodiceFiscale(bool result)
        {
            try
            {
                if (this.OnCheckCodiceFiscaleCompleted != null)
                    this.OnCheckCodiceFiscaleCompleted(this, new BoolEventArgs(result));
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        /// <summary>
        /// funzione per il check della partita iva
        /// typeControl = true (controllo su tutte le anagrafiche attive e in approvazione)
        /// typeControl = false (controllo solo sulle anagrafiche attive)
        /// </summary>
        /// <param name="partitaIva"></param>
        /// <param name="typeControl"></param>
        public void CheckPartitaIvaAsync(string partitaIva, string typeControl)
        {
            try
            {
                if (!IsDisposed)
                {
                    // This mirrors CheckCodiceFiscaleAsync, but the result goes to
                    // OnEndGetCheckPartitaIva and OnCheckPartitaIvaCompleted.
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = this.GoProxy;
                            this.OnEndGetCheckPartitaIva(channel.CheckPartitaIva(partitaIva, typeControl));
                        }
                        catch (Exception ex)
                        {
                            this.ManageException(ex);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        private void OnEndGetCheckPartitaIva(bool result)
        {
            try
            {
                if (this.OnCheckPartitaIvaCompleted != null)
                    this.OnCheckPartitaIvaCompleted(this, new BoolEventArgs(result));
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        /// <summary>
        /// Recupera una anagrafica fattura!
        /// </summary>
        /// <param name="pAnagraficaFatturaId"></param>
        public void GetAnagraficaFatturaAsync(int pAnagraficaFatturaId)
        {
            try
            {
                // Without braces, the if governs only the StartNew statement, so a disposed model
                // starts no task and raises no event.
                if (!IsDisposed)
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = this.GoProxy;
                            this.OnEndGetAnagraficaFattura(channel.GetAnagraficaFattura(pAnagraficaFatturaId));
                        }
                        catch (Exception ex)
                        {
                            this.ManageException(ex);
                        }
                    });
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        /// <summary>
        /// This fetches every invoicing record for one registry id. OnEndGetAnagraficheFattura
        /// sorts the reply by RagioneSociale before OnGetElencoAnagraficheFattureCompleted fires.
        /// </summary>
        public void GetAnagraficheFatturaAsync(int pAnagraficaId)
        {
            try
            {
                if (!IsDisposed)
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = this.GoProxy;
                            this.OnEndGetAnagraficheFattura(channel.GetAnagraficheFattura(pAnagraficaId));
                        }
                        catch (Exception ex)
                        {
                            this.ManageException(ex);
                        }
                    });
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        /// <summary>
        /// The four list methods below differ only in the fifth and sixth GetAnagrafiche arguments.
        /// The fifth is false here and true in the Attivi variants; the sixth is 1 for the client
        /// methods and 2 for the supplier ones. Client replies go to OnGetElencoClientiCompleted
        /// and supplier replies to OnGetElencoFornitoriCompleted.
        /// </summary>
        public void GetAnagraficheClientiAsync()
        {
            try
            {
                if (!IsDisposed)
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = this.GoProxy;
                            this.OnEndGetAnagraficheClienti(channel.GetAnagrafiche("", "", "", "", false, 1, 0));
                        }
                        catch (Exception ex)
                        {
                            this.ManageException(ex);
                        }
                    });
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        public void GetAnagraficheFornitoriAsync()
        {
            try
            {
                if (!IsDisposed)
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = this.GoProxy;
                            // This is the same call as the client version with the sixth argument
                            // 2. The reply goes through the supplier handler and event.
                            this.OnEndGetAnagraficheFornitori(channel.GetAnagrafiche("", "", "", "", false, 2, 0));
                        }
                        catch (Exception ex)
                        {
                            this.ManageException(ex);
                        }
                    });
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        public void GetAnagraficheClientiAttiviAsync()
        {
            try
            {
                if (!IsDisposed)
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = this.GoProxy;
                            // This is the same request as GetAnagraficheClientiAsync with the
                            // fifth argument true. It raises the same event, so subscribers cannot
                            // tell which of the two lists arrived.
                            this.OnEndGetAnagraficheClienti(channel.GetAnagrafiche("", "", "", "", true, 1, 0));
                        }
                        catch (Exception ex)
                        {
                            this.ManageException(ex);
                        }
                    });
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        public void GetAnagraficheFornitoriAttiviAsync()
        {
            try
            {
                if (!IsDisposed)
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = this.GoProxy;
                            // This is the supplier counterpart of
                            // GetAnagraficheClientiAttiviAsync: true in the fifth argument and 2
                            // in the sixth.
                            this.OnEndGetAnagraficheFornitori(channel.GetAnagrafiche("", "", "", "", true, 2, 0));
                        }
                        catch (Exception ex)
                        {
                            this.ManageException(ex);
                        }
                    });
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        /// <summary>
        /// The three sbyte flags are forwarded unchanged to GetPartialAnagrafiche. The sorted reply
        /// is raised through OnGetElencoClientiCompleted, the client list event, even when the
        /// flags select suppliers.
        /// </summary>
        public void GetPartialAnagraficheAsync(sbyte isAttivo, sbyte isCliente, sbyte isFornitore)
        {
            try
            {
                if (!IsDisposed)
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = this.GoProxy;
                            this.OnEndGetPartialAnagrafiche(channel.GetPartialAnagrafiche(isAttivo, isCliente, isFornitore));
                        }
                        catch (Exception ex)
                        {
                            this.ManageException(ex);
                        }
                    });
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        /// <summary>
        /// The flags use the same order as the filtered helpers above. For example, ("", 1, 1, 0)
        /// sends the same request as GetListAnagClienti with its default filter, but the reply is
        /// raised through OnGetAnagraficheByFiltersCompleted.
        /// </summary>
        public void GetAnagraficheByFiltersAsync(string filterRagSoc, sbyte isAttivo, sbyte isCliente, sbyte isFornitore)
        {
            try
            {
                if (!IsDisposed)
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = this.GoProxy;
                            this.OnEndGetAnagraficheByFilters(channel.GetAnagraficheByFilters(filterRagSoc, isAttivo, isCliente, isFornitore));
                        }
                        catch (Exception ex)
                        {
                            this.ManageException(ex);
                        }
                    });
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        /// <summary>
        /// A null reply is passed on as a null list, not turned into an empty one. Otherwise the
        /// array is sorted by RagioneSociale into a new list before the client event fires.
        /// </summary>
        private void OnEndGetAnagraficheClienti(Anagrafica[] tmp)
        {
            try
            {
                List<Anagrafica> list = null;
                if (tmp != null)
                    list = tmp.OrderBy(l => l.RagioneSociale).ToList(); 

                if (this.OnGetElencoClientiCompleted != null)
                    this.OnGetElencoClientiCompleted(this, new AnagraficheEventArgs(list));
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        /// <summary>
        /// This mirrors OnEndGetAnagraficheClienti but raises the supplier event.
        /// </summary>
        private void OnEndGetAnagraficheFornitori(Anagrafica[] tmp)
        {
            try
            {
                List<Anagrafica> list = null;
                if (tmp != null)
                    list = tmp.OrderBy(l => l.RagioneSociale).ToList();
                
                if (this.OnGetElencoFornitoriCompleted != null)
                    this.OnGetElencoFornitoriCompleted(this, new AnagraficheEventArgs(list));
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        private void OnEndGetPartialAnagrafiche(Anagrafica[] tmp)
        {
            try
            {
                List<Anagrafica> list = null;
                if (tmp != null)
                    list = tmp.OrderBy(l => l.RagioneSociale).ToList(); ;
                // This raises the client list event, so a handler on OnGetElencoClientiCompleted
                // receives partial lists as well as full client lists.
                if (this.OnGetElencoClientiCompleted != null)
                    this.OnGetElencoClientiCompleted(this, new AnagraficheEventArgs(list));
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }


        /// <summary>
        /// Recupera una anagrafica!
        /// </summary>
        /// <param name="pAnagraficaId"></param>
        public void GetAnagraficaAsync(int pAnagraficaId)
        {
            try
            {
                if (!IsDisposed)
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = this.GoProxy;
                            // The record is fetched by id. A null reply from the channel is raised
                            // as is.
                            this.OnEndGetAnagrafica(channel.GetAnagrafica(pAnagraficaId));
                        }
                        catch (Exception ex)
                        {
                            this.ManageException(ex);
                        }
                    });
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        /// <summary>
        /// The record is handed to subscribers as received, with no null check.
        /// </summary>
        private void OnEndGetAnagrafica(Anagrafica anag)
        {
            try
            {
                if (this.OnGetAnagraficaCompleted != null)
                    this.OnGetAnagraficaCompleted(this, new AnagraficaEventArgs(anag));
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        /// <summary>
        /// Unlike the other list handlers, no sort is applied. ToList only copies the array, so the
        /// event sees the channel's order.
        /// </summary>
        private void OnEndGetAnagraficheByFilters(Anagrafica[] anagTmp)
        {
            try
            {
                List<Anagrafica> list = null;
                if (anagTmp != null)
                    list = anagTmp.ToList();

                if (this.OnGetAnagraficheByFiltersCompleted != null)
                    this.OnGetAnagraficheByFiltersCompleted(this, new AnagraficheEventArgs(list));
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }
        
        /// <summary>
        /// funzione di insert prima della chiusura dati della finestra (metodo sincrono)
        /// </summary>
        /// <param name="pClassAnagrafica"></param>
        public void InsertAnagraficaOnClose(Anagrafica pClassAnagrafica)
        {
            var channel = default(IGoManagementChannel);
            // The disposed check sits outside the try, so a disposed model returns without
            // touching GoProxy.
            if (IsDisposed)
            {
                return;
            }

            try
            {
                channel = this.GoProxy;
                // The channel's returned record is discarded, so the caller learns neither the
                // inserted record nor whether the call failed.
                channel.InsertAnagrafica(pClassAnagrafica);
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        /// <summary>
        /// funzione di update prima della chiusura dati della finestra (metodo sincrono)
        /// </summary>
        /// <param name="pClassAnagrafica"></param>
        public void UpdateAnagraficaOnClose(Anagrafica pClassAnagrafica)
        {
            var channel = default(IGoManagementChannel);
            // As in InsertAnagraficaOnClose, a disposed model returns early and the channel's
            // integer reply is dropped.
            if (IsDisposed)
            {
                return;
            }

            try
            {
                channel = this.GoProxy;
                channel.UpdateAnagrafica(pClassAnagrafica);
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
            
        }
        
        /// <summary>
        /// Metodo utilizzato per inserire una nuova anagrafica!
        /// </summary>
        /// <param name="pClassAnagrafica"></param>
        /// <returns></returns>
        public Anagrafica InsertAnagrafica(Anagrafica pClassAnagrafica)
        {
            var channel = default(IGoManagementChannel);
            // When the model is disposed the caller's own object comes back unchanged, while a
            // failed call returns null. A caller that tests for null therefore detects failures
            // but not a skipped insert.
            if (IsDisposed)
            {
                return pClassAnagrafica;
            }
            
            try
            {
                channel = this.GoProxy;
                // The result is the channel's reply object, not pClassAnagrafica, so callers
                // should continue with the returned instance.
                return channel.InsertAnagrafica(pClassAnagrafica);
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
                return null;
            }
        }

        /// <summary>
        /// Metodo utilizzato per aggiornare un anagrafica!
        /// </summary>
        /// <param name="pClassAnagrafica"></param>
        /// <returns></returns>
        public int UpdateAnagrafica(Anagrafica pClassAnagrafica)
        {
            var channel = default(IGoManagementChannel);
            // -1 marks both a disposed model and a caught exception. Any other value is the
            // channel's reply passed through.
            if (IsDisposed)
            {
                return -1;
            }
            
            try
            {
                channel = this.GoProxy;
                return channel.UpdateAnagrafica(pClassAnagrafica);
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
                return -1;
            }
        }

        /// <summary>
        /// Metodo utilizzato per cancellare un anagrafica!
        /// </summary>
        /// <param name="pIdAnagrafica"></param>
        /// <returns></returns>
        public int DeleteAnagrafica(int pIdAnagrafica)
        {
            var channel = default(IGoManagementChannel);
            // Like UpdateAnagrafica, this returns -1 when disposed or when the call fails, and
            // otherwise the channel's integer reply.
            if (IsDisposed)
            {
                return -1;
            }

            try
            {
                channel = this.GoProxy;
                return channel.DeleteAnagrafica(pIdAnagrafica);
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
                return -1;
            }
        }

        /// <summary>
        /// This is called only from the task in GetAnagraficaFatturaAsync, so handlers run on that
        /// task's thread.
        /// </summary>
        private void OnEndGetAnagraficaFattura(AnagraficaFattura anagFatt)
        {
            try
            {
                if (this.OnGetAnagraficaFatturaCompleted != null)
                    this.OnGetAnagraficaFatturaCompleted(this, new AnagraficaFatturaEventArgs(anagFatt));
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        /// <summary>
        /// Metodo utilizzato per inserire una nuova anagrafica fattura!
        /// </summary>
        /// <param name="pClassAnagraficaFattura"></param>
        /// <param name="pAnaId"></param>
        /// <returns></returns>
        public AnagraficaFattura InsertAnagraficaFattura(AnagraficaFattura pClassAnagraficaFattura, int pAnaId)
        {
            var channel = default(IGoManagementChannel);
            // This follows the same pattern as InsertAnagrafica: the input object comes back when
            // the model is disposed and null comes back on failure. pAnaId is passed to the
            // channel alongside the record.
            if (IsDisposed)
            {
                return pClassAnagraficaFattura;
            }

            try
            {
                channel = this.GoProxy;
                return channel.InsertAnagraficaFattura(pClassAnagraficaFattura, pAnaId);
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
                return null;
            }
        }

        /// <summary>
        /// Metodo utilizzato per aggiornare un anagrafica fattura!
        /// </summary>
        /// <param name="pClassAnagraficaFattura"></param>
        /// <returns></returns>
        public int UpdateAnagraficaFattura(AnagraficaFattura pClassAnagraficaFattura)
        {
            var channel = default(IGoManagementChannel);
            // This returns -1 for a disposed model or a caught exception, and otherwise the
            // channel's reply.
            if (IsDisposed)
            {
                return -1;
            }

            try
            {
                channel = this.GoProxy;
                return channel.UpdateAnagraficaFattura(pClassAnagraficaFattura);
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
                return -1;
            }
        }

        /// <summary>
        /// The records are sorted by the invoicing record's own RagioneSociale. A null reply stays
        /// null.
        /// </summary>
        private void OnEndGetAnagraficheFattura(AnagraficaFattura[] tmp)
        {
            try
            {
                List<AnagraficaFattura> list = null;
                if (tmp != null)
                    list = tmp.OrderBy(l => l.RagioneSociale).ToList();

                if (this.OnGetElencoAnagraficheFattureCompleted != null)
                    this.OnGetElencoAnagraficheFattureCompleted(this, new AnagraficheFattureEventArgs(list));
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        /// <summary>
        /// Metodo utilizzato per cancellare la fattura di un anagrafica!
        /// </summary>
        /// <param name="pIdAnagraficaFattura"></param>
        /// <param name="pIdAnagrafica"></param>
        /// <returns></returns>
        public int DeleteAnagraficaFattura(int pIdAnagraficaFattura, int pIdAnagrafica)
        {
            var channel = default(IGoManagementChannel);
            // Both ids go to the channel in this order, invoicing record first, then registry. The
            // result is -1 when disposed or failed.
            if (IsDisposed)
            {
                return -1;
            }

            try
            {
                channel = this.GoProxy;
                return channel.DeleteAnagraficaFattura(pIdAnagraficaFattura, pIdAnagrafica);
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
                return -1;
            }
        }

        /// <summary>
        /// Recupera tutte le info associate ad un anagrafica!
        /// </summary>
        /// <param name="a"></param>
        public void GetAnagraficaCompleta(Anagrafica a)
        {
            // Although it has no Async suffix, this method returns at once. The full record
            // arrives later through OnGetAnagraficaCompleted, the same event that
            // GetAnagraficaAsync raises.
            try
            {
                if (!IsDisposed)
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = this.GoProxy;
                            // The record a is captured and sent whole to GetAllDataForAnagrafica.
                            // The event carries the channel's reply, not a itself.
                            this.OnGetAnagraficaCompletaFinish(channel.GetAllDataForAnagrafica(a));
                        }
                        catch (Exception ex)
                        {
                            this.ManageException(ex);
                        }
                    });
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }

        /// <summary>
        /// This runs on the task's thread and reuses AnagraficaEventArgs, so handlers cannot tell
        /// it apart from OnEndGetAnagrafica.
        /// </summary>
        private void OnGetAnagraficaCompletaFinish(Anagrafica a)
        {
            try
            {
                if (this.OnGetAnagraficaCompleted != null)
                    this.OnGetAnagraficaCompleted(this, new AnagraficaEventArgs(a));
            }
            catch (Exception ex)
            {
                this.ManageException(ex);
            }
        }
        #endregion
    }
}
