using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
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
            StartAsync(() =>
            {
                Opzione[] elenco = GoProxy.GetOpzioni();
                if (OnGetElencoCompleted != null)
                    OnGetElencoCompleted(this, new OpzioniEventArgs(elenco != null ? elenco.ToList() : new List<Opzione>()));
            });
        }

        public void GetRegimeFiscaleListAsync()
        {
            StartAsync(() =>
            {
                Pair[] elenco = GoProxy.GetRegimeFiscaleList();
                if (OnGetRegimeFiscaleListCompleted != null)
                    OnGetRegimeFiscaleListCompleted(elenco != null ? elenco.ToList() : new List<Pair>(), new StringEventArgs(string.Empty));
            });
        }

        /// <summary>
        /// Lingue in cui è tradotto l'applicativo
        /// </summary>
        public void GetListLanguages()
        {
            var lingue = new ObservableCollection<Lingua>(
                new[] { Utils.it, Utils.de }.Select(c => new Lingua { LngCulture = c.Name, LngDesc = c.NativeName }));
            if (OnGetElencoLingueCompleted != null)
                OnGetElencoLingueCompleted(this, new LingueEventArgs(lingue));
        }

        public bool UpdateArray(Opzione[] opzioni)
        {
            if (IsDisposed)
                return false;

            try
            {
                return GoProxy.UpdateOpzioni(opzioni);
            }
            catch (Exception ex)
            {
                ManageException(ex);
                return false;
            }
        }
    }
}
