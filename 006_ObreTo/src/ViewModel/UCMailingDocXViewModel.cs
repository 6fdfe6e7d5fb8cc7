/*
 * Drives a mailing screen with three tabs (clients, suppliers and vehicles) where the user checks
 * grid rows, picks a sending mode that filters those rows, and then prints a report, opens a
 * mail-sending view, sends SMS messages or merges the checked rows into a .docx template. Row
 * checks reach the per-tab selection collections through one tracked row whose PropertyChanged is
 * hooked, while the select-all and clear paths edit those collections directly. Template merging
 * is asynchronous: PrintRecords asks the template model for a stream, and its completion handler
 * fills one copy of the template per selected record, saves the combined document and offers to
 * open it. SMS sending likewise finishes in a completion handler that clears IsBusy and reports
 * the outcome on the UI thread.
 */
using DataGridFilterLibrary.Querying;
using Novacode;
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.View;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml;
using Talridor.Present.Core;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Extends UCAnagraficheViewModel, from which it takes the grid lists (PbLista*Grid), the query
    /// controllers, SelectedTabIndex, IsBusy and the command refresh helpers; tab index 0 is
    /// clients, 1 suppliers and 2 vehicles throughout the class.
    /// </summary>
    public class UCMailingDocXViewModel : UCAnagraficheViewModel
    {

        /// <summary>
        /// Returned by GetModuleCode as the code of this module.
        /// </summary>
        public const string MODULE_CODE = "mnuMailingDocX";

        #region Metodi della classe

        #region Constructors

        public UCMailingDocXViewModel()
            : base()
        {
            // InitModels runs first, so the template and SMS models exist and are hooked before
            // any command can fire.
            InitModels();
            // Each command pairs an operation with a Can* property that
            // RefreshViewModelCommandsConditioned re-evaluates; the four row-handling commands
            // (checked row, double click, cancel selection, select all) all use CanSelect, so they
            // are disabled while IsBusy is set.
            StampaSelezioneCommand = new DelegateCommand(o => StampaSelezioneOperation(o), o => CanStampaSelezione);
            SendMailsCommand = new DelegateCommand(o => SendMailsOperation(o), o => CanSendMails);
            SendSMSCommand = new DelegateCommand(o => SendSMSOperation(o), o => CanSendSMS);
            InsertTargaTagCommand = new DelegateCommand(o => InsertTargaTagOperation(o), o => CanInsertTargaTag);
            CheckedRowCommand = new DelegateCommand(o => CheckedRowOperation(o), o => CanSelect);
            DoubleClickRowCommand = new DelegateCommand(o => DoubleClickRowOperation(o), o => CanSelect);
            CancelSelectionCommand = new DelegateCommand(o => CancelSelectionOperation(o), o => CanSelect);
            SelectAllCommand = new DelegateCommand(o => SelectAllOperation(o), o => CanSelect);
            
            //Recupero modalità di invio
            modalitaInvioList = new List<Coppia>() 
            {
                new Coppia() { Key = ModalitaMailing.STAMPA_TUTTI, Value = LocRM.GetString("stampaTutti")}, 
                new Coppia() { Key = ModalitaMailing.STAMPA_NOEMAIL, Value = LocRM.GetString("stampaNoEmail")},
                new Coppia() { Key = ModalitaMailing.STAMPA_NOSMS, Value = LocRM.GetString("stampaNoSMS")},
                new Coppia() { Key = ModalitaMailing.INVIO_MAILS, Value = LocRM.GetString("sendEmails")},
                new Coppia() { Key = ModalitaMailing.INVIO_SMS, Value = LocRM.GetString("lblSendSMS")}
            };
        }
        #endregion

        #region Commands

        public DelegateCommand StampaSelezioneCommand { get; set; }
        public DelegateCommand SendMailsCommand { get; set; }
        public DelegateCommand SendSMSCommand { get; set; }
        public DelegateCommand InsertTargaTagCommand { get; set; }
        public DelegateCommand CheckedRowCommand { get; set; }
        public DelegateCommand DoubleClickRowCommand { get; set; }
        public DelegateCommand CancelSelectionCommand { get; set; }
        public DelegateCommand SelectAllCommand { get; set; }

        #endregion
        
        #region Public Properties

        /// <summary>
        /// Snapshots of the unfiltered grid lists, refreshed by setOriginalList; FilterPbLists
        /// builds every mode from these, so going back to STAMPA_TUTTI restores rows a narrower
        /// mode had hidden.
        /// </summary>
        public List<Anagrafica> PbListaClientiGridOriginal { get; set; }
        public List<Anagrafica> PbListaFornitoriGridOriginal { get; set; }
        public List<VeicoloCliente> PbListaAutoveicoliGridOriginal { get; set; }

        /// <summary>
        /// Replacing a collection also raises rowSelected, since its text depends on the count;
        /// adding or removing items inside the collection does not raise these, so the update* and
        /// changeAll* methods notify rowSelected themselves.
        /// </summary>
        public ObservableCollection<Anagrafica> AnagraficheSelected { get => anagraficheSelected; set { anagraficheSelected = value; OnPropertyChanged("AnagraficheSelected"); OnPropertyChanged("rowSelected"); } }
        public ObservableCollection<Anagrafica> FornitoriSelected { get => fornitoriSelected; set { fornitoriSelected = value; OnPropertyChanged("FornitoriSelected"); OnPropertyChanged("rowSelected"); } }
        public ObservableCollection<VeicoloCliente> VeicoliSelected { get => veicoliSelected; set { veicoliSelected = value; OnPropertyChanged("VeicoliSelected"); OnPropertyChanged("rowSelected"); } }

        /// <summary>
        /// Builds the status text from the active tab's collection only. Example: on tab 1 with 3
        /// checked suppliers it returns the elementSelected text followed by " 3"; with none
        /// checked, or for a tab index outside 0-2, it returns the noElementSelected text.
        /// </summary>
        public string rowSelected
        {
            get
            {
                var rowSelected = 0;
                switch (this.SelectedTabIndex)
                {
                    case 0:
                        if (anagraficheSelected != null && anagraficheSelected.Count > 0)
                        {
                            rowSelected = anagraficheSelected.Count;
                        }
                        break;
                    case 1:
                        if (fornitoriSelected != null && fornitoriSelected.Count > 0)
                        {
                            rowSelected = fornitoriSelected.Count;
                        }
                        break;
                    case 2:
                        if (veicoliSelected != null && veicoliSelected.Count > 0)
                        {
                            rowSelected = veicoliSelected.Count;
                        }
                        break;
                    default:
                        break;
                }

                if (rowSelected > 0)
                {
                    return LocRM.GetString("elementSelected") + " " + rowSelected;
                }
                else
                    return LocRM.GetString("noElementSelected");
            }
        }
        #region Private region datagridAnagrafiche

        /// <summary>
        /// Reacts only to IsSelected and passes the tracked field rather than sender; the
        /// AnagraficaSelected setter keeps at most one client row subscribed, so the field is the
        /// row that raised the event.
        /// </summary>
        private void anagraficaSelected_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsSelected"))
            {
                updateAnagraficheSelected(anagraficaSelected);
            }
        }

        /// <summary>
        /// Same pattern as the client handler, applied to the tracked supplier row.
        /// </summary>
        private void fornitoreSelected_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsSelected"))
            {
                updateFornitoriSelected(fornitoreSelected);
            }
        }
        /// <summary>
        /// Same pattern as the client handler, applied to the tracked vehicle row.
        /// </summary>
        private void veicoloSelected_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsSelected"))
            {
                updateVeicoliSelected(veicoloSelected);
            }
        }

        /// <summary>
        /// Mirrors one row's IsSelected into AnagraficheSelected: creates the collection on first
        /// use, adds a checked row only if Contains does not already find it, and removes an
        /// unchecked one. The notifications and command refresh run even for a null row, because
        /// the SMS total, CanWriteSMS and the status text all derive from the selection.
        /// </summary>
        private void updateAnagraficheSelected(Anagrafica _anagrafica)
        {
            if (_anagrafica != null)
            {
                if (this.AnagraficheSelected == null)
                {
                    this.AnagraficheSelected = new ObservableCollection<Anagrafica>();
                }
                if (_anagrafica.IsSelected)
                {
                    if (!this.AnagraficheSelected.Contains(_anagrafica))
                    {
                        this.AnagraficheSelected.Add(_anagrafica);
                    }
                }
                else
                {
                    if (this.AnagraficheSelected.Contains(_anagrafica))
                    {
                        this.AnagraficheSelected.Remove(_anagrafica);
                    }
                }
            }
            OnPropertyChanged("BdNTotSms");
            OnPropertyChanged("CanWriteSMS");
            OnPropertyChanged("rowSelected");
            RefreshDelegateCommand();
        }

        /// <summary>
        /// Supplier counterpart of updateAnagraficheSelected, with the same add, remove and notify
        /// rules applied to FornitoriSelected.
        /// </summary>
        private void updateFornitoriSelected(Anagrafica _fornitore)
        {
            if (_fornitore != null)
            {
                if (this.FornitoriSelected == null)
                {
                    this.FornitoriSelected = new ObservableCollection<Anagrafica>();
                }
                if (_fornitore.IsSelected)
                {
                    if (!this.FornitoriSelected.Contains(_fornitore))
                    {
                        this.FornitoriSelected.Add(_fornitore);
                    }
                }
                else
                {
                    if (this.FornitoriSelected.Contains(_fornitore))
                    {
                        this.FornitoriSelected.Remove(_fornitore);
                    }
                }
            }
            OnPropertyChanged("BdNTotSms");
            OnPropertyChanged("CanWriteSMS");
            OnPropertyChanged("rowSelected");
            RefreshDelegateCommand();
        }

        /// <summary>
        /// Vehicle counterpart of updateAnagraficheSelected, applied to VeicoliSelected.
        /// </summary>
        private void updateVeicoliSelected(VeicoloCliente _veicolo)
        {
            if (_veicolo != null)
            {
                if (this.VeicoliSelected == null)
                {
                    this.VeicoliSelected = new ObservableCollection<VeicoloCliente>();
                }
                if (_veicolo.IsSelected)
                {
                    if (!this.VeicoliSelected.Contains(_veicolo))
                    {
                        this.VeicoliSelected.Add(_veicolo);
                    }
                }
                else
                {
                    if (this.VeicoliSelected.Contains(_veicolo))
                    {
                        this.VeicoliSelected.Remove(_veicolo);
                    }
                }
            }
            OnPropertyChanged("BdNTotSms");
            OnPropertyChanged("CanWriteSMS");
            OnPropertyChanged("rowSelected");
            RefreshDelegateCommand();
        }

        /// <summary>
        /// Checks or unchecks a whole client list at once. A null or empty input changes nothing
        /// but still refreshes rowSelected and the commands.
        /// </summary>
        private void changeAllAnagrafiche(IEnumerable<Anagrafica> _anagrafiche, bool selectAll)
        {
            if (_anagrafiche != null && _anagrafiche.Any())
            {
                // Detaches the tracked row first: if it stayed hooked, setting its IsSelected
                // below would call updateAnagraficheSelected, which adds it, and the loop would
                // then add the same row a second time.
                this.AnagraficaSelected = null;
                if (selectAll)
                {
                    if (AnagraficheSelected == null) AnagraficheSelected = new ObservableCollection<Anagrafica>();
                    // Only rows not yet checked are flipped and added, so rows already checked,
                    // and already in the collection, are not added again. Example: 5 rows with 2
                    // already checked adds 3 rows.
                    _anagrafiche.Where(b => b.IsSelected == false).ForEach(a =>
                    {
                        a.IsSelected = true;
                        AnagraficheSelected.Add(a);
                    });
                }
                else
                {
                    // Unchecking clears the whole collection, including rows not in the given
                    // list, and then clears IsSelected only on the given rows.
                    if (this.AnagraficheSelected != null)
                    {
                        this.AnagraficheSelected.Clear();
                    }

                    _anagrafiche.Where(b => b.IsSelected).ForEach(a => { a.IsSelected = false; });
                }
            }
            OnPropertyChanged("rowSelected");
            RefreshDelegateCommand();
        }

        /// <summary>
        /// Supplier version of changeAllAnagrafiche, with the same detach-then-edit order and the
        /// same handling of null or empty input.
        /// </summary>
        private void changeAllFornitori(IEnumerable<Anagrafica> _anagrafiche, bool selectAll)
        {
            if (_anagrafiche != null && _anagrafiche.Any())
            {
                this.FornitoreSelected = null;
                if (selectAll)
                {
                    if (FornitoriSelected == null) FornitoriSelected = new ObservableCollection<Anagrafica>();
                    _anagrafiche.Where(b => b.IsSelected == false).ForEach(a =>
                    {
                        a.IsSelected = true;
                        FornitoriSelected.Add(a);
                    });
                }             
                else
                {
                    if (this.FornitoriSelected != null)
                    {
                        this.FornitoriSelected.Clear();
                    }

                    _anagrafiche.Where(b => b.IsSelected).ForEach(a => { a.IsSelected = false; });
                }
            }
            OnPropertyChanged("rowSelected");
            RefreshDelegateCommand();
        }

        /// <summary>
        /// Vehicle version of changeAllAnagrafiche, with the same detach-then-edit order and the
        /// same handling of null or empty input.
        /// </summary>
        private void changeAllVeicoli(IEnumerable<VeicoloCliente> _veicoli, bool selectAll)
        {
            if (_veicoli != null && _veicoli.Any())
            {
                this.VeicoloSelected = null;
                if (selectAll)
                {
                    if (VeicoliSelected == null) VeicoliSelected = new ObservableCollection<VeicoloCliente>();
                    _veicoli.Where(b => b.IsSelected == false).ForEach(a =>
                    {
                        a.IsSelected = true;
                        VeicoliSelected.Add(a);
                    });
                }
                else
                {
                    if (this.VeicoliSelected != null)
                    {
                        this.VeicoliSelected.Clear();
                    }

                    _veicoli.Where(b => b.IsSelected).ForEach(a => { a.IsSelected = false; });
                }
            }
            OnPropertyChanged("rowSelected");
            RefreshDelegateCommand();
        }
                
        #endregion
        #endregion

        /// <summary>
        /// The tracked client row: the setter moves the PropertyChanged subscription from the old
        /// row to the new one, so at most one client row feeds updateAnagraficheSelected. Assigning
        /// the same row again unhooks and rehooks it, leaving a single subscription.
        /// </summary>
        protected Anagrafica AnagraficaSelected
        {
            get { return anagraficaSelected; }
            set
            {
                if (anagraficaSelected != null)
                {
                    anagraficaSelected.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.anagraficaSelected_PropertyChanged);
                }
                anagraficaSelected = value;
                if (anagraficaSelected != null)
                {
                    anagraficaSelected.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.anagraficaSelected_PropertyChanged);
                }
            }
        }
        /// <summary>
        /// Tracked supplier row, with the same unhook-then-hook handling as AnagraficaSelected.
        /// </summary>
        protected Anagrafica FornitoreSelected
        {
            get { return fornitoreSelected; }
            set
            {
                if (fornitoreSelected != null)
                {
                    fornitoreSelected.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.fornitoreSelected_PropertyChanged);
                }
                fornitoreSelected = value;
                if (fornitoreSelected != null)
                {
                    fornitoreSelected.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.fornitoreSelected_PropertyChanged);
                }
            }
        }
        /// <summary>
        /// Tracked vehicle row, with the same unhook-then-hook handling as AnagraficaSelected.
        /// </summary>
        protected VeicoloCliente VeicoloSelected
        {
            get { return veicoloSelected; }
            set
            {
                if (veicoloSelected != null)
                {
                    veicoloSelected.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.veicoloSelected_PropertyChanged);
                }
                veicoloSelected = value;
                if (veicoloSelected != null)
                {
                    veicoloSelected.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.veicoloSelected_PropertyChanged);
                }
            }
        }


        #endregion

        #region Public & Protected Methods

        /// <summary>
        /// Re-evaluates CanExecute for all eight commands of this screen after the base commands;
        /// setters whose values feed the Can* properties call it.
        /// </summary>
        protected override void RefreshViewModelCommandsConditioned()
        {
            base.RefreshViewModelCommandsConditioned();

            RaiseCanExecuteForCommand(StampaSelezioneCommand);
            RaiseCanExecuteForCommand(SendMailsCommand);
            RaiseCanExecuteForCommand(CheckedRowCommand);
            RaiseCanExecuteForCommand(DoubleClickRowCommand);
            RaiseCanExecuteForCommand(CancelSelectionCommand);
            RaiseCanExecuteForCommand(SelectAllCommand);
            RaiseCanExecuteForCommand(SendSMSCommand);
            RaiseCanExecuteForCommand(InsertTargaTagCommand);
        }

        /// <summary>
        /// Metodo che gestisce la logica per il refresh dei comandi per abilitare o no, il button relativi ai comandi delle ViewModel.
        /// </summary>
        protected override void RefreshViewModelCommandsUnConditioned()
        {
        }

        public override void InitModels()
        {
            // Creates the template model and the SMS model, hooks their completion events,
            // registers both with the base through AddBaseModel and listens for SMS option updates
            // on the session; base.InitModels runs last, after both models are added.
            _modelElencoDot = new ElencoDotModel();
            _modelElencoDot.OnGetElencoDocXCompleted += new EventHandler(_modelElencoDot_OnGetElencoDocXCompleted);
            _modelElencoDot.OnGetStreamCompleted += new ElencoDotModel.StreamEventHandler(_modelElencoDot_OnGetStreamCompleted);
            AddBaseModel(_modelElencoDot);

            _modelAruba = new ArubaModel();
            _modelAruba.OnEndSendMultipleSMSCompleted += new ArubaModel.ArubaEventHandler(_modelAruba_OnEndSendMultipleSMSCompleted);
            AddBaseModel(_modelAruba);
            Session.Instance.UpdateArubaOptionsEvent += new EventHandler(_OnEndUpdateArubaOptionsCompleted);

            base.InitModels();
        }

        public override void DestroyModels()
        {
            // Unhooks the handlers InitModels attached; removing with a new delegate instance
            // works because delegates compare equal by target and method.
            _modelElencoDot.OnGetElencoDocXCompleted -= new EventHandler(_modelElencoDot_OnGetElencoDocXCompleted);
            _modelElencoDot.OnGetStreamCompleted -= new ElencoDotModel.StreamEventHandler(_modelElencoDot_OnGetStreamCompleted);

            _modelAruba.OnEndSendMultipleSMSCompleted -= new ArubaModel.ArubaEventHandler(_modelAruba_OnEndSendMultipleSMSCompleted);
            Session.Instance.UpdateArubaOptionsEvent -= new EventHandler(_OnEndUpdateArubaOptionsCompleted);

            base.DestroyModels();
        }

        public override void Close()
        {
            // Empties the template list and unhooks the tracked client row and the template model
            // events before base.Close runs.
            if (bdDotList != null) bdDotList.Clear();

            if (anagraficaSelected != null)
            {
                anagraficaSelected.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.anagraficaSelected_PropertyChanged);
            }

            _modelElencoDot.OnGetElencoDocXCompleted -= new EventHandler(_modelElencoDot_OnGetElencoDocXCompleted);
            _modelElencoDot.OnGetStreamCompleted -= new ElencoDotModel.StreamEventHandler(_modelElencoDot_OnGetStreamCompleted);

            base.Close();
        }

        public override void Init()
        {
           
            // The query controllers are created once and kept across calls to Init.
            if (QueryControllerClienti == null) QueryControllerClienti = new QueryController();
            if (QueryControllerFornitori == null) QueryControllerFornitori = new QueryController();
            if (QueryControllerVeicoli == null) QueryControllerVeicoli = new QueryController();

            // Runs only when not already busy. IsBusy stays set, semaforo is set to 2 and two
            // asynchronous loads start: the template list and the active tab's rows.
            // PopulateElencoDocx calls CheckInitCompleted when the template list arrives.
            if (!IsBusy)
            {
                IsBusy = true;
                semaforo = 2;
                timestampTimer = DateTime.Now;
                // Resetting the mode to STAMPA_TUTTI runs the BdModalitaInvioSel setter, which
                // clears every selection and refilters the current lists before the new data
                // arrives.
                this.BdModalitaInvioSel = modalitaInvioList.Where(m => m.Key.Equals(ModalitaMailing.STAMPA_TUTTI)).FirstOrDefault();
                _modelElencoDot.GetElencoDocX();
                switch (this.SelectedTabIndex)
                {
                    // The default label sits with case 0, so any index other than 1 or 2 loads
                    // active clients. Only the vehicle tab shows the SMS info text, with | turned
                    // into line breaks; only vehicle sending expands the [targa] tag.
                    default:
                    case 0:
                        _anagraficheModel.GetAnagraficheClientiAttiviAsync();
                        BdArubaTestoSMSInfo = "";
                        break;
                    case 1:
                        _anagraficheModel.GetAnagraficheFornitoriAttiviAsync();
                        BdArubaTestoSMSInfo = "";
                        break;
                    case 2:
                        _veicoloClienteModel.GetVeicoliClientiLiteAsync();
                        BdArubaTestoSMSInfo = LocRM.GetString("lblTestoSMSInfo").Replace("|", Environment.NewLine);
                        break;
                }
                // The mode setter above has already set this from the mode; the CanWriteSMS and
                // CanSendSMS notifications then refresh the SMS panel bindings.
                this.BdSendMails = false;
                OnPropertyChanged("CanWriteSMS");
                OnPropertyChanged("CanSendSMS");
            }
        }

        private void _modelElencoDot_OnGetElencoDocXCompleted(object sender, EventArgs e)
        {
            // The template list arrives as sender rather than in the EventArgs. It is marshalled
            // to the UI thread at Send priority because PopulateElencoDocx updates bound
            // properties.
            Dispatcher.BeginInvoke(new GenericEventHandler(PopulateElencoDocx), System.Windows.Threading.DispatcherPriority.Send, sender);
        }

        /// <summary>
        /// Builds the template list: a NessunTemplate entry comes first and becomes the selection,
        /// followed by the templates for the tab. Tab 2 takes those with OnlyAnagrafica false and
        /// the other tabs take those with OnlyAnagrafica true. The placeholder carries only a Name,
        /// while CanPrint and PrintRecords need a non-blank Path. A null sender gives a list that
        /// holds only the placeholder.
        /// </summary>
        private void PopulateElencoDocx(object obj)
        {
            try
            {
                List<FileDocX> res = obj as List<FileDocX>;
                FileDocX nessunTemplate = new FileDocX() { Name = LocRM.GetString("NessunTemplate") };
                // Set through the property, so commands that depend on CanPrint are refreshed.
                this.bdDotSel = nessunTemplate;
                List<FileDocX> lFileDocX = new List<FileDocX>() { nessunTemplate };
                if (res != null)
                {
                    lFileDocX.AddRange(((SelectedTabIndex == 2) ? res.Where(a => !a.OnlyAnagrafica) : res.Where(a => a.OnlyAnagrafica)).ToList());
                }
                this.bdDotList = lFileDocX;
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
            // Runs outside the try, so a failure while building the list still reports this load
            // as finished.
            CheckInitCompleted();
        }

        /// <summary>
        /// Merges the template stream with every selected record. For each item it reloads the
        /// template from the stream, so each copy starts with its placeholders unreplaced, fills
        /// them, adds a page break unless the item is the last, and appends the copy to mainDoc.
        /// Example: 3 items give 3 copies with breaks after the first and the second. IsBusy is
        /// cleared and the stream is closed in finally, whether the merge succeeds or throws.
        /// </summary>
        private void _modelElencoDot_OnGetStreamCompleted(System.IO.Stream res)
        {
            try
            {
                // Evaluated once here, so the merge uses the selection of whichever tab is active
                // when the stream arrives.
                List<object> lToElab = this.ItemsSelected;

                DocX mainDoc = DocX.Create(res);

                #region Time elapsed create mailing with many anagrafiche

                // Times the merge loop only; the elapsed time is logged at Debug level together
                // with the item count.
                System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
                stopwatch.Start();

                #endregion

                for (int i = 0; i < lToElab.Count; i++)
                {
                    using (DocX doc = Novacode.DocX.Load(res))
                    {
                        #region Execute replace
                        
                        replaceTextInDocument(lToElab[i], doc);

                        #endregion

                        #region JumpPage
                        //Jump pagebreak
                        if (!(i == lToElab.Count - 1))
                        {
                            // Jump Pagebreak
                            doc.InsertParagraph().InsertPageBreakAfterSelf();
                        }
                        #endregion

                        #region InsertDocMain

                        //Insert                    
                        mainDoc.InsertDocument(doc);

                        #endregion
                    }
                }

                #region Time elapsed create mailing with many anagrafiche

                stopwatch.Stop();
                // Get the elapsed time as a TimeSpan value.
                TimeSpan ts = stopwatch.Elapsed;

                // Format and display the TimeSpan value.
                Session.Instance.GoLog.Debug(this, string.Format("Elapsed time to generate docx with {4} pages: {0:00}:{1:00}:{2:00}.{3:000} s",
                    ts.Hours, ts.Minutes, ts.Seconds,
                    ts.Milliseconds, lToElab.Count));

                #endregion

                // Output goes to a Mailing subfolder under the user's Personal (Documents) folder,
                // which is created when it is missing.
                string folderTemp = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Mivora", "Mailing");
                if (!Directory.Exists(folderTemp))
                {
                    Directory.CreateDirectory(folderTemp);
                }
                // File name is the template name with spaces turned into underscores, then _ and a
                // yyyyMMddHHmmss timestamp. Example: a template named A B gives
                // A_B_<timestamp>.docx; with no template name the file name starts with _.
                string file = Path.Combine(folderTemp, ((bdDotSel != null && !string.IsNullOrEmpty(bdDotSel.Name)) ? bdDotSel.Name.Replace(' ', '_') : string.Empty) + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".docx");

                //Save                
                mainDoc.SaveAs(file);

                // mainDoc is disposed explicitly because it is not in a using block. tryOpenWord
                // is dispatched with the saved path as sender, which is the argument it checks.
                mainDoc.Dispose();

                Dispatcher.BeginInvoke(new EventHandler(tryOpenWord), System.Windows.Threading.DispatcherPriority.Send, file, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
            finally
            {
                IsBusy = false;
                if (res != null)
                {
                    res.Close();
                    res.Dispose();
                }
            }
        }

        /// <summary>
        /// Replaces the guillemet placeholders in doc with fields of one record; an object that is
        /// neither an Anagrafica nor a VeicoloCliente leaves the document unchanged. Both types
        /// fill the same address placeholders, so one template serves clients and suppliers, and
        /// vehicles add make, model, plate and dates.
        /// </summary>
        internal static void replaceTextInDocument(object o, DocX doc)
        {
            if (o is Anagrafica)
            {
                Anagrafica anagrafica = (Anagrafica)o;

                ReplaceSafe(doc, "«anaRagSoc»", anagrafica.RagioneSociale, string.Empty);
                ReplaceSafe(doc, "«anaIndirizzo»", anagrafica.Indirizzo, string.Empty);
                ReplaceSafe(doc, "«anaCAP»", anagrafica.Cap, string.Empty);
                ReplaceSafe(doc, "«anaComune»", anagrafica.Comune, string.Empty);
                ReplaceSafe(doc, "«prvCodice»", anagrafica.Provincia, string.Empty);
                // Today's date in dd/MM/yyyy; in a .NET custom format the / becomes the current
                // culture's date separator.
                ReplaceSafe(doc, "«DataCurr»", DateTime.Today.ToString("dd/MM/yyyy"), string.Empty);
            }
            else if (o is VeicoloCliente)
            {
                VeicoloCliente veicolo = (VeicoloCliente)o;

                ReplaceSafe(doc, "«anaRagSoc»", veicolo.RagioneSociale, string.Empty);
                // Address fields come from the linked Cliente and become empty when it is null.
                ReplaceSafe(doc, "«anaIndirizzo»", veicolo.Cliente != null ? veicolo.Cliente.Indirizzo : string.Empty, string.Empty);
                ReplaceSafe(doc, "«anaCAP»", veicolo.Cliente != null ? veicolo.Cliente.Cap : string.Empty, string.Empty);
                ReplaceSafe(doc, "«anaComune»", veicolo.Cliente != null ? veicolo.Cliente.Comune : string.Empty, string.Empty);
                ReplaceSafe(doc, "«prvCodice»", veicolo.Cliente != null ? veicolo.Cliente.Provincia : string.Empty, string.Empty);
                ReplaceSafe(doc, "«DataCurr»", DateTime.Today.ToString("dd/MM/yyyy"), string.Empty);
                ReplaceSafe(doc, "«veiMarca»", veicolo.MarcaDescrizione, string.Empty);
                ReplaceSafe(doc, "«veiModello»", veicolo.ModelloVersioneDescrizione, string.Empty);
                ReplaceSafe(doc, "«veiTarga»", veicolo.Targa, string.Empty);
                // These placeholders show -/- when the value is null. «veiProssimoBollinoBlu» is
                // always given an empty string, and because the fallback applies only to null,
                // that placeholder is always cleared.
                ReplaceSafe(doc, "«veiImmatricolazione»", veicolo.Immatricolazione, "-/-");
                ReplaceSafe(doc, "«veiProssimaRevisione»", veicolo.ProssimaRevisione, "-/-");
                ReplaceSafe(doc, "«veiProssimoBollinoBlu»", string.Empty, "-/-");
            }
        }

        /// <summary>
        /// Swaps a null value for the fallback, strips the characters that XmlConvert.IsXmlChar
        /// rejects, and then replaces the placeholder without tracking changes. Example: A, U+0001,
        /// B becomes AB. Each half of a surrogate pair also fails IsXmlChar, so characters outside
        /// the Basic Multilingual Plane are removed as well.
        /// </summary>
        private static void ReplaceSafe(DocX doc, string placeHolder, string value, string valueIfNull)
        {
            if (value == null)
            {
                value = valueIfNull;
            }

            // Rimozione dei caratteri non ammessi in XML
            if (value.Any(c => !XmlConvert.IsXmlChar(c)))
            {
                value = new string(value.Where(XmlConvert.IsXmlChar).ToArray());
            }

            doc.ReplaceText(placeHolder, value, false, RegexOptions.None, null, null, MatchFormattingOptions.SubsetMatch);
        }

        #endregion

        #region Public Properties

        #region region AruBaSMS

        private void _modelAruba_OnEndSendMultipleSMSCompleted(object sender, StringEventArgs se)
        {
            // Clears IsBusy before the result is shown; sender carries the success flag and se the
            // error text, and both are passed to ManageSendData on the UI thread.
            IsBusy = false;
            Dispatcher.BeginInvoke(new ArubaModel.ArubaEventHandler(ManageSendData), System.Windows.Threading.DispatcherPriority.Send, sender, se);
        }

        private void _OnEndUpdateArubaOptionsCompleted(object sender, EventArgs se)
        {
            // Raised when the user's SMS options change; the current text is checked again against
            // the new maximum length.
            ReloadStackPanelSms();
        }

        private void ManageSendData(object sender, StringEventArgs se)
        {
            // sender must be a boxed bool. True shows SendMultipleSMSOk; false formats se.Message
            // into SendMultipleSMSKo and turns | into line breaks.
            bool sendSmsOk = (bool)sender;
            if (sendSmsOk)
            {
                Dialogs.ShowMessage(LocRM.GetString("lblSendSMS"), LocRM.GetString("SendMultipleSMSOk"),
                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                string error = string.Format(LocRM.GetString("SendMultipleSMSKo"), se.Message).Replace("|", Environment.NewLine); ;
                Dialogs.ShowMessage(LocRM.GetString("alert"), error,
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        public string BdArubaTestoSMSInfo { get => bdArubaTestoSMSInfo; set { bdArubaTestoSMSInfo = value; OnPropertyChanged("BdArubaTestoSMSInfo"); } }

        /// <summary>
        /// Writes the backing fields directly and then raises every dependent notification through
        /// PropertyChangeComponents. The info text appears only when the length equals
        /// BdCheckMaxLength exactly. Example: on the old platform with a quality other than h or n
        /// the limit is 160, so a 160-character text shows lblTextLengthOneSms. With h or n, or on
        /// the 2016 platform, the limit is 918 and the text is lblTextLengthMaxSms. Any other
        /// length hides the info.
        /// </summary>
        public string BdTestoSMS
        {
            get { return bdTestoSMS; }
            set
            {
                bdTestoSMS = value;

                if (bdTestoSMS.Length == BdCheckMaxLength)
                {
                    if (Session.Instance.CurrentUser.ArubaNewPlatform2016)
                    {
                        //nuovi smsrichlink 2016 alta o normale qualita 160 caratteri
                        bdInfoTestoSms = LocRM.GetString("lblTextLengthMaxSms");
                    }
                    else
                    {
                        if (!Session.Instance.CurrentUser.ArubaQualitaSMS.Equals("h")
                            && !Session.Instance.CurrentUser.ArubaQualitaSMS.Equals("n"))
                        {
                            //vecchi/nuovi smsplus verso operatori esteri
                            bdInfoTestoSms = LocRM.GetString("lblTextLengthOneSms").Replace("|", Environment.NewLine); ;
                        }
                        else
                        {
                            //vecchi smsrichlink alta o normale qualita 160 caratteri
                            bdInfoTestoSms = LocRM.GetString("lblTextLengthMaxSms");
                        }
                    }

                    visibilityInfoTestoSms = true;
                }
                else
                {
                    visibilityInfoTestoSms = false;
                    bdInfoTestoSms = string.Empty;
                }

                PropertyChangeComponents();
            }
        }

        public bool VisibilityInfoTestoSms { get => visibilityInfoTestoSms; set { visibilityInfoTestoSms = value; OnPropertyChanged("VisibilityInfoTestoSms"); } }


        /// <summary>
        /// True only on the old platform with a quality other than h or n, which is the same case
        /// in which BdCheckMaxLength is 160.
        /// </summary>
        public bool VisibilityLblTestoSMS
        {
            get
            {
                return !Session.Instance.CurrentUser.ArubaNewPlatform2016 && (!Session.Instance.CurrentUser.ArubaQualitaSMS.Equals("h")
                    && !Session.Instance.CurrentUser.ArubaQualitaSMS.Equals("n"));
            }
        }

        /// <summary>
        /// 918 on the 2016 platform or with quality h or n, otherwise 160.
        /// </summary>
        public int BdCheckMaxLength
        {
            get
            {
                return
                    Session.Instance.CurrentUser.ArubaNewPlatform2016
                    ? 918
                    : Session.Instance.CurrentUser.ArubaQualitaSMS.Equals("h") ||
                        Session.Instance.CurrentUser.ArubaQualitaSMS.Equals("n") ? 918 : 160;
            }
        }

        /// <summary>
        /// 0 for a blank text, otherwise the message count from CalculateNSms.
        /// </summary>
        public int BdNSms
        {
            get
            {
                return !string.IsNullOrWhiteSpace(this.BdTestoSMS) ? CalculateNSms() : 0;
            }
        }

        /// <summary>
        /// Ceiling division of the text length. On the old platform with a quality other than h or
        /// n it divides by 160, so 160 gives 1 and 161 gives 2. Otherwise up to 160 characters
        /// count as one message and longer texts divide by 153: 161 gives 1 with remainder 8, so 2;
        /// 306 gives exactly 2; 307 gives 3.
        /// </summary>
        private int CalculateNSms()
        {
            int length = 0;
            int reminder = 0;
            if (!Session.Instance.CurrentUser.ArubaNewPlatform2016 &&
              !Session.Instance.CurrentUser.ArubaQualitaSMS.Equals("h")
                && !Session.Instance.CurrentUser.ArubaQualitaSMS.Equals("n"))
            {
                //vecchi sms plus verso operatori esteri
                length = this.BdTestoSMS.Length / 160;
                reminder = this.BdTestoSMS.Length % 160;
            }
            else
            {
                if (this.BdTestoSMS.Length <= 160)
                {
                    //sms normali e in alta qualita verso operatori italiani
                    length = this.BdTestoSMS.Length / 160;
                    reminder = this.BdTestoSMS.Length % 160;
                }
                if (this.BdTestoSMS.Length > 160)
                {
                    //sms normali e in alta qualita verso operatori italiani
                    length = this.BdTestoSMS.Length / 153;
                    reminder = this.BdTestoSMS.Length % 153;
                }
            }
            // Any remainder adds one partial message, which turns the integer division into a
            // ceiling.
            if (reminder != 0)
            {
                length++;
            }
            return length;
        }

        /// <summary>
        /// Total messages for the whole send: the per-recipient count times the number of selected
        /// items, e.g. 2 × 5 = 10. It is 0 for a blank text.
        /// </summary>
        public int BdNTotSms
        {
            get
            {
                return (!string.IsNullOrWhiteSpace(this.BdTestoSMS) && this.ItemsSelected != null) ? this.BdNSms * this.ItemsSelected.Count : 0;
            }
        }

        public string BdInfoTestoSms { get => bdInfoTestoSms; set { bdInfoTestoSms = value; OnPropertyChanged("BdInfoTestoSms"); } }

        /// <summary>
        /// True only in INVIO_MAILS mode; CanStampaSelezione is false while it is set, and
        /// CanSendMails needs it.
        /// </summary>
        public bool BdSendMails
        {
            get
            {
                return this.bdSendMails;
            }
            set
            {
                bdSendMails = value;
                OnPropertyChanged("BdSendMails");
            }
        }

        /// <summary>
        /// Called when the SMS options change. If the current text is now longer than the limit, it
        /// shows lblInfoTextSms. Example: a 500-character text on the old platform, with the
        /// quality changed away from h or n, drops the limit from 918 to 160, so the info appears.
        /// Otherwise the info text is emptied.
        /// </summary>
        public void ReloadStackPanelSms()
        {
            if (this.bdTestoSMS != null && this.bdTestoSMS.Length > BdCheckMaxLength)
            {
                bdInfoTestoSms = LocRM.GetString("lblInfoTextSms").Replace("|", Environment.NewLine);
                visibilityInfoTestoSms = true;
            }
            else
            {
                bdInfoTestoSms = string.Empty;
            }

            PropertyChangeComponents();
        }

        /// <summary>
        /// Raises every SMS-panel property derived from the text or from the user's options, then
        /// re-evaluates SendSMSCommand.
        /// </summary>
        private void PropertyChangeComponents()
        {
            OnPropertyChanged("BdCheckMaxLength");
            OnPropertyChanged("BdTestoSMS");
            OnPropertyChanged("BdInfoTestoSms");
            OnPropertyChanged("BdNTotSms");
            OnPropertyChanged("BdNSms");
            OnPropertyChanged("VisibilityInfoTestoSms");
            OnPropertyChanged("VisibilityLblTestoSMS");
            RaiseCanExecuteForCommand(SendSMSCommand);
        }
        #endregion
        
        #region Filtro modalità di stampa seleziona

        /// <summary>
        /// Exposes the five modes built in the constructor to the mode selector.
        /// </summary>
        public List<Coppia> ModalitaInvioList { get => modalitaInvioList; }

        /// <summary>
        /// Changing the mode first clears every selection on all three tabs. clearAllSelection
        /// works on the lists currently shown, so rows that the new filter drops would otherwise
        /// stay checked while hidden. The lists are then refiltered, mail mode follows INVIO_MAILS
        /// by comparing enum names, and the commands and CanWriteSMS are refreshed. value must not
        /// be null, because value.Key is read.
        /// </summary>
        public Coppia BdModalitaInvioSel
        {
            get
            {
                return bdModalitaInvioSel;
            }
            set
            {
                bdModalitaInvioSel = value;
                clearAllSelection();
                FilterPbLists(value);
                this.BdSendMails = ModalitaMailing.INVIO_MAILS.ToString().Equals(value.Key.ToString());
                RefreshViewModelCommandsConditioned();
                this.RefreshBaseDelegateCommands();
                OnPropertyChanged("CanWriteSMS");
                OnPropertyChanged("BdModalitaInvioSel");
            }
        }

        private void FilterPbLists(bool onlyWithMail)
        {
        }
        /// <summary>
        /// Rebuilds each grid list from its original snapshot with ToList, so the originals stay
        /// untouched. Example: in INVIO_MAILS, a client list of 10 with 4 blank emails shows 6. In
        /// STAMPA_NOSMS and INVIO_SMS vehicles are judged by their Cliente, and vehicles without
        /// one are dropped. Null originals give null lists.
        /// </summary>
        private void FilterPbLists(Coppia modalita)
        {
            // Must run first, so a freshly loaded grid list becomes the new original before it is
            // filtered.
            this.setOriginalList();
            // Key holds the boxed enum value set in the constructor, so the cast is direct.
            switch ((ModalitaMailing)modalita.Key)
            {
                case ModalitaMailing.STAMPA_TUTTI:
                    PbListaClientiGrid = PbListaClientiGridOriginal != null ? PbListaClientiGridOriginal.ToList() : null;
                    PbListaFornitoriGrid = PbListaFornitoriGridOriginal != null ? PbListaFornitoriGridOriginal.ToList() : null;
                    PbListaAutoveicoliGrid = PbListaAutoveicoliGridOriginal != null ? PbListaAutoveicoliGridOriginal.ToList() : null;
                    break;
                case ModalitaMailing.STAMPA_NOEMAIL:
                    PbListaClientiGrid = PbListaClientiGridOriginal != null ? PbListaClientiGridOriginal.Where(a => string.IsNullOrWhiteSpace(a.Email)).ToList() : null;
                    PbListaFornitoriGrid = PbListaFornitoriGridOriginal != null ? PbListaFornitoriGridOriginal.Where(a => string.IsNullOrWhiteSpace(a.Email)).ToList() : null;
                    PbListaAutoveicoliGrid = PbListaAutoveicoliGridOriginal != null ? PbListaAutoveicoliGridOriginal.Where(a => string.IsNullOrWhiteSpace(a.Email)).ToList() : null;
                    break;
                case ModalitaMailing.STAMPA_NOSMS:
                    PbListaClientiGrid = PbListaClientiGridOriginal != null ? PbListaClientiGridOriginal.Where(a => string.IsNullOrWhiteSpace(a.Mobile)).ToList() : null;
                    PbListaFornitoriGrid = PbListaFornitoriGridOriginal != null ? PbListaFornitoriGridOriginal.Where(a => string.IsNullOrWhiteSpace(a.Mobile)).ToList() : null;
                    PbListaAutoveicoliGrid = PbListaAutoveicoliGridOriginal != null ? PbListaAutoveicoliGridOriginal.Where(a => a.Cliente != null && string.IsNullOrWhiteSpace(a.Cliente.Mobile)).ToList() : null;
                    break;
                case ModalitaMailing.INVIO_MAILS:
                    PbListaClientiGrid = PbListaClientiGridOriginal != null ? PbListaClientiGridOriginal.Where(a => !string.IsNullOrWhiteSpace(a.Email)).ToList() : null;
                    PbListaFornitoriGrid = PbListaFornitoriGridOriginal != null ? PbListaFornitoriGridOriginal.Where(a => !string.IsNullOrWhiteSpace(a.Email)).ToList() : null;
                    PbListaAutoveicoliGrid = PbListaAutoveicoliGridOriginal != null ? PbListaAutoveicoliGridOriginal.Where(a => !string.IsNullOrWhiteSpace(a.Email)).ToList() : null;
                    break;
                case ModalitaMailing.INVIO_SMS:
                    PbListaClientiGrid = PbListaClientiGridOriginal != null ? PbListaClientiGridOriginal.Where(a => a.IsValidMobile).ToList() : null;
                    PbListaFornitoriGrid = PbListaFornitoriGridOriginal != null ? PbListaFornitoriGridOriginal.Where(a => a.IsValidMobile).ToList() : null;
                    PbListaAutoveicoliGrid = PbListaAutoveicoliGridOriginal != null ? PbListaAutoveicoliGridOriginal.Where(a => a.Cliente != null && a.Cliente.IsValidMobile).ToList() : null;
                    break;
                default:
                    break;
            }
            // Remembers the lists assigned here, so setOriginalList can tell them apart from a
            // later data load.
            lastClientiGridFiltered = PbListaClientiGrid;
            lastFornitoriGridFiltered = PbListaFornitoriGrid;
            lastAutoveicoliGridFiltered = PbListaAutoveicoliGrid;
        }

        private void clearAllSelection()
        {
            // Unchecks every row of all three tabs, not only the active one.
            changeAllAnagrafiche(PbListaClientiGrid, false);

            changeAllFornitori(PbListaFornitoriGrid, false);

            changeAllVeicoli(PbListaAutoveicoliGrid, false);
        }

        private void setOriginalList()
        {
            // A grid list becomes the new original when there is no original yet, or when the
            // current list is not the one FilterPbLists last assigned, meaning new data replaced
            // it. Otherwise the filtered list is kept out of the original, so a narrower mode
            // never shrinks the source used by the next mode.
            if (PbListaClientiGridOriginal == null || !ReferenceEquals(PbListaClientiGrid, lastClientiGridFiltered)) PbListaClientiGridOriginal = PbListaClientiGrid;
            if (PbListaFornitoriGridOriginal == null || !ReferenceEquals(PbListaFornitoriGrid, lastFornitoriGridFiltered)) PbListaFornitoriGridOriginal = PbListaFornitoriGrid;
            if (PbListaAutoveicoliGridOriginal == null || !ReferenceEquals(PbListaAutoveicoliGrid, lastAutoveicoliGridFiltered)) PbListaAutoveicoliGridOriginal = PbListaAutoveicoliGrid;
        }

        #endregion

        #region DocX Events

        /// <summary>
        /// Gets CanSendMails
        /// </summary>
        public bool BdCanSendMails
        {
            // Sending mail needs the current user to have a Mail address.
            get
            {
                return !string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Mail);
            }
        }

        /// <summary>
        /// Bound template list; PopulateElencoDocx fills it and Close empties it.
        /// </summary>
        public List<FileDocX> bdDotList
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
        /// Captures CanPrint before the change and refreshes the base commands only if its value
        /// flipped; the commands of this screen are re-evaluated every time.
        /// </summary>
        public FileDocX bdDotSel
        {
            get
            {
                return dotSel;
            }
            set
            {
                bool oldCanPrint = CanPrint;
                dotSel = value;
                OnPropertyChanged("bdDotSel");
                if (oldCanPrint != CanPrint)
                    RefreshDelegateCommand();
                RefreshViewModelCommandsConditioned();
            }
        }

        /// <summary>
        /// Runs on the UI thread with the saved path as sender. If the file exists, it asks whether
        /// to open it, with the folder and file name formatted into MsgWordDocxCreated. Yes starts
        /// the file through the shell in a maximized window, and either answer closes this control.
        /// A missing file shows nothing.
        /// </summary>
        private void tryOpenWord(object sender, EventArgs e)
        {
            if (sender != null && sender is string)
            {
                try
                {
                    string file = (string)sender;
                    FileInfo fToCheck = new FileInfo(file);

                    string message = LocRM.GetString("MsgWordDocxCreated").Replace("|", "\n");

                    if (File.Exists(file))
                    {
                        try
                        {
                            DialogService.Show("Mailing",
                                          string.Format(message, fToCheck.DirectoryName, fToCheck.Name),
                                          MessageBoxButton.YesNo,
                                          MessageBoxImage.Question,
                                          result =>
                                          {
                                              if (result.Equals(MessageBoxResult.Yes))
                                              {
                                                  // The path is wrapped in quotes, so spaces in it do
                                                  // not split it.
                                                  System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo("\"" + file + "\"");
                                                  info.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
                                                  System.Diagnostics.Process.Start(info);

                                              }
                                              CloseUserControl(null);
                                          });
                        }
                        catch (Exception ex)
                        {
                            Session.Instance.GoLog.Trace(this, ex);
                        }
                    }
                }
                catch (Exception ex)
                {

                    // An error before the dialog falls back to a plain message that names the
                    // file.
                    Session.Instance.GoLog.Trace(this, ex);
                    ShowMessage("Creato il documento: " + (string)sender, MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            else
            {
                // Reached when no path string was passed.
                ShowMessage("Errore nella creazione del documento!", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion

        /// <summary>
        /// Starts the merge only when a template with a Path is selected. IsBusy stays set until
        /// _modelElencoDot_OnGetStreamCompleted clears it; it is cleared here only if the request
        /// itself throws.
        /// </summary>
        public override void PrintRecords()
        {
            if (bdDotSel != null && !string.IsNullOrWhiteSpace(bdDotSel.Path))
            {
                try
                {
                    IsBusy = true;
                    _modelElencoDot.GetDotStream(bdDotSel.Path);
                }
                catch (Exception ex)
                {

                    Session.Instance.GoLog.Trace(this, ex);
                    IsBusy = false;
                }
            }
        }

        /// <summary>
        /// Both the label and the navigation-bar text use mnuMarketing, not the module code.
        /// </summary>
        public override string GetLabel()
        {
            return LocRM.GetString("mnuMarketing");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("mnuMarketing");
        }
        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        #endregion

        #region Public Override Command Properties

        /// <summary>
        /// Adding, modifying, deleting, saving and CanSel are all off; this screen only selects
        /// records and sends to them.
        /// </summary>
        public override bool CanAddNew
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Keeps, in the given per-tab list, the column bindings that currently hold a non-blank
        /// filter. Each call sees only the controller's current ColumnFilterData, so the list
        /// builds up over calls: filtering column X adds X, and clearing X removes it. Returns how
        /// many columns are filtered.
        /// </summary>
        private int CheckFilterField(QueryController qc, List<string> list)
        {
            if (qc != null && qc.ColumnFilterData != null && qc.ColumnFilterData.ValuePropertyBindingPath != null)
            {
                if (!list.Contains(qc.ColumnFilterData.ValuePropertyBindingPath) && !string.IsNullOrWhiteSpace(qc.ColumnFilterData.QueryString))
                {
                    list.Add(qc.ColumnFilterData.ValuePropertyBindingPath);
                }
                else if (list.Contains(qc.ColumnFilterData.ValuePropertyBindingPath) && string.IsNullOrWhiteSpace(qc.ColumnFilterData.QueryString))
                {
                    list.Remove(qc.ColumnFilterData.ValuePropertyBindingPath);
                }
            }
            return list.Count;
        }

        /// <summary>
        /// Reading this property updates the per-tab filter lists as a side effect. Clear search is
        /// enabled when not busy and at least one column filter of the active tab is set; an error
        /// is logged and counts as no filters.
        /// </summary>
        public override bool CanClearSearch
        {
            get
            {
                int numFilteredColumns = 0;

                try
                {
                    switch (this.SelectedTabIndex)
                    {
                        case 0:
                            numFilteredColumns = this.CheckFilterField(QueryControllerClienti, this.filtersForColumnsCli);
                            break;
                        case 1:
                            numFilteredColumns = this.CheckFilterField(QueryControllerFornitori, this.filtersForColumnsForn);
                            break;
                        case 2:
                            numFilteredColumns = this.CheckFilterField(QueryControllerVeicoli, this.filtersForColumnsVei);
                            break;
                    }
                }
                catch (Exception ex)
                {

                    Session.Instance.GoLog.Trace(this, ex);
                }
                return (!IsBusy && numFilteredColumns > 0);

            }
        }

        public override bool CanModify
        {
            get
            {
                return false;
            }
        }

        public override bool CanDelete
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Printing needs a non-empty selection, no busy state and a mode other than INVIO_MAILS.
        /// </summary>
        public bool CanStampaSelezione
        {
            get
            {
                return (!IsBusy && ItemsSelected.Count > 0 && !this.BdSendMails);
            }
        }

        /// <summary>
        /// Needs a selected template entry, a non-empty selection, mail mode and a sender address.
        /// </summary>
        public bool CanSendMails
        {
            get
            {
                return (bdDotSel != null && ItemsSelected.Count > 0 && bdSendMails && BdCanSendMails);
            }
        }

        /// <summary>
        /// Get CanWriteSMS
        /// </summary>
        public bool CanWriteSMS
        {
            // The SMS editor is enabled only in INVIO_SMS mode, with a selection, when not busy
            // and with both the SMS login and password set; modes are compared by enum name.
            get
            {
                return (!IsBusy && ItemsSelected.Count > 0 && !string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.ArubaLogin) && !string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.ArubaPassword)
                    && this.BdModalitaInvioSel != null && this.BdModalitaInvioSel.Key != null && ModalitaMailing.INVIO_SMS.ToString().Equals(this.BdModalitaInvioSel.Key.ToString()));
            }
        }

        /// <summary>
        /// Get CanSendSMS
        /// </summary>
        public bool CanSendSMS
        {

            // Adds a non-blank text and a length rule that applies only on the old platform with a
            // quality other than h or n, where the text must be 160 characters or fewer. Example:
            // 161 characters there disables sending, while with h, n or the 2016 platform any
            // length passes.
            get
            {
                return CanWriteSMS
                       && !string.IsNullOrWhiteSpace(BdTestoSMS) &&
                                   (Session.Instance.CurrentUser.ArubaNewPlatform2016
                                    || Session.Instance.CurrentUser.ArubaQualitaSMS.Equals("h") || Session.Instance.CurrentUser.ArubaQualitaSMS.Equals("n")
                                    || this.bdTestoSMS == null || this.bdTestoSMS.Length <= 160);
            }
        }

        /// <summary>
        /// Get CanInsertTargaTag
        /// </summary>
        public bool CanInsertTargaTag
        {
            // The [targa] button follows the same rule as the SMS editor.
            get
            {
                return CanWriteSMS;
            }
        }

        /// <summary>
        /// Copies the active tab's selection into a new list of objects. Clients and suppliers pass
        /// through Distinct and vehicles do not. With no collection yet the result is empty; for a
        /// tab index outside 0-2 it is null.
        /// </summary>
        private List<object> ItemsSelected
        {
            get
            {
                List<object> resObjectToElab = new List<object>();
                List<object> oToElab = null;
                switch (this.SelectedTabIndex)
                {
                    case 0:
                        resObjectToElab = AnagraficheSelected != null?AnagraficheSelected.ToList<object>(): new List<object>();
                        oToElab = resObjectToElab.Select(o => (Anagrafica)o).Distinct().ToList<object>();
                        break;
                    case 1:
                        resObjectToElab = FornitoriSelected!= null? FornitoriSelected.ToList<object>() : new List<object>();
                        oToElab = resObjectToElab.Select(o => (Anagrafica)o).Distinct().ToList<object>();
                        break;
                    case 2:
                        resObjectToElab = VeicoliSelected != null? VeicoliSelected.ToList<object>() : new List<object>();
                        oToElab = resObjectToElab.Select(o => (VeicoloCliente)o).ToList<object>();
                        break;
                    default:
                        break;
                }
                return oToElab;
            }
        }

        /// <summary>
        /// Row commands are blocked while busy.
        /// </summary>
        public bool CanSelect
        {
            get
            {
                return !IsBusy;
            }
        }
        public bool CanSelectTrue
        {
            get
            {
                return true;
            }
        }

        #endregion
        #region Private Methods
        /// <summary>
        /// The base Print action also needs a template with a Path, on top of CanStampaSelezione.
        /// </summary>
        public override bool CanPrint
        {
            get
            {
                return bdDotSel != null && !string.IsNullOrWhiteSpace(bdDotSel.Path) && CanStampaSelezione;
            }
        }

        public override bool CanSave
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The condition is true when any one of the four filters (RagSoc, AgeBan, Cap, Comune) is
        /// non-blank; with all four blank, search stays disabled even if the base allows it.
        /// </summary>
        public override bool CanSearch
        {
            get
            {
                // Controllo di non andare addosso a query troppo pesanti (due filtri per ognuna)
                bool alemnoUn = (!(string.IsNullOrWhiteSpace(FiltrRagSoc) && string.IsNullOrWhiteSpace(FiltrAgeBan) && string.IsNullOrWhiteSpace(FiltrCap)) || !string.IsNullOrWhiteSpace(FiltrComune));
                return base.CanSearch && alemnoUn;
            }
        }

        public override bool CanSel
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region Methods to actions

        /// <summary>
        /// Values match the order of the mode list built in the constructor; Coppia.Key stores them
        /// boxed.
        /// </summary>
        private enum ModalitaMailing
        {
            STAMPA_TUTTI = 0,
            STAMPA_NOEMAIL = 1,
            STAMPA_NOSMS = 2,
            INVIO_MAILS = 3,
            INVIO_SMS = 4
        }

        /// <summary>
        /// Sorts the selection by RagioneSociale and opens UCPrintReport with it under
        /// reportIenumerable. Tab 2 uses ReportEnum.Veicoli and tabs 0 and 1 use
        /// ReportEnum.Anagrafiche. IsBusy is cleared before each open, and an empty selection opens
        /// nothing.
        /// </summary>
        private void StampaSelezioneOperation(object p)
        {
            List<object> items = this.ItemsSelected;
            List<Anagrafica> result = null;
            List<VeicoloCliente> veicoliSel = null;

            switch (this.SelectedTabIndex)
            {
                case 0:
                    result = items.Select(o => (Anagrafica)o).Distinct().OrderBy(a => a.RagioneSociale).ToList();
                    break;
                case 1:
                    result = items.Select(o => (Anagrafica)o).Distinct().OrderBy(a => a.RagioneSociale).ToList();
                    break;
                case 2:
                    veicoliSel = items.Select(o => (VeicoloCliente)o).Distinct().OrderBy(a => a.RagioneSociale).ToList();
                    break;
                default:
                    break;
            }
            try
            {
                IsBusy = true;
                ReportEnum reportType;
                if (SelectedTabIndex == 2 && veicoliSel != null && veicoliSel.Count > 0)
                {
                    reportType = ReportEnum.Veicoli;
                    IsBusy = false;
                    InstanceIUserControlByClassNameWithParam(typeof(UCPrintReport).FullName,
                        new Dictionary<string, object>() { { "reportIenumerable", veicoliSel } },
                        ViewModelState.None, ViewModelState.Filtered, reportType);
                }

                if (SelectedTabIndex != 2 && result != null && result.Count > 0)
                {
                    reportType = ReportEnum.Anagrafiche;

                    // Get Result
                    IsBusy = false;
                    InstanceIUserControlByClassNameWithParam(typeof(UCPrintReport).FullName,
                        new Dictionary<string, object>() { { "reportIenumerable", result } },
                        ViewModelState.None, ViewModelState.Filtered, reportType);
                }
            }
            catch (Exception ex)
            {

                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        /// <summary>
        /// Makes the clicked row the tracked row and hooks its PropertyChanged, so its IsSelected
        /// change reaches the selection collection of its tab. Nothing happens unless the tab's
        /// grid list and query controller exist and param has the tab's row type.
        /// </summary>
        private void CheckedRowOperation(object param)
        {
            // usiamo questa notifica per sollevare manualmente il casting della riga selezionata
            switch (this.SelectedTabIndex)
            {
                case 0:
                    if (PbListaClientiGrid != null && QueryControllerClienti != null)
                    {
                        if (param != null)
                        {
                            if (param is Anagrafica)
                            {
                                AnagraficaSelected = param as Anagrafica;
                            }
                        }
                    }
                    break;
                case 1:
                    if (PbListaFornitoriGrid != null && QueryControllerFornitori != null)
                    {
                        if (param != null)
                        {
                            if (param is Anagrafica)
                            {
                                FornitoreSelected = param as Anagrafica;
                            }
                        }
                    }
                    break;
                case 2:
                    if (PbListaAutoveicoliGrid != null && QueryControllerVeicoli != null)
                    {
                        if (param != null)
                        {
                            if (param is VeicoloCliente)
                            {
                                VeicoloSelected = param as VeicoloCliente;
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// The row is tracked first and toggled only afterwards, so the handler just attached sees
        /// the change and adds or removes the row. In the opposite order the toggle would not reach
        /// the selection collection.
        /// </summary>
        private void DoubleClickRowOperation(object param)
        {
            // usiamo questa notifica per sollevare manualmente il casting della riga selezionata
            switch (this.SelectedTabIndex)
            {
                case 0:
                    if (PbListaClientiGrid != null && QueryControllerClienti != null)
                    {
                        if (param != null)
                        {
                            if (param is Anagrafica)
                            {
                                AnagraficaSelected = param as Anagrafica;
                                AnagraficaSelected.IsSelected = !AnagraficaSelected.IsSelected;
                            }
                        }
                    }
                    break;
                case 1:
                    if (PbListaFornitoriGrid != null && QueryControllerFornitori != null)
                    {
                        if (param != null)
                        {
                            if (param is Anagrafica)
                            {
                                FornitoreSelected = param as Anagrafica;
                                FornitoreSelected.IsSelected = !FornitoreSelected.IsSelected;
                            }
                        }
                    }
                    break;
                case 2:
                    if (PbListaAutoveicoliGrid != null && QueryControllerVeicoli != null)
                    {
                        if (param != null)
                        {
                            if (param is VeicoloCliente)
                            {
                                VeicoloSelected = param as VeicoloCliente;
                                VeicoloSelected.IsSelected = !VeicoloSelected.IsSelected;
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Metodo che gestisce la logica per la dechek di tutti gli elementi selezionati nel datagrid
        /// con anche un refresh dei bindingProperty presenti.
        /// </summary>
        /// <param name="param"></param>
        private void CancelSelectionOperation(object param)
        {
            switch (this.SelectedTabIndex)
            {
                case 0:
                    if (PbListaClientiGrid != null && QueryControllerClienti != null)
                    {
                        changeAllAnagrafiche(PbListaClientiGrid, false);
                        OnPropertyChanged("BdNTotSms");
                    }
                    break;
                case 1:
                    if (PbListaFornitoriGrid != null && QueryControllerFornitori != null)
                    {
                        changeAllFornitori(PbListaFornitoriGrid, false);
                        OnPropertyChanged("BdNTotSms");
                    }
                    break;
                case 2:
                    if (PbListaAutoveicoliGrid != null && QueryControllerVeicoli != null)
                    {
                        changeAllVeicoli(PbListaAutoveicoliGrid, false);
                        OnPropertyChanged("BdNTotSms");
                    }
                    break;
            }
        }

        /// <summary>
        /// Metodo che gestisce la logica per la check di tutti gli elementi presenti nel datagrid
        /// con anche un refresh dei bindingProperty presenti.
        /// </summary>
        /// <param name="param"></param>
        private void SelectAllOperation(object param)
        {
            switch (this.SelectedTabIndex)
            {
                case 0:
                    if (PbListaClientiGrid != null && QueryControllerClienti != null)
                    {
                        // Check all Anagrafiche
                        List<Anagrafica> lAnagrafiche = ((List<object>)QueryControllerClienti.FilteredCollection ?? PbListaClientiGrid.ToList<object>()).Select(o => (Anagrafica)o).Distinct().ToList();
                        changeAllAnagrafiche(lAnagrafiche, true);
                        OnPropertyChanged("BdNTotSms");
                    }
                    break;
                case 1:
                    if (PbListaFornitoriGrid != null && QueryControllerFornitori != null)
                    {
                        // Check all Anagrafiche
                        List<Anagrafica> lFornitori = ((List<object>)QueryControllerFornitori.FilteredCollection ?? PbListaFornitoriGrid.ToList<object>()).Select(o => (Anagrafica)o).Distinct().ToList();
                        changeAllFornitori(lFornitori, true);
                        OnPropertyChanged("BdNTotSms");
                    }
                    break;
                case 2:
                    if (PbListaAutoveicoliGrid != null && QueryControllerVeicoli != null)
                    {
                        // Check all Veicoli
                        List<VeicoloCliente> lVeicolo = ((List<object>)QueryControllerVeicoli.FilteredCollection ?? PbListaAutoveicoliGrid.ToList<object>()).Select(o => (VeicoloCliente)o).Distinct().ToList();
                        changeAllVeicoli(lVeicolo, true);
                        OnPropertyChanged("BdNTotSms");
                    }
                    break;
            }
        }

        /// <summary>
        /// Opens UCSendMailing with the selection and the chosen template. REF_DATA_ANAGRAFICHE is
        /// filled for tabs 0 and 1 and REF_DATA_VEICOLI for tab 2, with the other key left null,
        /// plus the template Path and FullName. An empty selection shows a warning instead.
        /// </summary>
        private void SendMailsOperation(object p)
        {
            List<object> items = this.ItemsSelected;

            List<Anagrafica> resAnagrafiche = null;
            List<VeicoloCliente> resVeicoli = null;

            switch (this.SelectedTabIndex)
            {
                case 0:
                    resAnagrafiche = items.Select(o => (Anagrafica)o).Distinct().ToList();
                    break;
                case 1:
                    resAnagrafiche = items.Select(o => (Anagrafica)o).Distinct().ToList();
                    break;
                case 2:
                    resVeicoli = items.Select(o => (VeicoloCliente)o).Distinct().ToList();
                    break;
                default:
                    break;
            }


            try
            {

                // Get Result				
                if ((resAnagrafiche != null && resAnagrafiche.Count > 0) || (resVeicoli != null && resVeicoli.Count > 0))
                {
                    InstanceIUserControlByClassNameWithParam(typeof(UCSendMailing).FullName,
                        new Dictionary<string, object>() { { "REF_DATA_ANAGRAFICHE", resAnagrafiche }, { "REF_DATA_VEICOLI", resVeicoli }, { "REF_TEMPLATE_PATH", bdDotSel.Path }, { "REF_TEMPLATE_NAME", bdDotSel.FullName } }, ViewModelState.Wait, ViewModelState.New);
                }
                else
                {
                    ShowMessage("Nessun Cliente presente nella lista", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            catch (Exception ex)
            {

                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        private void SendSMSOperation(object p)
        {
            // CheckSMSSyntax returns null when the text passes; otherwise it returns the error
            // parts that ParseSMSError turns into a message.
            string[] smsError = Mivora.Common.CommonObject.Utils.CheckSMSSyntax(bdTestoSMS, false);
            if (smsError != null)
            {
                string textError = ParseSMSError(smsError);
                ShowMessage("Errore: " + textError, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                // On success the confirmation is queued at Input priority with a single null
                // argument.
                Dispatcher.BeginInvoke(new GenericEventHandler(QuestionSendSMS), System.Windows.Threading.DispatcherPriority.Input, new object[] { null });
            }
        }

        /// <summary>
        /// When CheckSendAccountAruba is false, only the InfoCanSendSms text is shown and nothing
        /// is sent. Otherwise a Yes answer sets IsBusy before SendSMSCall, and the completion
        /// handler clears it.
        /// </summary>
        private void QuestionSendSMS(object o)
        {
            try
            {
                if (!CheckSendAccountAruba)
                {
                    string message = InfoCanSendSms;
                    DialogService.Show(LocRM.GetString("lblSendSMS"),
                                         message,
                                         MessageBoxButton.OK,
                                         MessageBoxImage.Information,
                                         result => { });
                }
                else
                {
                    DialogService.Show(LocRM.GetString("lblSendSMS"), LocRM.GetString("SendMultipleSMSQuestion"),
                                        MessageBoxButton.YesNo,
                                        MessageBoxImage.Question,
                                        result =>
                                        {
                                            if (result.Equals(MessageBoxResult.Yes))
                                            {
                                                IsBusy = true;
                                                SendSMSCall();
                                            }
                                        });
                }
            }
            catch (Exception ex)
            {

                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        /// <summary>
        /// Appends the tag through the property, so the length checks and notifications run; only
        /// vehicle sending replaces the tag with the plate.
        /// </summary>
        private void InsertTargaTagOperation(object p)
        {
            BdTestoSMS = BdTestoSMS + "[targa]";
        }

        /// <summary>
        /// Clients and suppliers all receive one shared text, with one Mailing per record carrying
        /// IdAnagrafica and the numbers in the same order. Each vehicle gets its own text with
        /// [targa] replaced by its plate, e.g. "Check [targa]" for plate XY123 becomes "Check
        /// XY123".
        /// </summary>
        private void SendSMSCall()
        {
            List<object> item = null;
            List<Anagrafica> lAnagrafiche = null;
            List<VeicoloCliente> lVeicoli = null;
            item = ItemsSelected;

            switch (this.SelectedTabIndex)
            {
                case 0:
                    lAnagrafiche = item.Select(o => (Anagrafica)o).Distinct().ToList();
                    break;
                case 1:
                    lAnagrafiche = item.Select(o => (Anagrafica)o).Distinct().ToList();
                    break;
                case 2:
                    lVeicoli = item.Select(o => (VeicoloCliente)o).Distinct().ToList();
                    break;
                default:
                    break;
            }
            try
            {
                if ((lAnagrafiche != null && lAnagrafiche.Count > 0) || (lVeicoli != null && lVeicoli.Count > 0))
                {
                    List<string> mobilePhone = new List<string>();
                    Mailing[] mails;
                    if(lAnagrafiche != null)
                    {
                        mails = lAnagrafiche.Select(a => new Mailing { IdAnagrafica = a.Id }).ToArray();
                        mobilePhone.AddRange(lAnagrafiche.Select(a => a.Mobile));
                        // Get Result
                        _modelAruba.SendMultipleSMS(Session.Instance.CurrentUser.ArubaLogin, Session.Instance.CurrentUser.ArubaPassword,
                            mobilePhone.ToArray(), bdTestoSMS, Session.Instance.CurrentUser.ArubaAlias, Session.Instance.CurrentUser.ArubaQualitaSMS, mails);
                    }
                    if(lVeicoli != null)
                    {
                        mails = lVeicoli.Select(a => new Mailing { IdVeicolo = a.Veicolo.Id}).ToArray();
                        // Numbers and texts both come from the vehicles that have both a Cliente
                        // and a Veicolo, in the same order, so the i-th text pairs with the i-th
                        // number.
                        mobilePhone.AddRange(lVeicoli.Where(v => v.Cliente != null && v.Veicolo!=null).Select(v => v.Cliente.Mobile));
                        IEnumerable<VeicoloCliente> ieveic = lVeicoli.Where(v=> v.Cliente != null && v.Veicolo!=null);
                        List<string> testoSMS = ieveic.Select(v => bdTestoSMS.Replace("[targa]", v.Veicolo.Targa)).ToList();
                        _modelAruba.SendMultipleTextSMS(Session.Instance.CurrentUser.ArubaLogin, Session.Instance.CurrentUser.ArubaPassword, 
                             mobilePhone.ToArray(), testoSMS.ToArray(),
                            Session.Instance.CurrentUser.ArubaAlias, Session.Instance.CurrentUser.ArubaQualitaSMS, mails);

                    }
                }
                else
                {
                    // Nothing to send: shows a warning and clears the busy flag that
                    // QuestionSendSMS set.
                    ShowMessage("Nessun Cliente presente nella lista", MessageBoxButton.OK, MessageBoxImage.Warning);
                    IsBusy = false;
                }
            }
            catch (Exception ex)
            {

                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        /// <summary>
        /// The first element is a resource key and the second an argument for its {0}. Example:
        /// {key, "5"} gives the localized text with 5 in place of {0}. An empty array gives an
        /// empty string, and any further elements are ignored.
        /// </summary>
        private string ParseSMSError(string[] smsError)
        {
            string textError = "";

            if (smsError.Length >= 1)
            {
                textError = LocRM.GetString(smsError[0]);
            }

            if (smsError.Length >= 2)
            {
                textError = string.Format(textError, smsError[1]);
            }

            return textError;
        }
        #endregion

        #region Data members 

        private Coppia bdModalitaInvioSel;

        /// <summary>
        /// Built in the constructor: the five modes keyed by ModalitaMailing, each with a localized
        /// label.
        /// </summary>
        private List<Coppia> modalitaInvioList;
        private List<FileDocX> dotList;
        private FileDocX dotSel;
        /// <summary>
        /// False until INVIO_MAILS is chosen.
        /// </summary>
        private bool bdSendMails = false;
        private string bdTestoSMS;
        private string bdArubaTestoSMSInfo;
        private ElencoDotModel _modelElencoDot;
        private ArubaModel _modelAruba;

        /// <summary>
        /// Per-tab lists of filtered column binding paths, which CheckFilterField keeps across
        /// reads of CanClearSearch.
        /// </summary>
        private readonly List<string> filtersForColumnsCli = new List<string>();
        private readonly List<string> filtersForColumnsForn = new List<string>();
        private readonly List<string> filtersForColumnsVei = new List<string>();

        private ObservableCollection<Anagrafica> anagraficheSelected;
        private ObservableCollection<Anagrafica> fornitoriSelected;
        private ObservableCollection<VeicoloCliente> veicoliSelected;

        /// <summary>
        /// Tracked rows, at most one per tab, whose PropertyChanged is hooked by the matching
        /// property setter.
        /// </summary>
        private Anagrafica anagraficaSelected;
        private Anagrafica fornitoreSelected;
        private VeicoloCliente veicoloSelected;

        private bool visibilityInfoTestoSms = false;
        private string bdInfoTestoSms = string.Empty;

        /// <summary>
        /// The lists that FilterPbLists last assigned, compared by reference in setOriginalList.
        /// </summary>
        private List<Anagrafica> lastClientiGridFiltered;
        private List<Anagrafica> lastFornitoriGridFiltered;
        private List<VeicoloCliente> lastAutoveicoliGridFiltered;
        #endregion
    }
}
