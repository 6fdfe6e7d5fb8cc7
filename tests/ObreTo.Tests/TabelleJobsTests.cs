/*
 * Drives the Models behind the table, role, user, option and export screens against the shared
 * server, calling them as their ViewModels do. Asynchronous reads go through Wait.For. Each one
 * gets a lambda that subscribes a completion event, starts the call and passes the event's data to
 * the callback. Saves, updates and deletes return ids or row counts directly. Tabella is the
 * insert-list-modify-delete round trip that several tests feed with per-table lambdas, and Opzioni
 * turns the option list into a by-name dictionary. Some rows go straight into the store through
 * StandIn.Data, and several tests log in through StartTests.LogIn to see what the user record
 * carries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Server;
using ObreTo.Service;
using ObreTo.Utilities;
using ProxyClient;
using Xunit;

namespace ObreTo.Tests
{
    /// <summary>Tables, roles, options, users and user data: the Models their screens call, as the ViewModels call them</summary>
    [Collection("Server")]
    public class TabelleJobsTests
    {
        /// <summary>
        /// A table screen: two records saved as SaveRecord saves them (keeping the id it gets back), the list read as Init
        /// reads it, the first modified as EditRecord/SaveRecord do, the second deleted as DeleteRecord does
        /// </summary>
        private static void Tabella<T>(Func<string, T> nuovo, Func<T, string> testo, Action<T> cambia, Func<T, int> salva,
            Func<T, int> modifica, Func<T, int> elimina, Action<Action<List<T>>> elenco)
        {
            // Every text starts with "Tab" plus the type name, e.g. "TabComune A", so this table's
            // rows can be picked out of a list that may also hold other rows.
            string radice = "Tab" + typeof(T).Name + " ";
            T a = nuovo(radice + "A"), b = nuovo(radice + "B");
            // Each call starts a fresh read through elenco. Null texts are dropped before
            // StartsWith, and sorting makes the comparison independent of the order the server
            // returns.
            Func<IEnumerable<string>> letti = () => Wait.For(elenco).Select(testo).Where(t => t != null && t.StartsWith(radice)).OrderBy(t => t);
            // The callers' salva lambdas store the returned id in the object, so modifica and
            // elimina later address the same rows; an id of 0 or less fails here.
            Assert.True(salva(a) > 0);
            Assert.True(salva(b) > 0);
            Assert.Equal(new[] { radice + "A", radice + "B" }, letti());
            // Callers append to the text field, e.g. "TabComune A" becomes "TabComune A2", which
            // still starts with radice and so is still read by letti.
            cambia(a);
            // The update must report exactly one row changed.
            Assert.Equal(1, modifica(a));
            // The delete only has to return a non-negative value, not exactly 1.
            Assert.True(elimina(b) >= 0);
            // The expected text is taken after cambia, so only the modified record A, e.g.
            // "TabComune A2", may remain.
            Assert.Equal(new[] { testo(a) }, letti());
        }

        [Fact]
        public void UCTab_LeTabelleInserisconoModificanoEliminano()
        {
            // Every table passes its own constructor, key field and list call. The list calls take
            // different numbers of filter strings, all passed empty.
            using (var m = new ComuniModel())
                Tabella(t => new Comune { ComuneCitta = t, ComuneCAP = "10001" }, c => c.ComuneCitta, c => c.ComuneCitta += "2", c => c.IdComune = m.AddNew(c),
                    m.Update, c => m.DeleteRecord(c.IdComune), d => { m.OnGetElencoCompleted += (s, e) => d(e.Elenco); m.GetElencoAsync("", "", ""); });
            // Both provinces share the code "QZ", so saving must accept a repeated code when the
            // descriptions differ.
            using (var m = new ProvincieModel())
                Tabella(t => new Provincia { Sigla = "QZ", Descrizione = t }, p => p.Descrizione, p => p.Descrizione += "2", p => p.Id = m.AddNew(p),
                    m.Update, p => m.DeleteRecord(p.Id), d => { m.OnGetElencoCompleted += (s, e) => d(e.Elenco); m.GetElencoAsync("", ""); });
            using (var m = new BancheModel())
                Tabella(t => new DatiBanca { BancaDesc = t, BancaAbi = "01234" }, b => b.BancaDesc, b => b.BancaDesc += "2", b => b.IdBanca = m.AddNew(b),
                    m.Update, b => m.DeleteRecord(b.IdBanca), d => { m.OnGetElencoCompleted += (s, e) => d(e.Elenco); m.GetElencoAsync("", "", "", "", ""); });
            using (var m = new UnitaMisModel())
                Tabella(t => new UnitaMisura { Codice = "QZ", Descrizione = t }, u => u.Descrizione, u => u.Descrizione += "2", u => u.IdUm = m.AddNew(u),
                    m.Update, u => m.DeleteRecord(u.IdUm), d => { m.OnGetElencoCompleted += (s, e) => d(e.Elenco); m.GetElencoAsync("", ""); });
            using (var m = new OperazLavModel())
                Tabella(t => new OperazioniLav { OperDesc = t, OperPrez = 10 }, o => o.OperDesc, o => o.OperDesc += "2", o => o.IdOperaz = m.AddNew(o),
                    m.Update, o => m.DeleteRecord(o.IdOperaz), d => { m.OnGetElencoCompleted += (s, e) => d(e.Elenco); m.GetElencoAsync(""); });
            using (var m = new CategMagModel())
                Tabella(t => new Categoria { CatCodice = "QZ", CatDesc = t }, c => c.CatDesc, c => c.CatDesc += "2", c => c.IdCatMag = m.AddNew(c),
                    m.Update, c => m.DeleteRecord(c.IdCatMag), d => { m.OnGetElencoCompleted += (s, e) => d(e.Elenco); m.GetElencoAsync("", ""); });
            using (var m = new TipiAnagrModel())
                Tabella(t => new TipologiaAnagraf { TipiAnDesc = t, UseNomeCognome = true }, x => x.TipiAnDesc, x => x.TipiAnDesc += "2", x => x.IdTipoAn = m.AddNew(x),
                    m.Update, x => m.DeleteRecord(x.IdTipoAn), d => { m.OnGetElencoCompleted += (s, e) => d(e.Elenco); m.GetElencoAsync(""); });
            // Resources complete on their own event, OnGetElencoRisorseCompleted, and the list
            // call takes a number besides the filter string.
            using (var m = new RisorseModel())
                Tabella(t => new RisorsaOfficina { RisDesc = t, RisTipo = 1 }, r => r.RisDesc, r => r.RisDesc += "2", r => r.IdRisorsa = m.AddNew(r),
                    m.Update, r => m.DeleteRecord(r.IdRisorsa), d => { m.OnGetElencoRisorseCompleted += (s, e) => d(e.Elenco); m.GetElencoAsync("", -2); });
        }

        [Fact]
        public void UCTabIva_AliquotaZeroSalvataConLaNaturaDellaFatturaElettronica()
        {
            using (var m = new IvaModel())
            {
                // UCTabIva: the nature combo (Value the FatturaPA code) lets a 0 % rate be saved; the department combo shows the Key
                List<Pair> nature = Wait.For<List<Pair>>(d => { m.OnGetElencoFattElettrCompleted += (s, e) => d((List<Pair>)s); m.GetElencoFattElettrAsync(); });
                // The nature list arrives as the event's sender cast to List<Pair>. Single fails
                // unless exactly one entry has the Value "N4".
                var esente = new Iva { IvaDesc = "Quarzo esente", IvaPerc = 0, NatCodiceFatturaElettr = nature.Single(n => n.Value == "N4").Value };
                Assert.True(m.AddNew(esente) > 0);
                // The rate read back by its description must still carry the nature code it was
                // saved with.
                Assert.Equal("N4", Wait.For<List<Iva>>(d => { m.OnGetElencoCompleted += (s, e) => d(e.Elenco); m.GetElencoAsync(""); })
                    .Single(i => i.IvaDesc == "Quarzo esente").NatCodiceFatturaElettr);
            }
        }

        [Fact]
        public void ControlliPrimaDiSalvare_CampiVuotiOFuoriRegola()
        {
            // A 0 % rate is refused without a nature code and accepted with one, the same pair the
            // save above relies on.
            Assert.False(new Iva { IvaDesc = "Esente", IvaPerc = 0 }.AreFieldOk);
            Assert.True(new Iva { IvaDesc = "Esente", IvaPerc = 0, NatCodiceFatturaElettr = "N4" }.AreFieldOk);
            // A rate above 100 % is refused.
            Assert.False(new Iva { IvaDesc = "Troppa", IvaPerc = 101 }.AreFieldOk);
            // Three instalments with days for the first one but none between instalments are
            // refused; adding PagGgTraRate makes them valid.
            Assert.False(new ModalitaPagamento { PagNrRate = 3, PagGgRata1 = 30 }.AreFieldOk);
            Assert.True(new ModalitaPagamento { PagNrRate = 3, PagGgRata1 = 30, PagGgTraRate = 30 }.AreFieldOk);
            // The bank is refused even with description, agency and ABI set, so it needs at least
            // one more field.
            Assert.False(new DatiBanca { BancaDesc = "B", BancaAgenz = "A", BancaAbi = "01234" }.AreFieldOk);
            // The same kind of record that saved in the table test with UseNomeCognome set fails
            // here without it.
            Assert.False(new TipologiaAnagraf { TipiAnDesc = "Senza nome" }.AreFieldOk);

            // Range 1 to 99 with 99 last used is valid: the last number may sit on the range's
            // end.
            var range = new NumerazioneDoc { NumerDtValidIniz = new DateTime(2024, 1, 1), NumerRangeIniz = "1", NumerRangeFine = "99", NumerIncremento = 1, NumerLastUsed = "99" };
            Assert.True(range.IsValid);
            // A last-used number of 100 lies past the end of 1 to 99.
            range.NumerLastUsed = "100";
            Assert.False(range.IsValid);
            // With the range starting at 10, a last-used number of 5 lies below the start.
            range.NumerRangeIniz = "10";
            range.NumerLastUsed = "5";
            Assert.False(range.IsValid);
            // Without NumerDtValidIniz the range is invalid, even though the numbers themselves
            // fit.
            Assert.False(new NumerazioneDoc { NumerRangeIniz = "1", NumerRangeFine = "99", NumerIncremento = 1 }.IsValid);

            // For a foreign city, DatiEsteriCalculated joins nation and postal code with " - ",
            // and CodicePostale takes the foreign postal code.
            var estero = new Comune { ComuneCitta = "Lugano", ComuneEstero = true, ComuneEsteroNazione = "CH", ComuneEsteroCodPostale = "6900" };
            Assert.Equal("CH - 6900", estero.DatiEsteriCalculated);
            Assert.Equal("6900", estero.CodicePostale);

            // UCTabIva.CanModifyPerc: the percentage of a rate that a document row uses stays
            using (var m = new IvaModel())
            {
                // Two rates are saved, and only the first is referenced by a document row.
                Iva usata = new Iva { IvaDesc = "Usata", IvaPerc = 4 }, libera = new Iva { IvaDesc = "Libera", IvaPerc = 5 };
                usata.IdIva = m.AddNew(usata);
                libera.IdIva = m.AddNew(libera);
                // The document goes straight into the store, with one detail row whose rate object
                // is usata.
                StandIn.Data.Insert(new DocumentoEmesso { DataCodice = new DateTime(1990, 5, 2), Dettagli = new List<DettaglioDocumento> { new DettaglioDocumento { ClsIvaArt = usata } } });
                Assert.True(m.ExistDettaglioConIva(usata.IdIva));
                Assert.False(m.ExistDettaglioConIva(libera.IdIva));
            }
        }

        [Fact]
        public void UCTabDescInterv_LIdMessaggioDallaDescrizioneEdEliminaPerIdMessaggio()
        {
            using (var m = new DescIntervModel())
            {
                Func<List<DescInterv>> elenco = () => Wait.For<List<DescInterv>>(d => { m.OnGetElencoCompleted += (s, e) => d(e.Elenco); m.GetElencoAsync("", ""); })
                    .Where(x => x.MessDesc.StartsWith("Quarzo")).ToList();
                // The message id is the description without spaces. "Quarzo freni" becomes
                // "Quarzofreni", and so does "Quarzo  freni" with two spaces, which is why the
                // third save collides.
                Assert.True(m.AddNew(new DescInterv { MessDesc = "Quarzo tagliando" }) > 0);
                Assert.True(m.AddNew(new DescInterv { MessDesc = "Quarzo freni" }) > 0);
                // the same text again: refused with the duplicate key code that SaveRecord shows
                Assert.Equal("ERR_DB_DUPLICATE_KEY", Mivora.Common.CommonObject.Utils.GetErrorMessage(m.AddNew(new DescInterv { MessDesc = "Quarzo  freni" })));
                // The list must return the two derived ids in this order.
                Assert.Equal(new[] { "Quarzofreni", "Quarzotagliando" }, elenco().Select(x => x.IdMess));

                // The row is read back so that the update can carry its IdDescr, IdMess and
                // MessLang.
                DescInterv letto = elenco().First(x => x.IdMess == "Quarzotagliando");
                // The update keeps IdMess "Quarzotagliando" while the description changes, and
                // must touch exactly one row.
                Assert.Equal(1, m.Update(new DescInterv { IdDescr = letto.IdDescr, IdMess = letto.IdMess, MessLang = letto.MessLang, MessDesc = "Quarzo tagliando 30000" }));
                // Deletion is by the message id string, not by the numeric IdDescr.
                Assert.Equal(1, m.DeleteRecord("Quarzofreni"));
                Assert.Equal(new[] { "Quarzo tagliando 30000" }, elenco().Select(x => x.MessDesc));
            }
        }

        [Fact]
        public void UCTabNumerazioni_UnaRigaPerNumerazioneEIRangeDelDettaglio()
        {
            // Two numbering heads are inserted straight into the store with fixed ids.
            StandIn.Data.Insert(new NumerazioneDoc { IdNumerazTesta = 71, NumerCodi = "QZF", NumerDesc = "Fatture Quarzo" });
            StandIn.Data.Insert(new NumerazioneDoc { IdNumerazTesta = 72, NumerCodi = "QZP", NumerDesc = "Preventivi Quarzo" });
            using (var m = new NumerazioniModel())
            {
                // elenco lists the heads; dettaglio lists the ranges of one head code.
                Func<List<NumerazioneDoc>> elenco = () => Wait.For<List<NumerazioneDoc>>(d => { m.OnGetElencoCompleted += (s, e) => d(e.Elenco); m.GetElencoAsync(); });
                Func<string, List<NumerazioneDoc>> dettaglio = c => Wait.For<List<NumerazioneDoc>>(d => { m.OnGetElencoDettCompleted += (s, e) => d(e.Elenco); m.GetDettNumerazAsync(c); });
                NumerazioneDoc fatture = elenco().Single(n => n.NumerCodi == "QZF");

                // UCTabDettNumerazioni.NewRecord/SaveRecord: the range takes the head's id, code and description
                Func<int, NumerazioneDoc> range = anno => new NumerazioneDoc { IdNumerazTesta = fatture.IdNumerazTesta, NumerCodi = fatture.NumerCodi,
                    NumerDesc = fatture.NumerDesc, NumerDtValidIniz = new DateTime(anno, 1, 1), NumerRangeIniz = "1", NumerRangeFine = "999", NumerIncremento = 1 };
                // The two ranges differ only in the year of their validity start.
                NumerazioneDoc r2023 = range(2023), r2024 = range(2024);
                // The returned detail ids are kept for the later UpdateDett and DeleteDett.
                Assert.True((r2023.IdNumerazDett = m.AddNewDett(r2023)) > 0);
                Assert.True((r2024.IdNumerazDett = m.AddNewDett(r2024)) > 0);
                // Ranges are returned per head code: "QZF" has both, "QZP" has none.
                Assert.Equal(2, dettaglio("QZF").Count);
                Assert.Empty(dettaglio("QZP"));

                r2024.NumerLastUsed = "12";
                Assert.Equal(1, m.UpdateDett(r2024));
                Assert.Equal(1, m.DeleteDett(r2023.IdNumerazDett));
                // The remaining range is r2024 with its new last-used number "12".
                Assert.Equal("12", dettaglio("QZF").Single().NumerLastUsed);
                // The head list still shows "QZF" once, however many ranges it has.
                Assert.Single(elenco(), n => n.NumerCodi == "QZF");
            }
        }

        [Fact]
        public void UCTabUtentiEUCRuoli_UtentiConIlRuoloELeAutorizzazioniCheAbilitanoIlMenu()
        {
            // Role 43 gets two authorizations and role 44 gets one, inserted straight into the
            // store.
            StandIn.Data.Insert(new Ruolo { IdRuolo = 43, RuoloVisib = true });
            StandIn.Data.Insert(new Ruolo { IdRuolo = 44, RuoloVisib = true });
            StandIn.Data.Insert(new Autorizazzione { IdRuolo = 43, Modulo = "mnuBanche", Lettura = true, Scrittura = true });
            StandIn.Data.Insert(new Autorizazzione { IdRuolo = 43, Modulo = "mnuIva", Lettura = false });
            StandIn.Data.Insert(new Autorizazzione { IdRuolo = 44, Modulo = "mnuIva", Lettura = true });
            // Each Authorization reads as the module followed by four 0/1 flags. Lettura and
            // Scrittura set give "mnuBanche|1|1|0|0", and Lettura false alone gives
            // "mnuIva|0|0|0|0".
            var autorizzazioni = new[] { "mnuBanche|1|1|0|0", "mnuIva|0|0|0|0" };
            using (var m = new UtentiModel())
            {
                List<Ruolo> ruoli = Wait.For<List<Ruolo>>(d => { m.OnGetElencoRuoliCompleted += (s, e) => d(e.Elenco.ToList()); m.GetElencoRuoliAsync(); });
                // Only role 43's rows come back, in the order they were inserted.
                Assert.Equal(autorizzazioni, Wait.For<List<Autorizazzione>>(d => { m.OnGetAutorizzazioniCompleted += (s, e) => d(e.List); m.GetAutorizzazioniPerRuoloAsync(43); })
                    .Select(a => a.Authorization));

                // UCTabUtenti.SaveRecord: the password in clear and the role chosen; the list gives it back encoded (EditRecord decodes it)
                Ruolo capo = ruoli.Single(r => r.IdRuolo == 43);
                // The same list action is used by Tabella and by the read below.
                Action<Action<List<Utente>>> elenco = d => { m.OnGetElencoUtentiCompleted += (s, e) => d(e.Elenco); m.GetElencoAsync("", "", ""); };
                // Users are saved with role 44 and password "rubino". cambia switches both to role
                // 43 and "zaffiro" but leaves UsrDesc alone, so the name stays "TabUtente A" for
                // the read and the log-ins below.
                Tabella(t => new Utente { UsrDesc = t, UsrPwd = "rubino", UteIdRuolo = 44, UteDisp = true }, u => u.UsrDesc,
                    u => { u.UsrPwd = "zaffiro"; u.UteIdRuolo = capo.IdRuolo; u.UteClsRuolo = capo; }, u => u.IdUsr = m.AddNew(u), m.Update, u => m.DeleteRecord(u.IdUsr), elenco);
                Utente utente = Wait.For(elenco).Single(u => u.UsrDesc == "TabUtente A");
                // The decoded text is assigned back to UsrPwd, so the Update below sends the
                // password in clear again rather than its encoded form.
                Assert.Equal("zaffiro", utente.UsrPwd = Crypt.DecodeVarChar(utente.UsrPwd));
                // the log-in hands the user the authorizations of its role; saved as not available (EditDispon), the user logs in no more
                Assert.Equal(autorizzazioni, StartTests.LogIn("TabUtente A", "zaffiro").Authorizations);
                utente.UteDisp = false;
                Assert.Equal(1, m.Update(utente));
                Assert.Null(StartTests.LogIn("TabUtente A", "zaffiro"));
            }
        }

        /// <summary>The options as UCOpzioniViewModel keeps them: the first of each name</summary>
        private static Dictionary<string, Opzione> Opzioni(OpzioniModel m)
        {
            // If several options share a name, only the first one read is kept. The dictionary
            // holds the read objects themselves, whose Value is then changed and saved.
            return Wait.For<List<Opzione>>(d => { m.OnGetElencoCompleted += (s, e) => d(e.Elenco); m.GetElencoAsync(); })
                .GroupBy(o => o.Name).ToDictionary(g => g.Key, g => g.First());
        }

        [Fact]
        public void UCOpzioni_IDatiOfficinaSalvatiCompletanoLUtenteDelLogin()
        {
            // A new user whose log-in is checked for completeness before and after the workshop
            // data are saved.
            using (var utenti = new UtentiModel()) Assert.True(utenti.AddNew(new Utente { UsrDesc = "quarzo.officina", UsrPwd = "x", UteIdRuolo = 44, UteDisp = true }) > 0);
            // MainWindowViewModel.CheckDatiOfficina opens UCOpzioni for this user: the workshop data are incomplete
            Assert.False(StartTests.LogIn("quarzo.officina", "x").IsComplete);

            using (var m = new OpzioniModel())
            {
                // a new server holds the rows that UCOpzioniViewModel's setters write (data["RagSoc"].Value = ...); OkCommand saves them all
                Dictionary<string, Opzione> data = Opzioni(m);
                // Five of the workshop fields are set and saved.
                data["RagSoc"].Value = "Officina Quarzo";
                data["Indirizzo"].Value = "Via dei Cristalli";
                data["Cap"].Value = "10100";
                data["Citta"].Value = "Quarzano";
                data["prov"].Value = "QZ";
                Assert.True(m.UpdateArray(data.Values.ToArray()));
                // The user is still incomplete after those five, so completeness needs at least
                // PIva as well.
                Assert.False(StartTests.LogIn("quarzo.officina", "x").IsComplete);

                // The options are read again, which shows the earlier save persisted and provides
                // fresh objects to change.
                data = Opzioni(m);
                Assert.Equal("Quarzano", data["Citta"].Value);
                data["PIva"].Value = "01234567897";
                Assert.True(m.UpdateArray(data.Values.ToArray()));
            }
            GoUser utente = StartTests.LogIn("quarzo.officina", "x");
            Assert.True(utente.IsComplete);
            // The heading is built as "RagSoc - Indirizzo - Cap Citta (prov)" from the saved
            // values.
            Assert.Equal("Officina Quarzo - Via dei Cristalli - 10100 Quarzano (QZ)", utente.Intestazione);
        }

        [Fact]
        public void UCOpzioniAruba_ITestiSMSControllatiPrimaDiSalvareLeCredenziali()
        {
            // UCOpzioniViewModel.SaveRecordExecute checks the SMS texts (CheckSMSSyntax) before UpdateArray: only the booking
            // text may hold every placeholder, the others just [targa]
            string prenotazione = "Gentile [cliente], la aspettiamo il [data]", preventivo = "Preventivo pronto per [targa]";
            // CheckSMSSyntax returns null when the text passes. With true, the booking text may
            // hold [cliente] and [data].
            Assert.Null(Mivora.Common.CommonObject.Utils.CheckSMSSyntax(prenotazione, true));
            // With false, the result is a message key and the offending placeholder. Only
            // [cliente] is reported, although [data] is also present.
            Assert.Equal(new[] { "alertIllegalCharacter", "[cliente]" }, Mivora.Common.CommonObject.Utils.CheckSMSSyntax(prenotazione, false));
            Assert.Null(Mivora.Common.CommonObject.Utils.CheckSMSSyntax(preventivo, false));
            using (var m = new OpzioniModel())
            {
                // the Aruba rows are added by the page's setters (bdArubaLogin ...) when the server has none
                Dictionary<string, Opzione> data = Opzioni(m);
                // Rows missing on this server are created with Type 1 and Section "param" before
                // their values are set; existing rows are only updated.
                foreach (var nuova in new Dictionary<string, string> { { "ArubaLogin", "quarzo.sms" }, { "ArubaPassword", "ametista" }, { "ArubaAlias", "QUARZO" },
                    { "TestoDisponibilitaPrenotazione", prenotazione }, { "TestoDisponibilitaPreventivo", preventivo } })
                {
                    if (!data.ContainsKey(nuova.Key)) data.Add(nuova.Key, new Opzione { Type = 1, Section = "param", Name = nuova.Key, LblDescr = nuova.Key });
                    data[nuova.Key].Value = nuova.Value;
                }
                // One UpdateArray saves the existing and the new rows together.
                Assert.True(m.UpdateArray(data.Values.ToArray()));
                Assert.Equal("QUARZO", Opzioni(m)["ArubaAlias"].Value);
            }
            // Session.CurrentUser (ReloadGoUser) carries what the SMS mailing sends with
            GoUser utente = StartTests.LogIn("admin", "admin");
            // The admin's log-in carries the saved credentials and the estimate text.
            Assert.Equal(new[] { "quarzo.sms", "ametista", "QUARZO", preventivo },
                new[] { utente.ArubaLogin, utente.ArubaPassword, utente.ArubaAlias, utente.TestoDisponibilitaPreventivo });
        }

        /// <summary>
        /// Copies from the stream's current position to its end; the stream is neither rewound nor
        /// disposed.
        /// </summary>
        private static byte[] Bytes(Stream s)
        {
            var copy = new MemoryStream();
            s.CopyTo(copy);
            return copy.ToArray();
        }

        [Fact]
        public void UCSalvaDatiUtente_IlBackupRipristinaIDatiEMnuExportDatiLiEsporta()
        {
            Session.Instance.CurrentUser = new GoUser();
            using (var banche = new BancheModel())
            using (var export = new SalvaDatiUtenteModel())
            {
                // The bank is saved before the back-up, so that restoring the back-up can bring it
                // back.
                var salvata = new DatiBanca { BancaDesc = "Gemmabanca Salvata" };
                salvata.IdBanca = banche.AddNew(salvata);
                Func<List<string>> elenco = () => Wait.For<List<DatiBanca>>(d => { banche.OnGetElencoCompleted += (s, e) => d(e.Elenco); banche.GetElencoAsync("", "", "", "", ""); })
                    .Select(b => b.BancaDesc).ToList();

                // UCImportaDatiUtenteViewModel as back-up: the tables, a file for each, then the zip downloaded
                string[] tabelle = Wait.For<string[]>(d => { export.OnGetTableListCompleted += t => d(t); export.GetTableListAsync(); });
                // Table names are full type names of the model classes.
                Assert.Contains(typeof(DatiBanca).FullName, tabelle);
                // Each table's files are generated one at a time, each awaited, before the zip is
                // downloaded.
                foreach (string tabella in tabelle)
                    Wait.For<bool>(d => { export.OnGenerateFilesForTableCompleted += (s, e) => d(true); export.GenerateFilesForTableAsync(tabella); });
                // The downloaded zip stream is turned into bytes for the import below.
                byte[] zip = Wait.For<byte[]>(d => { export.OnGetExportZipCompleted += (s, e) => d(Bytes(e.Data)); export.DownloadExportZipAsync("Backup_Quarzo.zip"); });
                // Deleting the bank after the back-up means that finding it again proves the
                // restore worked.
                Assert.Equal(1, banche.DeleteRecord(salvata.IdBanca));
                Assert.DoesNotContain("Gemmabanca Salvata", elenco());

                // as import: the calls of ImportaDatiUtenteModel (its events carry WPF's MessageBox enums, so not under Mono)
                DynamicProxyFactory.PrinterProxy.ProcessBackup(DynamicProxyFactory.PrinterProxy.SetImportZip(zip), false);
                // After the zip is processed, the deleted bank is listed again.
                Assert.Contains("Gemmabanca Salvata", elenco());

                // MainWindowViewModel.SaveAs writes it as an .xlsx: a workbook with the banks' sheet
                byte[] excel = Wait.For<byte[]>(d =>
                {
                    export.OnGetExportExcelCompleted += (s, e) => d(Bytes(e.Data));
                    export.ExportExcel();
                });
                // The workbook is opened read-only. Only Text elements inside the worksheets are
                // searched, not the shared string table.
                using (var xlsx = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Open(new MemoryStream(excel), false))
                    Assert.Contains("Gemmabanca Salvata", xlsx.WorkbookPart.WorksheetParts.SelectMany(w => w.Worksheet.Descendants<DocumentFormat.OpenXml.Spreadsheet.Text>()).Select(t => t.Text));
            }
        }

        [Fact]
        public void UCSalvaDatiSigla_ContaIDatiDellAnnoEEsportaSoloSeCeNeSono()
        {
            using (var m = new SalvaDatiSiglaModel())
            {
                // The statistics arrive as the event's sender, cast to an int array.
                Func<int, int[]> statistiche = anno => Wait.For<int[]>(d => { m.OnGetExportDataStatisticsSiglaCompleted += (s, e) => d((int[])s); m.GetExportDataStatisticsSiglaAsync(anno); });
                // A document dated in the year under test, so that year's count is not zero.
                StandIn.Data.Insert(new DocumentoEmesso { DataCodice = new DateTime(1991, 5, 2) });
                // A rate is added, which gives the first count something to count.
                using (var iva = new IvaModel()) iva.AddNew(new Iva { IvaDesc = "Sigla", IvaPerc = 4 });

                // The result has five counts. Index 2 counts documents of the year: 1 here, 0 for
                // a year with none.
                int[] anno1991 = statistiche(1991);
                Assert.Equal(5, anno1991.Length);
                Assert.Equal(1, anno1991[2]);
                Assert.True(anno1991[0] > 0);
                Assert.Equal(0, statistiche(1989)[2]);
                // The export reports success, since the year has data.
                Assert.True(Wait.For<bool>(d => { m.OnGetExportDataSiglaCompleted += (s, e) => d((bool)s); m.GetExportDataSiglaAsync(1991); }));
            }
        }
    }
}
