/*
 * Backs the options screen: option records loaded through OpzioniModel are kept in a dictionary
 * keyed by Opzione.Name, and each "bd" property reads or writes one record's string Value. Init
 * sets a countdown of five and starts the loads. Each completion passes through
 * CheckInitCompleted, and the call that reaches zero resolves the combo selections and queues the
 * first option panel, whose handler clears IsBusy. While not busy, any notification for a name
 * starting with "bd", or for ScaleInteger, sets IsChanged, which feeds CanSave. SaveRecordExecute
 * checks the comune and SMS texts, writes every record back through the model, copies them into
 * the session user and saves or removes the header image.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Threading;
using ObreTo.Command;
using ObreTo.Utilities;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Diagnostics;
using Mivora.Common.CommonObject;
using System.Windows.Documents;
using Microsoft.Win32;
using ObreTo.Service;
using ObreTo.Model;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// IsBusy, IsChanged, semaforo, Dispatcher, OkCommand and the command refresh helpers are
    /// inherited, since this class does not declare them. Most "bd" properties map one dictionary
    /// entry to one bindable value, so adding an option usually means adding one such property plus
    /// the control bound to it.
    /// </summary>
    public class UCOpzioniViewModel : UserControlAbstractViewModel
    {
        #region Field declaration
#pragma warning disable 67
        /// <summary>
        /// Raised by OptionRhightPanel with the view built for the chosen menu entry, so the
        /// subscriber can display it. It is invoked without a null check, so a handler must already
        /// be attached before the first option is selected.
        /// </summary>
        public event UserControlEventHandler ShowUserControl;
        /// <summary>
        /// Invoked with a null argument by EmptyComune when the text typed in the comune box does
        /// not match the comune stored in the record. The selection is cleared only when a handler
        /// is attached.
        /// </summary>
        public event GenericEventHandler ResetComuneText;
#pragma warning restore 67
        #endregion

        #region Costanti
        /// <summary>
        /// Returned by GetModuleCode to identify this screen to the base class.
        /// </summary>
        public const string MODULE_CODE = "mnuOptions";

        /// <summary>
        /// Key under which this view model is handed to every option panel that OptionRhightPanel
        /// creates, through inputParameter.
        /// </summary>
        public const string REF_OPZIONI_VIEWMODEL = "UCOpzioniViewModel";

        /// <summary>
        /// Fixed directory returned by bdDirectoryRtsWPos1 and joined with bdNomeFileRtsWPos1 in
        /// UpdatePathDirectory. It already ends with a backslash, so plain concatenation forms a
        /// valid path.
        /// </summary>
        private const string REF_DIRECTORY_RTSWSPOS1 = "C:\\ProgramData\\RTSWPOS1\\";

        /// <summary>
        /// Prefix of the RtsWPos1 file name; bdNomeFileRtsWPos1 appends the port key, so port "002"
        /// gives "Sr_Dati.002".
        /// </summary>
        private const string REF_PREFIX_NOME_FILE_RTSWSPOS1 = "Sr_Dati.";
        #endregion

        #region Fields
        /// <summary>
        /// Left-menu entries loaded in the constructor. The first entry is shown automatically once
        /// CheckInitCompleted finishes.
        /// </summary>
        private List<OptionItem> optionList;

        /// <summary>
        /// Central store of every option, keyed by Opzione.Name and replaced wholesale by
        /// model_OnGetElencoCompleted. Getters fall back to a default when a key is absent or its
        /// Value is null. Setters that index without a ContainsKey check need the key to have come
        /// from the loaded list. Setters that add a new Opzione first can create the record on
        /// first write, so it is saved by SaveRecordExecute.
        /// </summary>
        private Dictionary<String, Opzione> data = new Dictionary<String, Opzione>();

        /// <summary>
        /// Used as resource keys by loadFiltroDateDictionary. The entry at position i becomes key i
        /// + 1, so the third entry is stored as "3".
        /// </summary>
        private readonly string[] tipoFiltroDateName = new string[] { "Anno corrente", "Ultimi due anni", "Ultimi tre anni", "Ultimi quattro anni", "Ultimi cinque anni" };

        /// <summary>
        /// Filled by model_OnGetElencoLingueCompleted. It is searched for the culture of the
        /// session when the option records arrive.
        /// </summary>
        private ObservableCollection<Lingua> lingueList;
        /// <summary>
        /// Tax rate list loaded by _ivaModel. SelectIvaInList searches it by IdIva when
        /// initialisation completes.
        /// </summary>
        private List<Iva> ivaList;

        /// <summary>
        /// Single entry mapping REF_OPZIONI_VIEWMODEL to this instance; passed unchanged to every
        /// created option panel.
        /// </summary>
        private readonly Dictionary<string, object> inputParameter;

        #region property private
        private OpzioniModel model;

        /// <summary>
        /// Comune chosen in the autocomplete box. Its setter copies city, province and postal code
        /// into the stored records.
        /// </summary>
        private Comune comuneSel = null;
        /// <summary>
        /// Comuni list already filtered by OnGetElencoComuneCompleted.
        /// </summary>
        private List<Comune> comuneList;

        private HeaderModel _headerModel;
        private IvaModel _ivaModel;
        private ComuniModel _comuniModel;
        private LicenzaModel _licenzaModel;
        private ArubaModel _arubaModel;

        private Lingua langSel = null;
        private Iva percIvaSel = null;
        private string _headerImageSource;
        /// <summary>
        /// Header image waiting to be saved. It is set by a file pick, a delete or the initial
        /// load. Its IsChanged flag decides whether SaveRecordExecute saves or removes the file.
        /// </summary>
        private HeaderImage _image;
        private bool _isChangedImage;

        /// <summary>
        /// Directory and file name for the DITRON device, held only in memory and not in data.
        /// SetFieldsForRTDitron splits them out of ExportFullPathDirectory, and
        /// setPathDirectoryForDitron joins them back together.
        /// </summary>
        private string directoryDitron;
        private string nomeFileDitron;

        #region # Aruba #

        /// <summary>
        /// Choices for the older SMS platform. Key is the label shown and Value is the code stored
        /// in ArubaQualitaSMS, for example "h".
        /// </summary>
        private List<Coppia> arubaQualitaSMSList;
        /// <summary>
        /// Single choice offered when bdArubaNewPlatform2016 is on; its stored code is "N".
        /// </summary>
        private List<Coppia> arubaNewQualitaSMSList;
        private Coppia arubaQualitaSMSSel = null;
        /// <summary>
        /// Formatted credit text. Filled through bdArubaQualitaCredit by the credit check callback.
        /// </summary>
        private String arubaQualitaCredit;
        private String arubaCredenzialiInfo;
        /// <summary>
        /// Set by the bdArubaCredenzialiInfo setter: true when a non-blank credit value arrived,
        /// false otherwise.
        /// </summary>
        private Boolean IsAccountAruba;
        /// <summary>
        /// Becomes true once the SMS options panel has been opened. From then on, the credit check
        /// callback may show warnings. Nothing here resets it.
        /// </summary>
        private bool isShowPanelSmsAruba = false;

        #endregion

        #region # Attribute #

        /// <summary>
        /// Filled by model_OnGetRegimeFiscaleListCompleted. Each Pair Key is the code stored in
        /// RegimeFiscale.
        /// </summary>
        private List<Pair> regimeFiscaleList;
        private Pair regimeFiscaleSel = null;

        /// <summary>
        /// Built in the constructor with a blank first entry. An empty stored value therefore
        /// selects the blank row.
        /// </summary>
        private List<Pair> socioUnicoList;
        private Pair socioUnicoSel = null;

        private List<Pair> statoLiquidazioneList;
        private Pair statoLiquidazioneSel = null;

        /// <summary>
        /// Built once by loadFiltroDateDictionary. Keys "1" to "5" are written to FiltroDateRicDoc.
        /// </summary>
        private List<Coppia> filtroDateRicDocList;
        private Coppia filtroDateRicDocSel = null;

        /// <summary>
        /// Serial port choices. The Key ("001" to "004") is stored in PortaRtsWPos1 and appended to
        /// the RtsWPos1 file name.
        /// </summary>
        private List<Coppia> portaRtsWPos1List = new List<Coppia>()
        {
            new Coppia() {Key = "001", Value = "COM 1"},
            new Coppia() {Key = "002", Value = "COM 2"},
            new Coppia() {Key = "003", Value = "COM 3"},
            new Coppia() {Key = "004", Value = "COM 4"}
        };
        /// <summary>
        /// Starts null. The first assignment during initialisation therefore does not rebuild the
        /// export path (see the bdPortaRtsWPos1Sel setter).
        /// </summary>
        private Coppia portaRtsWPos1Sel = null;
        #endregion
        #endregion

        #region view

        /// <summary>
        /// The ActiveCommand instances take no can-execute predicate here. The DelegateCommand
        /// instances below are re-evaluated through RefreshViewModelCommandsConditioned.
        /// </summary>
        public ActiveCommand SelectedItemCommand { get; set; }
        public ActiveCommand SelectionComboChangedCommand { get; set; }
        public ActiveCommand HandleErrorCommand { get; set; }
        public ActiveCommand OpenUCTab_IvaCommand { get; set; }
        public ActiveCommand SelectionComuneChangedCommand { get; set; }
        public ActiveCommand SelectionComuneChangedCommand2 { get; set; }
        public ActiveCommand ResetScaleCommand { get; set; }

        /// <summary>
        /// Enabled only while CanVerifyCode holds for the license state kept in the session user.
        /// </summary>
        public DelegateCommand VerifyCodeCommand { get; set; }
        /// <summary>
        /// The three folder pickers are disabled while IsBusy is set. Two of them also depend on an
        /// option flag, see CanSetExportDirXmlInvoice and CanSetExportDirScontrinoTxt.
        /// </summary>
        public DelegateCommand OpenDialogBackupDestinationCommand { get; set; }
        public DelegateCommand OpenDialogExportDirXmlInvoiceCommand { get; set; }
        public DelegateCommand OpenDialogExportDirScontrinoTxtCommand { get; set; }

        public ActiveCommand OpenDialogImgCommand { get; set; }
        public ActiveCommand EditImgCommand { get; set; }
        public ActiveCommand DeleteImgCommand { get; set; }
        #endregion

        #endregion

        #region property
        /// <summary>
        /// Fractional zoom factor kept in the session, for example 1.25. Writing it applies at
        /// once. It does not set IsChanged, because the name lacks the "bd" prefix.
        /// SaveRecordExecute derives it from ScaleInteger.
        /// </summary>
        public double Scale
        {
            get
            {
                return ObreTo.Service.Session.Instance.Scale;
            }
            set
            {
                Session.Instance.Scale = value;
                OnPropertyChanged(nameof(Scale));
            }
        }
        /// <summary>
        /// Reads and writes the session render mode directly. A change applies without Save and
        /// does not set IsChanged.
        /// </summary>
        public bool SoftwareOnlyRendering
        {
            get
            {
                return ObreTo.Service.Session.Instance.RenderModeSoftwareOnly;
            }
            set
            {
                Session.Instance.RenderModeSoftwareOnly = value;
                OnPropertyChanged(nameof(SoftwareOnlyRendering));
            }
        }

        /// <summary>
        /// Cached percentage. Zero means "not read yet", so the getter reloads it from Scale.
        /// </summary>
        private int scaleInteger;
        /// <summary>
        /// Percentage form of Scale used by the screen. On first read it becomes Scale × 100, so
        /// 1.25 gives 125. An explicit 0 is treated as unread and reloads from Scale. Setting it
        /// marks the screen changed, and SaveRecordExecute converts back, so 110 becomes Scale 1.1.
        /// </summary>
        public int ScaleInteger
        {
            get
            {
                if (scaleInteger == 0)
                {
                    scaleInteger = Convert.ToInt32(this.Scale * 100);
                }

                return scaleInteger;
            }
            set
            {
                scaleInteger = value;
                OnPropertyChanged(nameof(ScaleInteger));
            }
        }
        #endregion

        #region constructor

        /// <summary>
        /// Order matters: InitModels must run first, because it creates model, which
        /// GetListLanguages uses below. The option and lookup lists are built here once per
        /// instance. Init, which loads the data, runs later.
        /// </summary>
        public UCOpzioniViewModel()
        {
            // The dictionary holds only this view model. Every option panel therefore binds to the
            // same instance and edits the same data dictionary.
            inputParameter = new Dictionary<string, object>() { { REF_OPZIONI_VIEWMODEL, this } };

            InitModels();

            SelectedItemCommand = new ActiveCommand(SelecedItemChanged);
            HandleErrorCommand = new ActiveCommand(ErrorOperation);
            OpenUCTab_IvaCommand = new ActiveCommand(o => OpenUCTab_IvaOperation());
            SelectionComboChangedCommand = new ActiveCommand(SelectionComboChangedCommandOperation);
            SelectionComuneChangedCommand = new ActiveCommand(SelectionComuneChangedOperation);
            SelectionComuneChangedCommand2 = new ActiveCommand(CheckComuneValue);
            // Setting 100 marks the screen changed. On save it becomes Scale 1.0.
            ResetScaleCommand = new ActiveCommand(o => { ScaleInteger = 100; });
            // OkCommand is inherited. Its predicate CanSave also covers a pending language change
            // and the required cash register fields.
            OkCommand = new DelegateCommand(o => SaveRecordExecute(), o => CanSave);
            VerifyCodeCommand = new DelegateCommand(o => VerifyCodeOperation(), o => CanVerifyCode);

            // The language list returns through model_OnGetElencoLingueCompleted. That callback
            // does not count down the initialisation semaphore.
            model.GetListLanguages();

            OpenDialogImgCommand = new ActiveCommand((o) => OpenDialogFile());
            EditImgCommand = new ActiveCommand((o) => OpenDialogFile());
            DeleteImgCommand = new ActiveCommand((o) => DeleteImgOperation());

            // The menu order here decides which panel opens first, because CheckInitCompleted
            // queues optionList.FirstOrDefault().
            OptionList = new OpzioniMenuModel().GetListOpzioni();

            // SelectArubaQualitaInList compares the stored code against Value, not Key. Labels can
            // change without affecting saved data.
            arubaQualitaSMSList = new List<Coppia>() { new Coppia() { Key = "Alta", Value = "h" },
                                                       new Coppia() { Key = "Alta & Notifica", Value = "n" } };

            arubaNewQualitaSMSList = new List<Coppia>() { new Coppia() { Key = "Alta", Value = "N" } };

            // # Attribute #
            socioUnicoList = new List<Pair>() { new Pair() { Key = "", Value = "" },
                                                new Pair() { Key = "SU", Value = "SU - Socio Unico" },
                                                new Pair() { Key = "SM", Value = "SM - Più Soci" } };

            // The blank first rows of this list and the previous one let an unset stored value
            // match a row. The Select...InList fallback also lands on that blank row.
            statoLiquidazioneList = new List<Pair>() { new Pair() { Key = "", Value = "" },
                                                       new Pair() { Key = "LN", Value = "LN - Non in Liquidazione" },
                                                       new Pair() { Key = "LS", Value = "LS - In Liquidazione" } };

            // The last two pickers depend on option flags as well. Their setters call
            // RefreshViewModelCommandsConditioned so the buttons follow the checkboxes.
            OpenDialogBackupDestinationCommand = new DelegateCommand(OpenDialogBackupDestination, o => !IsBusy);
            OpenDialogExportDirXmlInvoiceCommand = new DelegateCommand(OpenDialogExportDirXmlInvoice, o => CanSetExportDirXmlInvoice());
            OpenDialogExportDirScontrinoTxtCommand = new DelegateCommand(OpenDialogExportDirScontrinoTxt, o => CanSetExportDirScontrinoTxt());
        }
        #endregion

        #region base -> UserControlAbstractViewModel

        #region MVVM Base Method
        /// <summary>
        /// Re-evaluates can-execute for every DelegateCommand with a condition. It is called from
        /// flag setters whose values the predicates read. Without that call, the buttons would keep
        /// a stale enabled state until some other refresh.
        /// </summary>
        protected override void RefreshViewModelCommandsConditioned()
        {
            RaiseCanExecuteForCommand(VerifyCodeCommand);

            RaiseCanExecuteForCommand(OpenDialogBackupDestinationCommand);

            RaiseCanExecuteForCommand(OpenDialogExportDirXmlInvoiceCommand);

            RaiseCanExecuteForCommand(OpenDialogExportDirScontrinoTxtCommand);
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {

        }
        #endregion

        #region Model Callback
        /// <summary>
        /// Creates each model and subscribes to its completion events before base.InitModels.
        /// _arubaModel is created and subscribed but not passed to AddBaseModel, unlike the other
        /// five.
        /// </summary>
        public override void InitModels()
        {
            _ivaModel = new IvaModel();
            _ivaModel.OnGetElencoCompleted += new IvaModel.IvaEventHandler(_ivaModel_OnGetElencoCompleted);
            _comuniModel = new ComuniModel();
            _comuniModel.OnGetElencoCompleted += new ComuniModel.ComuneEventHandler(_comuneModel_OnGetElencoCompleted);

            model = new OpzioniModel();
            model.OnGetElencoCompleted += new OpzioniModel.OpzioniEventHandler(model_OnGetElencoCompleted);
            model.OnGetElencoLingueCompleted += new OpzioniModel.LinguaEventHandler(model_OnGetElencoLingueCompleted);
            model.OnGetRegimeFiscaleListCompleted += new OpzioniModel.RegimeFiscaleEventHandler(model_OnGetRegimeFiscaleListCompleted);

            _licenzaModel = new LicenzaModel();
            _licenzaModel.OnGetStatoLicenzaCompleted += _licenzaModel_OnGetStatoLicenzaCompleted;

            _headerModel = new HeaderModel();
            _headerModel.OnGetHeaderFileCompleted += _headerModel_OnGetHeaderFileCompleted;

            _arubaModel = new ArubaModel();
            _arubaModel.OnEndVerifyCreditCompleted += _arubaModel_OnEndVerifyCreditCompleted;

            AddBaseModel(_ivaModel);
            AddBaseModel(_comuniModel);
            AddBaseModel(model);
            AddBaseModel(_headerModel);
            AddBaseModel(_licenzaModel);
            base.InitModels();
        }

        /// <summary>
        /// Reached only when the option records name a header image. It stands in for the countdown
        /// step that model_OnGetElencoCompleted defers while the file loads.
        /// </summary>
        private void _headerModel_OnGetHeaderFileCompleted(object sender, EventArgs e)
        {
            CheckInitCompleted();
        }

        /// <summary>
        /// Unsubscribing with a freshly built delegate works because delegate equality compares
        /// target and method. This mirrors InitModels so the models stop calling back into a
        /// destroyed view model.
        /// </summary>
        public override void DestroyModels()
        {
            _ivaModel.OnGetElencoCompleted -= new IvaModel.IvaEventHandler(_ivaModel_OnGetElencoCompleted);
            model.OnGetElencoCompleted -= new OpzioniModel.OpzioniEventHandler(model_OnGetElencoCompleted);
            model.OnGetElencoLingueCompleted -= new OpzioniModel.LinguaEventHandler(model_OnGetElencoLingueCompleted);
            model.OnGetRegimeFiscaleListCompleted -= new OpzioniModel.RegimeFiscaleEventHandler(model_OnGetRegimeFiscaleListCompleted);
            _comuniModel.OnGetElencoCompleted -= new ComuniModel.ComuneEventHandler(_comuneModel_OnGetElencoCompleted);
            _licenzaModel.OnGetStatoLicenzaCompleted -= _licenzaModel_OnGetStatoLicenzaCompleted;
            _headerModel.OnGetHeaderFileCompleted -= _headerModel_OnGetHeaderFileCompleted;
            _arubaModel.OnEndVerifyCreditCompleted -= _arubaModel_OnEndVerifyCreditCompleted;

            base.DestroyModels();
        }

        /// <summary>
        /// True only when the workshop license state in the session is Attiva and one of the two
        /// inherited profile flags is set.
        /// </summary>
        public Boolean IsEnableOrdineRicambista
        {
            get
            {
                return Session.Instance.CurrentUser.StatoLicenzaOfficinaEnum == LicenceState.Attiva && (IsMivoraProfile || IsTruckProfile);
            }
        }

        /// <summary>
        /// The finally block makes sure this load counts down the semaphore even if reading the
        /// event data throws. Without it, CheckInitCompleted would never reach zero.
        /// </summary>
        private void _ivaModel_OnGetElencoCompleted(object sender, IvaEventArgs pe)
        {
            try
            {
                ivaList = pe.Elenco;
            }
            finally
            {
                CheckInitCompleted();
            }
        }

        /// <summary>
        /// Runs once initialisation completes. It parses the stored IDAliqIVA as a decimal and
        /// picks the tax entry whose IdIva equals it, so "3" selects IdIva 3. Unparsable text picks
        /// the first entry. The field is written directly, bypassing the bdPercIvaSel setter, so
        /// nothing is written back and no change is flagged.
        /// </summary>
        private void SelectIvaInList()
        {
            Decimal dIva = 0;
            if (Decimal.TryParse(bdIDAliqIVA, out dIva))
                percIvaSel = bdIvaList.FirstOrDefault(i => (Decimal)i.IdIva == dIva);
            else
                percIvaSel = bdIvaList.FirstOrDefault();
        }

        /// <summary>
        /// The sender carries the credit value. A value of -1, and a null sender, clear both texts.
        /// Any other value fills both. The two setters keep IsChanged as it was, so a credit
        /// refresh never enables Save by itself. Any exception, including a non-numeric sender, is
        /// swallowed and leaves the texts as they were.
        /// </summary>
        private void _arubaModel_OnEndVerifyCreditCompleted(object sender, StringEventArgs se)
        {

            try
            {
                if (sender != null)
                {
                    Decimal dCredit = Convert.ToDecimal(sender);


                    if (dCredit != -1)
                    {
                        bdArubaQualitaCredit = dCredit.ToString();
                        bdArubaCredenzialiInfo = dCredit.ToString();
                    }
                    else
                    {
                        bdArubaQualitaCredit = string.Empty;
                        bdArubaCredenzialiInfo = string.Empty;
                    }

                    // Warnings appear only after the SMS panel has been opened. Otherwise the
                    // automatic check started during loading would pop up messages on screens that
                    // never show these settings.
                    if (this.isShowPanelSmsAruba)
                    {

                        String sError = String.Empty;

                        if (!this.IsAccountAruba)
                        {
                            ObreTo.Utilities.LocRM.GetString("paramArubaCredenzialiInfo").Replace("|", Environment.NewLine);
                        }

                        // With the newer platform selected, an empty alias adds the localized
                        // notice. The "|" characters in the resource become line breaks.
                        if (bdArubaNewPlatform2016 && String.IsNullOrWhiteSpace(this.bdArubaAlias))
                        {
                            sError += "  " + ObreTo.Utilities.LocRM.GetString("AliasObbligatorio").Replace("|", Environment.NewLine);
                        }

                        // A single warning dialog collects every message built above. Nothing is
                        // shown when none applied.
                        if (!String.IsNullOrWhiteSpace(sError))
                            ObreTo.Utilities.Dialogs.ShowMessage(LocRM.GetString("alert"), sError, MessageBoxButton.OK, MessageBoxImage.Warning);

                    }

                }
                else
                {
                    bdArubaQualitaCredit = string.Empty;
                    bdArubaCredenzialiInfo = string.Empty;
                }


            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// When a code is stored, it is matched by Value in the list for the current platform.
        /// Switching to the new platform with "h" stored finds no match, falls back to the first
        /// entry "N", and the Sel setter writes "N" back. If nothing is stored, a previous
        /// selection is kept, and the fallback applies only when the selection is still null.
        /// </summary>
        private void SelectArubaQualitaInList()
        {
            if (!String.IsNullOrWhiteSpace(bdArubaQualitaSMS))
                bdArubaQualitaSMSSel = bdArubaQualitaSMSList.FirstOrDefault(i => i.Value.Equals(bdArubaQualitaSMS));

            if (bdArubaQualitaSMSSel == null && bdArubaQualitaSMSList != null && bdArubaQualitaSMSList.Count > 0)
            {
                bdArubaQualitaSMSSel = bdArubaQualitaSMSList.Select(p => p).FirstOrDefault();
                OnPropertyChanged(nameof(bdArubaQualitaSMSList));
            }

        }

        /// <summary>
        /// Matches by Pair Key. When nothing matches or no code is stored, the first row is
        /// selected, and its Key is written back into RegimeFiscale through the Sel setter.
        /// </summary>
        private void SelectRegimeFiscaleInList()
        {
            if (!String.IsNullOrWhiteSpace(bdRegimeFiscale))
                bdRegimeFiscaleSel = bdRegimeFiscaleList.FirstOrDefault(i => i.Key.Equals(bdRegimeFiscale));

            if (bdRegimeFiscaleSel == null && bdRegimeFiscaleList != null && bdRegimeFiscaleList.Count > 0)
                bdRegimeFiscaleSel = bdRegimeFiscaleList.Select(p => p).FirstOrDefault();

        }

        /// <summary>
        /// For this list the first row is blank. A missing or unknown stored value therefore
        /// resolves to the blank row, which then stores "".
        /// </summary>
        private void SelectSocioUnicoInList()
        {
            if (!String.IsNullOrWhiteSpace(bdSocioUnico))
                bdSocioUnicoSel = bdSocioUnicoList.FirstOrDefault(i => i.Key.Equals(bdSocioUnico));

            if (bdSocioUnicoSel == null && bdSocioUnicoList != null && bdSocioUnicoList.Count > 0)
                bdSocioUnicoSel = bdSocioUnicoList.Select(p => p).FirstOrDefault();
        }

        /// <summary>
        /// Same pattern as SelectSocioUnicoInList: an unknown code falls back to the blank first
        /// row.
        /// </summary>
        private void SelectStatoLiquidazioneInList()
        {
            if (!String.IsNullOrWhiteSpace(bdStatoLiquidazione))
                bdStatoLiquidazioneSel = bdStatoLiquidazioneList.FirstOrDefault(i => i.Key.Equals(bdStatoLiquidazione));

            if (bdStatoLiquidazioneSel == null && bdStatoLiquidazioneList != null && bdStatoLiquidazioneList.Count > 0)
                bdStatoLiquidazioneSel = bdStatoLiquidazioneList.Select(p => p).FirstOrDefault();
        }

        /// <summary>
        /// bdFiltroDateRicDoc reads "1" when the key is absent, so the first row matches. Unlike
        /// the other helpers there is no fallback here. A code outside "1" to "5" keeps the first
        /// row that loadFiltroDateDictionary placed in the field.
        /// </summary>
        private void SelectIntervalloDateRicDocList()
        {
            if (!String.IsNullOrWhiteSpace(bdFiltroDateRicDoc))
                bdFiltroDateRicDocSel = bdFiltroDateRicDocList.FirstOrDefault(i => i.Key.ToString().Equals(bdFiltroDateRicDoc));
        }

        /// <summary>
        /// Falls back to "001" when the stored port is empty or not listed. The fallback writes
        /// PortaRtsWPos1 through the Sel setter. No path rebuild happens, because the previous
        /// selection is still null at this point.
        /// </summary>
        private void SelectPortaRtsWPos1List()
        {
            if (!String.IsNullOrWhiteSpace(bdPortaRtsWPos1))
                bdPortaRtsWPos1Sel = bdPortaRtsWPos1List.FirstOrDefault(i => i.Key.ToString().Equals(bdPortaRtsWPos1));

            if (bdPortaRtsWPos1Sel == null)
                bdPortaRtsWPos1Sel = bdPortaRtsWPos1List.Select(p => p).FirstOrDefault();
        }

        /// <summary>
        /// Runs on the dispatcher thread (see _comuneModel_OnGetElencoCompleted). It keeps only
        /// comuni with a positive province id or flagged as foreign, so entries with neither are
        /// not offered in the autocomplete box.
        /// </summary>
        private void OnGetElencoComuneCompleted(ComuneEventArgs pe)
        {
            try
            {
                bdComuniList = pe.Elenco;
                if (bdComuniList != null)
                {
                    bdComuniList = bdComuniList.Where(c => c.ComuneIdProv > 0 || c.ComuneEstero).ToList();
                }
            }
            finally
            {
                CheckInitCompleted();
            }
        }

        /// <summary>
        /// Change tracking hook: after the normal notification, any name starting with "bd", or
        /// ScaleInteger, sets IsChanged, but only when IsBusy is false. Loading runs while busy, so
        /// property writes made during load do not count as user edits. Other names, such as
        /// OptionList, never set the flag.
        /// </summary>
        protected override void OnPropertyChanged(String propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (!IsBusy && !String.IsNullOrWhiteSpace(propertyName) && (propertyName.StartsWith("bd") || "ScaleInteger".Equals(propertyName)))
            {
                this.IsChanged = true;
            }
        }

        protected override void LoadDataFromInput()
        {

        }

        /// <summary>
        /// Builds the date filter list only on the first call. Labels come from the resource keys
        /// in tipoFiltroDateName. The first row is written straight into the field so no value is
        /// stored yet. Every call counts down the semaphore, because Init treats this as one of its
        /// five steps.
        /// </summary>
        private void loadFiltroDateDictionary()
        {
            if (bdFiltroDateRicDocList == null)
            {
                bdFiltroDateRicDocList = new List<Coppia>();
                Coppia voceFiltro;
                for (int i = 0; i < tipoFiltroDateName.Length; i++)
                {
                    voceFiltro = new Coppia() { Key = (i + 1).ToString(), Value = LocRM.GetString(tipoFiltroDateName[i].ToString()) };
                    bdFiltroDateRicDocList.Add(voceFiltro);
                }

                filtroDateRicDocSel = bdFiltroDateRicDocList.Select(p => p).FirstOrDefault();
                // The name raised here differs from bdFiltroDateRicDocList, whose own setter
                // already notified above.
                OnPropertyChanged("bdIntervalloDateRicDocList");
            }

            CheckInitCompleted();
        }

        /// <summary>
        /// Save is allowed when the base rule allows it, or when only the language changed and the
        /// user has write and update rights. In both cases, if any cash register setting differs
        /// from the session user, the required cash register fields must also be filled.
        /// </summary>
        public override Boolean CanSave
        {
            get { return (base.CanSave || (UserCanWrite && UserCanUpdate && isChangedLang)) && (!IsChangedOpzioniCorrispettiviTelematici || VerificaCampiObbligatoriRT); }
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this reads: Nessuno OR ((DITRON with directory and
        /// file, or RtsWPos1 with license) AND max columns AND matricola). With Nessuno selected
        /// the check passes even when every field is empty. With DITRON selected and an empty
        /// matricola it fails.
        /// </summary>
        private Boolean VerificaCampiObbligatoriRT
        {
            get
            {
                return IsSelectedNessunRegistratoreTelematico || ((IsSelectedRegistratoreTelematicoDitron && !String.IsNullOrWhiteSpace(bdDirectoryDitron) && !String.IsNullOrWhiteSpace(bdNomeFileDitron)) || (IsSelectedRegistratoreTelematicoRtsWPos1 && !String.IsNullOrWhiteSpace(bdLicenzaRtsWPos1))) && !String.IsNullOrWhiteSpace(bdRTMaxColumns) && !String.IsNullOrWhiteSpace(bdRTMatricola);
            }
        }
        #region OnGetElencoCompleted

        /// <summary>
        /// Rebuilds data from the loaded records. For duplicate names the first record wins. It
        /// then selects the language of the current culture and starts either the header image load
        /// or the countdown step. initStepDone makes sure this step counts down exactly once: here,
        /// in the header callback, or in the catch block when the failure came before either.
        /// </summary>
        private void model_OnGetElencoCompleted(object sender, OpzioniEventArgs pe)
        {
            Boolean initStepDone = false;
            try
            {
                data = new Dictionary<string, Opzione>();

                foreach (Opzione item in pe.Elenco)
                {
                    if (!data.ContainsKey(item.Name))
                    {
                        data.Add(item.Name, item);
                    }
                }

                // bdLangSel is matched against the culture in effect for the session.
                // isChangedLang compares against the same name, so an unchanged selection does not
                // count as a language change.
                String langActive = Session.Instance.CurrentCulture.Name;
                if (!String.IsNullOrWhiteSpace(langActive))
                    bdLangSel = LingueList.Where(l => l.LngCulture == langActive).FirstOrDefault();

                // Re-assigns the stored value to itself. This only raises a notification, and
                // since IsBusy is still set it does not mark the screen changed.
                bdPercIVA = data.ContainsKey("PercIVA") && data["PercIVA"].Value != null ? data["PercIVA"].Value : "";

                if (bdIsSetHeaderImage)
                {
                    _image = new HeaderImage();
                    // Safe to index because bdIsSetHeaderImage has just confirmed the key exists
                    // with a non-null value.
                    _image.Filename = data["HeaderImage"].Value;
                    _headerModel.GetHeaderFileAsync(_image);
                    initStepDone = true;
                }
                else
                {
                    initStepDone = true;
                    CheckInitCompleted();
                }

                // Starts the credit check with the newly loaded SMS credentials. When no password
                // is stored, it only refreshes the related notifications.
                updateArubaQualitaCredit();
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
                if (!initStepDone)
                    CheckInitCompleted();
            }
        }

        /// <summary>
        /// The sender carries the list. Anything else leaves an empty list, so the combo is empty
        /// and SelectRegimeFiscaleInList finds nothing to select. This callback is one of the five
        /// countdown steps.
        /// </summary>
        private void model_OnGetRegimeFiscaleListCompleted(object sender, StringEventArgs se)
        {
            this.regimeFiscaleList = new List<Pair>();
            if (sender != null && sender is List<Pair>)
            {
                this.regimeFiscaleList = (List<Pair>)sender;
            }

            OnPropertyChanged(nameof(bdRegimeFiscaleList));

            CheckInitCompleted();
        }
        /// <summary>
        /// Each of the five load steps calls this method. Interlocked.Decrement makes the count
        /// atomic, so exactly one caller sees zero and runs the finishing steps. The selections are
        /// resolved only then, because they need both the option records and the lookup lists
        /// loaded.
        /// </summary>
        protected override void CheckInitCompleted()
        {
            if (Interlocked.Decrement(ref semaforo) == 0)
            {
                this.SelectIvaInList();

                this.SelectArubaQualitaInList();

                this.SelectSocioUnicoInList();

                this.SelectStatoLiquidazioneInList();

                this.SelectRegimeFiscaleInList();

                this.SelectIntervalloDateRicDocList();

                this.SelectPortaRtsWPos1List();

                // The first menu entry is queued with BeginInvoke, so SelecedItemChanged runs
                // after this method returns. That handler clears IsBusy, which is what turns
                // change tracking on, so every write made below is still ignored by the IsChanged
                // rule.
                INotifySelectedObject = this;

                // Richiamo gestione optionList e la eseguo con priority Send
                Dispatcher.BeginInvoke(new GenericEventHandler(this.SelecedItemChanged),
                        DispatcherPriority.Send,
                        optionList.FirstOrDefault());

                // A header image is named in the records but its file could not be loaded.
                // Deleting it clears the record and flags _image as changed, so the next save
                // removes the stored header instead of keeping a dangling name.
                if (bdIsSetHeaderImage && (_image == null || !_image.Exist))
                {
                    this.DeleteImgOperation();
                }

                // Splits the stored export path back into the directory and file fields that the
                // DITRON inputs bind to.
                if (this.bdTipoRegistratoreTelematico.Equals(TipoRegistratoreTelematico.DITRON))
                    SetFieldsForRTDitron();

                this.AttachNotifySelectedObject();

                // "bd" passes the prefix test in OnPropertyChanged, but IsBusy is still set here,
                // so the call only notifies.
                OnPropertyChanged("bd");
            }
        }

        /// <summary>
        /// Not counted in the semaphore. bdLangSel in model_OnGetElencoCompleted depends on this
        /// list having arrived first.
        /// </summary>
        private void model_OnGetElencoLingueCompleted(Object sender, LingueEventArgs pe)
        {
            LingueList = pe.Lingue;
        }

        /// <summary>
        /// Moves the comuni result onto the dispatcher thread before the list is stored. The
        /// countdown for this step then happens there as well.
        /// </summary>
        void _comuneModel_OnGetElencoCompleted(object sender, ComuneEventArgs ae)
        {
            Dispatcher.BeginInvoke(new HandlerComuneComplete(OnGetElencoComuneCompleted),
                        DispatcherPriority.Send,
                        ae);
        }

        #endregion

        #endregion

        #endregion

        #region control comobox show data

        /// <summary>
        /// Signature for the queued comuni completion above.
        /// </summary>
        public delegate void HandlerComuneComplete(ComuneEventArgs ae);

        public delegate void UserControlEventHandler(object sender, UserControlEventArgs uce);
        #endregion

        /// <summary>
        /// Raises its notification on set. The name lacks the "bd" prefix, so replacing the menu
        /// never marks the screen changed.
        /// </summary>
        public List<OptionItem> OptionList
        {
            get
            {
                return optionList;
            }
            set
            {
                this.optionList = value;
                this.OnPropertyChanged(nameof(OptionList));
            }
        }

        public List<Iva> bdIvaList
        {
            get
            {
                return this.ivaList;
            }
            set
            {
                this.ivaList = value;
                OnPropertyChanged(nameof(bdIvaList));
            }
        }

        public List<Comune> bdComuniList
        {
            get
            {
                return this.comuneList;
            }
            set
            {
                this.comuneList = value;
                OnPropertyChanged(nameof(bdComuniList));
            }
        }

        /// <summary>
        /// Setting a comune copies its city, province and postal code into the stored records. A
        /// foreign entry with no province object uses its foreign province code and postal code
        /// instead. A null value stores "" for city and postal code, and "" for province, which the
        /// bdProv setter turns into null. No notification is raised for bdComuneSel itself.
        /// </summary>
        public Comune bdComuneSel
        {
            get
            {
                return this.comuneSel;
            }
            set
            {
                this.bdComune = value != null ? value.ComuneCitta : "";
                // Province precedence: the Sigla of ComuneProv, then ComuneEsteroSiglaProvincia,
                // then "". The same chain for the postal code uses ComuneCAP, then
                // ComuneEsteroCodPostale.
                this.bdProv = value?.ComuneProv != null ? value.ComuneProv.Sigla : value?.ComuneEsteroSiglaProvincia ?? "";
                this.bdCap = value?.ComuneCAP ?? value?.ComuneEsteroCodPostale ?? "";

                this.comuneSel = value;
            }
        }

        public ObservableCollection<Lingua> LingueList
        {
            get
            {
                return lingueList;
            }
            set
            {
                lingueList = value;
                OnPropertyChanged(nameof(LingueList));
            }
        }
        #region control data

        #region # Opzioni Generali #
        /// <summary>
        /// Typical getter for this file: a missing key or a null Value reads as "". The setter
        /// indexes directly and notifies only on an actual change, so writing the same text does
        /// not mark the screen changed.
        /// </summary>
        public String bdUpdateServerDir
        {
            get
            {
                return data.ContainsKey("updateServerDir") && data["updateServerDir"].Value != null ? data["updateServerDir"].Value : "";
            }
            set
            {
                if (data["updateServerDir"].Value != value)
                {
                    data["updateServerDir"].Value = value;
                    OnPropertyChanged(nameof(bdUpdateServerDir));
                }
            }
        }

        /// <summary>
        /// Only the exact string "1" reads as true. "0", "true", null and a missing key all read as
        /// false. The null check is on the Opzione object, not on its Value.
        /// </summary>
        private Boolean convert2Bool(string key)
        {
            Boolean flag = false;
            if (data.ContainsKey(key) && data[key]!=null)
                flag = data[key].Value == "1";

            return flag;
        }

        /// <summary>
        /// Compares before writing, so a binding that echoes the current value does not raise a
        /// notification or mark the screen changed.
        /// </summary>
        public Boolean bdCUAttivato
        {
            get
            {
                return convert2Bool("cUAttivato");
            }
            set
            {
                if (convert2Bool("cUAttivato") != value)
                {
                    data["cUAttivato"].Value = value ? "1" : "0";
                    OnPropertyChanged(nameof(bdCUAttivato));
                }
            }
        }

        public String bdStampa
        {
            get
            {
                return data.ContainsKey("FlagPrnIntest") && data["FlagPrnIntest"].Value != null ? data["FlagPrnIntest"].Value : "";
            }
            set
            {
                if (data["FlagPrnIntest"].Value != value)
                {
                    data["FlagPrnIntest"].Value = value;
                    OnPropertyChanged(nameof(bdStampa));
                }
            }
        }


        /// <summary>
        /// Sent together with bdPartitaIva by VerifyCodeOperation when the license is checked.
        /// </summary>
        public String bdCodiceOfficina
        {
            get
            {
                return data.ContainsKey("CodOff") && data["CodOff"].Value != null ? data["CodOff"].Value : "";
            }
            set
            {
                data["CodOff"].Value = value;
                OnPropertyChanged(nameof(bdCodiceOfficina));
            }
        }

        /// <summary>
        /// Required and 1 to 200 characters. The setter writes without comparing, so any assignment
        /// from the binding marks the screen changed.
        /// </summary>
        [Required(ErrorMessage = "ruleRagioneSocialeRequire")]
        [StringLength(200, MinimumLength = 1, ErrorMessage = "ruleRagioneSocialeMaxLenght")]
        public String bdRagioneSociale
        {
            get
            {
                return data.ContainsKey("RagSoc") && data["RagSoc"].Value != null ? data["RagSoc"].Value : "";
            }
            set
            {
                data["RagSoc"].Value = value;
                OnPropertyChanged(nameof(bdRagioneSociale));
            }
        }

        /// <summary>
        /// Required and 1 to 350 characters.
        /// </summary>
        [Required(ErrorMessage = "ruleIndirizzoRequire")]
        [StringLength(350, MinimumLength = 1, ErrorMessage = "ruleIndirizzoMaxLenght")]
        public String bdIndirizzo
        {
            get
            {
                return data.ContainsKey("Indirizzo") && data["Indirizzo"].Value != null ? data["Indirizzo"].Value : "";
            }
            set
            {
                data["Indirizzo"].Value = value;
                OnPropertyChanged(nameof(bdIndirizzo));
            }
        }

        /// <summary>
        /// RegularExpressionAttribute must match the whole value, so 4 or 5 digits are required:
        /// "10121" passes and "123" fails. An empty value passes the pattern but fails Required.
        /// </summary>
        [RegularExpression(@"\d{4,5}", ErrorMessage = "ruleCapMaxLenght")]
        [Required(ErrorMessage = "ruleCapRequire")]
        public String bdCap
        {
            get
            {
                return data.ContainsKey("Cap") && data["Cap"].Value != null ? data["Cap"].Value : "";
            }
            set
            {
                data["Cap"].Value = value;
                OnPropertyChanged(nameof(bdCap));
            }
        }

        /// <summary>
        /// Required and 1 to 100 characters. It is also written by the bdComuneSel setter, and
        /// SaveRecordExecute compares it against the text last typed in the autocomplete box.
        /// </summary>
        [Required(ErrorMessage = "ruleComuneRequire")]
        [StringLength(100, MinimumLength = 1, ErrorMessage = "ruleComuneMaxLenght")]
        public String bdComune
        {
            get
            {
                return data.ContainsKey("Citta") && data["Citta"].Value != null ? data["Citta"].Value : "";
            }
            set
            {
                data["Citta"].Value = value;
                OnPropertyChanged(nameof(bdComune));
            }
        }

        /// <summary>
        /// The setter upper-cases its input, so "to" is stored as "TO". Blank input, or the
        /// two-underscore placeholder, is stored as null and reads back as "". The pattern needs 2
        /// or 3 letters, and Required rejects the empty value.
        /// </summary>
        [RegularExpression(@"^[a-zA-Z]{2,3}$", ErrorMessage = "ruleProvinciaMaxLenght")]
        [Required(ErrorMessage = "ruleProvinciaRequire")]
        public String bdProv
        {
            get
            {
                return data.ContainsKey("prov") && data["prov"].Value != null ? data["prov"].Value : "";
            }
            set
            {
                if (!String.IsNullOrWhiteSpace(value) && !value.Equals("__"))
                {
                    data["prov"].Value = value.ToUpper();
                }
                else
                {
                    data["prov"].Value = null;
                }
                OnPropertyChanged(nameof(bdProv));
            }
        }

        /// <summary>
        /// Same read and compare-before-write pattern as bdUpdateServerDir.
        /// </summary>
        public String bdUserType
        {
            get
            {
                return data.ContainsKey("UserType") && data["UserType"].Value != null ? data["UserType"].Value : "";
            }
            set
            {
                if (data["UserType"].Value != value)
                {
                    data["UserType"].Value = value;
                    OnPropertyChanged(nameof(bdUserType));
                }
            }
        }

        public String bdCivico
        {
            get
            {
                return data.ContainsKey("civico") && data["civico"].Value != null ? data["civico"].Value : "";
            }
            set
            {
                if (data["civico"].Value != value)
                {
                    data["civico"].Value = value;
                    OnPropertyChanged(nameof(bdCivico));
                }
            }
        }

        /// <summary>
        /// Optional, because an empty value matches the {0,20} quantifier. Up to 20 characters from
        /// the class in the pattern, such as digits and '+'.
        /// </summary>
        [RegularExpression(@"^[0-9+\s-\/]{0,20}$", ErrorMessage = "ruleTelefonoLenght")]
        public String bdTelefono
        {
            get
            {
                return data.ContainsKey("Tel") && data["Tel"].Value != null ? data["Tel"].Value : "";
            }
            set
            {
                if (data["Tel"].Value != value)
                {
                    data["Tel"].Value = value;
                    OnPropertyChanged(nameof(bdTelefono));
                }
            }
        }

        /// <summary>
        /// An empty Value reads the same as a null one. The setter creates the record in section
        /// "user" if it was not loaded, so the mobile number is saved even for older data sets.
        /// </summary>
        public String bdCellulare
        {
            get
            {
                return data.ContainsKey("Cellulare") && string.IsNullOrEmpty(data["Cellulare"].Value) == false ? data["Cellulare"].Value : string.Empty;
            }
            set
            {
                if (!data.ContainsKey("Cellulare"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "user", Name = "Cellulare", LblDescr = "Cellulare" };
                    data.Add("Cellulare", op);
                }

                data["Cellulare"].Value = value;
                OnPropertyChanged(nameof(bdCellulare));
            }
        }

        /// <summary>
        /// Same optional 20-character rule as bdTelefono.
        /// </summary>
        [RegularExpression(@"^[0-9+\s-\/]{0,20}$", ErrorMessage = "ruleFaxLenght")]
        public String bdFax
        {
            get
            {
                return data.ContainsKey("Fax") && data["Fax"].Value != null ? data["Fax"].Value : "";
            }
            set
            {
                if (data["Fax"].Value != value)
                {
                    data["Fax"].Value = value;
                    OnPropertyChanged(nameof(bdFax));
                }
            }
        }

        /// <summary>
        /// Required and one of three forms with case-insensitive letters: "ESM." plus 5 digits, 11
        /// digits, or "MT" plus 8 digits. "12345678901" passes and "1234567890" fails.
        /// </summary>
        [Required(ErrorMessage = "rulePIvaRequire")]
        [RegularExpression(@"^([Ee][Ss][Mm][.]\d{5}|\d{11}|[Mm][Tt]\d{8})$", ErrorMessage = "rulePIvaMaxLenght")]
        public String bdPartitaIva
        {
            get
            {
                return data.ContainsKey("PIva") && data["PIva"].Value != null ? data["PIva"].Value : "";
            }
            set
            {
                data["PIva"].Value = value;
                OnPropertyChanged(nameof(bdPartitaIva));
            }
        }

        /// <summary>
        /// Optional. Either 11 digits or a 16-character code: 6 letters, 2 digits, a letter, 2
        /// digits, a letter, 2 digits, a letter or digit, and a final letter.
        /// </summary>
        [RegularExpression(@"^(\d{11}|[a-zA-Z]{6}\d{2}[a-zA-Z]\d{2}[a-zA-Z]\d{2}[a-zA-Z0-9][a-zA-Z])?$", ErrorMessage = "ruleCodiceFiscaleMaxLenght")]
        public String bdCodiceFiscale
        {
            get
            {
                return data.ContainsKey("CF") && data["CF"].Value != null ? data["CF"].Value : "";
            }
            set
            {
                data["CF"].Value = value;
                OnPropertyChanged(nameof(bdCodiceFiscale));
            }
        }

        /// <summary>
        /// Optional. When filled it needs a local part, '@', a domain and a final label of 2 to 4
        /// letters.
        /// </summary>
        [RegularExpression(@"^([a-zA-Z0-9._%-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,4})?$", ErrorMessage = "ruleEmailLenght")]
        public String bdEmail
        {
            get
            {
                return data.ContainsKey("email") && data["email"].Value != null ? data["email"].Value : "";
            }
            set
            {
                data["email"].Value = value;
                OnPropertyChanged(nameof(bdEmail));
            }
        }

        public String bdWeb
        {
            get
            {
                return data.ContainsKey("Web") && data["Web"].Value != null ? data["Web"].Value : "";
            }
            set
            {
                data["Web"].Value = value;
                OnPropertyChanged(nameof(bdWeb));
            }
        }

        public String bdLogo
        {
            get
            {
                return data.ContainsKey("Logo") && data["Logo"].Value != null ? data["Logo"].Value : "";
            }
            set
            {
                data["Logo"].Value = value;
                OnPropertyChanged(nameof(bdLogo));
            }
        }

        public String bdBanca
        {
            get
            {
                return data.ContainsKey("Banca") && data["Banca"].Value != null ? data["Banca"].Value : "";
            }
            set
            {
                data["Banca"].Value = value;
                OnPropertyChanged(nameof(bdBanca));
            }
        }

        public String bdIntestazioneRiba
        {
            get
            {
                return data.ContainsKey("IntestRiba") && data["IntestRiba"].Value != null ? data["IntestRiba"].Value : "";
            }
            set
            {
                data["IntestRiba"].Value = value;
                OnPropertyChanged(nameof(bdIntestazioneRiba));
            }
        }

        public String bdCodSia
        {
            get
            {
                return data.ContainsKey("CodSia") && data["CodSia"].Value != null ? data["CodSia"].Value : "";
            }
            set
            {
                data["CodSia"].Value = value;
                OnPropertyChanged(nameof(bdCodSia));
            }
        }

        public String bdIban1
        {
            get
            {
                return data.ContainsKey("Iban1") && data["Iban1"].Value != null ? data["Iban1"].Value : "";
            }
            set
            {
                data["Iban1"].Value = value;
                OnPropertyChanged(nameof(bdIban1));
            }
        }

        public String bdIban2
        {
            get
            {
                return data.ContainsKey("Iban2") && data["Iban2"].Value != null ? data["Iban2"].Value : "";
            }
            set
            {
                data["Iban2"].Value = value;
                OnPropertyChanged(nameof(bdIban2));
            }
        }

        public String bdIban3
        {
            get
            {
                return data.ContainsKey("Iban3") && data["Iban3"].Value != null ? data["Iban3"].Value : "";
            }
            set
            {
                data["Iban3"].Value = value;
                OnPropertyChanged(nameof(bdIban3));
            }
        }

        /// <summary>
        /// Created in section "param" on first write, like the other fiscal fields below. The
        /// record therefore exists for saving even when the loaded data lacked it.
        /// </summary>
        public String bdUffRegistro
        {
            get
            {
                return data.ContainsKey("UffRegistro") && data["UffRegistro"].Value != null ? data["UffRegistro"].Value : "";
            }
            set
            {
                if (!data.ContainsKey("UffRegistro"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "UffRegistro", LblDescr = "UffRegistro" };
                    data.Add("UffRegistro", op);
                }

                data["UffRegistro"].Value = value;
                OnPropertyChanged(nameof(bdUffRegistro));
            }
        }

        /// <summary>
        /// Written by bdRegimeFiscaleSel with the selected Pair Key, so the stored value is the
        /// code, not the label.
        /// </summary>
        public String bdRegimeFiscale
        {
            get
            {
                return data.ContainsKey("RegimeFiscale") && data["RegimeFiscale"].Value != null ? data["RegimeFiscale"].Value : "";
            }
            set
            {
                if (!data.ContainsKey("RegimeFiscale"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "RegimeFiscale", LblDescr = "RegimeFiscale" };
                    data.Add("RegimeFiscale", op);
                }

                data["RegimeFiscale"].Value = value;
                OnPropertyChanged(nameof(bdRegimeFiscale));
            }
        }

        public String bdSocioUnico
        {
            get
            {

                return data.ContainsKey("SocioUnico") && data["SocioUnico"].Value != null ? data["SocioUnico"].Value : "";

            }
            set
            {

                if (!data.ContainsKey("SocioUnico"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "SocioUnico", LblDescr = "SocioUnico" };
                    data.Add("SocioUnico", op);
                }

                data["SocioUnico"].Value = value;
                OnPropertyChanged(nameof(bdSocioUnico));

            }
        }

        public String bdStatoLiquidazione
        {
            get
            {
                return data.ContainsKey("StatoLiquidazione") && data["StatoLiquidazione"].Value != null ? data["StatoLiquidazione"].Value : "";
            }
            set
            {

                if (!data.ContainsKey("StatoLiquidazione"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "StatoLiquidazione", LblDescr = "StatoLiquidazione" };
                    data.Add("StatoLiquidazione", op);
                }

                data["StatoLiquidazione"].Value = value;
                OnPropertyChanged(nameof(bdStatoLiquidazione));
            }
        }

        /// <summary>
        /// A null selection leaves the stored code untouched. Only a real row writes its Key back.
        /// </summary>
        public Pair bdRegimeFiscaleSel
        {
            get
            {
                return this.regimeFiscaleSel;
            }
            set
            {
                this.regimeFiscaleSel = value;
                if (value != null)
                {
                    bdRegimeFiscale = this.regimeFiscaleSel.Key.ToString();
                }
                OnPropertyChanged(nameof(bdRegimeFiscaleSel));
            }
        }

        /// <summary>
        /// Selecting the blank first row stores "", which reads back as the blank row after reload.
        /// </summary>
        public Pair bdSocioUnicoSel
        {
            get
            {
                return this.socioUnicoSel;
            }
            set
            {
                this.socioUnicoSel = value;
                if (value != null)
                {
                    bdSocioUnico = this.socioUnicoSel.Key.ToString();
                }
                OnPropertyChanged(nameof(bdSocioUnicoSel));
            }
        }

        public Pair bdStatoLiquidazioneSel
        {
            get
            {
                return this.statoLiquidazioneSel;
            }
            set
            {
                this.statoLiquidazioneSel = value;
                if (value != null)
                {
                    bdStatoLiquidazione = this.statoLiquidazioneSel.Key.ToString();
                }
                OnPropertyChanged(nameof(bdStatoLiquidazioneSel));
            }
        }

        /// <summary>
        /// The four settings here and below index data directly, so their keys must be among the
        /// loaded records before the screen writes them.
        /// </summary>
        public String bdSystemServerAuth
        {
            get
            {
                return data.ContainsKey("ServerAuth") && data["ServerAuth"].Value != null ? data["ServerAuth"].Value : "";
            }
            set
            {
                data["ServerAuth"].Value = value;
                OnPropertyChanged(nameof(bdSystemServerAuth));
            }
        }

        public String bdSystemSendMail
        {
            get
            {
                return data.ContainsKey("SendMail") && data["SendMail"].Value != null ? data["SendMail"].Value : "";
            }
            set
            {
                data["SendMail"].Value = value;
                OnPropertyChanged(nameof(bdSystemSendMail));
            }
        }

        public String bdSystemSendGar
        {
            get
            {
                return data.ContainsKey("SendGar") && data["SendGar"].Value != null ? data["SendGar"].Value : "";
            }
            set
            {
                data["SendGar"].Value = value;
                OnPropertyChanged(nameof(bdSystemSendGar));
            }
        }

        public String bdSystemSendRic
        {
            get
            {
                return data.ContainsKey("SendRic") && data["SendRic"].Value != null ? data["SendRic"].Value : "";
            }
            set
            {
                data["SendRic"].Value = value;
                OnPropertyChanged(nameof(bdSystemSendRic));
            }
        }

        /// <summary>
        /// The printer flags store "1" or "0" through convert2Bool's counterpart. Each assignment
        /// notifies and so marks the screen changed, even when the value is the same.
        /// </summary>
        public Boolean bdPrinter1
        {
            get
            {
                return convert2Bool("Printer1");
            }
            set
            {
                data["Printer1"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(bdPrinter1));
            }
        }

        public Boolean bdPrinter2
        {
            get
            {
                return convert2Bool("Printer2");
            }
            set
            {
                data["Printer2"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(bdPrinter2));
            }
        }

        public Boolean bdPrinter3
        {
            get
            {
                return convert2Bool("Printer3");
            }
            set
            {
                data["Printer3"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(bdPrinter3));
            }
        }

        public Boolean bdPrinter4
        {
            get
            {
                return convert2Bool("Printer4");
            }
            set
            {
                data["Printer4"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(bdPrinter4));
            }
        }

        public Boolean bdColonnaSconto
        {
            get
            {
                return convert2Bool("VisColonnaSconto");
            }
            set
            {
                data["VisColonnaSconto"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(bdColonnaSconto));
            }
        }

        public Boolean bdStampaImporti
        {
            get
            {
                return convert2Bool("FlagPrnImpFoglioLav");
            }
            set
            {
                data["FlagPrnImpFoglioLav"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(bdStampaImporti));
            }
        }

        /// <summary>
        /// Created in section "Printers" with Type 0 on first write, unlike the "param" records,
        /// which use Type 1.
        /// </summary>
        public Boolean bdStampaCondizioniVeicolo
        {
            get
            {
                return convert2Bool("FlagPrnCondizioniVeicoloInFoglioLav");
            }
            set
            {
                if (!data.ContainsKey("FlagPrnCondizioniVeicoloInFoglioLav"))
                {
                    Opzione op = new Opzione() { Type = 0, Section = "Printers", Name = "FlagPrnCondizioniVeicoloInFoglioLav", LblDescr = "FlagPrnCondizioniVeicoloInFoglioLav" };
                    data.Add("FlagPrnCondizioniVeicoloInFoglioLav", op);
                }
                data["FlagPrnCondizioniVeicoloInFoglioLav"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(bdStampaCondizioniVeicolo));
            }
        }

        public Boolean bdStampaSanMarino
        {
            get
            {
                return convert2Bool("FlagSanMarino");
            }
            set
            {
                data["FlagSanMarino"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(bdStampaSanMarino));
            }
        }

        public Boolean bdStampaRicevutaFiscale
        {
            get
            {
                return convert2Bool("FlagRicFisc");
            }
            set
            {
                data["FlagRicFisc"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(bdStampaRicevutaFiscale));
            }
        }

        /// <summary>
        /// A missing key or a null Value reads as false. Otherwise the value is read through
        /// convert2Bool. The setter creates the record on first write.
        /// </summary>
        public Boolean bdStampaRFInDupliceCopia
        {
            get
            {
                return data.ContainsKey("FlagRicFiscInDupliceCopia") && data["FlagRicFiscInDupliceCopia"].Value != null ? convert2Bool("FlagRicFiscInDupliceCopia") : false;
            }
            set
            {
                if (!data.ContainsKey("FlagRicFiscInDupliceCopia"))
                {
                    Opzione op = new Opzione() { Type = 0, Section = "Printers", Name = "FlagRicFiscInDupliceCopia", LblDescr = "FlagRicFiscInDupliceCopia" };
                    data.Add("FlagRicFiscInDupliceCopia", op);
                }
                data["FlagRicFiscInDupliceCopia"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(bdStampaRFInDupliceCopia));
            }
        }

        /// <summary>
        /// Same read and create rule as bdStampaRFInDupliceCopia.
        /// </summary>
        public Boolean bdStampaDicituraRF
        {
            get
            {
                return data.ContainsKey("FlagStampaDicituraRF") && data["FlagStampaDicituraRF"].Value != null ? convert2Bool("FlagStampaDicituraRF") : false;
            }
            set
            {
                if (!data.ContainsKey("FlagStampaDicituraRF"))
                {
                    Opzione op = new Opzione() { Type = 0, Section = "Printers", Name = "FlagStampaDicituraRF", LblDescr = "FlagStampaDicituraRF" };
                    data.Add("FlagStampaDicituraRF", op);
                }
                data["FlagStampaDicituraRF"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(bdStampaDicituraRF));
            }
        }

        public Boolean bdStampaDicituraForRF_NP
        {
            get
            {
                return data.ContainsKey("FlagStampaDicituraForRF_NP") && data["FlagStampaDicituraForRF_NP"].Value != null ? convert2Bool("FlagStampaDicituraForRF_NP") : false;
            }
            set
            {
                if (!data.ContainsKey("FlagStampaDicituraForRF_NP"))
                {
                    Opzione op = new Opzione() { Type = 0, Section = "Printers", Name = "FlagStampaDicituraForRF_NP", LblDescr = "FlagStampaDicituraForRF_NP" };
                    data.Add("FlagStampaDicituraForRF_NP", op);
                }
                data["FlagStampaDicituraForRF_NP"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(bdStampaDicituraForRF_NP));
            }
        }

        public Boolean bdAttivazioneMicrosoft
        {
            get
            {
                return convert2Bool("MailingUseWord");
            }
            set
            {
                data["MailingUseWord"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(bdAttivazioneMicrosoft));
            }
        }
        /// <summary>
        /// True whenever the record names a file, even if the file is absent. CheckInitCompleted
        /// handles that case by deleting the entry.
        /// </summary>
        public Boolean bdIsSetHeaderImage
        {
            get
            {
                return data.ContainsKey("HeaderImage") && data["HeaderImage"].Value != null;
            }
        }
        /// <summary>
        /// Builds the full path by joining HeaderImage.FolderHeader with the stored file name, or
        /// returns null when no image is set. DeleteImgOperation and ProcessLocalCopy raise its
        /// notification by hand because it has no setter.
        /// </summary>
        public String bdHeaderImageSource
        {
            get
            {
                return bdIsSetHeaderImage ? Path.Combine(HeaderImage.FolderHeader, data["HeaderImage"].Value) : null;
            }
        }

        /// <summary>
        /// Writes only when the key was loaded. Otherwise the assignment is dropped without
        /// notification. bdPercIvaSel writes here with the selected rate.
        /// </summary>
        public String bdPercIVA
        {
            get
            {
                return data.ContainsKey("PercIVA") && data["PercIVA"].Value != null ? data["PercIVA"].Value : "";
            }
            set
            {
                if (data.ContainsKey("PercIVA"))
                {
                    data["PercIVA"].Value = value;
                    OnPropertyChanged(nameof(bdPercIVA));
                }
            }
        }

        public String bdParamPercMatCons
        {
            get
            {
                return data.ContainsKey("PercMatCons") && data["PercMatCons"].Value != null ? data["PercMatCons"].Value : "";
            }
            set
            {
                if (data.ContainsKey("PercMatCons"))
                {
                    data["PercMatCons"].Value = value;
                    OnPropertyChanged(nameof(bdParamPercMatCons));
                }
            }
        }

        /// <summary>
        /// Created with label key "paramSmaltimentoRifiuti" on first write, while most created
        /// records reuse the record name as the label.
        /// </summary>
        public String bdParamSmaltimentoRifiuti
        {
            get
            {
                return data.ContainsKey("SmaltimentoRifiuti") && data["SmaltimentoRifiuti"].Value != null ? data["SmaltimentoRifiuti"].Value : "";
            }
            set
            {
                if (!data.ContainsKey("SmaltimentoRifiuti"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "SmaltimentoRifiuti", LblDescr = "paramSmaltimentoRifiuti" };
                    data.Add("SmaltimentoRifiuti", op);
                }

                data["SmaltimentoRifiuti"].Value = value;
                OnPropertyChanged(nameof(bdParamSmaltimentoRifiuti));
            }
        }

        /// <summary>
        /// Maps to record "CostoOraMano", while bdCostoOraMano2 maps to "CostoOraMano1". When
        /// absent, the record is added with only Name and Value set, without the Type and Section
        /// the other created records receive.
        /// </summary>
        public String bdCostoOraMano1
        {
            get
            {
                return data.ContainsKey("CostoOraMano") && data["CostoOraMano"].Value != null ? data["CostoOraMano"].Value : string.Empty;
            }
            set
            {
                if (data.ContainsKey("CostoOraMano"))
                {
                    data["CostoOraMano"].Value = value;
                }
                else
                {
                    data.Add("CostoOraMano", new Opzione { Name = "CostoOraMano", Value = value });
                }
                OnPropertyChanged(nameof(bdCostoOraMano1));
            }
        }

        /// <summary>
        /// Writes only when the record exists and the value differs.
        /// </summary>
        public String bdCostoOraMano2
        {
            get
            {
                return data.ContainsKey("CostoOraMano1") && data["CostoOraMano1"].Value != null ? data["CostoOraMano1"].Value : "";
            }
            set
            {
                if (data.ContainsKey("CostoOraMano1"))
                {
                    if (data["CostoOraMano1"].Value != value)
                    {
                        data["CostoOraMano1"].Value = value;
                        OnPropertyChanged(nameof(bdCostoOraMano2));
                    }
                }
            }
        }

        /// <summary>
        /// Optional "h:mm" or "hh:mm". Only digit counts are checked, so "8:30" and "08:30" pass,
        /// and "99:99" passes as well. The three hour fields below use the same pattern.
        /// </summary>
        [RegularExpression(@"^(\d{1,2}:\d{2})?$", ErrorMessage = "ruleOra")]
        public String bdOraInizio
        {
            get
            {
                return data.ContainsKey("OraInizio") && data["OraInizio"].Value != null ? data["OraInizio"].Value : "";
            }
            set
            {
                if (data.ContainsKey("OraInizio"))
                {
                    if (data["OraInizio"].Value != value)
                    {
                        data["OraInizio"].Value = value;
                        OnPropertyChanged(nameof(bdOraInizio));
                    }
                }
            }
        }

        [RegularExpression(@"^(\d{1,2}:\d{2})?$", ErrorMessage = "ruleOra")]
        public String bdOraFine
        {
            get
            {
                return data.ContainsKey("OraFine") && data["OraFine"].Value != null ? data["OraFine"].Value : "";
            }
            set
            {
                if (data.ContainsKey("OraFine"))
                {
                    data["OraFine"].Value = value;
                    OnPropertyChanged(nameof(bdOraFine));
                }
            }
        }

        [RegularExpression(@"^(\d{1,2}:\d{2})?$", ErrorMessage = "ruleOra")]
        public String bdOraInizioPausa
        {
            get
            {
                return data.ContainsKey("OraInizioPausa") && data["OraInizioPausa"].Value != null ? data["OraInizioPausa"].Value : "";
            }
            set
            {
                if (data.ContainsKey("OraInizioPausa"))
                {
                    data["OraInizioPausa"].Value = value;
                    OnPropertyChanged(nameof(bdOraInizioPausa));
                }
            }
        }

        [RegularExpression(@"^(\d{1,2}:\d{2})?$", ErrorMessage = "ruleOra")]
        public String bdOraFinePausa
        {
            get
            {
                return data.ContainsKey("OraFinePausa") && data["OraFinePausa"].Value != null ? data["OraFinePausa"].Value : "";
            }
            set
            {
                if (data.ContainsKey("OraFinePausa"))
                {
                    data["OraFinePausa"].Value = value;
                    OnPropertyChanged(nameof(bdOraFinePausa));
                }
            }
        }

        public List<Coppia> bdFiltroDateRicDocList
        {
            get
            {
                return this.filtroDateRicDocList;
            }
            set
            {
                this.filtroDateRicDocList = value;
                OnPropertyChanged(nameof(bdFiltroDateRicDocList));
            }
        }

        /// <summary>
        /// Stores the row's Key ("1" to "5") in FiltroDateRicDoc. A null selection leaves it
        /// unchanged.
        /// </summary>
        public Coppia bdFiltroDateRicDocSel
        {
            get
            {
                return this.filtroDateRicDocSel;
            }
            set
            {
                this.filtroDateRicDocSel = value;
                if (value != null)
                {
                    this.bdFiltroDateRicDoc = this.filtroDateRicDocSel.Key.ToString();
                }
                OnPropertyChanged(nameof(bdFiltroDateRicDocSel));
            }
        }

        /// <summary>
        /// Reads "1", the first filter row, when the record is missing, so the combo shows a choice
        /// before anything is saved.
        /// </summary>
        public String bdFiltroDateRicDoc
        {
            get
            {
                return data.ContainsKey("FiltroDateRicDoc") && data["FiltroDateRicDoc"].Value != null ? data["FiltroDateRicDoc"].Value : "1";
            }
            set
            {
                if (!data.ContainsKey("FiltroDateRicDoc"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "FiltroDateRicDoc", LblDescr = "FiltroDateRicDoc" };
                    data.Add("FiltroDateRicDoc", op);
                }
                data["FiltroDateRicDoc"].Value = value;
                OnPropertyChanged(nameof(bdFiltroDateRicDoc));
            }
        }

        /// <summary>
        /// The annotation and counter settings below write only when their key was loaded.
        /// Otherwise the value is dropped and nothing is notified.
        /// </summary>
        public String bdAnnotNotaFissaInPreventivo
        {
            get
            {
                return data.ContainsKey("AnnotPrevent") && data["AnnotPrevent"].Value != null ? data["AnnotPrevent"].Value : "";
            }
            set
            {
                if (data.ContainsKey("AnnotPrevent"))
                {
                    data["AnnotPrevent"].Value = value;
                    OnPropertyChanged(nameof(bdAnnotNotaFissaInPreventivo));
                }
            }
        }

        public String bdAnnotNotaFissaInFattura
        {
            get
            {
                return data.ContainsKey("AnnotFatt") && data["AnnotFatt"].Value != null ? data["AnnotFatt"].Value : "";
            }
            set
            {
                if (data.ContainsKey("AnnotFatt"))
                {
                    data["AnnotFatt"].Value = value;
                    OnPropertyChanged(nameof(bdAnnotNotaFissaInFattura));
                }
            }
        }

        public String bdAnnotRicFisc
        {
            get
            {
                return data.ContainsKey("AnnotRicFisc") && data["AnnotRicFisc"].Value != null ? data["AnnotRicFisc"].Value : "";
            }
            set
            {
                if (data.ContainsKey("AnnotRicFisc"))
                {
                    data["AnnotRicFisc"].Value = value;
                    OnPropertyChanged(nameof(bdAnnotRicFisc));
                }
            }
        }

        public String bdAnnotFoglioLav
        {
            get
            {
                return data.ContainsKey("AnnotFoglioLav") && data["AnnotFoglioLav"].Value != null ? data["AnnotFoglioLav"].Value : "";
            }
            set
            {
                if (data.ContainsKey("AnnotFoglioLav"))
                {
                    data["AnnotFoglioLav"].Value = value;
                    OnPropertyChanged(nameof(bdAnnotFoglioLav));
                }
            }
        }

        public String bdCntPreventivi
        {
            get
            {
                return data.ContainsKey("cntPreventivi") && data["cntPreventivi"].Value != null ? data["cntPreventivi"].Value : "";
            }
            set
            {
                if (data.ContainsKey("cntPreventivi"))
                {
                    data["cntPreventivi"].Value = value;
                    OnPropertyChanged(nameof(bdCntPreventivi));
                }
            }
        }

        public String bdCntAnagraf
        {
            get
            {
                return data.ContainsKey("cntAnagraf") && data["cntAnagraf"].Value != null ? data["cntAnagraf"].Value : "";
            }
            set
            {
                if (data.ContainsKey("cntAnagraf"))
                {
                    data["cntAnagraf"].Value = value;
                    OnPropertyChanged(nameof(bdCntAnagraf));
                }
            }
        }

        public String bdCntLavoraz
        {
            get
            {
                return data.ContainsKey("cntLavoraz") && data["cntLavoraz"].Value != null ? data["cntLavoraz"].Value : "";
            }
            set
            {
                if (data.ContainsKey("cntLavoraz"))
                {
                    data["cntLavoraz"].Value = value;
                    OnPropertyChanged(nameof(bdCntLavoraz));
                }
            }
        }

        public String bdCntBolle
        {
            get
            {
                return data.ContainsKey("cntBolle") && data["cntBolle"].Value != null ? data["cntBolle"].Value : "";
            }
            set
            {
                if (data.ContainsKey("cntBolle"))
                {
                    data["cntBolle"].Value = value;
                    OnPropertyChanged(nameof(bdCntBolle));
                }
            }
        }

        public String bdCntDiagnosi
        {
            get
            {
                return data.ContainsKey("cntDiagnosi") && data["cntDiagnosi"].Value != null ? data["cntDiagnosi"].Value : "";
            }
            set
            {
                if (data.ContainsKey("cntDiagnosi"))
                {
                    data["cntDiagnosi"].Value = value;
                    OnPropertyChanged(nameof(bdCntDiagnosi));
                }
            }
        }

        public String bdCntFattVend
        {
            get
            {
                return data.ContainsKey("cntFattVend") && data["cntFattVend"].Value != null ? data["cntFattVend"].Value : "";
            }
            set
            {
                if (data.ContainsKey("cntFattVend"))
                {
                    data["cntFattVend"].Value = value;
                    OnPropertyChanged(nameof(bdCntFattVend));
                }
            }
        }

        public String bdCntDocumenti
        {
            get
            {
                return data.ContainsKey("cntDocumenti") && data["cntDocumenti"].Value != null ? data["cntDocumenti"].Value : "";
            }
            set
            {
                if (data.ContainsKey("cntDocumenti"))
                {
                    data["cntDocumenti"].Value = value;
                    OnPropertyChanged(nameof(bdCntDocumenti));
                }
            }
        }

        public String bdCntRF
        {
            get
            {
                return data.ContainsKey("cntRF") && data["cntRF"].Value != null ? data["cntRF"].Value : "";
            }
            set
            {
                if (data.ContainsKey("cntRF"))
                {
                    data["cntRF"].Value = value;
                    OnPropertyChanged(nameof(bdCntRF));
                }
            }
        }

        public String bdCntNC
        {
            get
            {
                return data.ContainsKey("cntNC") && data["cntNC"].Value != null ? data["cntNC"].Value : "";
            }
            set
            {
                if (data.ContainsKey("cntNC"))
                {
                    data["cntNC"].Value = value;
                    OnPropertyChanged(nameof(bdCntNC));
                }
            }
        }

        public String bdCntOrdRic
        {
            get
            {
                return data.ContainsKey("cntOrdRic") && data["cntOrdRic"].Value != null ? data["cntOrdRic"].Value : "";
            }
            set
            {
                if (data.ContainsKey("cntOrdRic"))
                {
                    data["cntOrdRic"].Value = value;
                    OnPropertyChanged(nameof(bdCntOrdRic));
                }
            }
        }


        public String bdDescIva
        {
            get
            {
                return data.ContainsKey("DescIva") && data["DescIva"].Value != null ? data["DescIva"].Value : "";
            }
            set
            {
                if (data.ContainsKey("DescIva"))
                {
                    data["DescIva"].Value = value;
                    OnPropertyChanged(nameof(bdDescIva));
                }
            }
        }

        public String bdCntMagazz
        {
            get
            {
                return data.ContainsKey("cntMagazz") && data["cntMagazz"].Value != null ? data["cntMagazz"].Value : "";
            }
            set
            {
                if (data.ContainsKey("cntMagazz"))
                {
                    data["cntMagazz"].Value = value;
                    OnPropertyChanged(nameof(bdCntMagazz));
                }
            }
        }

        /// <summary>
        /// Raises "IDAliqIVA" rather than its own name, so this write alone does not set IsChanged.
        /// bdPercIvaSel raises nameof(bdIDAliqIVA) right after writing here, which does.
        /// </summary>
        public String bdIDAliqIVA
        {
            get
            {
                return data.ContainsKey("IDAliqIVA") && data["IDAliqIVA"].Value != null ? data["IDAliqIVA"].Value : "";
            }
            set
            {
                if (data.ContainsKey("IDAliqIVA"))
                {
                    data["IDAliqIVA"].Value = value;
                    OnPropertyChanged("IDAliqIVA");
                }
            }
        }

        public String bdGarGG
        {
            get
            {
                return data.ContainsKey("GarGGVerifica") && data["GarGGVerifica"].Value != null ? data["GarGGVerifica"].Value : "";
            }
            set
            {
                if (data.ContainsKey("GarGGVerifica"))
                {
                    data["GarGGVerifica"].Value = value;
                    OnPropertyChanged(nameof(bdGarGG));
                }
            }
        }

        public String bdGarInvio
        {
            get
            {
                return data.ContainsKey("GarUltimoInvio") && data["GarUltimoInvio"].Value != null ? data["GarUltimoInvio"].Value : "";
            }
            set
            {
                if (data.ContainsKey("GarUltimoInvio"))
                {
                    data["GarUltimoInvio"].Value = value;
                    OnPropertyChanged(nameof(bdGarInvio));
                }
            }
        }

        /// <summary>
        /// "-1" is stored for "no threshold" and shown as an empty box. Clearing the box stores
        /// "-1", and a stored "-1" reads back as "". Any other text is stored as typed.
        /// </summary>
        public String bdSogliaMinimaRicambi
        {
            get
            {
                String s = data.ContainsKey("SogliaMinimaRicambi") && data["SogliaMinimaRicambi"].Value != null ? data["SogliaMinimaRicambi"].Value : "";
                if ("-1".Equals(s))
                    s = "";

                return s;
            }
            set
            {

                if (!data.ContainsKey("SogliaMinimaRicambi"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "SogliaMinimaRicambi", LblDescr = "SogliaMinimaRicambi" };
                    data.Add("SogliaMinimaRicambi", op);
                }

                if (String.IsNullOrWhiteSpace(value))
                    value = "-1";

                data["SogliaMinimaRicambi"].Value = value;
                OnPropertyChanged(nameof(bdSogliaMinimaRicambi));
            }
        }

        public String bdDicituraPrivacy
        {
            get
            {
                return data.ContainsKey("DicituraPrivacy") && data["DicituraPrivacy"].Value != null ? data["DicituraPrivacy"].Value : "";
            }
            set
            {
                if (data.ContainsKey("DicituraPrivacy"))
                {
                    data["DicituraPrivacy"].Value = value;
                    OnPropertyChanged(nameof(bdDicituraPrivacy));
                }
            }
        }

        /// <summary>
        /// When unset, it reads as a Backup folder under the user's Personal folder. That default
        /// is not written to data until the user picks a folder or types one.
        /// </summary>
        public String bdBackupDestination
        {
            get
            {
                return data.ContainsKey("BackupDestination") && data["BackupDestination"].Value != null ? data["BackupDestination"].Value : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Mivora", "Backup");
            }
            set
            {
                if (!data.ContainsKey("BackupDestination"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "BackupDestination", LblDescr = "BackupDestination" };
                    data.Add("BackupDestination", op);
                }

                data["BackupDestination"].Value = value;
                OnPropertyChanged(nameof(bdBackupDestination));
            }
        }

        /// <summary>
        /// The four SMS templates below are checked by CheckSMSSyntax in SaveRecordExecute before
        /// anything is saved.
        /// </summary>
        public String bdTestoDisponibilita 
        { 
            get
            {
                return data.ContainsKey("TestoDisponibilita") && data["TestoDisponibilita"].Value != null ? data["TestoDisponibilita"].Value : "";
            }
            set
            {
                if(!data.ContainsKey("TestoDisponibilita"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "TestoDisponibilita", LblDescr = "TestoDisponibilita" };
                    data.Add("TestoDisponibilita", op);
                }
                
                data["TestoDisponibilita"].Value = value;
                OnPropertyChanged(nameof(this.bdTestoDisponibilita));
            }
        }

        public String bdTestoDisponibilitaFDiretta
        {
            get
            {
                return data.ContainsKey("TestoDisponibilitaFDiretta") && data["TestoDisponibilitaFDiretta"].Value != null ? data["TestoDisponibilitaFDiretta"].Value : "";
            }
            set
            {
                if (!data.ContainsKey("TestoDisponibilitaFDiretta"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "TestoDisponibilitaFDiretta", LblDescr = "TestoDisponibilitaFDiretta" };
                    data.Add("TestoDisponibilitaFDiretta", op);
                }

                data["TestoDisponibilitaFDiretta"].Value = value;
                OnPropertyChanged(nameof(this.bdTestoDisponibilitaFDiretta));
            }
        }

        public String bdTestoDisponibilitaPreventivo
        {
            get
            {
                return data.ContainsKey("TestoDisponibilitaPreventivo") && data["TestoDisponibilitaPreventivo"].Value != null ? data["TestoDisponibilitaPreventivo"].Value : "";
            }
            set
            {
                if (!data.ContainsKey("TestoDisponibilitaPreventivo"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "TestoDisponibilitaPreventivo", LblDescr = "TestoDisponibilitaPreventivo" };
                    data.Add("TestoDisponibilitaPreventivo", op);
                }

                data["TestoDisponibilitaPreventivo"].Value = value;
                OnPropertyChanged(nameof(this.bdTestoDisponibilitaPreventivo));
            }
        }

        public String bdTestoDisponibilitaPrenotazione
        {
            get
            {
                return data.ContainsKey("TestoDisponibilitaPrenotazione") && data["TestoDisponibilitaPrenotazione"].Value != null ? data["TestoDisponibilitaPrenotazione"].Value : "";
            }
            set
            {
                if (!data.ContainsKey("TestoDisponibilitaPrenotazione"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "TestoDisponibilitaPrenotazione", LblDescr = "TestoDisponibilitaPrenotazione" };
                    data.Add("TestoDisponibilitaPrenotazione", op);
                }

                data["TestoDisponibilitaPrenotazione"].Value = value;
                OnPropertyChanged(nameof(this.bdTestoDisponibilitaPrenotazione));
            }
        }

        /// <summary>
        /// Read-only. model_OnGetRegimeFiscaleListCompleted replaces the backing field and raises
        /// this name explicitly.
        /// </summary>
        public List<Pair> bdRegimeFiscaleList
        {
            get
            {
                return this.regimeFiscaleList;
            }
        }

        public List<Pair> bdSocioUnicoList
        {
            get
            {
                return this.socioUnicoList;
            }
        }

        public List<Pair> bdStatoLiquidazioneList
        {
            get
            {
                return this.statoLiquidazioneList;
            }
        }

        #region # Aruba #

        /// <summary>
        /// Surrounding spaces are trimmed on write, so IsChangedArubaInfo compares the trimmed text
        /// with the session user.
        /// </summary>
        public String bdArubaLogin
        {
            get
            {
                return data.ContainsKey("ArubaLogin") && data["ArubaLogin"].Value != null ? data["ArubaLogin"].Value : "";
            }
            set
            {
                if (!data.ContainsKey("ArubaLogin"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "ArubaLogin", LblDescr = "ArubaLogin" };
                    data.Add("ArubaLogin", op);
                }

                data["ArubaLogin"].Value = value?.Trim(); ;
                OnPropertyChanged(nameof(bdArubaLogin));
            }
        }

        /// <summary>
        /// Trimmed like the login. updateArubaQualitaCredit reads the record directly and starts a
        /// credit check only when it is not blank.
        /// </summary>
        public String bdArubaPassword
        {
            get
            {
                return data.ContainsKey("ArubaPassword") && data["ArubaPassword"].Value != null ? data["ArubaPassword"].Value : string.Empty;
            }
            set
            {
                if (!data.ContainsKey("ArubaPassword"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "ArubaPassword", LblDescr = "ArubaPassword" };
                    data.Add("ArubaPassword", op);
                }

                data["ArubaPassword"].Value = value?.Trim(); ;
                OnPropertyChanged(nameof(this.bdArubaPassword));
            }
        }

        /// <summary>
        /// The list depends on the platform flag. Its setter therefore re-runs
        /// SelectArubaQualitaInList so the selection belongs to the list now shown.
        /// </summary>
        public List<Coppia> bdArubaQualitaSMSList
        {
            get
            {
                if(bdArubaNewPlatform2016)
                    return this.arubaNewQualitaSMSList;
                else
                    return this.arubaQualitaSMSList;
            }
        }

        public String bdArubaQualitaSMS
        {
            get
            {
                return data.ContainsKey("ArubaQualitaSMS") && data["ArubaQualitaSMS"].Value != null ? data["ArubaQualitaSMS"].Value : "";
            }
            set
            {
                if (!data.ContainsKey("ArubaQualitaSMS"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "ArubaQualitaSMS", LblDescr = "ArubaQualitaSMS" };
                    data.Add("ArubaQualitaSMS", op);
                }

                data["ArubaQualitaSMS"].Value = value;
                OnPropertyChanged(nameof(bdArubaQualitaSMS));
            }
        }

        /// <summary>
        /// Stores the row's Value code, not its label.
        /// </summary>
        public Coppia bdArubaQualitaSMSSel
        {
            get
            {
                return this.arubaQualitaSMSSel;
            }
            set
            {
                this.arubaQualitaSMSSel = value;
                if (value != null)
                {
                    this.bdArubaQualitaSMS = this.arubaQualitaSMSSel.Value.ToString();
                }

                OnPropertyChanged(nameof(bdArubaQualitaSMSSel));
            }
        }

        public String bdArubaAlias
        {
            get
            {
                return data.ContainsKey("ArubaAlias") && data["ArubaAlias"].Value != null ? data["ArubaAlias"].Value : "";
            }
            set
            {
                if (!data.ContainsKey("ArubaAlias"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "ArubaAlias", LblDescr = "ArubaAlias" };
                    data.Add("ArubaAlias", op);
                }

                data["ArubaAlias"].Value = value;
                OnPropertyChanged(nameof(bdArubaAlias));
            }
        }

        /// <summary>
        /// True when the login, password or platform flag differs from the session user. A null
        /// login or password counts as unchanged. SaveRecordExecute evaluates this before copying
        /// data into the session, otherwise the comparison would always be equal.
        /// </summary>
        public Boolean IsChangedArubaInfo
        {
            get
            {
                return !(this.bdArubaLogin == null || this.bdArubaLogin.Equals(ObreTo.Service.Session.Instance.CurrentUser.ArubaLogin)) ||
                       !(this.bdArubaPassword == null || this.bdArubaPassword.Equals(ObreTo.Service.Session.Instance.CurrentUser.ArubaPassword)) ||
                       !this.bdArubaNewPlatform2016.Equals(ObreTo.Service.Session.Instance.CurrentUser.ArubaNewPlatform2016);
            }
        }

        /// <summary>
        /// Non-blank input is formatted with the "paramArubaQualitaCredit" resource. The name
        /// starts with "bd", so notifying would set IsChanged. The previous flag is saved and
        /// restored when it was false, so a credit refresh never enables Save on its own.
        /// </summary>
        public String bdArubaQualitaCredit
        {
            get
            {
                return arubaQualitaCredit;
            }

            set
            {
                if (!String.IsNullOrWhiteSpace(value))
                {
                    arubaQualitaCredit = String.Format(ObreTo.Utilities.LocRM.GetString("paramArubaQualitaCredit"), value);
                }
                else
                {
                    arubaQualitaCredit = String.Empty;
                }

                Boolean oldIsChanged = this.IsChanged;

                OnPropertyChanged(nameof(bdArubaQualitaCredit));

                if (!oldIsChanged)
                {
                    this.IsChanged = false;
                }
            }
        }

        /// <summary>
        /// A non-blank credit clears the info text and marks an account present. A blank one loads
        /// the "paramArubaCredenzialiInfo" text and marks no account. IsChanged is kept as it was,
        /// in the same way as bdArubaQualitaCredit.
        /// </summary>
        public String bdArubaCredenzialiInfo
        {
            get
            {
                return arubaCredenzialiInfo;
            }

            set
            {
                if (!String.IsNullOrWhiteSpace(value))
                {
                    arubaCredenzialiInfo = String.Empty;
                    this.IsAccountAruba = true;
                }
                else
                {
                    arubaCredenzialiInfo = String.Format(ObreTo.Utilities.LocRM.GetString("paramArubaCredenzialiInfo"), value);
                    this.IsAccountAruba = false;
                }

                Boolean oldIsChanged = this.IsChanged;

                OnPropertyChanged(nameof(bdArubaCredenzialiInfo));

                if (!oldIsChanged)
                {
                    this.IsChanged = false;
                }
            }
        }

        /// <summary>
        /// The hint follows the platform flag; the flag's setter raises this name so the text
        /// updates at once.
        /// </summary>
        public String bdArubaAliasInfo
        {
            get
            {
                if (bdArubaNewPlatform2016)
                {
                    return ObreTo.Utilities.LocRM.GetString("paramArubaAliasInfoNewPlatform");
                }
                else
                {
                    return ObreTo.Utilities.LocRM.GetString("paramArubaAliasInfo");
                }
            }
        }

        public String bdArubaInfo
        {
            get
            {
                return ObreTo.Utilities.LocRM.GetString("paramArubaInfo").Replace("|", Environment.NewLine);
            }
        }

        public String bdArubaTestoPrenotazioneSMSInfo
        {
            get
            {
                return ObreTo.Utilities.LocRM.GetString("lblTestoPrenotazioneSMSInfo").Replace("|", Environment.NewLine);
            }
        }

        public String bdArubaTestoSMSInfo
        {
            get
            {
                return ObreTo.Utilities.LocRM.GetString("lblTestoSMSInfo").Replace("|", Environment.NewLine);
            }
        }

        /// <summary>
        /// Order matters: the flag is stored first so bdArubaQualitaSMSList already returns the
        /// matching list when SelectArubaQualitaInList runs, then the alias hint is refreshed.
        /// </summary>
        public Boolean bdArubaNewPlatform2016
        {
            get
            {
                return convert2Bool("ArubaNewPlatform2016");
            }
            set
            {
                if (!data.ContainsKey("ArubaNewPlatform2016"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "ArubaNewPlatform2016", LblDescr = "ArubaNewPlatform2016" };
                    data.Add("ArubaNewPlatform2016", op);
                }
                data["ArubaNewPlatform2016"].Value = value ? "1" : "0";
                this.SelectArubaQualitaInList();
                OnPropertyChanged(nameof(bdArubaNewPlatform2016));
                OnPropertyChanged(nameof(this.bdArubaAliasInfo));
            }
        }

        #endregion

        #region # bdUseExportDirXmlInvoice #

        /// <summary>
        /// Label text made of two resources, the second in parentheses.
        /// </summary>
        public String paramFEUseExportDirXmlInvoice
        {
            get
            {
                return ObreTo.Utilities.LocRM.GetString("paramFEUseExportDirXmlInvoice") + " (" + ObreTo.Utilities.LocRM.GetString("paramFEUseExportDirXmlInvoiceInfo") + ")";
            }
        }


        /// <summary>
        /// Refreshing the conditioned commands right after the write makes the export folder button
        /// follow this checkbox.
        /// </summary>
        public Boolean bdUseExportDirXmlInvoice
        {
            get
            {
                return convert2Bool("UseExportDirXmlInvoice");
            }
            set
            {
                if (!data.ContainsKey("UseExportDirXmlInvoice"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "UseExportDirXmlInvoice", LblDescr = "UseExportDirXmlInvoice" };
                    data.Add("UseExportDirXmlInvoice", op);
                }
                data["UseExportDirXmlInvoice"].Value = value ? "1" : "0";

                this.RefreshViewModelCommandsConditioned();

                OnPropertyChanged(nameof(bdUseExportDirXmlInvoice));

            }
        }

        /// <summary>
        /// Set by the folder picker or typed in; its picker is enabled only while
        /// bdUseExportDirXmlInvoice is on.
        /// </summary>
        public String bdExportDirXmlInvoice
        {
            get
            {
                return data.ContainsKey("ExportDirXmlInvoice") && data["ExportDirXmlInvoice"].Value != null ? data["ExportDirXmlInvoice"].Value : string.Empty;
            }
            set
            {
                if (!data.ContainsKey("ExportDirXmlInvoice"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "ExportDirXmlInvoice", LblDescr = "ExportDirXmlInvoice" };
                    data.Add("ExportDirXmlInvoice", op);
                }

                data["ExportDirXmlInvoice"].Value = value;
                OnPropertyChanged(nameof(bdExportDirXmlInvoice));
            }
        }

        #endregion

        #region # bdUseTrasmittenteXmlInvoice #

        public String paramFEUseTrasmittenteXmlInvoice
        {
            get
            {
                return ObreTo.Utilities.LocRM.GetString("paramFEUseTrasmittenteXmlInvoice");
            }
        }

        /// <summary>
        /// Stored as "1" or "0" and created on first write. The command refresh follows the same
        /// pattern as bdUseExportDirXmlInvoice.
        /// </summary>
        public Boolean bdUseTrasmittenteXmlInvoice
        {
            get
            {
                return convert2Bool("UseTrasmittenteXmlInvoice");
            }
            set
            {
                if (!data.ContainsKey("UseTrasmittenteXmlInvoice"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "UseTrasmittenteXmlInvoice", LblDescr = "UseTrasmittenteXmlInvoice" };
                    data.Add("UseTrasmittenteXmlInvoice", op);
                }
                data["UseTrasmittenteXmlInvoice"].Value = value ? "1" : "0";

                this.RefreshViewModelCommandsConditioned();

                OnPropertyChanged(nameof(bdUseTrasmittenteXmlInvoice));
            }
        }

        public String bdNazioneTrasmittenteXmlInvoice
        {
            get
            {
                return data.ContainsKey("NazioneTrasmittenteXmlInvoice") && data["NazioneTrasmittenteXmlInvoice"].Value != null ? data["NazioneTrasmittenteXmlInvoice"].Value : string.Empty;
            }
            set
            {
                if (!data.ContainsKey("NazioneTrasmittenteXmlInvoice"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "NazioneTrasmittenteXmlInvoice", LblDescr = "NazioneTrasmittenteXmlInvoice" };
                    data.Add("NazioneTrasmittenteXmlInvoice", op);
                }

                data["NazioneTrasmittenteXmlInvoice"].Value = value;
                OnPropertyChanged(nameof(bdNazioneTrasmittenteXmlInvoice));
            }
        }

        public String bdPIVATrasmittenteXmlInvoice
        {
            get
            {
                return data.ContainsKey("PIVATrasmittenteXmlInvoice") && data["PIVATrasmittenteXmlInvoice"].Value != null ? data["PIVATrasmittenteXmlInvoice"].Value : string.Empty;
            }
            set
            {
                if (!data.ContainsKey("PIVATrasmittenteXmlInvoice"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "PIVATrasmittenteXmlInvoice", LblDescr = "PIVATrasmittenteXmlInvoice" };
                    data.Add("PIVATrasmittenteXmlInvoice", op);
                }

                data["PIVATrasmittenteXmlInvoice"].Value = value;
                OnPropertyChanged(nameof(bdPIVATrasmittenteXmlInvoice));
            }
        }

        #endregion

        #region # bdUseTerzoIntermediarioXmlInvoice #

        public String paramFEUseTerzoIntermediarioXmlInvoice
        {
            get
            {
                return ObreTo.Utilities.LocRM.GetString("paramFEUseTerzoIntermediarioXmlInvoice");
            }
        }

        /// <summary>
        /// Same create, store and refresh sequence as the two flags above.
        /// </summary>
        public Boolean bdUseTerzoIntermediarioXmlInvoice
        {
            get
            {
                return convert2Bool("UseTerzoIntermediarioXmlInvoice");
            }
            set
            {
                if (!data.ContainsKey("UseTerzoIntermediarioXmlInvoice"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "UseTerzoIntermediarioXmlInvoice", LblDescr = "UseTerzoIntermediarioXmlInvoice" };
                    data.Add("UseTerzoIntermediarioXmlInvoice", op);
                }
                data["UseTerzoIntermediarioXmlInvoice"].Value = value ? "1" : "0";

                this.RefreshViewModelCommandsConditioned();

                OnPropertyChanged(nameof(bdUseTerzoIntermediarioXmlInvoice));
            }
        }



        public String bdNazioneTerzoIntermediarioXmlInvoice
        {
            get
            {
                return data.ContainsKey("NazioneTerzoIntermediarioXmlInvoice") && data["NazioneTerzoIntermediarioXmlInvoice"].Value != null ? data["NazioneTerzoIntermediarioXmlInvoice"].Value : string.Empty;
            }
            set
            {
                if (!data.ContainsKey("NazioneTerzoIntermediarioXmlInvoice"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "NazioneTerzoIntermediarioXmlInvoice", LblDescr = "NazioneTerzoIntermediarioXmlInvoice" };
                    data.Add("NazioneTerzoIntermediarioXmlInvoice", op);
                }

                data["NazioneTerzoIntermediarioXmlInvoice"].Value = value;
                OnPropertyChanged(nameof(bdNazioneTerzoIntermediarioXmlInvoice));
            }
        }

        public String bdPIVATerzoIntermediarioXmlInvoice
        {
            get
            {
                return data.ContainsKey("PIVATerzoIntermediarioXmlInvoice") && data["PIVATerzoIntermediarioXmlInvoice"].Value != null ? data["PIVATerzoIntermediarioXmlInvoice"].Value : string.Empty;
            }
            set
            {
                if (!data.ContainsKey("PIVATerzoIntermediarioXmlInvoice"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "PIVATerzoIntermediarioXmlInvoice", LblDescr = "PIVATerzoIntermediarioXmlInvoice" };
                    data.Add("PIVATerzoIntermediarioXmlInvoice", op);
                }

                data["PIVATerzoIntermediarioXmlInvoice"].Value = value;
                OnPropertyChanged(nameof(bdPIVATerzoIntermediarioXmlInvoice));
            }
        }

        public String bdDenominazioneTerzoIntermediarioXmlInvoice
        {
            get
            {
                return data.ContainsKey("DenominazioneTerzoIntermediarioXmlInvoice") && data["DenominazioneTerzoIntermediarioXmlInvoice"].Value != null ? data["DenominazioneTerzoIntermediarioXmlInvoice"].Value : string.Empty;
            }
            set
            {
                if (!data.ContainsKey("DenominazioneTerzoIntermediarioXmlInvoice"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "DenominazioneTerzoIntermediarioXmlInvoice", LblDescr = "DenominazioneTerzoIntermediarioXmlInvoice" };
                    data.Add("DenominazioneTerzoIntermediarioXmlInvoice", op);
                }

                data["DenominazioneTerzoIntermediarioXmlInvoice"].Value = value;
                OnPropertyChanged(nameof(bdDenominazioneTerzoIntermediarioXmlInvoice));
            }
        }

        #endregion

        #region # bdTipoRegistratoreTelematico #

        public String paramRTNessuno
        {
            get
            {
                return ObreTo.Utilities.LocRM.GetString("paramRTNessuno");
            }
        }

        public String paramRTDitron
        {
            get
            {
                return ObreTo.Utilities.LocRM.GetString("paramRTDitron");
            }
        }

        public String paramRTRtsWPos1
        {
            get
            {
                return ObreTo.Utilities.LocRM.GetString("paramRTRtsWPos1");
            }
        }

        /// <summary>
        /// The three helpers compare the decoded device type. CanSave, UpdatePathDirectory and
        /// bdExportFullPathDirectoryRT rely on them.
        /// </summary>
        private Boolean IsSelectedNessunRegistratoreTelematico
        {
            get
            {
                return this.bdTipoRegistratoreTelematico == TipoRegistratoreTelematico.Nessuno;
            }
        }

        private Boolean IsSelectedRegistratoreTelematicoDitron
        {
            get
            {
                return this.bdTipoRegistratoreTelematico == TipoRegistratoreTelematico.DITRON;
            }
        }

        private Boolean IsSelectedRegistratoreTelematicoRtsWPos1
        {
            get
            {
                return this.bdTipoRegistratoreTelematico == TipoRegistratoreTelematico.RtsWPos1;
            }
        }

        /// <summary>
        /// The "|" characters in the resource text become line breaks.
        /// </summary>
        public String InfoRTForFields
        {
            get
            {
                return ObreTo.Utilities.LocRM.GetString("paramLabelInfoRT").Replace("|", Environment.NewLine);
            }
        }

        /// <summary>
        /// True when the device type differs from the session user, or when a field belonging to
        /// the selected device differs: the DITRON path, the RtsWPos1 port or license, or either of
        /// the shared max columns and matricola. CanSave then demands the required fields from
        /// VerificaCampiObbligatoriRT.
        /// </summary>
        public Boolean IsChangedOpzioniCorrispettiviTelematici
        {
            get
            {
                return !this.bdTipoRegistratoreTelematico.Equals(ObreTo.Service.Session.Instance.CurrentUser.TipoRegistratoreTelematico) || (this.IsSelectedRegistratoreTelematicoDitron && !this.bdExportFullPathDirectoryRT.Equals(ObreTo.Service.Session.Instance.CurrentUser.CEExportFullPathDirectory)) || (this.IsSelectedRegistratoreTelematicoRtsWPos1 && (!this.bdPortaRtsWPos1.Equals(ObreTo.Service.Session.Instance.CurrentUser.PortaRtsWPos1) || !this.bdLicenzaRtsWPos1.Equals(ObreTo.Service.Session.Instance.CurrentUser.LicenzaRtsWPos1))) || !this.bdRTMaxColumns.Equals(ObreTo.Service.Session.Instance.CurrentUser.RTMaxColumns) || !this.bdRTMatricola.Equals(ObreTo.Service.Session.Instance.CurrentUser.RTMatricola);
            }
        }

        /// <summary>
        /// Stored as a byte string through the Utils converters, and read back as Nessuno when
        /// absent. Each write rebuilds the export path for the new type, so switching to Nessuno
        /// clears ExportFullPathDirectory.
        /// </summary>
        public TipoRegistratoreTelematico bdTipoRegistratoreTelematico
        {
            get
            {
                return data.ContainsKey("TipoRegistratoreTelematico") && data["TipoRegistratoreTelematico"].Value != null ? Mivora.Common.CommonObject.Utils.Byte2TipoRegistratoreTelematico(Convert.ToByte(data["TipoRegistratoreTelematico"].Value)) : TipoRegistratoreTelematico.Nessuno;
            }
            set
            {
                if (!data.ContainsKey("TipoRegistratoreTelematico"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "TipoRegistratoreTelematico", LblDescr = "TipoRegistratoreTelematico" };
                    data.Add("TipoRegistratoreTelematico", op);
                }

                data["TipoRegistratoreTelematico"].Value = Mivora.Common.CommonObject.Utils.TipoRegistratoreTelematico2Byte(value).ToString();

                this.UpdatePathDirectory();

                OnPropertyChanged(nameof(bdTipoRegistratoreTelematico));
            }
        }

        /// <summary>
        /// DITRON joins the directory and file fields, RtsWPos1 uses the fixed folder plus
        /// "Sr_Dati." and the port, and any other type stores "". Port "002" gives
        /// REF_DIRECTORY_RTSWSPOS1 followed by "Sr_Dati.002". The commands are refreshed afterwards
        /// because the path feeds their conditions.
        /// </summary>
        private void UpdatePathDirectory()
        {
            if (this.IsSelectedRegistratoreTelematicoDitron)
                this.bdExportFullPathDirectoryRT = this.setPathDirectoryForDitron();
            else if (this.IsSelectedRegistratoreTelematicoRtsWPos1)
                this.bdExportFullPathDirectoryRT = this.bdDirectoryRtsWPos1 + this.bdNomeFileRtsWPos1;
            else
                this.bdExportFullPathDirectoryRT = String.Empty;

            this.RefreshDelegateCommand();
        }

        /// <summary>
        /// Adds a trailing backslash only when missing, so "D:\RT" and "D:\RT\" both join
        /// "scontrino.txt" into "D:\RT\scontrino.txt". A blank directory yields just the file name.
        /// </summary>
        private String setPathDirectoryForDitron()
        {

            String dir = !String.IsNullOrWhiteSpace(this.bdDirectoryDitron) ? (this.bdDirectoryDitron.LastIndexOf("\\") == (this.bdDirectoryDitron.Length - 1) ? this.bdDirectoryDitron : this.bdDirectoryDitron + @"\") : String.Empty;
            String file = this.bdNomeFileDitron;
            
            return dir + file;
        }

        private void SetFieldsForRTDitron()
        {
            // nomeFileDitron e DirectoryDitron non sono stateetichiamo impostate
            this.directoryDitron = !String.IsNullOrWhiteSpace(this.directoryDitron) || !IsSelectedRegistratoreTelematicoDitron || String.IsNullOrWhiteSpace(this.bdExportFullPathDirectoryRT) ? this.directoryDitron : this.bdExportFullPathDirectoryRT.Substring(0, this.bdExportFullPathDirectoryRT.LastIndexOf(@"\"));
            // Each field is filled only when it is empty, DITRON is selected and a stored path
            // exists. The split is at the last backslash, so "D:\RT\scontrino.txt" gives directory
            // "D:\RT" and file "scontrino.txt". Fields are written directly, which skips
            // UpdatePathDirectory and leaves the stored path as loaded.
            this.nomeFileDitron = !String.IsNullOrWhiteSpace(this.nomeFileDitron) || !IsSelectedRegistratoreTelematicoDitron || String.IsNullOrWhiteSpace(this.bdExportFullPathDirectoryRT) ? this.nomeFileDitron : this.bdExportFullPathDirectoryRT.Substring(this.bdExportFullPathDirectoryRT.LastIndexOf(@"\") + 1);

        }

        #endregion

        #region # bdDirectoryDitron #

        /// <summary>
        /// Every change, including each keystroke, rebuilds ExportFullPathDirectory through
        /// UpdatePathDirectory. The stored path therefore always reflects the two fields.
        /// </summary>
        public String bdDirectoryDitron
        {
            get
            {
                return this.directoryDitron;
            }
            set
            {
                this.directoryDitron = value;
                this.UpdatePathDirectory();

                OnPropertyChanged(nameof(bdDirectoryDitron));
            }
        }

        #endregion

        #region # bdNomeFileDitron #

        /// <summary>
        /// Same rebuild on every change as bdDirectoryDitron.
        /// </summary>
        public String bdNomeFileDitron
        {
            get
            {
                return this.nomeFileDitron;
            }
            set
            {
                this.nomeFileDitron = value;
                this.UpdatePathDirectory();

                OnPropertyChanged(nameof(bdNomeFileDitron));
            }
        }

        #endregion

        #region # bdEpsonDType #

        /// <summary>
        /// Created in section "param" on first write and stored as "1" or "0".
        /// </summary>
        public Boolean bdEpsonDType
        {
            get
            {
                return convert2Bool("EpsonDType");
            }
            set
            {
                if (!data.ContainsKey("EpsonDType"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "EpsonDType", LblDescr = "EpsonDType" };
                    data.Add("EpsonDType", op);
                }
                data["EpsonDType"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(bdEpsonDType));
            }
        }

        #endregion

        #region # bdDirectoryRtsWPos1 #

        public String bdDirectoryRtsWPos1
        {
            get
            {
                return REF_DIRECTORY_RTSWSPOS1;
            }
        }

        #endregion

        #region # bdNomeFileRtsWPos1 #

        /// <summary>
        /// Read-only and recomputed from the current port. The port setter raises this name so the
        /// shown file name follows the combo.
        /// </summary>
        public String bdNomeFileRtsWPos1
        {
            get
            {
                return REF_PREFIX_NOME_FILE_RTSWSPOS1 + this.bdPortaRtsWPos1;
            }
        }

        #endregion

        #region # bdPortaRtsWPos1 #

        public List<Coppia> bdPortaRtsWPos1List
        {
            get
            {
                return this.portaRtsWPos1List;
            }
            set
            {
                this.portaRtsWPos1List = value;
                OnPropertyChanged(nameof(bdPortaRtsWPos1List));
            }
        }

        /// <summary>
        /// The path is rebuilt only when an earlier non-null selection is replaced. The initial
        /// selection made during loading does not rewrite the stored path, while a later user
        /// change from "001" to "003" does.
        /// </summary>
        public Coppia bdPortaRtsWPos1Sel
        {
            get
            {
                return this.portaRtsWPos1Sel;
            }
            set
            {
                Coppia oldPorta = this.portaRtsWPos1Sel;
                this.portaRtsWPos1Sel = value;
                if (value != null)
                {
                    this.bdPortaRtsWPos1 = this.portaRtsWPos1Sel.Key.ToString();
                }

                OnPropertyChanged(nameof(bdPortaRtsWPos1Sel));
                OnPropertyChanged(nameof(bdNomeFileRtsWPos1));

                if(oldPorta != null && oldPorta != value)
                    this.UpdatePathDirectory();
            }
        }

        /// <summary>
        /// Holds the port Key, for example "003". It is written by bdPortaRtsWPos1Sel and compared
        /// with the session user in IsChangedOpzioniCorrispettiviTelematici.
        /// </summary>
        public String bdPortaRtsWPos1
        {
            get
            {
                return data.ContainsKey("PortaRtsWPos1") && data["PortaRtsWPos1"].Value != null ? data["PortaRtsWPos1"].Value : string.Empty;
            }
            set
            {
                if (!data.ContainsKey("PortaRtsWPos1"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "PortaRtsWPos1", LblDescr = "PortaRtsWPos1" };
                    data.Add("PortaRtsWPos1", op);
                }

                data["PortaRtsWPos1"].Value = value;
                OnPropertyChanged(nameof(bdPortaRtsWPos1));
            }
        }

        #endregion

        #region # bdLicenzaRtsWPos1 #

        /// <summary>
        /// Must be exactly 8 digits. Required only when RtsWPos1 is selected, through
        /// VerificaCampiObbligatoriRT.
        /// </summary>
        [RegularExpression(@"[0-9]{8}", ErrorMessage = "ruleRTLicenzaRtsWPos1ColumnsTypeField")]
        public String bdLicenzaRtsWPos1
        {
            get
            {
                return data.ContainsKey("LicenzaRtsWPos1") && data["LicenzaRtsWPos1"].Value != null ? data["LicenzaRtsWPos1"].Value : string.Empty;
            }
            set
            {
                if (!data.ContainsKey("LicenzaRtsWPos1"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "LicenzaRtsWPos1", LblDescr = "LicenzaRtsWPos1" };
                    data.Add("LicenzaRtsWPos1", op);
                }

                data["LicenzaRtsWPos1"].Value = value;
                OnPropertyChanged(nameof(bdLicenzaRtsWPos1));
            }
        }
        #endregion

        #region # bdRTNewLineWithStar #

        public Boolean bdRTNewLineWithStar
        {
            get
            {
                return convert2Bool("RTNewLineWithStar");
            }
            set
            {
                if (!data.ContainsKey("RTNewLineWithStar"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "RTNewLineWithStar", LblDescr = "RTNewLineWithStar" };
                    data.Add("RTNewLineWithStar", op);
                }

                data["RTNewLineWithStar"].Value = value ? "1" : "0";

                OnPropertyChanged(nameof(bdRTNewLineWithStar));
            }
        }

        #endregion

        #region # bdRTFirstVend #

        public Boolean bdRTFirstVend
        {
            get
            {
                return convert2Bool("RTFirstVend");
            }
            set
            {
                if (!data.ContainsKey("RTFirstVend"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "RTFirstVend", LblDescr = "RTFirstVend" };
                    data.Add("RTFirstVend", op);
                }

                data["RTFirstVend"].Value = value ? "1" : "0";

                OnPropertyChanged(nameof(bdRTFirstVend));
            }
        }

        #endregion

        #region # bdExportFullPathDirectoryRT #

        /// <summary>
        /// The stored path is shown only for DITRON or RtsWPos1. With Nessuno it reads "" even if a
        /// value remains stored. The setter always writes, creating the record on first use.
        /// </summary>
        public String bdExportFullPathDirectoryRT
        {
            get
            {
                return ((this.IsSelectedRegistratoreTelematicoDitron || this.IsSelectedRegistratoreTelematicoRtsWPos1) && (data.ContainsKey("ExportFullPathDirectory") && data["ExportFullPathDirectory"].Value != null)) ? data["ExportFullPathDirectory"].Value : string.Empty;
            }
            set
            {
                if (!data.ContainsKey("ExportFullPathDirectory"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "ExportFullPathDirectory", LblDescr = "ExportFullPathDirectory" };
                    data.Add("ExportFullPathDirectory", op);
                }

                data["ExportFullPathDirectory"].Value = value;
                OnPropertyChanged(nameof(bdExportFullPathDirectoryRT));
            }
        }


        #endregion

        #region # bdRTMaxColumns #

        /// <summary>
        /// Exactly two digits when filled. An empty value passes the pattern, but
        /// VerificaCampiObbligatoriRT requires it for every device type except Nessuno.
        /// </summary>
        [RegularExpression(@"[0-9]{2}", ErrorMessage = "ruleRTMaxColumnsTypeField")]
        public String bdRTMaxColumns
        {
            get
            {
                return data.ContainsKey("RTMaxColumns") && data["RTMaxColumns"].Value != null ? data["RTMaxColumns"].Value : string.Empty;
            }
            set
            {
                if (!data.ContainsKey("RTMaxColumns"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "RTMaxColumns", LblDescr = "RTMaxColumns" };
                    data.Add("RTMaxColumns", op);
                }

                data["RTMaxColumns"].Value = value;
                OnPropertyChanged(nameof(bdRTMaxColumns));
            }
        }

        #endregion

        #region # bdRTMatricola #

        /// <summary>
        /// Required together with bdRTMaxColumns when a device is selected. It is also part of the
        /// comparison with the session user.
        /// </summary>
        public String bdRTMatricola
        {
            get
            {
                return data.ContainsKey("RTMatricola") && data["RTMatricola"].Value != null ? data["RTMatricola"].Value : string.Empty;
            }
            set
            {
                if (!data.ContainsKey("RTMatricola"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "param", Name = "RTMatricola", LblDescr = "RTMatricola" };
                    data.Add("RTMatricola", op);
                }

                data["RTMatricola"].Value = value;
                OnPropertyChanged(nameof(bdRTMatricola));
            }
        }

        #endregion

        #region # bdDbEcatClient #

        /// <summary>
        /// This flag and bdDbEcatClient2, bdDbEcatClient3, bdOthersAutoSave and bdOptSched index
        /// data directly, so their keys must be among the loaded records.
        /// </summary>
        public Boolean bdDbEcatClient
        {
            get
            {
                return convert2Bool("ECatConn");
            }
            set
            {
                data["ECatConn"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(bdDbEcatClient));
            }
        }

        #endregion

        #region # bdEditEcatClient #

        /// <summary>
        /// Like the other text settings in this group, the write happens only when the key was
        /// loaded.
        /// </summary>
        public String bdEditEcatClient
        {
            get
            {
                return data.ContainsKey("ServerECat") && data["ServerECat"].Value != null ? data["ServerECat"].Value : "";
            }
            set
            {
                if (data.ContainsKey("ServerECat"))
                {
                    data["ServerECat"].Value = value;
                    OnPropertyChanged(nameof(bdEditEcatClient));
                }
            }
        }

        #endregion

        #region # bdDbEcatClient2 #

        public Boolean bdDbEcatClient2
        {
            get
            {
                return convert2Bool("ECat");
            }
            set
            {
                data["ECat"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(bdDbEcatClient2));
            }
        }

        #endregion

        #region # bdConnEcat #

        public String bdConnEcat
        {
            get
            {
                return data.ContainsKey("ConnEcat") && data["ConnEcat"].Value != null ? data["ConnEcat"].Value : "";
            }
            set
            {
                if (data.ContainsKey("ConnEcat"))
                {
                    data["ConnEcat"].Value = value;
                    OnPropertyChanged(nameof(bdConnEcat));
                }
            }
        }

        #endregion

        #region # bdEditEseguibile #

        public String bdEditEseguibile
        {
            get
            {
                return data.ContainsKey("ExecECat") && data["ExecECat"].Value != null ? data["ExecECat"].Value : "";
            }
            set
            {
                if (data.ContainsKey("ExecECat"))
                {
                    data["ExecECat"].Value = value;
                    OnPropertyChanged(nameof(bdEditEseguibile));
                }
            }
        }

        #endregion

        #region # bdDbEcatClient3 #

        public Boolean bdDbEcatClient3
        {
            get
            {
                return convert2Bool("Vivid");
            }
            set
            {
                data["Vivid"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(bdDbEcatClient3));
            }
        }

        #endregion

        #region # bdEditEseguibileVivid #

        public String bdEditEseguibileVivid
        {
            get
            {
                return data.ContainsKey("ExecVivid") && data["ExecVivid"].Value != null ? data["ExecVivid"].Value : "";
            }
            set
            {
                if (data.ContainsKey("ExecVivid"))
                {
                    data["ExecVivid"].Value = value;
                    OnPropertyChanged(nameof(bdEditEseguibileVivid));
                }
            }
        }

        #endregion

        #region # bdExecTecnoT #

        public String bdExecTecnoT
        {
            get
            {
                return data.ContainsKey("ExecTecnoT") && data["ExecTecnoT"].Value != null ? data["ExecTecnoT"].Value : "";
            }
            set
            {
                if (data.ContainsKey("ExecTecnoT"))
                {
                    data["ExecTecnoT"].Value = value;
                    OnPropertyChanged(nameof(bdExecTecnoT));
                }
            }
        }

        #endregion

        #region # bdTecnoT #

        public String bdTecnoT
        {
            get
            {
                return data.ContainsKey("TecnoT") && data["TecnoT"].Value != null ? data["TecnoT"].Value : "";
            }
            set
            {
                if (data.ContainsKey("TecnoT"))
                {
                    data["TecnoT"].Value = value;
                    OnPropertyChanged(nameof(bdTecnoT));
                }
            }
        }

        /// <summary>
        /// Backed by the record named "CodCliObb".
        /// </summary>
        public String bdLingua
        {
            get
            {
                return data.ContainsKey("CodCliObb") && data["CodCliObb"].Value != null ? data["CodCliObb"].Value : "";
            }
            set
            {
                if (data.ContainsKey("CodCliObb"))
                {
                    data["CodCliObb"].Value = value;
                    OnPropertyChanged(nameof(bdLingua));
                }
            }
        }

        #endregion

        #region # bdOptSched #
        /// <summary>
        /// Record value "1" means Frazione_30, and anything else, including a missing record, means
        /// Frazione_60. The setter stores "1" only for Frazione_30.
        /// </summary>
        public FrazioneAppuntamento bdOptSched
        {
            get
            {
                return (FrazioneAppuntamento)(this.convert2Bool("SchedStep") ? (int)FrazioneAppuntamento.Frazione_30 : (int)FrazioneAppuntamento.Frazione_60);
            }
            set
            {
                data["SchedStep"].Value = value == FrazioneAppuntamento.Frazione_30 ? "1" : "0";
                OnPropertyChanged(nameof(bdOptSched));
            }
        }
        #endregion

        #region # bdLangSel #

        /// <summary>
        /// Holds the chosen language. isChangedLang compares its culture with the session, and
        /// SaveRecordExecute applies it through LocRM.SetLanguage.
        /// </summary>
        public Lingua bdLangSel
        {
            get
            {
                return this.langSel;
            }
            set
            {
                this.langSel = value;
                OnPropertyChanged(nameof(bdLangSel));
            }
        }

        #endregion

        #region # dPercIvaSel #

        /// <summary>
        /// A non-null choice writes its IdIva to IDAliqIVA and its IvaPerc to PercIVA. Both setters
        /// drop the value when their record was not loaded. A null choice changes neither.
        /// </summary>
        public Iva bdPercIvaSel
        {
            get
            {
                return this.percIvaSel;
            }
            set
            {
                this.percIvaSel = value;
                if (value != null)
                {
                    this.bdIDAliqIVA = this.percIvaSel.IdIva.ToString();
                    OnPropertyChanged(nameof(bdIDAliqIVA));

                    this.bdPercIVA = this.percIvaSel.IvaPerc.ToString();
                    OnPropertyChanged(nameof(bdPercIVA));
                }

                OnPropertyChanged(nameof(bdPercIvaSel));
            }
        }

        #endregion

        #region # bdOthersAutoSave #

        public Boolean bdOthersAutoSave
        {
            get
            {
                return convert2Bool("AutoSave");
            }
            set
            {
                data["AutoSave"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(bdOthersAutoSave));
            }
        }

        #endregion

        #region # bdUseIE #

        /// <summary>
        /// Created in section "Others" on first write, like the next four flags.
        /// </summary>
        public Boolean bdUseIE
        {
            get
            {
                return convert2Bool("UseIE");
            }
            set
            {
                if (!data.ContainsKey("UseIE"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "Others", Name = "UseIE", LblDescr = "UseIE" };
                    data.Add("UseIE", op);
                }
                data["UseIE"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(bdUseIE));
            }
        }

        #endregion

        #region # bdOrdineRicambistaEnabled #

        public Boolean bdOrdineRicambistaEnabled
        {
            get
            {
                return convert2Bool("OrdineRicambistaEnabled");
            }
            set
            {
                if (!data.ContainsKey("OrdineRicambistaEnabled"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "Others", Name = "OrdineRicambistaEnabled", LblDescr = "OrdineRicambistaEnabled" };
                    data.Add("OrdineRicambistaEnabled", op);
                }
                data["OrdineRicambistaEnabled"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(this.bdOrdineRicambistaEnabled));
            }
        }

        #endregion

        #region # bdPIVADuplicatedEnabled #

        public Boolean bdPIVADuplicatedEnabled
        {
            get
            {
                return convert2Bool("PIVADuplicatedEnabled");
            }
            set
            {
                if (!data.ContainsKey("PIVADuplicatedEnabled"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "Others", Name = "PIVADuplicatedEnabled", LblDescr = "PIVADuplicatedEnabled" };
                    data.Add("PIVADuplicatedEnabled", op);
                }
                data["PIVADuplicatedEnabled"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(this.bdPIVADuplicatedEnabled));
            }
        }

        #endregion

        #region # bdIncludeTelInIntestazioneCliente #

        public Boolean bdIncludeTelInIntestazioneCliente
        {
            get
            {
                return convert2Bool("IncludeTelInIntestazioneCliente");
            }
            set
            {
                if (!data.ContainsKey("IncludeTelInIntestazioneCliente"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "Others", Name = "IncludeTelInIntestazioneCliente", LblDescr = "IncludeTelInIntestazioneCliente" };
                    data.Add("IncludeTelInIntestazioneCliente", op);
                }
                data["IncludeTelInIntestazioneCliente"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(this.bdIncludeTelInIntestazioneCliente));
            }
        }

        #endregion

        #region # bdMasqueradeEmailAddress #

        public Boolean bdMasqueradeEmailAddress
        {
            get
            {
                return convert2Bool("MasqueradeEmailAddress");
            }
            set
            {
                if (!data.ContainsKey("MasqueradeEmailAddress"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "Others", Name = "MasqueradeEmailAddress", LblDescr = "MasqueradeEmailAddress" };
                    data.Add("MasqueradeEmailAddress", op);
                }
                data["MasqueradeEmailAddress"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(this.bdMasqueradeEmailAddress));
            }
        }

        #endregion

        #region # bdFatturatoEsteso #

        public Boolean bdFatturatoEsteso
        {
            get
            {
                return convert2Bool("FatturatoEsteso");
            }
            set
            {
                if (!data.ContainsKey("FatturatoEsteso"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "Others", Name = "FatturatoEsteso", LblDescr = "FatturatoEsteso" };
                    data.Add("FatturatoEsteso", op);
                }
                data["FatturatoEsteso"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(bdFatturatoEsteso));
            }
        }

        #endregion

        #region # bdShowCodProdEnabled #
        /// <summary>
        /// Created in section "Printers" on first write.
        /// </summary>
        public Boolean bdShowCodProdEnabled
        {
            get
            {
                return convert2Bool("ShowCodProd");
            }
            set
            {
                if (!data.ContainsKey("ShowCodProd"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "Printers", Name = "ShowCodProd", LblDescr = "ShowCodProd" };
                    data.Add("ShowCodProd", op);
                }
                data["ShowCodProd"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(bdShowCodProdEnabled));
            }
        }
        #endregion

        #region # bdMostraCostoManodoperaEnabled #

        /// <summary>
        /// A missing record reads as true, so the option is on until saved otherwise. A record
        /// present with a null Value reads false through convert2Bool.
        /// </summary>
        public Boolean bdMostraCostoManodoperaEnabled
        {
            get
            {
                return !data.ContainsKey("MostraCostoManodoperaEnabled") || convert2Bool("MostraCostoManodoperaEnabled");
            }
            set
            {
                if (!data.ContainsKey("MostraCostoManodoperaEnabled"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "Others", Name = "MostraCostoManodoperaEnabled", LblDescr = "MostraCostoManodoperaEnabled" };
                    data.Add("MostraCostoManodoperaEnabled", op);
                }

                data["MostraCostoManodoperaEnabled"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(bdMostraCostoManodoperaEnabled));
            }
        }
        #endregion

        #region # bdStampaDocumentiInRegimeForfettario #

        /// <summary>
        /// Same default-true rule as bdMostraCostoManodoperaEnabled.
        /// </summary>
        public Boolean bdStampaDocumentiInRegimeForfettario
        {
            get
            {
                return !data.ContainsKey("StampaDocumentiInRegimeForfettario") || convert2Bool("StampaDocumentiInRegimeForfettario");
            }
            set
            {
                if (!data.ContainsKey("StampaDocumentiInRegimeForfettario"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "Others", Name = "StampaDocumentiInRegimeForfettario", LblDescr = "StampaDocumentiInRegimeForfettario" };
                    data.Add("StampaDocumentiInRegimeForfettario", op);
                }

                data["StampaDocumentiInRegimeForfettario"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(bdStampaDocumentiInRegimeForfettario));
            }
        }
        #endregion

        #region # bdStampaPrevOrdLavWithImportiIvati #

        /// <summary>
        /// A missing record or a null Value reads false, unlike the two default-true flags above.
        /// </summary>
        public Boolean bdStampaPrevOrdLavWithImportiIvati
        {
            get
            {
                return data.ContainsKey("StampaPrevOrdLavWithImportiIvati") && data["StampaPrevOrdLavWithImportiIvati"].Value != null ? convert2Bool("StampaPrevOrdLavWithImportiIvati") : false;
            }
            set
            {
                if (!data.ContainsKey("StampaPrevOrdLavWithImportiIvati"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "Others", Name = "StampaPrevOrdLavWithImportiIvati", LblDescr = "StampaPrevOrdLavWithImportiIvati" };
                    data.Add("StampaPrevOrdLavWithImportiIvati", op);
                }
                data["StampaPrevOrdLavWithImportiIvati"].Value = value ? "1" : "0";
                OnPropertyChanged(nameof(bdStampaPrevOrdLavWithImportiIvati));
            }
        }
        #endregion

        #region # bdRea #

        /// <summary>
        /// An empty Value reads the same as null. The record is created in section "user" on first
        /// write, like the two fields below.
        /// </summary>
        public String bdRea
        {
            get
            {
                return data.ContainsKey("Rea") && string.IsNullOrEmpty(data["Rea"].Value) == false ? data["Rea"].Value : string.Empty;
            }
            set
            {
                if (!data.ContainsKey("Rea"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "user", Name = "Rea", LblDescr = "Rea" };
                    data.Add("Rea", op);
                }

                data["Rea"].Value = value;
                OnPropertyChanged(nameof(bdRea));
            }
        }
        #endregion

        #region # bdCapitaleSociale #

        public String bdCapitaleSociale
        {
            get
            {
                return data.ContainsKey("CapitaleSociale") && string.IsNullOrEmpty(data["CapitaleSociale"].Value) == false ? data["CapitaleSociale"].Value : string.Empty;
            }
            set
            {
                if (!data.ContainsKey("CapitaleSociale"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "user", Name = "CapitaleSociale", LblDescr = "CapitaleSociale" };
                    data.Add("CapitaleSociale", op);
                }

                data["CapitaleSociale"].Value = value;
                OnPropertyChanged(nameof(bdCapitaleSociale));
            }
        }
        #endregion

        #region # ExtraHeaderInfo #

        public String bdExtraHeaderInfo
        {
            get
            {
                return data.ContainsKey("ExtraHeaderInfo") && string.IsNullOrEmpty(data["ExtraHeaderInfo"].Value) == false ? data["ExtraHeaderInfo"].Value : string.Empty;
            }
            set
            {
                if (!data.ContainsKey("ExtraHeaderInfo"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "user", Name = "ExtraHeaderInfo", LblDescr = "ExtraHeaderInfo" };
                    data.Add("ExtraHeaderInfo", op);
                }

                data["ExtraHeaderInfo"].Value = value;
                OnPropertyChanged(nameof(bdExtraHeaderInfo));
            }
        }
        #endregion

        #endregion

        #endregion



        #region Method

        /// <summary>
        /// IsBusy stays set until the first queued SelecedItemChanged runs, which keeps load-time
        /// writes out of change tracking. semaforo is set to 5 before any load starts, so an early
        /// callback cannot hit zero too soon. The five steps are the option list (or its header
        /// image), tax rates, comuni, the date filter and the regime list.
        /// </summary>
        public override void Init()
        {
            base.Init();

            IsBusy = true;
            IsChanged = false;

            semaforo = 5;
            model.GetElencoAsync();
            _ivaModel.GetElencoAsync("");
            _comuniModel.GetElencoAsync("", "", "");

            // Synchronous, so its countdown step happens here rather than in a callback.
            this.loadFiltroDateDictionary();

            model.GetRegimeFiscaleListAsync();
        }

        public override String GetLabel()
        {
            return ObreTo.Utilities.LocRM.GetString("UCTabOptions");
        }

        /// <summary>
        /// Uses the same resource as GetLabel.
        /// </summary>
        public override void SetLabelNavBar()
        {
            LabelNavBar = ObreTo.Utilities.LocRM.GetString("UCTabOptions");
        }

        public override String GetModuleCode()
        {
            return MODULE_CODE;
        }

        /// <summary>
        /// Called both by the menu command and by the call queued from CheckInitCompleted. Clearing
        /// IsBusy here is what makes later "bd" writes count as changes. Opening the SMS panel once
        /// makes the credit check callback show its warnings from then on.
        /// </summary>
        private void SelecedItemChanged(object param)
        {
            IsBusy = false;

            if (param != null && param is OptionItem)
            {
                OptionItem item = param as OptionItem;

                OptionRhightPanel(item.UserControlName);

                // # Aruba # 26.11.2020
                if (item.UserControlName.Equals("UCOpzioniAruba"))
                    this.isShowPanelSmsAruba = true;

                RefreshDelegateCommand();
            }
        }

        /// <summary>
        /// The command parameter is an ExtendedCommandParameter whose Parameter names an option
        /// record. That record is marked invalid. Names not in data are ignored.
        /// </summary>
        private void ErrorOperation(object param)
        {
            if (data.ContainsKey(((ExtendedCommandParameter)param).Parameter.ToString()))
            {
                data[((ExtendedCommandParameter)param).Parameter.ToString()].IsValid = false;
            }
        }

        /// <summary>
        /// Resolves "ObreTo.View." plus the given name. Type.GetType without an assembly name
        /// searches the calling assembly and the core library. The type is built with its
        /// parameterless constructor and, when it implements IUserControl, given inputParameter.
        /// Unknown names and types that are not a UserControl are ignored.
        /// </summary>
        public void OptionRhightPanel(String uc)
        {
            Type ucType = Type.GetType("ObreTo.View." + uc);

            if (ucType != null)
            {
                Object ctrlUserControl = Activator.CreateInstance(ucType);

                if (ctrlUserControl is UserControl)
                {
                    if (ctrlUserControl is ObreTo.View.IUserControl)
                    {
                        (ctrlUserControl as ObreTo.View.IUserControl).SetInArguments(inputParameter);
                    }
                    ShowUserControl(this, new UserControlEventArgs((UserControl)ctrlUserControl));
                }
            }
        }

        /// <summary>
        /// Opens the tax rate tab with an empty parameter set; the two states are handed to the
        /// base helper unchanged.
        /// </summary>
        private void OpenUCTab_IvaOperation()
        {
            InstanceIUserControlByClassNameWithParam(typeof(ObreTo.View.UCTabIva).FullName, new Dictionary<string, object>(), ViewModelState.Wait, ViewModelState.Selected);
        }

        /// <summary>
        /// False when no language is selected. Otherwise true when the selected culture differs
        /// from the one in the session, which lets CanSave enable Save for a language change alone.
        /// </summary>
        private Boolean isChangedLang
        {
            get
            {
                return this.langSel != null ? !Session.Instance.CurrentCulture.Name.Equals(this.langSel.LngCulture) : false;
            }
        }

        /// <summary>
        /// Writes the field directly, bypassing bdLangSel, so the combo does not set IsChanged.
        /// CanSave sees the change through isChangedLang instead.
        /// </summary>
        private void SelectionComboChangedCommandOperation(object param)
        {
            if (param != null && param is Lingua)
            {
                Lingua l = (Lingua)param;
                this.langSel = l;
            }
        }

        /// <summary>
        /// A null parameter leaves the selection unchanged. A parameter that is not a Comune
        /// becomes null through the as cast and clears it.
        /// </summary>
        public void SelectionComuneChangedOperation(object param)
        {
            if (param != null)
                bdComuneSel = param as Comune;
        }

        /// <summary>
        /// Last text typed in the comune box. SaveRecordExecute compares it with bdComune to catch
        /// text that was never turned into a selection.
        /// </summary>
        private String comuneInserito = String.Empty;

        /// <summary>
        /// A null parameter or blank box text clears the selection and the stored city, province
        /// and postal code. Otherwise the trimmed text is only remembered here and does not select
        /// anything.
        /// </summary>
        public void CheckComuneValue(object param)
        {
            if (param == null)
            {
                this.bdComuneSel = null;
                return;
            }

            AutoCompleteBox acb = param as AutoCompleteBox;

            if (acb == null || String.IsNullOrWhiteSpace(acb.Text))
            {
                this.bdComuneSel = null;
                acb.Text = "";
                return;
            }

            if(!String.IsNullOrEmpty(acb.Text))
                comuneInserito = acb.Text.Trim();
        }

        /// <summary>
        /// Clears the box through ResetComuneText and then the selection, which empties the stored
        /// address fields. Nothing happens when no handler is attached.
        /// </summary>
        private void EmptyComune()
        {
            if(ResetComuneText != null)
            {
                this.ResetComuneText(null);
                this.bdComuneSel = null;
            }
        }
        /// <summary>
        /// The scale is applied first, whether or not anything changed, so ScaleInteger 125 becomes
        /// Scale 1.25. The rest runs only when IsChanged is set: checks, database write, session
        /// update and header image. The language is applied last and on its own, so a language-only
        /// change still takes effect.
        /// </summary>
        private void SaveRecordExecute()
        {
            this.Scale = Convert.ToDouble(this.ScaleInteger) / 100;

            if (IsChanged)
            {
                if (data != null)
                {
                    // Every record goes to the database, not only the edited ones. The setters
                    // that create records make sure new options are part of this array.
                    Opzione[] listOpzioni = data.Select(b => b.Value).ToArray();

                    if (listOpzioni.Length > 0)
                    {
                        // Typed text that differs from the stored city means the user did not pick
                        // a listed comune. Saving stops after the error, and the box and address
                        // fields are cleared. For example, typing "Torino " with "Torino" stored
                        // passes, because the text is trimmed.
                        if (!String.IsNullOrEmpty(comuneInserito) && !comuneInserito.Equals(this.bdComune))
                        {
                            this.ShowMessage(LocRM.GetString("errorSelectComune").Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Stop);
                            this.EmptyComune();
                            return;
                        }


                        // Only the booking template is checked with all placeholders allowed. The
                        // first failing template shows its message and stops the save before
                        // anything is written.
                        if (!CheckSMSSyntax(this.bdTestoDisponibilitaPrenotazione, ObreTo.Utilities.LocRM.GetString("paramTestoDisponibilitaPrenotazione"), true))
                            return;

                        if (!CheckSMSSyntax(this.bdTestoDisponibilitaPreventivo, ObreTo.Utilities.LocRM.GetString("paramTestoDisponibilitaPreventivo"), false))
                            return;

                        if (!CheckSMSSyntax(this.bdTestoDisponibilita, ObreTo.Utilities.LocRM.GetString("paramTestoDisponibilita"), false))
                            return;

                        if (!CheckSMSSyntax(this.bdTestoDisponibilitaFDiretta, ObreTo.Utilities.LocRM.GetString("paramTestoDisponibilitaDDiretto"), false))
                            return;


                        // When the model reports a failed write, the session and image steps below
                        // are skipped and IsChanged stays set, so the user can retry.
                        if (!model.UpdateArray(listOpzioni))
                        {
                            ShowMessage("Bad data save", MessageBoxButton.OK, MessageBoxImage.Stop);
                            return;
                        }

                    }
                }


                // Must run before the session is updated, because IsChangedArubaInfo compares data
                // against the session user. Afterwards the two would always match.
                if (this.IsChangedArubaInfo)
                    updateArubaQualitaCredit();


                // Copies the saved records into the session user, reloads it and notifies
                // listeners of the SMS settings.
                Session.Instance.CurrentUser.SetValue(data);
                Session.Instance.ReloadGoUser();
                Session.Instance.NotifyUpdateArubaOptions();

                // An image that was picked is written to storage, and a deleted one is removed.
                // _image.Exist decides which, so the empty HeaderImage made by DeleteImgOperation
                // takes the remove path.
                if (_image != null && _image.IsChanged)
                {
                    if (_image.Exist)
                        _headerModel.SaveHeaderFileAsync(_image);
                    else
                        _headerModel.RemoveHeaderFileAsync();
                }

                // Cleared only after the writes above, then the commands are refreshed so Save is
                // disabled again.
                IsChanged = false;

                this.RefreshDelegateCommand();
            }

            // Applied even when IsChanged was false, so a language chosen alone is still switched
            // on save.
            if (isChangedLang)
            {
                LocRM.SetLanguage(new CultureInfo(this.langSel.LngCulture), true);
            }
        }

        /// <summary>
        /// Shown only when a non-blank password is stored; updateArubaQualitaCredit raises this
        /// name after each check.
        /// </summary>
        public bool VisBtnShowPassword
        {
            get
            {
                return !String.IsNullOrWhiteSpace(this.bdArubaPassword);
            }
        }
        #region # CheckSMSSyntax #
        /// <summary>
        /// A blank message always passes. Otherwise the Utils checker returns an error array, and
        /// any element turns into a message naming the field. The "[160 caratteri]" hint is
        /// stripped from the label first. A false result makes SaveRecordExecute return before
        /// writing.
        /// </summary>
        private bool CheckSMSSyntax(String message, String owner, Boolean useAllPlaceholders)
        {
            if (!String.IsNullOrWhiteSpace(message))
            {
                String[] res = Mivora.Common.CommonObject.Utils.CheckSMSSyntax(message, useAllPlaceholders);
                if (res != null && res.Length >= 1)
                {
                    owner = owner.Replace("[160 caratteri]", "");
                    String sms_error = ParseSMSError(res);
                    this.ShowMessage("Errore in " + owner + ": " + sms_error, MessageBoxButton.OK, MessageBoxImage.Stop);

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The first element is a resource key, and an optional second element is formatted into
        /// that text. With {k, "5"}, where the resource for k contains "{0}", the result is that
        /// text with 5 in place. An empty array gives "".
        /// </summary>
        private String ParseSMSError(String[] smsError)
        {
            String p_error = "";
            if (smsError.Length >= 1)
            {
                p_error = ObreTo.Utilities.LocRM.GetString(smsError[0]);
            }

            if (smsError.Length >= 2)
            {
                p_error = String.Format(p_error, smsError[1]);
            }

            return p_error;
        }
        #endregion

        #endregion

        /// <summary>
        /// Reads the password straight from the record so the trimmed stored value is used. The
        /// check starts only when a password exists, and its result arrives in
        /// _arubaModel_OnEndVerifyCreditCompleted. The two notifications are raised in every case.
        /// </summary>
        private void updateArubaQualitaCredit()
        {
            string pwd = data.ContainsKey("ArubaPassword") && data["ArubaPassword"].Value != null ? data["ArubaPassword"].Value : string.Empty;

            if (!string.IsNullOrWhiteSpace(pwd))
                _arubaModel.VerifyCredit(bdArubaLogin, pwd, bdArubaQualitaSMS, this.bdArubaNewPlatform2016);

            OnPropertyChanged(nameof(VisBtnShowPassword));
            OnPropertyChanged(nameof(bdArubaCredenzialiInfo));
        }

        #region management model
        /// <summary>
        /// IsBusy is set before the request and cleared by the license callback. A failure raised
        /// while starting the request clears it here, so the screen is not left busy.
        /// </summary>
        private void VerifyCodeOperation()
        {
            this.IsBusy = true;

            try
            {
                _licenzaModel.GetStatoLicenza(bdCodiceOfficina, bdPartitaIva);
            }
            catch (Exception)
            {
                this.IsBusy = false;
            }

        }
        #endregion

        #region manage dialog
        /// <summary>
        /// The dialog opens on the current backup folder. Only OK or Yes applies the chosen path; a
        /// cancel leaves the setting as it was.
        /// </summary>
        private void OpenDialogBackupDestination(object param)
        {
            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog()
            {
                RootFolder = Environment.SpecialFolder.Desktop,
                SelectedPath = this.bdBackupDestination
            };

            var result = dlg.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK || result == System.Windows.Forms.DialogResult.Yes)
            {
                bdBackupDestination = dlg.SelectedPath;
            }
        }

        /// <summary>
        /// Same pattern as the backup picker, for the invoice export folder.
        /// </summary>
        private void OpenDialogExportDirXmlInvoice(object param)
        {
            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog()
            {
                RootFolder = Environment.SpecialFolder.Desktop,
                SelectedPath = this.bdExportDirXmlInvoice
            };

            var result = dlg.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK || result == System.Windows.Forms.DialogResult.Yes)
            {
                bdExportDirXmlInvoice = dlg.SelectedPath;
            }
        }

        /// <summary>
        /// Requires the export folder option to be on and the screen not busy.
        /// </summary>
        private Boolean CanSetExportDirXmlInvoice()
        {
            return !IsBusy && this.bdUseExportDirXmlInvoice;
        }


        /// <summary>
        /// Writes the DITRON directory field, which rebuilds the export path through its setter.
        /// </summary>
        private void OpenDialogExportDirScontrinoTxt(object param)
        {
            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog()
            {
                RootFolder = Environment.SpecialFolder.Desktop,
                SelectedPath = this.bdDirectoryDitron
            };

            var result = dlg.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK || result == System.Windows.Forms.DialogResult.Yes)
            {
                bdDirectoryDitron = dlg.SelectedPath;
            }
        }

        /// <summary>
        /// Enabled only for the DITRON device type and while not busy.
        /// </summary>
        private Boolean CanSetExportDirScontrinoTxt()
        {
            return !IsBusy && this.bdTipoRegistratoreTelematico.Equals(TipoRegistratoreTelematico.DITRON);
        }

        #endregion

        #region VerifyCode

        /// <summary>
        /// True when the code is one of the four values in the list.
        /// </summary>
        private Boolean IsInFaultLicenza(int licenza)
        {
            int[] listFaultLicenze = new int[] { 4, 999, 2, 0 };
            return listFaultLicenze.Any(a => a == licenza);
        }

        /// <summary>
        /// Reads the license state kept in the session user, not the one just checked. The button
        /// state therefore changes only after a save reloads the session.
        /// </summary>
        private Boolean CanVerifyCode
        {
            get
            {
                return IsInFaultLicenza(ObreTo.Service.Session.Instance.CurrentUser.StatoLicenzaOfficina);
            }
        }

        /// <summary>
        /// Returns a visibility name as a string for the binding: "Visible" when verification is
        /// possible, "Hidden" otherwise.
        /// </summary>
        public String VerifyCodeVisibility
        {
            get
            {
                return CanVerifyCode ? "Visible" : "Hidden";
            }
        }

        #endregion

        /// <summary>
        /// The sender carries the license state. A state outside the set in IsInFaultLicenza saves
        /// the options first, then queues the confirmation message. A null sender or a listed state
        /// shows the data error. IsBusy is cleared in both cases.
        /// </summary>
        private void _licenzaModel_OnGetStatoLicenzaCompleted(object sender, EventArgs e)
        {
            LicenceState? licenza = sender as LicenceState?;

            if (licenza.HasValue && !IsInFaultLicenza((int)licenza))
            {
                SaveRecordExecute();
                Dispatcher.BeginInvoke(new GenericEventHandler(this.LicOkCompleted), DispatcherPriority.Send, String.Format(LocRM.GetString("statusLicence"), licenza.ToString()));

                IsBusy = false;
            }
            else
            {
                this.IsBusy = false;

                ShowMessage(LocRM.GetString("splashMsgDataError"), MessageBoxButton.OK, MessageBoxImage.Stop);
            }
        }

        /// <summary>
        /// Shows the license message. Pressing OK closes this screen, and an exception raised while
        /// closing is logged rather than thrown.
        /// </summary>
        private void LicOkCompleted(object o)
        {
            String msg = o as String;

            if (!String.IsNullOrEmpty(msg))
                DialogService.Show("", msg, MessageBoxButton.OK, MessageBoxImage.Information, result =>
                {
                    try
                    {
                        if (result.Equals(MessageBoxResult.OK))
                        {
                            CloseUserControl(new Dictionary<string, object>());
                        }
                    }
                    catch (Exception ex)
                    {
                        ObreTo.Service.Session.Instance.GoLog.Trace(this, ex);
                    }
                });
        }

        #region Immagine di intestazione

        /// <summary>
        /// Starts on the desktop with an image filter. Only a confirmed choice reaches
        /// ProcessLocalCopy, and a cancel changes nothing.
        /// </summary>
        private void OpenDialogFile()
        {
            OpenFileDialog ofd = new OpenFileDialog()
            {
                DefaultExt = ".png",
                Filter = "Image files (*.jpg, *.jpeg, *.gif, *.png) | *.jpg; *.jpeg; *.gif; *.png",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
            };

            var result = ofd.ShowDialog();
            if (result.HasValue && result.Value)
            {
                ProcessLocalCopy(ofd.FileName);

            }
        }
        /// <summary>
        /// Replaces _image with an empty HeaderImage flagged as changed, so SaveRecordExecute
        /// removes the stored header. The notifications use "bd" names, which is what marks the
        /// screen changed after load.
        /// </summary>
        private void DeleteImgOperation()
        {
            _image = new HeaderImage();
            _image.IsChanged = true;
            if (data.ContainsKey("HeaderImage"))
            {
                data["HeaderImage"].Value = null;
                OnPropertyChanged(nameof(bdHeaderImageSource));
                OnPropertyChanged(nameof(bdIsSetHeaderImage));
            }
        }

        /// <summary>
        /// A blank name drops the pending image. A file that does not exist is ignored. Otherwise
        /// the file is copied into the header folder, overwriting any file with the same name. The
        /// record is created in section "printers" if needed and set to the new file name. The "bd"
        /// notifications mark the screen changed.
        /// </summary>
        private void ProcessLocalCopy(String fullFileName)
        {
            if (String.IsNullOrWhiteSpace(fullFileName))
            {
                _image = null;
                return;
            }

            FileInfo fi = new FileInfo(fullFileName);

            if (fi.Exists)
            {
                _image = new HeaderImage(fullFileName);
                File.Copy(fullFileName, _image.FullFileName, true);
                _image.IsChanged = true;
                if (!data.ContainsKey("HeaderImage"))
                {
                    Opzione op = new Opzione() { Type = 1, Section = "printers", Name = "HeaderImage", LblDescr = "HeaderImage" };
                    data.Add("HeaderImage", op);
                }

                data["HeaderImage"].Value = _image.Filename;
                OnPropertyChanged(nameof(bdHeaderImageSource));
                OnPropertyChanged(nameof(bdIsSetHeaderImage));
            }
        }
        #endregion
    }
}
