// Stand-in for the maker's WCF server: the named handlers, for what the Store's conventions can't cover.
//  - licence, demo and activation operations (name with Licen/Demo/Attiva/Activat): always not active / refused
//    (int: LicenceState.NonAttiva, bool: false, others: nothing); nothing sets them otherwise;
//  - Ping*, StartService: true;  Log*: a line appended to the log file;
//  - Update service: CheckUpdate (the update folder holds files), GetRemoteXmlFile/GetFile (a file of the update
//    folder, path relative to it; a path outside it is refused with a fault);
//  - CheckPartitaIva / CheckCodiceFiscale: the check digit of the Italian VAT number / fiscal code;
//  - Utente passwords are stored encoded (the client sends them in clear to InsertUtente/UpdatetUtente and reads
//    them encoded), with the client's Crypt.EncodeVarChar;
//    GetGoUser(username, encryptedPassword): a GoUser made from the stored Utente with that UsrDesc and UsrPwd, with the
//    Authorizations of its role and the workshop data of the stored options (GoUser.SetValue), else null;
//  - customers and vehicles: GetAnagrafiche (pCode 1 customers, 2 suppliers; bNAttivi: active only),
//    GetAnagraficheClientiFornitoriAttivi (active only), GetAnagraficheFattura (the invoice addresses of the anagrafica),
//    CheckTarga / GetVeicoloByTarga (the vehicle with that very plate: its id, else 0 / null), UpdateVeicolo (the id),
//    UpdateVeicoloClienteCessione (DataDismissione set or cleared), GetDettagliDocumentoWithTestataFromVeicoloCliente
//    (the rows of the vehicle's documents with the header's id, state and type: P preventivo, F foglio di lavoro, D document).
//  - warehouse and spare parts: InsertOperazioneMagazzino (date and number of the movement), GetListaOperazioniMagazzino
//    (a row for each row of the movements), Insert/UpdateArticolo (the code, from the other codes; update: the id),
//    GetArticoliFromCodice (any of its codes equal), GetArticoliInMagazzino/InData and GetRicambiInMagazzino (articles in
//    the warehouse, with the last purchase price), GetArticoloWithStoricoPrezziAcq (the prices of its movement rows),
//    GetArticoliDaMarcaModelloVersione/Profilo (the catalogue's articles of the version: Articolo.IdVersione),
//    SendOrdine (the order's number), CompletedOrderQuantityForArticles (quantities already ordered for the estimate),
//    GetOperazioneMagazzinoWithScadenziario (the movement with the deadlines of its supplier and reference document number);
//    AutoData maintenance: AuthenticationTagliando (a token and the page's address for the request), GetArticoliAutodata-
//    FromTokenAndProfilo / GetOperationsAutodataFromToken (the catalogue's articles of the token's version: the parts, or
//    the maintenance operations - CategoriaDescrizione "maintenanceActivity").
//  - tables, options and user data: UpdateOpzioni (by Name: the stored option's value replaced, a new one stored),
//    DeleteDescInterv (the IdMess given), DeleteTipoAnagr (the noun names no type), ExistDettaglioConIva (a document
//    row with that VAT rate), GetNumerazioniDoc (the numberings' heads: NumerazioneDoc without a validity
//    date) and GetDettagliNumerazione (the ranges of that code); the back-up: InitializeBackup (the stored tables),
//    GenerateFilesExportForSingleTable, DownloadExportZip (an XML archive of those tables, DataContract-serialized),
//    SetImportZip (kept, its name back), ProcessBackup (its tables replace the stored ones); GetExcelExport (the tables
//    as tab-separated text); SiglaExportDataStatistics (VAT rates, payments, documents of the year, articles,
//    customers/suppliers), SiglaExportData (true when any).
//  - documents: InsertPreventivo/InsertFoglioDiLavoro (number and date: the next of the year, today, when missing),
//    UpgradeStatus2DocumentoEmesso(Multiple) (state s, the number and date of that document type: its own, else the next
//    of the year, one for all the documents; intestatario and IBAN), UpgradeStatus2DocumentoTrasporto (state s, closed,
//    the next number of its type), GetTestateDocs (the documents with a number of the chosen types - none chosen: all -
//    dated in the period; invoices of the chosen kinds), GetDocumentoEmesso and DeleteFoglioDiLavoro (by IdTestata),
//    DeleteDocumentoEmesso (the number of that type and day taken back: the document, or delivery note, returns to its
//    previous state), GetTestateDocTrasporto (of the type, inserted in the period),
//    GetFatturatoCliente (FT/RF/NC/RF_NP of the customer - 0: all - dated in the period), GetFatturato(WithNC) (totals
//    and counts of those documents, credit notes subtracted only WithNC), GetScadenzeClienti/Fornitori (of customers /
//    suppliers), GetScadenzePag (the payments of that deadline), UpdatePrenotazioneDate (its start and end).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Mivora.Common.CommonObject;

namespace ObreTo.Server
{
    public class Handlers
    {
        private readonly string updateFolder;
        private readonly string logFile;
        private readonly Store store = new Store();

        /// <summary>The data in memory</summary>
        public Store Store { get { return store; } }

        public Handlers(string updateFolder, string logFile)
        {
            this.updateFolder = Path.GetFullPath(updateFolder);
            this.logFile = logFile;
        }

        public object Execute(Call call)
        {
            string name = call.Name;
            if (new[] { "Licen", "Demo", "Attiva", "Activat" }.Any(w => name.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0))
            {
                if (call.ResultType == typeof(int)) return (int)LicenceBL.LicenceState.NonAttiva;
                return Store.DefaultOf(call.ResultType);
            }
            if (name.StartsWith("Ping") || name == "StartService") return true;
            if (name.StartsWith("Log"))
            {
                lock (this)
                    File.AppendAllText(logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + call.Service + "." + name + " " +
                        string.Join(" | ", call.Params.Select(p => Convert.ToString(p.Value))) + Environment.NewLine);
                return null;
            }
            if (call.Service == "Update")
            {
                if (name == "CheckUpdate")
                    return Directory.Exists(updateFolder) && Directory.EnumerateFiles(updateFolder, "*", SearchOption.AllDirectories).Any();
                if (name == "GetRemoteXmlFile" || name == "GetFile")
                    return new MemoryStream(File.ReadAllBytes(UpdateFile((string)call.Params[0].Value)));
            }
            if (name == "CheckPartitaIva") return IsPartitaIva((string)call.Params[0].Value);
            if (name == "CheckCodiceFiscale") return IsCodiceFiscale((string)call.Params[0].Value);
            if (name == "GetGoUser") return GetGoUser((string)call.Params[0].Value, (string)call.Params[1].Value);
            object answer;
            if (AnagraficheVeicoli(call, out answer)) return answer;
            if (MagazzinoRicambi(call, out answer)) return answer;
            if (TabelleDatiUtente(call, out answer)) return answer;
            if (Documenti(call, out answer)) return answer;
            if (name == "InsertUtente" || name == "UpdatetUtente")
            {
                var utente = (Utente)call.Params[0].Value;
                if (utente != null) utente.UsrPwd = Encode(utente.UsrPwd);
            }
            return store.Execute(call);
        }

        #region Update
        /// <summary>The full path of a file of the update folder (Windows separators accepted); outside it: refused</summary>
        private string UpdateFile(string path)
        {
            string full = Path.GetFullPath(Path.Combine(updateFolder, (path ?? "").Replace('\\', Path.DirectorySeparatorChar)));
            if (!full.StartsWith(updateFolder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar))
                throw new FaultException("Path outside the update folder: " + path);
            if (!File.Exists(full)) throw new FaultException("File not found: " + path);
            return full;
        }
        #endregion

        #region Users
        private GoUser GetGoUser(string username, string encryptedPassword)
        {
            var utente = store.Query(typeof(Utente), false).Select(h => (Utente)h.Entity)
                .FirstOrDefault(u => u.UsrDesc == username && u.UsrPwd == encryptedPassword);
            if (utente == null) return null;
            var user = (GoUser)Store.CopyMembers(utente, new GoUser());
            // the permissions of the user's role, and the workshop data saved as options
            user.Authorizations = store.Query(typeof(Autorizazzione), false).Select(h => (Autorizazzione)h.Entity)
                .Where(a => a.IdRuolo == utente.UteIdRuolo).Select(a => a.Authorization).ToList();
            user.SetValue(store.Query(typeof(Opzione), false).Select(h => (Opzione)h.Entity).Where(o => o.Name != null)
                .GroupBy(o => o.Name).ToDictionary(g => g.Key, g => g.Last()));
            return user;
        }

        /// <summary>The password as the client encodes it (ObreTo's Crypt)</summary>
        private static string Encode(string password)
        {
            return ObreTo.Utilities.Crypt.EncodeVarChar(password);
        }
        #endregion

        #region Anagrafiche e veicoli
        private IEnumerable<T> All<T>()
        {
            return store.Query(typeof(T), false).Select(h => (T)h.Entity);
        }

        /// <summary>The operations on customers and vehicles that the conventions answer wrongly; false for the others</summary>
        private bool AnagraficheVeicoli(Call call, out object answer)
        {
            Func<int, object> arg = i => call.Params[i].Value;
            answer = null;
            lock (store)
                switch (call.Name)
                {
                    case "GetAnagrafiche":
                        answer = ((Anagrafica[])store.Execute(call)).Where(a => (!(bool)arg(4) || a.IsAttivo)
                            && ((int)arg(5) != 1 || a.IsCliente) && ((int)arg(5) != 2 || a.IsFornitore)).ToArray();
                        return true;
                    case "GetAnagraficheClientiFornitoriAttivi":
                        answer = ((Anagrafica[])store.Execute(call)).Where(a => a.IsAttivo).ToArray();
                        return true;
                    case "GetAnagraficheFattura":
                        answer = All<AnagraficaFattura>().Where(f => f.AnaId == (int)arg(0)).ToArray();
                        return true;
                    case "CheckTarga":
                    case "GetVeicoloByTarga":
                        Veicolo v = All<Veicolo>().FirstOrDefault(x => string.Equals(x.Targa, (string)arg(0), StringComparison.OrdinalIgnoreCase));
                        answer = call.Name == "GetVeicoloByTarga" ? v : (object)(v == null ? 0 : v.Id);
                        return true;
                    case "UpdateVeicolo":
                        store.Execute(call);
                        answer = ((Veicolo)arg(0)).Id;
                        return true;
                    case "UpdateVeicoloClienteCessione":
                        VeicoloCliente vc = All<VeicoloCliente>().FirstOrDefault(x => x.Id == (int)arg(0));
                        if (vc != null) vc.DataDismissione = (bool)arg(2) ? (DateTime?)arg(1) : null;
                        answer = vc != null;
                        return true;
                    case "GetDettagliDocumentoWithTestataFromVeicoloCliente":
                        answer = All<AbstractDocumento>().Where(d => d.Veicolo != null && d.Veicolo.Id == (int)arg(0) && d.Dettagli != null)
                            .Select(d => new { Doc = d, Tipo = d is Preventivo ? "P" : !(d is DocumentoEmesso) ? null : d.Stato < 2 ? "F" : "D" })
                            .Where(x => ((bool)arg(1) && x.Tipo == "P") || ((bool)arg(2) && x.Tipo == "F") || ((bool)arg(3) && x.Tipo == "D"))
                            .SelectMany(x => x.Doc.Dettagli.Select(r =>
                            {
                                var riga = (DettaglioDocumento)Store.CopyMembers(r, new DettaglioDocumento());
                                riga.Id = x.Doc.IdTestata;
                                riga.StatoDocumento = x.Doc.Stato;
                                riga.TipoAbstractDocumento = x.Tipo;
                                return (AbstractDettaglioDocumento)riga;
                            })).ToArray();
                        return true;
                }
            return false;
        }
        #endregion

        #region Magazzino e ricambi
        private readonly Dictionary<string, RequestTagliando> tagliandi = new Dictionary<string, RequestTagliando>();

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
                    case "AuthenticationTagliando":
                        string token = Guid.NewGuid().ToString("N");
                        tagliandi[token] = (RequestTagliando)arg(0);
                        answer = new AuthTagliando { Token = token, Url = StandIn.BaseAddress + "AutoData/Tagliando?token=" + token };
                        return true;
                    case "GetArticoliAutodataFromTokenAndProfilo":
                    case "GetOperationsAutodataFromToken":
                        RequestTagliando richiesta;
                        tagliandi.TryGetValue((string)arg(0), out richiesta);
                        answer = All<Articolo>().Where(a => richiesta != null && a.IdVersione == richiesta.Versione
                            && ("maintenanceActivity" == a.CategoriaDescrizione) == (call.Name == "GetOperationsAutodataFromToken")).ToArray();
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
                        var testo = new System.Text.StringBuilder();
                        foreach (var t in store.Tables.Where(t => t.Value.Count > 0))
                        {
                            var colonne = t.Key.GetProperties().Where(q => q.IsDefined(typeof(System.Runtime.Serialization.DataMemberAttribute), true)).ToList();
                            testo.AppendLine(t.Key.Name).AppendLine(string.Join("\t", colonne.Select(q => q.Name)));
                            foreach (object e in t.Value) testo.AppendLine(string.Join("\t", colonne.Select(q => Convert.ToString(q.GetValue(e, null)))));
                        }
                        answer = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(testo.ToString()));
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
                    case "UpdatePrenotazioneDate":
                        var prenotazioni = All<Prenotazione>().Where(p => p.Id == (int)arg(0)).ToList();
                        foreach (Prenotazione p in prenotazioni)
                        {
                            p.DataInizio = (DateTime)arg(1);
                            p.DataFine = (DateTime)arg(2);
                        }
                        answer = prenotazioni.Count;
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

        #region Checks
        private static bool IsPartitaIva(string piva)
        {
            if (piva == null || piva.Length != 11 || !piva.All(char.IsDigit)) return false;
            int sum = 0;
            for (int i = 0; i < 10; i++)
            {
                int d = piva[i] - '0';
                if (i % 2 == 1) d = d * 2 > 9 ? d * 2 - 9 : d * 2;
                sum += d;
            }
            return (10 - sum % 10) % 10 == piva[10] - '0';
        }

        private static readonly int[] oddValues = { 1, 0, 5, 7, 9, 13, 15, 17, 19, 21, 2, 4, 18, 20, 11, 3, 6, 8, 12, 14, 16, 10, 22, 25, 24, 23 };

        private static bool IsCodiceFiscale(string cf)
        {
            if (cf == null || cf.Length != 16) return false;
            cf = cf.ToUpperInvariant();
            if (!cf.All(c => (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9'))) return false;
            int sum = 0;
            for (int i = 0; i < 15; i++)
            {
                int v = char.IsDigit(cf[i]) ? cf[i] - '0' : cf[i] - 'A';
                sum += i % 2 == 0 ? oddValues[v] : v;
            }
            return cf[15] == (char)('A' + sum % 26);
        }
        #endregion
    }
}
