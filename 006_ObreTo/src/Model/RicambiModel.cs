using System;
using System.Collections.Generic;
using System.Linq;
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
            StartAsync(() =>
            {
                Categoria[] elenco = CatalogProxy.GetGruppoRicambi(tipoVeicolo);
                if (OnGetCategorieCompleted != null)
                    OnGetCategorieCompleted(this, new CategorieEventArgs(elenco != null ? elenco.ToList() : new List<Categoria>()));
            });
        }

        /// <summary>
        /// Ricambi della versione nel catalogo del profilo
        /// </summary>
        public void GetArticoliAsync(int idMarca, int idModello, int idVersione, string catalogCode, AccountProfile profilo)
        {
            StartAsync(() =>
            {
                Articolo[] elenco = CatalogProxy.GetArticoliDaMarcaModelloVersioneProfilo(idMarca, idModello, idVersione, catalogCode, profilo.ToString());
                if (OnGetArticoliCompleted != null)
                    OnGetArticoliCompleted(this, new ArticoliEventArgs(elenco != null ? elenco.ToList() : new List<Articolo>()));
            });
        }
    }
}
