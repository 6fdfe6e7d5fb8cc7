/*
 * Runs the screens' document Models against a shared server: estimates, work sheets and their
 * issue as invoices, receipts and credit notes, FatturaPA export, transport documents, payment
 * deadlines, turnover summaries and reprints, agenda bookings, the VAT breakdown and numbering
 * series. Each test builds its own customers and vehicles through Veicolo and creates documents
 * through the Insert methods. Emetti then stamps a type and date on a document and asks the Model
 * to upgrade its status, which assigns the number. Async queries are awaited by subscribing the
 * completion event inside a Wait.For callback and then starting the call; Elenco is the list-typed
 * form of that. Every test dates its documents in a year no other test uses, so series that start
 * at "1" and date-range searches see only that test's records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Text;
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Server;
using ObreTo.Service;
using ObreTo.Utilities;
using Xunit;

namespace ObreTo.Tests
{
    /// <summary>
    /// Estimates, work sheets, documents, delivery notes, deadlines, turnover and bookings: the Models their screens call,
    /// as the ViewModels call them. Each test dates its data in a year of its own (the server's data is shared).
    /// </summary>
    [Collection("Server")]
    public class DocumentiJobsTests
    {
        /// <summary>
        /// Two VAT rates with ids 1 and 2. Every row built by Riga points at one of them, and
        /// IvaList is passed to each Insert and issue call that takes a rate list.
        /// </summary>
        private static readonly Iva Iva22 = new Iva(1, "22%", 22), Iva10 = new Iva(2, "10%", 10);
        private static readonly List<Iva> IvaList = new List<Iva> { Iva22, Iva10 };

        /// <summary>
        /// Stores an active customer with the given company name through StandIn.Data.Insert, so it
        /// gets an Id before use. It returns an unsaved vehicle link that carries the plate; later
        /// tests read rossi.Cliente.Id, which relies on that insert.
        /// </summary>
        private static VeicoloCliente Veicolo(string targa, string cliente)
        {
            var anagrafica = new Anagrafica { RagioneSociale = cliente, IsCliente = true, IsAttivo = true };
            StandIn.Data.Insert(anagrafica);
            return new VeicoloCliente { Cliente = anagrafica, Veicolo = new Veicolo { Targa = targa } };
        }

        /// <summary>
        /// Builds the DataGrid subtype rather than the base row, carrying IvaList along; the
        /// estimate test checks that a saved row comes back as this subtype.
        /// </summary>
        private static DettaglioDocumento Riga(string desc, decimal qta, decimal prezzo, Iva iva)
        {
            return new DettaglioDocumentoDataGrid { DescArt = desc, QtaArt = qta, PrezArt = prezzo, ClsIvaArt = iva, IvaList = IvaList };
        }

        /// <summary>
        /// Fixes Wait.For's result type to List&lt;T&gt;. start receives the completion callback,
        /// wires it to the Model's event and starts the query, and Wait.For returns whatever list
        /// that callback is given.
        /// </summary>
        private static List<T> Elenco<T>(Action<Action<List<T>>> start)
        {
            return Wait.For(start);
        }

        /// <summary>The work sheet issued as UCStampa returns it to UCFoglioLavoroViewModel.StampaEseguita (date chosen, no number)</summary>
        private static DocumentoEmesso Emetti(DocumentiModel model, DocumentoEmesso fl, StatoAbstractDocumento s, DateTime data)
        {
            // The status is cast through int to the document type with the same underlying value.
            // The code argument is null, so only the date is set here.
            fl.SetCodiceDataForTipoDoc((TipoDocumentoEmesso)(int)s, null, data);
            // The returned document, not fl, carries the number the server assigned, so every
            // caller reassigns from this result.
            return model.UpgradeStatus2DocumentoEmesso(fl, s, null, "IT00X0000000000000000000000", IvaList);
        }

        [Fact]
        public void UCPreventivo_PreventiviNumeratiSiCercanoPerDataSiChiudonoSiEliminano()
        {
            // Two estimates dated 2031 get codes "1" and "2". The search lists the later one
            // first, closing keeps both rows, and deleting removes exactly one header.
            using (var model = new PreventiviModel())
            {
                Preventivo a = model.InsertPreventivo(new Preventivo { DataCodice = new DateTime(2031, 3, 1), Veicolo = Veicolo("AA111AA", "Rossi"),
                    Dettagli = new List<DettaglioDocumento> { Riga("Filtro", 2, 10m, Iva22), Riga("Olio", 4, 8m, Iva22) } }, IvaList);
                Preventivo b = model.InsertPreventivo(new Preventivo { DataCodice = new DateTime(2031, 5, 2), Veicolo = Veicolo("BB222BB", "Bianchi"),
                    Dettagli = new List<DettaglioDocumento> { Riga("Pastiglie", 1, 60m, Iva22) } }, IvaList);
                Assert.Equal(new[] { "1", "2" }, new[] { a.Codice, b.Codice });
                Assert.IsType<DettaglioDocumentoDataGrid>(a.Dettagli[0]);

                Func<DateTime, DateTime, List<Preventivo>> cerca = (dal, al) => Elenco<Preventivo>(done =>
                {
                    model.OnGetElencoCompleted += (s, e) => done(e.Elenco);
                    model.GetElencoAsync(dal, al);
                });
                // Results come back newest first: the May estimate "2" before the March estimate
                // "1".
                Assert.Equal(new[] { "2", "1" }, cerca(new DateTime(2031, 1, 1), new DateTime(2031, 12, 31)).Select(p => p.Codice));
                // A range from 1 March to 1 March includes that day, so only estimate a matches,
                // and its Targa comes from the vehicle link built by Veicolo.
                Assert.Equal("AA111AA", cerca(new DateTime(2031, 3, 1), new DateTime(2031, 3, 1)).Single().Targa);

                // Stato is a byte holding the enum. The estimate is reread by id to prove the
                // closed state and both detail rows reached the server.
                a.Stato = (byte)StatoAbstractDocumento.Chiuso;
                model.UpdatePreventivoOnClose(a);
                Preventivo letto = Wait.For<Preventivo>(done =>
                {
                    model.OnGetPreventivoCompleted += (s, e) => done(e.Data);
                    model.GetPreventivoAsync(a.IdTestata);
                });
                Assert.Equal(StatoAbstractDocumento.Chiuso, letto.StatoEnum);
                Assert.Equal(2, letto.Dettagli.Count);

                // DeletePreventivo returns the count of removed headers: 1 here, after which the
                // whole year lists only "1".
                Assert.Equal(1, model.DeletePreventivo(b.IdTestata));
                Assert.Equal("1", cerca(new DateTime(2031, 1, 1), new DateTime(2031, 12, 31)).Single().Codice);
            }
        }

        [Fact]
        public void OkCommand_IlDocumentoSiSalvaSulWorkerPoiSiCompleta()
        {
            // UCAbstractDocumentoViewModel.OkCommand: SaveOperation on the command's worker, then ICommandOperationCompleted
            int salvataggio = 0;
            // The first delegate records the managed thread id it runs on. Wait.For returns only
            // once the completion delegate is signalled, so by the assertion salvataggio already
            // holds the worker's id, which must differ from the test thread's.
            Wait.For<object>(completed => new AsyncronousDelegateCommand(o => salvataggio = Environment.CurrentManagedThreadId, o => true, completed).Execute());
            Assert.NotEqual(Environment.CurrentManagedThreadId, salvataggio);
        }

        [Fact]
        public void UCFoglioLavoro_DalPreventivoAlFoglioAllaFatturaEAllaRicevuta()
        {
            using (var preventivi = new PreventiviModel())
            using (var model = new DocumentiModel())
            {
                // The estimate's total 24.4 is two filters at 10 plus 22%: 20 × 1.22 = 24.4.
                Preventivo prev = preventivi.InsertPreventivo(new Preventivo { DataCodice = new DateTime(2032, 2, 1), Veicolo = Veicolo("CC333CC", "Verdi"),
                    Km = 1000, Totale = 24.4m, Dettagli = new List<DettaglioDocumento> { Riga("Filtro", 2, 10m, Iva22) } }, IvaList);
                // UCAbstractDocumentoViewModel.CanFatturaPrevOrdLavoro: the open estimate is not EseguitoAperto, so it can be invoiced
                Assert.NotEqual(StatoAbstractDocumento.EseguitoAperto, prev.StatoEnum);

                // UCPreventivoViewModel.ChangeInFdl: the estimate saved closed (Stato = 1), then TransformTo(FoglioDiLavoro): the work
                // sheet opened in a new tab, then saved
                prev.Stato = 1;
                // UpdatePreventivo returns the stored estimate. Saving Stato = 1 must report
                // EseguitoAperto and clear IsNuovoAperto, which
                // UCAbstractDocumentoViewModel.CanFatturaPrevOrdLavoro uses to block invoicing it
                // again.
                Preventivo chiuso = preventivi.UpdatePreventivo(prev);
                Assert.True(chiuso.StatoEnum == StatoAbstractDocumento.EseguitoAperto && !chiuso.IsNuovoAperto);
                // The copy constructor brings over the estimate's content, so the reread sheet
                // below has the single "Filtro" row. The DocPrev fields link the sheet back to its
                // estimate.
                var fl = new DocumentoEmesso(prev) { DocPrevId = prev.IdTestata, DocPrevNum = prev.Codice, TotaleImportoPreventivo = prev.Totale, DataCodice = new DateTime(2032, 2, 3) };
                fl = model.InsertFoglioDiLavoro(fl, IvaList);
                // A second sheet with no estimate. Both sheets are dated 2032, so they take "1"
                // and "2".
                DocumentoEmesso altro = model.InsertFoglioDiLavoro(new DocumentoEmesso { DataCodice = new DateTime(2032, 2, 4), Veicolo = Veicolo("DD444DD", "Neri"),
                    Km = 5, Dettagli = new List<DettaglioDocumento> { Riga("Gomme", 4, 80m, Iva22) } }, IvaList);
                Assert.Equal(new[] { "1", "2" }, new[] { fl.Codice, altro.Codice });

                List<DocumentoEmesso> fogli = Elenco<DocumentoEmesso>(done =>
                {
                    model.OnGetElencoCompleted += (s, e) => done(e.Elenco);
                    model.GetTestateFogliLavoroAsync(new DateTime(2032, 1, 1), new DateTime(2032, 12, 31));
                });
                // Listed newest first: the 4 February sheet "2" before the 3 February sheet "1".
                Assert.Equal(new[] { "2", "1" }, fogli.Select(f => f.Codice));
                DocumentoEmesso letto = Wait.For<DocumentoEmesso>(done =>
                {
                    model.OnGetFoglioDiLavoroCompleted += (s, e) => done(e.Data);
                    model.GetFoglioDiLavoroAsync(fl.IdTestata);
                });
                Assert.Equal(prev.Codice, letto.DocPrevNum);
                Assert.Equal("Filtro", letto.Dettagli.Single().DescArt);

                // The reread sheet is issued as an invoice and the other as a receipt. Each
                // document type starts its own series at "1", and the invoice takes its IBAN from
                // the string Emetti passes.
                DocumentoEmesso fattura = Emetti(model, letto, StatoAbstractDocumento.Fattura, new DateTime(2032, 2, 10));
                DocumentoEmesso ricevuta = Emetti(model, altro, StatoAbstractDocumento.RicevutaFiscale, new DateTime(2032, 2, 11));
                Assert.True(fattura.IsFattura && fattura.DocFattNum == "1" && fattura.IbanDocumentoEmesso.StartsWith("IT"));
                Assert.True(ricevuta.IsRicevutaFiscale && ricevuta.DocRicFiscNum == "1");
                // Reading the work sheet's own id returns a Fattura. The invoice was issued on the
                // same header rather than as a new record.
                Assert.Equal(StatoAbstractDocumento.Fattura, Wait.For<DocumentoEmesso>(done =>
                {
                    model.OnGetDocumentoEmessoCompleted += (s, e) => done(e.Data);
                    model.GetDocumentoEmessoAsync(fl.IdTestata);
                }).StatoEnum);
                // Deleting the sheet issued as a receipt reports one removed header.
                Assert.Equal(1, model.DeleteFoglioDiLavoro(altro.IdTestata));
            }
        }

        [Fact]
        public void UCFatturaDiretta_DocumentoDelClienteSenzaVeicoloDiventaFattura()
        {
            // Called only to store the "Gialli Srl" customer; the returned vehicle link is
            // discarded.
            Veicolo("EE555EE", "Gialli Srl");
            using (var anagrafiche = new AnagraficaModel())
            using (var model = new DocumentiModel())
            {
                // UCFatturaDirettaViewModel.Init: the active customers; bdClienteSel: the document's customer without a vehicle
                Anagrafica cliente = anagrafiche.GetListAnagAttive(AnagraficaModel.ANAGRAFICHE_CLIENTI).First(a => a.RagioneSociale == "Gialli Srl");
                // A vehicle link with Id int.MinValue and an empty Veicolo marks a document
                // without a vehicle. After issue the invoice reports IsDocDiretto, and the marker
                // survives the server round trip checked below.
                var doc = new DocumentoEmesso { DataCodice = new DateTime(2033, 4, 1), RagioneSociale = cliente.RagioneSociale,
                    Veicolo = new VeicoloCliente { Id = int.MinValue, Cliente = cliente, Veicolo = new Veicolo() }, Dettagli = new List<DettaglioDocumento> { Riga("Consulenza", 1, 100m, Iva22) } };
                doc = model.InsertFoglioDiLavoro(doc, IvaList);
                DocumentoEmesso fattura = Emetti(model, doc, StatoAbstractDocumento.Fattura, new DateTime(2033, 4, 2));
                Assert.True(fattura.IsDocDiretto);
                Assert.Equal("1", fattura.DocFattNum);
                Assert.Equal("Gialli Srl", fattura.RagioneSociale);

                // UCRicercaFogliLavoroViewModel.EditRecord: found again, the vehicle link int.MinValue opens it in UCFatturaDiretta
                Assert.Equal(int.MinValue, Elenco<DocumentoEmesso>(done =>
                {
                    model.OnGetElencoCompleted += (s, e) => done(e.Elenco);
                    model.GetTestateFogliLavoroAsync(new DateTime(2033, 1, 1), new DateTime(2033, 12, 31));
                }).Single().Veicolo.Id);
            }
        }

        /// <summary>AbstractFatturaElettronicaViewModel.EsportaFatturaElettronicaFinal: the file's name, then the FatturaPA XML that SaveAs writes</summary>
        [Fact]
        public void FatturaElettronica_OgniFatturaNelSuoFileConIlSuoNumeroEIlSuoTotale()
        {
            // The session user is set by logging in before any export is attempted.
            Session.Instance.CurrentUser = StartTests.LogIn("admin", "admin");
            var nomi = new List<string>();
            var file = new List<string>();
            using (var model = new DocumentiModel())
                foreach (decimal prezzo in new[] { 100m, 250m })
                {
                    // Two B2B invoices dated 2048, one with a 100 row and one with a 250 row, each
                    // with Totale set to the price × 1.22.
                    DocumentoEmesso fattura = Emetti(model, model.InsertFoglioDiLavoro(new DocumentoEmesso { DataCodice = new DateTime(2048, 6, 1), Veicolo = Veicolo("FE" + prezzo, "Elettrica Srl"),
                        TipoFattura = (byte)TipoNumFattura.NumB2B, Totale = prezzo * 1.22m, Dettagli = new List<DettaglioDocumento> { Riga("Revisione", 1, prezzo, Iva22) } }, IvaList),
                        StatoAbstractDocumento.Fattura, new DateTime(2048, 6, 2));
                    // EsportaFatturaElettronica asks for the previous export first: none, then the one stamped now
                    Func<Mailing> esportata = () => model.ExistPreviousMailingSync(new Mailing { IdDocumento = fattura.IdTestata, TipoDoumento = TipoDocumentoEmesso.Fattura.ToString() });
                    Assert.Null(esportata());
                    using (var pa = new SalvaDatiPAModel())
                    {
                        // The file name is built from the export type, the invoice id and its
                        // electronic sequence number; the assertions after the loop require that
                        // the two names differ.
                        nomi.Add(pa.ExtractDocumentoPANameFile(TipoDocumentoEmesso.FatturaB2B_XML, fattura.IdTestata, fattura.SequenceNumFattElettr));
                        var xml = System.Xml.Linq.XDocument.Parse(Wait.For<string>(done =>
                        {
                            // e.Data is a stream, read to the end as the XML text that
                            // XDocument.Parse then loads.
                            pa.OnGetExportDataPACompleted += (s, e) => done(new System.IO.StreamReader(e.Data).ReadToEnd());
                            pa.EsportaDocumentoPA(TipoDocumentoEmesso.FatturaB2B_XML, fattura.IdTestata);
                        }));
                        Assert.Equal("FatturaElettronica", xml.Root.Name.LocalName);
                        // Each of the four elements must occur exactly once (Single throws
                        // otherwise). Their values are joined by spaces into one line per invoice.
                        file.Add(string.Join(" ", new[] { "Numero", "ImportoTotaleDocumento", "ImponibileImporto", "Imposta" }.Select(n => xml.Descendants(n).Single().Value)));
                    }
                    Assert.Equal(DateTime.Today, esportata().DataInvio.Date);
                }
            // Traced: 100 at 22% gives number 1, total 122.00, taxable 100.00, tax 22.00; 250
            // gives number 2, total 305.00, taxable 250.00, tax 55.00.
            Assert.Equal(new[] { "1 122.00 100.00 22.00", "2 305.00 250.00 55.00" }, file);
            // Each name is "IT", optional digits, an underscore, five digits and ".xml".
            Assert.All(nomi, n => Assert.Matches(@"^IT\d*_\d{5}\.xml$", n));
            Assert.NotEqual(nomi[0], nomi[1]);
        }

        [Fact]
        public void UCDocumentoTrasporto_DdtEBollaResoSiCercanoPerTipoSiNumeranoSiEliminano()
        {
            // The supplier is stored directly so its Id exists before it is set as IdDestinatario.
            var dest = new Anagrafica { RagioneSociale = "Ricambi Sud", IsFornitore = true };
            StandIn.Data.Insert(dest);
            using (var model = new DocumentiModel())
            {
                // Inserts a transport document of the given kind dated 1 June 2034, with one plain
                // row (not the DataGrid subtype).
                Func<TipoDocumentoTrasporto, DocumentoTrasporto> nuovo = tipo => model.InsertDocumentoTrasporto(new DocumentoTrasporto
                {
                    TipoDDT = (byte)tipo, Destinatario = dest, IdDestinatario = dest.Id, DataInsertDoc = new DateTime(2034, 6, 1),
                    Dettagli = new List<DettaglioDocumento> { new DettaglioDocumento { DescArt = "Frizione", QtaArt = 1 } }
                });
                DocumentoTrasporto ddt = nuovo(TipoDocumentoTrasporto.DDT), reso = nuovo(TipoDocumentoTrasporto.BolleReso);
                // UCRicercaDDTViewModel.LoadData: tab 0 return notes, tab 1 delivery notes
                Func<TipoDocumentoTrasporto, List<DocumentoTrasporto>> cerca = tipo => Elenco<DocumentoTrasporto>(done =>
                {
                    model.OnGetElencoDDTCompleted += (s, e) => done(e.Elenco);
                    // The search takes the kind as well as the dates, so each kind returns only
                    // its own header.
                    model.GetTestateDocTrasportoAsync(new DateTime(2034, 1, 1), new DateTime(2034, 12, 31), tipo);
                });
                Assert.Equal(ddt.IdTestata, cerca(TipoDocumentoTrasporto.DDT).Single().IdTestata);
                Assert.Equal(reso.IdTestata, cerca(TipoDocumentoTrasporto.BolleReso).Single().IdTestata);

                // Upgrading to DocumentoDiTrasporto assigns the first number, "1", and sets
                // StatoDdt to Chiuso. The search then returns the header with that number filled
                // in.
                ddt = model.UpgradeStatus2DocumentoTrasporto(ddt, StatoAbstractDocumento.DocumentoDiTrasporto, dest);
                Assert.Equal("1", ddt.DDTNum);
                Assert.Equal((byte)StatoAbstractDocumento.Chiuso, ddt.StatoDdt);
                Assert.NotNull(cerca(TipoDocumentoTrasporto.DDT).Single().DDTNum);
                // After the return note is deleted, its kind lists nothing for the year.
                Assert.Equal(1, model.DeleteDocumentoTrasporto(reso.IdTestata));
                Assert.Empty(cerca(TipoDocumentoTrasporto.BolleReso));
            }
        }

        [Fact]
        public void UCRicercaDocEmessi_SoloITipiScelti()
        {
            using (var model = new DocumentiModel())
            {
                // Each call inserts a fresh 2035 work sheet for the same vehicle, with one 150
                // row.
                Func<DocumentoEmesso> foglio = () => model.InsertFoglioDiLavoro(new DocumentoEmesso { DataCodice = new DateTime(2035, 1, 2), Veicolo = Veicolo("FF666FF", "Blu"),
                    Dettagli = new List<DettaglioDocumento> { Riga("Tagliando", 1, 150m, Iva22) } }, IvaList);
                DocumentoEmesso fattura = Emetti(model, foglio(), StatoAbstractDocumento.Fattura, new DateTime(2035, 1, 5));
                DocumentoEmesso vendita = foglio();
                vendita.TipoFattura = (byte)TipoNumFattura.NumVendita;
                vendita = Emetti(model, vendita, StatoAbstractDocumento.Fattura, new DateTime(2035, 1, 6));
                DocumentoEmesso ricevuta = Emetti(model, foglio(), StatoAbstractDocumento.RicevutaFiscale, new DateTime(2035, 1, 7));
                // A fourth sheet is left unissued. None of the searches below may return it.
                foglio();

                Func<bool[], IEnumerable<int>> cerca = f => Elenco<DocumentoEmesso>(done =>
                {
                    model.OnGetTestateDocsCompleted += (s, e) => done(e.Elenco);
                    // The four flags fill the first, third, eighth and ninth boolean arguments;
                    // the other flags stay false. Ids are sorted so the comparison does not depend
                    // on the order the server returns.
                    model.GetTestateDocsAsync(new DateTime(2035, 1, 1), new DateTime(2035, 12, 31), f[0], false, f[1], false, false, f[2], f[3], false, false, false);
                }).Select(d => d.IdTestata).OrderBy(i => i);
                // All flags false returns the three issued documents and leaves out the unissued
                // sheet.
                Assert.Equal(new[] { fattura.IdTestata, vendita.IdTestata, ricevuta.IdTestata }, cerca(new[] { false, false, false, false }));
                // With the first, third and fourth flags set, both invoices come back but not the
                // receipt.
                Assert.Equal(new[] { fattura.IdTestata, vendita.IdTestata }, cerca(new[] { true, false, true, true }));
                // Clearing the third flag drops the default-numbered invoice and keeps only the
                // NumVendita one.
                Assert.Equal(new[] { vendita.IdTestata }, cerca(new[] { true, false, false, true }));
                // The second flag alone returns only the receipt.
                Assert.Equal(new[] { ricevuta.IdTestata }, cerca(new[] { false, true, false, false }));
            }
        }

        [Fact]
        public void UCScadenze_LaFatturaATreRateDaLeScadenzeDelClienteCheSiPaganoESiRiaprono()
        {
            // Three instalments: the first due 30 days after the document, then 30 days between
            // instalments.
            var treRate = new ModalitaPagamento { PagDesc = "30/60/90", PagNrRate = 3, PagGgRata1 = 30, PagGgTraRate = 30 };
            StandIn.Data.Insert(treRate);
            // A supplier deadline in 2036, so the suppliers' tab has exactly one entry, "F 9".
            StandIn.Data.Insert(new Scadenziario { Anag = new Anagrafica { RagioneSociale = "Ricambi Est", IsFornitore = true },
                ScaNrDoc = "F 9", ScaDtDoc = new DateTime(2036, 1, 10), ScaDtScadenza = new DateTime(2036, 2, 28), ScaImpTotale = 50m });
            using (var documenti = new DocumentiModel())
            using (var model = new ScadenziarioModel())
            {
                // UCFoglioLavoroViewModel.StampaEseguita: the invoice of a work sheet for a customer paying in three instalments (its card's cmbPagamentiCliente)
                VeicoloCliente rossi = Veicolo("JJ123JJ", "Rossi");
                // The payment mode is attached to the customer's Cliente and the customer is
                // stored again, so the invoice picks up ModPag from the customer card.
                rossi.Cliente.Cliente = new Cliente { ModalitaPagamento = treRate };
                StandIn.Data.Insert(rossi.Cliente);
                DocumentoEmesso fattura = Emetti(documenti, documenti.InsertFoglioDiLavoro(new DocumentoEmesso { DataCodice = new DateTime(2036, 1, 9),
                    Veicolo = rossi, Totale = 300.01m, Dettagli = new List<DettaglioDocumento> { Riga("Distribuzione", 1, 245.91m, Iva22) } }, IvaList),
                    StatoAbstractDocumento.Fattura, new DateTime(2036, 1, 10));
                Assert.Equal("30/60/90", fattura.ModPag.PagDesc);

                // UCScadenzeElencoViewModel: tab 0 customers, tab 1 suppliers
                DateTime dal = new DateTime(2036, 1, 1), al = new DateTime(2036, 12, 31);
                Func<List<Scadenziario>> clienti = () => Wait.For<IEnumerable<Scadenziario>>(done =>
                {
                    model.OnGetElencoClientiCompleted += (s, e) => done(e.Elenco);
                    // Both date ranges passed are the whole of 2036.
                    model.GetAnagraficheClientiAsync(dal, al, dal, al);
                }).OrderBy(x => x.ScaDtScadenza).ToList();
                List<Scadenziario> rate = clienti();
                // Traced from the invoice date, 10 January 2036: +30 days is 9 February, +30 is 10
                // March (2036 is a leap year, so February has 29 days), +30 is 9 April.
                Assert.Equal(new[] { new DateTime(2036, 2, 9), new DateTime(2036, 3, 10), new DateTime(2036, 4, 9) }, rate.Select(x => x.ScaDtScadenza));
                // 300.01 split in three gives 100 and 100, with the leftover cent on the last
                // instalment: 100.01.
                Assert.Equal(new[] { 100m, 100m, 100.01m }, rate.Select(x => x.ScaImpTotale));
                // Every instalment carries origin "FT", the invoice's number and the customer, and
                // starts unpaid.
                Assert.All(rate, x => Assert.True(x.ScaTipoDocOrigine == "FT" && x.ScaNrDoc == fattura.DocFattNum && x.Anag.RagioneSociale == "Rossi" && !x.ScaSaldato));
                Assert.Equal("F 9", Wait.For<IEnumerable<Scadenziario>>(done =>
                {
                    model.OnGetElencoFornitoriCompleted += (s, e) => done(e.Elenco);
                    model.GetAnagraficheFornitoriAsync(dal, al, dal, al);
                }).Single().ScaNrDoc);

                // UCScadenzeViewModel.SaveRecord: a payment, then the paid amount; the payment deleted, the deadline open again
                int pagamento = model.InsertScadenziarioPag(new ScadenziarioPag { ScpIDTestata = rate[0].ScaId, ScpDtPag = new DateTime(2036, 2, 1), ScpImporto = 100m });
                Assert.Equal(1, model.UpdateImpPagato(rate[0].ScaId, 100m, true));
                Assert.True(clienti()[0].ScaSaldato);
                Assert.Equal(new[] { 100m }, Wait.For<IEnumerable<ScadenziarioPag>>(done =>
                {
                    model.OnGetElencoScadenzePagCompleted += (s, e) => done(e.Elenco);
                    model.GetScadenziarioPagAsync(rate[0].ScaId);
                }).Select(p => p.ScpImporto));
                // Undoing the payment takes both steps, deleting the payment row and resetting the
                // paid amount to 0 with the flag false. Only then does the reread instalment show
                // unpaid with a residual of 100.
                Assert.Equal(1, model.DeleteScadenziarioPag(pagamento));
                Assert.Equal(1, model.UpdateImpPagato(rate[0].ScaId, 0m, false));
                Scadenziario letta = Wait.For<Scadenziario>(done =>
                {
                    model.OnGetScadenziarioCompleted += (s, e) => done(e.Scad);
                    model.GetScadenziarioAsync(rate[0].ScaId);
                });
                Assert.True(!letta.ScaSaldato && letta.ScaImpResiduo == 100m);
            }
        }

        /// <summary>The credit note of a document's row as UCStampa hands it back to UCFoglioLavoroViewModel.StampaEseguita (a copy of the row)</summary>
        private static DocumentoEmesso NotaDiCredito(DocumentiModel model, DocumentoEmesso doc, string riga, DateTime data)
        {
            // Single throws unless exactly one row has that description. The row is cloned so the
            // original stays on the document, and the copy's row id is set to -1 before it is
            // added.
            var copia = (DettaglioDocumento)doc.Dettagli.Single(d => d.DescArt == riga).Clone();
            copia.IdRigaDet = -1;
            doc.AggiungiNotaDiCredito(new List<DettaglioDocumento> { copia }, false, false, false);
            // Issued on the same document with the NotaCredito status. The numbering test shows
            // the invoice number is kept alongside the credit note's own.
            return Emetti(model, doc, StatoAbstractDocumento.NotaCredito, data);
        }

        [Fact]
        public void UCFatturatoRiep_OgniDocumentoUnaVoltaLaNotaDiCreditoSoloConNCStampeEdRistampePerTipo()
        {
            using (var model = new DocumentiModel())
            using (var statistiche = new StatisticaModel())
            {
                VeicoloCliente rossi = Veicolo("GG777GG", "Rossi"), bianchi = Veicolo("HH888HH", "Bianchi");
                // The totals are derived from the rows: taxable is the sum of TotaleImponibile,
                // VAT is that × 0.22 and Totale is that × 1.22. Every document here is dated 1
                // March 2037 and issued on 2 March.
                Func<VeicoloCliente, TipoNumFattura, StatoAbstractDocumento, DettaglioDocumento[], DocumentoEmesso> emesso = (v, tipo, s, righe) => Emetti(model, model.InsertFoglioDiLavoro(new DocumentoEmesso
                {
                    DataCodice = new DateTime(2037, 3, 1), Veicolo = v, TipoFattura = (byte)tipo, TotImponibile = righe.Sum(r => r.TotaleImponibile),
                    TotIva = righe.Sum(r => r.TotaleImponibile) * 0.22m, Totale = righe.Sum(r => r.TotaleImponibile) * 1.22m, Dettagli = righe.ToList()
                }, IvaList), s, new DateTime(2037, 3, 2));
                // Rossi gets a 100 invoice and a 50 receipt. Bianchi gets a PA invoice of 250 + 50
                // = 300, whose 50 "Olio" row is then credited.
                emesso(rossi, TipoNumFattura.NumNormale, StatoAbstractDocumento.Fattura, new[] { Riga("Lavoro", 1, 100m, Iva22) });
                emesso(rossi, TipoNumFattura.NumNormale, StatoAbstractDocumento.RicevutaFiscale, new[] { Riga("Lavoro", 1, 50m, Iva22) });
                DocumentoEmesso pa = emesso(bianchi, TipoNumFattura.NumPA, StatoAbstractDocumento.Fattura, new[] { Riga("Gomme", 1, 250m, Iva22), Riga("Olio", 1, 50m, Iva22) });
                NotaDiCredito(model, pa, "Olio", new DateTime(2037, 3, 5));

                // UCFatturatoCliViewModel.FiltraRecord: the customer chosen (0: all)
                List<DocumentoEmesso> diRossi = Elenco<DocumentoEmesso>(done =>
                {
                    model.OnGetFatturatoClienteCompleted += (s, e) => done(e.Elenco);
                    model.GetFatturatoClienteAsync(new DateTime(2037, 1, 1), new DateTime(2037, 12, 31), rossi.Cliente.Id);
                });
                // Rossi's turnover holds his invoice and his receipt only. Bianchi's PA invoice is
                // excluded by the customer id.
                Assert.Equal(new[] { "Fat.", "R.F." }, diRossi.Select(d => d.StatoDocDesc).OrderBy(d => d));

                // UCFatturatoRiepViewModel.CalculateOperation: the invoice stays, its credit note (one row of 50) only with the credit notes
                Func<bool, IDictionary<string, string>> riepilogo = nc => Wait.For<IDictionary<string, string>>(done =>
                {
                    // The summary arrives as the event's sender, cast to a dictionary of string
                    // totals.
                    statistiche.OnGetFatturatoRiepilogativoCompleted += (s, e) => done((IDictionary<string, string>)s);
                    statistiche.GetFatturatoRiepilogativo(new DateTime(2037, 1, 1), new DateTime(2037, 12, 31), nc);
                });
                IDictionary<string, string> senzaNC = riepilogo(false), conNC = riepilogo(true);
                // Without credit notes: 100 + 50 + 300 = 450.
                Assert.Equal(450m, decimal.Parse(senzaNC["totaleImp"]));
                // With credit notes the credited 50 is subtracted: 450 − 50 = 400.
                Assert.Equal(400m, decimal.Parse(conNC["totaleImp"]));
                Assert.Equal(new[] { "1", "1", "1", "1" }, new[] { conNC["totaleFatture"], conNC["totaleFatturePA"], conNC["totaleRicevuteFiscali"], conNC["totaleNoteDiCreditoPA"] });

                // the Print buttons (LoadReport: the summary rows) and the RePrint buttons (UCPrintReportSequence) of one kind
                Func<int, bool, byte, DocumentoEmessoPerStampa[]> stampa = (stato, elettronica, tipo) => Wait.For<DocumentoEmessoPerStampa[]>(done =>
                {
                    statistiche.OnGetDocumentiPerStampaRiepilogoCompleted += (s, e) => done((DocumentoEmessoPerStampa[])s);
                    statistiche.GetDocumentiPerStampaRiepilogo(new DateTime(2037, 1, 1), new DateTime(2037, 12, 31), stato, elettronica, false, tipo);
                });
                // With 2, electronic and TP_PA, the single result is Bianchi's 300 invoice with
                // its issue date.
                DocumentoEmessoPerStampa fatturaPA = stampa(2, true, (byte)TipoNumFattura.TP_PA).Single();
                Assert.True(fatturaPA.RagioneSociale == "Bianchi" && fatturaPA.TotImponibile == 300m && fatturaPA.DataDoc == new DateTime(2037, 3, 2));
                // With 2, not electronic and type 0, the single result is Rossi's 100 invoice.
                Assert.Equal(100m, stampa(2, false, 0).Single().TotImponibile);
                // With 4, electronic and TP_PA, the single result totals 61, the credited 50 row
                // at 22%: 50 × 1.22 = 61.
                Assert.Equal(61m, stampa(4, true, (byte)TipoNumFattura.TP_PA).Single().Totale);
                Assert.Equal(pa.IdTestata, Elenco<DocumentoEmesso>(done =>
                {
                    model.OnGetTestateDocsCompleted += (s, e) => done(e.Elenco);
                    // The reprint search with the same 4, electronic and TP_PA arguments returns
                    // pa's header id, because the credit note was issued on that document.
                    model.GetTestateDocsAsyncForReprint(new DateTime(2037, 1, 1), new DateTime(2037, 12, 31), 4, true, false, (byte)TipoNumFattura.TP_PA);
                }).Single().IdTestata);
            }
        }

        /// <summary>UCFoglioLavoroViewModel.StampaEseguita -> CallReportPrint(NotaCreditoEmessa): the credit note of one row of an invoice</summary>
        [FactWithDisplay]
        public void NotaDiCredito_DiUnaRigaStampaQuellaRigaEIlSuoTotale()
        {
            // The session user carries a company name before the report is rendered.
            Session.Instance.CurrentUser = new GoUser { RagioneSociale = "Officina Rossi" };
            using (var model = new DocumentiModel())
            {
                // The invoice has two 10 filters at 22% and a 30 "Libretto" row at 10%.
                DocumentoEmesso fattura = Emetti(model, model.InsertFoglioDiLavoro(new DocumentoEmesso { DataCodice = new DateTime(2030, 2, 1), Veicolo = Veicolo("KK321KK", "Marroni"),
                    Dettagli = new List<DettaglioDocumento> { Riga("Filtro", 2, 10m, Iva22), Riga("Libretto", 1, 30m, Iva10) } }, IvaList), StatoAbstractDocumento.Fattura, new DateTime(2030, 2, 2));
                // The credit note is reread by id, so the report below renders the stored
                // document.
                DocumentoEmesso nota = model.GetDocumentoEmesso(NotaDiCredito(model, fattura, "Libretto", new DateTime(2030, 2, 3)).IdTestata);
                // The first credit note dated 2030 takes "1".
                Assert.True(nota.IsNotaCredito && nota.DocNotaCredNum == "1");

                StampeJobsTests.SeedReport("NC.rdlc", "ShowSconto", "DataSet1");
                var render = new AbstractDocumentoRdlc2PdfRender(ReportEnum.NotaCredito, nota);
                // ExportReportToPDF's Value is a Base64 string. It is decoded and read as UTF-8
                // text, in which the rendered fields appear as DescArt= and Key=/Value= entries.
                string testo = Encoding.UTF8.GetString(Convert.FromBase64String((string)render.ExportReportToPDF("NC_1.pdf").Value));
                render.Close();
                Assert.Contains("DescArt=Libretto", testo);
                Assert.DoesNotContain("DescArt=Filtro", testo);
                // Only the credited row appears, and the total is 30 plus 10%: 33.
                Assert.Contains("Key=Totale | Value=33", testo);
            }
        }

        [Fact]
        public void UCAgenda_RisorseTutteEPrenotazioniDellaSettimanaPerRisorsaSiSpostanoSiEliminano()
        {
            using (var risorse = new RisorseModel())
            using (var model = new AgendaModel())
            {
                // UCAgendaViewModel.Init: the calendar's combo lists every resource, available or not, of any type
                int ponte = risorse.AddNew(new RisorsaOfficina { RisDesc = "Ponte agenda", RisTipo = 1, RisDisp = false });
                int mario = risorse.AddNew(new RisorsaOfficina { RisDesc = "Mario agenda", RisTipo = 0, RisDisp = true });
                List<RisorsaOfficina> tutte = Elenco<RisorsaOfficina>(done =>
                {
                    risorse.OnGetElencoCompleted += (s, e) => done(e.Elenco);
                    risorse.GetElencoAsync(TipoRisorsa.Tutte);
                });
                // xUnit's Subset takes the expected superset first, so this checks that both new
                // ids are among all the listed resources.
                Assert.Subset(new HashSet<int>(tutte.Select(r => r.IdRisorsa)), new HashSet<int> { ponte, mario });

                // Booking a is on the lift from 9 to 10 on 3 May 2038 with a vehicle. Booking b is
                // on Mario from 9 to 11 on 4 May, without one.
                Prenotazione a = model.InsertPrenotazione(new Prenotazione { IdRisorsa = ponte, DataInizio = new DateTime(2038, 5, 3, 9, 0, 0), DataFine = new DateTime(2038, 5, 3, 10, 0, 0), Note = "Tagliando",
                    VeicoloCliente = Veicolo("LL333LL", "Neri") });
                Prenotazione b = model.InsertPrenotazione(new Prenotazione { IdRisorsa = mario, DataInizio = new DateTime(2038, 5, 4, 9, 0, 0), DataFine = new DateTime(2038, 5, 4, 11, 0, 0), Note = "Gomme" });
                // The handler's third argument is ignored. The week shown runs from 3 to 9 May.
                Func<int, AppointmentsEventArgs> settimana = risorsa => Wait.For<AppointmentsEventArgs>(done =>
                {
                    model.OnGetAppointmentsCompleted += (s, ae, pr) => done(ae);
                    model.GetAppointmentsAsync(new DateTime(2038, 5, 3), new DateTime(2038, 5, 9), risorsa);
                });
                // the calendar shows the plate, the customer and the note of each booking
                Assert.Equal(new[] { "LL333LL Neri Tagliando", "Gomme" }, settimana(-1).List.OrderBy(p => p.StartTime).Select(p => p.Subject));
                // Asking for Mario's id returns only booking b.
                Assert.Equal(b.Id, settimana(mario).List.Single().Id);

                // UCAgendaViewModel.CalendarAppointmentChangedOperation: moved to the next week
                Assert.Equal(1, model.UpdateAppointmentDate(a.Id, new DateTime(2038, 5, 10, 9, 0, 0), new DateTime(2038, 5, 10, 10, 0, 0)));
                Assert.Equal(new DateTime(2038, 5, 10, 9, 0, 0), model.GetAppointment(a.Id).DataInizio);
                // UCAgendaViewModel.DeleteRecordCallback: 0 is "nothing deleted"
                Assert.Equal(1, model.DeleteAppointment(b.Id));
                // Deleting an id already gone returns 0 rather than failing.
                Assert.Equal(0, model.DeleteAppointment(b.Id));
                // After the move and the delete, nothing remains in the week.
                Assert.Empty(settimana(-1).List);
            }
        }

        [Fact]
        public void CastellettoIva_AliquoteManodoperaMaterialeEArrotondamentoSoloADocumentoEmesso()
        {
            // the totals UCAbstractDocumentoViewModel.RecalculateOnlyTotals shows, on a work sheet read back from the server
            using (var model = new DocumentiModel())
            {
                // Rows: two discs at 50 (100) at 22%, a booklet of 30 at 10%, and a row with a
                // blank description at 99, 22%. Added to these are labour 60, consumables 5 and a
                // rounding of 4.30.
                DocumentoEmesso fl = model.InsertFoglioDiLavoro(new DocumentoEmesso { DataCodice = new DateTime(2039, 1, 1), Veicolo = Veicolo("II999II", "Viola"),
                    ManodoperaTotValore = 60m, MaterialeDiConsumo = 5m, Arrotondamento = 4.30m,
                    Dettagli = new List<DettaglioDocumento> { Riga("Dischi", 2, 50m, Iva22), Riga("Libretto", 1, 30m, Iva10), Riga(" ", 1, 99m, Iva22) } }, IvaList);
                // The bool chooses between the open-document breakdown (true) and the
                // issued-document one (false). Each call also refills fl.DettagliSupplementari.
                Func<bool, List<SubIva>> castelletto = nuovo => fl.ElaboraCastellettoIVA(fl.Dettagli, nuovo, 22m, "IVA", "Esente", "Manodopera", "Materiale", "Arrotondamento", false);

                List<SubIva> aperto = castelletto(true);
                // Traced: the 22% amount is 100 + 60 + 5 = 165, which leaves out the
                // blank-description 99 row; the 10% amount is 30.
                Assert.Equal(new[] { 165m, 30m }, aperto.Select(s => s.Importo));
                // 165 × 1.22 = 201.30 and 30 × 1.10 = 33.00, together 234.30, with no rounding
                // applied while the document is open.
                Assert.Equal(234.30m, aperto.Sum(s => s.Importo + s.IvaConScostamento));
                // The open breakdown adds two supplementary entries.
                Assert.Equal(2, fl.DettagliSupplementari.Count);

                List<SubIva> emesso = castelletto(false);
                // Once issued, the 4.30 rounding is taken off: 234.30 − 4.30 = 230.00.
                Assert.Equal(230.00m, emesso.Sum(s => s.Importo + s.IvaConScostamento));
                // 26.09 × 1.10 ≈ 28.70, the 10% gross of 33 less the 4.30 rounding. The 22% gross
                // of 201.30 stays, giving 201.30 + 28.70 = 230.00.
                Assert.Equal(26.09m, emesso.Single(s => s.PercIva == 10m).Importo);
                // The rounding is the last supplementary entry, stored negative.
                Assert.Equal(-4.30m, fl.DettagliSupplementari.Last().TotaleSupplementare);
            }
        }

        [Fact]
        public void Numerazione_OgniTipoLaSuaSerieIlNumeroGiaDatoResta()
        {
            using (var model = new DocumentiModel())
            {
                Func<DocumentoEmesso> foglio = () => model.InsertFoglioDiLavoro(new DocumentoEmesso { DataCodice = new DateTime(2040, 1, 1), Veicolo = Veicolo("LL000LL", "Grigi"),
                    Dettagli = new List<DettaglioDocumento> { Riga("Revisione", 1, 70m, Iva22) } }, IvaList);
                // Invoices and completed-work documents keep separate series: the two invoices
                // take "1" and "2", while the completed-work document starts again at "1".
                DocumentoEmesso a = Emetti(model, foglio(), StatoAbstractDocumento.Fattura, new DateTime(2040, 1, 2));
                DocumentoEmesso b = Emetti(model, foglio(), StatoAbstractDocumento.Fattura, new DateTime(2040, 1, 3));
                DocumentoEmesso c = Emetti(model, foglio(), StatoAbstractDocumento.LavorazioneEseguita, new DateTime(2040, 1, 3));
                Assert.Equal(new[] { "1", "2", "1" }, new[] { a.DocFattNum, b.DocFattNum, c.DocLavEsegNum });

                // UCTabDettNumerazioni.SaveRecord: a range from the 4th on the invoices' head of a new server (UCTabNumerazioni's first grid)
                NumerazioneDoc range;
                using (var numerazioni = new NumerazioniModel())
                {
                    // Single throws unless the numbering list has exactly one "FT" head.
                    NumerazioneDoc testa = Wait.For<List<NumerazioneDoc>>(done => { numerazioni.OnGetElencoCompleted += (s, e) => done(e.Elenco); numerazioni.GetElencoAsync(); })
                        .Single(n => n.NumerCodi == "FT");
                    // The range runs from 100 to 103 in steps of 2, valid from 4 January 2040, so
                    // only 100 and 102 fit.
                    range = new NumerazioneDoc { IdNumerazTesta = testa.IdNumerazTesta, NumerCodi = testa.NumerCodi, NumerDesc = testa.NumerDesc,
                        NumerDtValidIniz = new DateTime(2040, 1, 4), NumerRangeIniz = "100", NumerRangeFine = "103", NumerIncremento = 2 };
                    range.IdNumerazDett = numerazioni.AddNewDett(range);
                }

                // the invoice of a work sheet already done keeps that number and takes the next of the range; its credit note starts the NC series
                c = Emetti(model, c, StatoAbstractDocumento.Fattura, new DateTime(2040, 1, 4));
                Assert.Equal(new[] { "1", "100" }, new[] { c.DocLavEsegNum, c.DocFattNum });
                // The next invoice that day takes 100 + 2 = 102.
                Assert.Equal("102", Emetti(model, foglio(), StatoAbstractDocumento.Fattura, new DateTime(2040, 1, 4)).DocFattNum);
                // the range used up: the DbUpdateDocumento fault naming it, that BaseModel.ManageException hands to the document
                // screens' DBUpdateDocumentoErrorEvent (through WPF's Application, so here read from the Model's channel)
                var oltre = new DocumentoEmesso { Veicolo = Veicolo("LL000LL", "Grigi") };
                // The next value would be 104, beyond the range end of 103. Calling the proxy
                // directly lets the test catch the fault itself.
                oltre.SetCodiceDataForTipoDoc(TipoDocumentoEmesso.Fattura, null, new DateTime(2040, 1, 4));
                var esaurito = Assert.Throws<FaultException<BaseFault>>(() => model.GoProxy.UpgradeStatus2DocumentoEmesso(oltre, (int)StatoAbstractDocumento.Fattura, null, null));
                // The fault type and message are joined; the message names the FT series and the
                // date its range starts.
                Assert.Equal("DbUpdateDocumento La numerazione FT dal 04/01/2040 è esaurita", esaurito.Detail.FaultType + " " + esaurito.Message);
                using (var numerazioni = new NumerazioniModel())
                {
                    Assert.Equal("102", Wait.For<List<NumerazioneDoc>>(done =>
                    {
                        numerazioni.OnGetElencoDettCompleted += (s, e) => done(e.Elenco);
                        // The failed attempt consumed nothing: NumerLastUsed is still 102.
                        numerazioni.GetDettNumerazAsync("FT");
                    }).Single().NumerLastUsed);
                    // The range is removed so later-dated invoices in other tests, such as the
                    // 2048 export, are not numbered from it.
                    numerazioni.DeleteDett(range.IdNumerazDett);
                }
                // Issuing invoice a as a credit note starts the credit-note series at "1" and
                // leaves its invoice number "1" in place.
                a = Emetti(model, a, StatoAbstractDocumento.NotaCredito, new DateTime(2040, 1, 5));
                Assert.True(a.IsNotaCredito && a.DocNotaCredNum == "1" && a.DocFattNum == "1");

                // UCStampa's delete -> UCFoglioLavoroViewModel.RequestConfirmAnProcessAsyncDelete: the credit note's number taken back
                Func<string, int> elimina = numero => Wait.For<int>(done =>
                {
                    // The event's int result goes straight to done, so Wait.For returns the count
                    // the deletion reports.
                    model.OnDeleteNumeroDataInDocumentoEmessoCompleted += done.Invoke;
                    model.DeleteNumeroDataInDocumentoEmesso(numero, TipoDocumentoEmesso.NotaCredito.ToString(), new DateTime(2040, 1, 5));
                });
                // A credit-note number that does not exist on 5 January 2040 removes nothing and
                // returns 0.
                Assert.Equal(0, elimina("9"));
                Assert.Equal(1, elimina("1"));
                // After its credit-note number is taken back, the reread document is a Fattura
                // again, with no credit-note number and its invoice number kept.
                a = model.GetDocumentoEmesso(a.IdTestata);
                Assert.True(a.IsFattura && a.DocNotaCredNum == null && a.DocFattNum == "1");
                Assert.Null(Wait.For<DocumentoEmesso>(done =>
                {
                    model.OnGetFoglioDiLavoroCompleted += (s, e) => done(e.Data);
                    // A header id with no record completes with null data rather than failing.
                    model.GetFoglioDiLavoroAsync(999999);
                }));
            }
        }
    }
}
