/*
 * Downloads a list of files into a temporary folder on a thread-pool worker and reports completion
 * through Finish. Callers run init first, then start. The worker takes entries from the front of
 * the shared list, checks that each target path stays inside the temp folder, and hands the
 * transfer to the subclass's startDownload. It removes each entry after its turn, then sets the
 * finished flag and signals the event once the list is empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.IO.Compression;


namespace SELVEVIA.Tools.LibUpdater
{
    public abstract class DownloadProgress : IDownloader
    {
        private bool _finish;
        private List<DownloadFileInfo> _files;
        private ManualResetEvent _event;

        private string _baseFolder = "";
        private string _tempFolder = "";

        public DownloadProgress()
        {
            AULog = new AULogger(); // inizializzato per quando non si richiama il metodo init
        }

        public bool Finish()
        {
            return _finish;
        }
        public void init(List<DownloadFileInfo> files, string baseFolder, string sector)
        {
            _files = files ?? new List<DownloadFileInfo>();
            _baseFolder = baseFolder;
            // With sector "A", the temp folder is baseFolder combined with TEMPNAME followed by
            // "A". A blank sector adds nothing.
            _tempFolder = Path.Combine(_baseFolder, Constant.TEMPNAME + (string.IsNullOrWhiteSpace(sector) ? string.Empty : sector));
            // An empty list counts as already finished, since the worker would have nothing to do.
            _finish = _files.Count == 0;
        }
        public void start()
        {
            // The event starts unsignalled, and the worker loop keeps running until the event is
            // set or the list empties.
            _event = new ManualResetEvent(true);
            _event.Reset();
            ThreadPool.QueueUserWorkItem(ProcDownload);
        }
        private void ProcDownload(object o)
        {
            // download in temp folder
            string tp = _tempFolder;

            if (!Directory.Exists(tp))
                Directory.CreateDirectory(tp);

            if (_files != null)
            {
                try
                {
                    // A zero timeout makes WaitOne only poll the event, without blocking.
                    while (!_event.WaitOne(0, false))
                    {
                        if (_files.Count == 0)
                            break;

                        DownloadFileInfo file = _files[0];

                        ShowCurrentDownloadFile(file.Name, file.Size);

                        // Path.GetFullPath resolves "..", so a LocalPath such as "..\x.dll" or an
                        // absolute path ends up outside the root and is logged and skipped instead
                        // of written.
                        if (file.LocalPath != null && !IsInsideTempFolder(Path.Combine(_tempFolder, file.LocalPath)))
                        {
                            AULog.Add(this, "Skipped file outside temp folder : " + file.LocalPath);
                        }
                        else if (file.LocalPath != null)
                        {
                            // For a bare name such as "a.dll" the directory part is empty, so this
                            // is the temp folder itself.
                            string directoryName = Path.Combine(_tempFolder, Path.GetDirectoryName(file.LocalPath));

                            if (!Directory.Exists(directoryName))
                            {
                                AULog.Add(this, "Create Folder : " + directoryName);
                                Directory.CreateDirectory(directoryName);
                            }

                            directoryName = Path.Combine(_tempFolder, file.LocalPath);
                            if (!startDownload(directoryName, file))
                            {
                                // senza il file scaricato lo spostamento dei file fallisce e l'aggiornamento non si applica
                                AULog.Add(this, "Download failed : " + file.LocalPath);
                                // Removes whatever partial file the failed transfer may have left.
                                File.Delete(directoryName);
                            }
                        }
                        // Each entry is removed after its turn, whether it was downloaded,
                        // skipped, failed or had a null LocalPath, so the loop always advances.
                        _files.Remove(file);
                    }
                }
                catch (Exception ex)
                {
                    ShowErrorAndRestartApplication();
                    AULog.Add(this, ex);
                    // i file non scaricati mancano nella cartella temporanea: lo spostamento fallisce e l'aggiornamento non si applica
                    _files.Clear();
                }

                // Files still left mean the event was set before the list emptied, and the method
                // then returns without marking completion.
                if (_files.Count > 0)
                    return;

                // The count is zero here, so this sets the finished flag, also after an exception
                // has cleared the list.
                Exit(_files.Count == 0);
                _event.Set();
            }
        }
        private bool IsInsideTempFolder(string path)
        {
            // The trailing separator stops a sibling folder such as "temp2" from matching a root
            // named "temp".
            string root = Path.GetFullPath(_tempFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        private void ShowCurrentDownloadFile(string name, int size)
        {
            Console.WriteLine(name + " " + size);
            AULog.Debug(this, name + " " + size);
        }
        private void Exit(bool success)
        {
            _finish = success;
        }
        private void ShowErrorAndRestartApplication()
        {
            AULog.Debug(this, Constant.UPDATEERROR);
        }


        public abstract Stream GetRemoteXmlFile(string path);
        public abstract bool startDownload(string localPath, DownloadFileInfo file);

        public void ReadWriteStream(Stream readStream, Stream writeStream)
        {
            // Copies in 256-byte chunks until Read returns zero, then closes both streams, so
            // callers cannot reuse them afterwards.
            int Length = 256;
            Byte[] buffer = new Byte[Length];
            int bytesRead = readStream.Read(buffer, 0, Length);
            // write the required bytes
            while (bytesRead > 0)
            {
                writeStream.Write(buffer, 0, bytesRead);
                bytesRead = readStream.Read(buffer, 0, Length);
            }
            readStream.Close();
            writeStream.Close();
        }
        protected AULogger AULog;
    }
}
