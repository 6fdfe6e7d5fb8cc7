/*
 * Sends user-data import and backup requests to the printer service on background tasks and
 * reports each outcome through events. Every public method returns at once: it checks IsDisposed,
 * starts a task that reads PrinterProxy, makes one blocking service call and hands the result to a
 * private On... method that raises the matching event. Those events are therefore raised on a
 * worker thread, so subscribers that touch the UI have to marshal back themselves. The class keeps
 * no fields of its own, and nothing in it enforces an order between the calls.
 */
using System;
using System.ServiceModel;
using System.Windows;
using ObreTo.Utilities;

namespace ObreTo.Model
{
    /// <summary>
    /// Implementa il model dei dati del modulo Import Dati Utente
    /// </summary>
    public class ImportaDatiUtenteModel : BaseModel
    {
        #region Delegati

        /// <summary>
        /// Handler shape for the zip and backup events; MessageEventArgs carries a message string
        /// together with the MessageBox button and image the subscriber is asked to show.
        /// </summary>
        public delegate void SetZipEventHandeler(object sender, MessageEventArgs sea);

        #endregion

        #region Eventi

        public event SetZipEventHandeler OnSetZipCompleted;
        public event SetZipEventHandeler OnProcessBackupCompleted;
        /// <summary>
        /// These three events use plain EventHandler and pass their result in the sender argument,
        /// not in the EventArgs: a Boolean for the restore and old-backup events, a String for the
        /// send event.
        /// </summary>
        public event EventHandler OnRestoreRemoteBcpFolderCompleted;
        public event EventHandler OnSendBcpFileCompleted;
        public event EventHandler OnProcessOldBackupCompleted;

        #endregion

        #region Metodi Pubblici

        /// <summary>
        /// ZIP_IMPORT
        /// </summary>
        public void SetImportZipAsync(byte[] Zip)
        {
            // The outer catch only sees failures before the task starts; anything thrown by the
            // service call is caught inside the task, so the caller never gets an exception or a
            // result back.
            try
            {
                if (IsDisposed)
                    return;

                // The zip bytes are captured by the lambda and the method returns before the
                // upload finishes.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    IPrinterChannel channel = null;
                    try
                    {
                        // The string returned by SetImportZip is passed on unchanged as the
                        // message of OnSetZipCompleted; if the call throws, no event is raised and
                        // only ManageException runs.
                        channel = PrinterProxy;

                        //Invia la domanda al server e attende il risposta
                        OnSetImportZip(channel.SetImportZip(Zip));
                    }
                    catch (Exception e)
                    {
                        ManageException(e);
                    }
                });
            }
            catch (Exception e)
            {
                ManageException(e);
            }
        }

        /// <summary>
        /// ProcessBackup
        /// </summary>
        public void ProcessBackupAsync(String filnameZip, Boolean isSourceOldVersion)
        {
            try
            {
                if (IsDisposed)
                    return;

                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    IPrinterChannel channel = null;
                    try
                    {
                        channel = PrinterProxy;

                        //Invia la domanda al server e attende il risposta
                        channel.ProcessBackup(filnameZip, isSourceOldVersion);

                        // Reached only after ProcessBackup returns without throwing, so the
                        // success message never precedes the server work; a failed call raises no
                        // event at all.
                        OnProcessBackup();
                    }
                    catch (Exception e)
                    {
                        ManageException(e);
                    }
                });
            }
            catch (Exception e)
            {
                ManageException(e);
            }
        }

        /// <summary>
        /// ZIP_IMPORT
        /// </summary>
        private void OnSetImportZip(String fileName)
        {
            try
            {
                // The null check makes the raise a no-op when nobody has subscribed.
                if (OnSetZipCompleted != null)
                {
                    OnSetZipCompleted(this, new MessageEventArgs(fileName, MessageBoxButton.OK, MessageBoxImage.Information));
                }
            }
            catch (Exception e)
            {
                // Reached when a subscriber throws during the success raise: the same event is
                // raised again with MsgErrorSendFile, so handlers that ran before the throwing one
                // see both messages. If a handler throws here as well, the exception leaves this
                // method and is caught by the task's own catch.
                if (OnSetZipCompleted != null)
                {
                    OnSetZipCompleted(this, new MessageEventArgs("MsgErrorSendFile", MessageBoxButton.OK, MessageBoxImage.Error));
                }
                ManageException(e);
            }
        }

        /// <summary>
        /// ZIP_IMPORT
        /// </summary>
        private void OnProcessBackup()
        {
            try
            {
                if (OnProcessBackupCompleted != null)
                {
                    OnProcessBackupCompleted(this, new MessageEventArgs("MsgSendedFile", MessageBoxButton.OK, MessageBoxImage.Information));
                }
            }
            catch (Exception e)
            {
                // Same pattern as OnSetImportZip: a throwing subscriber triggers a second raise
                // with the error message.
                if (OnProcessBackupCompleted != null)
                {
                    OnProcessBackupCompleted(this, new MessageEventArgs("MsgErrorSendFile", MessageBoxButton.OK, MessageBoxImage.Error));
                }
                ManageException(e);
            }
        }

        /// <summary>
        /// RestoreRemoteBcpFolder
        /// </summary>
        public void RestoreRemoteBcpFolder()
        {
            try
            {
                if (IsDisposed)
                    return;

                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    IPrinterChannel channel = null;
                    try
                    {
                        // The Boolean returned by RemovePreviousBcp becomes the sender of
                        // OnRestoreRemoteBcpFolderCompleted.
                        channel = PrinterProxy;

                        //Invia la domanda al server e attende il risposta
                        OnRemovePreviousBcp(channel.RemovePreviousBcp());
                    }
                    catch (Exception e)
                    {
                        ManageException(e);
                    }
                });
            }
            catch (Exception e)
            {
                ManageException(e);
            }
        }

        /// <summary>
        /// RestoreRemoteBcpFolder
        /// </summary>
        private void OnRemovePreviousBcp(Boolean res)
        {
            try
            {
                if (OnRestoreRemoteBcpFolderCompleted != null)
                    OnRestoreRemoteBcpFolderCompleted(res, EventArgs.Empty);
            }
            catch (Exception e)
            {
                // After a subscriber fails, the event is repeated with false, so listeners are
                // told the restore failed even when the server had returned true.
                if (OnRestoreRemoteBcpFolderCompleted != null)
                    OnRestoreRemoteBcpFolderCompleted(false, EventArgs.Empty);
                ManageException(e);
            }
        }

        /// <summary>
        /// SendBcpFile
        /// </summary>
        public void SendBcpFile(String fileName, Byte[] fileBytes)
        {
            try
            {
                if (IsDisposed)
                    return;

                // fileName and fileBytes are captured by the task; the send happens after this
                // method has returned.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        IPrinterChannel channel = null;
                        try
                        {
                            channel = PrinterProxy;

                            //Invia la domanda al server e attende il risposta
                            OnSendBcpFile(channel.SendBcpFile(fileName, fileBytes));
                        }
                        catch (Exception e)
                        {
                            ManageException(e);
                        }
                    });
            }
            catch (Exception e)
            {
                ManageException(e);
            }
        }

        /// <summary>
        /// SendBcpFile
        /// </summary>
        private void OnSendBcpFile(String res)
        {
            try
            {
                if (OnSendBcpFileCompleted != null)
                    OnSendBcpFileCompleted(res, EventArgs.Empty);
            }
            catch (Exception e)
            {
                // The repeat raise after a subscriber failure sends string.Empty as the result,
                // following the sender-as-result convention.
                if (OnSendBcpFileCompleted != null)
                    OnSendBcpFileCompleted(string.Empty, EventArgs.Empty);
                ManageException(e);
            }
        }

        /// <summary>
        /// ProcessOldBackup
        /// </summary>
        public void ProcessOldBackup()
        {
            try
            {
                if (IsDisposed)
                    return;

                if (IsDisposed)
                    return;

                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    IPrinterChannel channel = null;
                    try
                    {
                        channel = PrinterProxy;

                        //Invia la domanda al server e attende il risposta
                        channel.ProcessOldBackup();
                        // Raised only after ProcessOldBackup returns normally, so the first raise
                        // always carries true as its sender.
                        OnProcessOldBackup();
                    }
                    catch (Exception e)
                    {
                        ManageException(e);
                    }
                });
            }
            catch (Exception e)
            {
                ManageException(e);
            }
        }

        /// <summary>
        /// ProcessOldBackup
        /// </summary>
        private void OnProcessOldBackup()
        {
            try
            {
                if (OnProcessOldBackupCompleted != null)
                    OnProcessOldBackupCompleted(true, EventArgs.Empty);
            }
            catch (Exception e)
            {
                // The repeat raise after a subscriber failure carries false.
                if (OnProcessOldBackupCompleted != null)
                    OnProcessOldBackupCompleted(false, EventArgs.Empty);
                ManageException(e);
            }
        }

        #endregion
    }
}
