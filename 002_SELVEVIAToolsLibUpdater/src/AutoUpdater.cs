/*
 * Keeps local program files and database scripts in step with a remote XML manifest. An init
 * method reads the local settings into _config and loads the manifest into dictionaries keyed by
 * file key. check and update then compare versions sector by sector, download newer or new files
 * through the injected IDownloader into a per-sector temp folder, and move them into place inside
 * a TransactionScope. Database scripts follow a parallel path: they are chosen by version against
 * the DbVersion row in GO_Config, downloaded to the "SQL" sector, run through IUpdateDB, and can
 * be undone by restoring a backup made with ExecuteBackup. updateRemote and SaveRemoteSettings go
 * the other way, writing a manifest built from the local file list. _config is null until an init
 * method runs, so one must be called before any member that reads it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using System.Linq;
using System.Data.SqlClient;
using System.Transactions;
using TransactionFileManager;

namespace SELVEVIA.Tools.LibUpdater
{
    public class AutoUpdater : AutoUpdaterIF
    {
        /// <summary>
        /// Local settings loaded by an init method; the DBConnectionString and DBCatalog properties
        /// and most methods dereference it, so they throw NullReferenceException before init.
        /// </summary>
        private LocalSettings _config = null;
        private String[] _args = null;

        /// <summary>
        /// Every RemoteFile parsed from the manifest's RemoteFiles section, keyed by
        /// RemoteFile.Key. It is only refilled by LoadRemoteSettings and serves as the source that
        /// ResetRemoteFile copies from.
        /// </summary>
        private Dictionary<string, RemoteFile> _remoteFilesOriginal = null;
        /// <summary>
        /// Working copy of _remoteFilesOriginal. PopulateList2Dowload removes entries from it as it
        /// matches them, and updateRemote replaces it with entries built from local files.
        /// </summary>
        private Dictionary<string, RemoteFile> _remoteFiles = null;
        /// <summary>
        /// Scripts from the manifest's RemoteScripts section, keyed by their path attribute, each
        /// tagged with sector "SQL".
        /// </summary>
        private Dictionary<string, RemoteFile> _remoteScripts = null;
        private readonly IDownloader _downloader;

        private readonly AULogger AULog;

        /// <summary>
        /// Set only by the three-argument constructor. updateDb returns false while it is null and
        /// disposes it at the end of its run.
        /// </summary>
        private readonly IUpdateDB _updateDB = null;

        public string DBConnectionString { get { return this._config.DBConnectionString; } }
        public string DBCatalog { get { return this._config.DBCatalog; } }
        /// <summary>
        /// Path of the script updateDb most recently picked up. After a failure it still names that
        /// script.
        /// </summary>
        private string _lastScriptExecuted;
        public string LastScriptExecuted
        {
            get { return this._lastScriptExecuted; }
            private set { this._lastScriptExecuted = value; }
        }

        /// <summary>
        /// Root for local file paths, the temp download folders and downloaded scripts.
        /// </summary>
        private String _baseFolder = "";
        /// <summary>
        /// Folder holding the local settings XML and the manifest written by updateRemote; the
        /// three-argument init makes it equal to _baseFolder.
        /// </summary>
        private String _baseXmlFolder = "";
        private string _localFile = "";
        /// <summary>
        /// File name appended to RemoteUrl to reach the manifest; the constructor sets a default
        /// and the five-argument init replaces it.
        /// </summary>
        private string _remoteFileName = "";

        // LISTA FILE SCARICATI CON VERSIONI
        private readonly List<DownloadFileInfo> downloadedFiles = new List<DownloadFileInfo>();
        /// <summary>
        /// Grows with each update and downloadScriptDbFromList call and is never cleared here, so
        /// it lists every file queued since construction. Entries are added before the download is
        /// attempted.
        /// </summary>
        public List<DownloadFileInfo> DownloadedFiles
        {
            get { return downloadedFiles; }
        }

        /// <summary>
        /// Starts with empty dictionaries and the default manifest name; _config stays null until
        /// an init method runs.
        /// </summary>
        public AutoUpdater(String[] args, IDownloader downloader)
        {
            _args = args;

            _remoteFilesOriginal = new Dictionary<string, RemoteFile>();
            _remoteFiles = new Dictionary<string, RemoteFile>();
            _remoteScripts = new Dictionary<string, RemoteFile>();
            _remoteFileName = "AutoUpdater.remote";
            _downloader = downloader;

            AULog = new AULogger();
        }

        public AutoUpdater(String[] args, IDownloader downloader, IUpdateDB updateDB)
            : this(args, downloader)
        {
            this._updateDB = updateDB;
        }

        /// <summary>
        /// Returns false when localFile is blank or missing under baseFolder. Otherwise it reads
        /// the settings from baseFolder and loads the remote manifest. Exceptions from either step,
        /// including the rethrown one from LoadRemoteSettings, are logged and turned into false.
        /// </summary>
        public bool init(string localFile, string baseFolder, string callerSector)
        {
            try
            {
                AULog.Add(this, "INIT 3 baseFolder: " + baseFolder);

                if (string.IsNullOrWhiteSpace(localFile) || !File.Exists(Path.Combine(baseFolder, localFile)))
                    return false;

                // New dictionaries keep a reused instance from mixing entries of an earlier
                // manifest with the new one.
                _remoteFilesOriginal = new Dictionary<string, RemoteFile>();
                _remoteFiles = new Dictionary<string, RemoteFile>();
                _remoteScripts = new Dictionary<string, RemoteFile>();

                _localFile = localFile;
                _baseFolder = baseFolder;
                _baseXmlFolder = baseFolder;
                _config = new LocalSettings(Path.Combine(_baseFolder, localFile), _baseFolder);

                return LoadRemoteSettings(callerSector);
            }
            catch (Exception ex)
            {
                AULog.Trace(this, ex);
                return false;
            }
        }

        /// <summary>
        /// Keeps the settings file in baseXmlFolder and seeds it there from baseFolder when it is
        /// absent. The "File local not found!" exception and any copy failure are raised before the
        /// try, so they reach the caller instead of becoming false.
        /// </summary>
        public bool init(string localFile, string baseFolder, string callerSector, string baseXmlFolder, string remoteFileName)
        {
            AULog.Add(this, "INIT : baseXmlFolder = " + baseXmlFolder);

            if (!File.Exists(Path.Combine(baseXmlFolder, localFile)))
            {
                if (!File.Exists(Path.Combine(baseFolder, localFile)))
                    throw new Exception("File local not found!");

                // Reached only when the destination is missing, so the overwrite flag never
                // replaces an existing settings file.
                File.Copy(Path.Combine(baseFolder, localFile), Path.Combine(baseXmlFolder, localFile), true);
            }

            try
            {
                _remoteFilesOriginal = new Dictionary<string, RemoteFile>();
                _remoteFiles = new Dictionary<string, RemoteFile>();
                _remoteScripts = new Dictionary<string, RemoteFile>();
                _remoteFileName = remoteFileName;

                _localFile = localFile;
                _baseFolder = baseFolder;
                _baseXmlFolder = baseXmlFolder;
                _config = new LocalSettings(Path.Combine(_baseXmlFolder, _localFile), _baseFolder);


                return LoadRemoteSettings(callerSector);
            }
            catch (Exception ex)
            {
                AULog.Trace(this, ex);
                return false;
            }
        }

        /// <summary>
        /// Loads only the local settings, with the same seeding from baseFolder as the
        /// five-argument init. The remote dictionaries keep whatever an earlier init loaded, or
        /// stay empty after construction, so check and update afterwards compare against that
        /// state.
        /// </summary>
        public bool partialInit(string localFile, string baseFolder, string baseXmlFolder)
        {
            AULog.Add(this, "INIT : baseXmlFolder = " + baseXmlFolder);

            if (!File.Exists(Path.Combine(baseXmlFolder, localFile)))
            {
                if (!File.Exists(Path.Combine(baseFolder, localFile)))
                    throw new Exception("File local not found!");

                File.Copy(Path.Combine(baseFolder, localFile), Path.Combine(baseXmlFolder, localFile), true);
            }

            try
            {
                _localFile = localFile;
                _baseFolder = baseFolder;
                _baseXmlFolder = baseXmlFolder;
                _config = new LocalSettings(Path.Combine(_baseXmlFolder, _localFile), _baseFolder);

                return true;
            }
            catch (Exception ex)
            {
                AULog.Trace(this, ex);
                return false;
            }
        }

        /// <summary>
        /// Compares each local file of the sector with the working remote copy and builds the list
        /// of files to fetch. Local keys absent remotely are queued for removal, in update mode
        /// only. Newer remote versions are listed and the local entry is re-initialized from the
        /// remote one. Matched keys are removed, so remote entries left over in the sector are new
        /// files. In check mode it returns as soon as one file is found, before changing _config.
        /// In update mode _config is changed here, before any download; only SaveLocalSettings
        /// writes those changes to disk.
        /// </summary>
        private List<DownloadFileInfo> PopulateList2Dowload(String sector, bool isOnlyCheck, bool includeSectorInPath = false)
        {
            List<DownloadFileInfo> lstFile2Dowload = new List<DownloadFileInfo>();
            List<LocalFile> lstToRemove = new List<LocalFile>();

            try
            {
                // A blank sector yields an empty list, which check and update treat as nothing to
                // do.
                if (String.IsNullOrWhiteSpace(sector))
                    return lstFile2Dowload;

                if (_config.Enabled)
                {
                    // Needed because an earlier call removed matched keys. Without the reset, a
                    // check followed by update would find those keys missing and queue their local
                    // files for removal.
                    ResetRemoteFile();

                    foreach (LocalFile itemLocal in _config.LocalFiles.Where(l => l.Sector != null && l.Sector.Equals(sector)))
                    {
                        string keyItemLocal = itemLocal.Key;

                        if (!_remoteFiles.ContainsKey(itemLocal.Key))
                        {
                            if (!isOnlyCheck)
                            {
                                lstToRemove.Add(itemLocal);
                            }
                        }
                        else
                        {
                            RemoteFile itemRemote = _remoteFiles[keyItemLocal];

                            // The Version constructor needs at least major.minor, so a value such
                            // as "1" or "1.x" throws. The catch below then turns the result into
                            // an empty list.
                            Version versRemote = new Version(itemRemote.Version);
                            Version versLocal = new Version(itemLocal.Version);

                            if (versRemote > versLocal)
                            {
                                lstFile2Dowload.Add(new DownloadFileInfo(itemRemote));

                                if (isOnlyCheck)
                                    return lstFile2Dowload;

                                // Set before itemLocal.Init(itemRemote) runs, so the flag is
                                // already on the object passed in.
                                itemRemote.IncludeSectorInPath = includeSectorInPath;

                                itemLocal.Init(itemRemote);
                            }

                            // Removing matched keys leaves only remote files with no local
                            // counterpart for the loop that follows.
                            _remoteFiles.Remove(keyItemLocal);
                        }
                    }

                    // Files remaining in this sector are new. They are listed and added to
                    // LocalFiles with the same sector-in-path choice as updated files.
                    if (_remoteFiles != null && _remoteFiles.Values.Count > 0)
                        foreach (RemoteFile itemRemote in _remoteFiles.Values.Where(l => l.Sector != null && l.Sector.Equals(sector)))
                        {
                            lstFile2Dowload.Add(new DownloadFileInfo(itemRemote));
                            if (isOnlyCheck)
                                return lstFile2Dowload;

                            _config.LocalFiles.Add(new LocalFile(itemRemote, includeSectorInPath));
                        }

                    // Removal is deferred because deleting from LocalFiles while the Where
                    // enumeration over it is running would throw InvalidOperationException.
                    if (lstToRemove.Any())
                    {
                        foreach (LocalFile l in lstToRemove)
                        {
                            if (l == null)
                                continue;

                            _config.LocalFiles.Remove(l);
                            AULog.Debug(this, "Removed from local: " + l.Path ?? string.Empty);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure discards the whole list, so the caller sees no updates. Changes
                // already made to _config stay in place.
                AULog.Trace(this, ex);
                lstFile2Dowload = new List<DownloadFileInfo>();
            }

            return lstFile2Dowload;
        }


        /// <summary>
        /// True when at least one file in the sector is newer or new remotely. Files queued only
        /// for removal do not count. Runs PopulateList2Dowload in check mode, so _config is
        /// untouched.
        /// </summary>
        public Boolean check(String sector)
        {
            return (String.IsNullOrWhiteSpace(sector)) ? false : PopulateList2Dowload(sector, true, false).Count > 0;
        }

        /// <summary>
        /// Full per-sector update: list, download into the temp folder, then move into place. A
        /// non-blank destinationFolder also turns on IncludeSectorInPath for the affected entries.
        /// LastCheck is set only after a successful download, while LastUpdate is set even when the
        /// move fails. The temp folder is removed in both cases, but not when an exception skips
        /// past that call.
        /// </summary>
        public Boolean update(String sector, string destinationFolder)
        {
            List<DownloadFileInfo> filelst = new List<DownloadFileInfo>();
            bool lReturn = false;
            try
            {
                filelst = PopulateList2Dowload(sector, false, !String.IsNullOrWhiteSpace(destinationFolder));
                if (filelst.Count == 0) return lReturn;

                downloadedFiles.AddRange(filelst);

                // The downloader gets its own list instance, so filelst, which the move iterates,
                // stays as built here.
                lReturn = DownloadComponents(new List<DownloadFileInfo>(filelst), sector);
                if (lReturn)
                {
                    _config.LastCheck = DateTime.Now;
                    lReturn = MoveComponents(filelst, destinationFolder, sector);
                    _config.LastUpdate = DateTime.Now;
                }

                DeleteTempFolder(sector);
            }
            catch (Exception ex)
            {
                AULog.Trace(this, ex);
            }
            return lReturn;
        }

        /// <summary>
        /// Writes _config to _baseXmlFolder/_localFile. Before any init both fields are empty
        /// strings, not null, so the null check alone does not catch an uninitialized instance.
        /// </summary>
        public Boolean SaveLocalSettings()
        {
            try
            {
                AULog.Debug(this, "SaveLocalSettings() " + Path.Combine(this._baseXmlFolder ?? string.Empty, this._localFile ?? string.Empty));

                if (this._baseXmlFolder != null && this._localFile != null)
                    _config.SaveLocalSettings(Path.Combine(this._baseXmlFolder, this._localFile));
                else
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                AULog.Trace(this, ex);
                return false;
            }
        }

        #region Script/SqlServer

        public bool checkDb()
        {
            if (string.IsNullOrWhiteSpace(_config.DBVersion) || !_config.DBEnabled)
                return false;

            try
            {
                _config.DBVersion = getDBVersion();
                var localDB = new Version(_config.DBVersion);
                if (_remoteScripts.Values.Select(remote => new Version(remote.Version)).Any(remoteDB => remoteDB > localDB))
                    return true;
            }
            catch (Exception ex)
            {
                AULog.Trace(this, ex);
            }

            return false;
        }

        private string getDBVersion()
        {
            SqlConnection connection = new SqlConnection(_config.DBConnectionString);
            var result = string.Empty;

            try
            {
                // Points the connection at DBCatalog by replacing the database name text in the
                // connection string; every occurrence of that text is replaced. When the string
                // names no database, connection.Database is empty and String.Replace throws
                // ArgumentException.
                connection = new SqlConnection(_config.DBConnectionString.Replace(connection.Database, _config.DBCatalog));
                connection.Open();

                SqlCommand command = new SqlCommand(string.Empty, connection);
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = "SELECT cfgValue FROM Obreto_user.dbo.GO_Config WHERE cfgName = 'DbVersion'";

                var obj = command.ExecuteScalar();
                result = obj != null ? obj.ToString() : string.Empty;

                AULog.Add(this, "GetDBVersion : " + result);

                // A NULL or absent row both give an empty result here, which leads to the insert
                // below.
                if (string.IsNullOrEmpty(result))
                {
                    result = "1.0.0.0";
                    command.CommandText = "INSERT  INTO Obreto_user.dbo.GO_Config (  cfgName, cfgValue, cfgSection,  dtLastInsert, usrIDLastInsert ) VALUES ( @p1, @p2, @p3, @p4, @p5 )";
                    command.Parameters.AddWithValue("@p1", "DbVersion");
                    command.Parameters.AddWithValue("@p2", result);
                    command.Parameters.AddWithValue("@p3", "update");
                    command.Parameters.AddWithValue("@p4", DateTime.Now);
                    command.Parameters.AddWithValue("@p5", 0);
                    command.ExecuteNonQuery();
                    AULog.Add(this, "INSERTED  INTO Obreto_user.dbo.GO_Config DbVersion with value " + result);

                }

            }
            catch (Exception ex)
            {
                AULog.Trace(this, ex);
                // Rethrowing lets checkDb fall through to false instead of comparing against an
                // empty version.
                throw;
            }
            finally
            {
                if (connection.State == System.Data.ConnectionState.Open)
                {
                    connection.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Returns three strings: the CodOff value trimmed and upper-cased, or "DEMO" when blank;
        /// the PIva value upper-cased; and the MD5 of their concatenation. When PIva is blank, the
        /// third element holds a message instead of a hash. Example: " ab1 " and "x" give "AB1",
        /// "X" and the hash of "AB1X". On a database failure the elements stay null.
        /// </summary>
        public string[] GetCryptKey()
        {
            SqlConnection connection = new SqlConnection(_config.DBConnectionString);
            var result = new string[3];

            try
            {
                connection = new SqlConnection(_config.DBConnectionString.Replace(connection.Database, _config.DBCatalog));
                connection.Open();

                SqlCommand command = new SqlCommand(string.Empty, connection);
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = "SELECT cfgValue FROM Obreto_user.dbo.GO_Config WHERE cfgName = 'PIva'";

                var objPiva = command.ExecuteScalar();
                command.CommandText = "SELECT cfgValue FROM Obreto_user.dbo.GO_Config WHERE cfgName = 'CodOff'";

                var objCod = command.ExecuteScalar();
                string Piva = objPiva != null ? objPiva.ToString().ToUpperInvariant() : string.Empty;
                string codOffAgente = (objCod != null && (!string.IsNullOrWhiteSpace(objCod.ToString()))) ? objCod.ToString().Trim().ToUpperInvariant() : "DEMO";

                result[0] = codOffAgente;
                result[1] = Piva;

                if (!string.IsNullOrWhiteSpace(Piva))
                    result[2] = CalculateMD5Hash(codOffAgente + Piva);
                else
                    result[2] = "Cod.Off./P.IVA empty!";

                // Guarded separately so a logging failure cannot discard the values already
                // computed.
                try { AULog.Debug(this, string.Format("Cod.officina={0}, Piva={1}", result[0], result[1])); }
                catch (Exception ex2) { AULog.Trace(this, ex2); }


            }
            catch (Exception ex)
            {
                AULog.Trace(this, ex);
            }
            finally
            {
                if (connection.State == System.Data.ConnectionState.Open)
                {
                    connection.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the 32-character lowercase hex MD5 of the input. Encoding.ASCII maps non-ASCII
        /// characters to '?', so inputs that differ only in those characters hash alike.
        /// </summary>
        public static string CalculateMD5Hash(string input)
        {
            // step 1, calculate MD5 hash from input
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);

            // step 2, convert byte array to hex string
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString().ToLower();
        }

        /// <summary>
        /// The result starts with ", " so it reads as a continuation appended to other text. A
        /// blank piva is replaced by a run of spaces, and a null date by an empty string.
        /// </summary>
        public string GetInfoPC(string piva, string dtLastApplyUpdate)
        {
            return string.Format(", Piva:{0}, DtLastUpdate:{1}, {2}", string.IsNullOrWhiteSpace(piva) ? "           " : piva, dtLastApplyUpdate ?? string.Empty, GetLocalInfo());
        }

        public string GetInfoPC(string piva)
        {
            return string.Format(", Piva:{0}, {1}", string.IsNullOrWhiteSpace(piva) ? "           " : piva, GetLocalInfo());
        }

        /// <summary>
        /// Example shape: "PC:NAME, User:USER, OS:[64 bit]VERSIONSTRING, Ip: A.B.C.D/E.F.G.H". Any
        /// missing machine name, user or OS string shows as "-".
        /// </summary>
        public string GetLocalInfo()
        {
            return string.Format("PC:{0}, User:{1}, OS:[{2}]{3}, Ip: {4}",
                string.IsNullOrEmpty(Environment.MachineName) ? "-" : Environment.MachineName,
                string.IsNullOrEmpty(Environment.UserName) ? "-" : Environment.UserName,
                Environment.Is64BitOperatingSystem ? "64 bit" : "32 bit",
                (Environment.OSVersion != null && !string.IsNullOrEmpty(Environment.OSVersion.VersionString)) ? Environment.OSVersion.VersionString : "-",
                GetIp());
        }

        /// <summary>
        /// Resolves the machine's own name and keeps IPv4 addresses only, joined by "/". It yields
        /// "" when there are none and "-" when resolution throws.
        /// </summary>
        private string GetIp()
        {
            try
            {
                var Entry = Dns.GetHostAddresses(Environment.MachineName);
                var result = Entry.Where(i => i.AddressFamily == AddressFamily.InterNetwork).Select(a => a.ToString()).ToArray();

                return result.Any() ? string.Join("/", result) : string.Empty;
            }
            catch (Exception ex)
            {
                AULog.Trace(this, ex);
                return "-";
            }
        }


        /// <summary>
        /// Downloads and moves every remote script newer than DBVersion. It returns null when
        /// nothing was fetched or the download or move failed.
        /// </summary>
        public List<DownloadFileInfo> downloadScriptDb(bool updateLocal)
        {
            var downloadScripts = getListDownloadScriptDb();
            return downloadScriptDbFromList(downloadScripts, updateLocal);
        }

        /// <summary>
        /// Picks the scripts whose version is above the local DBVersion and tags each with sector
        /// "SQL". Returns an empty list when DBVersion is blank, DB updates are disabled, or a
        /// version fails to parse. The list keeps _remoteScripts' enumeration order and is not
        /// sorted by version.
        /// </summary>
        public List<DownloadFileInfo> getListDownloadScriptDb()
        {
            List<DownloadFileInfo> downloadScripts = new List<DownloadFileInfo>();

            Version maxScriptDbVersion = null;
            try
            {
                if (!string.IsNullOrWhiteSpace(_config.DBVersion) && _config.DBEnabled)
                {
                    var localDB = new Version(_config.DBVersion);
                    maxScriptDbVersion = localDB;
                    foreach (RemoteFile itemRemote in _remoteScripts.Values)
                    {
                        var remoteScriptDb = new Version(itemRemote.Version);
                        if (remoteScriptDb > localDB)
                        {
                            if (remoteScriptDb > maxScriptDbVersion)
                            {
                                maxScriptDbVersion = remoteScriptDb;
                            }

                            var fileInfo = new DownloadFileInfo(itemRemote);
                            fileInfo.Sector = "SQL";
                            downloadScripts.Add(fileInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AULog.Trace(this, ex);
            }

            return downloadScripts;
        }

        public List<DownloadFileInfo> downloadScriptDbFromList(List<DownloadFileInfo> downloadScripts, Boolean updateLocal)
        {
            var dResult = false;
            List<DownloadFileInfo> executedFiles = null;

            try
            {
                if (downloadScripts != null && downloadScripts.Count > 0)
                {
                    executedFiles = new List<DownloadFileInfo>(downloadScripts);
                    downloadedFiles.AddRange(downloadScripts);
                    dResult = DownloadScripts(downloadScripts);
                    AULog.Add(this, "downloadScriptsOK " + dResult.ToString());

                }

                if (dResult)
                {
                    _config.LastCheck = DateTime.Now;

                    if (updateLocal)
                    {
                        // executedFiles is non-null here because dResult can only become true
                        // after it was assigned.
                        var maxScriptDbVersion = new Version(_config.DBVersion);
                        foreach (var script in executedFiles)
                        {
                            var scriptVersion = new Version(script.Version);
                            if (scriptVersion > maxScriptDbVersion)
                                maxScriptDbVersion = scriptVersion;
                        }
                        this._config.DBVersion = maxScriptDbVersion.ToString();
                    }

                    dResult = MoveComponents(executedFiles, "SQL", "SQL");
                    _config.LastUpdate = DateTime.Now;
                }
                DeleteTempFolder("SQL");
            }
            catch (Exception ex)
            {
                AULog.Trace(this, ex);
            }
            return dResult ? executedFiles : null;
        }

        /// <summary>
        /// Needs _updateDB. Scripts are fetched without touching DBVersion in _config. The first
        /// connection only serves to learn the database name, which is swapped for DBCatalog in the
        /// connection handed to _updateDB. Each script is run in turn and the GO_Config version is
        /// written after each one, so a mid-run failure leaves the stored version at the last
        /// completed script. On failure the failing script file is deleted, the backup is restored
        /// when a path is given, and the result is false. On success the local settings are saved.
        /// </summary>
        public bool updateDb(string backupPath)
        {
            if (_updateDB == null) return false;

            var remoteScripts = downloadScriptDb(false);
            if (remoteScripts != null && remoteScripts.Count > 0)
            {
                SqlConnection connectionInit = new SqlConnection(_config.DBConnectionString);

                var LastFileScript = string.Empty;
                TextReader tr = null;

                try
                {
                    connectionInit.Open();

                    var connection = new SqlConnection(_config.DBConnectionString.Replace(connectionInit.Database, _config.DBCatalog));
                    _updateDB.Init(connection);

                    foreach (var remoteScript in remoteScripts)
                    {
                        this.LastScriptExecuted = remoteScript.Path;
                        // Script paths are taken relative to _baseFolder. A missing file is logged
                        // and skipped without changing the stored version.
                        LastFileScript = Path.Combine(_baseFolder, LastScriptExecuted);

                        if (!File.Exists(LastFileScript))
                        {
                            AULog.Add(this, string.Format("Script {0} not found", LastFileScript));
                            continue;
                        }

                        tr = File.OpenText(LastFileScript);
                        var commandText = tr.ReadToEnd();

                        AULog.Add(this, string.Format("Executing script {0}", LastFileScript));

                        _updateDB.ExecuteSql(commandText);

                        // The reader is closed only after ExecuteSql returns; on an exception the
                        // catch block closes it instead.
                        tr.Close();

                        // The return value is not checked, so a failed version update only leaves
                        // a log line and the loop continues.
                        UpdateDBVersion(remoteScript.Version);
                        AULog.Add(this, string.Format("Update DB Version to {0}", remoteScript.Version ?? "N.D."));

                    }
                }
                catch (Exception ex)
                {
                    AULog.Add(this, ex);

                    if (tr != null)
                    {
                        tr.Close();
                    }

                    if (!string.IsNullOrEmpty(LastFileScript) && File.Exists(LastFileScript))
                    {
                        File.Delete(LastFileScript);
                    }

                    if (!string.IsNullOrEmpty(backupPath))
                    {
                        AULog.Debug(this, "Start Restore");
                        RestoreBackup(backupPath);
                    }

                    return false;
                }
                finally
                {
                    if (connectionInit.State == System.Data.ConnectionState.Open)
                    {
                        connectionInit.Close();
                    }

                    if (this._updateDB != null)
                        this._updateDB.Dispose();
                }

                _config.LastUpdate = DateTime.Now;
                _config.SaveLocalSettings(Path.Combine(_baseXmlFolder, _localFile));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Disconnects users by setting the catalog READ_ONLY with ROLLBACK IMMEDIATE, then
        /// restores it from backupPath WITH REPLACE. It uses the configured connection string as
        /// is. Errors are only logged, so the caller cannot tell whether the restore worked. The
        /// finally block tries to make the database writable again whenever the connection is still
        /// open.
        /// </summary>
        public void RestoreBackup(string backupPath)
        {
            SqlConnection connection = new SqlConnection(_config.DBConnectionString);
            SqlCommand command = new SqlCommand(string.Empty, connection);

            try
            {
                AULog.Add(this, string.Format("Restore Backup. Open DB Connection"));

                connection.Open();

                AULog.Debug(this, "Set READ ONLY (disconnect user)");
                command.CommandText = string.Format("ALTER DATABASE {0} SET READ_ONLY WITH ROLLBACK IMMEDIATE", QuoteIdentifier(_config.DBCatalog));
                command.ExecuteNonQuery();

                AULog.Add(this, string.Format("Restoring {0}", backupPath));

                command.CommandText = string.Format("RESTORE DATABASE {0} FROM DISK='{1}' WITH REPLACE",
                            QuoteIdentifier(_config.DBCatalog), QuoteLiteral(backupPath));
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                AULog.Add(this, ex);
            }
            finally
            {
                AULog.Debug(this, "Set WRITABLE");

                if (connection.State == System.Data.ConnectionState.Open)
                {
                    try
                    {
                        command.CommandText = string.Format("ALTER DATABASE {0} SET READ_WRITE WITH ROLLBACK IMMEDIATE", QuoteIdentifier(_config.DBCatalog));
                        command.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        AULog.Add(this, ex);
                    }

                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Walks the .bak files newest first by CreationTime and deletes every file past the first
        /// numOfBackup. Example: with numOfBackup 3 and five backups, the fourth and fifth are
        /// deleted. Any .bak created today is also deleted when backupPath exists. Finally the new
        /// ".new" backup is renamed to ".bak", so it takes that place.
        /// </summary>
        public void CleanBackup(string backupFolder, string backupPath, int numOfBackup)
        {
            var dir = new DirectoryInfo(backupFolder);
            var backups = dir.GetFileSystemInfos("*.bak").OrderByDescending(f => f.CreationTime);

            var i = 0;
            foreach (var b in backups)
            {
                i++;
                if (i > numOfBackup)
                {
                    if (b.Exists)
                    {
                        b.Delete();
                    }
                }

                if (DateTime.Compare(new DateTime(b.CreationTime.Year, b.CreationTime.Month, b.CreationTime.Day),
                    new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day)) == 0)
                {
                    if (b.Exists)
                    {
                        if (File.Exists(backupPath))
                        {
                            b.Delete();
                        }
                    }
                }
            }

            if (File.Exists(backupPath))
            {
                File.Move(backupPath, backupPath.Replace(".new", ".bak"));
            }
        }

        /// <summary>
        /// Writes a full backup of DBCatalog to
        /// "&lt;backupFolder&gt;\&lt;catalog&gt;_&lt;yyyyMMddHHmmss&gt;.new", or "..._script.new"
        /// when backupType is "script" in any case. BACKUP TO DISK runs on the SQL Server, so the
        /// server resolves the path, while the folder is created on this machine. Returns "" on any
        /// failure, including a null backupType. The ".new" suffix is what CleanBackup later
        /// renames to ".bak".
        /// </summary>
        public string ExecuteBackup(string backupType, string backupFolder)
        {
            SqlConnection connection = new SqlConnection(_config.DBConnectionString);
            SqlCommand command = new SqlCommand(string.Empty, connection);
            string backupPath;
            try
            {
                connection.Open();

                backupPath = string.Format((backupType.ToLower() == "script") ? "{0}_{1}_script.new" : "{0}_{1}.new",
                            Path.Combine(backupFolder, this.DBCatalog), DateTime.Now.ToString("yyyyMMddHHmmss"));

                if (!Directory.Exists(backupFolder))
                {
                    Directory.CreateDirectory(backupFolder);
                }

                command.CommandText = string.Format("BACKUP DATABASE {0} TO DISK = '{1}' WITH INIT", QuoteIdentifier(_config.DBCatalog), QuoteLiteral(backupPath));
                command.ExecuteNonQuery();

                AULog.Add(this, "Executed backup to " + backupPath);
            }
            catch (Exception ex)
            {
                AULog.Add(this, ex);
                return string.Empty;
            }
            finally
            {
                if (connection.State == System.Data.ConnectionState.Open)
                {
                    connection.Close();
                }
            }

            return backupPath;
        }

        /// <summary>
        /// Bracket-quotes a SQL identifier and doubles any "]". Example: "a]b" gives "[a]]b]"; null
        /// gives "[]".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Doubles single quotes without adding the surrounding quotes, which the callers put in
        /// their format strings. Example: "O'Neil" gives "O''Neil".
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Writes scriptVersion into the DbVersion row of GO_Config. A blank version returns false
        /// without touching the database. Because the table is named with three parts, the
        /// connection's default catalog does not matter. True only when at least one row was
        /// updated.
        /// </summary>
        private Boolean UpdateDBVersion(string scriptVersion)
        {
            SqlConnection connection = new SqlConnection(_config.DBConnectionString);
            bool result = false;

            if (string.IsNullOrWhiteSpace(scriptVersion))
            {
                AULog.Add(this, "Called UpdateDBVersion without valid version!");
                return false;
            }

            try
            {
                connection.Open();

                SqlCommand command = new SqlCommand(string.Empty, connection);
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = "UPDATE Obreto_user.dbo.GO_Config " +
                                        " SET cfgValue = @p1, dtLastUpdate = @p2, usrIDLastUpdate = @p3 " +
                                        " WHERE cfgName = @p4";

                command.Parameters.AddWithValue("@p1", scriptVersion);
                command.Parameters.AddWithValue("@p2", DateTime.Now);
                command.Parameters.AddWithValue("@p3", 0);
                command.Parameters.AddWithValue("@p4", "DbVersion");

                if (command.ExecuteNonQuery() > 0)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                AULog.Add(this, ex);
                result = false;
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Builds a manifest from the local files of the listed sectors; a null list means no
        /// sectors. It adds downloaded scripts whose path is not already in _remoteScripts and
        /// writes the result to _baseXmlFolder/localRemoteFileName. When two local entries share a
        /// key, the higher version wins. Example: 1.0 then 1.2 keeps 1.2, and 1.2 then 1.0 also
        /// keeps 1.2. Returns false without writing when updates are disabled.
        /// </summary>
        public Boolean updateRemote(List<string> sectors, List<DownloadFileInfo> scriptsDownloaded, string localRemoteFileName)
        {
            if (_config.Enabled)
            {
                _remoteFiles = new Dictionary<string, RemoteFile>();

                if (sectors == null)
                {
                    sectors = new List<string>();    
                }

                var localFilesBySector = _config.LocalFiles.Where(s => s.Sector != null && sectors.Contains(s.Sector)).ToList();

                foreach (LocalFile lF in localFilesBySector)
                {
                    if (_remoteFiles.ContainsKey(lF.Key))
                    {
                        RemoteFile rF = _remoteFiles[lF.Key];
                        Version releaseRemote = new Version(rF.Version);
                        Version releaseLocal = new Version(lF.Version);

                        if (releaseLocal > releaseRemote)
                        {
                            _remoteFiles.Remove(lF.Key);
                        }
                        else
                        {
                            // Equal or higher existing version: the entry already stored stays.
                            continue;
                        }
                    }

                    _remoteFiles.Add(lF.Key, new RemoteFile(lF, true));
                }

                if (scriptsDownloaded != null && scriptsDownloaded.Count > 0)
                {
                    foreach (DownloadFileInfo scriptFile in scriptsDownloaded)
                    {
                        if (!_remoteScripts.ContainsKey(scriptFile.Path))
                            _remoteScripts.Add(scriptFile.Path, new RemoteFile(scriptFile, true));
                    }
                }

                SaveRemoteSettings(Path.Combine(_baseXmlFolder, localRemoteFileName));
                return true;
            }
            else
                return false;
        }


        /// <summary>
        /// Replaces xmlFileName with RemoteSettings/RemoteFiles/Sector(name, optional
        /// lang)/RemoteFile(path, version, size), followed by
        /// RemoteSettings/RemoteScripts/RemoteScript entries. This is the same shape
        /// LoadRemoteSettings reads. Remote files are grouped by the distinct (Sector, Lang) pairs
        /// chosen by SectorLocalizedComparer, and files with an empty sector are not written. The
        /// path attribute carries LocalPath.
        /// </summary>
        public void SaveRemoteSettings(string xmlFileName)
        {
            FileInfo fileWriteXml = new FileInfo(xmlFileName);

            if (fileWriteXml.Exists)
            {
                fileWriteXml.Delete();
            }

            XmlWriterSettings settings = new XmlWriterSettings()
            {
                CloseOutput = true,
                Indent = true,
                IndentChars = "    "
            };

            using (XmlWriter writer = XmlWriter.Create(xmlFileName, settings))
            {
                try
                {
                    // Emits the XML declaration as a processing instruction; it has to come before
                    // the root element.
                    writer.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");

                    writer.WriteStartElement("RemoteSettings");

                    writer.WriteStartElement("RemoteFiles");

                    if (_remoteFiles != null)
                    {
                        #region RemoteFiles
                        IEnumerable<SectorLocalized> secLangs = _remoteFiles.Values.Where(r => !String.IsNullOrEmpty(r.Sector))
                            .Select(p => new SectorLocalized { Sector = p.Sector, Lang = p.Lang }).Distinct(new SectorLocalizedComparer());

                        foreach (SectorLocalized sec in secLangs)
                        {
                            AULog.Debug(this, sec.ToString());
                            writer.WriteStartElement("Sector");
                            writer.WriteAttributeString("name", sec.Sector);

                            IEnumerable<RemoteFile> remoteFilesEnumerable = _remoteFiles.Values.Where(rf => sec.Sector.Equals(rf.Sector));

                            // A group with a language selects files with exactly that Lang. A
                            // group without one selects only files whose Lang is null.
                            if (!string.IsNullOrWhiteSpace(sec.Lang))
                            {                                
                                writer.WriteAttributeString("lang", sec.Lang);
                                remoteFilesEnumerable = remoteFilesEnumerable.Where(l => sec.Lang.Equals(l.Lang));
                            }
                            else
                            {
                                remoteFilesEnumerable = remoteFilesEnumerable.Where(l => l.Lang == null);
                            }

                            foreach (RemoteFile rf in remoteFilesEnumerable)
                            {
                                writer.WriteStartElement("RemoteFile");
                                writer.WriteAttributeString("path", rf.LocalPath);
                                writer.WriteAttributeString("version", rf.Version);
                                writer.WriteAttributeString("size", rf.Size.ToString());
                                writer.WriteEndElement();
                            }
                            writer.WriteEndElement();
                        }
                        #endregion
                    }
                    writer.WriteEndElement();

                    writer.WriteStartElement("RemoteScripts");
                    #region RemoteScripts
                    foreach (RemoteFile rs in _remoteScripts.Values)
                    {
                        writer.WriteStartElement("RemoteScript");
                        writer.WriteAttributeString("path", rs.LocalPath);
                        writer.WriteAttributeString("version", rs.Version);
                        writer.WriteAttributeString("size", rs.Size.ToString());
                        writer.WriteEndElement();
                    }
                    #endregion
                    writer.WriteEndElement();

                    writer.WriteEndElement();

                    writer.Flush();
                }
                finally
                {
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Moves each downloaded file from baseFolder/(TEMPNAME+sector)/LocalPath to
        /// baseFolder[/destinationFolder]/LocalPath. The moves run through TxFileManager inside a
        /// TransactionScope, so an exception before Complete rolls back the file operations done so
        /// far and returns false. Zero-length temp files are deleted and skipped, leaving the
        /// destination's current file in place.
        /// </summary>
        private Boolean MoveComponents(List<DownloadFileInfo> downloadFiles, String destinationFolder, String sector)
        {
            IFileManager TxFM = new TxFileManager();

            using (TransactionScope TxScope = new TransactionScope())
            {
                try
                {

                    foreach (DownloadFileInfo downloadFile in downloadFiles)
                    {
                        string destPath = Path.Combine(_baseFolder, downloadFile.LocalPath);

                        if (!String.IsNullOrWhiteSpace(destinationFolder))
                        {
                            destPath = Path.Combine(_baseFolder, destinationFolder, downloadFile.LocalPath);
                        }

                        // The sector is appended directly to TEMPNAME with no separator, matching
                        // the folder DeleteTempFolder removes.
                        string sourceTempPath = Path.Combine(_baseFolder, Constant.TEMPNAME);
                        if (!String.IsNullOrWhiteSpace(sector))
                        {
                            sourceTempPath += sector;
                        }

                        string sourcePath = Path.Combine(sourceTempPath, downloadFile.LocalPath);

                        FileInfo temFile = new FileInfo(sourcePath);
                        // FileInfo.Length throws FileNotFoundException for a missing temp file,
                        // which aborts and rolls back the whole move.
                        if (temFile.Length == 0)
                        {
                            temFile.Delete();
                            continue;
                        }

                        string dirName = Path.GetDirectoryName(destPath);

                        // A freshly created directory cannot already hold the file, so the delete
                        // is tried only when the directory existed. A failed delete is logged and
                        // the Move below then decides the outcome.
                        if (!String.IsNullOrEmpty(dirName) && !Directory.Exists(dirName))
                        {
                            Directory.CreateDirectory(dirName);
                        }
                        else if (TxFM.FileExists(destPath))
                        {
                            try
                            {
                                TxFM.Delete(destPath);
                                Thread.Sleep(200);
                            }
                            catch (Exception ex)
                            {
                                AULog.Debug(this, "ERRORE DELETE " + destPath);
                                AULog.Trace(this, ex);
                            }
                        }

                        TxFM.Move(sourcePath, destPath);
                    }

                    TxScope.Complete();
                }
                catch (Exception ex)
                {
                    AULog.Add(this, ex);

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Fetches the manifest at RemoteUrl/_remoteFileName and rebuilds _remoteFilesOriginal,
        /// _remoteFiles and _remoteScripts. Returns false when no reader or stream could be opened,
        /// or when RemoteSettings or RemoteFiles is missing. Any other failure, such as a duplicate
        /// script path or a script without a path attribute, is logged and rethrown as a new
        /// Exception carrying the message.
        /// </summary>
        private Boolean LoadRemoteSettings(String callerSector)
        {
            _remoteFilesOriginal.Clear();
            _remoteScripts.Clear();

            String xmlUrl = Path.Combine(_config.RemoteUrl, _remoteFileName);
            XmlReader readerXml = null;
            XmlDocument remoteSettings = new XmlDocument();
            // A null XmlResolver stops the document from resolving external DTDs or entities while
            // loading.
            remoteSettings.XmlResolver = null;
            Stream xmlFileStream = null;

            try
            {
                if (xmlUrl.ToLower().StartsWith("http://"))
                {
                    xmlUrl += "?guid=" + Guid.NewGuid().ToString();
                }

                xmlFileStream = _downloader.GetRemoteXmlFile(xmlUrl);

                XmlReaderSettings stteings = new XmlReaderSettings()
                {
                    CloseInput = true
                };

                var fileFromServer = false;
                try
                {
                    if (xmlFileStream != null)
                    {
                        // A FileStream from the downloader is read through an XmlReader. Any other
                        // non-null stream is loaded directly by XmlDocument further down. A null
                        // stream makes XmlReader open the URL itself.
                        if (xmlFileStream is FileStream)
                        {
                            AULog.Add(this, "Load Remote File from stream " + xmlUrl);
                            readerXml = XmlReader.Create(xmlFileStream, stteings);
                        }
                        else
                        {
                            AULog.Add(this, "Load Remote File from Server's file system!");
                            fileFromServer = true;
                        }
                    }
                    else
                    {
                        AULog.Add(this, "Load Remote File from file " + xmlUrl);
                        readerXml = XmlReader.Create(xmlUrl, stteings);
                    }
                }
                catch (Exception ex2)
                {
                    AULog.Add(this, ex2);

                    if (readerXml != null)
                    {
                        readerXml.Close();
                    }
                }

                // Gives up only when neither source exists. If reader creation failed on a
                // non-null stream, nothing is loaded and the RemoteSettings check below returns
                // false.
                if (xmlFileStream == null && readerXml == null)
                    return false;

                if (!fileFromServer)
                {
                    if (readerXml != null)
                    {
                        remoteSettings.Load(readerXml);
                        readerXml.Close();
                        readerXml = null;
                    }
                }
                else
                {
                    remoteSettings.Load(xmlFileStream);
                }

                XmlNode RNode = remoteSettings.SelectSingleNode("/RemoteSettings");

                if (RNode == null)
                {
                    return false;
                }

                XmlNode rFiles = RNode.SelectSingleNode("RemoteFiles");

                if (rFiles == null)
                {
                    AULog.Add(this, "When read remote xml file, not exists RemoteFiles sub-node!");
                    return false;
                }

                // Each child of RemoteFiles is treated as a sector node. Its items are accepted
                // only when that parent is named "Sector", and it supplies their Sector and Lang.
                foreach (XmlNode sectorNode in rFiles.ChildNodes)
                {
                    foreach (XmlNode item in sectorNode.ChildNodes)
                    {
                        RemoteFile itemRemote = new RemoteFile(item, this._config.RemoteUrl);

                        if (item.ParentNode != null && "Sector".Equals(item.ParentNode.Name))
                        {
                            if (item.ParentNode.Attributes != null)
                            {
                                if (item.ParentNode.Attributes["name"] != null) itemRemote.Sector = item.ParentNode.Attributes["name"].Value;
                                if (item.ParentNode.Attributes["lang"] != null) itemRemote.Lang = item.ParentNode.Attributes["lang"].Value;
                            }

                            // For a duplicated key the first entry wins and later ones are only
                            // logged.
                            if (!_remoteFilesOriginal.ContainsKey(itemRemote.Key))
                            {
                                _remoteFilesOriginal.Add(itemRemote.Key, itemRemote);
                            }
                            else
                            {
                                AULog.Add(this, "DUPLICATED KEY " + itemRemote.Key);
                            }
                        }
                        else
                        {
                            AULog.Add(this, "ERROR LOAD REMOTE NO SECTOR");
                        }
                    }
                }

                // Refreshes the working copy so PopulateList2Dowload starts from the complete
                // manifest.
                ResetRemoteFile();

                XmlNode scriptFiles = RNode.SelectSingleNode("RemoteScripts");

                if (scriptFiles != null)
                {
                    foreach (XmlNode item in scriptFiles.ChildNodes)
                    {
                        RemoteFile itemRemote = new RemoteFile(item, this._config.RemoteUrl);
                        itemRemote.Sector = "SQL";
                        itemRemote.IncludeSectorInPath = true;
                        // Keyed by the raw path attribute. A repeated path makes Dictionary.Add
                        // throw, which ends the whole load through the outer catch.
                        if (item.Attributes != null) _remoteScripts.Add(item.Attributes["path"].Value, itemRemote);
                    }
                }

                remoteSettings = null;
            }
            catch (Exception ex2)
            {
                AULog.Add(this, ex2);
                throw new Exception("LoadRemoteSettings " + ex2.Message);
            }
            finally
            {
                if (xmlFileStream != null)
                {
                    xmlFileStream.Close();
                }

                if (readerXml != null)
                    readerXml.Close();
            }

            return true;
        }

        /// <summary>
        /// Copies the dictionary but not the RemoteFile objects, so changes such as
        /// IncludeSectorInPath made through _remoteFiles also show in _remoteFilesOriginal.
        /// </summary>
        private void ResetRemoteFile()
        {
            this._remoteFiles = new Dictionary<string, RemoteFile>(this._remoteFilesOriginal);
        }

        /// <summary>
        /// Hands the list to the downloader, starts it and polls every 100 ms, blocking the caller
        /// until Finish() reports true. No other outcome is read from the downloader.
        /// </summary>
        private Boolean DownloadComponents(List<DownloadFileInfo> downloadList, String sector)
        {
            Boolean retVal = false;

            AULog.Add(this, "Downloader INIT: " + downloadList.Count);
            this._downloader.init(downloadList, this._baseFolder, sector);
            this._downloader.start();

            while (!this._downloader.Finish())
            {
                Thread.Sleep(100);
            }

            if (this._downloader.Finish())
            {
                retVal = true;
            }

            return retVal;
        }


        /// <summary>
        /// Same polling as DownloadComponents with the fixed sector "SQL", the suffix that
        /// MoveComponents and DeleteTempFolder also use for scripts.
        /// </summary>
        private Boolean DownloadScripts(List<DownloadFileInfo> downloadScripts)
        {
            Boolean retVal = false;

            AULog.Add(this, "Downloader INIT: " + downloadScripts.Count);
            this._downloader.init(downloadScripts, this._baseFolder, "SQL");
            this._downloader.start();

            while (!this._downloader.Finish())
            {
                Thread.Sleep(100);
            }

            if (this._downloader.Finish())
            {
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Recursively deletes baseFolder/(TEMPNAME+sector). Failures are logged, so a locked file
        /// leaves the folder behind without stopping the caller.
        /// </summary>
        private void DeleteTempFolder(string sector)
        {
            try
            {
                String TempFolder = Path.Combine(_baseFolder, Constant.TEMPNAME);
                if (!string.IsNullOrWhiteSpace(sector))
                {
                    TempFolder += sector;
                }

                if (Directory.Exists(TempFolder))
                {
                    Directory.Delete(TempFolder, true);
                    AULog.Add(this, "DeleteTempFolder ");
                }
            }
            catch (Exception ex)
            {
                AULog.Add(this, ex);
            }
        }

        /// <summary>
        /// Runs check for each distinct sector found in the local files and stops at the first one
        /// with an update. Sectors that exist only in the remote manifest are never checked here.
        /// </summary>
        public Boolean checkAll()
        {
            Boolean ret = false;

            try { 
                var retVal = _config.LocalFiles.Where(l => l.Sector != null).Select(l => l.Sector).Distinct().ToList();
                if (retVal.Any(l => this.check(l)))
                {
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                AULog.Add(this, ex);
            }

            return ret;
        }

        /// <summary>
        /// Copies readStream to writeStream in 256-byte chunks until Read returns 0, then closes
        /// both streams.
        /// </summary>
        private void ReadWriteStream(Stream readStream, Stream writeStream)
        {
            int Length = 256;
            Byte[] buffer = new Byte[Length];
            int bytesRead = readStream.Read(buffer, 0, Length);
            while (bytesRead > 0)
            {
                writeStream.Write(buffer, 0, bytesRead);
                bytesRead = readStream.Read(buffer, 0, Length);
            }
            readStream.Close();
            writeStream.Close();
        }
    }
}
