/*
 * Reads and edits payment methods through the management service: the workshop's own methods
 * looked up with a description argument, the electronic-invoice payment codes and the
 * telematic-register payments. The three reads run on tasks and hand their arrays to private
 * callbacks that turn null into an empty list before raising the matching event; only the workshop
 * list is sorted. Insert, update and delete are synchronous and return the service's integer
 * result, a ProxyErrorCode value if the model is disposed, or -1 if the call throws.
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
            try
            {
                if (!IsDisposed)
                {
                    // The outer try only covers starting the task; errors from the service call
                    // are caught inside the lambda.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = GoProxy;
                            // pDesc goes to the service untouched; how it narrows the list is up
                            // to GetModalitaPagamento.
                            OnEndGetModalitaPagamento(channel.GetModalitaPagamento(pDesc));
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

        public void GetElencoFattElettrAsync()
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
                            // A failure here goes to ManageException, and
                            // OnGetElencoFattElettrCompleted is never raised for this call.
                            OnEndGetPagamentoFattElettronica(channel.GetPagamentoFattElettronicaList());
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

        public void GetElencoRTAsync()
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
                            // Runs independently of the other reads, so events may arrive in any
                            // order when several are started together.
                            OnEndGetPagamentiRT(channel.GetPagamentiRTList());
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

        #region callBack
        private void OnEndGetModalitaPagamento(ModalitaPagamento[] elencoTmp)
        {
            try
            {
                // Sorted here by PagDesc with the default string comparer, which is stable and
                // puts null descriptions first; for example Contanti, Bonifico arrive as Bonifico,
                // Contanti.
                var elenco = elencoTmp != null ? elencoTmp.OrderBy(p => p.PagDesc).ToList() : new List<ModalitaPagamento>();

                if (OnGetElencoCompleted != null)
                    OnGetElencoCompleted(this, new ModalitaPagamentoEventArgs(elenco));
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        private void OnEndGetPagamentoFattElettronica(Pair[] elencoTmp)
        {
            try
            {
                // The sender is the list itself, and EventArgs.Empty carries nothing.
                if (OnGetElencoFattElettrCompleted != null)
                    OnGetElencoFattElettrCompleted(elencoTmp != null ? elencoTmp.ToList() : new List<Pair>(), EventArgs.Empty);
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        private void OnEndGetPagamentiRT(ModalitaPagamentoRT[] elencoTmp)
        {
            try
            {
                // Follows the same pattern as the electronic-invoice list: no sorting, null
                // becomes an empty list, and the list is the sender.
                if (OnGetElencoRTCompleted != null)
                    OnGetElencoRTCompleted(elencoTmp != null ? elencoTmp.ToList() : new List<ModalitaPagamentoRT>(), EventArgs.Empty);
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }
        #endregion callBack

        public int AddNew(ModalitaPagamento recNuovo)
        {
            // Left as ErrUpdateData only when the model is disposed; an exception returns -1,
            // otherwise InsertPagamento's result is passed through.
            var esito = (int)ProxyErrorCode.ErrUpdateData;
            IGoManagementChannel channel = null;

            if (IsDisposed) return esito;

            try
            {
                channel = GoProxy;
                esito = channel.InsertPagamento(recNuovo);
            }
            catch (Exception ex)
            {
                ManageException(ex);
                return -1;
            }
            return esito;
        }

        public int Update(ModalitaPagamento recToModify)
        {
            // ErrSistem marks the disposed case here, which differs from the values AddNew and
            // DeleteRecord use.
            var esito = (int)ProxyErrorCode.ErrSistem;
            IGoManagementChannel channel = null;

            if (IsDisposed) return esito;

            try
            {
                channel = GoProxy;
                // The whole record goes to UpdatePagamento, and its integer outcome is returned to
                // the caller without interpretation.
                esito = channel.UpdatePagamento(recToModify);
            }
            catch (Exception ex)
            {
                ManageException(ex);
                return -1;
            }
            return esito;
        }

        public int DeleteRecord(int idToDelete)
        {
            // ErrDeleteNoData is returned when disposed, and -1 when DeletePagamento throws.
            var esito = (int)ProxyErrorCode.ErrDeleteNoData;
            IGoManagementChannel channel = null;

            if (IsDisposed) return esito;

            try
            {
                channel = GoProxy;
                esito = channel.DeletePagamento(idToDelete);
            }
            catch (Exception ex)
            {
                ManageException(ex);
                return -1;
            }
            return esito;
        }
    }
}
