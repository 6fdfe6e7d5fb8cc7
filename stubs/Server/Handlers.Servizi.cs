// Stand-in for the maker's WCF server: the named handlers of the outside services (the others: Handlers.cs).
//  - AutoData maintenance: AuthenticationTagliando (a token and the page's address for the request), GetArticoliAutodata-
//    FromTokenAndProfilo / GetOperationsAutodataFromToken (the catalogue's articles of the token's version: the parts, or
//    the maintenance operations - CategoriaDescrizione "maintenanceActivity").
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Mivora.Common.CommonObject;

namespace ObreTo.Server
{
    public partial class Handlers
    {
        #region Servizi esterni
        private readonly Dictionary<string, RequestTagliando> tagliandi = new Dictionary<string, RequestTagliando>();

        /// <summary>The outside services' operations (AutoData maintenance) that the conventions answer wrongly; false for the others</summary>
        private bool Servizi(Call call, out object answer)
        {
            Func<int, object> arg = i => call.Params[i].Value;
            answer = null;
            lock (store)
                switch (call.Name)
                {
                    case "AuthenticationTagliando":
                        string token = Guid.NewGuid().ToString("N");
                        tagliandi[token] = (RequestTagliando)arg(0);
                        answer = new AuthTagliando { Token = token, Url = StandIn.BaseAddress + "AutoData/Tagliando?token=" + token };
                        return true;
                    case "GetArticoliAutodataFromTokenAndProfilo":
                    case "GetOperationsAutodataFromToken":
                        RequestTagliando richiesta;
                        tagliandi.TryGetValue((string)arg(0), out richiesta);
                        answer = All<Articolo>().Where(a => richiesta != null && a.IdVersione == richiesta.Versione
                            && ("maintenanceActivity" == a.CategoriaDescrizione) == (call.Name == "GetOperationsAutodataFromToken")).ToArray();
                        return true;
                }
            return false;
        }
        #endregion
    }
}
