// Stand-in for the maker's WCF server: the named handlers of documents and deadlines (the others: Handlers.cs).
//  - numbering (Numera): a new number comes from the numbering range in force of the document's series - the
//    NumerazioneDoc ranges of UCTabDettNumerazioni, of the head whose NumTipoDoc (else NumerCodi) names the series (the
//    TipoDocumentoEmesso name: Preventivo, FL, BL, FT, RF, RF_NP, NC; delivery notes DT, return notes BolleReso); the
//    latest valid on the document's date; its last number advances by its increment, past its end the number is refused
//    with a BaseFault DbUpdateDocumento naming the range - else it is one more than the highest of the series in the year;
//  - documents: InsertPreventivo/InsertFoglioDiLavoro (number and date, when missing: the next, today),
//    UpgradeStatus2DocumentoEmesso(Multiple) (state s, the number and date of that document type: its own, else the next,
//    one for all the documents; intestatario and IBAN; issued as FT, RF, RF_NP or NC without a payment method, the one of
//    its customer's card - the intestatario's, else the vehicle's customer's -, and its deadlines: Scadenze),
//    UpgradeStatus2DocumentoTrasporto (state s, closed, the next number of its type), GetTestateDocs (the documents with a
//    number of the chosen types - none chosen: all - dated in the period; invoices of the chosen kinds),
//    GetDocumentoEmesso and DeleteFoglioDiLavoro (by IdTestata), DeleteDocumentoEmesso (the number of that type and day
//    taken back, with its deadlines: the document, or delivery note, returns to its previous state),
//    GetTestateDocTrasporto (of the type, inserted in the period), GetFatturatoCliente (FT/RF/NC/RF_NP of the customer -
//    0: all - dated, as their state, in the period), GetFatturato(WithNC) (totals and counts: each document issued in the
//    period once, as issued; the credit notes of the period - their figures: NotaDiCredito - subtracted only WithNC),
//    GetDocumentiPerStampaRiepilogativa / GetReprintDocs (the documents numbered as the state asked, in the period, of the
//    invoice kind asked: a summary row each / the documents);
//  - deadlines: GetScadenzeClienti/Fornitori (of customers / suppliers), GetScadenzePag (the payments of that deadline),
//    UpdateImpPagato (the paid amount and "settled" as given);
//  - electronic invoices: ExtractDocumentoElettronicoNameFile (IT<workshop's VAT number>_<progressive>.xml; the document's
//    progressive, SequenceNumFattElettr, given the first time: one more than the highest, five digits) and
//    EsportaDocumentoPA (the FatturaPA XML of the stored document: see FatturaPA below; the export stored as a Mailing
//    of the document, TipoDoumento Fattura or NotaCredito, stamped now, that ExistPreviousMailing finds before another).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using Mivora.Common.CommonObject;

namespace ObreTo.Server
{
    public partial class Handlers
    {
        #region Documenti
        /// <summary>The operations on estimates, documents, deadlines and bookings that the conventions answer wrongly; false for the others</summary>
        private bool Documenti(Call call, out object answer)
        {
            Func<int, object> arg = i => call.Params[i].Value;
            answer = null;
            lock (store)
                switch (call.Name)
                {
                    case "InsertPreventivo":
                    case "InsertFoglioDiLavoro":
                        var nuovo = (AbstractDocumento)arg(0);
                        if (nuovo.DataCodice == DateTime.MinValue) nuovo.DataCodice = DateTime.Today;
                        if (string.IsNullOrEmpty(nuovo.Codice))
                            nuovo.Codice = Numera((nuovo is Preventivo ? TipoDocumentoEmesso.Preventivo : TipoDocumentoEmesso.FL).ToString(), nuovo.DataCodice,
                                store.Query(nuovo.GetType(), false).Select(h => (AbstractDocumento)h.Entity).Where(d => d.DataCodice.Year == nuovo.DataCodice.Year).Select(d => d.Codice));
                        answer = store.Execute(call);
                        return true;
                    case "UpgradeStatus2DocumentoEmesso":
                    case "UpgradeStatus2DocumentoEmessoMultiple":
                        var docs = arg(0) as DocumentoEmesso[] ?? new[] { (DocumentoEmesso)arg(0) };
                        var tipo = (TipoDocumentoEmesso)(int)arg(1);
                        DateTime data = docs[0].GetDataFromTipoDoc(tipo);
                        string numero = docs.Select(d => d.GetCodiceFromTipoDoc(tipo)).FirstOrDefault(c => !string.IsNullOrEmpty(c))
                            ?? Numera(tipo.ToString(), data, All<DocumentoEmesso>().Where(d => d.GetDataFromTipoDoc(tipo).Year == data.Year).Select(d => d.GetCodiceFromTipoDoc(tipo)));
                        bool emesso = docs[0].Stato != (byte)tipo;
                        bool fiscale = new[] { TipoDocumentoEmesso.FT, TipoDocumentoEmesso.RF, TipoDocumentoEmesso.RF_NP, TipoDocumentoEmesso.NC }.Contains(tipo);
                        foreach (DocumentoEmesso d in docs)
                        {
                            d.Stato = (byte)tipo;
                            d.SetCodiceDataForTipoDoc(tipo, numero, data);
                            d.IntestatarioDocumentoEmesso = (AnagraficaFattura)arg(2) ?? d.IntestatarioDocumentoEmesso;
                            d.IbanDocumentoEmesso = (string)arg(3);
                            ModalitaPagamento delCliente = fiscale && (d.ModPag == null || d.ModPag.ModalitaPagamento == null) ? ModalitaDelCliente(d, (AnagraficaFattura)arg(2)) : null;
                            if (delCliente != null) d.ModPag = new Pagamento { ModalitaPagamento = delCliente };
                            store.Insert(d);
                        }
                        if (emesso && fiscale)
                            Scadenze(docs, tipo, numero, data, (AnagraficaFattura)arg(2));
                        answer = call.ResultType.IsArray ? (object)docs : docs[0];
                        return true;
                    case "UpgradeStatus2DocumentoTrasporto":
                        var ddt = (DocumentoTrasporto)arg(0);
                        ddt.Stato = (byte)(int)arg(1);
                        ddt.StatoDdt = (byte)StatoAbstractDocumento.Chiuso;
                        if (ddt.DDTData == DateTime.MinValue) ddt.DDTData = DateTime.Today;
                        if (string.IsNullOrEmpty(ddt.DDTNum))
                            ddt.DDTNum = Numera(ddt.TipoDDT == (byte)TipoDocumentoTrasporto.DDT ? nameof(TipoDocumentoEmesso.DT) : nameof(TipoDocumentoTrasporto.BolleReso), ddt.DDTData,
                                All<DocumentoTrasporto>().Where(d => d.TipoDDT == ddt.TipoDDT && d.DDTData.Year == ddt.DDTData.Year).Select(d => d.DDTNum));
                        ddt.Destinatario = (Anagrafica)arg(2) ?? ddt.Destinatario;
                        store.Insert(ddt);
                        answer = ddt;
                        return true;
                    case "GetTestateDocs":
                        // FT, BL, RF, RF_NP, NC chosen by the flags 2..6; invoices by kind (TipoFattura 0..4) by the flags 7..11
                        var tipi = new[] { TipoDocumentoEmesso.FT, TipoDocumentoEmesso.BL, TipoDocumentoEmesso.RF, TipoDocumentoEmesso.RF_NP, TipoDocumentoEmesso.NC };
                        bool tutti = !Enumerable.Range(2, 5).Any(i => (bool)arg(i));
                        answer = All<DocumentoEmesso>().Where(d => tipi.Where((t, i) => tutti || (bool)arg(i + 2)).Any(t => !string.IsNullOrEmpty(d.GetCodiceFromTipoDoc(t))
                            && InPeriodo(d.GetDataFromTipoDoc(t), call) && (tutti || t != TipoDocumentoEmesso.FT || (bool)arg(7 + Math.Min((int)d.TipoFattura, 4))))).ToArray();
                        return true;
                    case "DeleteFoglioDiLavoro":
                        answer = store.Execute(new Call { Name = call.Name, ResultType = typeof(int),
                            Params = { new Param { Name = "fdl", Type = typeof(DocumentoEmesso), Value = new DocumentoEmesso { IdTestata = (int)arg(0) } } } });
                        return true;
                    case "DeleteDocumentoEmesso":
                        // the number (codice, dataDoc) of the type named by tipoDoc taken back: the document returns to its previous state
                        string tipoDoc = (string)arg(1) ?? "", codice = (string)arg(0);
                        DateTime giorno = ((DateTime)arg(2)).Date;
                        if (tipoDoc.Contains("Trasporto"))
                        {
                            var ddts = All<DocumentoTrasporto>().Where(d => d.DDTNum == codice && d.DDTData.Date == giorno).ToList();
                            foreach (DocumentoTrasporto d in ddts)
                            {
                                d.SetCodiceDataForTipoDoc((TipoDocumentoTrasporto)d.TipoDDT, null, DateTime.MinValue);
                                d.Stato = d.StatoDdt = (byte)StatoAbstractDocumento.Aperto;
                            }
                            answer = ddts.Count;
                            return true;
                        }
                        var tipoRipreso = tipoDoc.Contains("FattElett") ? TipoDocumentoEmesso.FT : tipoDoc.Contains("NotaCredito") || tipoDoc.Contains("NotaDiCredito") || tipoDoc.Contains("NCElett")
                            ? TipoDocumentoEmesso.NC : tipoDoc.StartsWith("Fattura") ? TipoDocumentoEmesso.FT : tipoDoc.Contains("NonPagata") ? TipoDocumentoEmesso.RF_NP
                            : tipoDoc == "RicevutaFiscale" ? TipoDocumentoEmesso.RF : TipoDocumentoEmesso.BL;
                        var ripresi = All<DocumentoEmesso>().Where(d => !string.IsNullOrEmpty(codice) && d.GetCodiceFromTipoDoc(tipoRipreso) == codice && d.GetDataFromTipoDoc(tipoRipreso).Date == giorno).ToList();
                        foreach (DocumentoEmesso d in ripresi)
                        {
                            d.SetCodiceDataForTipoDoc(tipoRipreso, null, DateTime.MinValue);
                            d.Stato = (byte)new[] { TipoDocumentoEmesso.RF_NP, TipoDocumentoEmesso.RF, TipoDocumentoEmesso.FT, TipoDocumentoEmesso.BL }
                                .FirstOrDefault(x => !string.IsNullOrEmpty(d.GetCodiceFromTipoDoc(x)));
                        }
                        Elimina(All<Scadenziario>().Where(x => x.ScaTipoDocOrigine == tipoRipreso.ToString() && x.ScaNrDoc == codice && x.ScaDtDoc.Date == giorno));
                        answer = ripresi.Count;
                        return true;
                    case "ExtractDocumentoElettronicoNameFile":
                        answer = "IT" + Officina().Piva + "_" + Progressivo(Documento((int)arg(1))) + ".xml";
                        return true;
                    case "EsportaDocumentoPA":
                        answer = new MemoryStream(FatturaPA((TipoDocumentoEmesso)arg(0), Documento((int)arg(1))));
                        store.Insert(new Mailing { IdDocumento = (int)arg(1), DataInvio = DateTime.Now,
                            TipoDoumento = (NotaCreditoXml((TipoDocumentoEmesso)arg(0)) ? TipoDocumentoEmesso.NotaCredito : TipoDocumentoEmesso.Fattura).ToString() });
                        return true;
                    case "GetDocumentoEmesso":
                        answer = All<DocumentoEmesso>().FirstOrDefault(d => d.IdTestata == (int)arg(0));
                        return true;
                    case "GetTestateDocTrasporto":
                        answer = All<DocumentoTrasporto>().Where(d => d.TipoDDT == Convert.ToByte(arg(2)) && InPeriodo(d.DataInsertDoc, call)).ToArray();
                        return true;
                    case "GetFatturatoCliente":
                        answer = Emessi(call).Where(d => (int)arg(2) == 0 || (d.Veicolo != null && d.Veicolo.Cliente != null && d.Veicolo.Cliente.Id == (int)arg(2))).ToArray();
                        return true;
                    case "GetFatturato":
                    case "GetFatturatoWithNC":
                        answer = Fatturato(call, call.Name == "GetFatturatoWithNC");
                        return true;
                    case "GetReprintDocs":
                        answer = DelPeriodo(call).ToArray();
                        return true;
                    case "GetDocumentiPerStampaRiepilogativa":
                        var stampato = (TipoDocumentoEmesso)Convert.ToInt32(arg(2));
                        answer = DelPeriodo(call).Select(d => new { d, f = stampato == TipoDocumentoEmesso.NC ? NotaDiCredito(d) : d }).Select(x => new DocumentoEmessoPerStampa
                        {
                            NumeroDoc = x.d.GetCodiceFromTipoDoc(stampato), DataDoc = x.d.GetDataFromTipoDoc(stampato), RagioneSociale = x.d.RagioneSociale,
                            PartitaIva = x.d.PartitaIva, CodiceFiscale = x.d.CodiceFiscale, Targa = x.d.Targa,
                            TotImponibile = x.f.TotImponibile, TotIva = x.f.TotIva, Totale = x.f.Totale
                        }).ToArray();
                        return true;
                    case "GetScadenzeClienti":
                    case "GetScadenzeFornitori":
                        answer = ((Scadenziario[])store.Execute(call)).Where(s => s.Anag != null && (call.Name == "GetScadenzeClienti" ? s.Anag.IsCliente : s.Anag.IsFornitore)).ToArray();
                        return true;
                    case "GetScadenzePag":
                        answer = All<ScadenziarioPag>().Where(p => p.ScpIDTestata == (int)arg(0)).ToArray();
                        return true;
                    case "UpdateImpPagato":
                        var scadenze = All<Scadenziario>().Where(x => x.ScaId == (int)arg(0)).ToList();
                        foreach (Scadenziario x in scadenze)
                        {
                            x.ScaImpPagato = (decimal)arg(1);
                            x.ScaSaldato = (bool)arg(2);
                        }
                        answer = scadenze.Count;
                        return true;
                }
            return false;
        }

        /// <summary>The next number of a series on a date (see the top): from its numbering range in force, else one more than the highest of the year</summary>
        private string Numera(string serie, DateTime data, IEnumerable<string> numeriDellAnno)
        {
            var codici = All<NumerazioneDoc>().Where(n => n.NumerDtValidIniz == null && (string.IsNullOrEmpty(n.NumTipoDoc) ? n.NumerCodi : n.NumTipoDoc) == serie)
                .Select(n => n.NumerCodi).ToList();
            NumerazioneDoc range = All<NumerazioneDoc>().Where(n => n.NumerDtValidIniz <= data && codici.Contains(n.NumerCodi)).OrderBy(n => n.NumerDtValidIniz).LastOrDefault();
            long inizio, fine, ultimo;
            if (range == null || !long.TryParse(range.NumerRangeIniz, out inizio) || !long.TryParse(range.NumerRangeFine, out fine))
                return Prossimo(numeriDellAnno);
            long numero = Math.Max(inizio, long.TryParse(range.NumerLastUsed, out ultimo) ? ultimo + Math.Max(range.NumerIncremento, 1) : inizio);
            if (numero > fine) throw new FaultException<BaseFault>(new BaseFault { FaultType = FaultEnum.DbUpdateDocumento, FaultDescriptionKey = "MsgTroubleUpdateDocumento" },
                "La numerazione " + range.NumerCodi + " dal " + range.NumerDtValidIniz.Value.ToString("dd/MM/yyyy") + " è esaurita");
            range.NumerLastUsed = numero.ToString();
            return range.NumerLastUsed;
        }

        /// <summary>The next number of a series: one more than the highest</summary>
        private static string Prossimo(IEnumerable<string> numeri)
        {
            int max = 0, n;
            foreach (string s in numeri) if (int.TryParse(s, out n) && n > max) max = n;
            return (max + 1).ToString();
        }

        /// <summary>The date between the first two parameters (whole days)</summary>
        private static bool InPeriodo(DateTime data, Call call)
        {
            return data.Date >= ((DateTime)call.Params[0].Value).Date && data.Date <= ((DateTime)call.Params[1].Value).Date;
        }

        /// <summary>The fiscal documents (FT, RF, NC, RF_NP) dated, as their state, in the period of the first two parameters</summary>
        private IEnumerable<DocumentoEmesso> Emessi(Call call)
        {
            return All<DocumentoEmesso>().Where(d => d.Stato >= (byte)TipoDocumentoEmesso.FT && d.Stato <= (byte)TipoDocumentoEmesso.RF_NP
                && InPeriodo(d.GetDataFromTipoDoc((TipoDocumentoEmesso)d.Stato), call));
        }

        /// <summary>The stored documents (not their copies in other documents) with a number of that type dated in the period</summary>
        private IEnumerable<DocumentoEmesso> Numerati(TipoDocumentoEmesso tipo, Call call)
        {
            return store.Query(typeof(DocumentoEmesso), false).Where(h => h.Parent == null).Select(h => (DocumentoEmesso)h.Entity)
                .Where(d => !string.IsNullOrEmpty(d.GetCodiceFromTipoDoc(tipo)) && InPeriodo(d.GetDataFromTipoDoc(tipo), call));
        }

        /// <summary>
        /// GetDocumentiPerStampaRiepilogativa / GetReprintDocs(start, end, state, isDocElettronico, isVendita, tipoFattElettronica):
        /// the documents numbered as the state (FT, RF, NC) in the period, by date and number; invoices and credit notes of
        /// the kind asked (electronic: tipoFattElettronica; sale: NumVendita; else paper: NumNormale)
        /// </summary>
        private List<DocumentoEmesso> DelPeriodo(Call call)
        {
            var tipo = (TipoDocumentoEmesso)Convert.ToInt32(call.Params[2].Value);
            byte tipoFattura = (bool)call.Params[3].Value ? Convert.ToByte(call.Params[5].Value)
                : (byte)((bool)call.Params[4].Value ? TipoNumFattura.NumVendita : TipoNumFattura.NumNormale);
            return Numerati(tipo, call).Where(d => tipo == TipoDocumentoEmesso.RF || d.TipoFattura == tipoFattura)
                .OrderBy(d => d.GetDataFromTipoDoc(tipo)).ThenBy(d => d.GetCodiceFromTipoDoc(tipo).PadLeft(10)).ToList();
        }

        /// <summary>
        /// The turnover's totals (credit notes subtracted, with conNC) and the count of each kind of document: every document
        /// issued in the period (FT, RF, RF_NP) counts once, as issued, even when a credit note followed; the credit notes are
        /// those numbered in the period, with their own figures (NotaDiCredito)
        /// </summary>
        private Pair[] Fatturato(Call call, bool conNC)
        {
            var emessi = Numerati(TipoDocumentoEmesso.FT, call).Union(Numerati(TipoDocumentoEmesso.RF, call)).Union(Numerati(TipoDocumentoEmesso.RF_NP, call)).ToList();
            var note = Numerati(TipoDocumentoEmesso.NC, call).Select(NotaDiCredito).ToList();
            var conti = emessi.Select(d => new { d, segno = 1m }).Concat(note.Where(d => conNC).Select(d => new { d, segno = -1m })).ToList();
            Func<string, Func<DocumentoEmesso, decimal>, Pair> totale = (k, f) => new Pair { Key = k, Value = conti.Sum(c => c.segno * f(c.d)).ToString("0.00") };
            var pairs = new List<Pair>
            {
                totale("totaleImp", d => d.TotImponibile), totale("totaleIva", d => d.TotIva), totale("totaleIvaWithoutSP", d => d.UseSplitPayment ? 0 : d.TotIva),
                totale("totale", d => d.Totale), totale("totaleOreManod", d => d.ManodoperaTotQtaOraria), totale("totaleManod", d => d.ManodoperaTotValore),
                totale("totaleMatCons", d => d.MaterialeDiConsumo),
                new Pair { Key = "totaleRicevuteFiscali", Value = emessi.Count(d => !string.IsNullOrEmpty(d.DocRicFiscNum)).ToString() }
            };
            string[] tipi = { "", "Vendita", "PA", "Privati", "PrivatiVendita" };
            for (int i = 0; i < tipi.Length; i++)
            {
                pairs.Add(new Pair { Key = "totaleFatture" + tipi[i], Value = emessi.Count(d => !string.IsNullOrEmpty(d.DocFattNum) && Math.Min((int)d.TipoFattura, 4) == i).ToString() });
                pairs.Add(new Pair { Key = "totaleNoteDiCredito" + tipi[i], Value = note.Count(d => Math.Min((int)d.TipoFattura, 4) == i).ToString() });
            }
            return pairs.ToArray();
        }

        /// <summary>
        /// A credit note's figures as the client prints it (RdlcUtils): its rows (IsInNotaDiCredito) with the labour,
        /// consumables and rounding it includes, at the workshop's rates; without such rows, the whole document
        /// </summary>
        private DocumentoEmesso NotaDiCredito(DocumentoEmesso d)
        {
            List<DettaglioDocumento> righe = d.DettagliInNC;
            if (righe.Count == 0) return d;
            GoUser officina = Officina();
            DocumentoEmesso nc = d.CloneForNotaDiCredito(righe, d.IncludiManodoperaInNC, d.IncludiMatConsInNC, officina.PercentualeMaterialeConsumo);
            if (d.IncludiArrotondamentoInNC) nc.Arrotondamento = d.Arrotondamento;
            List<SubIva> ive = nc.ElaboraCastellettoIVA(righe, officina.PercIva, "", "", "", "", "", false);
            nc.TotImponibile = ive.Sum(x => x.Importo);
            nc.TotIva = ive.Sum(x => x.IvaConScostamento);
            nc.Totale = nc.TotImponibile + nc.TotIva;
            return nc;
        }

        /// <summary>The stored document with that IdTestata; none: refused with a fault</summary>
        private DocumentoEmesso Documento(int idTestata)
        {
            DocumentoEmesso doc = All<DocumentoEmesso>().FirstOrDefault(d => d.IdTestata == idTestata);
            if (doc == null) throw new FaultException("Document not found: " + idTestata);
            return doc;
        }

        /// <summary>The workshop as the stored options describe it</summary>
        private GoUser Officina()
        {
            var officina = new GoUser();
            officina.SetValue(Opzioni());
            return officina;
        }

        /// <summary>The document's progressive of the electronic invoice, given the first time (one more than the highest)</summary>
        private string Progressivo(DocumentoEmesso doc)
        {
            if (string.IsNullOrEmpty(doc.SequenceNumFattElettr))
                doc.SequenceNumFattElettr = int.Parse(Prossimo(All<DocumentoEmesso>().Select(d => d.SequenceNumFattElettr))).ToString("00000");
            return doc.SequenceNumFattElettr;
        }

        /// <summary>Whether an e-invoice XML type is a credit note's</summary>
        private static bool NotaCreditoXml(TipoDocumentoEmesso t)
        {
            return t == TipoDocumentoEmesso.NotaCreditoPA_XML || t == TipoDocumentoEmesso.NotaCreditoB2B_XML || t == TipoDocumentoEmesso.VenditaNotaCreditoB2B_XML;
        }

        /// <summary>
        /// The FatturaPA XML (FPA12 for the PA, else FPR12; TD04 for a credit note, with its figures: NotaDiCredito) of a document:
        /// the workshop from the stored options, the customer's billing record (the intestatario, else the vehicle's customer's
        /// main one), the rows with labour and consumables at the workshop's rate, the VAT summary, the payment method with
        /// its FatturaPA code, the number, date and total
        /// </summary>
        private byte[] FatturaPA(TipoDocumentoEmesso t, DocumentoEmesso doc)
        {
            Store.Visit(doc, Completa());
            bool nc = NotaCreditoXml(t);
            string formato = t == TipoDocumentoEmesso.FatturaPA_XML || t == TipoDocumentoEmesso.NotaCreditoPA_XML ? "FPA12" : "FPR12";
            GoUser officina = Officina();
            Opzione regime;
            DocumentoEmesso importi = nc ? NotaDiCredito(doc) : doc;
            List<DettaglioDocumento> righe = (nc && doc.DettagliInNC.Count > 0 ? doc.DettagliInNC : doc.Dettagli ?? new List<DettaglioDocumento>()).Where(r => !r.IsEmpty).ToList();
            List<SubIva> ive = importi.ElaboraCastellettoIVA(righe, officina.PercIva, "", "", "Manodopera", "Materiale di consumo", null, false);
            righe.AddRange(importi.DettagliSupplementari ?? new List<DettaglioDocumento>());
            AnagraficaFattura cliente = doc.IntestatarioDocumentoEmesso ?? (doc.Veicolo != null && doc.Veicolo.Cliente != null ? doc.Veicolo.Cliente.AnagraficaPrincipale : null) ?? new AnagraficaFattura();
            Comune comune = cliente.Indirizzo != null && cliente.Indirizzo.Comune != null ? cliente.Indirizzo.Comune : new Comune();
            Func<decimal, string> importo = v => v.ToString("0.00", CultureInfo.InvariantCulture);
            Func<string, object, XElement> e = (nome, valore) => valore == null || valore as string == "" ? null : new XElement(nome, valore);
            Func<string, string, XElement> idFiscale = (nome, codice) => string.IsNullOrEmpty(codice) ? null : new XElement(nome, e("IdPaese", "IT"), e("IdCodice", codice));
            XNamespace p = "http://ivaservizi.agenziaentrate.gov.it/docs/xsd/fatture/v1.2";
            var fattura = new XElement(p + "FatturaElettronica", new XAttribute("versione", formato), new XAttribute(XNamespace.Xmlns + "p", p),
                new XElement("FatturaElettronicaHeader",
                    new XElement("DatiTrasmissione", idFiscale("IdTrasmittente", officina.Piva), e("ProgressivoInvio", Progressivo(doc)), e("FormatoTrasmissione", formato),
                        e("CodiceDestinatario", cliente.CodDestinatario ?? (formato == "FPA12" ? "999999" : "0000000")), e("PECDestinatario", cliente.EmailPec)),
                    new XElement("CedentePrestatore",
                        new XElement("DatiAnagrafici", idFiscale("IdFiscaleIVA", officina.Piva), e("CodiceFiscale", officina.CodiceFiscale),
                            new XElement("Anagrafica", e("Denominazione", officina.RagioneSociale)),
                            e("RegimeFiscale", Opzioni().TryGetValue("RegimeFiscale", out regime) && !string.IsNullOrEmpty(regime.Value) ? regime.Value : "RF01")),
                        new XElement("Sede", e("Indirizzo", officina.Indirizzo), e("NumeroCivico", officina.Civico), e("CAP", officina.Cap), e("Comune", officina.Comune),
                            e("Provincia", officina.Provincia), e("Nazione", "IT"))),
                    new XElement("CessionarioCommittente",
                        new XElement("DatiAnagrafici", idFiscale("IdFiscaleIVA", cliente.PartitaIva), e("CodiceFiscale", cliente.CodiceFiscale),
                            new XElement("Anagrafica", e("Denominazione", cliente.Denominazione))),
                        new XElement("Sede", e("Indirizzo", cliente.Indirizzo != null ? cliente.Indirizzo.Indirizzo : null), e("CAP", comune.CodicePostale),
                            e("Comune", comune.ComuneCitta), e("Provincia", comune.ComuneProv != null ? comune.ComuneProv.Sigla : null), e("Nazione", "IT")))),
                new XElement("FatturaElettronicaBody",
                    new XElement("DatiGenerali", new XElement("DatiGeneraliDocumento", e("TipoDocumento", nc ? "TD04" : "TD01"), e("Divisa", "EUR"),
                        e("Data", doc.GetDataFromTipoDoc(nc ? TipoDocumentoEmesso.NC : TipoDocumentoEmesso.FT).ToString("yyyy-MM-dd")),
                        e("Numero", doc.GetCodiceFromTipoDoc(nc ? TipoDocumentoEmesso.NC : TipoDocumentoEmesso.FT)), e("ImportoTotaleDocumento", importo(importi.Totale)))),
                    new XElement("DatiBeniServizi",
                        righe.Select((r, i) => new XElement("DettaglioLinee", e("NumeroLinea", i + 1), e("Descrizione", r.DescArt), e("Quantita", importo(r.QtaArt)),
                            e("PrezzoUnitario", importo(r.PrezArt)), e("PrezzoTotale", importo(r.ClsIvaArt != null ? r.TotaleImponibile : r.TotaleSupplementare)),
                            e("AliquotaIVA", importo(r.ClsIvaArt != null ? r.PercIvaArt : officina.PercIva)),
                            e("Natura", r.ClsIvaArt != null && r.PercIvaArt == 0 ? r.ClsIvaArt.NatCodiceFatturaElettr : null))),
                        ive.Select(x => new XElement("DatiRiepilogo", e("AliquotaIVA", importo(x.PercIva)), e("Natura", x.PercIva == 0 ? x.NatCodiceFatturaElettr : null),
                            e("ImponibileImporto", importo(x.Importo)), e("Imposta", importo(x.IvaConScostamento)), e("EsigibilitaIVA", "I")))),
                    doc.EsportaDatiPagamento && doc.ModPag != null && !string.IsNullOrEmpty(doc.ModPag.PagCodiceFatturaElettr)
                        ? new XElement("DatiPagamento", e("CondizioniPagamento", "TP02"), new XElement("DettaglioPagamento",
                            e("ModalitaPagamento", doc.ModPag.PagCodiceFatturaElettr), e("ImportoPagamento", importo(importi.Totale))))
                        : null));
            var xml = new MemoryStream();
            new XDocument(new XDeclaration("1.0", "UTF-8", null), fattura).Save(xml);
            return xml.ToArray();
        }

        /// <summary>The document's customers: the intestatario's (AnaId), then the vehicle's</summary>
        private IEnumerable<Anagrafica> Clienti(DocumentoEmesso doc, AnagraficaFattura intestatario)
        {
            return new[] { intestatario != null && intestatario.AnaId > 0 ? All<Anagrafica>().FirstOrDefault(a => a.Id == intestatario.AnaId) : null,
                doc.Veicolo != null ? doc.Veicolo.Cliente : null }.Where(a => a != null);
        }

        /// <summary>The payment method of the customer's card (Cliente.ModalitaPagamento): the intestatario's, else the vehicle's customer's</summary>
        private ModalitaPagamento ModalitaDelCliente(DocumentoEmesso doc, AnagraficaFattura intestatario)
        {
            return Clienti(doc, intestatario).Where(a => a.Cliente != null).Select(a => a.Cliente.ModalitaPagamento).FirstOrDefault(m => m != null);
        }

        /// <summary>
        /// The deadlines of the documents issued as FT, RF, RF_NP or NC under one number, from the payment method of the
        /// first: PagNrRate instalments (at least one), the first PagGgRata1 days after the date, then one every PagGgTraRate
        /// days (months of 30 days with PagMeseComm, at the month's end with PagFineMese), the total split evenly with the
        /// cents left on the last; what is already paid (a receipt: all; an unpaid receipt: DocImpCorrispPag) settles them
        /// from the first. The customer: the intestatario's (AnaId), else the vehicle's.
        /// </summary>
        private void Scadenze(DocumentoEmesso[] docs, TipoDocumentoEmesso tipo, string numero, DateTime data, AnagraficaFattura intestatario)
        {
            DocumentoEmesso doc = docs[0];
            decimal totale = docs.Sum(d => tipo == TipoDocumentoEmesso.NC ? NotaDiCredito(d).Totale : d.Totale);
            decimal pagato = tipo == TipoDocumentoEmesso.RF ? totale : tipo == TipoDocumentoEmesso.RF_NP ? docs.Sum(d => d.DocImpCorrispPag) : 0;
            ModalitaPagamento modalita = (doc.ModPag != null ? doc.ModPag.ModalitaPagamento : null) ?? new ModalitaPagamento();
            Anagrafica cliente = Clienti(doc, intestatario).FirstOrDefault();
            int rate = Math.Max(modalita.PagNrRate, 1);
            decimal rata = decimal.Round(totale / rate, 2, MidpointRounding.AwayFromZero);
            for (int i = 0; i < rate; i++)
            {
                int giorni = modalita.PagGgRata1 + i * modalita.PagGgTraRate;
                DateTime scadenza = modalita.PagMeseComm ? data.AddMonths(giorni / 30).AddDays(giorni % 30) : data.AddDays(giorni);
                if (modalita.PagFineMese) scadenza = new DateTime(scadenza.Year, scadenza.Month, DateTime.DaysInMonth(scadenza.Year, scadenza.Month));
                decimal importo = i < rate - 1 ? rata : totale - rata * (rate - 1), pagata = Math.Min(pagato, importo);
                pagato -= pagata;
                store.Insert(new Scadenziario { Anag = cliente, Pagamento = doc.ModPag, ScaTipoDocOrigine = tipo.ToString(), ScaNrDoc = numero, ScaDtDoc = data,
                    ScaDtScadenza = scadenza, ScaImpTotale = importo, ScaImpPagato = pagata, ScaSaldato = pagata == importo });
            }
        }
        #endregion
    }
}
