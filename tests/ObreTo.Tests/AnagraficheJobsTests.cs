/*
 * Exercises the customer, supplier and vehicle Models end to end against the shared server. Small
 * helpers insert a customer record, a vehicle and their association through the Models and hand
 * back the saved objects for the tests to build on. Each asynchronous read goes through Wait.For:
 * the start lambda hooks the Model's completion event to done before launching the call, so the
 * value given to done is what the test gets back. Where a lambda reads more than once, its handler
 * removes itself first, so a later read never fires the callback of a wait that already finished.
 * Names and plates carry a word of their own in each test, so list checks can filter out other
 * tests' data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Server;
using Xunit;

namespace ObreTo.Tests
{
    /// <summary>Customers, suppliers and vehicles: the Models their screens call, as their ViewModels call them</summary>
    [Collection("Server")]
    public class AnagraficheJobsTests
    {
        /// <summary>
        /// Inserts through a fresh AnagraficaModel and returns what InsertAnagrafica gives back.
        /// IsFornitore is the negation of cliente, so a record is always exactly one of customer or
        /// supplier, and attivo false yields a ceased record.
        /// </summary>
        private static Anagrafica Anagrafica(string ragSoc, bool cliente = true, bool attivo = true)
        {
            using (var model = new AnagraficaModel())
                return model.InsertAnagrafica(new Anagrafica { RagioneSociale = ragSoc, IsCliente = cliente, IsFornitore = !cliente, IsAttivo = attivo });
        }

        private static Veicolo Veicolo(string targa)
        {
            // The same object is returned after the insert, so callers read the Id that
            // InsertRecord filled in (later tests compare v.Id with UpdateRecord's result).
            var v = new Veicolo { Targa = targa };
            // InsertRecord must return a positive value, otherwise the test fails here rather than
            // later on a vehicle with no id.
            using (var model = new VeicoloModel()) Assert.True(model.InsertRecord(v) > 0);
            return v;
        }

        private static VeicoloCliente Associa(Veicolo v, Anagrafica a)
        {
            // The association starts today; the object passed to InsertVeicoloCliente is the one
            // returned, so its Id is usable for later deletes and cessions.
            var vc = new VeicoloCliente { Veicolo = v, Cliente = a, DataAssociazione = DateTime.Today };
            // A positive return from InsertVeicoloCliente means the association was saved.
            using (var model = new VeicoloModel()) Assert.True(model.InsertVeicoloCliente(vc) > 0);
            return vc;
        }

        [Fact]
        public void UCAnagrafica_CreaModificaEliminaConCondizioniVeicoliEIndirizziDiFatturazione()
        {
            // A supplier record whose invoice address must stay out of the customer's list and
            // which is later deleted.
            Anagrafica b = Anagrafica("Ricambi Ardesia", false);
            // cmbManodopera: the labour types of a new server
            List<Manodopera> manodopere;
            // Reads the server's labour types so the card's labour can be one of those rows, as
            // the combo on the card would supply it.
            using (var lavoro = new ManodoperaModel())
                manodopere = Wait.For<List<Manodopera>>(done => { lavoro.OnGetElencoCompleted += (s, e) => done(e.Elenco); lavoro.GetElencoAsync(); });
            using (var model = new AnagraficaModel())
            {
                // UCAnagraficaViewModel.SaveOperation: what the card's fields and combos set
                Anagrafica a = model.InsertAnagrafica(new Anagrafica { RagioneSociale = "Ardesia Mario", Cognome = "Ardesia", Nome = "Mario", IdTipo = 2,
                    Comune = "Lecco", Cap = "23900", Provincia = "LC", IsCliente = true, IsAttivo = true, Cliente = new Cliente
                    {
                        ModalitaPagamento = new ModalitaPagamento { IdRec = 7, PagDesc = "Bonifico" }, Banca = new DatiBanca { IdBanca = 3, BancaDesc = "Banca Ardesia" },
                        Manodopera = manodopere.Single(m => m.Code == TipoManodopera.Manodopera2)
                    } });
                // Reads one record by id. The handler unsubscribes before calling done, so the
                // second call (after the delete) does not also run the first call's done; an id
                // that no longer exists yields null.
                Func<int, Anagrafica> leggi = id => Wait.For<Anagrafica>(done =>
                {
                    AnagraficaModel.AnagraficaEventHandler h = null;
                    model.OnGetAnagraficaCompleted += h = (s, e) => { model.OnGetAnagraficaCompleted -= h; done(e.Data); };
                    model.GetAnagraficaAsync(id);
                });
                a.Email = "ardesia@example.com";
                // UpdateAnagrafica returns a non-negative value on success; the change is then
                // checked on a fresh read rather than on the object in memory.
                Assert.True(model.UpdateAnagrafica(a) >= 0);
                Anagrafica letta = leggi(a.Id);
                // One joined string checks that every field set on the card survived the round
                // trip, payment method, bank and labour code included. With no street, the
                // pipe-separated postal address has empty separators at its ends, which Trim('|')
                // removes, leaving postal code, town and province.
                Assert.Equal("ardesia@example.com Ardesia Mario 2 23900 Lecco (LC) Bonifico Banca Ardesia Manodopera2", string.Join(" ", letta.Email, letta.Cognome, letta.Nome,
                    letta.IdTipo, letta.IndirizzoPostale.Trim('|'), letta.Cliente.ModalitaPagamento.PagDesc, letta.Cliente.Banca.BancaDesc, letta.Cliente.Manodopera.Code));

                // the vehicles grid: the customer's vehicles only
                Associa(Veicolo("AR100AA"), a);
                // A vehicle of another customer, which the grid of the first customer must leave
                // out.
                Associa(Veicolo("AR200AA"), Anagrafica("Altro Ardesia"));
                // GetVeicoliClienteAttiviFromAnagAsync takes a list of record ids; with only this
                // customer's id it returns only its one plate.
                Assert.Equal(new[] { "AR100AA" }, Wait.For<List<VeicoloCliente>>(done =>
                {
                    model.OnGetVeicoliClienteAttiviFromAnagCompleted += (s, e) => done(e.List);
                    model.GetVeicoliClienteAttiviFromAnagAsync(new List<int> { a.Id });
                }).Select(v => v.Targa));

                // txtManodoperaValore: a Personalizzata cost saved on the card (a copy of the list's row) is the one the work sheet of its vehicle prices its hours with
                a.Cliente.Manodopera = (Manodopera)manodopere.Single(m => m.Code == TipoManodopera.Personalizzata).Clone();
                // The custom value is set on the cloned row only, so the shared list of labour
                // types is not changed; it is then saved with the card.
                a.Cliente.Manodopera.DefaultValue = 45m;
                Assert.True(model.UpdateAnagrafica(a) >= 0);
                // The plate search returns the association together with its customer's card, so
                // the labour read there is the one just saved: code Personalizzata, editable flag
                // 1 and value 45.
                using (var filtrati = new VeicoloClienteModel())
                    Assert.Equal("Personalizzata 1 45", Wait.For<List<VeicoloCliente>>(done =>
                    {
                        filtrati.OnGetVeicoliClientiCompleted += (s, e) => done(e.List);
                        filtrati.GetVeicoliClienteByFilterAsync(null, "AR100AA", VeicoloClienteSearch.GetByRagSoc);
                    }).Select(v => v.Cliente.Cliente.Manodopera).Select(m => string.Join(" ", m.Code, m.IsEditable, m.DefaultValue)).Single());

                // UCAnagraficaIndirizziFatture: saved without street, read back with its address object and its customer
                AnagraficaFattura sede = model.InsertAnagraficaFattura(new AnagraficaFattura { RagioneSociale = "Sede" }, a.Id);
                // Two invoice addresses for the customer and one for the supplier, so the
                // customer's list can be checked to exclude the third.
                model.InsertAnagraficaFattura(new AnagraficaFattura { RagioneSociale = "Filiale" }, a.Id);
                model.InsertAnagraficaFattura(new AnagraficaFattura { RagioneSociale = "Altra" }, b.Id);
                sede.PartitaIva = "01234567897";
                // The VAT number is added after the insert, so the update is what puts it on the
                // record.
                Assert.True(model.UpdateAnagraficaFattura(sede) >= 0);
                // Reading one invoice address back fills its address object and also the owning
                // record's name and type from the customer's card.
                AnagraficaFattura riletta = Wait.For<AnagraficaFattura>(done =>
                {
                    model.OnGetAnagraficaFatturaCompleted += (s, e) => done(e.Data);
                    model.GetAnagraficaFatturaAsync(sede.Id);
                });
                Assert.NotNull(riletta.Indirizzo);
                Assert.Equal("Ardesia Mario 2", riletta.RagioneSocialeAna + " " + riletta.IdTipologiaAnaPrincipale);
                // The list for the customer holds just its two addresses, Filiale ahead of Sede
                // though inserted after it; the updated VAT number is therefore at index 1.
                var indirizzi = Wait.For<List<AnagraficaFattura>>(done =>
                {
                    model.OnGetElencoAnagraficheFattureCompleted += (s, e) => done(e.Elenco);
                    model.GetAnagraficheFatturaAsync(a.Id);
                });
                Assert.Equal(new[] { "Filiale", "Sede" }, indirizzi.Select(f => f.RagioneSociale));
                Assert.Equal("01234567897", indirizzi[1].PartitaIva);

                // The supplier is used by no document, so DeleteAnagrafica returns 1 and the later
                // read by id gives null.
                Assert.Equal(1, model.DeleteAnagrafica(b.Id));
                Assert.Null(leggi(b.Id));
            }
        }

        /// <summary>
        /// A single 22% rate, used both on the row and as the list passed to InsertFoglioDiLavoro.
        /// </summary>
        private static readonly List<Iva> IvaList = new List<Iva> { new Iva(1, "22%", 22) };

        /// <summary>A work sheet of the vehicle-customer, with one row</summary>
        private static DocumentoEmesso Foglio(DocumentiModel model, VeicoloCliente vc, DateTime data)
        {
            // Inserts a sheet dated as the caller asks, with one row of one unit at 100 on the 22%
            // rate, and returns what InsertFoglioDiLavoro gives back.
            return model.InsertFoglioDiLavoro(new DocumentoEmesso { DataCodice = data, Veicolo = vc,
                Dettagli = new List<DettaglioDocumento> { new DettaglioDocumento { DescArt = "Tagliando", QtaArt = 1, PrezArt = 100m, ClsIvaArt = IvaList[0] } } }, IvaList);
        }

        [Fact]
        public void AnagraficaPrincipale_IlClienteDellaSchedaLaPortaInFatturaBollaEScadenza()
        {
            Anagrafica a;
            using (var model = new AnagraficaModel())
            {
                // The main record carries VAT number, street, postal code, town and province, all
                // of which the report heading strings together below.
                a = model.InsertAnagrafica(new Anagrafica { RagioneSociale = "Officina Quarzo", PartitaIva = "01234567897", Indirizzo = "Via Roma 1",
                    Comune = "Bergamo", Cap = "24100", Provincia = "BG", IsCliente = true, IsAttivo = true });
                // An extra invoice address, the one that must follow the main record in the list
                // built below.
                model.InsertAnagraficaFattura(new AnagraficaFattura { RagioneSociale = "Quarzo Filiale" }, a.Id);
            }
            VeicoloCliente vc = Associa(Veicolo("QU123AA"), a);
            using (var model = new DocumentiModel())
            using (var scadenze = new ScadenziarioModel())
            {
                // The sheet is inserted and then read back by header id, so its vehicle link
                // carries the customer with the main record and the other invoice addresses.
                DocumentoEmesso fl = Wait.For<DocumentoEmesso>(done =>
                {
                    model.OnGetFoglioDiLavoroCompleted += (s, e) => done(e.Data);
                    model.GetFoglioDiLavoroAsync(Foglio(model, vc, new DateTime(2041, 3, 1)).IdTestata);
                });
                // UCStampaViewModel.LoadListe: the main billing record first, then the customer's other invoice addresses
                var indirizzi = new[] { fl.Veicolo.Cliente.AnagraficaPrincipale }.Concat(fl.Veicolo.Cliente.Cliente.AnagraficheFatture).ToList();
                Assert.Equal(new[] { "Officina Quarzo", "Quarzo Filiale" }, indirizzi.Select(f => f.RagioneSociale));
                // The report heading joins name, street, postal code with town and province in
                // brackets, and the VAT number after P.IVA, separated by pipes.
                Assert.Equal("Officina Quarzo|Via Roma 1|24100 Bergamo (BG)|P.IVA 01234567897", indirizzi[0].IntestazioneIndirizzoForReport);
                // An extra invoice address still reports the name of the customer it belongs to.
                Assert.Equal("Officina Quarzo", indirizzi[1].RagioneSocialeAna);
                // UCPreventivoFoglioLavoroViewModel: the date chosen in UCStampa, then UpdateDocumentoEmessoToStato with its address
                fl.SetCodiceDataForTipoDoc(TipoDocumentoEmesso.FT, null, new DateTime(2041, 3, 5));
                // Upgrading with the main record as address turns the sheet into an invoice
                // numbered 1 and stamps that record's name as the document's holder.
                DocumentoEmesso fattura = model.UpgradeStatus2DocumentoEmesso(fl, StatoAbstractDocumento.Fattura, indirizzi[0], null, IvaList);
                Assert.True(fattura.IsFattura && fattura.DocFattNum == "1");
                Assert.Equal("Officina Quarzo", fattura.IntestatarioDocumentoEmesso.Denominazione);

                // UCDocumentoTrasportoViewModel.CompleteLoad and UCScadenzeViewModel.CheckInitCompleted read the main billing record
                var ddt = model.InsertDocumentoTrasporto(new DocumentoTrasporto { TipoDDT = (byte)TipoDocumentoTrasporto.DDT, Destinatario = vc.Cliente,
                    IdDestinatario = a.Id, DataInsertDoc = new DateTime(2041, 3, 2) });
                // The delivery note read back by header id exposes its recipient's main billing
                // record with the customer name.
                Assert.Equal("Officina Quarzo", Wait.For<DocumentoTrasporto>(done =>
                {
                    model.OnGetDocumentoTrasportoCompleted += (s, e) => done(e.Data);
                    model.GetDocumentoTrasportoAsync(ddt.IdTestata);
                }).Destinatario.AnagraficaPrincipale.RagioneSociale);
                // the invoice's deadline, in the customers' deadline list and reopened
                DateTime dal = new DateTime(2041, 1, 1), al = new DateTime(2041, 12, 31);
                // Over the whole year the customers' deadline list holds exactly one entry, the
                // one the invoice created; Single() fails on any other count.
                Scadenziario scadenza = Wait.For<IEnumerable<Scadenziario>>(done =>
                {
                    scadenze.OnGetElencoClientiCompleted += (s, e) => done(e.Elenco);
                    scadenze.GetAnagraficheClientiAsync(dal, al, dal, al);
                }).Single();
                Assert.Equal("Officina Quarzo", scadenza.RagioneSociale);
                // Reopening that deadline by ScaId loads it with its record and main billing
                // record.
                Assert.Equal("Officina Quarzo", Wait.For<Scadenziario>(done =>
                {
                    scadenze.OnGetScadenziarioCompleted += (s, e) => done(e.Scad);
                    scadenze.GetScadenziarioAsync(scadenza.ScaId);
                }).Anag.AnagraficaPrincipale.RagioneSociale);
            }
        }

        [Fact]
        public void ClientiEVeicoliNeiDocumenti_SiLeggonoComeSonoOraENonSiEliminanoFinchéUsati()
        {
            Anagrafica a = Anagrafica("Autoscuola Topazio");
            Veicolo v = Veicolo("TO456BB");
            VeicoloCliente vc = Associa(v, a);
            using (var anagrafiche = new AnagraficaModel())
            using (var veicoli = new VeicoloModel())
            using (var documenti = new DocumentiModel())
            {
                // The sheet refers to the association, which is what later blocks deleting the
                // customer, the vehicle and the association.
                DocumentoEmesso fl = Foglio(documenti, vc, new DateTime(2042, 5, 1));
                // the customer renamed and the plate corrected after the association and the document
                a.RagioneSociale = "Autoscuola Topazio Srl";
                Assert.True(anagrafiche.UpdateAnagrafica(a) >= 0);
                v.Targa = "TO456BC";
                // UpdateRecord returns the vehicle's id on success.
                Assert.Equal(v.Id, veicoli.UpdateRecord(v));
                // The association list shows the current name and plate, not the values at the
                // time the association was made.
                Assert.Equal("Autoscuola Topazio Srl TO456BC", Wait.For<List<VeicoloCliente>>(done =>
                {
                    veicoli.OnGetVeicoliClienteCompleted += (s, e) => done(e.List);
                    veicoli.GetVeicoliClienteFromVeicolo(v.Id);
                }).Select(x => x.RagioneSociale + " " + x.Targa).Single());
                DocumentoEmesso letto = Wait.For<DocumentoEmesso>(done =>
                {
                    documenti.OnGetFoglioDiLavoroCompleted += (s, e) => done(e.Data);
                    documenti.GetFoglioDiLavoroAsync(fl.IdTestata);
                });
                // The sheet read back also shows the current name and plate, so documents read the
                // live customer and vehicle rather than values kept when the sheet was saved.
                Assert.Equal("Autoscuola Topazio Srl TO456BC", letto.Veicolo.RagioneSociale + " " + letto.Veicolo.Targa);

                // UCAnagraficheViewModel.DeleteRecord, UCVeicoliViewModel.DeleteRecord / DeleteVeicoloClienteOperation: the refusal's message
                Assert.Equal(new[] { "ERR_DB_DELETE_FOREIGN_KEY_ANAGRAFICA_ERROR", "ERR_DB_DELETE_FOREIGN_KEY_VEICOLO_ERROR", "ERR_DB_DELETE_FOREIGN_KEY_GO_VEICLI" },
                    new[] { anagrafiche.DeleteAnagrafica(a.Id), veicoli.DeleteRecord(v.Id), veicoli.DeleteVeicoloCliente(vc.Id) }.Select(Utils.GetErrorMessage));
                // Once the sheet is gone, the association, which refers to both, then the vehicle,
                // then the customer each delete with a return of 1.
                Assert.Equal(1, documenti.DeleteFoglioDiLavoro(fl.IdTestata));
                Assert.Equal(new[] { 1, 1, 1 }, new[] { veicoli.DeleteVeicoloCliente(vc.Id), veicoli.DeleteRecord(v.Id), anagrafiche.DeleteAnagrafica(a.Id) });
            }
        }

        [Fact]
        public void UCAnagrafiche_CercaClientiFornitoriEVeicoli_ControlloDoppioniSulleAttive()
        {
            // Three records sharing one word: an active customer, a ceased customer (attivo false)
            // and a supplier.
            Anagrafica attivo = Anagrafica("Autofficina Berillo"), cessato = Anagrafica("Taxi Berillo", true, false), fornitore = Anagrafica("Gomme Berillo", false);
            VeicoloCliente vc = Associa(Veicolo("BR111XX"), attivo);
            using (var model = new AnagraficaModel())
            using (var veicoli = new VeicoloClienteModel())
            {
                // Four lists read on the same two Models: all customers, all suppliers, a filtered
                // search and the light vehicle-customer list.
                var clienti = Wait.For<List<Anagrafica>>(done => { model.OnGetElencoClientiCompleted += (s, e) => done(e.Elenco); model.GetAnagraficheClientiAsync(); });
                var fornitori = Wait.For<List<Anagrafica>>(done => { model.OnGetElencoFornitoriCompleted += (s, e) => done(e.Elenco); model.GetAnagraficheFornitoriAsync(); });
                // With these arguments the lower-case word still matches, and only the active
                // customer comes back, as asserted below.
                var filtrati = Wait.For<List<Anagrafica>>(done => { model.OnGetAnagraficheByFiltersCompleted += (s, e) => done(e.Elenco); model.GetAnagraficheByFiltersAsync("berillo", 1, 1, 0); });
                var conVeicolo = Wait.For<List<VeicoloCliente>>(done => { veicoli.OnGetVeicoliClientiCompleted += (s, e) => done(e.List); veicoli.GetVeicoliClientiLiteAsync(); });

                // The customers' list keeps the ceased customer; the filtered search drops it.
                Assert.Equal(new[] { attivo.Id, cessato.Id }, clienti.Where(a => a.RagioneSociale.Contains("Berillo")).Select(a => a.Id));
                Assert.Equal(new[] { fornitore.Id }, fornitori.Where(a => a.RagioneSociale.Contains("Berillo")).Select(a => a.Id));
                Assert.Equal(new[] { attivo.Id }, filtrati.Select(a => a.Id));
                // The light list still carries the customer's name for the association.
                Assert.Equal("Autofficina Berillo", conVeicolo.Single(v => v.Id == vc.Id).RagioneSociale);
                // With ANAGRAFICHE_ALL the active list keeps suppliers and leaves out the ceased
                // customer.
                var attive = model.GetListAnagAttive(AnagraficaModel.ANAGRAFICHE_ALL).Select(a => a.Id).ToList();
                Assert.True(attive.Contains(fornitore.Id) && !attive.Contains(cessato.Id));
            }
        }

        [Fact]
        public void UCVeicoli_SchedaTargaEsattaEAssociazioniAiClienti()
        {
            Anagrafica rossi = Anagrafica("Rossi Corindone"), bianchi = Anagrafica("Bianchi Corindone");
            Veicolo v = Veicolo("CO222YY"), altro = Veicolo("CO222YYX");
            using (var model = new VeicoloModel())
            using (var cessioni = new VeicoloClienteModel())
            {
                // CheckTarga matches the whole plate: the exact plate gives the vehicle's id,
                // while a prefix shared by both plates gives 0.
                Assert.Equal(new[] { v.Id, 0 }, new[] { model.CheckTarga("CO222YY"), model.CheckTarga("CO222") });
                // The asynchronous lookup by a partial plate raises OnGetVeicoloNotFound instead
                // of returning a near match.
                Assert.True(Wait.For<bool>(done => { model.OnGetVeicoloNotFound += (s, e) => done(true); model.GetVeicoloByTargaAsync("CO222"); }));
                // CheckRevisione: without a registration date there is no next revision, so none expired
                Assert.True(StoreProcedureImplentation.CalculateNext(0, 0, 0, 0, false) > DateTime.Today);
                altro.NumeroTelaio = "ZFA000111";
                // Saving the chassis number returns the vehicle's id, and a fresh read by id shows
                // the new value.
                Assert.Equal(altro.Id, model.UpdateRecord(altro));
                Assert.Equal("ZFA000111", Wait.For<Veicolo>(done => { model.OnGetVeicoloCompleted += (s, e) => done(e.Vc); model.GetVeicolo(altro.Id); }).NumeroTelaio);

                // The same vehicle associated first with one customer and then with another: two
                // associations.
                VeicoloCliente prima = Associa(v, rossi), dopo = Associa(v, bianchi);
                // The handler removes itself before done, because this lambda is called three
                // times on the same Model.
                Func<List<VeicoloCliente>> associazioni = () => Wait.For<List<VeicoloCliente>>(done =>
                {
                    VeicoloModel.VeicoliClienteEventHandler h = null;
                    model.OnGetVeicoliClienteCompleted += h = (s, e) => { model.OnGetVeicoliClienteCompleted -= h; done(e.List); };
                    model.GetVeicoliClienteFromVeicolo(v.Id);
                });
                // Cession with true stamps DataDismissione with the given date; calling again with
                // false clears it back to null.
                Assert.True(cessioni.UpdateVeicoloClienteCessione(prima.Id, DateTime.Today, true));
                var lette = associazioni();
                // Both associations stay listed after the cession.
                Assert.Equal(new[] { "Bianchi Corindone", "Rossi Corindone" }, lette.Select(a => a.RagioneSociale));
                Assert.Equal(DateTime.Today, lette.Single(a => a.Id == prima.Id).DataDismissione);
                Assert.True(cessioni.UpdateVeicoloClienteCessione(prima.Id, DateTime.Today, false));
                Assert.Null(associazioni().Single(a => a.Id == prima.Id).DataDismissione);

                // Deleting the second association and the other vehicle return 1 each, leaving the
                // first association as the only one for the vehicle.
                Assert.Equal(new[] { 1, 1 }, new[] { model.DeleteVeicoloCliente(dopo.Id), model.DeleteRecord(altro.Id) });
                Assert.Equal(new[] { prima.Id }, associazioni().Select(a => a.Id));
            }
        }

        [Fact]
        public void UCVeicoliElenco_ElencoEFiltroPerClienteETarga()
        {
            Anagrafica verdi = Anagrafica("Verdi Diaspro");
            Associa(Veicolo("DI999ZZ"), verdi);
            Associa(Veicolo("DI444ZZ"), verdi);
            Associa(Veicolo("DI555ZZ"), Anagrafica("Neri Diaspro"));
            using (var model = new VeicoloModel())
            using (var filtrati = new VeicoloClienteModel())
            {
                // The full vehicle list, narrowed to this test's prefix, comes back in plate
                // order.
                var elenco = Wait.For<List<Veicolo>>(done => { model.OnGetVeicoliElencoCompleted += (s, e) => done(e.List); model.GetVeicoliElencoAsync(); });
                Assert.Equal(new[] { "DI444ZZ", "DI555ZZ", "DI999ZZ" }, elenco.Select(v => v.Targa).Where(t => t.StartsWith("DI")));
                // Self-removing handler, since the search runs twice on the same Model.
                Func<string, string, IEnumerable<string>> cerca = (ragSoc, targa) => Wait.For<List<VeicoloCliente>>(done =>
                {
                    VeicoloClienteModel.VeicoliClientiEventHandler h = null;
                    filtrati.OnGetVeicoliClientiCompleted += h = (s, e) => { filtrati.OnGetVeicoliClientiCompleted -= h; done(e.List); };
                    filtrati.GetVeicoliClienteByFilterAsync(ragSoc, targa, VeicoloClienteSearch.GetByRagSoc);
                }).Select(vc => vc.Targa);
                // The name filter ignores case and returns both of that customer's vehicles, not
                // the third.
                Assert.Equal(new[] { "DI444ZZ", "DI999ZZ" }, cerca("verdi diaspro", null));
                // A partial name with a partial plate narrows the result to one vehicle.
                Assert.Equal(new[] { "DI999ZZ" }, cerca("verdi", "DI999"));
            }
        }

        [Fact]
        public void UCCodificaVeicoli_MarcheModelliEVersioniDelCatalogo()
        {
            // Brands, models and versions are inserted straight into the server's data with fixed
            // ids, so the lookups below can ask for them by id.
            foreach (object o in new object[] { new Marca { Id = 901, Descrizione = "Granato" }, new Marca { Id = 902, Descrizione = "Opale" },
                new Modello { IdModello = 9011, IdMarca = 901 }, new Modello { IdModello = 9021, IdMarca = 902 },
                new Versione { IdVersione = 90111, IdMarca = 901, IdModello = 9011, DescrizioneVersione = "1.4 GPL" },
                new Versione { IdVersione = 90211, IdMarca = 902, IdModello = 9021, DescrizioneVersione = "2.0 TD" } })
                StandIn.Data.Insert(o);
            using (var model = new ParcoAutoModel())
            {
                // GetMarche lists every brand; models are then looked up by brand, versions by
                // brand and model together.
                Assert.Contains(Wait.For<List<Marca>>(done => { model.OnGetMarcheCompleted += (s, e) => done(e.List); model.GetMarche(); }), m => m.Descrizione == "Opale");
                Assert.Equal(new[] { 9011 }, Wait.For<List<Modello>>(done => { model.OnGetModelliCompleted += (s, e) => done(e.List); model.GetModelli(901); }).Select(m => m.IdModello));
                Assert.Equal(new[] { "2.0 TD" }, Wait.For<List<Versione>>(done => { model.OnGetVersioniCompleted += (s, e) => done(e.List); model.GetVersioni(902, 9021); })
                    .Select(v => v.DescrizioneVersione));
            }
        }

        [Fact]
        public void UCStatisticheVeicoli_RigheDeiDocumentiDelVeicoloPerTipo()
        {
            // Two associations on different customers, so the row query can be shown to filter by
            // association.
            VeicoloCliente vc = Associa(Veicolo("EU777AA"), Anagrafica("Gialli Eufrasio")), altro = Associa(Veicolo("EU888AA"), Anagrafica("Blu Eufrasio"));
            // Builds rows that carry only a description.
            Func<string[], List<DettaglioDocumento>> righe = d => d.Select(r => new DettaglioDocumento { Descrizione = r }).ToList();
            var prev = new Preventivo { Veicolo = vc, Dettagli = righe(new[] { "Tagliando" }) };
            // A document with Stato 2, whose rows appear as D2 below; the other one keeps the
            // default status and appears as F0.
            var fattura = new DocumentoEmesso { Veicolo = vc, Stato = 2, Dettagli = righe(new[] { "Olio", "Filtro" }) };
            // Documents go straight into the data, one estimate on the other association, which no
            // query here may return.
            foreach (var doc in new AbstractDocumento[] { prev, new DocumentoEmesso { Veicolo = vc, Dettagli = righe(new[] { "Freni" }) }, fattura,
                new Preventivo { Veicolo = altro, Dettagli = righe(new[] { "Gomme" }) } })
                StandIn.Data.Insert(doc);
            using (var veicoli = new VeicoloClienteModel())
            using (var documenti = new DocumentiModel())
            {
                // The partial vehicle-customer list includes the association used below.
                Assert.Contains(Wait.For<List<VeicoloCliente>>(done => { veicoli.OnGetVeicoliClientiCompleted += (s, e) => done(e.List); veicoli.GetPartialVeicoliClientiAsync(); }), v => v.Id == vc.Id);
                // The three flags are passed through to GetAbstractDettaglioDocumentoAsync; the
                // handler removes itself because the lambda runs three times.
                Func<bool, bool, bool, List<AbstractDettaglioDocumento>> cerca = (p, f, d) => Wait.For<List<AbstractDettaglioDocumento>>(done =>
                {
                    DocumentiModel.AbstractDettaglioDocumentoEventHandler h = null;
                    documenti.OnGetAbstractDettaglioDocumentoCompleted += h = (s, e) => { documenti.OnGetAbstractDettaglioDocumentoCompleted -= h; done(e.List); };
                    documenti.GetAbstractDettaglioDocumentoAsync(vc.Id, p, f, d);
                });
                // Estimate flag alone: one row, whose Id equals the estimate's IdTestata, so these
                // rows carry their document's header id.
                Assert.Equal(new[] { prev.IdTestata }, cerca(true, false, false).Select(r => r.Id));
                // The other two flags together give the default-status document's row as F0 and
                // the Stato 2 document's rows as D2, in the order shown.
                Assert.Equal(new[] { "F0 Freni", "D2 Olio", "D2 Filtro" }, cerca(false, true, true).Cast<DettaglioDocumento>()
                    .Select(r => r.TipoAbstractDocumento + r.StatoDocumento + " " + r.Descrizione));
                // With the third flag alone, the row at index 1 belongs to the Stato 2 document.
                Assert.Equal(fattura.IdTestata, cerca(false, false, true)[1].Id);
            }
        }
    }
}
