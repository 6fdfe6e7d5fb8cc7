/*
 * Drives the edit form for one warehouse article. Init starts an asynchronous chain: categories
 * load, then units of measure, then, only in Selected state, the article with its purchase price
 * history. The lists load first so the article's category and unit can be swapped for the matching
 * list entries. Change tracking on the bound Articolo is attached only once loading ends, and its
 * isChanged flag is what enables Save. Save inserts or updates through the warehouse model and, if
 * the caller is waiting, closes and returns the article.
 */
using Microsoft.Win32;
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.View;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;

namespace ObreTo.ViewModel
{
    public class UCMagazzinoArticoloViewModel : UserControlAbstractViewModel
    {
        /// <summary>
        /// Value returned by GetModuleCode.
        /// </summary>
        public const string MODULE_CODE = "mnuCaricScaric";
        /// <summary>
        /// LoadDataFromInput reads REF_CODICE, REF_ARTICOLO and REF_ALTRO_FORNITORE from
        /// InputArguments; REF_ARTICOLO_SELECTED is the key of the result passed to
        /// CloseUserControl after a save.
        /// </summary>
        public const string REF_CODICE = "REF_CODICE";
        public const string REF_ARTICOLO = "REF_ARTICOLO";
        public const string REF_ALTRO_FORNITORE = "REF_ALTRO_FORNITORE";
        public const string REF_ARTICOLO_SELECTED = "REF_ARTICOLO_SELECTED";

        private MagazzinoModel _magazzinoModel;
        private CategMagModel _catMagModel;
        private UnitaMisModel _unitaMisModel;
        private Articolo articolo;
        private List<UnitaMisura> bdUnitaMisuraList;
        private List<Categoria> bdCategoriaList;
        private List<StoricoPrezzoAcquistoArticolo> bdStoricoList;
        private string codice;
        private string descrizione;
        private string ubicazione;
        /// <summary>
        /// Set by articolo_PropertyChanged and cleared after a save that keeps the control open;
        /// CanSave requires it.
        /// </summary>
        private bool isChanged;

        #region Ctor

        /// <summary>
        /// Costruttore di default
        /// </summary>
        public UCMagazzinoArticoloViewModel()
            : base()
        {
            // An empty article exists from the start because the Descrizione and Ubicazione
            // setters write into it without a null check, and input arguments are copied into it
            // before any load.
            articolo = new Articolo();

            InitModels();

            // Save needs a tracked edit, Delete needs Selected state, and Search is disabled in
            // Selected state.
            OkCommand = new DelegateCommand(o => SaveOperation(), o => this.CanSave);
            DeleteCommand = new DelegateCommand(o => DeleteOperation(), o => this.CanDelete);
            SearchCommand = new DelegateCommand(o => SearchOperation(), o => !IsLockedField);
        }

        #endregion

        #region Metodi Astratti
        protected override void RefreshViewModelCommandsConditioned()
        {
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
        }
        #endregion

        #region Metodi di implementazione
        /// <summary>
        /// Inizializzo i model che utilizzo nel UC
        /// </summary>
        public override void InitModels()
        {
            _magazzinoModel = new MagazzinoModel();
            _catMagModel = new CategMagModel();
            _unitaMisModel = new UnitaMisModel();

            _catMagModel.OnGetElencoCompleted += new CategMagModel.CategMagEventHandler(_catMagModel_OnGetCategorieCompleted);
            _unitaMisModel.OnGetElencoCompleted += new UnitaMisModel.UnitaMisuraEventHandler(_unitaMisModel_OnGetUnitaMisureCompleted);
            _magazzinoModel.OnGetArticoloWithStoricoPrezziAcqCompleted += new MagazzinoModel.ArticoloWithStoricoPrezziAcqEventHandler(_magazzinoModel_OnGetStoricoPrezzoAcquistoArticoliCompleted);
            _magazzinoModel.OnGetArticoloWithStoricoPrezziAcqError += new EventHandler(_magazzinoModel_OnGetArticoloWithStoricoPrezziAcqError);

            AddBaseModel(_magazzinoModel);
            AddBaseModel(_catMagModel);
            AddBaseModel(_unitaMisModel);

            base.InitModels();
        }

        /// <summary>
        /// Ends the busy state and starts change tracking just as the success handler does, so the
        /// form stays usable with whatever article data it already had.
        /// </summary>
        void _magazzinoModel_OnGetArticoloWithStoricoPrezziAcqError(object sender, EventArgs e)
        {
            IsBusy = false;
            AttachPropertyChanged();
            Session.Instance.GoLog.Debug(this, "_magazzinoModel_OnGetArticoloWithStoricoPrezziAcqError");
        }

        /// <summary>
        /// Any property change on the bound article marks the form dirty and re-evaluates the
        /// commands, which is what can enable Save.
        /// </summary>
        void articolo_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            isChanged = true;
            RefreshBaseDelegateCommands();
        }

        /// <summary>
        /// Called only after loading or saving, so values written while filling the form do not
        /// count as edits.
        /// </summary>
        void AttachPropertyChanged()
        {
            articolo.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(articolo_PropertyChanged);
        }

        void DetachPropertyChanged()
        {
            // Removal works with a new delegate instance because delegates for the same method on
            // the same target compare equal.
            articolo.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(articolo_PropertyChanged);
        }

        public override void Close()
        {
            // Stops tracking the article before the base class closes the control.
            this.DetachPropertyChanged();
            base.Close();
        }

        public override void DestroyModels()
        {
            // Removes the four handlers added in InitModels.
            _catMagModel.OnGetElencoCompleted -= new CategMagModel.CategMagEventHandler(_catMagModel_OnGetCategorieCompleted);
            _unitaMisModel.OnGetElencoCompleted -= new UnitaMisModel.UnitaMisuraEventHandler(_unitaMisModel_OnGetUnitaMisureCompleted);
            _magazzinoModel.OnGetArticoloWithStoricoPrezziAcqCompleted -= new MagazzinoModel.ArticoloWithStoricoPrezziAcqEventHandler(_magazzinoModel_OnGetStoricoPrezzoAcquistoArticoliCompleted);
            _magazzinoModel.OnGetArticoloWithStoricoPrezziAcqError -= new EventHandler(_magazzinoModel_OnGetArticoloWithStoricoPrezziAcqError);

            base.DestroyModels();
        }

        /// <summary>
        /// Inizializo le caratteristiche del UC
        /// Effettuo le chiamate ai metodi dei Model per avere i dati da visualizzare
        /// </summary>
        public override void Init()
        {
            // Stays busy until the chain ends in the units handler, the article handler or the
            // article error handler.
            IsBusy = true;

            // First request of the chain; its completion handler requests the units, whose handler
            // may request the article.
            _catMagModel.GetElencoAsync("", "");
        }

        /// <summary>
        /// Each argument is optional; a missing key leaves the default. Init runs last because the
        /// article request needs Articolo.Id.
        /// </summary>
        protected override void LoadDataFromInput()
        {
            if (InputArguments.ContainsKey(REF_ARTICOLO))
            {
                Articolo.Id = (int)InputArguments[REF_ARTICOLO];
            }
            if (InputArguments.ContainsKey(REF_ALTRO_FORNITORE))
            {
                Articolo.CodiceAltroFornitore = (string)InputArguments[REF_ALTRO_FORNITORE];
            }
            if (InputArguments.ContainsKey(REF_CODICE))
            {
                // Goes through the Codice setter, so it can also set
                // Articolo.CodiceAltroFornitore.
                Codice = (string)InputArguments[REF_CODICE];
            }
            Init();
        }

        public override bool CanDelete
        {
            get
            {
                // Only an article already loaded or saved (Selected state) can be deleted.
                return base.CanDelete && IsLockedField;
            }
        }

        public override bool CanSave
        {
            get
            {
                // Save also needs at least one tracked change since the last load or save.
                return base.CanSave && isChanged;
            }
        }

        void _catMagModel_OnGetCategorieCompleted(object sender, CategMagEventArgs cea)
        {
            // Stored before the units are requested so the article handler can match the category
            // against it.
            BdCategoriaList = cea.Elenco;

            _unitaMisModel.GetElencoAsync("", "");
        }

        void _unitaMisModel_OnGetUnitaMisureCompleted(object sender, UnitaMisuraEventArgs ume)
        {
            BdUnitaMisuraList = ume.Elenco;

            // Only Selected state has a stored article to fetch; otherwise loading ends here and
            // tracking starts on the empty article.
            if (this.State == ViewModelState.Selected)
            {
                _magazzinoModel.GetArticoloWithStoricoPrezziAcqAsync(this.Articolo.Id);
            }
            else
            {
                IsBusy = false;
                AttachPropertyChanged();
            }
        }

        void _magazzinoModel_OnGetStoricoPrezzoAcquistoArticoliCompleted(object sender, ArticoloWithStoricoPrezziAcqEventArgs spe)
        {
            if (spe.Data != null)
            {
                if (spe.Data.CategoriaArt != null)
                {
                    // Without an other-supplier code the category list is cut down to the
                    // article's own category. With a code, the article's category is replaced by
                    // the list entry with the same CatCodice, or null if none matches.
                    if (string.IsNullOrWhiteSpace(spe.Data.CodiceAltroFornitore))
                    {
                        BdCategoriaList = new List<Categoria> { spe.Data.CategoriaArt };
                    }
                    else if (spe.Data.CategoriaArt != null)
                    {
                        spe.Data.CategoriaArt = BdCategoriaList.Where(c => c.CatCodice.Equals(spe.Data.CategoriaArt.CatCodice)).FirstOrDefault();
                    }
                }
                if (spe.Data.UnitaDiMisura != null)
                {
                    // Replaced by the loaded unit with the same Codice, or null if none matches.
                    spe.Data.UnitaDiMisura = BdUnitaMisuraList.Where(c => c.Codice.Equals(spe.Data.UnitaDiMisura.Codice)).FirstOrDefault();
                }
                // The article is copied and its values are pushed through the Codice, Descrizione
                // and Ubicazione setters before tracking is attached, so none of this marks the
                // form dirty.
                this.Articolo = new Articolo(spe.Data);
                this.Codice = Articolo.CodiceArticolo;
                this.Descrizione = Articolo.Descrizione;
                this.Ubicazione = Articolo.Ubicazione;
                BdStoricoList = spe.Data.PrezziDiAcquisto.ToList();
                // IsAltroFornitore reads Articolo, so it is raised by hand after the article is
                // replaced.
                OnPropertyChanged("IsAltroFornitore");
            }
            // Also reached when Data is null; the empty article then stays bound.
            IsBusy = false;
            AttachPropertyChanged();
        }

        public override string GetLabel()
        {
            return LocRM.GetString("lblArtMagazzino");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("lblArtMagazzino");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }
        #endregion

        #region property
        public Articolo Articolo
        {
            get { return this.articolo; }
            set
            {
                this.articolo = value;
                OnPropertyChanged("Articolo");
            }
        }

        public bool IsLockedField
        {
            get
            {
                // True in Selected state; it disables Search and allows Delete.
                return this.State == ViewModelState.Selected;
            }
        }

        public bool IsAltroFornitore
        {
            get
            {
                // True for a new article, or when the article has an other-supplier code.
                return this.State == ViewModelState.New || !string.IsNullOrWhiteSpace(Articolo.CodiceAltroFornitore);
            }
        }

        public List<UnitaMisura> BdUnitaMisuraList
        {
            get { return this.bdUnitaMisuraList; }
            set
            {
                this.bdUnitaMisuraList = value;
                OnPropertyChanged("BdUnitaMisuraList");
            }
        }

        public List<Categoria> BdCategoriaList
        {
            get { return this.bdCategoriaList; }
            set
            {
                this.bdCategoriaList = value;
                OnPropertyChanged("BdCategoriaList");
            }
        }

        public List<StoricoPrezzoAcquistoArticolo> BdStoricoList
        {
            get { return this.bdStoricoList; }
            set
            {
                this.bdStoricoList = value;
                OnPropertyChanged("BdStoricoList");
            }
        }

        /// <summary>
        /// Also copies the value into Articolo.CodiceAltroFornitore unless the article is IsOE or
        /// IsMivoraGroup; the code is required, and error messages are resource keys.
        /// </summary>
        [Required(ErrorMessage = "ruleCodiceArticoloRequire")]
        public string Codice
        {
            get { return codice; }
            set
            {
                codice = value;
                if (Articolo != null && !Articolo.IsOE && !Articolo.IsMivoraGroup)
                    Articolo.CodiceAltroFornitore = value;
                OnPropertyChanged("Codice");
            }
        }

        /// <summary>
        /// Written straight into the article; required, 1 to 255 characters.
        /// </summary>
        [Required(ErrorMessage = "ruleDescrizioneArticoloRequire")]
        [StringLength(255, MinimumLength = 1, ErrorMessage = "ruleDescrizioneArticoloMaxLenght")]
        public string Descrizione
        {
            get { return descrizione; }
            set
            {
                descrizione = value;
                Articolo.Descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }

        /// <summary>
        /// Optional, at most 20 characters; also written into the article.
        /// </summary>
        [StringLength(20, ErrorMessage = "ruleUbicazioneArticoloMaxLenght")]
        public string Ubicazione
        {
            get { return ubicazione; }
            set
            {
                ubicazione = value;
                Articolo.Ubicazione = value;
                OnPropertyChanged("Ubicazione");
            }
        }
        #endregion

        #region Command Operation

        /// <summary>
        /// Operazioni da eseguire per "Salvare "
        /// </summary>
        private void SaveOperation()
        {
            // Tracking is off during the save, so setting Id, IsInMagazzino or State does not mark
            // the form dirty.
            DetachPropertyChanged();
            int retInt;
            // Id greater than zero means an article already stored, so it is updated; otherwise it
            // is inserted.
            if (Articolo.Id > 0)
            {
                retInt = _magazzinoModel.UpdateArticolo(Articolo);
                // An update counts as successful only when the model returns the article's own Id;
                // any other value is mapped to a message resource, with '|' turned into line
                // breaks.
                if (retInt != Articolo.Id)
                {
                    ShowMessage(LocRM.GetString(Utils.GetErrorMessage(retInt)).Replace("|", System.Environment.NewLine), System.Windows.MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
                // A positive return is the new Id. Switching to Selected locks Search and enables
                // Delete, and IsLockedField is raised so the view picks this up.
                Articolo.IsInMagazzino = true;
                retInt = _magazzinoModel.InsertArticolo(Articolo);
                if (retInt > 0)
                {
                    Articolo.Id = retInt;
                    this.State = ViewModelState.Selected;
                    OnPropertyChanged("IsLockedField");
                }
                else
                {
                    ShowMessage(LocRM.GetString(Utils.GetErrorMessage(retInt)).Replace("|", System.Environment.NewLine), System.Windows.MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            // A caller in Wait state gets the saved article under REF_ARTICOLO_SELECTED. Otherwise
            // the control stays open with a clean state. A failed insert leaves Id at 0, so the
            // control stays open.
            if (CallerState == ViewModelState.Wait && Articolo.Id > 0)
            {
                //torno a chi mi ha chiamato
                CloseUserControl(new Dictionary<string, object>() 
                {
                    {REF_ARTICOLO_SELECTED, Articolo}
                });
            }
            else
            {
                isChanged = false;
                AttachPropertyChanged();
                this.RefreshDelegateCommand();
            }
        }

        /// <summary>
        /// Operazioni da eseguire per "Ricerca "
        /// </summary>
        private void SearchOperation()
        {
            //apro la lista di articolo
            IUserControlParamEventArgs ipea = new IUserControlParamEventArgs(typeof(UCMagazzinoListaArticoli).FullName, null, ViewModelState.None, ViewModelState.None, null);
            // Opens the article list in another tab with no parameters and with both states set to
            // None.
            this.OpenIUserControlByClassNameWithParamInAnotherTab(ipea);
        }

        /// <summary>
        /// Deletes only after the user answers Yes. A negative result shows the mapped error;
        /// otherwise the control closes with no result. Exceptions from the dialog call or the
        /// callback are logged with Trace and not rethrown.
        /// </summary>
        private void DeleteOperation()
        {
            try
            {
                DialogService.Show(LocRM.GetString("Elimina"), LocRM.GetString("ERR_UC_CONFIRM_DELETE"), MessageBoxButton.YesNo, MessageBoxImage.Question,
                    result =>
                    {
                        try
                        {
                            if (result.Equals(MessageBoxResult.Yes))
                            {
                                int retInt = _magazzinoModel.DeleteArticolo(Articolo.Id);
                                if (retInt < 0)
                                {
                                    ShowMessage(LocRM.GetString(Utils.GetErrorMessage(retInt)).Replace("|", System.Environment.NewLine), System.Windows.MessageBoxButton.OK, MessageBoxImage.Error);
                                }
                                else
                                {
                                    CloseUserControl(null);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Session.Instance.GoLog.Trace(this, ex);
                        }
                    });
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }
        #endregion
    }
}
