/*
 * Loads revenue summaries and lists of issued documents for printed summaries from the Go
 * management channel. Both public methods start a background task, call the channel and pass the
 * result to a private handler. That handler raises the matching event with the result as sender.
 * The revenue path first turns the returned Pair array into a Dictionary<string, string>.
 */
using Mivora.Common.CommonObject;
using ObreTo.Service;
using System;
namespace ObreTo.Model
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    public class StatisticaModel : BaseModel
    {
        #region Events

        /// <summary>
        /// Sender is a Dictionary&lt;string, string&gt; built from the revenue pairs, or null if
        /// building it or a subscriber failed.
        /// </summary>
        public event EventHandler OnGetFatturatoRiepilogativoCompleted;

        #endregion Events

        #region GetFatturatoRiepilogativo
        /// <summary>
        /// Ottiene il fatturato riepilogativo nel periodo indicato
        /// </summary>
        public void GetFatturatoRiepilogativo(DateTime startDate, DateTime endDate, bool includeNC)
        {
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = this.GoProxy;
                            Pair[] res;
                            // includeNC picks GetFatturatoWithNC instead of GetFatturato. The
                            // dates pass through unchanged.
                            if (includeNC == false)
                                res = channel.GetFatturato(startDate, endDate);
                            else
                                res = channel.GetFatturatoWithNC(startDate, endDate);
                            this.OnGetFatturatoRiepilogativo(res);
                        }
                        catch (Exception ex)
                        {
                            // A failed channel call ends here without raising the event.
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


        private void OnGetFatturatoRiepilogativo(Pair[] res)
        {
            try
            {

                var dic = new Dictionary<string, string>();
                // Where is evaluated lazily while dic fills, so only the first pair for each key
                // is kept. For example, [("A","1"),("A","2"),("B","3")] gives {A:1, B:3}. A null
                // res or a null key throws and lands in the catch.
                foreach (Pair t in res.Where(t => !dic.Keys.Contains(t.Key)))
                {
                    dic.Add(t.Key, t.Value);
                }
                if (this.OnGetFatturatoRiepilogativoCompleted != null)
                {
                    this.OnGetFatturatoRiepilogativoCompleted(dic, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                if (this.OnGetFatturatoRiepilogativoCompleted != null)
                    this.OnGetFatturatoRiepilogativoCompleted(null, EventArgs.Empty);
                this.ManageException(ex);
            }
        }
        #endregion

        #region GetListaDocumentiPerStampaRiepilogo
        /// <summary>
        /// Ottiene la lista dei documenti validi per la riepilogativa stampabile
        /// </summary>
        public event EventHandler OnGetDocumentiPerStampaRiepilogoCompleted;

        /// <summary>
        /// The optional flags and tipoFattElettronica are forwarded as given. When the caller omits
        /// them, their defaults are false, false and 0.
        /// </summary>
        public void GetDocumentiPerStampaRiepilogo(DateTime inizioData, DateTime fineData, int stato, bool isDocElettronico = false, bool isVendita = false, byte tipoFattElettronica = 0)
        {
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = this.GoProxy;
                            this.OnGetDocumentiPerStampaRiepilogo(channel.GetDocumentiPerStampaRiepilogativa(inizioData, fineData, stato, isDocElettronico, isVendita, tipoFattElettronica));
                        }
                        catch (Exception ex)
                        {
                            // A failed call ends here without raising the event.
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


        private void OnGetDocumentiPerStampaRiepilogo(DocumentoEmessoPerStampa[] result)
        {
            try
            {
                if (this.OnGetDocumentiPerStampaRiepilogoCompleted != null)
                    this.OnGetDocumentiPerStampaRiepilogoCompleted(result, EventArgs.Empty);

            }
            catch (Exception ex)
            {
                // No fallback raise: a throwing subscriber only reaches ManageException.
                this.ManageException(ex);
            }
        }
        #endregion
    }
}
