using System;
using System.Collections.Generic;
using System.Linq;
using Mivora.Common.CommonObject;
using ObreTo.Utilities;

namespace ObreTo.Model
{
    /// <summary>
    /// Numerazioni dei documenti: range di numerazione e numeri cancellati da riutilizzare
    /// </summary>
    public class NumerazioniModel : BaseModel
    {
        public event NumerazioniEventHandler OnGetElencoCompleted;

        public delegate void NumerazioniEventHandler(object sender, NumerazioniEventArgs pe);

        public event DettNumerazEventHandler OnGetElencoDettCompleted;

        public delegate void DettNumerazEventHandler(object sender, DettNumerazEventArgs pe);

        /// <summary>
        /// Numeri cancellati (Key: id, Value: codice del documento)
        /// </summary>
        public event NumerazioniDeletedEventHandler OnGetNumerazioniDeletedCompleted;

        public delegate void NumerazioniDeletedEventHandler(Pair[] nd);

        /// <summary>
        /// Il sender è il DateTime?[] con la data minima e la data massima utilizzabili per il numero scelto
        /// </summary>
        public event EventHandler OnGetDatesRangeForDocumentCodeCompleted;

        #region Numerazioni
        public void GetElencoAsync()
        {
            StartAsync(() =>
            {
                NumerazioneDoc[] elenco = GoProxy.GetNumerazioniDoc();
                if (OnGetElencoCompleted != null)
                    OnGetElencoCompleted(this, new NumerazioniEventArgs(elenco != null ? elenco.ToList() : new List<NumerazioneDoc>()));
            });
        }

        public void GetDettNumerazAsync(string codice)
        {
            StartAsync(() =>
            {
                NumerazioneDoc[] elenco = GoProxy.GetDettagliNumerazione(codice);
                if (OnGetElencoDettCompleted != null)
                    OnGetElencoDettCompleted(this, new DettNumerazEventArgs(elenco != null ? elenco.ToList() : new List<NumerazioneDoc>()));
            });
        }

        public int AddNewDett(NumerazioneDoc recNuovo)
        {
            return Esegui(() => GoProxy.InsertRangeNumerazione(recNuovo), -3);
        }

        public int UpdateDett(NumerazioneDoc recToModify)
        {
            return Esegui(() => GoProxy.UpdateRangeNumerazione(recToModify), -97);
        }

        public int DeleteDett(int idToDelete)
        {
            return Esegui(() => GoProxy.DeleteRangeNumerazione(idToDelete), -2);
        }
        #endregion

        #region Numeri cancellati
        public void GetNumerazioniDeletedAsync(StatoAbstractDocumento statoDoc, int anno, bool isDocElettronico, bool isVendita, bool isDocumentoTrasporto, byte tipoFattElettronica)
        {
            StartAsync(() =>
            {
                Pair[] elenco;
                if (isDocumentoTrasporto)
                    elenco = GoProxy.GetListNumerazioniDeletedDdt((int)statoDoc, anno);
                else if (isDocElettronico)
                    elenco = GoProxy.GetListNumerazioniDeletedDocElettronici((int)statoDoc, anno, tipoFattElettronica);
                else if (isVendita)
                    elenco = GoProxy.GetListNumerazioniDeletedVendita((int)statoDoc, anno);
                else
                    elenco = GoProxy.GetListNumerazioniDeleted((int)statoDoc, anno);

                if (OnGetNumerazioniDeletedCompleted != null)
                    OnGetNumerazioniDeletedCompleted(elenco);
            });
        }

        /// <summary>
        /// Date entro cui può cadere il documento che riusa il numero cancellato (numero: Key id, Value codice)
        /// </summary>
        public void GetDatesRangeForDocumentCodeAsync(int statoDoc, Pair numero, DateTime dataRiferimento, bool isDocElettronico, bool isVendita, byte tipoFattElettronica)
        {
            StartAsync(() =>
            {
                DateTime?[] range = GoProxy.GetRangeOfDatesForDocumentCode(statoDoc,
                                                                            numero != null ? Convert.ToInt32(numero.Key) : 0,
                                                                            numero != null ? numero.Value : null,
                                                                            dataRiferimento, isDocElettronico, isVendita, tipoFattElettronica);
                if (OnGetDatesRangeForDocumentCodeCompleted != null)
                    OnGetDatesRangeForDocumentCodeCompleted(range, EventArgs.Empty);
            });
        }
        #endregion
    }
}
