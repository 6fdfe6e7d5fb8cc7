/*
 * Covers printing, mailing, SMS, certificates, road-assistance policies, Autodata repair times and
 * Vivid service plans through the client Models, using the server started for the "Server"
 * collection. Report definitions are seeded on the server with SeedReport. The renderer's PDF
 * comes back as base64 text whose dumped parameters and rows are searched. Work the server
 * finishes later, such as mail arriving or a header image being saved, is awaited by polling with
 * Until. Async Model calls are awaited with Wait.For on their completion events. The constructor
 * sets a current user for every test, and tests that change the culture restore it in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Mivora.Common.CommonObject;
using Mivora.Common.PrintService;
using ObreTo.Model;
using ObreTo.Server;
using ObreTo.Service;
using ObreTo.Utilities;
using ProxyClient;
using Xunit;

namespace ObreTo.Tests
{
    /// <summary>Under Mono, WinForms (TextRenderer, the ReportViewer control) needs an X display: without one the test is skipped</summary>
    public sealed class FactWithDisplayAttribute : FactAttribute
    {
        /// <summary>
        /// The attribute decides skipping when the test is discovered: only on Unix with DISPLAY
        /// empty or unset is Skip set; elsewhere the test runs.
        /// </summary>
        public FactWithDisplayAttribute()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")) && Environment.OSVersion.Platform == PlatformID.Unix)
                Skip = "needs an X display (Mono's WinForms)";
        }
    }

    /// <summary>Prints (PrinterModel's report definitions, RdlcUtils, the renderer stand-in), mailing, certificate, road assistance, Autodata, Vivid</summary>
    [Collection("Server")]
    public class StampeJobsTests
    {
        /// <summary>
        /// xUnit creates this class for each test, so every test starts with this user. The header
        /// test later sets its Image.
        /// </summary>
        public StampeJobsTests()
        {
            Session.Instance.CurrentUser = new GoUser { RagioneSociale = "Officina Rossi", Mail = "officina@example.com" };
        }

        #region Helpers
        /// <summary>The report definitions are files of the maker's server: seeded there under their name</summary>
        internal static void SeedReport(string name, string parametro, string dataSet)
        {
            // A minimal RDLC with one parameter and one dataset, only enough for the tests to find
            // those names in the definition read back.
            string rdlc = "<Report><ReportParameters><ReportParameter Name=\"" + parametro + "\" /></ReportParameters>" +
                          "<DataSets><DataSet Name=\"" + dataSet + "\" /></DataSets></Report>";
            // Stored through the Printer service's SaveReportStream call, with the definition as
            // UTF-8 bytes under the file name given.
            StandIn.Data.Execute(new Call
            {
                Service = "Printer", Name = "SaveReportStream", ResultType = typeof(void),
                Params =
                {
                    new Param { Name = "reportName", Type = typeof(string), Value = name },
                    new Param { Name = "report", Type = typeof(byte[]), Value = Encoding.UTF8.GetBytes(rdlc) }
                }
            });
        }

        /// <summary>
        /// Polls up to 100 times, 100 ms apart (about 10 seconds), and returns one final read,
        /// which is null if the condition never held. read runs again on every check and on the
        /// return, so the value is always freshly read.
        /// </summary>
        private static T Until<T>(Func<T> read) where T : class
        {
            for (int i = 0; i < 100 && read() == null; i++) Thread.Sleep(100);
            return read();
        }
        #endregion

        #region UCPrintReport: report definitions (PrinterModel's mapping) and the renderer
        [Fact]
        public void PrintReport_LoadsTheMappedDefinitionsOfTheReportAndItsSubreports()
        {
            // Each definition is seeded under the file name PrinterModel maps a ReportEnum to,
            // e.g. NotaCredito to NC.rdlc.
            SeedReport("NC.rdlc", "Titolo", "DataSet1");
            SeedReport("SubIvaGroup.rdlc", "Iva", "Ive");
            SeedReport("SubTotalGroup.rdlc", "Tot", "items");
            SeedReport("Preventivo.rdlc", "ShowSconto", "Testata");

            // UCPrintReportNotaCreditoViewModel(NotaCredito, SubReportIva, SubReportTotal): three loads, three events
            var definizioni = new Dictionary<string, string>();
            using (var printer = new PrinterModel())
            {
                // One count per load: the three completion events can arrive in any order and on
                // other threads.
                var done = new CountdownEvent(3);
                // Each handler reads its stream into the dictionary under the key given, then
                // signals. The lock keeps concurrent handlers from writing the dictionary at the
                // same time.
                PrinterModel.StreamEventHandler keep(string k) => (s, e) => { using (var r = new StreamReader(e.Data)) lock (definizioni) definizioni[k] = r.ReadToEnd(); done.Signal(); };
                printer.OnGetReportCompleted += keep("report");
                printer.OnGetSubReportCompleted += keep("iva");
                printer.OnGetSubReportTotalCompleted += keep("totali");
                // The calls start in a different order from the subscriptions; each result still
                // reaches its own event.
                printer.GetReportStreamAsync(ReportEnum.NotaCredito);
                printer.GetSubReportTotalStreamAsync(ReportEnum.SubReportTotal);
                printer.GetSubReportStreamAsync(ReportEnum.SubReportIva);
                // False after 60 seconds means at least one event never came.
                Assert.True(done.Wait(60000));
                Assert.Contains("Titolo", definizioni["report"]);
                // The names are matched with their quotes, as attribute values, so "Ive" is not
                // matched inside another word.
                Assert.Contains("\"Ive\"", definizioni["iva"]);
                Assert.Contains("\"items\"", definizioni["totali"]);
                // the preview of an estimate with VAT included is the same report
                using (var r = new StreamReader(printer.GetReportStream(ReportEnum.AnteprimaPreventivo)))
                    Assert.Contains("ShowSconto", r.ReadToEnd());
            }
        }

        /// <summary>
        /// A document printed and attached to a mail (AbstractDocumentoRdlc2PdfRender, as UCPreventivo/UCFoglioLavoro send
        /// it; the UCPrintReport document ViewModels compile it the same way): its rows, its VAT summary and total
        /// </summary>
        [FactWithDisplay]
        public void Documento_RenderedWithItsRowsVatSummaryAndTotal()
        {
            // The document report is seeded under Documento.rdlc, with ShowSconto as its
            // parameter.
            SeedReport("Documento.rdlc", "ShowSconto", "DataSet1");
            // Two rows: 2 × 10 = 20 at 22% VAT and 1 × 50 = 50 at 10%, with a stated total of
            // 79.20.
            var doc = new DocumentoEmesso
            {
                IdTestata = 41, Codice = "FT 7", Totale = 79.20m, TotIva = 9.20m, Stato = (byte)StatoAbstractDocumento.Fatturato,
                Dettagli = new List<DettaglioDocumento>
                {
                    new DettaglioDocumento { DescArt = "Filtro olio", CodiceGriglia = "F1", QtaArt = 2, PrezArt = 10, ClsIvaArt = new Iva { IvaPerc = 22 } },
                    new DettaglioDocumento { DescArt = "Revisione", CodiceGriglia = "R1", QtaArt = 1, PrezArt = 50, ClsIvaArt = new Iva { IvaPerc = 10 } }
                }
            };
            // The renderer loads the definition and fills it from the document.
            var render = new AbstractDocumentoRdlc2PdfRender(ReportEnum.Documento, doc);
            // The export returns a Coppia whose Value is the file's content as a base64 string.
            Coppia pdf = render.ExportReportToPDF("Fattura_7.pdf");
            // Closed before the content is read; the decoded string is all the assertions need.
            render.Close();
            // Decoded as UTF-8: this renderer's output is text listing parameters and data rows.
            string testo = Encoding.UTF8.GetString(Convert.FromBase64String((string)pdf.Value));

            // ShowSconto is passed as False for this document.
            Assert.Contains("ShowSconto: False", testo);
            Assert.Contains("DescArt=Filtro olio", testo);
            Assert.Contains("DescArt=Revisione", testo);
            // Importo 20 is QtaArt 2 × PrezArt 10 for the first row.
            Assert.Contains("Importo=20 | TipoIva=", testo);
            // Importo 50 is 1 × 50 for the second row.
            Assert.Contains("Importo=50 | TipoIva=", testo);
            // The total is matched only up to "79", so the decimal separator does not matter.
            Assert.Contains("Key=Totale | Value=79", testo);
        }

        /// <summary>The totals of a document's SubTotalGroup (RdlcUtils.GetTotalsDataset): deposit, rounding, split payment, withholding tax</summary>
        [Fact]
        public void Totals_DepositRoundingSplitPaymentAndWithholdingTax()
        {
            // The totals are formatted with the current culture: it-IT gives "100,00". The old
            // culture is put back in finally.
            var cultura = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("it-IT");
            try
            {
                var utils = new RdlcUtils();
                // GetTotalsDataset is an instance method that is not public, so it is reached by
                // reflection with its exact parameter type.
                MethodInfo totali = typeof(RdlcUtils).GetMethod("GetTotalsDataset", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(DocumentoEmesso) }, null);
                // Each Pair becomes "Key=Value", joined with "; ", so a whole dataset is compared
                // as one string.
                Func<DocumentoEmesso, string> righe = d => string.Join("; ", ((List<Pair>)totali.Invoke(utils, new object[] { d })).Select(p => p.Key + "=" + p.Value));
                byte fatturato = (byte)StatoAbstractDocumento.Fatturato;

                // With no rounding, deposit, split payment or withholding, only the total row
                // appears.
                Assert.Equal("Totale=100,00", righe(new DocumentoEmesso { Totale = 100m, Stato = fatturato }));
                // Rounding 0.40 is shown as -0,40 and a deposit of 20 as Acconto; the balance is
                // 100 − 0.40 − 20 = 79.60.
                Assert.Equal("Totale=100,00; Arrotondamento=-0,40; Acconto=20,00; Saldo=79,60",
                    righe(new DocumentoEmesso { Totale = 100m, Arrotondamento = 0.40m, Caparra = 20m, Stato = fatturato }));
                // split payment: the VAT is paid by the public body, rounding and deposit are not shown
                Assert.Equal("Totale=122,00; IVA a Vs. carico ex art. 17-ter, DPR n. 633/72=22,00; Netto da pagare=100,00",
                    righe(new DocumentoEmesso { Totale = 122m, TotIva = 22m, Arrotondamento = 0.40m, Caparra = 20m, UseSplitPayment = true, Stato = fatturato }));
                // Withholding of 10 (20% on 50% of the taxable amount) is shown in its label, and
                // the net is 122 − 10 = 112.
                Assert.Equal("Totale=122,00; Ritenuta d'acconto del 20% sul 50%=10,00; Netto da pagare=112,00",
                    righe(new DocumentoEmesso { Totale = 122m, Stato = fatturato, IsRitenutaAcconto = true, PercRitenutaAcconto = "20", PercQuotaImponibile = "50", ImportoRitenutaAcconto = 10m }));
            }
            finally
            {
                // Restores the culture saved above, whatever the assertions did.
                Thread.CurrentThread.CurrentCulture = cultura;
            }
        }
        #endregion

        #region UCStampa
        /// <summary>UCStampaViewModel's start: the header image of the prints (downloaded when missing here) and the payment reasons</summary>
        [Fact]
        public void Stampa_HeaderImageSavedOnTheServerIsDownloadedWhenMissingHere()
        {
            // A unique file name keeps this image apart from any other file at FullFileName's
            // location.
            var header = new HeaderImage { Filename = "intestazione-" + Guid.NewGuid().ToString("N") + ".png" };
            // Three bytes are enough to recognise the file once it has travelled to the server and
            // back.
            File.WriteAllBytes(header.FullFileName, new byte[] { 1, 2, 3 });
            // A payment reason, looked for in the list at the end of the test.
            StandIn.Data.Insert(new Pair { Key = "CP1", Value = "Anticipo" });
            using (var model = new HeaderModel())
            {
                // A handler is attached before the save; this step waits by polling the server
                // instead.
                model.OnGetHeaderFileCompleted += (s, e) => { };
                model.SaveHeaderFileAsync(header);
                // Until accepts only reference types, so the check returns a non-null string once
                // GetHeaderImage gives the three bytes, and null until then.
                Assert.NotNull(Until(() => StandIn.Data.Execute(new Call { Service = "Printer", Name = "GetHeaderImage", ResultType = typeof(byte[]) }) is byte[] b && b.Length == 3 ? "" : null));
                // The local copy is deleted, so the check below must download it from the server.
                File.Delete(header.FullFileName);

                // The current user's Image names the file the check looks for.
                Session.Instance.CurrentUser.Image = header;
                // Waits for the completion event of CheckHeaderFileAsync, which finds the file
                // missing here.
                Wait.For<object>(done => { model.OnGetHeaderFileCompleted += (s, e) => done(null); model.CheckHeaderFileAsync(); });
                // The bytes downloaded match those saved: 1, 2, 3.
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(header.FullFileName));
                File.Delete(header.FullFileName);
            }
            using (var documenti = new DocumentiModel())
            {
                // The list arrives as the event's sender, not in its event args.
                var causali = Wait.For<List<Pair>>(done => { documenti.OnGetElencoCausalePagamentoCompleted += (s, e) => done((List<Pair>)s); documenti.GetElencoCausalePagamentoAsync(); });
                Assert.Contains(causali, p => p.Value == "Anticipo");
            }
        }
        #endregion

        #region UCMailingDocX, UCSendMailing, UCSendMail
        /// <summary>UCMailingDocXViewModel: the active clients, the letter templates (docx) and their content, the SMS to the chosen ones</summary>
        [Fact]
        public void Mailing_ActiveClientsTemplatesAndSms()
        {
            // Two active clients with mobile numbers, used for the SMS sends below.
            var bianchi = new Anagrafica { RagioneSociale = "Bianchi Luca", IsCliente = true, IsAttivo = true, Mobile = "3331112222" };
            var verdi = new Anagrafica { RagioneSociale = "Verdi Anna", IsCliente = true, IsAttivo = true, Mobile = "3334445555" };
            StandIn.Data.Insert(bianchi);
            StandIn.Data.Insert(verdi);
            // Two templates, one with OnlyAnagrafica false and one true, to check the flag is read
            // back.
            StandIn.Data.Insert(new FileDocX { Name = "Richiamo revisione", Path = "richiamo.docx", OnlyAnagrafica = false });
            StandIn.Data.Insert(new FileDocX { Name = "Auguri", Path = "auguri.docx", OnlyAnagrafica = true });

            using (var anagrafiche = new AnagraficaModel())
            {
                // Active clients as the mailing screen lists them.
                var clienti = Wait.For<List<Anagrafica>>(done => { anagrafiche.OnGetElencoClientiCompleted += (s, e) => done(e.Elenco); anagrafiche.GetAnagraficheClientiAttiviAsync(); });
                Assert.Contains(clienti, a => a.RagioneSociale == "Bianchi Luca");
                Assert.Contains(clienti, a => a.RagioneSociale == "Verdi Anna");
            }
            using (var modelli = new ElencoDotModel())
            {
                // Each template's name, path and OnlyAnagrafica come back as inserted.
                var elenco = Wait.For<List<FileDocX>>(done => { modelli.OnGetElencoDocXCompleted += (s, e) => done((List<FileDocX>)s); modelli.GetElencoDocX(); });
                Assert.Equal("richiamo.docx", elenco.Single(f => f.Name == "Richiamo revisione").Path);
                Assert.True(elenco.Single(f => f.Name == "Auguri").OnlyAnagrafica);

                // The template's content is replaced under its path with a short UTF-8 text.
                modelli.SaveFileDot("richiamo.docx", new MemoryStream(Encoding.UTF8.GetBytes("Gentile «anaRagSoc»")));
                // The handler gets the stream, disposes of it after reading, and reads at most 100
                // bytes, more than this text holds.
                byte[] lettera = Wait.For<byte[]>(done => { modelli.OnGetStreamCompleted += r => { using (r) done(new BinaryReader(r).ReadBytes(100)); }; modelli.GetDotStream("richiamo.docx"); });
                // The placeholder comes back unchanged, with the « » marks intact.
                Assert.Equal("Gentile «anaRagSoc»", Encoding.UTF8.GetString(lettera));
            }
            // the SMS account saved in the options (UCOpzioniViewModel): the service takes only its credentials and real numbers
            StandIn.Data.Insert(new Opzione { Section = "param", Name = "ArubaLogin", Value = "officina.rossi" });
            // The password the service accepts, kept in the options' param section next to the
            // login.
            StandIn.Data.Insert(new Opzione { Section = "param", Name = "ArubaPassword", Value = "segreta" });
            using (var aruba = new ArubaModel())
            {
                // The login is fixed; only the password, numbers and mailing records vary between
                // sends.
                Func<string, string[], Mailing[], bool> invia = (password, numeri, mailings) => Wait.For<bool>(done =>
                {
                    aruba.OnEndSendMultipleSMSCompleted += (s, e) => done((bool)s);
                    aruba.SendMultipleSMS("officina.rossi", password, numeri, "Tagliando in scadenza", "Officina", "n", mailings);
                });
                // A wrong password makes the send fail.
                Assert.False(invia("sbagliata", new[] { bianchi.Mobile }, new[] { new Mailing { IdAnagrafica = bianchi.Id } }));
                // The right password with one empty number also fails.
                Assert.False(invia("segreta", new[] { bianchi.Mobile, "" }, new[] { new Mailing { IdAnagrafica = bianchi.Id }, new Mailing { IdAnagrafica = verdi.Id } }));
                // After two failed sends, no mailing is recorded for that client.
                Assert.Null(aruba.ExistPreviousMailingSync(new Mailing { IdAnagrafica = bianchi.Id }));

                // One second before the send, to allow for the clock's resolution when the
                // record's date is compared.
                DateTime prima = DateTime.Now.AddSeconds(-1);
                // With valid credentials and two real numbers, the send succeeds.
                Assert.True(invia("segreta", new[] { bianchi.Mobile, verdi.Mobile }, new[] { new Mailing { IdAnagrafica = bianchi.Id }, new Mailing { IdAnagrafica = verdi.Id } }));
                // the "already sent" prompts read the date and the kind of the previous mailing
                Mailing inviato = aruba.ExistPreviousMailingSync(new Mailing { IdAnagrafica = verdi.Id, Tipo = TipoMailing.SMS.ToString() });
                // The record's date is from this send, not an earlier one.
                Assert.True(inviato.DataInvio >= prima);
                // An id with no mailing gives null.
                Assert.Null(aruba.ExistPreviousMailingSync(new Mailing { IdAnagrafica = verdi.Id + 1000 }));
            }
        }

        /// <summary>
        /// UCSendMailingViewModel / UCSendMailViewModel: EmailModel.SenMailing hands the mails to the server, which keeps them
        /// and sends nothing (OnSendedMailing goes through App.CentralMessenger, a WPF type: not observable under Mono)
        /// </summary>
        [Fact]
        public void SendMail_TheServerReceivesEveryMail()
        {
            // A unique subject separates these mails from any other test's mails in the store.
            string oggetto = "Promozione " + Guid.NewGuid().ToString("N");
            // Two mails: one plain, one with a base64 attachment and a name, tied to estimate 7.
            using (var email = new EmailModel())
                email.SenMailing(new[]
                {
                    new Mail { From = "officina@example.com", To = new[] { "luca@example.com" }, Subject = oggetto, Body = "Sconto" },
                    new Mail { From = "officina@example.com", To = new[] { "anna@example.com" }, Subject = oggetto, AttachFiles = new[] { "JVBERi0=" }, AttachFileNames = new[] { "Preventivo_7.pdf" }, IdPreventivo = 7 }
                });
            // Reads the mails with this subject while holding a lock on StandIn.Data, because the
            // server stores incoming mails after SenMailing has returned.
            Func<List<Mail>> ricevute = () => { lock (StandIn.Data) return StandIn.Data.Query(typeof(Mail), false).Select(h => (Mail)h.Entity).Where(m => m.Subject == oggetto).ToList(); };
            // Waits until both mails have reached the server.
            Assert.NotNull(Until(() => ricevute().Count == 2 ? "" : null));
            // Recipients are sorted, so the order in which the mails arrive does not matter.
            Assert.Equal(new[] { "anna@example.com", "luca@example.com" }, ricevute().SelectMany(m => m.To).OrderBy(t => t));
            // The attachment's file name is kept on the mail tied to estimate 7.
            Assert.Equal("Preventivo_7.pdf", ricevute().Single(m => m.IdPreventivo == 7).AttachFileNames.Single());
            // UCPreventivoViewModel's "already sent" prompt (ExistPreviousMailing): the mailed estimate's record, not another's
            using (var aruba = new ArubaModel())
            {
                // Looks up an IMAP mailing by estimate id, as the estimate screen's prompt does.
                Func<int, Mailing> inviato = id => aruba.ExistPreviousMailingSync(new Mailing { IdPreventivo = id, Tipo = TipoMailing.IMAP.ToString() });
                // Polled, because the record is written once the server has taken the mail.
                Assert.NotNull(Until(() => inviato(7)));
                // Estimate 8 was never mailed, so it has no record.
                Assert.Null(inviato(8));
            }
        }
        #endregion

        #region UCCertificatoWizard, UCRicercaPolizAssistStradale, UCAutodata, ucVivid
        /// <summary>UCCertificatoWizardViewModel: the points saved as details, read back, changed; then the image of the vehicle</summary>
        [Fact]
        public void Certificato_PointsSavedReadBackAndChanged()
        {
            using (var model = new CertificatoModel())
            {
                // Two points saved as details together with the certificate.
                var nuovo = model.InsertCertificato(new Certificato
                {
                    Targa = "AB123CD", DataInvio = new DateTime(2024, 3, 1),
                    Dettagli = new List<DettaglioCertificato> { new DettaglioCertificato { Tipo = "L", X = 10, Y = 20 }, new DettaglioCertificato { Tipo = "L", X = 30, Y = 40 } }
                });
                // The insert returns the certificate with its new id.
                Assert.True(nuovo.Id > 0);
                var letto = model.GetCertificato(nuovo.Id);
                // The points come back in the order saved: X 10 then 30.
                Assert.Equal(new[] { 10.0, 30.0 }, letto.Dettagli.Select(d => (double)d.X));

                // The ids of the current points go in the removed list, so the update replaces
                // them.
                int[] daEliminare = letto.Dettagli.Select(d => d.Id).ToArray();
                letto.Dettagli = new List<DettaglioCertificato> { new DettaglioCertificato { Tipo = "L", X = 55, Y = 66 } };
                // An update the server accepts returns a non-null certificate.
                Assert.NotNull(model.UpdateCertificato(letto, daEliminare));
                // Only the new point, X 55, is left.
                Assert.Equal(55.0, (double)model.GetCertificato(nuovo.Id).Dettagli.Single().X);
                // a certificate the server does not hold is not saved: the wizard shows ERR_DB_NOCHANGE
                Assert.Null(model.UpdateCertificato(new Certificato { Id = nuovo.Id + 1000, Targa = "ZZ999ZZ" }, new int[0]));

                // UCCertificatoWizardStep1: the drawing sent as "<id>.png" is the certificate's image on the server
                Wait.For<object>(done => { model.SendImageCompletedEvent += (s, e) => done(null); model.SaveStreamImage(new StreamFile(nuovo.Id + ".png", new MemoryStream(new byte[] { 9, 9 }))); });
                // The image is read directly from the Printer service by certificate id: the file
                // name "<id>.png" ties the two together.
                using (Stream immagine = DynamicProxyFactory.PrinterProxy.GetCertificatoConformitaIMG(nuovo.Id))
                    Assert.Equal(new byte[] { 9, 9 }, Store.BytesOf(immagine));
            }
        }

        /// <summary>
        /// UCVeicoliViewModel / UCRicercaPolizAssistStradaleViewModel: the policies made from the vehicles screen while the
        /// period's limit allows, their count, one looked up by plate
        /// </summary>
        [Fact]
        public void AssistenzaStradale_PoliciesWithinTheLimitListedCountedAndFoundByPlate()
        {
            // The period started 30 days ago; only policies issued since then count toward the
            // limit of 2.
            DateTime reset = DateTime.Today.AddDays(-30);
            // The plan allows 2 policies per period.
            StandIn.Data.Insert(new RoadAssistancePlan { Limit = 2, Reset = reset });
            using (var model = new AssistenzaStradaleModel())
            {
                Func<bool> puoCreare = () => Wait.For<bool>(done => { model.OnEndCanCreateContractCompleted += (s, e) => done((bool)s); model.CanCreateContract(); });
                // Issued 10 days ago, after the reset: it counts.
                Assert.NotNull(model.CreateContract(new AssistenzaStradaleContract { Veicolo = new Veicolo { Targa = "AA111AA" }, DtEmissione = DateTime.Today.AddDays(-10), DtScadenza = DateTime.Today.AddDays(355) }));
                // Issued 400 days ago, before the reset, and already expired: it does not count.
                Assert.NotNull(model.CreateContract(new AssistenzaStradaleContract { Veicolo = new Veicolo { Targa = "BB222BB" }, DtEmissione = DateTime.Today.AddDays(-400), DtScadenza = DateTime.Today.AddDays(-35) }));
                // One policy counts so far, below the limit of 2.
                Assert.True(puoCreare());
                // Issued today: now two policies count.
                Assert.NotNull(model.CreateContract(new AssistenzaStradaleContract { Veicolo = new Veicolo { Targa = "CC333CC" }, DtEmissione = DateTime.Today, DtScadenza = DateTime.Today.AddDays(365) }));
                // two issued since the reset: the limit is reached
                Assert.False(puoCreare());
                // A creation refused at the limit returns null, and the policy is not stored.
                Assert.Null(model.CreateContract(new AssistenzaStradaleContract { Veicolo = new Veicolo { Targa = "DD444DD" }, DtEmissione = DateTime.Today }));

                // All three created policies are listed, the expired one included; the refused
                // DD444DD is not.
                var polizze = Wait.For<AssistenzaStradaleContract[]>(done => { model.OnEndGetContractsCompleted += (s, e) => done((AssistenzaStradaleContract[])s); model.GetContracts(); });
                Assert.Equal(new[] { "AA111AA", "BB222BB", "CC333CC" }, polizze.Select(p => p.Targa).OrderBy(t => t));
                // The count agrees with the list: 3.
                Assert.Equal(3, Wait.For<int>(done => { model.OnEndCountContractsCompleted += (s, e) => done((int)s); model.CountContracts(); }));
                Assert.True(Wait.For<bool>(done => { model.OnEndExistContractCompleted += (s, e) => done((bool)s); model.ExistContract("AA111AA"); }));
                // An expired policy is still found by its plate.
                var scaduta = Wait.For<AssistenzaStradaleContract>(done => { model.OnEndGetContractCompleted += (s, e) => done((AssistenzaStradaleContract)s); model.GetContract("BB222BB"); });
                Assert.True(scaduta.DtScadenza < DateTime.Today);
            }
        }

        /// <summary>UCRicambiViewModel.OkOperation / UCAutodataViewModel.SelOperation: the repair times of the chosen parts of the version</summary>
        [Fact]
        public void Autodata_RepairTimesOfTheChosenPartsOfTheVersion()
        {
            // Three parts of version 500 with their labour times, to be picked by IdPar.
            StandIn.Data.Insert(new Articolo { IdVersione = 500, IdPar = "101", Descrizione = "Pastiglie", TempoManodopera = 0.8 });
            StandIn.Data.Insert(new Articolo { IdVersione = 500, IdPar = "102", Descrizione = "Dischi", TempoManodopera = 1.5 });
            StandIn.Data.Insert(new Articolo { IdVersione = 500, IdPar = "103", Descrizione = "Cinghia", TempoManodopera = 3 });
            // The same IdPar 101 on version 501, with another time, checks the version filter.
            StandIn.Data.Insert(new Articolo { IdVersione = 501, IdPar = "101", Descrizione = "Pastiglie altra versione", TempoManodopera = 0.6 });
            using (var model = new AutoDataModel())
            {
                // Asks for parts 101 and 102 of version 500; 103 is not requested.
                var tempi = Wait.For<Dictionary<int, double>>(done => { model.OnEndGetTempiCompleted += (s, e) => done((Dictionary<int, double>)s); model.GetTempi(new Versione { IdMarca = 5, IdModello = 50, IdVersione = 500 }, new[] { "101", "102" }); });
                // Only the two requested parts of version 500 come back: 0.8 rather than version
                // 501's 0.6 for 101. The invariant culture gives "0.8".
                Assert.Equal(new[] { "101=0.8", "102=1.5" }, tempi.OrderBy(t => t.Key).Select(t => t.Key + "=" + t.Value.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// ucVivid (UCVividViewModel): the tagliandi of the version's TecDoc number, the parts of the version that they match
        /// (VividIdPar), and the operations of the one chosen in the tree
        /// </summary>
        [Fact]
        public void Vivid_TagliandoOfTheVersionGivesItsPartsAndItsOperations()
        {
            // Plan for TecDoc 18211: one service with two sub-services. Operations are keyed by
            // sub-service id, and two of them carry GenericArticleNumber values 7 and 306.
            StandIn.Data.Insert(new VividPlan
            {
                TecDocNumber = 18211,
                Tagliandi = new[] { new Tagliando { Id = 9001, Name = "Manutenzione", SubTagliandi = new[] { new Tagliando { Id = 9002, Name = "30.000 km" }, new Tagliando { Id = 9003, Name = "60.000 km" } } } },
                Operazioni = new Dictionary<int, OperazioneTagliando[]>
                {
                    { 9002, new[] { new OperazioneTagliando { Name = "Sostituzione olio motore", GenericArticleNumber = 7 }, new OperazioneTagliando { Name = "Controllo freni" } } },
                    { 9003, new[] { new OperazioneTagliando { Name = "Sostituzione cinghia", GenericArticleNumber = 306 } } }
                }
            });
            // A plan for another TecDoc number, which must not show up for this version.
            StandIn.Data.Insert(new VividPlan { TecDocNumber = 18212, Tagliandi = new[] { new Tagliando { Id = 9004, Name = "Altra versione" } } });
            // Version 7101 has parts with VividIdPar 7, 7, 306 and null; version 7102 has one part
            // with 7.
            foreach (var a in new[] { Tuple.Create(7101, "7", "Filtro olio"), Tuple.Create(7101, "7", "Olio 5W30"), Tuple.Create(7101, "306", "Kit cinghia"), Tuple.Create(7101, (string)null, "Spazzole"), Tuple.Create(7102, "7", "Filtro olio altra versione") })
                StandIn.Data.Insert(new Articolo { IdVersione = a.Item1, VividIdPar = a.Item2, Descrizione = a.Item3 });
            // The version's IdTecDoc is a string, parsed to an int for each call below.
            var versione = new Versione { IdMarca = 71, IdModello = 710, IdVersione = 7101, IdTecDoc = "18211" };

            using (var model = new VividModel())
            {
                // the version chosen (bdVersioneSel): the tagliandi and the parts of the tagliando
                List<Tagliando> tagliandi = Wait.For<List<Tagliando>>(done => { model.OnGetTagliandiCompleted += (s, e) => done(e.Elenco); model.GetTagliandiAsync(int.Parse(versione.IdTecDoc)); });
                // The results agree with the plan's numbers 7 and 306 for version 7101: Spazzole
                // (null) and version 7102's part are left out.
                List<Articolo> articoli = Wait.For<List<Articolo>>(done => { model.OnGetArticoliTagliandoCompleted += (s, e) => done(e.Elenco); model.GetArticoliTagliandoAsync(versione); });
                // Only 18211's plan is returned, with its two sub-services in order.
                Assert.Equal(new[] { "30.000 km", "60.000 km" }, tagliandi.Single().SubTagliandi.Select(t => t.Name));
                Assert.Equal(new[] { "Filtro olio", "Kit cinghia", "Olio 5W30" }, articoli.Select(a => a.Descrizione).OrderBy(d => d));

                // a leaf of the tree (SelectedTreeNodeOperation): its operations
                Tagliando scelto = tagliandi.Single().SubTagliandi.First();
                // The operations of the first sub-service (9002), in stored order.
                List<OperazioneTagliando> operazioni = Wait.For<List<OperazioneTagliando>>(done => { model.OnGetOperazioniCompleted += (s, e) => done(e.Elenco); model.GetOperazioniAsync(int.Parse(versione.IdTecDoc), scelto.Id); });
                Assert.Equal(new[] { "Sostituzione olio motore", "Controllo freni" }, operazioni.Select(o => o.Name));
            }
        }
        #endregion
    }
}
