using System;
using System.Collections.Generic;
using System.Linq;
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
            StartAsync(() =>
            {
                Marca[] elenco = CatalogProxy.GetListaMarche();
                if (OnGetMarcheCompleted != null)
                    OnGetMarcheCompleted(this, new MarcheEventArgs(elenco != null ? elenco.ToList() : new List<Marca>()));
            });
        }

        public void GetModelli(int idMarca)
        {
            StartAsync(() =>
            {
                Modello[] elenco = CatalogProxy.GetModelliDaMarca(idMarca);
                if (OnGetModelliCompleted != null)
                    OnGetModelliCompleted(this, new ModelliEventArgs(elenco != null ? elenco.ToList() : new List<Modello>()));
            });
        }

        public void GetVersioni(int idMarca, int idModello)
        {
            StartAsync(() =>
            {
                Versione[] elenco = CatalogProxy.GetVersioniDaModelloMarca(idMarca, idModello);
                if (OnGetVersioniCompleted != null)
                    OnGetVersioniCompleted(this, new VersioniEventArgs(elenco != null ? elenco.ToList() : new List<Versione>()));
            });
        }
    }
}
