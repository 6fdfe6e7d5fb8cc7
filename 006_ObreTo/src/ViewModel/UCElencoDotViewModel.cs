/*
 * View model of the screen that prints letters from Word .dot templates for a list of customer
 * records (Anagrafica) received as input. LoadDataFromInput stores that list and calls Init, which
 * starts two async loads: the vehicles linked to those records and the list of stored templates;
 * each handler ends with CheckInitCompleted, matching the counter of 2 set in Init. The user can
 * upload a local .dot (OpenDialogCommand, then OkCommand), delete the selected one, or print with
 * it; printing asks ElencoDotModel for a merged document, which comes back as a stream in
 * _modelElencoDot_OnGetStreamCompleted, is saved under the user's Documents folder and opened.
 * IsBusy is set when printing starts and cleared when the stream handler finishes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Mivora.Common.CommonObject;
using ObreTo.Utilities;
using ObreTo.Service;
using ObreTo.Model;
using ObreTo.Command;
using System.Collections.ObjectModel;
using System.IO;
using Microsoft.Win32;


namespace ObreTo.ViewModel
{
    public class UCElencoDotViewModel : UserControlAbstractViewModel
    {
        #region Campi

        /// <summary>
        /// Key looked up in InputArguments; its value must be a List&lt;Anagrafica&gt;, since
        /// LoadDataFromInput casts it directly.
        /// </summary>
        public const string REF_LIST = "ListaAnagrafiche2Print";
        public const string MODULE_CODE = "mnuMarketing";

        private ElencoDotModel _modelElencoDot;
        private VeicoloClienteModel _veicoloClienteModel;

        private ObservableCollection<FileDot> dotList;
        private FileDot dotSel;

        private List<Anagrafica> pbLista;
        private List<VeicoloCliente> pbListaAnag;

        private string message;
        private string fileDotName = "";

        private string htmlPreview;
        public DelegateCommand OpenDialogCommand { get; set; }
        #endregion

        #region Costruttori

        /// <summary>
        /// Models are created and subscribed before the commands are built, so the command
        /// predicates can already read the model-backed properties.
        /// </summary>
        public UCElencoDotViewModel()
        {
            InitModels();

            OpenDialogCommand = new DelegateCommand(o => OpendDialog(), o => CanOpenDialog);

            PrintCommand = new DelegateCommand(o => PrintRecords(), o => CanPrint);
            OkCommand = new DelegateCommand(o => SaveRecord(), o => CanSave);
            DeleteCommand = new DelegateCommand(o => DeleteRecord(), o => CanDelete);
        }
        #endregion

        #region Delegate Command Methods

        protected override void RefreshViewModelCommandsConditioned()
        {

        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
            ;
        }

        /// <summary>
        /// Each event subscribed here is removed again in DestroyModels; a change to one list must
        /// be made in the other.
        /// </summary>
        public override void InitModels()
        {
            _modelElencoDot = new ElencoDotModel();
            _veicoloClienteModel = new VeicoloClienteModel();
            
            _veicoloClienteModel.OnGetVeicoliClientiFromAnagCompleted += new VeicoloClienteModel.VeicoliClientiEventHandler(_veicoloClienteModel_OnGetVeicoliClientiFromAnagCompleted);
            _modelElencoDot.OnGetElencoDotCompleted += new ElencoDotModel.ElencoDotEventHandler(_modelElencoDot_OnGetElencoDotCompleted);
            _modelElencoDot.OnGetStreamCompleted += new ElencoDotModel.StreamEventHandler(_modelElencoDot_OnGetStreamCompleted);

            AddBaseModel(_veicoloClienteModel);
            AddBaseModel(_modelElencoDot);
            base.InitModels();
        }

        /// <summary>
        /// Runs when the model returns the merged document; nothing is written unless both the
        /// stream and a selected template exist, but the finally block still clears IsBusy, ending
        /// the busy state begun in PrintRecords.
        /// </summary>
        void _modelElencoDot_OnGetStreamCompleted(System.IO.Stream res)
        {
            try
            {
                var path = Path.Combine(
                                Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                                "Mivora", "Documents");
                // The template name is read before writing, so the server-side document removed
                // below is the one named after the template selected now.
                var df = bdDotSel != null ? bdDotSel.Name : string.Empty;
                if (res != null)
                {
                    if (!Directory.Exists(path))
                        Directory.CreateDirectory(path);
                    if (bdDotSel != null)
                    {
                        // The file name is the template name, an underscore-separated
                        // two-digit-year date and time stamp, and .doc, so repeated prints of one
                        // template do not overwrite each other.
                        var filePath = System.IO.Path.Combine(path, bdDotSel.Name + DateTime.Now.ToString("_yyMMdd_HHmmss") + ".doc");
                        var stream = new StreamWriter(filePath).BaseStream;
                        try
                        {
                            var buffer = new byte[8192];
                            int bytesRead;
                            // Copies the stream in 8 KB blocks until Read returns 0, so it does
                            // not need the stream's length.
                            while ((bytesRead = res.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                stream.Write(buffer, 0, bytesRead);
                            }
                        }
                        finally
                        {
                            stream.Close();
                        }
                        res.Close();
                        res.Dispose();

                        if (!df.Equals(string.Empty))
                            _modelElencoDot.RemoveDocAsync(df);
                        // tryOpenWord is posted to the UI dispatcher with the file path as sender,
                        // because this handler may run off the UI thread and bdMessage feeds
                        // bindings.
                        Dispatcher.BeginInvoke(new EventHandler(tryOpenWord),
                                System.Windows.Threading.DispatcherPriority.Send, filePath, EventArgs.Empty);
                    }
                }
            }
            finally
            {
                if (res != null)
                    res.Dispose();
                IsBusy = false;
            }
        }

        public string bdMessage
        {
            get { return message; }
            set
            {
                message = value;
                OnPropertyChanged("bdMessage");
            }
        }

        /// <summary>
        /// Expects the saved file path as sender; the document is opened through the shell's file
        /// association, and if that throws, the message tells the user where the file was created
        /// instead.
        /// </summary>
        void tryOpenWord(object sender, EventArgs e)
        {
            if (sender != null && sender is string)
            {
                try
                {
                    var docName = (string)sender;
                    if (File.Exists(docName))
                        System.Diagnostics.Process.Start(docName);
                    bdMessage = string.Empty;
                }
                catch(Exception ex)
                {
                    Session.Instance.GoLog.Trace(this, ex);
                    bdMessage = "Creato il documento: " + (string)sender;
                }
            }
            else
            {
                       
                bdMessage = "Errore nella creazione del documento!";
                     
            }
        }
        
        void _veicoloClienteModel_OnGetVeicoliClientiFromAnagCompleted(object sender, VeicoliClientiEventArgs ae)
        {
            PbListaAnag = ae.List;
            CheckInitCompleted();
        }
   
        /// <summary>
        /// Removing with a new delegate works because delegates with the same target and method
        /// compare equal, so the handlers added in InitModels are detached.
        /// </summary>
        public override void DestroyModels()
        {
            _veicoloClienteModel.OnGetVeicoliClientiFromAnagCompleted -= new VeicoloClienteModel.VeicoliClientiEventHandler(_veicoloClienteModel_OnGetVeicoliClientiFromAnagCompleted);
            _modelElencoDot.OnGetElencoDotCompleted -= new ElencoDotModel.ElencoDotEventHandler(_modelElencoDot_OnGetElencoDotCompleted);
            _modelElencoDot.OnGetStreamCompleted -= new ElencoDotModel.StreamEventHandler(_modelElencoDot_OnGetStreamCompleted);
            base.DestroyModels();
        }

        /// <summary>
        /// Only records the chosen path; the upload happens later in SaveRecord, once the
        /// bdFileDotName setter has refreshed CanSave.
        /// </summary>
        private void OpendDialog()
        {
           
                        OpenFileDialog op = new OpenFileDialog();
                      
                        op.DefaultExt = ".dot";
                        op.Filter = "Dot documents (.dot)|*.dot";
                        bool? result = op.ShowDialog();
                        if (result == true)
                        {
                            this.bdFileDotName = op.FileName;
                        }


        }
  

        /// <summary>
        /// Initializza la reportiera servendosi dei parametri passati tramite InputArguments.
        /// Viene osservato il completamento di ogni Task Asincrono il cui beneficiario
        /// contribuisce per una o più componenti della UserInterface.
        /// </summary>
        public override void Init()
        {
            // blocca l'interfaccia con il contatore busy all'interno dell'UserControlAbstract
            IsBusy = true;

            // semaforo di controllo all'interno della UserControlAbstract
            semaforo = 2;

            // init dell'orario di avvio del processo
            // utile per calcolo del tempo di esecuzione.
            // utilizzabile per debug.
            timestampTimer = DateTime.Now;

            // Uses PbLista, which LoadDataFromInput sets before calling Init; this result fills
            // PbListaAnag, used when printing with non-closure templates.
            _veicoloClienteModel.GetVeicoliClienteFromAnagraficheAsync(
                PbLista
            );

            // Second of the two loads counted by semaforo; it fills bdDotList through
            // _modelElencoDot_OnGetElencoDotCompleted.
            _modelElencoDot.GetElencoDot();
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        #endregion

        #region Properties

        public ObservableCollection<FileDot> bdDotList
        {
            get
            {
                return dotList;
            }
            set
            {
                dotList = value;
                OnPropertyChanged("bdDotList");
            }
        }

        /// <summary>
        /// The setter refreshes the base commands because CanPrint and CanDelete depend on a
        /// template being selected.
        /// </summary>
        public FileDot bdDotSel
        {
            get
            {

                return dotSel;
            }
            set
            {

                dotSel = value;
                OnPropertyChanged("bdDotSel");
                RefreshBaseDelegateCommands();
            }
        }

        /// <summary>
        /// The setter refreshes the base commands because CanSave needs this path to be non-empty;
        /// it starts as an empty string.
        /// </summary>
        public string bdFileDotName
        {
            get
            {
                return fileDotName;
            }
            set
            {
                fileDotName = value;
                OnPropertyChanged("bdFileDotName");
                RefreshBaseDelegateCommands();
            }
        }

        /// <summary>
        /// A failure assigning the list is only logged, and CheckInitCompleted is still called
        /// afterwards so the init counter reaches its end either way.
        /// </summary>
        void _modelElencoDot_OnGetElencoDotCompleted(object sender, ElencoDotEventArgs ae)
        {
            try
            {
                this.bdDotList = ae.Elenco;
            }
            catch (Exception eAsyn)
            {
                Session.Instance.GoLog.Trace(this, eAsyn);
            }
            CheckInitCompleted();
        }

        //LISTA SELEZIONE IN INPUT
        public List<Anagrafica> PbLista
        {
            get { return pbLista; }
            set
            {
                pbLista = value;
                OnPropertyChanged("PbLista");
            }
        }

        public List<VeicoloCliente> PbListaAnag
        {
            get { return pbListaAnag; }
            set
            {
                pbListaAnag = value;
                OnPropertyChanged("PbListaAnag");
            }
        }

        public string bdHtmlPreview
        {
            get { return htmlPreview; }
            set
            {
                htmlPreview = value;
                OnPropertyChanged("bdHtmlPreview");
            }
        }
        #endregion

        #region Delegates

        public delegate void HandlerElencoDotComplete(ElencoDotEventArgs ae);

        public delegate void HandlerFileDotComplete(FileDotEventArgs ae);
        #endregion

        #region CanExecute

        public bool CanOpenDialog
        {
            get
            {
                return true;
            }
        }
        public bool CanPrint
        {
            get
            {
                // Blocks a second print while a previous merged document is still awaited, as
                // IsBusy stays set until the stream handler ends.
                return !IsBusy && bdDotSel != null;
            }
        }

        public override bool CanSave
        {
            get { return base.CanSave && bdFileDotName != ""; }
        }
        public override bool CanDelete
        {
            get { return !IsBusy && bdDotSel != null; }
        }
        #endregion

        #region Execute
        /// <summary>
        /// Uploads the file under its bare name (FileInfo.Name drops the folder), then clears the
        /// path and reloads the template list; the stream is closed in finally once SaveFileDot has
        /// returned.
        /// </summary>
        public void SaveRecord()
        {
            Stream packageStreamReader = null;
            try
            {
                FileInfo info = new FileInfo(bdFileDotName);
                packageStreamReader = new StreamReader(bdFileDotName).BaseStream;
                _modelElencoDot.SaveFileDot(info.Name, packageStreamReader);

                ReloadCombo();
    
            }
            catch (Exception ae)
            {
                Session.Instance.GoLog.Trace(this, ae);
            }
            finally
            {
                if (packageStreamReader != null)
                {
                    packageStreamReader.Close();
                    packageStreamReader.Dispose();
                }
            }
        }
        /// <summary>
        /// Relies on CanDelete having checked that a template is selected; bdDotSel.Name is the key
        /// sent to the model.
        /// </summary>
        public void DeleteRecord()
        {
            _modelElencoDot.DeleteFileDot(bdDotSel.Name);

            ReloadCombo();
        }
        
            /// <summary>
            /// Clearing bdFileDotName disables the save command again through its setter before the
            /// list is requested anew.
            /// </summary>
            private void ReloadCombo()
            {
                bdFileDotName = "";
                _modelElencoDot.GetElencoDot();
            }
        
        /// <summary>
        /// Template names are compared exactly, so case or spacing differences send a template down
        /// the vehicle branch.
        /// </summary>
        public void PrintRecords()
        {
  
            if (bdDotSel != null)
            {
                try
                {
                    IsBusy = true;
                    bdMessage = string.Empty;
                    //SE NON DOT CHIUSURE --> PER VEICOLOCLIENTE OPPURE ANAGRAFICA
                    if (bdDotSel.Name != "chiusura ferie"
                        && bdDotSel.Name != "tagliando estivo"
                        && bdDotSel.Name != "tagliando invernale")
                    {
                        // Templates other than the three named ones are merged with the
                        // vehicle-customer list from the Init lookup.
                        _modelElencoDot.DotChiusureVeicoloClienteAsync(bdDotSel, PbListaAnag);
                    }
                    else
                    {
                        // The three named templates are merged with the input Anagrafica list
                        // directly.
                        _modelElencoDot.DotChiusureAsync(bdDotSel, PbLista);
                    }
                }
                catch(Exception ex)
                {
                    Session.Instance.GoLog.Trace(this, ex);
                }
            }
        }

        /// <summary>
        /// Init runs only when the list key is present; without it no load starts and IsBusy is
        /// never set.
        /// </summary>
        protected override void LoadDataFromInput()
        {
            if (this.InputArguments.ContainsKey(REF_LIST))
            {
                //LISTA SELEZIONE
                this.PbLista = (List<Anagrafica>)this.InputArguments[REF_LIST];
                Init();
            }
        }

        public override string GetLabel()
        {
            return LocRM.GetString("UCElencoDot");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("UCElencoDot");
        }
        #endregion
    }

}
