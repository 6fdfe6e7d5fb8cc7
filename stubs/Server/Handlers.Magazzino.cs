// Stand-in for the maker's WCF server: the named handlers of the warehouse and spare parts (the others: Handlers.cs).
//  - warehouse and spare parts: InsertOperazioneMagazzino (date and number of the movement), GetListaOperazioniMagazzino
//    (a row for each row of the movements), Insert/UpdateArticolo (the code, from the other codes; update: the id),
//    GetArticoliFromCodice (any of its codes equal), GetArticoliInMagazzino/InData and GetRicambiInMagazzino (articles in
//    the warehouse, with the last purchase price), GetArticoloWithStoricoPrezziAcq (the prices of its movement rows),
//    GetArticoliDaMarcaModelloVersione/Profilo (the catalogue's articles of the version: Articolo.IdVersione),
//    SendOrdine (the order's number), CompletedOrderQuantityForArticles (quantities already ordered for the estimate),
//    GetOperazioneMagazzinoWithScadenziario (the movement with the deadlines of its supplier and reference document number);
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
        #region Magazzino e ricambi
        /// <summary>The warehouse, spare parts and parts-dealer operations that the conventions answer wrongly; false for the others</summary>
        private bool MagazzinoRicambi(Call call, out object answer)
        {
            Func<int, object> arg = i => call.Params[i].Value;
            answer = null;
            lock (store)
                switch (call.Name)
                {
                    case "InsertOperazioneMagazzino":
                        var movimento = (OperazioneMagazzino)arg(0);
                        if (movimento.DataMovimento == DateTime.MinValue) movimento.DataMovimento = DateTime.Now;
                        answer = store.Execute(call);
                        movimento.NumeroMovimento = movimento.NumeroMovimento ?? movimento.DataMovimento.Year + "/" + movimento.Id.ToString("D6");
                        return true;
                    case "GetListaOperazioniMagazzino":
                        answer = ((OperazioneMagazzinoWithDettaglio[])store.Execute(call)).SelectMany(o => (o.Dettagli ?? new List<DettaglioOperazioneMagazzino>())
                            .Select(d => Riga(o, d))).ToArray();
                        return true;
                    case "InsertArticolo":
                    case "UpdateArticolo":
                        var articolo = (Articolo)arg(0);
                        articolo.CodiceArticolo = articolo.CodiceArticolo ?? articolo.CodiceAltroFornitore ?? articolo.CodiceOE ?? articolo.CodiceTelefonicoMivora;
                        answer = store.Execute(call);
                        if (call.Name == "UpdateArticolo" && (int)answer > 0) answer = articolo.Id;
                        return true;
                    case "GetArticoliFromCodice":
                        answer = All<Articolo>().Where(a => new[] { a.CodiceArticolo, a.CodiceOE, a.CodiceTelefonicoMivora, a.CodiceAltroFornitore }
                            .Any(c => string.Equals(c, (string)arg(0), StringComparison.OrdinalIgnoreCase))).ToArray();
                        return true;
                    case "GetArticoliInMagazzino":
                    case "GetArticoliInMagazzinoInData":
                        var inMagazzino = ((ArticoloWithPrezzoAcq[])store.Execute(call)).Where(a => a.IsInMagazzino).ToArray();
                        foreach (var a in inMagazzino)
                        {
                            a.GiacenzaInData = a.Giacenza;
                            a.PrezzoAcquisto = Acquisti(a.Id).Select(s => s.PrezzoAcquisto).LastOrDefault();
                        }
                        answer = inMagazzino;
                        return true;
                    case "GetRicambiInMagazzino":
                        answer = ((Articolo[])store.Execute(call)).Where(a => a.IsInMagazzino).ToArray();
                        return true;
                    case "GetArticoloWithStoricoPrezziAcq":
                        var storico = (ArticoloWithStoricoPrezziAcq)store.Execute(call);
                        if (storico != null) storico.PrezziDiAcquisto = Acquisti(storico.Id).ToArray();
                        answer = storico;
                        return true;
                    case "GetArticoliDaMarcaModelloVersione":
                    case "GetArticoliDaMarcaModelloVersioneProfilo":
                        answer = All<Articolo>().Where(x => x.IdVersione == (int)arg(2)).ToArray();
                        return true;
                    case "SendOrdine":
                        ((MivoraOrdine)arg(0)).NumeroOrdine = (All<MivoraOrdine>().Count() + 1).ToString("D6");
                        answer = store.Execute(call);
                        return true;
                    case "CompletedOrderQuantityForArticles":
                        var ordinati = All<MivoraOrdine>().Where(o => o.CodicePreventivo == (string)arg(1) && o.CodiceOfficina == (string)arg(2))
                            .SelectMany(o => o.Articoli ?? new MivoraArticolo[0]).ToList();
                        foreach (MivoraArticolo a in (MivoraArticolo[])arg(0))
                            a.QuantitaOrdinataPrec = ordinati.Where(o => o.Codice == a.Codice).Sum(o => o.QuantitaOrdinata);
                        answer = arg(0);
                        return true;
                    case "GetOperazioneMagazzinoWithScadenziario":
                        var conScadenze = (OperazioneMagazzinoWithScadenziario)store.Execute(call);
                        if (conScadenze != null && conScadenze.Fornitore != null)
                            conScadenze.Scadenze = All<Scadenziario>().Where(s => s.Anag != null && s.Anag.Id == conScadenze.Fornitore.Id
                                && s.ScaNrDoc == conScadenze.NumeroDocRiferimento).ToList();
                        answer = conScadenze;
                        return true;
                }
            return false;
        }

        /// <summary>The purchases of an article: the price of each of its rows in the warehouse movements, oldest first</summary>
        private IEnumerable<StoricoPrezzoAcquistoArticolo> Acquisti(int idArticolo)
        {
            return All<OperazioneMagazzino>().SelectMany(o => (o.Dettagli ?? new List<DettaglioOperazioneMagazzino>())
                    .Where(d => d.Articolo != null && d.Articolo.Id == idArticolo)
                    .Select(d => new StoricoPrezzoAcquistoArticolo { IdArticolo = idArticolo, IdOperazioneMagazzino = o.Id, PrezzoAcquisto = d.Prezzo,
                        CodiceOperazioneMagazzino = o.NumeroMovimento, DataOperazioneMagazzino = o.DataMovimento }))
                .OrderBy(s => s.DataOperazioneMagazzino).ThenBy(s => s.IdOperazioneMagazzino);
        }

        /// <summary>A row of the movements list: the movement with the data of one of its rows</summary>
        private static OperazioneMagazzinoWithDettaglio Riga(OperazioneMagazzinoWithDettaglio o, DettaglioOperazioneMagazzino d)
        {
            var riga = (OperazioneMagazzinoWithDettaglio)Store.CopyMembers(o, new OperazioneMagazzinoWithDettaglio());
            riga.Prezzo = d.Prezzo;
            if (d.Articolo == null) return riga;
            riga.CodiceReffnrArticolo = d.Articolo.CodiceArticolo;
            riga.CodiceProduttoreArticolo = d.Articolo.CodiceAltroFornitore;
            riga.DescrizioneArticolo = d.Articolo.Descrizione;
            riga.UMisura = d.Articolo.UnitaDiMisura != null ? d.Articolo.UnitaDiMisura.Codice : null;
            return riga;
        }
        #endregion
    }
}
