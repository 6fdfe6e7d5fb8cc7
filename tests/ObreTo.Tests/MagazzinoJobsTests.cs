using System;
using System.Collections.Generic;
using System.Linq;
using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Server;
using ObreTo.Service;
using ObreTo.Utilities;
using ProxyClient;
using Xunit;

namespace ObreTo.Tests
{
    /// <summary>Warehouse and spare parts: the Models their screens call, as the ViewModels call them</summary>
    [Collection("Server")]
    public class MagazzinoJobsTests
    {
        /// <summary>
        /// Looks articles up by code with both flags false and returns the event's list. Test
        /// Articolo_PerCodice shows an exact code or OE code matching, and a partial code finding
        /// nothing.
        /// </summary>
        private static List<Articolo> DaCodice(MagazzinoModel model, string codice)
        {
            // The handler is attached before the async call starts, so a completion that arrives
            // quickly is not missed.
            return Wait.For<List<Articolo>>(done =>
            {
                model.OnGetArticoliFromCodCompleted += (s, e) => done(e.Elenco);
                model.GetArticoloFromCodiceAsync(codice, false, false);
            });
        }

        /// <summary>
        /// An article saved as UCMagazzinoArticolo saves it and hands it back to the load's row: with its id, without the
        /// code the server gives it
        /// </summary>
        private static Articolo NuovoArticolo(MagazzinoModel model, string codice, string descrizione)
        {
            // The code goes in CodiceAltroFornitore, not CodiceArticolo; the rows read back later
            // show it as CodiceArticolo ("FO-100"). IsInMagazzino marks it as stock: compare
            // SP-601 below, inserted without it and not listed among the warehouse parts.
            var articolo = new Articolo { CodiceAltroFornitore = codice, Descrizione = descrizione, IsInMagazzino = true };
            // InsertArticolo returns the new id, which the article keeps so later loads, updates
            // and deletes can refer to it.
            articolo.Id = model.InsertArticolo(articolo);
            // An id of 0 or less fails the calling test here, before any row uses the article.
            Assert.True(articolo.Id > 0);
            return articolo;
        }

        /// <summary>A load with rows (article, price, quantity), saved as UCMagazzinoOperazione saves it</summary>
        private static OperazioneMagazzino Carico(MagazzinoModel model, string fornitore, params object[] righe)
        {
            // A new supplier record is made on every call, even with the same name: the two
            // "Ricambi Nord" loads belong to different suppliers.
            var f = new Anagrafica { RagioneSociale = fornitore, IsFornitore = true };
            StandIn.Data.Insert(f);
            // The document number is built from f.Id, so the Insert above must already have set
            // it; each load gets a distinct number such as "DDT 12".
            var op = new OperazioneMagazzino { Fornitore = f, NumeroDocRiferimento = "DDT " + f.Id, Dettagli = new List<DettaglioOperazioneMagazzino>() };
            // Rows come in triples of article, price and quantity. (filtro, 10m, 1m, pastiglie,
            // 20m, 4m) gives two rows. Prices and quantities must be decimal literals (10m),
            // because unboxing an int as decimal throws. A count that is not a multiple of 3 runs
            // past the array.
            for (int i = 0; i < righe.Length; i += 3)
                op.Dettagli.Add(new DettaglioOperazioneMagazzino { Articolo = (Articolo)righe[i], Prezzo = (decimal)righe[i + 1], QtaCarico = (decimal)righe[i + 2] });
            // Returns the operation as the model saved it, with the id and movement date the tests
            // read.
            return model.InsertOperazioneMagazzino(op);
        }

        /// <summary>
        /// Reads one row per loaded article for movements between dal and al. An idFornitore of 0
        /// returns every supplier, as the second test shows.
        /// </summary>
        private static List<OperazioneMagazzinoWithDettaglio> Lista(MagazzinoModel model, DateTime dal, DateTime al, int idFornitore)
        {
            return Wait.For<List<OperazioneMagazzinoWithDettaglio>>(done =>
            {
                model.OnGetOperazioniMagazzinoWithDettaglioCompleted += (s, e) => done(e.Elenco);
                model.GetOperazioniMagazzinoWithDettaglioAsync(dal, al, idFornitore);
            });
        }

        /// <summary>
        /// Reads the rows of one operation; a deleted operation gives an empty list.
        /// </summary>
        private static List<DettaglioOperazioneMagazzino> Righe(MagazzinoModel model, int idOperazione)
        {
            return Wait.For<List<DettaglioOperazioneMagazzino>>(done =>
            {
                model.OnGetDettagliOperazioneMagazzinoCompleted += (s, e) => done(e.Elenco);
                model.GetDettagliOperazioneMagazzinoAsync(idOperazione);
            });
        }

        [Fact]
        public void UCMagazzinoOperazione_CaricoConLeSueRighe_SiLeggeSiModificaSiElimina()
        {
            using (var model = new MagazzinoModel())
            {
                // Two articles: one goes into both loads, the other only into the first.
                Articolo filtro = NuovoArticolo(model, "FO-100", "Filtro olio"), pastiglie = NuovoArticolo(model, "PA-200", "Pastiglie");
                // The first load has two rows (1 at 10, 4 at 20); the second has one row at 12.
                OperazioneMagazzino primo = Carico(model, "Ricambi Nord", filtro, 10m, 1m, pastiglie, 20m, 4m), secondo = Carico(model, "Ricambi Nord", filtro, 12m, 1m);
                // The later insert gets the higher id. The test sets no date, so the movement date
                // is today's, taken from the save.
                Assert.True(secondo.Id > primo.Id && primo.DataMovimento.Date == DateTime.Today);

                // Reads the load back by id, as the operation screen does when it opens.
                OperazioneMagazzino letto = Wait.For<OperazioneMagazzino>(done =>
                {
                    model.OnGetOperazioneMagazzinoCompleted += (s, e) => done(e.Data);
                    model.GetOperazioneMagazzinoAsync(primo.Id);
                });
                Assert.Equal(primo.NumeroDocRiferimento, letto.NumeroDocRiferimento);
                // the rows show the stored article (its code given by the server) and the quantity loaded
                List<DettaglioOperazioneMagazzino> righe = Righe(model, primo.Id);
                // Rows come back in entry order, each shown as code plus quantity with no
                // decimals: "FO-100 1".
                Assert.Equal(new[] { "FO-100 1", "PA-200 4" }, righe.Select(d => d.Articolo.CodiceArticolo + " " + d.QtaCarico.ToString("0")));

                // the ViewModel sends the rows left and the ids of the rows removed
                letto.Dettagli = righe.Take(1).ToList();
                // Only the first row (price 10) is sent, and the second row's id goes in the
                // removed list, so one row with price 10 is left.
                model.UpdateOperazioneMagazzino(letto, new[] { righe[1].Id });
                Assert.Equal(new[] { 10m }, Righe(model, primo.Id).Select(d => d.Prezzo));
                // Delete returns the number of operations removed: 1 for an existing id.
                Assert.Equal(1, model.DeleteOperazioneMagazzino(secondo.Id));
                // After the delete, its rows are gone too.
                Assert.Empty(Righe(model, secondo.Id));
            }
        }

        [Fact]
        public void UCMagazzinoListaOperazioni_UnaRigaPerArticoloCaricato_FiltrataPerDateEFornitore()
        {
            using (var model = new MagazzinoModel())
            {
                // One article in three rows, so prices (3, 4, 5) tell the rows apart.
                Articolo candela = NuovoArticolo(model, "CA-300", "Candela");
                // One load of two rows from "Ricambi Est"; the following load is from another
                // supplier.
                OperazioneMagazzino est = Carico(model, "Ricambi Est", candela, 3m, 1m, candela, 4m, 1m);
                Carico(model, "Ricambi Ovest", candela, 5m, 1m);
                // For today the range is today to today; for any other start it runs eight days
                // on. From today-9 that is today-9 to today-1, which leaves out today's loads.
                Func<DateTime, int, List<OperazioneMagazzinoWithDettaglio>> lista = (dal, idFornitore) => Lista(model, dal, dal == DateTime.Today ? dal : dal.AddDays(8), idFornitore);

                // Filtering by the Est supplier gives both of its rows, price 3 then 4, and none
                // of the Ovest row.
                List<OperazioneMagazzinoWithDettaglio> righe = lista(DateTime.Today, est.Fornitore.Id);
                Assert.Equal(new[] { "CA-300 Candela 3 Ricambi Est", "CA-300 Candela 4 Ricambi Est" },
                    righe.Select(r => r.CodiceReffnrArticolo + " " + r.DescrizioneArticolo + " " + r.Prezzo.ToString("0") + " " + r.Fornitore.RagioneSociale));
                // every supplier: the latest movement first
                Assert.Equal(new[] { 5m, 3m, 4m }, lista(DateTime.Today, 0).Where(r => r.CodiceReffnrArticolo == "CA-300").Select(r => r.Prezzo));
                // The window ending yesterday holds none of today's loads.
                Assert.Empty(lista(DateTime.Today.AddDays(-9), est.Fornitore.Id));
            }
        }

        [Fact]
        public void UCMagazzinoListaArticoli_UCMagazzinoArticolo_ModificaStoricoPrezziEdElencoConUltimoPrezzo()
        {
            using (var model = new MagazzinoModel())
            {
                // Oil gets two loads (7, then 8.5). Brake fluid gets one and is deleted at the
                // end.
                Articolo olio = NuovoArticolo(model, "OL-400", "Olio 5W30"), liquido = NuovoArticolo(model, "LI-500", "Liquido freni");
                Carico(model, "Lubrificanti Sud", olio, 7m, 1m);
                Carico(model, "Lubrificanti Sud", olio, 8.5m, 1m, liquido, 2m, 1m);
                // The location change goes through UpdateArticolo, which returns the article's id
                // on success.
                olio.Ubicazione = "A1";
                Assert.Equal(olio.Id, model.UpdateArticolo(olio));

                // Reads the article with its purchase-price history, as the article screen does.
                ArticoloWithStoricoPrezziAcq storico = Wait.For<ArticoloWithStoricoPrezziAcq>(done =>
                {
                    model.OnGetArticoloWithStoricoPrezziAcqCompleted += (s, e) => done(e.Data);
                    model.GetArticoloWithStoricoPrezziAcqAsync(olio.Id);
                });
                Assert.Equal("OL-400 A1", storico.CodiceArticolo + " " + storico.Ubicazione);
                // The history lists every purchase price, oldest first: 7 then 8.5.
                Assert.Equal(new[] { 7m, 8.5m }, storico.PrezziDiAcquisto.Select(p => p.PrezzoAcquisto));

                // Each call attaches another handler to the same event and then asks for the list
                // again.
                Func<List<ArticoloWithPrezzoAcq>> elenco = () => Wait.For<List<ArticoloWithPrezzoAcq>>(done =>
                {
                    model.OnGetArticoliWithPrezzoAcqCompleted += (s, e) => done(e.Elenco.ToList());
                    model.GetArticoliWithPrezzoAcqAsync();
                });
                // The list shows the latest purchase price, 8.5 from the second load, not the
                // first 7.
                Assert.Equal(8.5m, elenco().Single(a => a.Id == olio.Id).PrezzoAcquisto);
                // DeleteArticolo returns 1 for the removed article, which then no longer appears
                // in the list.
                Assert.Equal(1, model.DeleteArticolo(liquido.Id));
                Assert.DoesNotContain(elenco(), a => a.Id == liquido.Id);
            }
        }

        [Fact]
        public void UCRicambi_GruppiEArticoliDelCatalogoDellaVersione()
        {
            // the catalogue's groups are those of its articles; a warehouse category is not one of them
            var freni = new Categoria { CatCodice = "FRE", CatDesc = "Freni" };
            // A warehouse category with no article in it: it must not show among the catalogue's
            // groups.
            StandIn.Data.Insert(new Categoria { CatCodice = "MAG-FRE", CatDesc = "Freni in magazzino" });
            // Each entry is "code version": DF-1 and PF-2 belong to version 901, DF-9 to 902, all
            // in the Freni category.
            foreach (var v in new[] { "DF-1 901", "PF-2 901", "DF-9 902" })
                StandIn.Data.Insert(new Articolo { CodiceArticolo = v.Split(' ')[0], IdVersione = int.Parse(v.Split(' ')[1]), CategoriaArt = freni });
            using (var model = new RicambiModel())
            {
                List<Categoria> gruppi = Wait.For<List<Categoria>>(done =>
                {
                    model.OnGetCategorieCompleted += (s, e) => done(e.Elenco);
                    // The groups come from the categories of the catalogue's articles.
                    model.GetCategorieAsync(1);
                });
                // FRE is found through the articles that use it; MAG-FRE has none and is absent.
                Assert.Contains(gruppi, c => c.CatCodice == "FRE");
                Assert.DoesNotContain(gruppi, c => c.CatCodice == "MAG-FRE");
                // Only version 901's articles are returned (DF-1, PF-2); DF-9 of version 902 is
                // left out.
                Assert.Equal(new[] { "DF-1", "PF-2" }, Wait.For<List<Articolo>>(done =>
                {
                    model.OnGetArticoliCompleted += (s, e) => done(e.Elenco);
                    model.GetArticoliAsync(10, 20, 901, "W", AccountProfile.CA);
                }).Select(a => a.CodiceArticolo));
            }
        }

        [Fact]
        public void UCRicambiInMagazzino_CategorieDiMagazzinoESoloGliArticoliDelMagazzino()
        {
            // A catalogue article with its own category ZGR. Its description also starts with
            // "Zz", yet it must not appear among the warehouse categories.
            StandIn.Data.Insert(new Articolo { CodiceArticolo = "GR-1", IdVersione = 905, CategoriaArt = new Categoria { CatCodice = "ZGR", CatDesc = "Zz Gruppo del catalogo" } });
            using (var categorie = new CategMagModel())
            {
                // AddNew returns the new category's id, so a value above 0 means it was saved.
                Assert.True(categorie.AddNew(new Categoria { CatCodice = "ZFI", CatDesc = "Zz Filtri" }) > 0);
                Assert.True(categorie.AddNew(new Categoria { CatCodice = "ZAC", CatDesc = "Zz Accessori" }) > 0);
                // ZAC comes before ZFI although ZFI was added first, and the catalogue's ZGR is
                // absent.
                Assert.Equal(new[] { "ZAC", "ZFI" }, Wait.For<List<Categoria>>(done =>
                {
                    categorie.OnGetElencoCompleted += (s, e) => done(e.Elenco);
                    // Empty strings for both filters ask for every warehouse category.
                    categorie.GetElencoAsync("", "");
                }).Where(c => c.CatDesc.StartsWith("Zz")).Select(c => c.CatCodice));
            }
            using (var model = new MagazzinoModel())
            {
                // Saved through the Model as warehouse stock, like every article made by
                // NuovoArticolo.
                NuovoArticolo(model, "SP-600", "Spazzola");
                // Put straight into the store as a catalogue part of version 903, without
                // IsInMagazzino.
                StandIn.Data.Insert(new Articolo { CodiceArticolo = "SP-601", IdVersione = 903 });
                List<Articolo> ricambi = Wait.For<List<Articolo>>(done =>
                {
                    model.OnGetRicambiInMagazzinoCompleted += (s, e) => done(e.Elenco.ToList());
                    model.GetRicambiInMagazzinoAsync();
                });
                // The warehouse list holds SP-600 but not the catalogue's SP-601.
                Assert.Contains(ricambi, a => a.CodiceArticolo == "SP-600");
                Assert.DoesNotContain(ricambi, a => a.CodiceArticolo == "SP-601");
            }
        }

        [Fact]
        public void UCOrdineRicambista_UCStoricoRicambista_OrdineInviatoSiRilegge_LeQuantitaGiaOrdinateSiContano()
        {
            // The current user is kept here and restored in the finally block, so other tests see
            // the original session.
            GoUser utente = Session.Instance.CurrentUser;
            // Orders are tied to the current user's workshop code, OFF-MAG.
            Session.Instance.CurrentUser = new GoUser { CodiceOfficina = "OFF-MAG" };
            try
            {
                using (var model = new MivoraOrderModel())
                {
                    // Asks, for G-1 and G-2 in estimate PRE-7, how much was already ordered. The
                    // result arrives as the event's sender.
                    Func<MivoraArticolo[]> daOrdinare = () => Wait.For<MivoraArticolo[]>(done =>
                    {
                        model.CompletedOrderQuantityForArticlesCompletedEvent += (s, e) => done((MivoraArticolo[])s);
                        model.CompletedOrderQuantityForArticles(new[] { new MivoraArticolo { Codice = "G-1" }, new MivoraArticolo { Codice = "G-2" } }, "PRE-7");
                    });
                    // Sends an order of one selected article, G-1, with the given quantity, for
                    // the given workshop and estimate PRE-7. The server's answer is the sender
                    // cast to bool.
                    Func<string, decimal, bool> invia = (officina, qta) => Wait.For<bool>(done =>
                    {
                        model.SendOrderCompletedEvent += (s, e) => done((bool)s);
                        model.SendOrder(new MivoraOrdine { CodiceOfficina = officina, CodicePreventivo = "PRE-7", Targa = "AB123CD",
                            Articoli = new[] { new MivoraArticolo { Codice = "G-1", QuantitaOrdinata = qta, IsSelected = true } } });
                    });
                    // Before any order, both articles have 0 already ordered.
                    Assert.All(daOrdinare(), a => Assert.Equal(0m, a.QuantitaOrdinataPrec));
                    // One order for this workshop (3) and one for another workshop (9), both on
                    // G-1 and PRE-7.
                    Assert.True(invia("OFF-MAG", 3m) && invia("OFF-ALTRA", 9m));
                    // Only this workshop's 3 is counted for G-1; the other workshop's 9 is not.
                    // G-2, never ordered, stays 0.
                    Assert.Equal(new[] { 3m, 0m }, daOrdinare().Select(a => a.QuantitaOrdinataPrec));

                    // The last three weeks' orders hold exactly one, so the other workshop's order
                    // is not listed.
                    MivoraOrdine ordine = Wait.For<List<MivoraOrdine>>(done =>
                    {
                        model.GetListOrdersCompletedEvent += (s, e) => done((List<MivoraOrdine>)s);
                        model.GetListOrders(PeriodoEnum.UltimeTreSettimane);
                    }).Single();
                    // Reads the order's details by its number, as the history screen does.
                    MivoraOrdine dettaglio = Wait.For<MivoraOrdine>(done =>
                    {
                        model.GetOrderDetailsCompletedEvent += (s, e) => done((MivoraOrdine)s);
                        model.GetDetailsForOrder(ordine.NumeroOrdine);
                    });
                    // The details carry the workshop, the single article and its quantity as sent.
                    Assert.Equal("OFF-MAG G-1 3", dettaglio.CodiceOfficina + " " + dettaglio.Articoli.Single().Codice + " " + dettaglio.Articoli.Single().QuantitaOrdinata);
                }
            }
            finally
            {
                // Restores the user saved at the start, even when an assertion above failed.
                Session.Instance.CurrentUser = utente;
            }
        }

        [Fact]
        public void Articolo_PerCodiceUnoPiuONessuno_ModificaDiUnAssenteNonDaIlSuoId()
        {
            using (var model = new MagazzinoModel())
            {
                // Saved as warehouse stock with code KZ-700.
                NuovoArticolo(model, "KZ-700", "Kit");
                // A catalogue article whose OE code is the same code in lower case.
                StandIn.Data.Insert(new Articolo { CodiceArticolo = "OE-KZ", CodiceOE = "kz-700", IdVersione = 904 });
                // one article goes in the load's row, several open the list to choose from, none opens a new article
                Assert.Equal(new[] { "KZ-700", "OE-KZ" }, DaCodice(model, "KZ-700").Select(a => a.CodiceArticolo).OrderBy(c => c));
                // A partial code finds nothing: the lookup does not match prefixes.
                Assert.Empty(DaCodice(model, "KZ-7"));
                // UCMagazzinoArticolo shows an error when the update does not give back the article's id
                Assert.Equal(0, model.UpdateArticolo(new Articolo { Id = 99999, CodiceAltroFornitore = "NO-1" }));
            }
        }

        [Fact]
        public void Giacenza_CaricatoMenoResoAlFornitore_AvvisoSoloSottoLaSoglia()
        {
            using (var model = new MagazzinoModel())
            using (var documenti = new DocumentiModel())
            {
                // One article for both rows of the load.
                Articolo cinghia = NuovoArticolo(model, "CI-800", "Cinghia");
                // 3 at 30 and 2 at 31 come to 5 loaded.
                OperazioneMagazzino carico = Carico(model, "Ricambi Centro", cinghia, 30m, 3m, cinghia, 31m, 2m);
                // the return of 1: UCMagazzinoListaOperazioni hands the load's row to UCDocumentoTrasporto, saved as a return note
                OperazioneMagazzinoWithDettaglio riga = Lista(model, DateTime.Today, DateTime.Today, carico.Fornitore.Id).First();
                // The return note points at the first row through IdCaricoMagazzino and returns 1
                // of its 3.
                documenti.InsertDocumentoTrasporto(new DocumentoTrasporto
                {
                    TipoDDT = (byte)TipoDocumentoTrasporto.BolleReso, Destinatario = carico.Fornitore, DataInsertDoc = DateTime.Today,
                    Dettagli = new List<DettaglioDocumento> { new DettaglioDocumento { IdCaricoMagazzino = riga.Id, CodiceArticolo = riga.CodiceReffnrArticolo,
                        QtaArt = 1, QtaCarico = riga.QtaCarico, QtaResa = riga.QtaResa, TipoRiga = (byte)RigaDettaglio.Ricambio } }
                });
                // The return shows only on the row it named: 3 loaded and 1 returned, while the
                // other row has 2 loaded and 0 returned.
                Assert.Equal(new[] { "3 1", "2 0" }, Lista(model, DateTime.Today, DateTime.Today, carico.Fornitore.Id)
                    .Select(r => r.QtaCarico.ToString("0") + " " + r.QtaResa.ToString("0")));

                // UCMagazzinoListaArticoli: the stock now and at the day asked (yesterday: nothing loaded yet)
                Func<DateTime?, ArticoloWithPrezzoAcq> articolo = giorno => Wait.For<List<ArticoloWithPrezzoAcq>>(done =>
                {
                    // A null day asks for the stock now; a date asks for the stock on that day as
                    // well.
                    model.OnGetArticoliWithPrezzoAcqCompleted += (s, e) => done(e.Elenco.ToList());
                    if (giorno.HasValue) model.GetArticoliWithPrezzoAcqAndDataAsync(giorno.Value);
                    else model.GetArticoliWithPrezzoAcqAsync();
                }).Single(a => a.Id == cinghia.Id);
                // Current stock is 5 loaded minus 1 returned, which is 4.
                ArticoloWithPrezzoAcq inMagazzino = articolo(null);
                Assert.Equal(4m, inMagazzino.Giacenza);
                // Stock on a given day: 0 yesterday, before the load, and 4 today.
                Assert.Equal(new[] { 0m, 4m }, new[] { -1, 0 }.Select(d => articolo(DateTime.Today.AddDays(d)).GiacenzaInData));
                // the low-stock message with the workshop's threshold: only below it
                inMagazzino.SogliaMinimaText = "sotto soglia";
                // CheckThreshold takes the threshold and leaves the result in SogliaMinimaText,
                // which is read back after each call.
                Func<double?, string> controlla = soglia => { inMagazzino.CheckThreshold(soglia); return inMagazzino.SogliaMinimaText; };
                // A threshold of 5, above the stock of 4, leaves the message in place. A threshold
                // of 4, equal to the stock, clears it to "", so only a threshold above the stock
                // warns.
                Assert.Equal(new[] { "sotto soglia", "" }, new double?[] { 5d, 4d }.Select(controlla));
            }
        }
    }
}
