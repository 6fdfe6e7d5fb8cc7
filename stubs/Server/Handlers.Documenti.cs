// Stand-in for the maker's WCF server: the named handlers of documents and deadlines (the others: Handlers.cs).
//  - documents: InsertPreventivo/InsertFoglioDiLavoro (number and date: the next of the year, today, when missing),
//    UpgradeStatus2DocumentoEmesso(Multiple) (state s, the number and date of that document type: its own, else the next
//    of the year, one for all the documents; intestatario and IBAN), UpgradeStatus2DocumentoTrasporto (state s, closed,
//    the next number of its type), GetTestateDocs (the documents with a number of the chosen types - none chosen: all -
//    dated in the period; invoices of the chosen kinds), GetDocumentoEmesso and DeleteFoglioDiLavoro (by IdTestata),
//    DeleteDocumentoEmesso (the number of that type and day taken back: the document, or delivery note, returns to its
//    previous state), GetTestateDocTrasporto (of the type, inserted in the period),
//    GetFatturatoCliente (FT/RF/NC/RF_NP of the customer - 0: all - dated in the period), GetFatturato(WithNC) (totals
//    and counts of those documents, credit notes subtracted only WithNC), GetScadenzeClienti/Fornitori (of customers /
//    suppliers), GetScadenzePag (the payments of that deadline).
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
                            nuovo.Codice = Prossimo(store.Query(nuovo.GetType(), false).Select(h => (AbstractDocumento)h.Entity)
                                .Where(d => d.DataCodice.Year == nuovo.DataCodice.Year).Select(d => d.Codice));
                        answer = store.Execute(call);
                        return true;
                    case "UpgradeStatus2DocumentoEmesso":
                    case "UpgradeStatus2DocumentoEmessoMultiple":
                        var docs = arg(0) as DocumentoEmesso[] ?? new[] { (DocumentoEmesso)arg(0) };
                        var tipo = (TipoDocumentoEmesso)(int)arg(1);
                        DateTime data = docs[0].GetDataFromTipoDoc(tipo);
                        string numero = docs.Select(d => d.GetCodiceFromTipoDoc(tipo)).FirstOrDefault(c => !string.IsNullOrEmpty(c))
                            ?? Prossimo(All<DocumentoEmesso>().Where(d => d.GetDataFromTipoDoc(tipo).Year == data.Year).Select(d => d.GetCodiceFromTipoDoc(tipo)));
                        foreach (DocumentoEmesso d in docs)
                        {
                            d.Stato = (byte)tipo;
                            d.SetCodiceDataForTipoDoc(tipo, numero, data);
                            d.IntestatarioDocumentoEmesso = (AnagraficaFattura)arg(2) ?? d.IntestatarioDocumentoEmesso;
                            d.IbanDocumentoEmesso = (string)arg(3);
                            store.Insert(d);
                        }
                        answer = call.ResultType.IsArray ? (object)docs : docs[0];
                        return true;
                    case "UpgradeStatus2DocumentoTrasporto":
                        var ddt = (DocumentoTrasporto)arg(0);
                        ddt.Stato = (byte)(int)arg(1);
                        ddt.StatoDdt = (byte)StatoAbstractDocumento.Chiuso;
                        if (ddt.DDTData == DateTime.MinValue) ddt.DDTData = DateTime.Today;
                        if (string.IsNullOrEmpty(ddt.DDTNum))
                            ddt.DDTNum = Prossimo(All<DocumentoTrasporto>().Where(d => d.TipoDDT == ddt.TipoDDT && d.DDTData.Year == ddt.DDTData.Year).Select(d => d.DDTNum));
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
                        answer = ripresi.Count;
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
                        answer = Fatturato(Emessi(call), call.Name == "GetFatturatoWithNC");
                        return true;
                    case "GetScadenzeClienti":
                    case "GetScadenzeFornitori":
                        answer = ((Scadenziario[])store.Execute(call)).Where(s => s.Anag != null && (call.Name == "GetScadenzeClienti" ? s.Anag.IsCliente : s.Anag.IsFornitore)).ToArray();
                        return true;
                    case "GetScadenzePag":
                        answer = All<ScadenziarioPag>().Where(p => p.ScpIDTestata == (int)arg(0)).ToArray();
                        return true;
                }
            return false;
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

        /// <summary>The turnover's totals (credit notes subtracted, with conNC) and the count of each kind of document</summary>
        private static Pair[] Fatturato(IEnumerable<DocumentoEmesso> emessi, bool conNC)
        {
            var docs = emessi.ToList();
            var conti = docs.Where(d => conNC || !d.IsNotaCredito).ToList();
            Func<string, Func<DocumentoEmesso, decimal>, Pair> totale = (k, f) => new Pair { Key = k, Value = conti.Sum(d => d.IsNotaCredito ? -f(d) : f(d)).ToString("0.00") };
            var pairs = new List<Pair>
            {
                totale("totaleImp", d => d.TotImponibile), totale("totaleIva", d => d.TotIva), totale("totaleIvaWithoutSP", d => d.UseSplitPayment ? 0 : d.TotIva),
                totale("totale", d => d.Totale), totale("totaleOreManod", d => d.ManodoperaTotQtaOraria), totale("totaleManod", d => d.ManodoperaTotValore),
                totale("totaleMatCons", d => d.MaterialeDiConsumo),
                new Pair { Key = "totaleRicevuteFiscali", Value = docs.Count(d => d.IsRicevutaFiscale).ToString() }
            };
            string[] tipi = { "", "Vendita", "PA", "Privati", "PrivatiVendita" };
            for (int i = 0; i < tipi.Length; i++)
            {
                pairs.Add(new Pair { Key = "totaleFatture" + tipi[i], Value = docs.Count(d => d.IsFattura && Math.Min((int)d.TipoFattura, 4) == i).ToString() });
                pairs.Add(new Pair { Key = "totaleNoteDiCredito" + tipi[i], Value = docs.Count(d => d.IsNotaCredito && Math.Min((int)d.TipoFattura, 4) == i).ToString() });
            }
            return pairs.ToArray();
        }
        #endregion
    }
}
