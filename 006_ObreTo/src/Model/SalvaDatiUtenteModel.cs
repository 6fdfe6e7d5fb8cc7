/*
 * Wraps calls on the printer proxy channel for backup and export work: listing tables, generating
 * export files for one table, building or downloading an export zip, removing a zip and fetching
 * an Excel export. GetExportZip and DeleteFile run synchronously; the other operations start a
 * background task and report their result by raising an event from that worker thread, so
 * subscribers must marshal to the UI themselves. Each call is skipped once the model is disposed.
 * Exceptions from starting a task, from inside a task or from a subscriber go to ManageException
 * instead of reaching the caller.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using ObreTo.Utilities;
using System.IO;

namespace ObreTo.Model
{
    public class SalvaDatiUtenteModel : BaseModel
    {
        /// <summary>
        /// Both zip paths, DownloadExportZipAsync and GetExportZipAsync, raise
        /// OnGetExportZipCompleted with this handler, so a subscriber cannot tell which call
        /// produced the stream.
        /// </summary>
        public delegate void StreamZipEventHandeler(object sender, StreamEventArgs sea);
        public event StreamZipEventHandeler OnGetExportZipCompleted;
        public event StreamZipEventHandeler OnGetExportExcelCompleted;
        public delegate void StringsEventHandeler(string[] data);
        /// <summary>
        /// Raised with the array that InitializeBackup returns.
        /// </summary>
        public event StringsEventHandeler OnGetTableListCompleted;
        public event EventHandler OnGenerateFilesForTableCompleted;
        /// <summary>
        /// Synchronous form of GetExportZipAsync; it returns null when the model is disposed or the
        /// channel call throws, so callers must check the result for null.
        /// </summary>
        public Stream GetExportZip(string ZipName)
        {
            IPrinterChannel PrinterProxy = null;
            try
            {
                if (!IsDisposed)
                {
                    PrinterProxy = this.PrinterProxy;
                    return PrinterProxy.GenerateExportZip(ZipName);
                }
            }
            catch (Exception ex) { ManageException(ex); }
            return null;
        }

        /// <summary>
        /// Returns as soon as the task is queued; the list arrives later through
        /// OnGetTableListCompleted, and on failure no event is raised at all.
        /// </summary>
        public void GetTableListAsync()
        {
            IPrinterChannel channel = null;
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                        {
                            try
                            {
                                 // PrinterProxy is read inside the task, so the channel is taken
                                 // when the task runs, not when the method was called.
                                 channel = this.PrinterProxy;
                                 OnGetTableList(channel.InitializeBackup());
                            }
                            catch (Exception ex)
                            {
                                ManageException(ex);
                            }
                        }
                        );
                }
            }
            catch (Exception ex) 
            { 
                // Only covers failures while starting the task; errors inside the task are handled
                // by the inner catch.
                ManageException(ex);
            }
        }

        /// <summary>
        /// Runs on the worker thread; an exception thrown by a subscriber is caught here rather
        /// than ending the task silently.
        /// </summary>
        private void OnGetTableList(string[] s)
        {
            try
            {
                if (OnGetTableListCompleted != null)
                {
                    OnGetTableListCompleted(s);
                }
            }
            catch (Exception e) { ManageException(e); }
        }

        /// <summary>
        /// The completion event carries no data and fires only when
        /// GenerateFilesExportForSingleTable returns without throwing, so it signals success.
        /// </summary>
        public void GenerateFilesForTableAsync(string table)
        {
            IPrinterChannel channel = null;
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                             channel = this.PrinterProxy;
                                                     
                            channel.GenerateFilesExportForSingleTable(table);
                            // Raised after generation so that subscribers see the files only once
                            // they exist.
                            OnGenerateFilesForTable();
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                        }
                    }
                        );
                }
            }
            catch (Exception ex) 
            { 
                ManageException(ex);
            }
        }

        private void OnGenerateFilesForTable()
        {
            try
            {
                if (OnGenerateFilesForTableCompleted != null)
                {
                    OnGenerateFilesForTableCompleted(this, EventArgs.Empty);
                }
            }
            catch (Exception e) { ManageException(e); }
        }

        /// <summary>
        /// Unlike GetExportZipAsync, this first sends the current user's header image to the
        /// channel, then downloads the zip instead of generating it.
        /// </summary>
        public void DownloadExportZipAsync(string ZipName)
        {
            IPrinterChannel channel = null;
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                        {
                            try
                            {
                                channel = this.PrinterProxy;
                                // Skipped when the user has no image; if the image upload throws,
                                // the download is not attempted because both share one try.
                                if (Service.Session.Instance.CurrentUser.Image != null)
                                    channel.BackupHeaderImage(Service.Session.Instance.CurrentUser.Image);
                                // The downloaded stream is passed to the same
                                // OnGetExportZipCompleted event that GetExportZipAsync uses.
                                OnDownloadExportZip(channel.DownloadExportZip(ZipName));
                            }
                            catch (Exception ex)
                            {
                                ManageException(ex);
                            }
                        }
                        );
                }
            }
            catch (Exception ex) 
            { 
                ManageException(ex);
            }
        }

        private void OnDownloadExportZip(Stream s)
        {
            try
            {
                if (OnGetExportZipCompleted != null)
                {
                    OnGetExportZipCompleted(this, new StreamEventArgs(s));
                }
            }
            catch (Exception e) { ManageException(e); }
        }

        /// <summary>
        /// Builds the zip through GenerateExportZip on a background task and hands the resulting
        /// stream to OnGetExportZipCompleted.
        /// </summary>
        public void GetExportZipAsync(string ZipName)
        {
            IPrinterChannel channel = null;
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                        {
                            try
                            {
                                channel = this.PrinterProxy;
                                OnGetExportZip(channel.GenerateExportZip(ZipName));
                            }
                            catch (Exception ex)
                            {
                                ManageException(ex);
                            }
                        }
                        );
                }
            }
            catch (Exception ex) { ManageException(ex); }
        }

        private void OnGetExportZip(Stream s)
        {
            try
            {
                if (OnGetExportZipCompleted != null)
                {
                    OnGetExportZipCompleted(this, new StreamEventArgs(s));
                }
            }
            catch (Exception e) { ManageException(e); }
        }

        /// <summary>
        /// Errors are passed to ManageException and not rethrown, so the caller cannot tell whether
        /// the zip was removed.
        /// </summary>
        public void DeleteFile(string filename)
        {
            IPrinterChannel PrinterProxy = null;
            try
            {
                if (!IsDisposed)
                {
                    PrinterProxy = this.PrinterProxy;
                    PrinterProxy.RemoveExportZip(filename);
                }
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        /// <summary>
        /// Returns immediately despite the plain name; the Excel stream arrives later through
        /// OnGetExportExcelCompleted.
        /// </summary>
        public void ExportExcel()
        {
            IPrinterChannel channel = null;
            try
            {
                if (!IsDisposed)
                {
                    if (!IsDisposed)
                    {
                        Task.Factory.StartNew(() =>
                        {
                            try
                            {
                                channel = this.PrinterProxy;
                                // The stream from GetExcelExport is handed straight to
                                // subscribers, which then hold it.
                                OnExportExcelCompleted(channel.GetExcelExport());
                            }
                            catch (Exception ex)
                            {
                                ManageException(ex);
                            }
                        }
                        );
                    }
                }
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        private void OnExportExcelCompleted(Stream s)
        {
            try
            {
                if (OnGetExportExcelCompleted != null)
                    OnGetExportExcelCompleted(this, new StreamEventArgs(s));
            }
            catch (Exception e) { ManageException(e); }
        }
        
    }
}
