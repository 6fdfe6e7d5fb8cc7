/*
 * Gives the view models a warehouse data layer that calls the remote management service through
 * the inherited GoProxy channel. Read methods named ...Async start a background task, call the
 * service, and pass the result to a matching On... method, which sorts or copies it into a list
 * and raises a Completed event. Write methods for articles and warehouse operations run on the
 * caller's thread and return the service's result, or -1 or the unchanged input when the model is
 * disposed or the call throws. After each successful change to a warehouse operation, the shared
 * EventManager is told so other screens can refresh.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using Mivora.Common.CommonObject;
using ObreTo.Utilities;
using System.Threading.Tasks;
using ObreTo.Service;
using ObreTo.ViewModel;
using ObreTo.Properties;
using Mivora.Common;

namespace ObreTo.Model
{
    /// <summary>
    /// Has no state of its own beyond its event subscriptions. Disposal state, the channel and
    /// exception handling come from BaseModel, and each public method checks IsDisposed before it
    /// uses the channel.
    /// </summary>
    public class MagazzinoModel : BaseModel
    {
        #region Members

        #region Events

        /// <summary>
        /// Each Completed event is raised from inside the background task that fetched the data, so
        /// its handlers run on that task's thread and not on the thread that called the ...Async
        /// method. A handler that updates bound UI collections has to marshal to the UI thread
        /// itself.
        /// </summary>
        public event OperazioneMagazzinoEventHandler OnGetOperazioneMagazzinoCompleted;
        public event OperazioneMagazzinoWithScadenziarioEventHandler OnGetOperazioneMagazzinoWithScadenziarioCompleted;
        public event DettaglioOperazioneMagazzinoEventHandler OnGetDettagliOperazioneMagazzinoCompleted;
        public event ArticoliWithPrezzoAcqEventHandler OnGetArticoliWithPrezzoAcqCompleted;
        public event OperazioneMagazzinoWithDettaglioEventHandler OnGetOperazioniMagazzinoWithDettaglioCompleted;
        public event ArticoliFromCodEventHandler OnGetArticoliFromCodCompleted;
        public event ArticoliFromCodProduttoreRefreshEventHandler OnRefreshListaArticoliFromFiltroCompleted;
        public event ArticoloWithStoricoPrezziAcqEventHandler OnGetArticoloWithStoricoPrezziAcqCompleted;
        public event RicambiInMagazzinoEventHandler OnGetRicambiInMagazzinoCompleted;
        /// <summary>
        /// Each Error event is raised only from the catch of its On... method, that is, when
        /// building the list or running a Completed handler throws. If the service call itself
        /// fails, the background lambda catches it and passes it to ManageException, and no Error
        /// event fires. A subscriber waiting for a result then gets neither event.
        /// </summary>
        public event EventHandler OnGetOperazioniMagazzinoWithDettaglioError;
        public event EventHandler OnGetOperazioniMagazzinoError;
        public event EventHandler OnGetOperazioniMagazzinoWithScadenziarioError;
        public event EventHandler OnGetDettagliOperazioniMagazzinoError;
        public event EventHandler OnGetArticoloFromCodiceError;
        public event EventHandler OnGetArticoliFromCodProduttoreError;
        public event EventHandler OnRefreshListaArticoliFromFiltroError;
        public event EventHandler OnGetArticoloWithStoricoPrezziAcqError;
        public event EventHandler OnGetRicambiInMagazzinoError;
        #endregion Events

        #region Delegates

        /// <summary>
        /// These delegates carry the typed EventArgs for the Completed events above. The plain
        /// EventHandler error events send EventArgs.Empty.
        /// </summary>
        public delegate void OperazioneMagazzinoEventHandler(object sender, OperazioneMagazzinoEventArgs pe);
        public delegate void OperazioneMagazzinoWithScadenziarioEventHandler(object sender, OperazioneMagazzinoWithScadenziarioEventArgs pe);
        public delegate void DettaglioOperazioneMagazzinoEventHandler(object sender, DettaglioOperazioneMagazzinoEventArgs pe);
        public delegate void ArticoliWithPrezzoAcqEventHandler(object sender, ArticoliWithPrezzoAcqEventArgs pe);
        public delegate void OperazioneMagazzinoWithDettaglioEventHandler(object sender, OperazioneMagazzinoWithDettaglioEventArgs ae);
        public delegate void ArticoliFromCodEventHandler(object sender, ArticoliEventArgs pe);
        public delegate void ArticoliFromCodProduttoreEventHandler(object sender, ArticoliEventArgs pe);
        public delegate void ArticoliFromCodProduttoreRefreshEventHandler(object sender, ArticoliEventArgs pe);
        public delegate void ArticoloFromCodiceEventHandler(object sender, ArticoloEventArgs pe);
        public delegate void ArticoloWithStoricoPrezziAcqEventHandler(object sender, ArticoloWithStoricoPrezziAcqEventArgs pe);
        public delegate void RicambiInMagazzinoEventHandler(object sender, RicambiInMagazzinoEventArgs pe);

        #endregion Delegates

        #endregion Members

        #region Event Handlers

        
        /// <summary>
        /// Gestisce i ricambi in magazzino ricevuti dal servizio
        /// </summary>
        /// <param name="tmps">I ricambi ricevuti</param>
        public void OnGetRicambiInMagazzino(Articolo[] tmps)
        {
            try
            {
                // Sorts ascending by CodiceArticolo, so codes "B2", "A1", "C3" reach subscribers
                // as A1, B2, C3. When the service returns null, l stays null and the
                // ObservableCollection constructor below throws, so control goes to the catch and
                // the Error event is raised.
                List<Articolo> l = (tmps != null) ? tmps.OrderBy(a => a.CodiceArticolo).ToList() : null;
                // The ordered list is copied into a new ObservableCollection, so the view gets its
                // own collection and not the array the service returned.
                if (OnGetRicambiInMagazzinoCompleted != null)
                    OnGetRicambiInMagazzinoCompleted(this, new RicambiInMagazzinoEventArgs(new ObservableCollection<Articolo>(l)));

            }
            catch (Exception ex)
            {
                // The Error event is raised before ManageException. If a Completed handler throws,
                // subscribers receive both the Completed and the Error event for the same call.
                if (OnGetRicambiInMagazzinoError != null)
                    OnGetRicambiInMagazzinoError(this, EventArgs.Empty);
                ManageException(ex);
            }
        }

        public void OnGetArticoliWithPrezzoAcq(ArticoloWithPrezzoAcq[] tmps)
        {
            try
            {
                // Unlike the ricambi handler, a null result is passed on as a null collection
                // instead of throwing. There is no Error event for this result, so failures here
                // reach only ManageException.
                ObservableCollection<ArticoloWithPrezzoAcq> l = (tmps != null) ? new ObservableCollection<ArticoloWithPrezzoAcq>(tmps.OrderBy(a => a.CodiceArticolo)) : null;
                if (OnGetArticoliWithPrezzoAcqCompleted != null)
                    OnGetArticoliWithPrezzoAcqCompleted(this, new ArticoliWithPrezzoAcqEventArgs(l));
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        /// <summary>
        /// Raises the same Completed event as OnGetArticoliWithPrezzoAcq, so a subscriber cannot
        /// tell which of the two requests produced the data. This variant keeps the service's order
        /// and does not sort by code.
        /// </summary>
        public void OnGetArticoliWithPrezzoAcqInData(ArticoloWithPrezzoAcq[] tmps)
        {
            try
            {
                // Starts from an empty collection, so a null result reaches subscribers as zero
                // items, never as null.
                ObservableCollection<ArticoloWithPrezzoAcq> l = new ObservableCollection<ArticoloWithPrezzoAcq>();

                if (tmps != null)
                    l = new ObservableCollection<ArticoloWithPrezzoAcq>(tmps);

                if (OnGetArticoliWithPrezzoAcqCompleted != null)
                    OnGetArticoliWithPrezzoAcqCompleted(this, new ArticoliWithPrezzoAcqEventArgs(l));
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        /// <summary>
        /// Ottieni la lista di articoli
        /// Chiamata asincrona
        /// </summary>
        public void GetArticoliWithPrezzoAcqAsync()
        {
            try
            {
                // A disposed model starts no task and raises no event, so a caller waiting for
                // OnGetArticoliWithPrezzoAcqCompleted after disposal waits forever.
                if (!IsDisposed)
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            // The channel is read inside the task, so the service call blocks only
                            // the background thread.
                            var channel = this.GoProxy;
                            OnGetArticoliWithPrezzoAcq(channel.GetArticoliInMagazzino());
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                        }
                    });
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        public void GetArticoliWithPrezzoAcqAndDataAsync(DateTime d)
        {
            try
            {
                // Same pattern as GetArticoliWithPrezzoAcqAsync, but the result goes to the
                // unsorted, null-to-empty handler.
                if (!IsDisposed)
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = this.GoProxy;
                            // The date d is captured by the lambda and sent with a fixed false for
                            // the second service parameter.
                            OnGetArticoliWithPrezzoAcqInData(channel.GetArticoliInMagazzinoInData(d, false));
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                        }
                    });
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        /// <summary>
        /// Returns the service's value for the new article. Returns -1 both when the model is
        /// disposed and when the call throws, so callers cannot tell the two cases apart by the
        /// result.
        /// </summary>
        public int InsertArticolo(Articolo a)
        {
            IGoManagementChannel channel = null;
            try
            {
                // The disposal check sits inside the try here, while UpdateArticolo and
                // DeleteArticolo check it before the try; both forms return -1.
                if (IsDisposed)
                    return -1;
                else
                {
                    channel = this.GoProxy;
                    return channel.InsertArticolo(a);
                }

            }
            catch (Exception ex)
            {
                // The exception goes to ManageException and is not rethrown, so the caller sees
                // only -1.
                ManageException(ex);
                return -1;
            }
        }

        /// <summary>
        /// Synchronous: runs the service call on the caller's thread and returns its result, or -1
        /// on disposal or failure.
        /// </summary>
        public int UpdateArticolo(Articolo a)
        {
                if (IsDisposed)
                    return -1;
                else
                {
                    IGoManagementChannel channel = null;
                    try
                    {
                        channel = this.GoProxy;
                        return channel.UpdateArticolo(a);
                    }
                    catch (Exception ex)
                    {
                        ManageException(ex);
                        return -1;
                    }
                }
        }

        /// <summary>
        /// Returns the service's result for deleting article id, or -1 on disposal or failure.
        /// Unlike the operation methods, article changes do not notify EventManager.
        /// </summary>
        public int DeleteArticolo(int id)
        {
                if (IsDisposed)
                    return -1;
                else
                {
                    IGoManagementChannel channel = null;
                    try
                    {
                        channel = this.GoProxy;
                        return channel.DeleteArticolo(id);
                    }
                    catch (Exception ex)
                    {
                        ManageException(ex);
                        return -1;
                    }
                }
        }
        /// <summary>
        /// Returns the operation from the service, which may carry values it set such as keys. On
        /// disposal or failure it returns the same object that was passed in, so callers must not
        /// treat a non-null result as proof that the insert happened.
        /// </summary>
        public OperazioneMagazzino InsertOperazioneMagazzino(OperazioneMagazzino _opeMagazzino)
        {
                // No service call and no change notification when disposed.
                if (IsDisposed)
                    return _opeMagazzino;
                else
                {
                    IGoManagementChannel channel = null;
                    try
                    {
                        channel = this.GoProxy;
                        OperazioneMagazzino o = channel.InsertOperazioneMagazzino(_opeMagazzino);
                        // Raised only after the service call returns without throwing, so
                        // listeners refresh only on a successful insert. The notification is sent
                        // before the result is returned to the caller.
                        EventManager.Instance.RaiseOnOperazioneMagazzinoChanged(this, EventArgs.Empty);
                        return o;
                    }
                    catch (Exception ex)
                    {
                        // The caller gets its own input back unchanged, with no indication of
                        // failure other than ManageException having run.
                        ManageException(ex);
                        return _opeMagazzino;
                    }
                }

        }

        /// <summary>
        /// idDettagliDaEliminare is passed straight to the service alongside the updated operation.
        /// As with insert, disposal or a failure returns the input object.
        /// </summary>
        public OperazioneMagazzino UpdateOperazioneMagazzino(OperazioneMagazzino _opeMagazzino, int[] idDettagliDaEliminare)
        {
                if (IsDisposed)
                    return _opeMagazzino;
                else
                {
                    IGoManagementChannel channel = null;
                    try
                    {
                        channel = this.GoProxy;
                        // The change notification on the next line runs only if this call returns
                        // normally.
                        OperazioneMagazzino o = channel.UpdateOperazioneMagazzino(_opeMagazzino, idDettagliDaEliminare);
                        EventManager.Instance.RaiseOnOperazioneMagazzinoChanged(this, EventArgs.Empty);
                        return o;
                    }
                    catch (Exception ex)
                    {
                        ManageException(ex);
                        return _opeMagazzino;
                    }
                }
        }

        /// <summary>
        /// Returns the service's integer result for deleting operation id, or -1 when disposed or
        /// on failure.
        /// </summary>
        public int DeleteOperazioneMagazzino(int id)
        {
                if (IsDisposed)
                    return -1;
                else
                {
                    IGoManagementChannel channel = null;
                    try
                    {
                        channel = this.GoProxy;
                        int i = channel.DeleteOperazioneMagazzino(id);
                        // Listeners are notified whatever value i holds, as long as the call did
                        // not throw.
                        EventManager.Instance.RaiseOnOperazioneMagazzinoChanged(this, EventArgs.Empty);
                        return i;
                    }
                    catch (Exception ex)
                    {
                        ManageException(ex);
                        return -1;
                    }
                }

        }
        /// <summary>
        /// Ottieni la lista degli operazioni fra ate con il dettaglio dell'operazione
        /// Chiamata asincrona
        /// </summary>
        public void GetOperazioniMagazzinoWithDettaglioAsync(DateTime fromDate, DateTime toDate, int idFornitore)
        {
            // The date range and idFornitore are captured by the lambda. The fixed true is passed
            // as the service's third parameter for this request.
            try
            {
                if (!IsDisposed)
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = this.GoProxy;
                            OnGetOperazioniMagazzinoWithDettaglio(channel.GetListaOperazioniMagazzino(fromDate, toDate, true, idFornitore));
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                        }
                    });
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }
        private void OnGetOperazioniMagazzinoWithDettaglio(OperazioneMagazzinoWithDettaglio[] tmps)
        {
            try
            {
                // Orders by NumeroMovimento descending, so movements 3, 7, 5 arrive as 7, 5, 3. A
                // null result is passed on as a null list rather than an empty one.
                var l = (tmps != null) ? tmps.OrderByDescending(o => o.NumeroMovimento).ToList() : null;

                if (OnGetOperazioniMagazzinoWithDettaglioCompleted != null)
                {
                    OnGetOperazioniMagazzinoWithDettaglioCompleted(this, new OperazioneMagazzinoWithDettaglioEventArgs(l));
                }
            }
            catch (Exception ex)
            {
                // Reached when sorting or a Completed handler throws; the Error event is raised
                // before ManageException.
                if (OnGetOperazioniMagazzinoWithDettaglioError != null)
                {
                    OnGetOperazioniMagazzinoWithDettaglioError(this, EventArgs.Empty);
                }
                ManageException(ex);
            }
        }

        /// <summary>
        /// Ottieni l'operazione di magazzino da idOperazioneArt
        /// Chiamata asincrona
        /// </summary>
        public void GetOperazioneMagazzinoAsync(int idOperazione)
        {
            // The result goes to OnGetOperazioneMagazzino, which passes the single operation
            // through unchanged, including null.
            try
            {
                if (!IsDisposed)
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = this.GoProxy;
                            OnGetOperazioneMagazzino(channel.GetOperazioneMagazzino(idOperazione));
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                        }
                    });
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }
        /// <summary>
        /// Ottieni l'operazione di magazzino da idOperazioneArt
        /// comprendente la lista di scadenziario
        /// Chiamata asincrona
        /// </summary>
        public void GetOperazioneMagazzinoWithScadenziarioAsync(int idOperazione)
        {
            try
            {
                // Same flow as GetOperazioneMagazzinoAsync, but the service call returns the
                // operation together with its scadenziario and feeds the WithScadenziario handler.
                if (!IsDisposed)
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = this.GoProxy;
                            OnGetOperazioneMagazzinoWithScadenziario(channel.GetOperazioneMagazzinoWithScadenziario(idOperazione));
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                        }
                    });
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }
        /// <summary>
        /// Ottieni la lista dei dettagli operazioni magazzino da idOperazioneArt
        /// Chiamata asincrona
        /// </summary>
        public void GetDettagliOperazioneMagazzinoAsync(int idOperazione)
        {
            try
            {
                // The details array is converted to a List in OnGetDettagliOperazioneMagazzino,
                // keeping the service's order.
                if (!IsDisposed)
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = this.GoProxy;
                            OnGetDettagliOperazioneMagazzino(channel.GetDettagliOperazioneMagazzino(idOperazione));
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                        }
                    });
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }
        
        /// <summary>
        /// Ottieni l'articolo da codice passato come parametro
        /// Chiamata asincrona
        /// </summary>
        public void GetArticoloFromCodiceAsync(string codice, bool checkOnWeb, bool overwritePrice)
        {
            try
            {
                if (!IsDisposed)
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = this.GoProxy;
                            // checkOnWeb and overwritePrice are forwarded to the service
                            // unchanged. The result may hold several articles, since the handler
                            // receives an array.
                            OnGetArticoliFromCodice(channel.GetArticoliFromCodice(codice, checkOnWeb, overwritePrice));
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                        }
                    });
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        /// <summary>
        /// Ottieni la lista degli articoli da codice produttore passato come parametro
        /// Chiamata asincrona
        /// </summary>
        public void GetArticoliFromCodProduttoreAsync(string codiceProduttore, bool checkOnWeb)
        {
            try
            {
                if (!IsDisposed)
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = this.GoProxy;
                            // The handler for this result raises the same
                            // OnGetArticoliFromCodCompleted event as the lookup by code, so one
                            // subscriber receives both kinds of result.
                            OnGetArticoliFromCodProduttore(channel.GetArticoliFromCodProduttore(codiceProduttore, checkOnWeb));
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                        }
                    });
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        /// <summary>
        /// Aggiorna la lista degli articoli filtrati per codice produttore escludendo articoli presenti in memoria
        /// 
        /// Chiamata asincrona
        /// </summary>
        public void GetArticoliFromCodProduttoreFromWebAsync(string codiceProduttore)
        {
            try
            {
                if (!IsDisposed)
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = this.GoProxy;
                            // Sends only codiceProduttore. The result comes back through the
                            // separate OnRefreshListaArticoliFromFiltroCompleted event, not the
                            // codice event.
                            OnRefreshListaArticoliFromFiltro(channel.RefreshListaArticoliFromFiltro(codiceProduttore));
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                        }
                    });
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }


        /// <summary>
        /// Ottieni un articolo e lo storico dei prezzi di acquisto
        /// </summary>
        /// <param name="idArticolo">Id articolo di interesse</param>
        public void GetArticoloWithStoricoPrezziAcqAsync(int idArticolo)
        {
            try
            {
                if (!IsDisposed)
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = this.GoProxy;
                            // The single article with its purchase price history is passed through
                            // without change by OnGetStoricoPrezzoAcquistoArticoli.
                            OnGetStoricoPrezzoAcquistoArticoli(channel.GetArticoloWithStoricoPrezziAcq(idArticolo));
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                        }
                    });
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        /// <summary>
        /// Ottieni i ricambi in magazzino
        /// Chiamata asincrona
        /// </summary>
        public void GetRicambiInMagazzinoAsync()
        {
            try
            {
                if (!IsDisposed)
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = this.GoProxy;
                            // The ricambi handler sorts by code and sends its Error event when the
                            // service returns null, because of the collection constructor.
                            OnGetRicambiInMagazzino(channel.GetRicambiInMagazzino());
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                        }
                    });
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        #endregion Event Handlers

        #region Methods

        /// <summary>
        /// Synchronous and returns nothing. The caller learns of neither a disposed model nor a
        /// failure, since both end silently apart from ManageException.
        /// </summary>
        public void RecoveryOperazioniMagazzinoWithMultipleQuantity(int idArticolo, int idTestataExcluded)
        {
            try
            {
                IGoManagementChannel channel = null;

                // Only calls the service when not disposed; idTestataExcluded is forwarded as
                // given.
                if (!IsDisposed)
                {
                    channel = this.GoProxy;
                    channel.RecoveryOperazioniMagazzinoWithMultipleQuantity(idArticolo, idTestataExcluded);
                }

            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }
        #endregion Methods

		#region On events

        /// <summary>
        /// Null data is wrapped and delivered like any other value. The Error event fires only if
        /// creating the args or a handler throws.
        /// </summary>
        private void OnGetStoricoPrezzoAcquistoArticoli(ArticoloWithStoricoPrezziAcq a)
        {
            try
            {
                if (OnGetArticoloWithStoricoPrezziAcqCompleted != null)
                {
                    OnGetArticoloWithStoricoPrezziAcqCompleted(this, new ArticoloWithStoricoPrezziAcqEventArgs(a));
                }
            }
            catch (Exception ex)
            {
                if (OnGetArticoloWithStoricoPrezziAcqError != null)
                {
                    OnGetArticoloWithStoricoPrezziAcqError(this, EventArgs.Empty);
                }
                ManageException(ex);
            }
        }


        private void OnGetDettagliOperazioneMagazzino(DettaglioOperazioneMagazzino[] tmps)
        {
            try
            {
                // Keeps the service's order. A null array becomes a null list, so subscribers must
                // handle null separately from an empty list.
                List<DettaglioOperazioneMagazzino> l = (tmps != null) ? tmps.ToList() : null;

                if (OnGetDettagliOperazioneMagazzinoCompleted != null)
                {
                    OnGetDettagliOperazioneMagazzinoCompleted(this, new DettaglioOperazioneMagazzinoEventArgs(l));
                }
            }
            catch (Exception ex)
            {
                if (OnGetDettagliOperazioniMagazzinoError != null)
                {
                    OnGetDettagliOperazioniMagazzinoError(this, EventArgs.Empty);
                }
                ManageException(ex);
            }
        }

        private void OnGetArticoliFromCodice(Articolo[] tmps)
        {
            try
            {
                List<Articolo> l = (tmps != null) ? tmps.ToList() : null;

                if (OnGetArticoliFromCodCompleted != null)
                {
                    OnGetArticoliFromCodCompleted(this, new ArticoliEventArgs(l));
                }
            }
            catch (Exception ex)
            {
                if (OnGetArticoloFromCodiceError != null)
                {
                    OnGetArticoloFromCodiceError(this, EventArgs.Empty);
                }
                ManageException(ex);
            }
        }

        /// <summary>
        /// On success it raises OnGetArticoliFromCodCompleted, the same event as
        /// OnGetArticoliFromCodice, but on failure it raises its own
        /// OnGetArticoliFromCodProduttoreError.
        /// </summary>
        private void OnGetArticoliFromCodProduttore(Articolo[] tmps)
        {
            try
            {
                List<Articolo> l = (tmps != null) ? tmps.ToList() : null;

                // Subscribers to OnGetArticoliFromCodCompleted cannot tell from the args whether
                // the list came from a code or a manufacturer-code lookup.
                if (OnGetArticoliFromCodCompleted != null)
                {
                    OnGetArticoliFromCodCompleted(this, new ArticoliEventArgs(l));
                }
            }
            catch (Exception ex)
            {
                if (OnGetArticoliFromCodProduttoreError != null)
                {
                    OnGetArticoliFromCodProduttoreError(this, EventArgs.Empty);
                }
                ManageException(ex);
            }
        }

        /// <summary>
        /// Turns the refreshed array into a list in service order, with null passed through as
        /// null, and sends it on its own Completed and Error events.
        /// </summary>
        private void OnRefreshListaArticoliFromFiltro(Articolo[] tmps)
        {
            try
            {
                List<Articolo> l = (tmps != null) ? tmps.ToList() : null;

                if (OnRefreshListaArticoliFromFiltroCompleted != null)
                {
                    OnRefreshListaArticoliFromFiltroCompleted(this, new ArticoliEventArgs(l));
                }
            }
            catch (Exception ex)
            {
                if (OnRefreshListaArticoliFromFiltroError != null)
                {
                    OnRefreshListaArticoliFromFiltroError(this, EventArgs.Empty);
                }
                ManageException(ex);
            }
        }

        /// <summary>
        /// Passes one operation straight to subscribers. The error event it raises is named in the
        /// plural, OnGetOperazioniMagazzinoError.
        /// </summary>
        private void OnGetOperazioneMagazzino(OperazioneMagazzino data)
        {
            try
            {
                if (OnGetOperazioneMagazzinoCompleted != null)
                {
                    OnGetOperazioneMagazzinoCompleted(this, new OperazioneMagazzinoEventArgs(data));
                }
            }
            catch (Exception ex)
            {
                if (OnGetOperazioniMagazzinoError != null)
                {
                    OnGetOperazioniMagazzinoError(this, EventArgs.Empty);
                }
                ManageException(ex);
            }
        }
        private void OnGetOperazioneMagazzinoWithScadenziario(OperazioneMagazzinoWithScadenziario data)
        {
            try
            {

                // As in OnGetOperazioneMagazzino, null data is delivered rather than treated as an
                // error.
                if (OnGetOperazioneMagazzinoWithScadenziarioCompleted != null)
                {
                    OnGetOperazioneMagazzinoWithScadenziarioCompleted(this, new OperazioneMagazzinoWithScadenziarioEventArgs(data));
                }
            }
            catch (Exception ex)
            {
                if (OnGetOperazioniMagazzinoWithScadenziarioError != null)
                {
                    OnGetOperazioniMagazzinoWithScadenziarioError(this, EventArgs.Empty);
                }
                ManageException(ex);
            }
        }

		#endregion On events
    }

    

}
