/*
 * Loads the workshop options and the fiscal regime list from the management service on background
 * tasks, saves edited options synchronously, and builds the list of application languages locally.
 * Each asynchronous read goes through a private callback that replaces a null array with an empty
 * list before raising its event; a failed read goes to ManageException and raises nothing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Mivora.Common.CommonObject;
using ObreTo.Utilities;

namespace ObreTo.Model
{
    /// <summary>
    /// Opzioni dell'officina, lingue dell'applicativo e regimi fiscali
    /// </summary>
    public class OpzioniModel : BaseModel
    {
        public event OpzioniEventHandler OnGetElencoCompleted;

        public delegate void OpzioniEventHandler(object sender, OpzioniEventArgs pe);

        public event LinguaEventHandler OnGetElencoLingueCompleted;

        public delegate void LinguaEventHandler(object sender, LingueEventArgs pe);

        /// <summary>
        /// Il sender è la List&lt;Pair&gt; dei regimi fiscali
        /// </summary>
        public event RegimeFiscaleEventHandler OnGetRegimeFiscaleListCompleted;

        public delegate void RegimeFiscaleEventHandler(object sender, StringEventArgs se);

        public void GetElencoAsync()
        {
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = GoProxy;
                            // The callback raises the event inside this task, so subscribers may
                            // run off the caller's thread.
                            OnEndGetOpzioni(channel.GetOpzioni());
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

        public void GetRegimeFiscaleListAsync()
        {
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = GoProxy;
                            OnEndGetRegimeFiscaleList(channel.GetRegimeFiscaleList());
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

        private void OnEndGetOpzioni(Opzione[] elencoTmp)
        {
            try
            {
                // Subscribers get the model as sender and a list that is never null.
                if (OnGetElencoCompleted != null)
                    OnGetElencoCompleted(this, new OpzioniEventArgs(elencoTmp != null ? elencoTmp.ToList() : new List<Opzione>()));
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        /// <summary>
        /// The list travels as the sender, and the StringEventArgs argument always holds an empty
        /// string.
        /// </summary>
        private void OnEndGetRegimeFiscaleList(Pair[] elencoTmp)
        {
            try
            {
                if (OnGetRegimeFiscaleListCompleted != null)
                    OnGetRegimeFiscaleListCompleted(elencoTmp != null ? elencoTmp.ToList() : new List<Pair>(), new StringEventArgs(string.Empty));
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        /// <summary>
        /// Lingue in cui è tradotto l'applicativo
        /// </summary>
        public void GetListLanguages()
        {
            // Built from Utils.it and Utils.de in that order: each Name becomes LngCulture and
            // each NativeName becomes LngDesc, so the collection always has two entries.
            var lingue = new ObservableCollection<Lingua>(
                new[] { Utils.it, Utils.de }.Select(c => new Lingua { LngCulture = c.Name, LngDesc = c.NativeName }));
            // Raised synchronously on the caller's thread, with no IsDisposed check, unlike the
            // service reads.
            if (OnGetElencoLingueCompleted != null)
                OnGetElencoLingueCompleted(this, new LingueEventArgs(lingue));
        }

        public bool UpdateArray(Opzione[] opzioni)
        {
            // Stays false when the model is disposed; a thrown call also returns false, so false
            // alone does not tell a refusal from an error.
            var esito = false;
            IGoManagementChannel channel = null;

            if (IsDisposed) return esito;

            try
            {
                channel = GoProxy;
                // The whole array is sent in one call, and the service's boolean is returned as it
                // is.
                esito = channel.UpdateOpzioni(opzioni);
            }
            catch (Exception ex)
            {
                ManageException(ex);
                return false;
            }
            return esito;
        }
    }
}
