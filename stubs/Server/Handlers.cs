// Stand-in for the maker's WCF server: the named handlers, for what the Store's conventions can't cover.
//  - licence, demo and activation operations (name with Licen/Demo/Attiva/Activat): always not active / refused
//    (int: LicenceState.NonAttiva, bool: false, others: nothing); nothing sets them otherwise;
//  - Ping*, StartService: true;  Log*: a line appended to the log file;
//  - Update service: CheckUpdate (the update folder holds files), GetRemoteXmlFile/GetFile (a file of the update
//    folder, path relative to it; a path outside it is refused with a fault);
//  - CheckPartitaIva / CheckCodiceFiscale: the check digit of the Italian VAT number / fiscal code;
//  - Utente passwords are stored encoded (the client sends them in clear to InsertUtente/UpdatetUtente and reads
//    them encoded), with the client's Crypt.EncodeVarChar;
//    GetGoUser(username, encryptedPassword): a GoUser made from the stored Utente with that UsrDesc and UsrPwd, available (UteDisp),
//    with the Authorizations of its role and the workshop data of the stored options (GoUser.SetValue), else null;
//  - every answer's customers and invoice addresses completed (Completa, Handlers.Anagrafiche.cs);
//  - the other areas: Handlers.Anagrafiche.cs, .Magazzino.cs, .Tabelle.cs, .Documenti.cs, .Agenda.cs, .Servizi.cs.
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
        private readonly string updateFolder;
        private readonly string logFile;
        private readonly Store store = new Store(References);

        /// <summary>The data in memory</summary>
        public Store Store { get { return store; } }

        public Handlers(string updateFolder, string logFile)
        {
            this.updateFolder = Path.GetFullPath(updateFolder);
            this.logFile = logFile;
            DatiIniziali();
        }

        public object Execute(Call call)
        {
            object answer = Answer(call);
            lock (store) Store.Visit(answer, Completa());
            return answer;
        }

        private object Answer(Call call)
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
            if (Agenda(call, out answer)) return answer;
            if (Servizi(call, out answer)) return answer;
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
                .FirstOrDefault(u => u.UsrDesc == username && u.UsrPwd == encryptedPassword && u.UteDisp);
            if (utente == null) return null;
            var user = (GoUser)Store.CopyMembers(utente, new GoUser());
            // the permissions of the user's role, and the workshop data saved as options
            user.Authorizations = store.Query(typeof(Autorizazzione), false).Select(h => (Autorizazzione)h.Entity)
                .Where(a => a.IdRuolo == utente.UteIdRuolo).Select(a => a.Authorization).ToList();
            user.SetValue(Opzioni());
            return user;
        }

        /// <summary>The stored options by name (the last stored of a name)</summary>
        private Dictionary<string, Opzione> Opzioni()
        {
            return All<Opzione>().Where(o => o.Name != null).GroupBy(o => o.Name).ToDictionary(g => g.Key, g => g.Last());
        }

        /// <summary>The password as the client encodes it (ObreTo's Crypt)</summary>
        private static string Encode(string password)
        {
            return ObreTo.Utilities.Crypt.EncodeVarChar(password);
        }
        #endregion

        private IEnumerable<T> All<T>()
        {
            return store.Query(typeof(T), false).Select(h => (T)h.Entity);
        }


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
