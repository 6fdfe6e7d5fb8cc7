using System;
using System.Collections.Generic;
using System.Linq;
using Mivora.Common.CommonObject;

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
            StartAsync(() =>
            {
                Categoria[] elenco = GoProxy.GetCategorieMag(pCod, pDesc);
                if (OnGetElencoCompleted != null)
                    OnGetElencoCompleted(this, new Utilities.CategMagEventArgs(elenco != null ? elenco.OrderBy(c => c.CatDesc).ToList() : new List<Categoria>()));
            });
        }

        public int AddNew(Categoria recNuovo)
        {
            return Esegui(() => GoProxy.InsertCategoriaMag(recNuovo), -3);
        }

        public int Update(Categoria recToModify)
        {
            return Esegui(() => GoProxy.UpdateCategoriaMag(recToModify), -97);
        }

        public int DeleteRecord(int idToDelete)
        {
            return Esegui(() => GoProxy.DeleteCategoriaMag(idToDelete), -2);
        }
    }
}
