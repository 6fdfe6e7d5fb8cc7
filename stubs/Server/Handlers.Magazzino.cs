// Stand-in for the maker's WCF server: the named handlers of the warehouse and spare parts (the others: Handlers.cs).
//  - warehouse and spare parts: InsertOperazioneMagazzino (date and number of the movement), GetListaOperazioniMagazzino
//    (a row for each row of the movements: the stored article, the quantity loaded and the quantity returned),
//    GetDettagliOperazioneMagazzino (the rows with the stored article of their Articolo.Id), Insert/UpdateArticolo (the code,
//    from the other codes; update: the id), GetArticoliFromCodice (any of its codes equal), GetArticoliInMagazzino/InData
//    and GetRicambiInMagazzino (articles in the warehouse, with the last purchase price and the stock: quantities loaded
//    less those returned, InData up to that day), GetArticoloWithStoricoPrezziAcq (the prices of its movement rows),
//    GetArticoliDaMarcaModelloVersione/Profilo (the catalogue's articles of the version: Articolo.IdVersione),
//    GetGruppoRicambi (the catalogue's groups: the categories of its articles, not the warehouse categories),
//    SendOrdine (the order's number; the day it is sent is kept), GetOrdiniList (the workshop's orders sent in the period),
//    CompletedOrderQuantityForArticles (quantities already ordered for the estimate),
//    GetOperazioneMagazzinoWithScadenziario (the movement with the deadlines of its supplier and reference document number).
//  A return to the supplier is a return note (DocumentoTrasporto BolleReso) whose rows name the load (IdCaricoMagazzino)
//  and the article's code; the quantity returned goes to the load's rows of that article in their order.
using System;
using System.Collections.Generic;
using System.Linq;
using Mivora.Common.CommonObject;

namespace ObreTo.Server
{
    public partial class Handlers
    {
        #region Magazzino e ricambi
        /// <summary>The day each order was sent, by its number</summary>
        private readonly Dictionary<string, DateTime> ordiniInviati = new Dictionary<string, DateTime>();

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
                    case "GetDettagliOperazioneMagazzino":
                        var righe = ((DettaglioOperazioneMagazzino[])store.Execute(call)).Select(d => (DettaglioOperazioneMagazzino)Store.CopyMembers(d, new DettaglioOperazioneMagazzino())).ToArray();
                        foreach (var d in righe) d.Articolo = Salvato(d.Articolo);
                        answer = righe;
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
                        DateTime alGiorno = call.Params.Count > 0 ? ((DateTime)arg(0)).Date.AddDays(1).AddTicks(-1) : DateTime.MaxValue;
                        var inMagazzino = store.Query(typeof(ArticoloWithPrezzoAcq), true).Select(h => (ArticoloWithPrezzoAcq)h.Entity).Where(a => a.IsInMagazzino).ToList();
                        foreach (var a in inMagazzino)
                        {
                            a.Giacenza = Giacenza(a.Id, DateTime.MaxValue);
                            a.GiacenzaInData = Giacenza(a.Id, alGiorno);
                            a.PrezzoAcquisto = Acquisti(a.Id).Select(s => s.PrezzoAcquisto).LastOrDefault();
                        }
                        answer = inMagazzino.Where(a => call.Params.Count < 2 || !(bool)arg(1) || a.GiacenzaInData > 0).ToArray();
                        return true;
                    case "GetRicambiInMagazzino":
                        answer = ((Articolo[])store.Execute(call)).Where(a => a.IsInMagazzino).Select(a => new Articolo(a) { Giacenza = Giacenza(a.Id, DateTime.MaxValue) }).ToArray();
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
                    case "GetGruppoRicambi":
                        answer = All<Articolo>().Where(a => a.IdVersione > 0 && a.CategoriaArt != null).Select(a => a.CategoriaArt)
                            .GroupBy(c => c.CatCodice).Select(g => g.First()).ToArray();
                        return true;
                    case "SendOrdine":
                        ((MivoraOrdine)arg(0)).NumeroOrdine = (All<MivoraOrdine>().Count() + 1).ToString("D6");
                        answer = store.Execute(call);
                        ordiniInviati[((MivoraOrdine)arg(0)).NumeroOrdine] = DateTime.Today;
                        return true;
                    case "GetOrdiniList":
                        var periodo = (PeriodoEnum)arg(0);
                        DateTime dal = periodo == PeriodoEnum.UltimeTreSettimane ? DateTime.Today.AddDays(-21)
                            : DateTime.Today.AddMonths(periodo == PeriodoEnum.ultimoMese ? -1 : periodo == PeriodoEnum.UltimiDueMesi ? -2 : -3);
                        DateTime inviato;
                        answer = All<MivoraOrdine>().Where(o => o.CodiceOfficina == (string)arg(1)
                            && ordiniInviati.TryGetValue(o.NumeroOrdine ?? "", out inviato) && inviato >= dal).ToArray();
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

        /// <summary>The stored article of a row (the row keeps the article as it was sent)</summary>
        private Articolo Salvato(Articolo articolo)
        {
            return articolo == null ? null : All<Articolo>().FirstOrDefault(a => a.Id == articolo.Id) ?? articolo;
        }

        /// <summary>The stock of an article at a moment: the quantities loaded up to then, less those returned up to then</summary>
        private decimal Giacenza(int idArticolo, DateTime al)
        {
            return All<OperazioneMagazzino>().Where(o => o.DataMovimento <= al).SelectMany(o => (o.Dettagli ?? new List<DettaglioOperazioneMagazzino>())
                .Where(d => d.Articolo != null && d.Articolo.Id == idArticolo).Select(d => d.QtaCarico - Reso(o, d, al))).Sum();
        }

        /// <summary>
        /// The quantity of a load's row returned up to a moment: the rows of the return notes that name the load and the
        /// article's code, given to the load's rows of that article in their order, each up to its quantity
        /// </summary>
        private decimal Reso(OperazioneMagazzino o, DettaglioOperazioneMagazzino d, DateTime al)
        {
            Func<DettaglioOperazioneMagazzino, string> codice = r => r.Articolo == null ? null : Salvato(r.Articolo).CodiceArticolo;
            decimal reso = All<DocumentoTrasporto>().Where(t => t.TipoDDT == (byte)TipoDocumentoTrasporto.BolleReso && t.DataInsertDoc <= al)
                .SelectMany(t => t.Dettagli ?? new List<DettaglioDocumento>())
                .Where(r => r.IdCaricoMagazzino == o.Id && r.CodiceArticolo != null && r.CodiceArticolo == codice(d)).Sum(r => r.QtaArt);
            foreach (var r in (o.Dettagli ?? new List<DettaglioOperazioneMagazzino>()).Where(r => codice(r) == codice(d)))
            {
                decimal parte = Math.Min(reso, r.QtaCarico);
                if (ReferenceEquals(r, d)) return parte;
                reso -= parte;
            }
            return 0;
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
        private OperazioneMagazzinoWithDettaglio Riga(OperazioneMagazzinoWithDettaglio o, DettaglioOperazioneMagazzino d)
        {
            var riga = (OperazioneMagazzinoWithDettaglio)Store.CopyMembers(o, new OperazioneMagazzinoWithDettaglio());
            riga.Prezzo = d.Prezzo;
            riga.QtaCarico = d.QtaCarico;
            riga.QtaResa = Reso(o, d, DateTime.MaxValue);
            Articolo articolo = Salvato(d.Articolo);
            if (articolo == null) return riga;
            riga.CodiceReffnrArticolo = articolo.CodiceArticolo;
            riga.CodiceProduttoreArticolo = articolo.CodiceAltroFornitore;
            riga.DescrizioneArticolo = articolo.Descrizione;
            riga.UMisura = articolo.UnitaDiMisura != null ? articolo.UnitaDiMisura.Codice : null;
            return riga;
        }
        #endregion
    }
}
