/*
 * Lists, adds, updates and deletes warehouse categories through the GoManagement channel. The list
 * is fetched on a background task and delivered sorted through OnGetElencoCompleted. The three
 * write methods call the server synchronously and return its result code. A disposed model returns
 * a different default code in each method, and a call that throws returns -1.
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
    /// Categorie di magazzino
    /// </summary>
    public class CategMagModel : BaseModel
    {
        public event CategMagEventHandler OnGetElencoCompleted;

        public delegate void CategMagEventHandler(Object sender, Utilities.CategMagEventArgs cea);

        public void GetElencoAsync(String pCod, String pDesc)
        {
            try
            {
                if (!IsDisposed)
                {
                    // pCod and pDesc go to the server unchanged. The result and any error are
                    // handled inside the task, so the event may run off the calling thread.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = GoProxy;
                            OnEndGetCategorieMag(channel.GetCategorieMag(pCod, pDesc));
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

        private void OnEndGetCategorieMag(Categoria[] elencoTmp)
        {
            try
            {
                // Sorted by CatDesc in ascending order; a null reply becomes an empty list, so
                // subscribers always receive a list.
                var elenco = elencoTmp != null ? elencoTmp.OrderBy(c => c.CatDesc).ToList() : new List<Categoria>();

                if (OnGetElencoCompleted != null)
                    OnGetElencoCompleted(this, new Utilities.CategMagEventArgs(elenco));
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        public int AddNew(Categoria recNuovo)
        {
            // A disposed model gets ErrUpdateData here, while Update gets ErrSistem and
            // DeleteRecord gets ErrDeleteNoData; callers that compare codes must expect a
            // different value per method.
            var esito = (int)ProxyErrorCode.ErrUpdateData;
            IGoManagementChannel channel = null;

            if (IsDisposed) return esito;

            try
            {
                channel = GoProxy;
                esito = channel.InsertCategoriaMag(recNuovo);
            }
            catch (Exception ex)
            {
                ManageException(ex);
                // The -1 returned on exception is distinct from the disposed-case code above.
                return -1;
            }
            return esito;
        }

        public int Update(Categoria recToModify)
        {
            var esito = (int)ProxyErrorCode.ErrSistem;
            IGoManagementChannel channel = null;

            if (IsDisposed) return esito;

            try
            {
                channel = GoProxy;
                esito = channel.UpdateCategoriaMag(recToModify);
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
            // ErrDeleteNoData is what a disposed model returns; a server reply passes through
            // unchanged.
            var esito = (int)ProxyErrorCode.ErrDeleteNoData;
            IGoManagementChannel channel = null;

            if (IsDisposed) return esito;

            try
            {
                channel = GoProxy;
                esito = channel.DeleteCategoriaMag(idToDelete);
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
