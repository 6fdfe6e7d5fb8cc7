/*
 * Loads AssistenzaStradaleContract records and splits them into three grid lists, plus an
 * issued/limit counter. LoadData sends four requests to AssistenzaStradaleModel, and their replies
 * arrive through completion events. Each completion handler stores its result and calls
 * CheckInitCompleted, which counts semaforo down from 4; on the last reply it builds the lists
 * from the stored contracts and reset date and clears IsBusy. EditCommand opens UCVeicoli for the
 * selected contract and sets isOpenVeicolo, so the next Init also refreshes the tab header. The
 * QueryController's FilteringFinished event is wired to BaseFilteringFinished through the property
 * setter and released in Close.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Windows;

using DataGridFilterLibrary.Querying;
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.View;

namespace ObreTo.ViewModel
{
    class UCRicercaPolizAssistStradaleViewModel : UserControlAbstractViewModel
    {
        public const string MODULE_CODE = "UCRicercaPolizAssistStradale";

        private AssistenzaStradaleModel _assistenzaStradaleModel;
        /// <summary>
        /// Holds the last array received from GetContracts; it is kept across reloads and only
        /// replaced when a reply is an array.
        /// </summary>
        private AssistenzaStradaleContract[] contracts;
        private Int32 nLimitContracts;
        private Int32 nPolizzeEmesse;
        /// <summary>
        /// Issue-date threshold for the current list. It stays at DateTime.MinValue until a valid
        /// reset date arrives, so until then every contract counts as current.
        /// </summary>
        private DateTime dataReset;
        private List<AssistenzaStradaleContract> pbListaPolizAssistStradGridAttuale;
        private List<AssistenzaStradaleContract> pbListaPolizAssistStradGridAttive;
        private List<AssistenzaStradaleContract> pbListaPolizAssistStradGridScadute;
        private AssistenzaStradaleContract pbRecScelto;
        private QueryController queryControllerPolizAssistStrad;

        public Command.ActiveCommand EnterKeyCommand { get; set; }

        /// <summary>
        /// True between EditRecord and the next Init, which clears it.
        /// </summary>
        bool isOpenVeicolo = false;

        public UCRicercaPolizAssistStradaleViewModel()
            : base()
        {
            InitModels();

            EditCommand = new DelegateCommand(o => EditRecord(), o => CanEdit);
            ReloadCommand = new DelegateCommand(o => ReloadOperation(), o => CanReload);
        }

        public override String GetLabel()
        {
            return LocRM.GetString("RicercaPolizAssistStradale");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("RicercaPolizAssistStradale"); //Imposto la label nella navbar
        }

        public override String GetModuleCode()
        {
            return MODULE_CODE;
        }

        public QueryController QueryControllerPolizAssistStrad
        {
            get
            {
                return queryControllerPolizAssistStrad;
            }

            // Moves the FilteringFinished subscription from the old controller to the new one, so
            // only the current controller reaches BaseFilteringFinished and the old one no longer
            // holds a handler on this view model; null is allowed on either side.
            set
            {
                if (queryControllerPolizAssistStrad != null) queryControllerPolizAssistStrad.FilteringFinished -= BaseFilteringFinished;
                queryControllerPolizAssistStrad = value;
                if (queryControllerPolizAssistStrad != null) queryControllerPolizAssistStrad.FilteringFinished += BaseFilteringFinished;
                OnPropertyChanged("QueryControllerPolizAssistStrad");
            }
        }

        public AssistenzaStradaleContract PbRecScelto
        {
            get
            {
                return pbRecScelto;
            }

            set
            {

                pbRecScelto = value;
                OnPropertyChanged("PbRecScelto");
                // CanEdit depends on this selection, so the command states are refreshed on every
                // change.
                RefreshDelegateCommand();
            }
        }

        public List<AssistenzaStradaleContract> PbListaPolizAssistStradGridAttuale
        {
            get
            {
                return pbListaPolizAssistStradGridAttuale;
            }

            set
            {

                pbListaPolizAssistStradGridAttuale = value;
                OnPropertyChanged("PbListaPolizAssistStradGridAttuale");
            }
        }

        public List<AssistenzaStradaleContract> PbListaPolizAssistStradGridAttive
        {
            get
            {
                return pbListaPolizAssistStradGridAttive;
            }

            set
            {

                pbListaPolizAssistStradGridAttive = value;
                OnPropertyChanged("PbListaPolizAssistStradGridAttive");
            }
        }
        public List<AssistenzaStradaleContract> PbListaPolizAssistStradGridScadute
        {
            get
            {
                return pbListaPolizAssistStradGridScadute;
            }

            set
            {

                pbListaPolizAssistStradGridScadute = value;
                OnPropertyChanged("PbListaPolizAssistStradGridScadute");
            }
        }

        public Int32 NLimitContract
        {
            get
            {
                return nLimitContracts;
            }

            set
            {
                nLimitContracts = value;
                OnPropertyChanged("NLimitContract");
                OnPropertyChanged("ContatorePolizze");
            }
        }

        public Int32 NPolizzeEmesse
        {
            get
            {
                return nPolizzeEmesse;
            }

            set
            {
                nPolizzeEmesse = value;
                OnPropertyChanged("NPolizzeEmesse");
                OnPropertyChanged("ContatorePolizze");
            }
        }

        /// <summary>
        /// Shows the issued count over the limit; for example, NPolizzeEmesse 3 and NLimitContract
        /// 10 give "3/10". Both setters raise its change notification.
        /// </summary>
        public String ContatorePolizze
        {
            get
            {
                return NPolizzeEmesse.ToString()+"/"+ NLimitContract.ToString();
            }
        }

        #region Metodi di override
        protected override void RefreshViewModelCommandsConditioned()
        {
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
        }

        public override void InitModels()
        {
            _assistenzaStradaleModel = new AssistenzaStradaleModel();
            _assistenzaStradaleModel.OnEndGetDataResetCompleted += _assistenzaStradaleModel_OnEndGetDataResetCompleted;
            _assistenzaStradaleModel.OnEndGetContractsCompleted += _assistenzaStradaleModel_OnEndGetContractsCompleted;
            _assistenzaStradaleModel.OnEndGetLimitOfContractsCompleted += _assistenzaStradaleModel_OnEndGetLimitOfContractsCompleted;
            _assistenzaStradaleModel.OnEndCountContractsCompleted += _assistenzaStradaleModel_OnEndCountContractsCompleted;
            AddBaseModel(_assistenzaStradaleModel);
            base.InitModels();
        }

        public override void Init()
        {
            // EditRecord disposes of the controller and sets it to null, so a later Init builds a
            // fresh one here.
            if (QueryControllerPolizAssistStrad == null) QueryControllerPolizAssistStrad = new QueryController();

            RefreshBaseDelegateCommands();

            // The header refresh below runs right after the requests are sent, without waiting for
            // their replies.
            LoadData();
            if (isOpenVeicolo)
            {
                RefreshHeaderTabItemUC();
                isOpenVeicolo = false;
            }
        }
        #endregion

        private void LoadData()
        {
            // A call made while a load is running is ignored, which keeps semaforo from being
            // reset in the middle of a count.
            if (!IsBusy)
            {
                IsBusy = true;
                // One count for each of the four requests below; each completion handler
                // decrements it exactly once.
                semaforo = 4;
                if (PbListaPolizAssistStradGridAttive != null)
                {
                    PbRecScelto = null;
                }
                _assistenzaStradaleModel.GetDataReset();
                _assistenzaStradaleModel.GetContracts();
                _assistenzaStradaleModel.GetLimitOfContracts();
                _assistenzaStradaleModel.CountContracts();
            }
        }

        /// <summary>
        /// Splits the contracts three ways. The current list holds those issued on or after
        /// dataReset. The active and expired lists split on DtScadenza against today's midnight, so
        /// they never overlap and together hold every contract: a contract expiring today is
        /// active, and one that expired yesterday is expired.
        /// </summary>
        private void SetData(List<AssistenzaStradaleContract> contracts)
        {
            PbListaPolizAssistStradGridAttuale = contracts.Where(c => c.DtEmissione >= dataReset).ToList();
            PbListaPolizAssistStradGridAttive = contracts.Where(c => DateTime.Today <= c.DtScadenza).ToList();
            PbListaPolizAssistStradGridScadute = contracts.Where(c => DateTime.Today > c.DtScadenza).ToList();
        }
        

        private void _assistenzaStradaleModel_OnEndGetContractsCompleted(object sender, StringEventArgs sea)
        {
            // Any other sender leaves the previous array in place.
            if (sender is Array)
                contracts = (AssistenzaStradaleContract[])sender;

            CheckInitCompleted();
        }

        private void _assistenzaStradaleModel_OnEndGetLimitOfContractsCompleted(object sender, StringEventArgs sea)
        {
            // A reply that is not an Int32 keeps the previous limit but still counts toward
            // completion.
            if (sender is Int32)
                NLimitContract = (Int32)sender;
            CheckInitCompleted();
        }
        private void _assistenzaStradaleModel_OnEndCountContractsCompleted(object sender, StringEventArgs sea)
        {
            if (sender is Int32)
                NPolizzeEmesse = (Int32)sender;

            CheckInitCompleted();
        }
        private void _assistenzaStradaleModel_OnEndGetDataResetCompleted(object sender, StringEventArgs sea)
        {
            // Only a 10-character string is parsed, split on hyphens into year, month and day; any
            // other reply keeps the previous dataReset.
            if (sender is String && ((String)sender).Length == 10)
            {
                String[] parti = ((String)sender).Split('-'); //1962-08-07
                // Int32.Parse throws on non-numeric parts, and the DateTime constructor throws on
                // an out-of-range month or day.
                dataReset = new DateTime(Int32.Parse(parti[0]), Int32.Parse(parti[1]), Int32.Parse(parti[2]));
            }

            CheckInitCompleted();
        }


        protected override void CheckInitCompleted()
        {// Ho ricevuto i dati relativi a tutti i servizi richiesti

            // Interlocked makes the decrement atomic, so only the reply that takes the count from
            // 1 to 0 runs the block below, whatever order or thread the four replies arrive on.
            if (Interlocked.Decrement(ref semaforo) == 0)
            {

                // With no contracts, SetData is skipped and the grids keep whatever lists they
                // held before.
                if (contracts != null && contracts.Length > 0)
                {
                    SetData(new List<AssistenzaStradaleContract>(contracts));
                }

                // Clearing IsBusy here re-enables Reload, since CanReload is !IsBusy, and lets
                // LoadData run again.
                IsBusy = false;
            }
        }

        public override void Close()
        {
            if (PbListaPolizAssistStradGridAttuale != null) PbListaPolizAssistStradGridAttuale.Clear();
            if (pbListaPolizAssistStradGridAttive != null) pbListaPolizAssistStradGridAttive.Clear();
            if (pbListaPolizAssistStradGridScadute != null) pbListaPolizAssistStradGridScadute.Clear();
            if (queryControllerPolizAssistStrad != null)
            {
                queryControllerPolizAssistStrad.FilteringFinished -= BaseFilteringFinished;
                QueryControllerPolizAssistStrad.Dispose();
            }
            base.Close();
        }

        /// <summary>
        /// Detaches the four handlers added in InitModels so that model replies no longer reach
        /// this view model.
        /// </summary>
        public override void DestroyModels()
        {
            _assistenzaStradaleModel.OnEndGetDataResetCompleted -= _assistenzaStradaleModel_OnEndGetDataResetCompleted;
            _assistenzaStradaleModel.OnEndGetContractsCompleted -= _assistenzaStradaleModel_OnEndGetContractsCompleted;
            _assistenzaStradaleModel.OnEndGetLimitOfContractsCompleted -= _assistenzaStradaleModel_OnEndGetLimitOfContractsCompleted;
            _assistenzaStradaleModel.OnEndCountContractsCompleted -= _assistenzaStradaleModel_OnEndCountContractsCompleted;
            base.DestroyModels();
        }

        public override Boolean CanEdit
        {
            // Requires both base.CanRead and a selected contract.
            get { return base.CanRead && this.PbRecScelto != null; }
        }

        public override Boolean CanReload
        {
            get { return !IsBusy; }
        }

        #region Metodi Comandi
        public void EditRecord()
        {
            if (QueryControllerPolizAssistStrad != null)
            {
                QueryControllerPolizAssistStrad.Dispose(); //Resetto le eventuali ricerche inserite cosicchè le liste da filtrare siano aggiornate
                // Setting the property to null also unsubscribes FilteringFinished through the
                // setter before the field is cleared.
                QueryControllerPolizAssistStrad = null;
            }

            // The target view is created with ViewModelState.Reload and ViewModelState.Selected
            // and receives the selected contract's Targa under TargaVeicolo.
            InstanceIUserControlByClassNameWithParam(typeof(UCVeicoli).FullName, new Dictionary<String, Object> { { "TargaVeicolo", pbRecScelto.Targa } }, ViewModelState.Reload, ViewModelState.Selected);
            isOpenVeicolo = true;
        }

        /// <summary>
        /// Reloads everything through Init; LoadData still ignores the call while a previous load
        /// is busy.
        /// </summary>
        private void ReloadOperation()
        {
            Init();
        }
        #endregion
    }
}
