/*
 * Reads and edits document numbering ranges and the deleted numbers that can be reused, through
 * the channel returned by GoProxy. Reads run on tasks started with Task.Factory.StartNew and
 * report back through events. The two range lists pass through private callbacks that turn a null
 * array into an empty list, while the deleted-number and date-range results go straight to their
 * events. Writes are synchronous and return the service's integer outcome, a ProxyErrorCode value
 * when the model is already disposed, or -1 when the call throws. A failing read goes to
 * ManageException and its event is not raised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Mivora.Common.CommonObject;
using ObreTo.Utilities;

namespace ObreTo.Model
{
    /// <summary>
    /// Numerazioni dei documenti: range di numerazione e numeri cancellati da riutilizzare
    /// </summary>
    public class NumerazioniModel : BaseModel
    {
        /// <summary>
        /// Raised by OnEndGetNumerazioniDoc with the model as sender and a list that is never null.
        /// </summary>
        public event NumerazioniEventHandler OnGetElencoCompleted;

        public delegate void NumerazioniEventHandler(object sender, NumerazioniEventArgs pe);

        /// <summary>
        /// Raised by OnEndGetDettagliNumerazione; as with the main list, an absent server result
        /// arrives as an empty list.
        /// </summary>
        public event DettNumerazEventHandler OnGetElencoDettCompleted;

        public delegate void DettNumerazEventHandler(object sender, DettNumerazEventArgs pe);

        /// <summary>
        /// Numeri cancellati (Key: id, Value: codice del documento)
        /// </summary>
        public event NumerazioniDeletedEventHandler OnGetNumerazioniDeletedCompleted;

        /// <summary>
        /// Carries only the array with no sender, and the array reaches subscribers exactly as the
        /// service returned it, without a null check.
        /// </summary>
        public delegate void NumerazioniDeletedEventHandler(Pair[] nd);

        /// <summary>
        /// Il sender è il DateTime?[] con la data minima e la data massima utilizzabili per il numero scelto
        /// </summary>
        public event EventHandler OnGetDatesRangeForDocumentCodeCompleted;

        #region Numerazioni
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
                            // The callback raises the event from within this task, so subscribers
                            // may run off the caller's thread.
                            OnEndGetNumerazioniDoc(channel.GetNumerazioniDoc());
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

        public void GetDettNumerazAsync(string codice)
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
                            // The code selects which numbering the details belong to; it is passed
                            // to the service unchanged.
                            OnEndGetDettagliNumerazione(channel.GetDettagliNumerazione(codice));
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

        private void OnEndGetNumerazioniDoc(NumerazioneDoc[] elencoTmp)
        {
            try
            {
                // The null check sits in the callback, so subscribers never need to test the list
                // for null; an empty list means nothing came back.
                if (OnGetElencoCompleted != null)
                    OnGetElencoCompleted(this, new NumerazioniEventArgs(elencoTmp != null ? elencoTmp.ToList() : new List<NumerazioneDoc>()));
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        private void OnEndGetDettagliNumerazione(NumerazioneDoc[] elencoTmp)
        {
            try
            {
                if (OnGetElencoDettCompleted != null)
                    OnGetElencoDettCompleted(this, new DettNumerazEventArgs(elencoTmp != null ? elencoTmp.ToList() : new List<NumerazioneDoc>()));
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        public int AddNewDett(NumerazioneDoc recNuovo)
        {
            // Returned unchanged if the model is disposed; a thrown call returns -1 instead, and
            // any other value comes from InsertRangeNumerazione.
            var esito = (int)ProxyErrorCode.ErrUpdateData;
            IGoManagementChannel channel = null;

            if (IsDisposed) return esito;

            try
            {
                channel = GoProxy;
                esito = channel.InsertRangeNumerazione(recNuovo);
            }
            catch (Exception ex)
            {
                ManageException(ex);
                return -1;
            }
            return esito;
        }

        public int UpdateDett(NumerazioneDoc recToModify)
        {
            // Each write method starts from a different ProxyErrorCode, here ErrSistem, used only
            // for the disposed case.
            var esito = (int)ProxyErrorCode.ErrSistem;
            IGoManagementChannel channel = null;

            if (IsDisposed) return esito;

            try
            {
                channel = GoProxy;
                esito = channel.UpdateRangeNumerazione(recToModify);
            }
            catch (Exception ex)
            {
                ManageException(ex);
                return -1;
            }
            return esito;
        }

        public int DeleteDett(int idToDelete)
        {
            // ErrDeleteNoData is what a disposed model reports; a failed call reports -1, so
            // callers see two distinct failure values.
            var esito = (int)ProxyErrorCode.ErrDeleteNoData;
            IGoManagementChannel channel = null;

            if (IsDisposed) return esito;

            try
            {
                channel = GoProxy;
                esito = channel.DeleteRangeNumerazione(idToDelete);
            }
            catch (Exception ex)
            {
                ManageException(ex);
                return -1;
            }
            return esito;
        }
        #endregion

        #region Numeri cancellati
        /// <summary>
        /// Fetches the deleted numbers of one document state and year. statoDoc goes to the service
        /// as its int value, and tipoFattElettronica is used only in the electronic-document
        /// branch.
        /// </summary>
        public void GetNumerazioniDeletedAsync(StatoAbstractDocumento statoDoc, int anno, bool isDocElettronico, bool isVendita, bool isDocumentoTrasporto, byte tipoFattElettronica)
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
                            Pair[] elenco;
                            // The flags are tested in order and the first true one wins: with
                            // isDocumentoTrasporto and isDocElettronico both true, only the
                            // transport-document list is fetched; with all three false, the
                            // generic list is used.
                            if (isDocumentoTrasporto)
                                elenco = channel.GetListNumerazioniDeletedDdt((int)statoDoc, anno);
                            else if (isDocElettronico)
                                elenco = channel.GetListNumerazioniDeletedDocElettronici((int)statoDoc, anno, tipoFattElettronica);
                            else if (isVendita)
                                elenco = channel.GetListNumerazioniDeletedVendita((int)statoDoc, anno);
                            else
                                elenco = channel.GetListNumerazioniDeleted((int)statoDoc, anno);

                            // Raised only when the chosen query returns; an exception skips it
                            // after ManageException.
                            if (OnGetNumerazioniDeletedCompleted != null)
                                OnGetNumerazioniDeletedCompleted(elenco);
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

        /// <summary>
        /// Date entro cui può cadere il documento che riusa il numero cancellato (numero: Key id, Value codice)
        /// </summary>
        public void GetDatesRangeForDocumentCodeAsync(int statoDoc, Pair numero, DateTime dataRiferimento, bool isDocElettronico, bool isVendita, byte tipoFattElettronica)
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
                            // With numero null, id 0 and a null code are sent; otherwise Key is
                            // converted to int and Value is passed as the code.
                            DateTime?[] range = channel.GetRangeOfDatesForDocumentCode(statoDoc,
                                                                                        numero != null ? Convert.ToInt32(numero.Key) : 0,
                                                                                        numero != null ? numero.Value : null,
                                                                                        dataRiferimento, isDocElettronico, isVendita, tipoFattElettronica);
                            // The sender is the returned array of minimum and maximum dates, as
                            // the service gave it.
                            if (OnGetDatesRangeForDocumentCodeCompleted != null)
                                OnGetDatesRangeForDocumentCodeCompleted(range, EventArgs.Empty);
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
        #endregion
    }
}
