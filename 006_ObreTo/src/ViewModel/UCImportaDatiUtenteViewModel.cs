/*
 * Runs a screen that either imports user data or saves it to a backup, and the header tag passed
 * to the constructor picks which. The current mode is held in openDialogTypeSelected and is set by
 * IsZipBackup, the file dialogs or the automatic-save constructor. It decides what StartOperation
 * launches: an import from a .zip file, an import of .bcp files from a folder, or an export of
 * every table to a zip in a folder. Each path is a chain of asynchronous model calls whose
 * completion events call back here to advance progress, issue the next call and finally clear
 * IsBusy. The .bcp loop and the per-table export loop share index and stepProgress, so only one
 * operation can run at a time.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.IO;
using System.Windows.Threading;

using Microsoft.Win32;
using System.Diagnostics;

using ObreTo.Command;
using ObreTo.Service;
using ObreTo.Model;
using ObreTo.Utilities;


namespace ObreTo.ViewModel
{
    public class UCImportaDatiUtenteViewModel : UserControlAbstractViewModel
    {
        /// <summary>
        /// Raised only at the end of an automatic save, after the downloaded zip has been written,
        /// and only if something is subscribed.
        /// </summary>
        public event EventHandler CloseApplication;
        /// <summary>
        /// Returned by GetModuleCode.
        /// </summary>
        public const string MODULE_CODE = "mnuBckRest";
        

        #region Model private
        /// <summary>
        /// Import and export models whose completion events drive every operation; they are wired
        /// in InitModels and unwired in DestroyModels.
        /// </summary>
        private ImportaDatiUtenteModel _importModel;
        private SalvaDatiUtenteModel _exportModel;
        #endregion


        #region UI private
        /// <summary>
        /// Backing fields for the three path properties; only the one that matches
        /// openDialogTypeSelected matters, and the IsZipBackup setter clears the others.
        /// </summary>
        private string pathZip = "";
        private string pathSource = "";
        private string pathDestination = "";
        private string intestazione = "";
        /// <summary>
        /// Set by the IsZipBackup setter, by OpenDialogFile from the command parameter and by the
        /// automatic-save constructor; StartOperation and CanStart switch on it.
        /// </summary>
        private OpenDialogType openDialogTypeSelected;
        
        /// <summary>
        /// Starts true, but the constructor always sets it again through the property so the
        /// default paths get filled.
        /// </summary>
        private bool isZipBackup = true;
        private bool isSourceOldVersion;
        private string operation;
        private double progressValue;
        private bool enabledAvvia;
        #endregion

        #region UI public
        public bool IsZipBackup
        {
            get
            {
                return isZipBackup;
            }
            set
            {
                isZipBackup = value;
                // Every mode change turns the start flag back on; it is cleared only after a
                // successful run.
                bdEnabledAvvia = true;
                // Folder import: the source defaults to a fixed backup subfolder under Program
                // Files, then under Program Files (x86), and is otherwise left empty. With zip
                // mode on the save screen, none of the three branches runs and the paths stay as
                // they were.
                if (!isZipBackup && bdIntestazione.Equals("GrpImportaDatiUtente"))
                {
                    openDialogTypeSelected = OpenDialogType.SourceFolder;                       
                    if (Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Mivora", "GO", "Database", "Backup")))
                        bdPathSource = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Mivora", "GO", "Database", "Backup");
                    else if (Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "Mivora", "GO", "Database", "Backup")))
                        bdPathSource = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "Mivora", "GO", "Database", "Backup");
                    else bdPathSource = string.Empty;
                    bdPathZip = string.Empty;
                    bdPathDestination = string.Empty;
                }
                else if (!isZipBackup && !bdIntestazione.Equals("GrpImportaDatiUtente"))
                {
                    // Folder save: the destination is the user's configured backup folder when one
                    // is set, else the Desktop. The Desktop is also used if the configured folder
                    // cannot be created.
                    openDialogTypeSelected = OpenDialogType.DestinationFolder;
                    if (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.BackupDestination))
                    {
                        bdPathDestination = this.ConfigBackupDestination(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
                    }
                    else bdPathDestination = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    bdPathZip = string.Empty;
                    bdPathSource = string.Empty;
                }
                else if (isZipBackup && bdIntestazione.Equals("GrpImportaDatiUtente"))
                {
                    // Zip import: the zip path starts as a folder, not a file. CanStart stays
                    // false until a .zip file is picked in the dialog.
                    openDialogTypeSelected = OpenDialogType.Zip;
                    if (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.BackupDestination))
                    {
                        bdPathZip = this.ConfigBackupDestination(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
                    }
                    else bdPathZip = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    bdPathDestination = string.Empty;
                    bdPathSource = string.Empty;
                }
                base.OnPropertyChanged("IsZipBackup");
            }
        }

        /// <summary>
        /// Returns the user's configured backup folder and creates it if it is missing. A blank
        /// setting returns an empty string, not defaultDestination, so callers test the setting
        /// first. If reading or creating the folder throws, the error is logged and
        /// defaultDestination is returned.
        /// </summary>
        private string ConfigBackupDestination(string defaultDestination)
        {
            string backupFolder = string.Empty;
            try
            {
                if (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.BackupDestination))
                {
                    backupFolder = Session.Instance.CurrentUser.BackupDestination;
                    if (!Directory.Exists(backupFolder))
                    {
                        Directory.CreateDirectory(backupFolder);
                    }
                }
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
                Session.Instance.GoLog.Debug(this, string.Format("Errore durante impostazione destinazione backup nella directory {0}", Session.Instance.CurrentUser.BackupDestination));
                backupFolder = defaultDestination;
            }
            return backupFolder;
        }
        #endregion

        #region Command UI
        /// <summary>
        /// Both open-dialog commands run OpenDialogFile with the dialog type as parameter; they
        /// differ only in their CanExecute test.
        /// </summary>
        public DelegateCommand OpenDialogCommand { get; set; }
        public DelegateCommand OpenDialogZipCommand { get; set; }
        public DelegateCommand StartCommand { get; set; }
        #endregion
                       
        #region Ctor
        public UCImportaDatiUtenteViewModel(string intestazioneTag)
            : base()
        {
            // Must come first: SetLabelNavBar and the IsZipBackup setter both read bdIntestazione.
            this.bdIntestazione = intestazioneTag;
            this.SetLabelNavBar();
            // The import tag selects zip mode and any other tag selects folder save; the setter
            // also fills the default paths before the models and commands exist.
            this.IsZipBackup = intestazioneTag.Equals("GrpImportaDatiUtente");
            
            this.InitModels();
            
            // CanExecute reads live properties, so the commands update only when
            // RefreshViewModelCommandsConditioned raises them again.
            OpenDialogCommand = new DelegateCommand((object param) => this.OpenDialogFile(param), (object o) => CanOpenDialogFolder);
            OpenDialogZipCommand = new DelegateCommand((object param) => this.OpenDialogFile(param), (object o) => CanOpenDialogZip);            
            StartCommand = new DelegateCommand((object param) => this.StartOperation(param), (object o) => CanStart);
        }
    
        public override void InitModels()
        {
            // Each completion event is tied to the handler for the next step of its chain;
            // DestroyModels must remove the same set.
            _importModel = new ImportaDatiUtenteModel();
            _importModel.OnSetZipCompleted += new ImportaDatiUtenteModel.SetZipEventHandeler(_importModel_OnSetZipCompleted);
            _importModel.OnProcessBackupCompleted += new ImportaDatiUtenteModel.SetZipEventHandeler(_importModel_OnProcessBackupCompleted);
            _importModel.OnRestoreRemoteBcpFolderCompleted += new EventHandler(_importModel_OnRestoreRemoteBcpFolderCompleted);
            _importModel.OnSendBcpFileCompleted += new EventHandler(_importModel_OnSendBcpFileCompleted);
            _importModel.OnProcessOldBackupCompleted += new EventHandler(_importModel_OnProcessOldBackupCompleted);
                         
            _exportModel = new SalvaDatiUtenteModel();
            _exportModel.OnGetExportZipCompleted += new ObreTo.Model.SalvaDatiUtenteModel.StreamZipEventHandeler(_exportModel_OnGetExportZipCompleted);
            _exportModel.OnGetTableListCompleted += new ObreTo.Model.SalvaDatiUtenteModel.StringsEventHandeler(_exportModel_OnGetTableListCompleted);
            _exportModel.OnGenerateFilesForTableCompleted += new EventHandler(_exportModel_OnGenerateFilesForTableCompleted);


            // Both models are handed to the base class after their events are attached.
            this.AddBaseModel(_importModel);
            this.AddBaseModel(_exportModel);
            
            base.InitModels();
        }

        /// <summary>
        /// Automatic save: runs the normal constructor, then points the destination at the
        /// configured backup folder or a fixed Backup subfolder of the user's Personal folder. It
        /// creates that folder and starts the export at once, with no user input.
        /// </summary>
        public UCImportaDatiUtenteViewModel(string intestazioneTag, bool isAutoSave)
            : this(intestazioneTag)
        {            
            if (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.BackupDestination))
                bdPathDestination = this.ConfigBackupDestination(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Mivora", "Backup"));
            else bdPathDestination = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Mivora", "Backup");
            if (!Directory.Exists(bdPathDestination))
            {
                Directory.CreateDirectory(bdPathDestination);
            }
            // Set after the path so StartOperation takes the export branch; CanStart has no case
            // for this mode, which is why the operation is started directly.
            this.openDialogTypeSelected = OpenDialogType.AutomaticDestinationFolder;
            this.StartOperation(null);
        }
        #endregion


        #region Refresh Commands
        /// <summary>
        /// Raises CanExecute again for all three commands; each path setter calls this so Start
        /// follows the chosen path.
        /// </summary>
        protected override void RefreshViewModelCommandsConditioned()
        {
            this.RaiseCanExecuteForCommand(OpenDialogCommand);
            this.RaiseCanExecuteForCommand(OpenDialogZipCommand);
            this.RaiseCanExecuteForCommand(StartCommand);
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
        }
        #endregion

        /// <summary>
        /// Last step of the folder import, raised after ProcessOldBackup. The model passes the
        /// success flag as the sender, as a boxed bool. Progress shows 100 and then goes back to 0
        /// after the message box closes.
        /// </summary>
        void _importModel_OnProcessOldBackupCompleted(object sender, EventArgs e)
        {
            ProgressValue = 100;
            if ((bool)sender)
            {
                OperationLabel = LocRM.GetString("MsgSendedFile");
                ShowMessage(LocRM.GetString("ImportCompleted").Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                bdEnabledAvvia = false;
            }
            else
            {
                OperationLabel = LocRM.GetString("ImportError");
                ShowMessage(LocRM.GetString("ImportError"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            ProgressValue = 0;
            this.IsBusy = false;
        }


        #region private methods
        /// <summary>
        /// Second step of the folder import, with success given as a bool sender. On success it
        /// lists the *.bcp files directly inside bdPathSource and sends them one at a time, each
        /// completion sending the next. With no files the run ends with an empty label.
        /// </summary>
        private void _importModel_OnRestoreRemoteBcpFolderCompleted(object sender, EventArgs e)
        {
            if ((bool)sender)
            {      
                listaFiles = Directory.GetFiles(bdPathSource, "*.bcp");
                index = 0;
                if (listaFiles != null && listaFiles.Length > 0)
                {
                    // Spreads 80 points between 10 and 90. With 4 files each step adds 20, giving
                    // 10, 30, 50 and 70, then 90 when ProcessOldBackup starts.
                    stepProgress = 80.0/(double)listaFiles.Length;
                    sendBcpFile();
                    ProgressValue = 10;
                  
                }
                else
                {
                    this.ProgressValue = 0;
                    this.OperationLabel = "";
                    this.IsBusy = false;
                }
            }
            else
            {
                this.ProgressValue = 0;
                this.OperationLabel = LocRM.GetString("ImportError");
                this.IsBusy = false;
            }
        }
      
        /// <summary>
        /// Loop state shared by the .bcp upload and the table export: index is the current item and
        /// stepProgress is the amount added per finished item.
        /// </summary>
        private string[] listaTables;
        private string[] listaFiles;
        private int index;
        private double stepProgress;
      
        #endregion

        #region Lista file .bcp
       

        /// <summary>
        /// Sends the first file only, so listaFiles must be non-empty and index must be 0; later
        /// files are sent from the completion handler.
        /// </summary>
        private void sendBcpFile()
        {
            OperationLabel = "Process file " + listaFiles[0] + "...";
            FileInfo fi = new FileInfo(listaFiles[0]);
            _importModel.SendBcpFile(fi.Name, generataByteArrayFromPath(fi.FullName));
        }

        void _importModel_OnSendBcpFileCompleted(object sender, EventArgs e)
        {
            // A non-empty string sender means the file was accepted. Anything else stops the loop,
            // clears IsBusy and names the failing file, leaving progress where it was.
            if(sender!=null && sender is string && (string)sender!=string.Empty)
            {
                index++;
                if(index<listaFiles.Length)
                {
                    ProgressValue += stepProgress;
                    OperationLabel = "Send file " + listaFiles[index] + "...";
                    FileInfo fi = new FileInfo(listaFiles[index]);
                    _importModel.SendBcpFile(fi.Name, generataByteArrayFromPath(fi.FullName));
                }
                else
                {
                    // All files are sent, so the import model is asked to process them; its
                    // completion event ends the run.
                    OperationLabel = "Start import backup";
                    ProgressValue = 90;
                    _importModel.ProcessOldBackup();
                }
            }
            else
            {
                IsBusy = false;
                OperationLabel = "Error in file "+ listaFiles[index]+"!";
            }
        }


        /// <summary>
        /// Reads the whole file into memory through ConvertStreamToByteArray, which also sets
        /// progress to 30 and the send label.
        /// </summary>
        private byte[] generataByteArrayFromPath(string fullpath)
        {
            Stream flussoZip = new StreamReader(fullpath).BaseStream;
            return ConvertStreamToByteArray(flussoZip);
        }
      
        

        #endregion Restore

        #region Process Backup

        /// <summary>
        /// Last step of the zip import, raised after ProcessBackupAsync. An optional message is a
        /// resource key for the label. The message box is skipped when the mode is
        /// AutomaticDestinationFolder.
        /// </summary>
        private void _importModel_OnProcessBackupCompleted(object sender, MessageEventArgs sea)
        {
            if (sea!=null)
            {
                OperationLabel = LocRM.GetString(sea.Message);
            }
            
            if(this.openDialogTypeSelected != OpenDialogType.AutomaticDestinationFolder)
            {
                ShowMessage(LocRM.GetString("ImportCompleted").Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                bdEnabledAvvia = false;
            }
            ProgressValue = 0;
            IsBusy = false;
        }
        #endregion

        #region Destroy models
        /// <summary>
        /// Removes every handler attached in InitModels. A new delegate can remove the old one
        /// because delegates wrapping the same method on the same object compare equal.
        /// </summary>
        public override void DestroyModels()
        {
            this._importModel.OnSetZipCompleted -= new ImportaDatiUtenteModel.SetZipEventHandeler(_importModel_OnSetZipCompleted);
            this._importModel.OnProcessBackupCompleted -= new ImportaDatiUtenteModel.SetZipEventHandeler(_importModel_OnProcessBackupCompleted);
            this._importModel.OnRestoreRemoteBcpFolderCompleted -= new EventHandler(_importModel_OnRestoreRemoteBcpFolderCompleted);
            this._importModel.OnSendBcpFileCompleted -= new EventHandler(_importModel_OnSendBcpFileCompleted);
            this._importModel.OnProcessOldBackupCompleted -= new EventHandler(_importModel_OnProcessOldBackupCompleted);


            this._exportModel.OnGetExportZipCompleted -= new ObreTo.Model.SalvaDatiUtenteModel.StreamZipEventHandeler(_exportModel_OnGetExportZipCompleted);
            this._exportModel.OnGetTableListCompleted -= new ObreTo.Model.SalvaDatiUtenteModel.StringsEventHandeler(_exportModel_OnGetTableListCompleted);
            this._exportModel.OnGenerateFilesForTableCompleted -= new EventHandler(_exportModel_OnGenerateFilesForTableCompleted);
            base.DestroyModels();
        }
        #endregion

        #region SetZipFile

        /// <summary>
        /// Result of uploading the zip. Hand means failure, with a resource key as message.
        /// Asterisk means success, and its message is passed with bdIsSourceOldVersion to
        /// ProcessBackupAsync. A null argument or any other image does nothing.
        /// </summary>
        private void _importModel_OnSetZipCompleted(object sender, MessageEventArgs sea)
        {
            if (sea != null && sea.MBoxImage == MessageBoxImage.Hand)
            {                
                OperationLabel = LocRM.GetString(sea.Message);
                ProgressValue = 0;
                IsBusy = false;
            }
            else if (sea != null && sea.MBoxImage == MessageBoxImage.Asterisk)
            {
                OperationLabel = LocRM.GetString("MsgSendedFile") + ": " + sea.Message;
                ProgressValue = 70;
                _importModel.ProcessBackupAsync(sea.Message, this.bdIsSourceOldVersion);
            }
        }
        #endregion


        #region Openfile and folderbrowserdialog

        /// <summary>
        /// Bound flag passed unchanged to ProcessBackupAsync; only the zip import uses it.
        /// </summary>
        public bool bdIsSourceOldVersion
        {
            get
            {
                return this.isSourceOldVersion;
            }
            set
            {
                this.isSourceOldVersion = value;
                base.OnPropertyChanged("bdIsSourceOldVersion");
            }
        }

        #region open file / folder
        /// <summary>
        /// Opens the dialog named by the command parameter, and that type also becomes the current
        /// mode. A path is stored only when the user confirms, so cancelling keeps the old one.
        /// Progress is reset for a new run.
        /// </summary>
        private void OpenDialogFile(object param)
        {
            if (param != null && param is OpenDialogType)
            {
                ProgressValue = 0;
                this.openDialogTypeSelected = (OpenDialogType)param;
                switch (this.openDialogTypeSelected)
                {
                    case OpenDialogType.Zip:
                        var dialogZip = new Microsoft.Win32.OpenFileDialog();
                        dialogZip.DefaultExt = ".zip";
                        dialogZip.Filter = "Zip documents (.zip)|*.zip";
                        // The initial folder is the Desktop when no path is set, the path itself
                        // when it contains no ".zip", and otherwise its directory. For example,
                        // C:\Data\b.zip opens in C:\Data.
                        dialogZip.InitialDirectory = (bdPathZip.Length == 0) ? Environment.GetFolderPath(Environment.SpecialFolder.Desktop) : (!bdPathZip.Contains(".zip")) ? bdPathZip : Path.GetDirectoryName(bdPathZip);
                        var resultZip = dialogZip.ShowDialog();
                        if (resultZip == true)
                        {
                            bdPathZip = dialogZip.FileName;
                        }
                        break;
                    case OpenDialogType.SourceFolder:
                        System.Windows.Forms.FolderBrowserDialog dialogSource = new System.Windows.Forms.FolderBrowserDialog();
                        dialogSource.RootFolder = System.Environment.SpecialFolder.Desktop;
                        dialogSource.SelectedPath = bdPathSource;
                        System.Windows.Forms.DialogResult resultSource = dialogSource.ShowDialog();
                        // Both OK and Yes count as confirmation.
                        if (resultSource == System.Windows.Forms.DialogResult.OK || resultSource == System.Windows.Forms.DialogResult.Yes)
                        {
                            bdPathSource = dialogSource.SelectedPath;
                        }
                        break;
                    case OpenDialogType.DestinationFolder:
                        System.Windows.Forms.FolderBrowserDialog dialogDestination = new System.Windows.Forms.FolderBrowserDialog();
                        dialogDestination.RootFolder = System.Environment.SpecialFolder.Desktop;
                        dialogDestination.SelectedPath = bdPathDestination;
                        System.Windows.Forms.DialogResult resultDestination = dialogDestination.ShowDialog();
                        if (resultDestination == System.Windows.Forms.DialogResult.OK || resultDestination == System.Windows.Forms.DialogResult.Yes)
                        {
                            bdPathDestination = dialogDestination.SelectedPath;
                        }
                        break;
                }
            }
        }

        #endregion

        #region control process manager
        /// <summary>
        /// Marks the screen busy and starts the first asynchronous step for the current mode; the
        /// completion handlers continue the chain and clear IsBusy. An unhandled mode clears IsBusy
        /// at once.
        /// </summary>
        private void StartOperation(object param)
        {
            this.IsBusy = true;
            switch (this.openDialogTypeSelected)
            {
                case OpenDialogType.Zip:
                    this.SendStreamZip(bdPathZip);
                    break;
                case OpenDialogType.SourceFolder:
                    _importModel.RestoreRemoteBcpFolder();
                    break;
                case OpenDialogType.DestinationFolder:
                case OpenDialogType.AutomaticDestinationFolder:
                    _exportModel.GetTableListAsync();
                    break;
                default:
                    this.IsBusy = false;
                    break;
            }


        }

        private bool CanStart
        {
            get
            {
                // True when the current mode has a non-blank path. For zip the path must also end
                // in .zip after trimming and lower-casing, so a folder path keeps Start disabled.
                return (this.openDialogTypeSelected == OpenDialogType.DestinationFolder && !string.IsNullOrWhiteSpace(bdPathDestination)
                        || this.openDialogTypeSelected == OpenDialogType.SourceFolder && !string.IsNullOrWhiteSpace(bdPathSource)
                        || this.openDialogTypeSelected == OpenDialogType.Zip && !string.IsNullOrWhiteSpace(bdPathZip) && bdPathZip.Trim().ToLower().EndsWith(".zip"));
            }
        }
        #endregion

        #region send data
        /// <summary>
        /// First step of the zip import: reads the file into memory and passes the bytes to
        /// SetImportZipAsync. Progress goes to 10, 20, then 30 inside the conversion. A missing
        /// file or a read error ends the run with the import error label.
        /// </summary>
        private void SendStreamZip(string bdPath)
        {
            if (File.Exists(bdPath))
            {
                try
                {
                    this.ProgressValue = 10;
                    Stream flussoZip = new StreamReader(bdPath).BaseStream;
                    this.ProgressValue = 20;
                    _importModel.SetImportZipAsync(ConvertStreamToByteArray(flussoZip));
                }
                catch (Exception ex)
                {
                    Session.Instance.GoLog.Trace(this, ex);
                    this.ProgressValue = 0;
                    this.OperationLabel = LocRM.GetString("ImportError");
                    this.IsBusy = false;
                }
            }
            else
            {
                this.OperationLabel = LocRM.GetString("ImportError");
                this.IsBusy = false;
            }
           
        }
        #endregion

        #region utilities
        /// <summary>
        /// Copies the stream into a MemoryStream in 1024-byte chunks until Read returns 0, then
        /// returns the collected bytes. It also sets progress to 30 and the send label built from
        /// bdPathZip, whichever file was read.
        /// </summary>
        private byte[] ConvertStreamToByteArray(Stream str)
        {
            MemoryStream ms = new MemoryStream();
            byte[] buffer = new byte[1024];
            int read;
            while ((read = str.Read(buffer, 0, buffer.Length)) > 0)
            {
                ms.Write(buffer, 0, read);
            }

            this.ProgressValue = 30;
            this.OperationLabel = string.Format(LocRM.GetString("MsgSendFile"), bdPathZip);

            return ms.ToArray();
        }   
        #endregion


        #region properties      

        /// <summary>
        /// Folder dialogs are available only in folder mode and the zip dialog only in zip mode,
        /// and neither while busy.
        /// </summary>
        public bool CanOpenDialogFolder
        {
            get
            {
                return (!IsBusy && !IsZipBackup);
            }
        }

        public bool CanOpenDialogZip
        {
            get
            {
                return (!IsBusy && IsZipBackup);
            }
        }

       
        /// <summary>
        /// Each path setter notifies the view and refreshes the commands, because CanStart depends
        /// on the path.
        /// </summary>
        public string bdPathZip
        {
            get
            {
                return this.pathZip;
            }
            set
            {
                this.pathZip = value;
                OnPropertyChanged("bdPathZip");
                this.RefreshViewModelCommandsConditioned();
            }
        }

        public string bdPathSource
        {
            get
            {
                return this.pathSource;
            }
            set
            {
                this.pathSource = value;
                OnPropertyChanged("bdPathSource");
                this.RefreshViewModelCommandsConditioned();
            }
        }


        public string bdPathDestination
        {
            get
            {
                return this.pathDestination;
            }
            set
            {
                this.pathDestination = value;
                OnPropertyChanged("bdPathDestination");
                this.RefreshViewModelCommandsConditioned();
            }
        }
        


        /// <summary>
        /// GrpImportaDatiUtente marks the import screen; any other value is treated as the save
        /// screen.
        /// </summary>
        public string bdIntestazione
        {
            get
            {
                return this.intestazione;
            }
            set
            {
                this.intestazione = value;
                OnPropertyChanged("bdIntestazione");
            }
        }


        /// <summary>
        /// Label and progress have private setters and change only as this class moves through an
        /// operation.
        /// </summary>
        public string OperationLabel
        {
            get
            {
                return this.operation;
            }
            private set
            {
                this.operation = value;
                OnPropertyChanged("OperationLabel");
            }
        }


        public double ProgressValue
        {
            get
            {
                return this.progressValue;
            }
            private set
            {
                this.progressValue = value;
                OnPropertyChanged("ProgressValue");
            }
        }

        /// <summary>
        /// Turned on by every IsZipBackup change and off after a successful import or save.
        /// </summary>
        public bool bdEnabledAvvia
        {
            get
            {
                return this.enabledAvvia;
            }
            private set
            {
                this.enabledAvvia = value;
                OnPropertyChanged("bdEnabledAvvia");
            }
        }
     
        #endregion
        #endregion


        #region Label and help
        public override string GetLabel()
        {
            // Label, nav bar text and help page all choose import or save by comparing the header
            // tag with GrpImportaDatiUtente.
            return LocRM.GetString(bdIntestazione.Equals("GrpImportaDatiUtente") ? "mnuFileImportaDatiUtente": "mnuFileSalvaDatiUtente");
        }
        
        public override void SetLabelNavBar()
        {
            this.LabelNavBar = LocRM.GetString(bdIntestazione.Equals("GrpImportaDatiUtente") ? "mnuFileImportaDatiUtente" : "mnuFileSalvaDatiUtente");
        }

        public override string GetHelpReference()
        {
            return bdIntestazione.Equals("GrpImportaDatiUtente") ? "Importadatiutente.htm" : "Salvadatiutente.htm";
        }
        #endregion

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        #region private methods
        /// <summary>
        /// Built when the last table finishes and read again when the download completes, to name
        /// the saved file.
        /// </summary>
        private string backupFileName;

        /// <summary>
        /// Runs after each table's files are generated and adds stepProgress per table. After the
        /// last table it builds the zip name from a fixed prefix and the current time as
        /// yyyyMMdd_HHmmss, then starts the download at 90.
        /// </summary>
        void _exportModel_OnGenerateFilesForTableCompleted(object sender, EventArgs e)
        {
            index++;
            if(index<listaTables.Length)
            {
                ProgressValue += stepProgress;
                generaFilesForTable();
            }
            else
            {
                backupFileName = "Backup_GO2010_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".zip";
                OperationLabel = "Download file " + backupFileName;
                ProgressValue = 90;
                _exportModel.DownloadExportZipAsync(backupFileName);
            }
        }

        /// <summary>
        /// First export step. It stores the table names and generates files for one table at a
        /// time, starting at index 0; a null or empty list ends the run. With 8 tables each step
        /// adds 10, going from 10 to 80, and the download then sets 90.
        /// </summary>
        void _exportModel_OnGetTableListCompleted(string[] data)
        {
            listaTables = data;
            index = 0;
            if (listaTables != null && listaTables.Length > 0)
            {
                stepProgress = 80.0/(double)listaTables.Length;
                generaFilesForTable();
                ProgressValue = 10;
                
            }
            else
            {
                ProgressValue = 0;
                OperationLabel = "";
                IsBusy = false;
            }
        }

        /// <summary>
        /// Works on listaTables[index] only; the next table is requested from the completion
        /// handler.
        /// </summary>
        private void generaFilesForTable()
        {
            OperationLabel = "Process table " + listaTables[index] + "...";
            _exportModel.GenerateFilesForTableAsync(listaTables[index]);
        }

        // download e salvataggio
        private void _exportModel_OnGetExportZipCompleted(object sender, StreamEventArgs sea)
        {
            // Writes the downloaded bytes to bdPathDestination under backupFileName. In automatic
            // mode with a listener, CloseApplication is queued on the dispatcher at Send priority
            // and the busy state is left as it is. Otherwise the user is told and the screen is
            // reset.
            Util.SaveFile(sea.Data, Path.Combine(bdPathDestination,backupFileName));
            ProgressValue = 100;
            if(openDialogTypeSelected== OpenDialogType.AutomaticDestinationFolder && this.CloseApplication != null)
            {
                Dispatcher.BeginInvoke(this.CloseApplication, DispatcherPriority.Send, new object[] { this, EventArgs.Empty });
            }
            else
            {
                ShowMessage(LocRM.GetString("SaveCompleted"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                ProgressValue = 0;
                OperationLabel = "";
                IsBusy = false;
                bdEnabledAvvia = false;
            }
        }
        
        
        #endregion
    }
}
