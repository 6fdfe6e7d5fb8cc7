/*
 * Loads and edits the due-date schedule for customers and suppliers through the GoProxy service
 * channel. The four Get...Async methods start a background task, make one blocking call and pass
 * the result to a private OnEnd... method. That method sorts the array, wraps it in an
 * ObservableCollection and raises the matching event on the worker thread. The three write methods
 * instead run synchronously on the caller's thread and return the service's Int32 result, mapping
 * disposal and failures to negative codes. No fields are kept here; every call reads GoProxy
 * again, so reads and writes can be used in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mivora.Common.CommonObject;
using ObreTo.Utilities;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace ObreTo.Model
{
    /// <summary>
    /// Implementa il model del modulo Scadenziario
    /// </summary>
    public class ScadenziarioModel : BaseModel
    {
        #region Delegati
        /// <summary>
        /// The customer and supplier handlers share ScadenziarioEventArgs, so one subscriber method
        /// can serve both lists.
        /// </summary>
        public delegate void ScadenziarioClientiEventHandler(object sender, ScadenziarioEventArgs pe);
        public delegate void ScadenziarioFornitoriEventHandler(object sender, ScadenziarioEventArgs pe);
        public delegate void ScadenziarioDettEventHandler(object sender, ScadenziarioDettEventArgs ae);
        public delegate void ScadenziarioPagEventHandler(object sender, ScadenziarioPagEventArgs pe);
        #endregion

        #region Eventi
        /// <summary>
        /// Each event is raised from a worker thread; handlers bound to the UI have to dispatch
        /// back themselves.
        /// </summary>
        public event ScadenziarioClientiEventHandler OnGetElencoClientiCompleted;
        public event ScadenziarioFornitoriEventHandler OnGetElencoFornitoriCompleted;
        public event ScadenziarioDettEventHandler OnGetScadenziarioCompleted;
        public event ScadenziarioPagEventHandler OnGetElencoScadenzePagCompleted;
        #endregion

        #region Metodi Pubblici
        /// <summary>
        /// Preleva la scadenza selezionato
        /// </summary>
        /// <param name="pScadenzaId">Id</param>
        public void GetScadenziarioAsync(int pScadenzaId)
        {
            // Only failures before the task starts reach the outer catch; a failing service call
            // is handled inside the task and raises no event, so a listener waiting on
            // OnGetScadenziarioCompleted receives nothing.
            try
            {
                if (IsDisposed)
                    return;

                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                        var channel = GoProxy;

                        //Invia la domanda al server e attende il risposta
                        OnEndGetScadenziario(channel.GetScadenza(pScadenzaId));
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
        /// Preleva l'elenco delle scadenze pagamenti
        /// </summary>
        /// <param name="pScadenzaId">Id</param>
        public void GetScadenziarioPagAsync(int pScadenzaId)
        {
            try
            {
                if (IsDisposed)
                    return;

                System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = GoProxy;

                            //Invia la domanda al server e attende il risposta
                            OnEndGetScadenziarioPag(channel.GetScadenzePag(pScadenzaId));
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
        /// Preleva l'elenco delle anagrafiche clienti dello scadenziario
        /// </summary>
        public void GetAnagraficheClientiAsync(DateTime dtInizio, DateTime dtFine, DateTime dtInizioScadenza, DateTime dtFineScadenza)
        {
            // Both date pairs are passed to the service unchanged; nothing here checks that a
            // start date precedes its end date.
            try
            {
                if (IsDisposed)
                    return;

                System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = GoProxy;

                            //Invia la domanda al server e attende il risposta
                            OnEndGetScadenziarioClienti(channel.GetScadenzeClienti(dtInizio, dtFine, dtInizioScadenza, dtFineScadenza));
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
        /// Preleva l'elenco delle anagrafiche fornitori dello scadenziario
        /// </summary>
        public void GetAnagraficheFornitoriAsync(DateTime dtInizio, DateTime dtFine, DateTime dtInizioScadenza, DateTime dtFineScadenza)
        {
            try
            {
                if (IsDisposed)
                    return;

                System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = GoProxy;

                            //Invia la domanda al server e attende il risposta
                            OnEndGetScadenziarioFornitori(channel.GetScadenzeFornitori(dtInizio, dtFine, dtInizioScadenza, dtFineScadenza));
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
        /// UPDATE dell'importo pagato di una scadenza 
        /// </summary>
        public Int32 UpdateImpPagato(Int32 scaId, Decimal scaImpPagato, Boolean scaSaldato)
        {
            // Returns -1 both when the model is disposed and when the call throws, so the caller
            // cannot tell those cases apart; any other value comes straight from the service.
            IGoManagementChannel channel = null;
            if (IsDisposed)
                return -1;

            try
            {
                channel = GoProxy;

                //Invia la domanda al server e attende il risposta
                return channel.UpdateImpPagato(scaId, scaImpPagato, scaSaldato);
            }
            catch (Exception e)
            {
                ManageException(e);
                return -1;
            }
        }

        /// <summary>
        /// INSERT nella tabella temporanea AnagScadenzePag
        /// </summary>
        public Int32 InsertScadenziarioPag(ScadenziarioPag sp)
        {
            IGoManagementChannel channel = null;
            try
            {
                // -3 marks the disposed case and -1 an exception, so unlike UpdateImpPagato the
                // caller can distinguish the two.
                Int32 res = -3;

                if (IsDisposed)
                    return res;

                channel = GoProxy;

                //inserisco il pagamento
                res = channel.InsertScadenziarioPag(sp);

                //mi ritorna un id
                if (res > 0)
                {
                    // A positive result is taken as the new row id and written back into the
                    // caller's object, so sp is mutated; zero or negative results leave ScpID
                    // unchanged and are only returned.
                    sp.ScpID = res;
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
        /// DELETE dalla tabella temporanea AnagScadenzePag
        /// </summary>
        public Int32 DeleteScadenziarioPag(Int32 pIdScadenziarioPag)
        {
            IGoManagementChannel channel = null;
            // As in UpdateImpPagato, -1 covers both the disposed case and the exception case.
            if (IsDisposed)
                return -1;

            try
            {
                channel = GoProxy;

                //Invia la domanda al server e attende il risposta
                return channel.DeleteScadenziarioPag(pIdScadenziarioPag);
            }
            catch (Exception e)
            {
                ManageException(e);
                return -1;
            }
        }

        #endregion

        #region Metodi privati
        /// <summary>
        /// A null array from the service becomes an empty collection, so subscribers always receive
        /// a non-null list. Rows are sorted by due date, then by document date: two rows due the
        /// same day with document dates on the 10th and the 3rd come out as the 3rd, then the 10th.
        /// </summary>
        private void OnEndGetScadenziarioClienti(Scadenziario[] tmp)
        {
            try
            {
                List<Scadenziario> list = null;
                if (tmp != null)
                    list = tmp.OrderBy(l => l.ScaDtScadenza).ThenBy(s => s.ScaDtDoc).ToList();
                if (OnGetElencoClientiCompleted != null)
                    OnGetElencoClientiCompleted(this, new ScadenziarioEventArgs(new ObservableCollection<Scadenziario>(list ?? new List<Scadenziario>())));
            }
            catch (Exception e)
            {
                // A throwing subscriber ends here; unlike the import model, the event is not
                // raised a second time.
                ManageException(e);
            }
        }

        /// <summary>
        /// Same ordering and null handling as the customer list.
        /// </summary>
        private void OnEndGetScadenziarioFornitori(Scadenziario[] tmp)
        {
            try
            {
                List<Scadenziario> list = null;
                if (tmp != null)
                    list = tmp.OrderBy(l => l.ScaDtScadenza).ThenBy(s => s.ScaDtDoc).ToList();
                if (OnGetElencoFornitoriCompleted != null)
                    OnGetElencoFornitoriCompleted(this, new ScadenziarioEventArgs(new ObservableCollection<Scadenziario>(list ?? new List<Scadenziario>())));
            }
            catch (Exception e)
            {
                ManageException(e);
            }
        }

        /// <summary>
        /// The service result is forwarded as it is, so a null from the service reaches the
        /// subscriber as a null Scadenziario.
        /// </summary>
        private void OnEndGetScadenziario(Scadenziario _scad)
        {
            try
            {
                if (OnGetScadenziarioCompleted != null)
                    OnGetScadenziarioCompleted(this, new ScadenziarioDettEventArgs(_scad));
            }
            catch (Exception e)
            {
                ManageException(e);
            }
        }

        /// <summary>
        /// Payments are sorted newest first by ScpDtPag: dates on the 1st, 15th and 8th come out as
        /// 15th, 8th, 1st. A null array again becomes an empty collection.
        /// </summary>
        private void OnEndGetScadenziarioPag(ScadenziarioPag[] tmp)
        {
            try
            {
                List<ScadenziarioPag> list = null;
                if (tmp != null)
                    list = tmp.OrderByDescending(l => l.ScpDtPag).ToList();
                if (OnGetElencoScadenzePagCompleted != null)
                    OnGetElencoScadenzePagCompleted(this, new ScadenziarioPagEventArgs(new ObservableCollection<ScadenziarioPag>(list ?? new List<ScadenziarioPag>())));
            }
            catch (Exception e)
            {
                ManageException(e);
            }
        }

        #endregion
    }
}
