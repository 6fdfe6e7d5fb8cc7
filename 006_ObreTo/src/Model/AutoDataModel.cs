/*
 * Fetches workshop data over two service channels, AutoDataProxy and CatalogProxy: a maintenance
 * token with its URL, repair times for a vehicle version, and articles or operations tied to a
 * token. Each public Get method starts a background task, makes one blocking channel call inside
 * it and hands the result to a private OnEnd handler. That handler raises the matching public
 * event, passing the result as the sender argument with EventArgs.Empty. Callers subscribe before
 * calling and cast sender back to the expected type, since nothing is returned directly. A
 * disposed model starts no task, so no event follows.
 */
using Mivora.Common.CommonObject;
using ObreTo.Service;
using System;
namespace ObreTo.Model
{
    using System.Threading.Tasks;
    using System.Collections.Generic;

    public class AutoDataModel : BaseModel
    {
        #region GetTokenTagliando

        /// <summary>
        /// Raised by both GetTokenTagliando and GetAuthTagliandoFromToken. Sender is an
        /// AuthTagliando, or one with empty Token and Url when the first raise failed.
        /// </summary>
        public event EventHandler OnEndGetTokenTagliandoCompleted;

        /// <summary>
        /// Builds a RequestTagliando from the customer vehicle and the current user's workshop
        /// code, then asks the AutoData channel to authenticate it. The result reaches subscribers
        /// only through OnEndGetTokenTagliandoCompleted.
        /// </summary>
        public void GetTokenTagliando(VeicoloCliente vc, string km)
        {
            IAutoDataChannel channel = null;

            try
            {
                // A disposed model starts no task and raises no event, so a subscriber waiting for
                // completion hears nothing.
                if (!IsDisposed)
                {
                    // The task is not returned, so the caller cannot await it. The outer catch
                    // only sees failures to start the task, because the lambda catches its own
                    // exceptions.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = AutoDataProxy;
                            // vc, km and the session user are read when the task runs, not when
                            // the method is called. A null Veicolo or Versione throws here and
                            // ends in the catch below, with no completion event raised.
                            RequestTagliando req = new RequestTagliando { AnaCode = vc.Targa, AnnoImmatricolazione = (int)vc.Veicolo.AnnoImmatricolazione,CodiceMotore = vc.Veicolo.CodiceMotore, CodOff = Session.Instance.CurrentUser.CodiceOfficina,
                                Descrizione = vc.Veicolo.Versione.MarcaModelloVersione, Km = km, Marca = vc.Veicolo.Versione.IdMarca, MeseImmatricolazione = (int)vc.Veicolo.MeseImmatricolazione, Modello = vc.Veicolo.Versione.IdModello, Versione = vc.Veicolo.Versione.IdVersione}; 
                            // The authentication response goes straight to the handler, which
                            // broadcasts INTERNET_CONNECTION_OK before raising the event.
                            this.OnEndGetTokenTagliando(channel.AuthenticationTagliando(req));
                        }
                        catch (Exception ex)
                        {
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

        /// <summary>
        /// Second path to the same event. It starts from an existing token instead of vehicle data
        /// and only asks the channel for the matching URL.
        /// </summary>
        public void GetAuthTagliandoFromToken(string token)
        {
            IAutoDataChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = AutoDataProxy;
                            AuthTagliando req = new AuthTagliando { Token = token}; ;
                            // Url is looked up from the token already stored on req, so Token must
                            // be set first. The AuthTagliando passed on carries the caller's token
                            // unchanged.
                            req.Url = channel.GetUrlTagliandi(req.Token);
                            this.OnEndGetTokenTagliando(req);
                        }
                        catch (Exception ex)
                        {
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

        /// <summary>
        /// Gestisce l'evento OnEndGetTokenTagliando
        /// </summary>
        /// <param name="response"></param>
        private void OnEndGetTokenTagliando(AuthTagliando response)
        {
            try
            {
                // ok, torno al Controllore il token per la chiamata ad AutoDATA
                App.CentralMessenger.NotifyColleagues("INTERNET_CONNECTION_OK");
                // The null check covers the case with no subscribers. The response travels as
                // sender, so subscribers cast it back to AuthTagliando.
                if (this.OnEndGetTokenTagliandoCompleted != null)
                    this.OnEndGetTokenTagliandoCompleted(response, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // If the messenger notification or a subscriber throws, subscribers are raised
                // again with empty Token and Url. A handler can therefore run twice for one
                // request.
                if (this.OnEndGetTokenTagliandoCompleted != null)
                    this.OnEndGetTokenTagliandoCompleted(new AuthTagliando() { Token = string.Empty, Url = string.Empty }, EventArgs.Empty);
                this.ManageException(ex);
            }
        }

        #endregion

        #region GetTempi
        public event EventHandler OnEndGetTempiCompleted;

        /// <summary>
        /// Ottengo I Tempi Da AutoData PArtendo dal Cat
        /// </summary>
        public void GetTempi(Versione versione, string[] idPar)
        {
            IAutoDataChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = AutoDataProxy;
                            // Sends the version's brand, model and version ids together with the
                            // ids in idPar. The channel returns the times as a Dictionary<int,
                            // double>.
                            this.OnEndGetTempi(channel.GetRepairTimes(versione.IdMarca, versione.IdModello, versione.IdVersione, idPar));
                        }
                        catch (Exception ex)
                        {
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

        /// <summary>
        /// OnEndGetTempi
        /// </summary>
        private void OnEndGetTempi(Dictionary<int, double> tempi)
        {
            try
            {
                if (this.OnEndGetTempiCompleted != null)
                    this.OnEndGetTempiCompleted(tempi, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // After a subscriber throws, the second raise uses an empty dictionary, so the
                // fallback sender is never null.
                if (this.OnEndGetTempiCompleted != null) this.OnEndGetTempiCompleted(new Dictionary<int, double>(), EventArgs.Empty);
                this.ManageException(ex);
            }
        }
        #endregion

        #region GetArticoliFromToken

        /// <summary>
        /// Evento generato al termine del recupero degli articoli
        /// </summary>
        public event EventHandler OnEndGetArticlesCompleted;

        public void GetArticles(string token)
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
                            // The account profile is sent as the enum member's name, produced by
                            // ToString, alongside the token.
                            this.OnEndGetArticles(channel.GetArticoliAutodataFromTokenAndProfilo(token, Session.Instance.AccountProfileEnum.ToString()));
                        }
                        catch (Exception ex)
                        {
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

        /// <summary>
        /// Gestore dell'evento di recupero degli articoli
        /// </summary>
        private void OnEndGetArticles(Articolo[] response)
        {
            try
            {
                if (this.OnEndGetArticlesCompleted != null)
                    this.OnEndGetArticlesCompleted(response, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                if (this.OnEndGetArticlesCompleted != null)
                    this.OnEndGetArticlesCompleted(new Articolo[] { }, EventArgs.Empty);
                this.ManageException(ex);
            }
        }
        #endregion
        #region GetOperationsFromToken

        /// <summary>
        /// Evento generato al termine del recupero delle operazioni
        /// </summary>
        public event EventHandler OnEndGetOperationsCompleted;

        public void GetOperations(string token)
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
                            // Same flow as GetArticles but without the account profile. The result
                            // is also an Articolo array.
                            this.OnEndGetOperations(channel.GetOperationsAutodataFromToken(token));
                        }
                        catch (Exception ex)
                        {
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

        /// <summary>
        /// Gestore dell'evento di recupero delle operazioni
        /// </summary>
        private void OnEndGetOperations(Articolo[] response)
        {
            try
            {
                if (this.OnEndGetOperationsCompleted != null)
                    this.OnEndGetOperationsCompleted(response, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                if (this.OnEndGetOperationsCompleted != null)
                    this.OnEndGetOperationsCompleted(new Articolo[] { }, EventArgs.Empty);
                this.ManageException(ex);
            }
        }
        #endregion
    }
}
