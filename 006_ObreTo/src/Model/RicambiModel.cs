/*
 * Loads spare-part groups for a vehicle type, and the parts for a make, model and version within a
 * catalog code and profile, through the channel from CatalogProxy. Each read runs on a task,
 * passes the server array to a private callback that turns null into an empty list, and raises its
 * event with the model as sender; a failure goes to ManageException and raises nothing.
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
    /// Ricambi del catalogo per una versione di veicolo
    /// </summary>
    public class RicambiModel : BaseModel
    {
        public event CategorieEventHandler OnGetCategorieCompleted;

        public delegate void CategorieEventHandler(object sender, CategorieEventArgs ae);

        public event ArticoliEventHandler OnGetArticoliCompleted;

        public delegate void ArticoliEventHandler(object sender, ArticoliEventArgs ae);

        /// <summary>
        /// Gruppi di ricambi per il tipo di veicolo
        /// </summary>
        public void GetCategorieAsync(int tipoVeicolo)
        {
            // Declared outside the task but assigned only inside it, so it holds the CatalogProxy
            // channel just for the running call.
            ICatalogChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    // Once the model is disposed no task starts, and OnGetCategorieCompleted never
                    // fires for this call.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            channel = CatalogProxy;
                            // tipoVeicolo is forwarded unchanged to GetGruppoRicambi.
                            OnEndGetCategorie(channel.GetGruppoRicambi(tipoVeicolo));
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
        /// Ricambi della versione nel catalogo del profilo
        /// </summary>
        public void GetArticoliAsync(int idMarca, int idModello, int idVersione, string catalogCode, AccountProfile profilo)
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
                            // The profile reaches the service as its ToString text, along with the
                            // three ids and the catalog code as given.
                            OnEndGetArticoli(channel.GetArticoliDaMarcaModelloVersioneProfilo(idMarca, idModello, idVersione, catalogCode, profilo.ToString()));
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

        private void OnEndGetCategorie(Categoria[] elencoTmp)
        {
            try
            {
                // An empty list stands for both a null and an empty server answer.
                if (OnGetCategorieCompleted != null)
                    OnGetCategorieCompleted(this, new CategorieEventArgs(elencoTmp != null ? elencoTmp.ToList() : new List<Categoria>()));
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        private void OnEndGetArticoli(Articolo[] elencoTmp)
        {
            try
            {
                // Exceptions thrown by subscribers are caught here and passed to ManageException.
                if (OnGetArticoliCompleted != null)
                    OnGetArticoliCompleted(this, new ArticoliEventArgs(elencoTmp != null ? elencoTmp.ToList() : new List<Articolo>()));
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }
        #endregion callBack
    }
}
