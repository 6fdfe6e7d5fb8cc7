// Stand-in for the maker's WCF server: the named handlers of customers and vehicles (the others: Handlers.cs).
//  - customers and vehicles: GetAnagrafiche (pCode 1 customers, 2 suppliers; bNAttivi: active only),
//    GetAnagraficheClientiFornitoriAttivi (active only), GetAnagraficheFattura (the invoice addresses of the anagrafica),
//    CheckTarga / GetVeicoloByTarga (the vehicle with that very plate: its id, else 0 / null), UpdateVeicolo (the id),
//    UpdateVeicoloClienteCessione (DataDismissione set or cleared), GetDettagliDocumentoWithTestataFromVeicoloCliente
//    (the rows of the vehicle's documents with the header's id, state and type: P preventivo, F foglio di lavoro, D document).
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
        #region Anagrafiche e veicoli
        /// <summary>The operations on customers and vehicles that the conventions answer wrongly; false for the others</summary>
        private bool AnagraficheVeicoli(Call call, out object answer)
        {
            Func<int, object> arg = i => call.Params[i].Value;
            answer = null;
            lock (store)
                switch (call.Name)
                {
                    case "GetAnagrafiche":
                        answer = ((Anagrafica[])store.Execute(call)).Where(a => (!(bool)arg(4) || a.IsAttivo)
                            && ((int)arg(5) != 1 || a.IsCliente) && ((int)arg(5) != 2 || a.IsFornitore)).ToArray();
                        return true;
                    case "GetAnagraficheClientiFornitoriAttivi":
                        answer = ((Anagrafica[])store.Execute(call)).Where(a => a.IsAttivo).ToArray();
                        return true;
                    case "GetAnagraficheFattura":
                        answer = All<AnagraficaFattura>().Where(f => f.AnaId == (int)arg(0)).ToArray();
                        return true;
                    case "CheckTarga":
                    case "GetVeicoloByTarga":
                        Veicolo v = All<Veicolo>().FirstOrDefault(x => string.Equals(x.Targa, (string)arg(0), StringComparison.OrdinalIgnoreCase));
                        answer = call.Name == "GetVeicoloByTarga" ? v : (object)(v == null ? 0 : v.Id);
                        return true;
                    case "UpdateVeicolo":
                        store.Execute(call);
                        answer = ((Veicolo)arg(0)).Id;
                        return true;
                    case "UpdateVeicoloClienteCessione":
                        VeicoloCliente vc = All<VeicoloCliente>().FirstOrDefault(x => x.Id == (int)arg(0));
                        if (vc != null) vc.DataDismissione = (bool)arg(2) ? (DateTime?)arg(1) : null;
                        answer = vc != null;
                        return true;
                    case "GetDettagliDocumentoWithTestataFromVeicoloCliente":
                        answer = All<AbstractDocumento>().Where(d => d.Veicolo != null && d.Veicolo.Id == (int)arg(0) && d.Dettagli != null)
                            .Select(d => new { Doc = d, Tipo = d is Preventivo ? "P" : !(d is DocumentoEmesso) ? null : d.Stato < 2 ? "F" : "D" })
                            .Where(x => ((bool)arg(1) && x.Tipo == "P") || ((bool)arg(2) && x.Tipo == "F") || ((bool)arg(3) && x.Tipo == "D"))
                            .SelectMany(x => x.Doc.Dettagli.Select(r =>
                            {
                                var riga = (DettaglioDocumento)Store.CopyMembers(r, new DettaglioDocumento());
                                riga.Id = x.Doc.IdTestata;
                                riga.StatoDocumento = x.Doc.Stato;
                                riga.TipoAbstractDocumento = x.Tipo;
                                return (AbstractDettaglioDocumento)riga;
                            })).ToArray();
                        return true;
                }
            return false;
        }
        #endregion
    }
}
