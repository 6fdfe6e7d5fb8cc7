/*
 * Shows the roles and the authorizations of the selected role. Init sets IsBusy and requests the
 * roles asynchronously, and the completion handler fills RuoliList. Selecting a role runs
 * SelectedRuoloCommand, which requests that role's authorizations; their handler replaces
 * AutorizzazioniList. Each request sets IsBusy and each completion clears it, while the selection
 * command is disabled when busy, so only one request runs at a time.
 */
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObreTo.ViewModel
{
    class UCRuoliViewModel : UserControlAbstractViewModel
    {
        public const string MODULE_CODE = "mnuRuoli";

        private UtentiModel _tabUtentiModel;
        private List<Ruolo> ruoliList;
        private System.Collections.ObjectModel.ObservableCollection<Autorizazzione> autorizzazioniList;

        #region Delegate Command
        /// <summary>
        /// Bound to role selection; its parameter is the selected item and is only used when it is
        /// a Ruolo.
        /// </summary>
        private DelegateCommand selectedRuoloCommand;
        public DelegateCommand SelectedRuoloCommand
        {
            get { return selectedRuoloCommand; }
            private set { selectedRuoloCommand = value; }
        }

        #endregion

        #region Costruttore
        public UCRuoliViewModel()
            : base()
        {
            InitModels();
            // InitModels runs first so the model exists before any command can fire; the command
            // is refused while a load is pending.
            SelectedRuoloCommand = new DelegateCommand(LoadAutorizazzioni, o => !IsBusy);
        }
        #endregion

        #region Metodi Astratti
        protected override void RefreshViewModelCommandsConditioned()
        {
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
            // Re-raises CanExecute so the !IsBusy condition of the selection command is read
            // again.
            RaiseCanExecuteForCommand(SelectedRuoloCommand);
        }
        #endregion

        #region Metodi di implementazione
        /// <summary>
        /// Inizializzo i model che utilizzo nel UC
        /// </summary>
        public override void InitModels()
        {
            _tabUtentiModel = new UtentiModel();

            // Both handlers are removed again in DestroyModels.
            _tabUtentiModel.OnGetElencoRuoliCompleted += new UtentiModel.RuoliElencoEventHandler(_tabUtentiModel_OnGetElencoRuoliCompleted);
            _tabUtentiModel.OnGetAutorizzazioniCompleted += new UtentiModel.AutorizzazioniEventHandler(_tabUtentiModel_OnGetAutorizzazioniCompleted);

            AddBaseModel(_tabUtentiModel);

            base.InitModels();
        }

        public override void DestroyModels()
        {
            _tabUtentiModel.OnGetElencoRuoliCompleted -= new UtentiModel.RuoliElencoEventHandler(_tabUtentiModel_OnGetElencoRuoliCompleted);
            _tabUtentiModel.OnGetAutorizzazioniCompleted -= new UtentiModel.AutorizzazioniEventHandler(_tabUtentiModel_OnGetAutorizzazioniCompleted);

            base.DestroyModels();
        }

        void _tabUtentiModel_OnGetAutorizzazioniCompleted(object sender, AutorizzazioniEventArgs aea)
        {
            // Builds a new collection from the result and assigns it through the property, so the
            // view is notified by property change rather than by collection change.
            this.AutorizzazioniList = new System.Collections.ObjectModel.ObservableCollection<Autorizazzione>(aea.List);
            this.IsBusy = false;
        }

        void _tabUtentiModel_OnGetElencoRuoliCompleted(object sender, RuoliEventArgs roe)
        {
            // Copies the roles into a List for binding before the busy state ends.
            this.RuoliList = roe.Elenco.ToList();
            this.IsBusy = false;
        }

        public override void Init()
        {
            IsBusy = true;
            _tabUtentiModel.GetElencoRuoliAsync();
        }

        public override string GetLabel()
        {
            return LocRM.GetString("Ruoli");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("Ruoli");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        #endregion

        #region property
        public List<Ruolo> RuoliList
        {
            get { return ruoliList; }
            set
            {
                ruoliList = value;
                OnPropertyChanged("RuoliList");
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<Autorizazzione> AutorizzazioniList
        {
            get { return autorizzazioniList; }
            set
            {
                autorizzazioniList = value;
                OnPropertyChanged("AutorizzazioniList");
            }
        }


        #endregion

        #region "Command Operation"

        private void LoadAutorizazzioni(object param)
        {
            // Null or non-Ruolo parameters are ignored, and no busy state is set for them.
            if (param != null && param is Ruolo)
            {
                IsBusy = true;
                Ruolo r = (Ruolo)param;
                _tabUtentiModel.GetAutorizzazioniPerRuoloAsync(r.IdRuolo);
            }
        }

        #endregion
    }
}
