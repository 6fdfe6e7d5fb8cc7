/*
 * Runs each call to a CE service channel on a background task and reports each result through an
 * event, so callers subscribe and then call a public method that returns at once. Each public
 * method checks IsDisposed, takes CEProxy inside a task, calls one channel operation and hands the
 * result to a private OnEnd handler that raises the matching event. Opening the catalog takes two
 * service calls: a token request, whose result is stored in _tokenForCatalog, then a URL request
 * with that token, after which OnEndGetURL builds the address and raises OnBrowseCatalogReady.
 * Failures go to ManageException instead of being thrown, and no completion event is raised for
 * them. Events are raised on the thread running the task, not necessarily the caller's.
 */
using Mivora.Common.CommonObject;
using ObreTo.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace ObreTo.Model
{
    public class CEModel : BaseModel
    {
        #region Properties

        #region _TokenForCatalog

        /// <summary>
        /// Token from the latest token request; the URL step reads it both to request the address
        /// and to append it as the t parameter.
        /// </summary>
        private string _tokenForCatalog;
        
        #endregion

        #region OnGetInfobyTargaCompleted

        public delegate void TargainfoEventHandler(object sender, ObreTo.Utilities.TargainfoEventArgs ae);
        /// <summary>
        /// Raised with the vehicle info found for a targa, which may be null if the channel
        /// returned null.
        /// </summary>
        public event TargainfoEventHandler OnGetInfobyTargaCompleted;

        #endregion

        #region OnBrowseCatalogReady

        public delegate void BrowseCatalogEventHandler(object sender, ObreTo.Utilities.BrowseCatalogEventArgs ae);
        /// <summary>
        /// Carries both the catalog token and the absolute Uri built from it.
        /// </summary>
        public event BrowseCatalogEventHandler OnBrowseCatalogReady;

        #endregion

        #region OnGetArticlesCompleted

        public delegate void CEArticoliEventHandler(object sender, ObreTo.Utilities.CEArticoliEventArgs ae);
        public event CEArticoliEventHandler OnGetArticlesCompleted;

        #endregion

        #region OnGetArticlesSelectedCompleted

        /// <summary>
        /// The sender passed to handlers is the list of DettaglioDocumento (or null), not this
        /// model, and the EventArgs are empty.
        /// </summary>
        public event EventHandler OnGetArticlesSelectedCompleted;

        #endregion

        #endregion

        #region Methods

        #region GetInfobyTarga

        /// <summary>
        /// Looks up vehicle info for a targa in the background and reports it through
        /// OnGetInfobyTargaCompleted.
        /// </summary>
        public void GetInfobyTarga(string targa)
        {
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            ICEChannel channel = null;
                            // Status "-1" is only a starting value; the first channel call
                            // replaces the whole response.
                            CEInfoTarga response = new CEInfoTarga() { Status = "-1" };
                            var i = 0;
                            // Because i is 1 after the first pass and the loop needs i < 1, the
                            // channel is called exactly once; a null response or Status "0" would
                            // also end the loop.
                            do
                            {
                                channel = CEProxy;
                                response = channel.GetInfobyTarga(targa);
                                Session.Instance.GoLog.Debug(this, "Identificazione targa " + targa + " tentativo n°" + i);
                                i++;
                            }
                            while (response != null && "0" != response.Status && i < 1);
                            // Reached with whatever the last call returned, including null or a
                            // non-zero Status.
                            OnEndGetInfobyTarga(response);
                        }
                        catch (Exception exc)
                        {
                            // Channel or handler failures inside the task end here, so no event is
                            // raised.
                            ManageException(exc);
                        }
                    });
                }
            }
            catch (Exception exc)
            {
                // Only catches failures while starting the task, not those inside it.
                ManageException(exc);
            }
        }

        #endregion

        #region BrowseCECatalog

        /// <summary>
        /// First step of opening the catalog for a chosen brand, model and version; the result
        /// arrives later through OnBrowseCatalogReady.
        /// </summary>
        public void BrowseCECatalog(string codiceUtente, string piva, int tipoCodice, int marca, int modello, int versione, string aziende, bool canOrder)
        {
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            ICEChannel channel = null;
                            channel = CEProxy;
                            // The returned token goes to OnEndGetTokenForCatalog, which starts the
                            // URL request.
                            OnEndGetTokenForCatalog(channel.GetTokenForCatalog(codiceUtente, piva, tipoCodice, marca, modello, versione, aziende, canOrder));
                        }
                        catch (Exception exc) 
                        { 
                            ManageException(exc); 
                        }
                    });
                }
            }
            catch (Exception exc)
            {
                ManageException(exc);
            }
        }

        /// <summary>
        /// Same two-step flow as BrowseCECatalog but selected by vehicle type only, ending in the
        /// same OnBrowseCatalogReady event.
        /// </summary>
        public void BrowseCECatalogFree(string codiceUtente, string piva, int tipoVeicolo, string aziende, bool canOrder)
        {
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            ICEChannel channel = null;
                            channel = CEProxy;
                            OnEndGetTokenForCatalogFree(channel.GetTokenForCatalogFree(codiceUtente, piva, tipoVeicolo, aziende, canOrder));
                        }
                        catch (Exception exc)
                        {
                            ManageException(exc);
                        }
                    });
                }
            }
            catch (Exception exc)
            {
                ManageException(exc);
            }
        }

        #endregion

        #region GetArticles

        /// <summary>
        /// Fetches the articles for a catalog token and reports them through
        /// OnGetArticlesCompleted.
        /// </summary>
        public void GetArticles(string token)
        {
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            ICEChannel channel = null;
                            channel = CEProxy;
                            OnEndGetArticles(channel.GetArticles(token));
                        }
                        catch (Exception exc) 
                        { 
                            ManageException(exc); 
                        }
                    });
                }
            }
            catch (Exception exc)
            {
                ManageException(exc);
            }
        }

        #endregion

        #region GetArticlesSelected

        /// <summary>
        /// Fetches the document details for the selected articles and reports them through
        /// OnGetArticlesSelectedCompleted.
        /// </summary>
        public void GetArticlesSelected(string token, int brand, int model, int version, bool isFreeSearch)
        {
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            ICEChannel channel = null;
                            channel = CEProxy;
                            OnEndGetArticlesSelected(channel.GetArticlesSelected(token, brand, model, version, isFreeSearch));
                        }
                        catch (Exception exc)
                        {
                            ManageException(exc);
                        }
                    });
                }
            }
            catch (Exception exc)
            {
                ManageException(exc);
            }
        }

        #endregion

        #region End

        /// <summary>
        /// Raises the lookup event only when there are subscribers.
        /// </summary>
        private void OnEndGetInfobyTarga(CEInfoTarga response)
        {
            try
            { 
                if (OnGetInfobyTargaCompleted != null)
                    OnGetInfobyTargaCompleted(this, new Utilities.TargainfoEventArgs(response));
            }
            catch (Exception exc)
            {
                ManageException(exc);
            }
        }

        /// <summary>
        /// Stores the token and starts the URL request. An empty token throws here; a null token
        /// fails on Length. Both go to ManageException, so the URL is never requested.
        /// </summary>
        private void OnEndGetTokenForCatalog(string token)
        {
            try
            {
                _tokenForCatalog = token;
                if (_tokenForCatalog.Length == 0) { throw new Exception("WARNING: Missing Token for Catalog"); }

                // Runs as a second background task, after the token task has finished its call.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        ICEChannel channel = null;
                        channel = CEProxy;
                        // Reads the field rather than the parameter, so another token stored in
                        // the meantime would be the one used.
                        OnEndGetURL(channel.GetURL(_tokenForCatalog));
                    }
                    catch (Exception exc) 
                    {
                        ManageException(exc); 
                    }
                });
            }
            catch (Exception exc)
            {
                ManageException(exc);
            }
        }

        /// <summary>
        /// Same as OnEndGetTokenForCatalog, for tokens from the vehicle-type request.
        /// </summary>
        private void OnEndGetTokenForCatalogFree(string token)
        {
            try
            {
                _tokenForCatalog = token;
                if (_tokenForCatalog.Length == 0) { throw new Exception("WARNING: Missing Token for Catalog"); }

                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        ICEChannel channel = null;
                        channel = CEProxy;
                        OnEndGetURL(channel.GetURL(_tokenForCatalog));
                    }
                    catch (Exception exc) 
                    {
                        ManageException(exc); 
                    }
                });
            }
            catch (Exception exc)
            {
                ManageException(exc);
            }
        }
        
        /// <summary>
        /// Builds the catalog address from the URL and the stored token. For example, URL U and
        /// token T give "U?t=T" for an Italian culture, and "U?t=T&amp;l=ENU" for English (United
        /// States), whose three-letter Windows name is ENU.
        /// </summary>
        private void OnEndGetURL(string url)
        {
            try
            {
                if (url.Length == 0) { throw new Exception("WARNING: Missing URL for Catalog"); }
                var urlCompl = url + "?t=" + _tokenForCatalog;
                if (!"ITA".Equals(Session.Instance.CurrentCulture.ThreeLetterWindowsLanguageName))
                    urlCompl += "&l=" + Session.Instance.CurrentCulture.ThreeLetterWindowsLanguageName;
                // UriKind.Absolute makes a relative or malformed URL throw, so the event is
                // skipped and ManageException runs.
                var uri = new Uri(urlCompl, UriKind.Absolute);

                if (OnBrowseCatalogReady != null)
                    OnBrowseCatalogReady(this, new Utilities.BrowseCatalogEventArgs(_tokenForCatalog, uri));
            }
            catch (Exception exc)
            {
                ManageException(exc);
            }
        }

        private void OnEndGetArticles(CEArticolo[] result)
        {
            try
            {
                // A null result is passed on as a null list, not an empty one.
                List<CEArticolo> list = null;
                if (result != null)
                    list = result.ToList<CEArticolo>();
                if (OnGetArticlesCompleted != null)
                    OnGetArticlesCompleted(this, new Utilities.CEArticoliEventArgs(list));
            }
            catch (Exception exc)
            {
                ManageException(exc);
            }
        }

        private void OnEndGetArticlesSelected(DettaglioDocumento[] result)
        {
            try
            {
                List<DettaglioDocumento> list = null;
                if (result != null)
                    list = result.ToList<DettaglioDocumento>();
                // The list is passed as the sender, so handlers must cast sender to read it.
                if (OnGetArticlesSelectedCompleted != null)
                    OnGetArticlesSelectedCompleted(list, new EventArgs());
            }
            catch (Exception exc)
            {
                // Unlike the other handlers, this one also writes the exception to the trace log
                // before handling it.
                Session.Instance.GoLog.Trace(this, exc);
                ManageException(exc);
            }
        }

        #endregion

        #endregion

    }
}
