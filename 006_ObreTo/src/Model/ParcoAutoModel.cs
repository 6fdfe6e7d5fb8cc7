/*
 * Loads the vehicle catalog in three levels, makes, models of a make and versions of a make and
 * model, through the channel from CatalogProxy rather than the management one. Each read runs on
 * its own task and passes the server array to a private callback that turns null into an empty
 * list and raises the matching event with the model as sender. The lookups take the ids as given:
 * nothing here checks that they belong to a make or model loaded before.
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
    /// Marche, modelli e versioni dei veicoli del catalogo
    /// </summary>
    public class ParcoAutoModel : BaseModel
    {
        public event MarcheEventHandler OnGetMarcheCompleted;

        public delegate void MarcheEventHandler(object sender, MarcheEventArgs ae);

        public event ModelliEventHandler OnGetModelliCompleted;

        public delegate void ModelliEventHandler(object sender, ModelliEventArgs ae);

        public event VersioniEventHandler OnGetVersioniCompleted;

        public delegate void VersioniEventHandler(object sender, VersioniEventArgs ae);

        public void GetMarche()
        {
            try
            {
                if (!IsDisposed)
                {
                    // Outside the lambda the try only guards starting the task; once the model is
                    // disposed nothing starts and no event follows.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = CatalogProxy;
                            // A failure in GetListaMarche goes to ManageException, and
                            // OnGetMarcheCompleted is not raised.
                            OnEndGetMarche(channel.GetListaMarche());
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

        public void GetModelli(int idMarca)
        {
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = CatalogProxy;
                            // idMarca is captured by the lambda and sent unchanged to
                            // GetModelliDaMarca.
                            OnEndGetModelli(channel.GetModelliDaMarca(idMarca));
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

        public void GetVersioni(int idMarca, int idModello)
        {
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = CatalogProxy;
                            // GetVersioniDaModelloMarca receives both ids together, make first and
                            // then model.
                            OnEndGetVersioni(channel.GetVersioniDaModelloMarca(idMarca, idModello));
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

        private void OnEndGetMarche(Marca[] elencoTmp)
        {
            try
            {
                // Subscribers receive a list that is never null; an empty list covers both a null
                // and an empty server answer.
                if (OnGetMarcheCompleted != null)
                    OnGetMarcheCompleted(this, new MarcheEventArgs(elencoTmp != null ? elencoTmp.ToList() : new List<Marca>()));
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        private void OnEndGetModelli(Modello[] elencoTmp)
        {
            try
            {
                // Called from within the task, so the event may reach subscribers off the caller's
                // thread.
                if (OnGetModelliCompleted != null)
                    OnGetModelliCompleted(this, new ModelliEventArgs(elencoTmp != null ? elencoTmp.ToList() : new List<Modello>()));
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        private void OnEndGetVersioni(Versione[] elencoTmp)
        {
            try
            {
                // Uses the same conversion as the other callbacks; the surrounding catch also
                // catches exceptions thrown by subscribers.
                if (OnGetVersioniCompleted != null)
                    OnGetVersioniCompleted(this, new VersioniEventArgs(elencoTmp != null ? elencoTmp.ToList() : new List<Versione>()));
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        #endregion callBack
    }
}
