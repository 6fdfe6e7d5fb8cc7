/*
 * Wraps calls to the management service for users, roles and role authorizations, reached through
 * the GoProxy channel. The three list loaders start a task that calls the service, converts the
 * returned array and raises the matching Completed event from inside that task. Callers therefore
 * get results by subscribing before the call and must not expect the event on their own thread.
 * The add, update and delete methods call the service synchronously and return its integer result,
 * or a negative code when the model is disposed or the call throws. Exceptions go to
 * ManageException and are not rethrown.
 */
using System;
using System.Collections.Generic;
using Mivora.Common.CommonObject;
using ObreTo.Utilities;
using System.Linq;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace ObreTo.Model
{
    public class UtentiModel : BaseModel
    {
        #region elenco Utenti
        public delegate void UtentiElencoEventHandler(object sender, UtentiEventArgs roe);
        //definisco la variabile di tipo evento per l'elenco degli Utenti
        public event UtentiElencoEventHandler OnGetElencoUtentiCompleted;
        //definisco la procedura che invocherà il GoProxy (WCF) con la sua channel out of memory
        public void GetElencoAsync(String pUsr, String pRuolo, String pAttivo)
        {
            // Declared outside the task but assigned inside it, so the proxy is fetched only when
            // the task runs; the method itself returns before the service call completes.
            IGoManagementChannel channel = null;

            // This outer handler only covers starting the task; failures of the service call
            // happen later inside the task and are caught by the inner handler.
            try
            {
                // A disposed model starts no task, so no Completed event is raised and the caller
                // gets no signal.
                if (!this.IsDisposed)
                {
                    //Task per asincronia     
                    Task.Factory.StartNew(() =>
                    {
                        // GetUtentiRuoli receives the three filters unchanged, and its result goes
                        // straight to OnEndGetElencoUtenti while still on the task.
                        try
                        {
                            //mi connetto tramite la cahnnel GoProxy (WCF) 
                            channel = this.GoProxy;
                            // and async completed. Passo l'elenco di Utente
                            //mi chiama la OnEndGetElenco con il valore ritornato da GetUtentiRuoli
                            OnEndGetElencoUtenti(channel.GetUtentiRuoli(pUsr, pRuolo, pAttivo));
                        }
                        catch (Exception e)
                        {
                            // deal with exception
                            this.ManageException(e);
                        }
                    });
                }
            }
            catch (Exception e)
            {
                // deal with exception
                this.ManageException(e);
            }
        }
        /// <summary>
        /// A null array makes ToList throw ArgumentNullException, which ends in ManageException, so
        /// in that case no event is raised, unlike the roles loader.
        /// </summary>
        private void OnEndGetElencoUtenti(Utente[] elencoTmp)
        {
            try
            {
                List<Utente> elenco = elencoTmp.ToList<Utente>();

                // list has completed successfully, trigger the event.
                if (this.OnGetElencoUtentiCompleted != null)
                    this.OnGetElencoUtentiCompleted(this, new UtentiEventArgs(elenco));
            }
            catch (Exception e)
            { this.ManageException(e); }
        }

        #endregion

        public int AddNew(Utente recNuovo)
        {
            // -3 is returned as is for a disposed model, -1 when the insert call throws, otherwise
            // whatever InsertUtente returns.
            int m = -3;
            IGoManagementChannel channel = null;

            if (this.IsDisposed) return m;

            try
            {
                channel = this.GoProxy;
                m = channel.InsertUtente(recNuovo);
            }
            catch (Exception e)
            {
                // deal with exception
                this.ManageException(e);
                return -1;
            }
            return m;
        }
        public int Update(Utente recToModify)
        {
            // Same scheme as AddNew: -97 for a disposed model, -1 for a failed call, otherwise the
            // value from UpdatetUtente.
            int m = -97;
            IGoManagementChannel channel = null;

            if (this.IsDisposed) return m;

            try
            {
                channel = this.GoProxy;
                m = channel.UpdatetUtente(recToModify);
            }
            catch (Exception e)
            {
                // deal with exception
                this.ManageException(e);
                return -1;
            }
            return m;
        }
        public int DeleteRecord(int idToDelete)
        {
            // -2 for a disposed model, -1 for a failed call, otherwise the result of DeletetUtente
            // for the given id.
            int m = -2;
            IGoManagementChannel channel = null;

            if (this.IsDisposed) return m;

            try
            {
                channel = this.GoProxy;
                m = channel.DeletetUtente(idToDelete);
            }
            catch (Exception e)
            {
                // deal with exception
                this.ManageException(e);
                return -1;
            }
            return m;
        }


        //----------------------  Ruoli

        public delegate void RuoliElencoEventHandler(object sender, RuoliEventArgs roe);
        public event RuoliElencoEventHandler OnGetElencoRuoliCompleted;

        /// <summary>
        /// Same asynchronous pattern as GetElencoAsync but with no filters; the task hands the
        /// GetRuoli array to OnEndGetElencoRuoli.
        /// </summary>
        public void GetElencoRuoliAsync()
        {
            IGoManagementChannel channel = null;

            try
            {
                if (!this.IsDisposed)
                {
                    //Task per asincronia    
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = this.GoProxy;
                            OnEndGetElencoRuoli(channel.GetRuoli());
                        }
                        catch (Exception e)
                        {
                            // deal with exception
                            this.ManageException(e);
                        }
                    });
                }
            }
            catch (Exception e)
            {
                // deal with exception
                this.ManageException(e);
            }
        }

        private void OnEndGetElencoRuoli(Ruolo[] elencoTmp)
        {
            try
            {
                ObservableCollection<Ruolo> elenco = null;
                // A null array leaves elenco null, so subscribers still get the event but must
                // handle a null collection; otherwise the roles are copied into an
                // ObservableCollection for binding.
                if (elencoTmp != null) elenco = new ObservableCollection<Ruolo>(elencoTmp);

                // list has completed successfully, trigger the event.
                if (this.OnGetElencoRuoliCompleted != null)
                    this.OnGetElencoRuoliCompleted(this, new RuoliEventArgs(elenco));
            }
            catch (Exception e)
            { this.ManageException(e); }
        }

        //----------------------       autorization
        //definisco la procedura che invocherà il GoProxy (WCF) con la sua channel out of memory

        public void GetAutorizzazioniPerRuoloAsync(Int32 idRuolo)
        {
            IGoManagementChannel channel = null;

            try
            {
                if (!this.IsDisposed)
                {
                    //Task per asincronia
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = this.GoProxy;
                            // The role id is captured by the lambda and is used only when the task
                            // runs.
                            onEndGetAutorizz(channel.GetAutorizzazioniPerRuolo(idRuolo));
                        }
                        catch (Exception e)
                        {
                            // deal with exception
                            this.ManageException(e);
                        }
                    });
                }
            }
            catch (Exception e)
            {
                // deal with exception
                this.ManageException(e);
            }
        }

        //definisco la variabile di tipo evento per l'elenco delle Autorizzazioni
        public delegate void AutorizzazioniEventHandler(object sender, AutorizzazioniEventArgs aea);
        public event AutorizzazioniEventHandler OnGetAutorizzazioniCompleted;

        private void onEndGetAutorizz(Autorizazzione[] elencoTmp)
        {
            try
            {
                // As with users, a null array throws in ToList and the event is skipped after
                // ManageException handles it.
                List<Autorizazzione> elenco = elencoTmp.ToList<Autorizazzione>();

                // list has completed successfully, trigger the event.
                if (this.OnGetAutorizzazioniCompleted != null)
                {
                    this.OnGetAutorizzazioniCompleted(this, new AutorizzazioniEventArgs(elenco));
                }
            }
            catch (Exception e)
            {
                // deal with exception
                this.ManageException(e);
            }
        }
    }
}
