// Stand-in for the maker's WCF server: the named handlers of tables, options and user data (the others: Handlers.cs).
//  - tables, options and user data: UpdateOpzioni (by Name: the stored option's value replaced, a new one stored),
//    DeleteDescInterv (the IdMess given), DeleteTipoAnagr (the noun names no type), ExistDettaglioConIva (a document
//    row with that VAT rate), GetNumerazioniDoc (the numberings' heads: NumerazioneDoc without a validity
//    date) and GetDettagliNumerazione (the ranges of that code); the back-up: InitializeBackup (the stored tables),
//    GenerateFilesExportForSingleTable, DownloadExportZip (an XML archive of those tables, DataContract-serialized),
//    SetImportZip (kept, its name back), ProcessBackup (its tables replace the stored ones); GetExcelExport (the tables
//    as tab-separated text); SiglaExportDataStatistics (VAT rates, payments, documents of the year, articles,
//    customers/suppliers), SiglaExportData (true when any).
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
    }
}
