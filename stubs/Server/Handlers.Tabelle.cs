// Stand-in for the maker's WCF server: the named handlers of tables, options and user data (the others: Handlers.cs).
//  - the rows of a new database (DatiIniziali): the option rows (the names UCOpzioniViewModel expects, no values; the rows
//    it creates itself are left out); the visible role 1 with no authorization rows (every menu opens) and its user
//    "admin", password "admin"; a numbering head without range for each series the numbering reads (Preventivo, FL, BL,
//    FT, RF, RF_NP, NC, DT, BolleReso) and for the electronic documents (NumTipoDoc "E": FT_PA, NC_PA, FT_PRIVATI,
//    NC_PRIVATI, FT_VENDITAPRIVATI, NC_VENDITAPRIVATI, FT_VE, NC_VE); the labour types Manodopera1, Manodopera2 (not
//    editable) and Personalizzata (editable);
//  - UpdateOpzioni (by Name: the stored option's value replaced, a new one stored); GetManodoperaList (the labour types,
//    the hourly costs of Manodopera1 and Manodopera2 from the options CostoOraMano and CostoOraMano1);
//  - tables: InsertDescInterv (a text whose IdMess and language are stored already: refused with -5, duplicate key),
//    DeleteDescInterv (the IdMess given), DeleteTipoAnagr (the noun names no type), ExistDettaglioConIva (a document
//    row with that VAT rate), GetNumerazioniDoc (the numberings' heads: NumerazioneDoc without a validity date) and
//    GetDettagliNumerazione (the ranges of that code);
//  - code lists: GetNaturaFattElettronicaList and GetPagamentoFattElettronicaList (FatturaPA natures N1..N7 with their
//    sub-codes, payment methods MP01..MP23: Key the description, Value the code), GetRegimeFiscaleList (RF01..RF19:
//    Key the code, Value code and description), GetRepartiRTList (the telematic register's departments: Key the
//    description, Value the number), GetPagamentiRTList (the register's payment codes);
//  - user data: InitializeBackup (the stored tables), GenerateFilesExportForSingleTable, DownloadExportZip (an XML
//    archive of those tables, DataContract-serialized), SetImportZip (kept, its name back), ProcessBackup (its tables
//    replace the stored ones); GetExcelExport (an Excel workbook, one sheet a stored table, written with the Open XML
//    SDK); SendBcpFile (the old program's file kept, its name back; the old bcp format is not known here: ProcessOldBackup
//    restores nothing); SiglaExportDataStatistics (VAT rates, payments, documents of the year, articles,
//    customers/suppliers), SiglaExportData (true when any).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Mivora.Common.CommonObject;

namespace ObreTo.Server
{
    public partial class Handlers
    {
        #region Tabelle e dati utente
        private readonly List<string> tabelleBackup = new List<string>();
        private readonly Dictionary<string, byte[]> backupRicevuti = new Dictionary<string, byte[]>();

        /// <summary>The tables, options, back-up and export operations that the conventions answer wrongly; false for the others</summary>
        private bool TabelleDatiUtente(Call call, out object answer)
        {
            Func<int, object> arg = i => call.Params[i].Value;
            answer = null;
            lock (store)
                switch (call.Name)
                {
                    case "UpdateOpzioni":
                        foreach (Opzione o in (Opzione[])arg(0) ?? new Opzione[0])
                        {
                            Opzione stored = All<Opzione>().FirstOrDefault(x => x.Name == o.Name);
                            if (stored != null) stored.Value = o.Value; else store.Insert(o);
                        }
                        answer = true;
                        return true;
                    case "GetManodoperaList":
                        var manodopere = All<Manodopera>().ToArray();
                        foreach (Manodopera m in manodopere.Where(m => m.Code != TipoManodopera.Personalizzata))
                            m.DefaultValue = CostoOrario(m.Code == TipoManodopera.Manodopera1 ? "CostoOraMano" : "CostoOraMano1");
                        answer = manodopere;
                        return true;
                    case "InsertDescInterv":
                        var descrizione = (DescInterv)arg(0);
                        if (!All<DescInterv>().Any(d => d.IdMess == descrizione.IdMess && d.MessLang == descrizione.MessLang)) return false;
                        answer = -5;
                        return true;
                    case "DeleteDescInterv":
                        answer = Elimina(All<DescInterv>().Where(d => d.IdMess == (string)arg(0)));
                        return true;
                    case "DeleteTipoAnagr":
                        answer = Elimina(All<TipologiaAnagraf>().Where(t => t.IdTipoAn == (int)arg(0)));
                        return true;
                    case "ExistDettaglioConIva":
                        answer = All<DettaglioDocumento>().Any(d => d.ClsIvaArt != null && d.ClsIvaArt.IdIva == (int)arg(0));
                        return true;
                    case "GetNumerazioniDoc":
                        answer = All<NumerazioneDoc>().Where(n => n.NumerDtValidIniz == null).ToArray();
                        return true;
                    case "GetDettagliNumerazione":
                        answer = All<NumerazioneDoc>().Where(n => n.NumerDtValidIniz != null && n.NumerCodi == (string)arg(0)).ToArray();
                        return true;
                    case "GetNaturaFattElettronicaList":
                        answer = Coppie(nature, true);
                        return true;
                    case "GetPagamentoFattElettronicaList":
                        answer = Coppie(pagamentiFE, true);
                        return true;
                    case "GetRegimeFiscaleList":
                        answer = Coppie(regimiFiscali, false);
                        return true;
                    case "GetRepartiRTList":
                        answer = Enumerable.Range(1, 10).Select(n => new Pair { Key = "Reparto " + n, Value = n.ToString() }).ToArray();
                        return true;
                    case "GetPagamentiRTList":
                        answer = pagamentiRT.Select(c => new ModalitaPagamentoRT { PagRTCode = c }).ToArray();
                        return true;
                    case "InitializeBackup":
                        tabelleBackup.Clear();
                        answer = store.Tables.Where(t => t.Value.Count > 0).Select(t => t.Key.FullName).ToArray();
                        return true;
                    case "GenerateFilesExportForSingleTable":
                        tabelleBackup.Add((string)arg(0));
                        return true;
                    case "DownloadExportZip":
                        answer = new MemoryStream(Backup(store.Tables.Where(t => tabelleBackup.Contains(t.Key.FullName))));
                        return true;
                    case "SetImportZip":
                        string nome = "Import_" + (backupRicevuti.Count + 1) + ".zip";
                        backupRicevuti[nome] = (byte[])arg(0);
                        answer = nome;
                        return true;
                    case "ProcessBackup":
                        Ripristina(backupRicevuti[(string)arg(0)]);
                        return true;
                    case "GetExcelExport":
                        answer = new MemoryStream(Excel(store.Tables.Where(t => t.Value.Count > 0)));
                        return true;
                    case "SendBcpFile":
                        store.Execute(call);
                        answer = arg(0);
                        return true;
                    case "SiglaExportDataStatistics":
                    case "SiglaExportData":
                        int anno = (int)arg(0);
                        var conteggi = new[] { All<Iva>().Count(), All<ModalitaPagamento>().Count(), All<DocumentoEmesso>().Count(d => d.DataCodice.Year == anno),
                            All<Articolo>().Count(), All<Anagrafica>().Count() };
                        answer = call.Name == "SiglaExportData" ? (object)conteggi.Any(n => n > 0) : conteggi;
                        return true;
                }
            return false;
        }

        /// <summary>The option names that UCOpzioniViewModel's setters expect to find (the others it adds itself)</summary>
        private const string nomiOpzioni = "AnnotFatt AnnotFoglioLav AnnotPrevent AnnotRicFisc AutoSave Banca Cap CF Citta civico cntAnagraf " +
            "cntBolle cntDiagnosi cntDocumenti cntFattVend cntLavoraz cntMagazz cntNC cntOrdRic cntPreventivi cntRF CodCliObb CodOff CodSia " +
            "ConnEcat CostoOraMano1 cUAttivato DescIva DicituraPrivacy ECat ECatConn email ExecECat ExecTecnoT ExecVivid Fax FlagPrnImpFoglioLav " +
            "FlagPrnIntest FlagRicFisc FlagSanMarino GarGGVerifica GarUltimoInvio Iban1 Iban2 Iban3 IDAliqIVA Indirizzo IntestRiba Logo " +
            "MailingUseWord OraFine OraFinePausa OraInizio OraInizioPausa PercIVA PercMatCons PIva Printer1 Printer2 Printer3 Printer4 prov " +
            "RagSoc SchedStep SendGar SendMail SendRic ServerAuth ServerECat TecnoT Tel updateServerDir UserType VisColonnaSconto Vivid Web";

        /// <summary>The numbering heads of a new database: code|description|NumTipoDoc</summary>
        private static readonly string[] numerazioniIniziali =
        {
            "Preventivo|Preventivi|", "FL|Fogli di lavoro|", "BL|Lavorazioni eseguite|", "FT|Fatture|", "RF|Ricevute fiscali|", "RF_NP|Ricevute fiscali non pagate|",
            "NC|Note di credito|", "DT|Documenti di trasporto|", "BolleReso|Bolle di reso|",
            "FT_PA|Fatture PA|E", "NC_PA|Note di credito PA|E", "FT_PRIVATI|Fatture elettroniche privati|E",
            "NC_PRIVATI|Note di credito elettroniche privati|E", "FT_VENDITAPRIVATI|Fatture di vendita privati|E",
            "NC_VENDITAPRIVATI|Note di credito di vendita privati|E", "FT_VE|Fatture VE|E", "NC_VE|Note di credito VE|E"
        };

        /// <summary>The rows of a new database (see the top): options, role and user, numbering heads, labour types</summary>
        private void DatiIniziali()
        {
            foreach (string nome in nomiOpzioni.Split(' ')) store.Insert(new Opzione { Name = nome });
            var amministratore = new Ruolo { IdRuolo = 1, RuoloVisib = true };
            store.Insert(amministratore);
            store.Insert(new Utente { UsrDesc = "admin", UsrPwd = Encode("admin"), UteDisp = true, UteVisib = true, UteIdRuolo = 1, UteClsRuolo = amministratore });
            for (int i = 0; i < numerazioniIniziali.Length; i++)
            {
                string[] testa = numerazioniIniziali[i].Split('|');
                store.Insert(new NumerazioneDoc { IdNumerazTesta = i + 1, NumerCodi = testa[0], NumerDesc = testa[1], NumTipoDoc = testa[2] == "" ? null : testa[2] });
            }
            foreach (TipoManodopera tipo in Enum.GetValues(typeof(TipoManodopera)))
                store.Insert(new Manodopera { Code = tipo, IsEditable = tipo == TipoManodopera.Personalizzata ? 1 : 0 });
        }

        /// <summary>The hourly cost of an option (Italian or invariant decimal), 0 without one</summary>
        private decimal CostoOrario(string nome)
        {
            Opzione opzione;
            decimal costo;
            return Opzioni().TryGetValue(nome, out opzione) && decimal.TryParse((opzione.Value ?? "").Replace(',', '.'),
                System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out costo) ? costo : 0m;
        }

        private static readonly string[] nature =
        {
            "N1|Escluse ex art. 15", "N2.1|Non soggette, artt. da 7 a 7-septies DPR 633/72", "N2.2|Non soggette, altri casi",
            "N3.1|Non imponibili, esportazioni", "N3.2|Non imponibili, cessioni intracomunitarie", "N3.3|Non imponibili, cessioni verso San Marino",
            "N3.4|Non imponibili, operazioni assimilate alle esportazioni", "N3.5|Non imponibili, a seguito di dichiarazioni d'intento",
            "N3.6|Non imponibili, altre operazioni che non concorrono al plafond", "N4|Esenti", "N5|Regime del margine / IVA non esposta",
            "N6.1|Inversione contabile, rottami e materiali di recupero", "N6.2|Inversione contabile, oro e argento",
            "N6.3|Inversione contabile, subappalto nel settore edile", "N6.4|Inversione contabile, cessione di fabbricati",
            "N6.5|Inversione contabile, telefoni cellulari", "N6.6|Inversione contabile, prodotti elettronici",
            "N6.7|Inversione contabile, comparto edile e settori connessi", "N6.8|Inversione contabile, settore energetico",
            "N6.9|Inversione contabile, altri casi", "N7|IVA assolta in altro stato UE"
        };

        private static readonly string[] pagamentiFE =
        {
            "MP01|Contanti", "MP02|Assegno", "MP03|Assegno circolare", "MP04|Contanti presso Tesoreria", "MP05|Bonifico", "MP06|Vaglia cambiario",
            "MP07|Bollettino bancario", "MP08|Carta di pagamento", "MP09|RID", "MP10|RID utenze", "MP11|RID veloce", "MP12|RiBa", "MP13|MAV",
            "MP14|Quietanza erario", "MP15|Giroconto su conti di contabilità speciale", "MP16|Domiciliazione bancaria",
            "MP17|Domiciliazione postale", "MP18|Bollettino di c/c postale", "MP19|SEPA Direct Debit", "MP20|SEPA Direct Debit CORE",
            "MP21|SEPA Direct Debit B2B", "MP22|Trattenuta su somme già riscosse", "MP23|PagoPA"
        };

        private static readonly string[] regimiFiscali =
        {
            "RF01|Ordinario", "RF02|Contribuenti minimi", "RF04|Agricoltura e attività connesse e pesca", "RF05|Vendita sali e tabacchi",
            "RF06|Commercio fiammiferi", "RF07|Editoria", "RF08|Gestione servizi telefonia pubblica",
            "RF09|Rivendita documenti di trasporto pubblico e di sosta", "RF10|Intrattenimenti, giochi e altre attività (DPR 640/72)",
            "RF11|Agenzie viaggi e turismo", "RF12|Agriturismo", "RF13|Vendite a domicilio", "RF14|Rivendita beni usati, oggetti d'arte e da collezione",
            "RF15|Agenzie di vendite all'asta di oggetti d'arte e da collezione", "RF16|IVA per cassa P.A.", "RF17|IVA per cassa", "RF18|Altro",
            "RF19|Regime forfettario"
        };

        private static readonly string[] pagamentiRT = { "CONTANTI", "ELETTRONICO", "TICKET", "NON RISCOSSO" };

        /// <summary>The "code|description" items as Pairs: Key the description and Value the code, or Key the code and Value both</summary>
        private static Pair[] Coppie(string[] voci, bool chiaveDescrizione)
        {
            return voci.Select(v => v.Split('|')).Select(v => chiaveDescrizione ? new Pair { Key = v[1], Value = v[0] }
                : new Pair { Key = v[0], Value = v[0] + " - " + v[1] }).ToArray();
        }

        /// <summary>Deletes the entities as a Delete with the entity does: the count removed</summary>
        private int Elimina<T>(IEnumerable<T> righe)
        {
            return righe.ToList().Sum(r => (int)store.Execute(new Call { Name = "Delete", ResultType = typeof(int), Params = { new Param { Name = "r", Type = typeof(T), Value = r } } }));
        }

        /// <summary>The tables as one XML document: a Tabella element with the type's name around the serialized array</summary>
        private static byte[] Backup(IEnumerable<KeyValuePair<Type, List<object>>> tabelle)
        {
            var flusso = new MemoryStream();
            using (var writer = System.Xml.XmlWriter.Create(flusso))
            {
                writer.WriteStartElement("Backup");
                foreach (var t in tabelle)
                {
                    writer.WriteStartElement("Tabella");
                    writer.WriteAttributeString("Tipo", t.Key.AssemblyQualifiedName);
                    Array righe = Array.CreateInstance(t.Key, t.Value.Count);
                    for (int i = 0; i < righe.Length; i++) righe.SetValue(t.Value[i], i);
                    new System.Runtime.Serialization.DataContractSerializer(righe.GetType()).WriteObject(writer, righe);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            return flusso.ToArray();
        }

        /// <summary>The tables as an Excel workbook: a sheet a table (its type's name), its data members as columns, a row an entity</summary>
        private static byte[] Excel(IEnumerable<KeyValuePair<Type, List<object>>> tabelle)
        {
            var flusso = new MemoryStream();
            using (var documento = SpreadsheetDocument.Create(flusso, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart libro = documento.AddWorkbookPart();
                libro.Workbook = new Workbook(new Sheets());
                Func<object, Cell> cella = v => new Cell { DataType = CellValues.InlineString, InlineString = new InlineString(new Text(Convert.ToString(v) ?? "")) };
                foreach (var t in tabelle)
                {
                    var colonne = t.Key.GetProperties().Where(q => q.IsDefined(typeof(System.Runtime.Serialization.DataMemberAttribute), true)).ToList();
                    var dati = new SheetData(new Row(colonne.Select(q => cella(q.Name))));
                    foreach (object e in t.Value) dati.AppendChild(new Row(colonne.Select(q => cella(q.GetValue(e, null)))));
                    WorksheetPart foglio = libro.AddNewPart<WorksheetPart>();
                    foglio.Worksheet = new Worksheet(dati);
                    uint numero = (uint)libro.Workbook.Sheets.ChildElements.Count + 1;
                    libro.Workbook.Sheets.AppendChild(new Sheet { Id = libro.GetIdOfPart(foglio), SheetId = numero,
                        Name = numero + " " + t.Key.Name.Substring(0, Math.Min(t.Key.Name.Length, 26)) });
                }
            }
            return flusso.ToArray();
        }

        /// <summary>Each table of the back-up replaces the stored one</summary>
        private void Ripristina(byte[] backup)
        {
            using (var reader = System.Xml.XmlReader.Create(new MemoryStream(backup)))
                while (reader.ReadToFollowing("Tabella"))
                {
                    Type tipo = Type.GetType(reader.GetAttribute("Tipo"), true);
                    reader.ReadStartElement("Tabella");
                    var righe = (Array)new System.Runtime.Serialization.DataContractSerializer(tipo.MakeArrayType()).ReadObject(reader);
                    store.Tables.Remove(tipo);
                    foreach (object riga in righe) store.Insert(riga);  // the ids counted (a nested copy is replaced instead)
                    store.Tables[tipo] = righe.Cast<object>().ToList();
                }
        }
        #endregion
    }
}
