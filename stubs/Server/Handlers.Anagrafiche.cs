// Stand-in for the maker's WCF server: the named handlers of customers and vehicles (the others: Handlers.cs).
//  - customers and vehicles: GetAnagrafiche (pCode 1 customers, 2 suppliers; bNAttivi: active only),
//    GetAnagraficheClientiFornitoriAttivi (active only), GetAnagraficheFattura (the invoice addresses of the anagrafica),
//    GetVeicoliClienteFromAnagrafiche (the vehicle-customer rows of those anagrafiche),
//    CheckTarga / GetVeicoloByTarga (the vehicle with that very plate: its id, else 0 / null), UpdateVeicolo (the id),
//    UpdateVeicoloClienteCessione (DataDismissione set or cleared), GetDettagliDocumentoWithTestataFromVeicoloCliente
//    (the rows of the vehicle's documents with the header's id, state and type: P preventivo, F foglio di lavoro, D document);
//  - GetInfobyTarga (the outside plate registry, which holds no plates here): not found (Status -1, found is "0");
//  - deletes refused while a row refers to what they delete: DeleteAnagrafica (a vehicle-customer row: -8), DeleteVeicolo
//    (a vehicle-customer row: -9), DeleteVeicoloCliente (a document or booking: -17), the codes of the client's Utils;
//  - customers, vehicles and vehicle-customer rows nested in other rows are the stored ones (References, see Store.cs);
//  - every answer (Completa): each Anagrafica with its main billing record (AnagraficaPrincipale, made from the card's own
//    billing data: type, name, address and town, fiscal code, VAT number) and its other invoice addresses
//    (Cliente.AnagraficheFatture); each AnagraficaFattura with the code, name and type of its anagrafica, and its address
//    (IndirizzoGeografico) even when saved without street nor town, as a stored row has one.
using System;
using System.Collections.Generic;
using System.Linq;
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
                    case "GetVeicoliClienteFromAnagrafiche":
                        answer = All<VeicoloCliente>().Where(x => x.Cliente != null && ((int[])arg(0) ?? new int[0]).Contains(x.Cliente.Id)).ToArray();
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
                    case "DeleteAnagrafica":
                    case "DeleteVeicolo":
                    case "DeleteVeicoloCliente":
                        int id = (int)arg(0);
                        bool usato = call.Name == "DeleteAnagrafica" ? All<VeicoloCliente>().Any(x => x.Cliente != null && x.Cliente.Id == id)
                            : call.Name == "DeleteVeicolo" ? All<VeicoloCliente>().Any(x => x.Veicolo != null && x.Veicolo.Id == id)
                            : All<AbstractDocumento>().Any(d => d.Veicolo != null && d.Veicolo.Id == id)
                                || All<Prenotazione>().Any(p => p.VeicoloCliente != null && p.VeicoloCliente.Id == id);
                        answer = !usato ? store.Execute(call) : call.Name == "DeleteAnagrafica" ? -8 : call.Name == "DeleteVeicolo" ? -9 : -17;
                        return true;
                    case "GetInfobyTarga":
                        answer = new CEInfoTarga { Status = "-1" };
                        return true;
                    case "GetDettagliDocumentoWithTestataFromVeicoloCliente":
                        answer = All<AbstractDocumento>().Where(d => d.Veicolo != null && d.Veicolo.Id == (int)arg(0) && d.Dettagli != null)
                            .Select(d => new { Doc = d, Tipo = d is Preventivo ? "P" : !(d is DocumentoEmesso) ? null : d.Stato < (byte)TipoDocumentoEmesso.FT ? "F" : "D" })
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

        /// <summary>The types whose instances nested in a row are the stored ones (see Store.cs)</summary>
        private static readonly Type[] References = { typeof(Anagrafica), typeof(Veicolo), typeof(VeicoloCliente) };

        /// <summary>Completes the entities of an answer: an Anagrafica with its main billing record and its other invoice
        /// addresses, an AnagraficaFattura with its address and the code, name and type of its anagrafica (the stored
        /// addresses, anagrafiche and towns read once an answer)</summary>
        private Action<object> Completa()
        {
            var fatture = new Lazy<List<AnagraficaFattura>>(() => All<AnagraficaFattura>().ToList());
            var anagrafiche = new Lazy<List<Anagrafica>>(() => All<Anagrafica>().Where(x => x.Id > 0).ToList());
            var comuni = new Lazy<List<Comune>>(() => All<Comune>().ToList());
            return entity =>
            {
                var a = entity as Anagrafica;
                if (a != null)
                {
                    a.AnagraficaPrincipale = new AnagraficaFattura
                    {
                        AnaId = a.Id, IdTipo = a.IdTipo, RagioneSociale = a.RagioneSociale, Cognome = a.Cognome, Nome = a.Nome,
                        CodiceFiscale = a.CodiceFiscale, PartitaIva = a.PartitaIva,
                        Indirizzo = new IndirizzoGeografico { Indirizzo = a.Indirizzo, Comune = ComuneDi(a, comuni) }
                    };
                    if (a.Cliente == null) a.Cliente = new Cliente();
                    if (a.Id > 0) a.Cliente.AnagraficheFatture = fatture.Value.Where(f => f.AnaId == a.Id).ToList();
                }
                var fattura = entity as AnagraficaFattura;
                if (fattura == null) return;
                if (fattura.Indirizzo == null) fattura.Indirizzo = new IndirizzoGeografico();
                Anagrafica anagrafica = anagrafiche.Value.FirstOrDefault(x => x.Id == fattura.AnaId);
                if (anagrafica == null) return;
                fattura.CodiceAna = anagrafica.Codice;
                fattura.RagioneSocialeAna = anagrafica.RagioneSociale;
                fattura.IdTipologiaAnaPrincipale = anagrafica.IdTipo;
            };
        }

        /// <summary>The town of the anagrafica: the stored one with its name (and CAP), else one made from the card's town, CAP and province</summary>
        private static Comune ComuneDi(Anagrafica a, Lazy<List<Comune>> comuni)
        {
            if (string.IsNullOrWhiteSpace(a.Comune)) return null;
            return comuni.Value.FirstOrDefault(c => string.Equals(c.ComuneCitta, a.Comune, StringComparison.OrdinalIgnoreCase)
                    && (string.IsNullOrEmpty(a.Cap) || c.CodicePostale == a.Cap))
                ?? new Comune { ComuneCitta = a.Comune, ComuneCAP = a.Cap, ComuneProv = new Provincia { Sigla = a.Provincia } };
        }
        #endregion
    }
}
