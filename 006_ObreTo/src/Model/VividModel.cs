/*
 * Fetches Vivid maintenance data in the background and hands the results to subscribers through
 * events. Each Get...Async method checks IsDisposed and starts a task. The task takes a proxy from
 * the base model, calls the service with the workshop code of Session's current user and passes
 * the returned array to its OnEnd callback. The callbacks turn a null array into an empty list
 * before raising the completed event, so subscribers always receive a list. An exception in the
 * call or in a subscriber goes to ManageException, and no completed event is raised for that
 * request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Mivora.Common.CommonObject;
using ObreTo.Service;
using ObreTo.Utilities;

namespace ObreTo.Model
{
    /// <summary>
    /// Manutenzione Vivid della versione: i tagliandi del suo numero TecDoc, le operazioni di un tagliando
    /// e gli articoli del catalogo da abbinare alle operazioni
    /// </summary>
    public class VividModel : BaseModel
    {
        /// <summary>
        /// Raised from the thread that runs the task, which need not be the caller's thread, so
        /// handlers that touch the UI must marshal to it themselves.
        /// </summary>
        public event TagliandiEventHandler OnGetTagliandiCompleted;

        public delegate void TagliandiEventHandler(object sender, TagliandiEventArgs te);

        public event OperazioniTagliandoEventHandler OnGetOperazioniCompleted;

        public delegate void OperazioniTagliandoEventHandler(object sender, OperazioniTagliandoEventArgs oe);

        public event ArticoliEventHandler OnGetArticoliTagliandoCompleted;

        public delegate void ArticoliEventHandler(object sender, ArticoliEventArgs ae);

        /// <summary>
        /// Tagliandi previsti da Vivid per il numero TecDoc della versione
        /// </summary>
        public void GetTagliandiAsync(int idTecDoc)
        {
            IVividChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    // The method returns before the service answers. This outer try only covers
                    // starting the task; failures inside the call are caught by the inner try.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = VividProxy;
                            // A null CurrentUser throws here and ends in ManageException. The
                            // language is sent as a two-letter code, for example it for the
                            // culture it-IT.
                            OnEndGetTagliandi(channel.GetTagliandi(Session.Instance.CurrentUser.CodiceOfficina, idTecDoc, Session.Instance.CurrentCulture.TwoLetterISOLanguageName));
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
        /// Operazioni del tagliando scelto
        /// </summary>
        public void GetOperazioniAsync(int idTecDoc, int idTagliando)
        {
            IVividChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = VividProxy;
                            // Sends the same arguments as the tagliandi request, with idTagliando
                            // passed after the language.
                            OnEndGetOperazioni(channel.GetTask(Session.Instance.CurrentUser.CodiceOfficina, idTecDoc, Session.Instance.CurrentCulture.TwoLetterISOLanguageName, idTagliando));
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
        /// Articoli del catalogo per il tagliando della versione, nel profilo dell'utente
        /// </summary>
        public void GetArticoliTagliandoAsync(Versione versione)
        {
            ICatalogChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = CatalogProxy;
                            // The profile is sent as the enum name, which Session reports as ND
                            // when no user is logged in or the stored profile does not parse. A
                            // null versione throws and ends in ManageException.
                            OnEndGetArticoliTagliando(channel.GetArticoliTagliandoProfilo(versione.IdMarca, versione.IdModello, versione.IdVersione, Session.Instance.AccountProfileEnum.ToString()));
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
        private void OnEndGetTagliandi(Tagliando[] elencoTmp)
        {
            try
            {
                // If no one has subscribed, the result is dropped.
                if (OnGetTagliandiCompleted != null)
                    OnGetTagliandiCompleted(this, new TagliandiEventArgs(elencoTmp != null ? elencoTmp.ToList() : new List<Tagliando>()));
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        /// <summary>
        /// Follows the same null-to-empty rule as OnEndGetTagliandi.
        /// </summary>
        private void OnEndGetOperazioni(OperazioneTagliando[] elencoTmp)
        {
            try
            {
                if (OnGetOperazioniCompleted != null)
                    OnGetOperazioniCompleted(this, new OperazioniTagliandoEventArgs(elencoTmp != null ? elencoTmp.ToList() : new List<OperazioneTagliando>()));
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        /// <summary>
        /// Follows the same null-to-empty rule as OnEndGetTagliandi.
        /// </summary>
        private void OnEndGetArticoliTagliando(Articolo[] elencoTmp)
        {
            try
            {
                if (OnGetArticoliTagliandoCompleted != null)
                    OnGetArticoliTagliandoCompleted(this, new ArticoliEventArgs(elencoTmp != null ? elencoTmp.ToList() : new List<Articolo>()));
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }
        #endregion callBack
    }
}
