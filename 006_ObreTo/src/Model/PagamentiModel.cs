using System;
using System.Collections.Generic;
using System.Linq;
using Mivora.Common.CommonObject;
using ObreTo.Utilities;

namespace ObreTo.Model
{
    /// <summary>
    /// Modalità di pagamento, con i codici della fattura elettronica e del registratore telematico
    /// </summary>
    public class PagamentiModel : BaseModel
    {
        public event ModalitaPagamentoEventHandler OnGetElencoCompleted;

        public delegate void ModalitaPagamentoEventHandler(object sender, ModalitaPagamentoEventArgs pe);

        /// <summary>
        /// Il sender è la List&lt;Pair&gt; delle modalità di pagamento della fattura elettronica
        /// </summary>
        public event EventHandler OnGetElencoFattElettrCompleted;

        /// <summary>
        /// Il sender è la List&lt;ModalitaPagamentoRT&gt; dei pagamenti del registratore telematico
        /// </summary>
        public event EventHandler OnGetElencoRTCompleted;

        public void GetElencoAsync(String pDesc)
        {
            StartAsync(() =>
            {
                ModalitaPagamento[] elenco = GoProxy.GetModalitaPagamento(pDesc);
                if (OnGetElencoCompleted != null)
                    OnGetElencoCompleted(this, new ModalitaPagamentoEventArgs(elenco != null ? elenco.OrderBy(p => p.PagDesc).ToList() : new List<ModalitaPagamento>()));
            });
        }

        public void GetElencoFattElettrAsync()
        {
            StartAsync(() =>
            {
                Pair[] elenco = GoProxy.GetPagamentoFattElettronicaList();
                if (OnGetElencoFattElettrCompleted != null)
                    OnGetElencoFattElettrCompleted(elenco != null ? elenco.ToList() : new List<Pair>(), EventArgs.Empty);
            });
        }

        public void GetElencoRTAsync()
        {
            StartAsync(() =>
            {
                ModalitaPagamentoRT[] elenco = GoProxy.GetPagamentiRTList();
                if (OnGetElencoRTCompleted != null)
                    OnGetElencoRTCompleted(elenco != null ? elenco.ToList() : new List<ModalitaPagamentoRT>(), EventArgs.Empty);
            });
        }

        public int AddNew(ModalitaPagamento recNuovo)
        {
            return Esegui(() => GoProxy.InsertPagamento(recNuovo), -3);
        }

        public int Update(ModalitaPagamento recToModify)
        {
            return Esegui(() => GoProxy.UpdatePagamento(recToModify), -97);
        }

        public int DeleteRecord(int idToDelete)
        {
            return Esegui(() => GoProxy.DeletePagamento(idToDelete), -2);
        }
    }
}
