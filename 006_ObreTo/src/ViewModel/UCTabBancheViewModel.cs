/*
 * Backs a tab that lists bank records (DatiBanca) in a filterable grid and edits one record at a
 * time through a form. LoadDataFromInput reads the caller's flags and preselected id, then Init
 * starts two asynchronous loads: banks and municipalities. Each completion handler calls
 * CheckInitCompleted, and the shared counter semaforo reaches zero only when both have finished.
 * The Edit* properties write into a separate buffer, recToEdit, so grid rows are not touched until
 * SaveRecord calls AddNew or Update and copies the result back. DeleteRecord asks for confirmation
 * before deleting, and SelOperation closes the control, returning the selection and the list in a
 * dictionary.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DataGridFilterLibrary.Querying;
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Service;
using ObreTo.Utilities;
using System.Collections.Generic;
#endregion

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Grid rows are held in PbListaGrid and the selected row in PbRecScelto. recordInCorso, when
    /// not null, is the existing row being edited, and it decides whether saving inserts or
    /// updates.
    /// </summary>
    public class UCTabBancheViewModel : UserControlTabAbstractViewModel
    {
        #region Private Variable

        /// <summary>
        /// Returned by GetModuleCode.
        /// </summary>
        public const string MODULE_CODE = "mnuBanche";
        /// <summary>
        /// The REF_* constants are dictionary keys: SelOperation uses them for the values it
        /// returns, and LoadDataFromInput uses them to read InputArguments.
        /// </summary>
        public const string REF_BANCHE_LIST = "ListaBanche";
        public const string REF_BANCA_SELECTED = "BancaSelected";
        /// <summary>
        /// LoadDataFromInput casts the value under this key straight to int, so the caller must
        /// pass a boxed int.
        /// </summary>
        public const string REF_ID_BANCA_SELECTED = "IdBancaSelected";
        /// <summary>
        /// On input only the presence of this key and REF_IS_FORNITORE matters, not their values;
        /// on output SelOperation stores true under the matching key.
        /// </summary>
        public const string REF_IS_CLIENTE = "Cliente";
        public const string REF_IS_FORNITORE = "Fornitore";

        /// <summary>
        /// The grid row chosen for editing. Null means the next SaveRecord inserts a new bank
        /// instead of updating one.
        /// </summary>
        private DatiBanca recordInCorso;
        /// <summary>
        /// Buffer that every Edit* property reads and writes. EditRecord fills it as a new object
        /// copied from the row, so typing never changes the grid row directly.
        /// </summary>
        private DatiBanca recToEdit;
        private Model.BancheModel model;        
        private List<Comune> comuneList;
        private Comune comuneSel;
        /// <summary>
        /// Id of the bank to select once loading ends; 0 or less means no preselection.
        /// </summary>
        int idSelected;
        #endregion

        #region Public variables
        /// <summary>
        /// Raised only by EmptyComune, with a null argument.
        /// </summary>
        public event GenericEventHandler ResetComuneText;

        public delegate void HandlerComuneComplete(ComuneEventArgs ae);

        public delegate void NewEventHandler(object sender);

        #endregion

        #region Public Commands
        /// <summary>
        /// Runs SelectionComuneChangedOperation with the command parameter.
        /// </summary>
        public ActiveCommand SelectionComuneChangedCommand
        {
            get;
            set;
        }

        /// <summary>
        /// Runs CheckComuneValue with the command parameter, which is expected to be the
        /// AutoCompleteBox.
        /// </summary>
        public ActiveCommand SelectionComuneChangedCommand2
        {
            get;
            set;
        }


        #endregion 

        #region Public Methods

        #endregion 

        #region Constructor
        /// <summary>
        /// Models are created and subscribed here, but no data is requested: loading starts only
        /// when LoadDataFromInput calls Init. SvuotaCampi runs before InitDelegateCommand, so the
        /// form buffer exists before the commands are set up.
        /// </summary>
        public UCTabBancheViewModel()
        {
           
            InitModels();
          
            SelectionComuneChangedCommand = new ActiveCommand(SelectionComuneChangedOperation);
            SelectionComuneChangedCommand2 = new ActiveCommand(CheckComuneValue);

            SvuotaCampi();
            InitDelegateCommand();

            Validator.Enabled = false;
        }
        #endregion

        #region Base Implementation

        /// <summary>
        /// The setter moves the FilteringFinished subscription from the old controller to the new
        /// one, so a replaced controller no longer triggers BaseFilteringFinished.
        /// </summary>
        public DataGridFilterLibrary.Querying.QueryController QueryControllerBanche
        {
            get
            {
                return queryControllerBanche;
            }
            set
            {
                if (queryControllerBanche != null)
                        queryControllerBanche.FilteringFinished -= BaseFilteringFinished;

                queryControllerBanche = value;

                if (queryControllerBanche != null)
                        queryControllerBanche.FilteringFinished += BaseFilteringFinished;

                OnPropertyChanged("QueryControllerBanche");
            }
        }
        

        private DataGridFilterLibrary.Querying.QueryController queryControllerBanche;

        /// <summary>
        /// The completion handlers are attached before Init issues any GetElencoAsync call, so no
        /// result can arrive without a listener.
        /// </summary>
        public override void InitModels()
        {
            model = new Model.BancheModel();
            model.OnGetElencoCompleted += model_OnGetElencoCompleted;            
            _comuniModel = new Model.ComuniModel();
            _comuniModel.OnGetElencoCompleted += _comuneModel_OnGetElencoCompleted;

            AddBaseModel(model);
            AddBaseModel(_comuniModel);

            base.InitModels();
           
        }

        /// <summary>
        /// The counter is set to 2, one for each request issued below. It is assigned before either
        /// request starts, so a quick completion cannot decrement a stale value.
        /// </summary>
        public override void Init()
        {
            QueryControllerBanche = new QueryController(); 

            IsBusy = true;
            semaforo = 2;
            model.GetElencoAsync("", "", "", "", "");
            _comuniModel.GetElencoAsync("", "", "");
        }

        protected override void RefreshViewModelCommandsConditioned()
        {            
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {            
        }
       

        /// <summary>
        /// Check dell'init di OGNI model
        /// </summary>
        protected override void CheckInitCompleted()
        {
            // Each completion handler decrements the counter once, and Interlocked keeps it
            // correct if they run on different threads. Example: the first completion takes 2 to 1
            // and does nothing; the second takes 1 to 0 and finishes the load.
            if (Interlocked.Decrement(ref semaforo) == 0)
            {
                if (idSelected > 0)
                {
                    // Selection is handed to the dispatcher at Send priority; IsBusy stays true
                    // until CompleteLoad runs there.
                    Dispatcher.BeginInvoke(new GenericEventHandler(CompleteLoad), DispatcherPriority.Send, new object[] { null });                    
                }
                else
                {
                    IsBusy = false;
                }
            }
        }

        /// <summary>
        /// The argument is unused; it only matches the GenericEventHandler signature. If no loaded
        /// bank has idSelected, busy is still cleared and nothing is selected.
        /// </summary>
        private void CompleteLoad(object o)
        {
            IsBusy = false;
            if (PbListaGrid != null && PbListaGrid.Any())
            {
                DatiBanca banca = PbListaGrid.FirstOrDefault(a => a.IdBanca == idSelected);
                if (banca != null)
                    PbRecScelto = banca;
            }
        }
        /// <summary>
        /// The subscription is removed and the controller disposed before the base class closes the
        /// control.
        /// </summary>
        public override void Close()
        {
            if (queryControllerBanche != null)
            {
                queryControllerBanche.FilteringFinished -= BaseFilteringFinished;
                queryControllerBanche.Dispose();
            }

            base.Close();
        }

        /// <summary>
        /// bIsCliente is tested first, so if both flags were passed only the Cliente key is
        /// returned.
        /// </summary>
        protected override void SelOperation()
        {

            if(bIsCliente)
                CloseUserControl(new Dictionary<string, object>() { { REF_BANCA_SELECTED, PbRecScelto }, { REF_BANCHE_LIST, PbListaGrid },{REF_IS_CLIENTE, bIsCliente}});
            else if(bIsFornitore)
                CloseUserControl(new Dictionary<string, object>() { { REF_BANCA_SELECTED, PbRecScelto }, { REF_BANCHE_LIST, PbListaGrid }, { REF_IS_FORNITORE, bIsFornitore } });
            else
                CloseUserControl(new Dictionary<string, object>() { { REF_BANCA_SELECTED, PbRecScelto }, { REF_BANCHE_LIST, PbListaGrid } });
        }

        /// <summary>
        /// The received list is wrapped in a new ObservableCollection, so the grid gets a fresh
        /// collection and a PbListaGrid change notification.
        /// </summary>
        private void model_OnGetElencoCompleted(object sender, DatiBancaEventArgs pe)
        {
            PbListaGrid = new ObservableCollection<DatiBanca>(pe.Elenco);            
            CheckInitCompleted();
        }

        /// <summary>
        /// Detaches both completion handlers before the base class destroys the models.
        /// </summary>
        public override  void DestroyModels()
        {            
            _comuniModel.OnGetElencoCompleted -= _comuneModel_OnGetElencoCompleted;
            model.OnGetElencoCompleted -= model_OnGetElencoCompleted;
            base.DestroyModels();
        }

        public override string GetLabel()
        {
                 return GetLabel("UCTabBanche");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabelNavBar("UCTabBanche");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        } 
       
        /// <summary>
        /// A new buffer with IdBanca 0 replaces the old one before the Edit* setters write empty
        /// strings, so the record previously being edited is left as it was. Setting bdComuneSel to
        /// null also clears city and postal code. recordInCorso and PbRecScelto are nulled, which
        /// makes the next save an insert and clears the grid selection.
        /// </summary>
        protected override void SvuotaCampi()
        {
            Validator.Enabled = false;
            recToEdit = null;
            recToEdit = new DatiBanca() { IdBanca = 0 };
            bdComuneSel = null;
                        
            EditDesBan = "";
            EditAgeBan = "";            
            EditAbiBan = "";
            EditCabBan = "";
            EditCinBan = "";
            EditIndBan = "";            
            EditCitAge = "";
           
            seEditRecord = false;
            seNewRecord = false;
            
            OnPropertyChanged("OkEditCodice");
            OnPropertyChanged("OkEditCampi");
            OnPropertyChanged("CanUndo");
            OnPropertyChanged("bdComuneSel");

            comuneInserito = string.Empty;
            recordInCorso = null;
            PbRecScelto = null;

        }

        /// <summary>
        /// Both flags are recomputed from key presence on every call, but idSelected is only
        /// overwritten when its key exists. Init runs last, so idSelected is already known when
        /// CheckInitCompleted looks at it.
        /// </summary>
        protected override void LoadDataFromInput()
        {
            bIsCliente = InputArguments.ContainsKey(REF_IS_CLIENTE);
            bIsFornitore = InputArguments.ContainsKey(REF_IS_FORNITORE);
            if (InputArguments.ContainsKey(REF_ID_BANCA_SELECTED))
                idSelected = (int) InputArguments[REF_ID_BANCA_SELECTED];

            Init();
        }

        #endregion


        #region "Stati Request di variazione"

        public List<Comune> bdComuniList
        {
            get { return comuneList; }
            set
            {
                comuneList = value;
                OnPropertyChanged("bdComuniList");
            }
        }

        /// <summary>
        /// Selecting a municipality also sets the typed text bdComune and fills the agency city and
        /// postal code from it; null clears all three.
        /// </summary>
        public Comune bdComuneSel
        {
            get { return comuneSel; }
            set
            {
                bdComune = value != null ? value.ComuneCitta : "";
                comuneSel = value;
                if(comuneSel != null)
                {
                    EditCitAge = comuneSel.ComuneCitta;
                    EditCAPAge = comuneSel.CodicePostale;
                }
                else
                {
                    EditCitAge =  string.Empty;
                    EditCAPAge = string.Empty;
                }
                 OnPropertyChanged("bdComuneSel");
                 OnPropertyChanged("EditCitAge");
                 OnPropertyChanged("EditCAPAge");
            }
        }

        private string comune = "";

        public string bdComune
        {
            get { return comune; }
            set
            {
                comune = value;
                OnPropertyChanged("bdComune");
            }
        }

        private Model.ComuniModel _comuniModel;
        

        /// <summary>
        /// The finally block makes CheckInitCompleted run even if assigning the list throws, so the
        /// counter can still reach zero.
        /// </summary>
        private void _comuneModel_OnGetElencoCompleted(object sender, ComuneEventArgs ae)
        {
            try
            {             
                bdComuniList = ae.Elenco;
            }
            finally
            {
                CheckInitCompleted();
            }
        }

        private string comuneInserito = string.Empty;

        /// <summary>
        /// A null parameter is ignored and the previous selection stays; a parameter that is not a
        /// Comune becomes null through the as cast and clears the selection.
        /// </summary>
        public void SelectionComuneChangedOperation(object param)
        {
            if (param != null)
                bdComuneSel = param as Comune;
               
        }

        /// <summary>
        /// Blank or missing box text clears the selection, the postal code and the box itself.
        /// Otherwise the trimmed text is kept in comuneInserito, which SaveRecord checks against
        /// the city that was actually selected.
        /// </summary>
        public void CheckComuneValue(object param)
        {
            if (param == null)
            {
                bdComuneSel = null;
                EditCAPAge = string.Empty;
            }
            else
            {
                AutoCompleteBox comboBox = param as AutoCompleteBox;

                if (comboBox == null || string.IsNullOrWhiteSpace(comboBox.Text))
                {
                    bdComuneSel = null;
                    EditCAPAge = string.Empty;
                    if (comboBox != null)
                        comboBox.Text = string.Empty;
                }
                else
                {
                    if (!string.IsNullOrEmpty(comboBox.Text))                                        
                        comuneInserito = comboBox.Text.Trim();
                }
            }
        }

        #endregion


        #region Proprietà visibilità Controlli

        /// <summary>
        /// Reads and writes the buffer's id directly.
        /// </summary>
        public int EditIdRec
        {
            get
            {
                return recToEdit.IdBanca;
            }
            set
            {
                recToEdit.IdBanca = value;                
            }

        }

        /// <summary>
        /// Every validated Edit* setter follows the same pattern: it creates the buffer if missing,
        /// samples AreFieldOk before the change, and calls RefreshDelegateCommand only when
        /// validity flips. This avoids refreshing the commands on every keystroke.
        /// </summary>
        [Required(ErrorMessage = "ruleBancaRequired")] 
        public string EditDesBan
        {
            get
            {
                if(recToEdit == null)
                    recToEdit = new DatiBanca();
                return recToEdit.BancaDesc;
            }
            set
            {
                if(recToEdit == null)
                    recToEdit = new DatiBanca();

                var b = recToEdit.AreFieldOk;

                recToEdit.BancaDesc = value;
                OnPropertyChanged("EditDesBan");

                if (b != recToEdit.AreFieldOk)
                    RefreshDelegateCommand();
            }
        }

        [Required(ErrorMessage="ruleAgenziaRequired")] 
        public string EditAgeBan
        {
            get
            {
                if (recToEdit == null)
                    recToEdit = new DatiBanca();
                return recToEdit.BancaAgenz;
            }
            set
            {
                if (recToEdit == null)
                    recToEdit = new DatiBanca();

                var b = recToEdit.AreFieldOk;

                recToEdit.BancaAgenz = value;
                OnPropertyChanged("EditAgeBan");

                if (b != recToEdit.AreFieldOk)
                    RefreshDelegateCommand();
            }
        }

        /// <summary>
        /// RegularExpressionAttribute requires the pattern to match the whole value, so "12345"
        /// passes while "1234" or "123456" fails. An empty value passes the pattern and is caught
        /// by Required.
        /// </summary>
        [Required(ErrorMessage = "ruleAbiLenght")]
        [RegularExpression(@"\d{5}", ErrorMessage = "ruleAbiLenght")]
        public string EditAbiBan
        {
            get
            {
                if (recToEdit == null)
                    recToEdit = new DatiBanca();
                return recToEdit.BancaAbi;
            }
            set
            {
                if (recToEdit == null)
                    recToEdit = new DatiBanca();

                var b = recToEdit.AreFieldOk;

                recToEdit.BancaAbi = value;
                OnPropertyChanged("EditAbiBan");

                if (b != recToEdit.AreFieldOk)
                    RefreshDelegateCommand();
            }
        } 

        [Required(ErrorMessage = "ruleCabLenght")]
        [RegularExpression(@"\d{5}", ErrorMessage = "ruleCabLenght")]
        public string EditCabBan
        {
            get
            {
                if (recToEdit == null)
                    recToEdit = new DatiBanca();
                return recToEdit.BancaCab;
            }
            set
            {
                if (recToEdit == null)
                    recToEdit = new DatiBanca();

                var b = recToEdit.AreFieldOk;

                recToEdit.BancaCab = value;
                OnPropertyChanged("EditCabBan");

                if (b != recToEdit.AreFieldOk)
                    RefreshDelegateCommand();
            }
        }

        
        /// <summary>
        /// Unvalidated field: changing it never refreshes the commands.
        /// </summary>
        public string EditCinBan
        {
            get
            {
                if (recToEdit == null)
                    recToEdit = new DatiBanca();
                return recToEdit.BancaCin;
            }
            set
            {
                if (recToEdit == null)
                    recToEdit = new DatiBanca();

                recToEdit.BancaCin = value;
                OnPropertyChanged("EditCinBan");
            }
        }

        
        /// <summary>
        /// Unvalidated field, like EditCinBan.
        /// </summary>
        public string EditIndBan
        {
            get
            {
                if (recToEdit == null)
                    recToEdit = new DatiBanca();
                return recToEdit.BancaIndir;
            }
            set
            {
                if (recToEdit == null)
                    recToEdit = new DatiBanca();
                recToEdit.BancaIndir = value;
                OnPropertyChanged("EditIndBan");
            }
        }

        /// <summary>
        /// Also written by the bdComuneSel setter and by CheckComuneValue when the municipality is
        /// cleared.
        /// </summary>
        [Required(ErrorMessage = "ruleCapMaxLenght")]
        public string EditCAPAge
        {
            get
            {
                if (recToEdit == null)
                    recToEdit = new DatiBanca();
                return recToEdit.BancaCapAge;
            }
            set
            {
                if (recToEdit == null)
                    recToEdit = new DatiBanca();

                var b = recToEdit.AreFieldOk;

                recToEdit.BancaCapAge = value;
                OnPropertyChanged("EditCAPAge");

                if (b != recToEdit.AreFieldOk)
                    RefreshDelegateCommand();
            }
        }

       
        /// <summary>
        /// Normally filled from the selected municipality; SaveRecord compares this value with
        /// comuneInserito.
        /// </summary>
        public string EditCitAge
        {
            get
            {
                if (recToEdit == null)
                    recToEdit = new DatiBanca();
                return recToEdit.BancaCittaAge;
            }
            set
            {
                if (recToEdit == null)
                    recToEdit = new DatiBanca();
                recToEdit.BancaCittaAge = value;
                OnPropertyChanged("EditCitAge");
            }
        }        

        /// <summary>
        /// Keeps the base class's SelectedItemInGrid equal to this selection.
        /// </summary>
        public DatiBanca PbRecScelto
        {
            get { return pbRecScelto; }
            set
            {
                pbRecScelto = value;
                SelectedItemInGrid = value;
                OnPropertyChanged("PbRecScelto");                
            } 
        }

        public ObservableCollection<DatiBanca> PbListaGrid
        {
            get { return pbListaGrid; }
            set
            {
                pbListaGrid = value;
                OnPropertyChanged("PbListaGrid");
            }
        }

        private DatiBanca pbRecScelto;
        private ObservableCollection<DatiBanca> pbListaGrid;

        /// <summary>
        /// Indica se cercare come clienti o fornitori
        /// </summary>
        private bool bIsCliente;
        private bool bIsFornitore;

        #endregion Proprietà visibilità Controlli

        #region Property utilizzate in early binding nella View UCTabBancheView.xaml


        /// <summary>
        /// Editing is offered only with a row selected and no edit already in progress.
        /// </summary>
        public override bool CanModify
        {
            get { return base.CanModify && pbRecScelto != null && !seEditRecord; }
        }

        public override bool CanPrint
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Saving also needs the buffer to report AreFieldOk; a null buffer blocks it.
        /// </summary>
        public override bool CanSave
        {
            get
            {
                var b = recToEdit != null;
                if (b)
                    b = recToEdit.AreFieldOk;
                return base.CanSave && b;
            }
        }
        
        /// <summary>
        /// True once the query controller holds a filtered collection.
        /// </summary>
        public override bool CanClearSearch
        {
            get { return QueryControllerBanche.FilteredCollection != null;}
        }

        public override bool CanSearch
        {
            get { return false; }
        }

        /// <summary>
        /// Delete can target either the selected grid row or the record being edited.
        /// </summary>
        public override bool CanDelete
        {
            get { return base.CanDelete && (pbRecScelto != null || recordInCorso != null); }
        }

        #endregion

        #region Command Method - Part D - Metodi eseguiti dai comandi command nelle rispettive View

        /// <summary>
        /// SvuotaCampi leaves recordInCorso null, so the next save inserts; validation is switched
        /// on only after the fields have been emptied.
        /// </summary>
        public override void NewRecord()
        {
            SvuotaCampi();
            
            seEditRecord = false;
            seNewRecord = true;
            
            OnPropertyChanged("OkEditCodice");
            OnPropertyChanged("OkEditCampi");
            OnPropertyChanged("CanUndo");
            Validator.Enabled = true;
        }

        /// <summary>
        /// The row's values go into a fresh buffer that keeps the same id, so the grid row changes
        /// only after a successful Update. The municipality is then looked up by the uppercase city
        /// with a case-sensitive Equals, e.g. "Torino" matches only an entry stored as "TORINO". If
        /// no entry matches, bdComuneSel becomes null, which also empties EditCitAge and
        /// EditCAPAge.
        /// </summary>
        public override void EditRecord()
        {
            if (pbRecScelto != null)
            {
                recordInCorso = pbRecScelto;
                recToEdit = new DatiBanca() { IdBanca = recordInCorso.IdBanca };

                EditDesBan = recordInCorso.BancaDesc;
                EditAgeBan = recordInCorso.BancaAgenz;
                EditAbiBan = recordInCorso.BancaAbi;
                EditCabBan = recordInCorso.BancaCab;
                EditCinBan = recordInCorso.BancaCin;
                EditIndBan = recordInCorso.BancaIndir;
                EditCAPAge = recordInCorso.BancaCapAge;
                EditCitAge = recordInCorso.BancaCittaAge;

                if (!string.IsNullOrEmpty(EditCitAge))
                    bdComuneSel = bdComuniList.FirstOrDefault(a => a.ComuneCitta.Equals(EditCitAge.ToUpper()));
                
                seEditRecord = true;
                seNewRecord = false;

                OnPropertyChanged("OkEditCodice");
                OnPropertyChanged("OkEditCampi");
                OnPropertyChanged("CanUndo");

                OnPropertyChanged("bdComuneSel");
                Validator.Enabled = true;
            }
        }
        
        /// <summary>
        /// Only when a view has subscribed to ResetComuneText does this clear the box text and the
        /// selection; otherwise nothing changes.
        /// </summary>
        private void EmptyComune()
        {
            
            if (ResetComuneText != null)
            {
                ResetComuneText(null);
                bdComuneSel = null;
            }
        }

        /// <summary>
        /// If the user typed a municipality name that differs from the city of the selected entry,
        /// the save is refused. Example: typed "Roma", but the selected municipality set
        /// BancaCittaAge to something else, so the message is shown and the selection is cleared.
        /// The comparison is case-sensitive.
        /// </summary>
        public override void SaveRecord()
        {
            Validator.Enabled = false;
            if (!string.IsNullOrEmpty(comuneInserito) && !comuneInserito.Equals(recToEdit.BancaCittaAge)) 
            {
                ShowMessage(LocRM.GetString("errorSelectComune").Replace("|", Environment.NewLine),
                    MessageBoxButton.OK, MessageBoxImage.Hand);

               EmptyComune();
            }
            else
            {
                int nRet;
                if (recordInCorso == null)
                {
                    recToEdit.IdBanca = 0;
                    // AddNew's return value is used as the new id when positive, and the buffer
                    // itself then becomes the new grid row.
                    nRet = model.AddNew(recToEdit);
                    if (nRet > 0)
                    {
                        recToEdit.IdBanca = nRet;
                        PbListaGrid.Add(recToEdit);
                    }
                }
                else
                {
                    // On update, the values are copied field by field onto the existing grid row
                    // instead of replacing it, so references held by the grid stay valid.
                    nRet = model.Update(recToEdit);
                    if (nRet > 0)
                    {
                        var d = PbListaGrid.Where(b => b.IdBanca == recToEdit.IdBanca).FirstOrDefault();
                        if (d != null)
                        {
                            d.BancaAbi = recToEdit.BancaAbi;
                            d.BancaCab = recToEdit.BancaCab;
                            d.BancaDesc = recToEdit.BancaDesc;
                            d.BancaAgenz = recToEdit.BancaAgenz;
                            d.BancaCin = recToEdit.BancaCin;
                            d.BancaIndir = recToEdit.BancaIndir;
                            d.BancaCittaAge = recToEdit.BancaCittaAge;
                            d.BancaCapAge = recToEdit.BancaCapAge;
                        }
                    }
                }

                // Only a positive result resets the form. Zero or a negative value is turned into
                // a localized error through GetErrorMessage, with "|" replaced by line breaks.
                if (nRet > 0)
                {
                    SvuotaCampi();

                    if (seHaCercato)
                    {                        
                        FiltraRecord();
                    }
                }
                else
                {
                    ShowMessage(LocRM.GetString(Mivora.Common.CommonObject.Utils.GetErrorMessage(nRet)).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
        }

        /// <summary>
        /// Clears the grid filter through the query controller.
        /// </summary>
        public override void ClearFilter()
        {
            QueryControllerBanche.ClearFilter();
        }

        public override void FiltraRecord()
        {
        }


        /// <summary>
        /// While editing, the record in progress is deleted; otherwise the selected grid row is
        /// used. The deletion runs inside the dialog callback and only on Yes. A negative result
        /// shows an error, while zero or more removes the row and resets the form.
        /// </summary>
        public override void DeleteRecord()
        {
            Validator.Enabled = false;
            if ((recordInCorso == null || !seEditRecord) && pbRecScelto != null)
                recordInCorso = pbRecScelto;
            try
            {
                DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"),
                    MessageBoxButton.YesNo, MessageBoxImage.Question, result =>
                        {
                            if (result.Equals(MessageBoxResult.Yes))
                            {
                                int nRet = model.DeleteRecord(recordInCorso.IdBanca);
                                
                                if (nRet < 0)
                                {
                                    ShowMessage(
                                        LocRM.GetString(Mivora.Common.CommonObject.Utils.GetErrorMessage(nRet)).Replace("|",
                                                                                                                       Environment
                                                                                                                           .
                                                                                                                           NewLine),
                                        MessageBoxButton.OK, MessageBoxImage.Hand);
                                }
                                else
                                {
                                    PbListaGrid.Remove(recordInCorso);
                                    SvuotaCampi();

                                    if (seHaCercato)
                                    {                                       
                                        FiltraRecord();
                                    }
                                }
                            }
                        });
            }
            catch (Exception ex)
            {
                // Exceptions are written to the session log instead of being rethrown.
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        public override void PrintRecords()
        {
        }

        #endregion
    }
}
