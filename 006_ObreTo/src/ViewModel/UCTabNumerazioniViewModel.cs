/*
 * Loads the document numbering list asynchronously and splits it into two grids:
 * electronic-document numberings (type E) and all others. From the chosen row it opens the range
 * detail. Init marks the view busy and starts the model's load. The completion handler runs on the
 * view's dispatcher, rebuilds both collections and clears the busy flag. Choosing a row through
 * PbRecScelto re-evaluates the Edit command, which needs update rights, an idle view and a
 * selected row. The model is created and subscribed in the constructor, then unsubscribed and
 * disposed in DestroyModels.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Utilities;
using ObreTo.View;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Elenco delle numerazioni dei documenti: apre il dettaglio (range) della numerazione scelta
    /// </summary>
    public class UCTabNumerazioniViewModel : UserControlAbstractViewModel
    {
        /// <summary>
        /// Module code used both for the localized label and as the key looked up in the user's
        /// authorization entries, so changing it changes which permissions apply to this view.
        /// </summary>
        public const string MODULE_CODE = "mnuNumerazioni";

        /// <summary>
        /// Tipo (NumTipoDoc) delle numerazioni dei documenti elettronici, mostrate nella seconda griglia (lblTipoNumerazioneE)
        /// </summary>
        public const string TIPO_DOC_ELETTRONICO = "E";

        #region Fields
        private NumerazioniModel model;
        private ObservableCollection<NumerazioneDoc> pbListaGrid;
        private ObservableCollection<NumerazioneDoc> pbListaGridDocElettronici;
        private NumerazioneDoc pbRecScelto;
        #endregion

        public UCTabNumerazioniViewModel()
        {
            InitModels();
            // Edit is enabled only with update rights, no load in progress and a selected row.
            // Both the PbRecScelto and IsBusy setters queue a command refresh, so the button
            // follows them.
            EditCommand = new DelegateCommand(o => EditOperation(), o => CanEdit && pbRecScelto != null);
            // Reload re-runs Init and is disabled while busy, so the command cannot start a second
            // load over a running one.
            ReloadCommand = new DelegateCommand(o => Init(), o => CanReload);
        }

        #region Base Implementation
        public override void InitModels()
        {
            // The completion handler is attached before the model is registered. base.InitModels
            // must run after AddBaseModel because it only wires error events for models already in
            // the list.
            model = new NumerazioniModel();
            model.OnGetElencoCompleted += model_OnGetElencoCompleted;
            AddBaseModel(model);
            base.InitModels();
        }

        public override void DestroyModels()
        {
            model.OnGetElencoCompleted -= model_OnGetElencoCompleted;
            base.DestroyModels();
        }

        public override void Init()
        {
            // Busy stays true until the completion handler runs or a network or SQL error event
            // from the model clears it in the base class.
            IsBusy = true;
            model.GetElencoAsync();
        }

        private void model_OnGetElencoCompleted(object sender, NumerazioniEventArgs pe)
        {
            // The completion may arrive off the UI thread, so the collections are rebuilt on the
            // view's dispatcher at Send priority.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // A null result yields two empty grids rather than null collections.
                var elenco = pe.Elenco ?? new List<NumerazioneDoc>();
                // Rows whose type is not exactly E go to the first grid, and that includes null.
                // For example, types A, E and null put A and null here and E in the second grid.
                PbListaGrid = new ObservableCollection<NumerazioneDoc>(elenco.Where(n => n.NumTipoDoc != TIPO_DOC_ELETTRONICO));
                PbListaGridDocElettronici = new ObservableCollection<NumerazioneDoc>(elenco.Where(n => n.NumTipoDoc == TIPO_DOC_ELETTRONICO));
                IsBusy = false;
            }), DispatcherPriority.Send);
        }

        public override string GetLabel()
        {
            return LocRM.GetString(MODULE_CODE);
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString(MODULE_CODE);
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        protected override void RefreshViewModelCommandsConditioned()
        {
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
        }
        #endregion

        #region Properties
        public ObservableCollection<NumerazioneDoc> PbListaGrid
        {
            get { return pbListaGrid; }
            set
            {
                pbListaGrid = value;
                OnPropertyChanged("PbListaGrid");
            }
        }

        public ObservableCollection<NumerazioneDoc> PbListaGridDocElettronici
        {
            get { return pbListaGridDocElettronici; }
            set
            {
                pbListaGridDocElettronici = value;
                OnPropertyChanged("PbListaGridDocElettronici");
            }
        }

        public NumerazioneDoc PbRecScelto
        {
            get { return pbRecScelto; }
            set
            {
                pbRecScelto = value;
                OnPropertyChanged("PbRecScelto");
                RefreshDelegateCommand();
            }
        }
        #endregion

        /// <summary>
        /// Apre i range della numerazione scelta
        /// </summary>
        private void EditOperation()
        {
            // Opens the detail control over this one, passing the selected record under the detail
            // view model's CALL_FROM_TAB key, with caller state Reload and state Selected. The
            // full name is resolved with Type.GetType, so it must be found from the calling
            // assembly.
            InstanceIUserControlByClassNameWithParam(typeof(UCTabDettNumerazioni).FullName,
                new Dictionary<string, object> { { UCTabDettNumerazioniViewModel.CALL_FROM_TAB, pbRecScelto } },
                ViewModelState.Reload, ViewModelState.Selected);
        }
    }
}
