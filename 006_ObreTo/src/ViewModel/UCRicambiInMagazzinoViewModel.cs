/*
 * Lets the user browse spare parts in stock through a category tree and tick parts to hand back to
 * a waiting caller. Init marks the view model busy and asks CategMagModel for categories. That
 * completion handler prepends an all-parts node and then asks MagazzinoModel for the stock list,
 * whose handler fills Articoli and ArticoliVisibili. Picking a tree node re-filters
 * ArticoliVisibili from Articoli. Ticking or double-clicking a row hooks that one Articolo, so
 * changes to its IsSelected update ArticoliSelezionati. OkOperation closes the control and passes
 * the selection only when the caller is waiting.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using System.ComponentModel;
using System.Windows.Threading;

using DataGridFilterLibrary.Querying;
using ObreTo.ViewModel;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Service;
using Mivora.Common.CommonObject;
using ObreTo.Utilities;
using ObreTo.View;

namespace ObreTo.ViewModel
{
    public class UCRicambiInMagazzinoViewModel : UserControlAbstractViewModel
    {
        #region Constants
        public const string MODULE_CODE = "";
        /// <summary>
        /// Dictionary key under which OkOperation returns the ticked parts to the caller.
        /// </summary>
        public const string REF_ARTICOLI_SELECTED = "artSelezionatiInMagazzino";  // richiesta tasto F6-bis per ricerca ercambi in magazzino
        #endregion Constants

        #region Private fields

        private MagazzinoModel _magazzinoModel;
        private CategMagModel _categMagModel;

        private Categoria categoriaSelezionata;

        private List<Categoria> categorie;

        /// <summary>
        /// Holds the full stock list after the code filter. It includes obsolete parts, and each
        /// category view is derived from it.
        /// </summary>
        private ObservableCollection<Articolo> articoli;
        /// <summary>
        /// Holds the list bound for display. It is rebuilt from articoli on load and on every
        /// category change, so it holds the same Articolo instances.
        /// </summary>
        private ObservableCollection<Articolo> articoliVisibili;
        /// <summary>
        /// Holds the ticked parts. It is kept free of duplicates by updateArticoliSelezionati.
        /// </summary>
        private ObservableCollection<Articolo> articoliSelezionati;
        /// <summary>
        /// Holds the single row whose PropertyChanged is watched. Only one article is hooked at a
        /// time.
        /// </summary>
        private Articolo articoloSelezionato;

        #endregion Private fields

        #region Events
        public event EventHandler CancelEditingModeEvent;
        #endregion Events

        #region Constructor
        /// <summary>
        /// InitModels runs first so the models exist before any command can act. The three
        /// navigation commands are enabled only while not busy, and OkCommand is enabled only when
        /// at least one part is ticked.
        /// </summary>
        public UCRicambiInMagazzinoViewModel()
        {
            InitModels();

            SelectedTreeNodeCommand = new DelegateCommand(SelectedTreeNodeOperation, o => { return this.CanChangeCategory; });
            CheckedRowCommand = new DelegateCommand(CheckedRowOperation, o => { return this.CanChangeCategory; });
            DoubleClickRowCommand = new DelegateCommand(DoubleClickRowOperation, o => { return this.CanChangeCategory; });
            OkCommand = new DelegateCommand(o => OkOperation(), o => this.CanSave);
        }
        #endregion Constructor

        #region Public properties

        public List<Categoria> Categorie
        {
            get { return categorie; }
            set
            {
                categorie = value;
                OnPropertyChanged("Categorie");
            }
        }

        public ObservableCollection<Articolo> Articoli
        {
            get { return articoli; }
            set
            {
                articoli = value;
                OnPropertyChanged("Articoli");
            }
        }


        public ObservableCollection<Articolo> ArticoliVisibili
        {
            get { return articoliVisibili; }
            set
            {
                articoliVisibili = value;
                OnPropertyChanged("ArticoliVisibili");
            }
        }

        /// <summary>
        /// Moves the BaseCollectionChanged subscription from the old collection to the new one. It
        /// also raises rowSelected, so the counter text follows a replaced collection.
        /// </summary>
        public ObservableCollection<Articolo> ArticoliSelezionati
        {
            get { return articoliSelezionati; }
            set
            {
                if (articoliSelezionati != null)
                    articoliSelezionati.CollectionChanged -= BaseCollectionChanged;
                articoliSelezionati = value;
                if (articoliSelezionati != null)
                    articoliSelezionati.CollectionChanged += BaseCollectionChanged;
                OnPropertyChanged("ArticoliSelezionati");
                OnPropertyChanged("rowSelected");
            }
        }

        protected Articolo ArticoloSelezionato
        {
            get { return articoloSelezionato; }
            // Unhooking the previous article before hooking the new one means selecting another
            // row stops tracking the earlier row's IsSelected changes.
            set
            {
                if (articoloSelezionato != null)
                {
                    articoloSelezionato.PropertyChanged -= articoloSelezionato_PropertyChanged;
                }
                articoloSelezionato = value;
                if (articoloSelezionato != null)
                {
                    articoloSelezionato.PropertyChanged += articoloSelezionato_PropertyChanged;
                }
            }
        }

        public string rowSelected
        {
            // For example, with three ticked parts this returns the localized "articleSelected"
            // text, a space, and 3. A null or empty selection gives the "noArticleSelected" text.
            get
            {
                if (articoliSelezionati != null && ArticoliSelezionati.Count > 0)
                {
                    return LocRM.GetString("articleSelected") + " " + articoliSelezionati.Count;
                }
                else return LocRM.GetString("noArticleSelected");
            }
        }

        #endregion Public properties

        /// <summary>
        /// rilascia le sottoscrizioni agli eventi
        /// </summary>
        public override void Close()
        {

            // Detaches every handler this view model attached to the selection, the watched row
            // and the query controller, so those objects no longer call back into a closed view
            // model.
            if (articoliSelezionati != null)
                articoliSelezionati.CollectionChanged -= BaseCollectionChanged;

            if (articoloSelezionato != null)
            {
                articoloSelezionato.PropertyChanged -= articoloSelezionato_PropertyChanged;
            }

            if (QueryControllerArticoli != null)
            {
                QueryControllerArticoli.FilteringStarted -= QueryControllerArticoli_FilteringStarted;
                if (QueryControllerArticoli.ColumnFilterData != null)
                {
                    QueryControllerArticoli.ColumnFilterData.FilterChangedEvent -= QueryControllerArticoli_FilteringStarted;
                }
                QueryControllerArticoli.FilteringFinished -= BaseFilteringFinished;
            }

            base.Close();
        }

        public override void DestroyModels()
        {
            // Removal works with a new delegate because delegates with the same target and method
            // compare equal.
            _categMagModel.OnGetElencoCompleted -= new CategMagModel.CategMagEventHandler(_catMagModel_OnGetCategorieCompleted);
            _magazzinoModel.OnGetRicambiInMagazzinoCompleted -= new MagazzinoModel.RicambiInMagazzinoEventHandler(_magazzinoModel_OnGetRicambiInMagazzinoCompleted);

            base.DestroyModels();
        }

        void articoloSelezionato_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsSelected"))
            {
                updateArticoliSelezionati(articoloSelezionato);
            }
        }

        #region IViewModel methods

        public override void InitModels()
        {
            _magazzinoModel = new MagazzinoModel();
            _categMagModel = new CategMagModel();
            // The two completion handlers drive the load chain: categories first, then stock.
            _categMagModel.OnGetElencoCompleted += new CategMagModel.CategMagEventHandler(_catMagModel_OnGetCategorieCompleted);
            _magazzinoModel.OnGetRicambiInMagazzinoCompleted += new MagazzinoModel.RicambiInMagazzinoEventHandler(_magazzinoModel_OnGetRicambiInMagazzinoCompleted);

            AddBaseModel(_magazzinoModel);
            AddBaseModel(_categMagModel);

            base.InitModels();
        }

        /// <summary>
        /// Only the three commands gated by CanChangeCategory are re-evaluated here, because their
        /// state depends on IsBusy.
        /// </summary>
        protected override void RefreshViewModelCommandsConditioned()
        {
            RaiseCanExecuteForCommand(SelectedTreeNodeCommand);
            RaiseCanExecuteForCommand(CheckedRowCommand);
            RaiseCanExecuteForCommand(DoubleClickRowCommand);

        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {

        }

        #endregion IViewModel methods

        #region QueryController properties

        DataGridFilterLibrary.Querying.QueryController queryControllerArticoli;
        public DataGridFilterLibrary.Querying.QueryController QueryControllerArticoli
        {
            get { return queryControllerArticoli; }
            // Moves the BaseFilteringFinished subscription to the new controller, so only the
            // current grid filter reports completion.
            set
            {
                if (queryControllerArticoli != null) queryControllerArticoli.FilteringFinished -= BaseFilteringFinished;
                queryControllerArticoli = value;
                if (queryControllerArticoli != null) queryControllerArticoli.FilteringFinished += BaseFilteringFinished;
                OnPropertyChanged("QueryControllerArticoli");
            }
        }

        public override void Init()
        {
            // IsBusy disables the navigation commands until the category callback clears it.
            IsBusy = true;
            // Starts the load chain. The stock list is requested only from the category completion
            // handler.
            _categMagModel.GetElencoAsync("", "");
            QueryControllerArticoli = new QueryController();
            // Each grid filter start raises CancelEditingModeEvent, so the view can leave any row
            // it is editing.
            QueryControllerArticoli.FilteringStarted += new EventHandler<EventArgs>(QueryControllerArticoli_FilteringStarted);
        }

        void QueryControllerArticoli_FilteringStarted(object sender, EventArgs e)
        {
            if (CancelEditingModeEvent != null)
            {
                CancelEditingModeEvent(this, EventArgs.Empty);
            }
        }

        #endregion QueryController properties

        #region UserControlViewModel methods

        public override string GetLabel()
        {
            return LocRM.GetString("UCTabRicambiInMagazzino");
        }


        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("UCTabRicambiInMagazzino");
        }


        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        #endregion UserControlViewModel methods

        #region Data operation

        protected override void LoadDataFromInput()
        {
            // IsBusy is cleared as soon as Init returns, before the asynchronous category request
            // completes.
            Init();
            IsBusy = false;
        }

        ///richiamato al click su Carica della tolbar orizzontale
        private void OkOperation()
        {
            // The dictionary stays null unless the caller is in Wait state, so other callers close
            // with no result. ToList hands over a copy, not the live collection.
            Dictionary<string, object> dic = null;
            if (CallerState == ViewModelState.Wait)  // richiesta tasto F6-bis per ricerca ercambi in magazzino
            {
                dic = new Dictionary<string, object> { { REF_ARTICOLI_SELECTED, ArticoliSelezionati.ToList() } };
            }

            CloseUserControl(dic);
        }

        // selezione dal dettaglio 
        private void DoubleClickRowOperation(object param)
        {
            // Toggling IsSelected fires the PropertyChanged handler just hooked, provided Articolo
            // raises it for IsSelected. That handler then adds the row to ArticoliSelezionati or
            // removes it.
            if (param != null && param is Articolo)
            {
                ArticoloSelezionato = param as Articolo;
                ArticoloSelezionato.IsSelected = !ArticoloSelezionato.IsSelected;
            }
        }


        private void SelectedTreeNodeOperation(object param)
        {
            // The new list holds the same Articolo instances that received CheckThreshold on load,
            // so their threshold state carries over.
            if (param != null && param is Categoria)
            {
                categoriaSelezionata = (Categoria)param;
                // The code filter repeats the one applied when Articoli was built, so it keeps the
                // same items getListaArticoliFiltered returns.
                ArticoliVisibili = new ObservableCollection<Articolo>(getListaArticoliFiltered().Where(d => !String.IsNullOrEmpty(d.CodiceOE) || !String.IsNullOrEmpty(d.CodiceTelefonicoMivora) || !String.IsNullOrEmpty(d.CodiceAltroFornitore)).ToList());
            }
        }

        /// <summary>
        /// operazioni richiamate dal click in tabella sulla colonna inserimento
        /// </summary>
        /// <param name="param"></param>
        private void CheckedRowOperation(object param)
        {
            // Only hooks the row. The add or remove happens later, when the grid changes its
            // IsSelected.
            if (param != null && param is Articolo)
            {
                ArticoloSelezionato = (Articolo)param;
            }
        }

        #endregion Data operation

        #region Delegate command properties

        public DelegateCommand SelectedTreeNodeCommand { get; set; }
        public DelegateCommand CheckedRowCommand { get; set; }
        public DelegateCommand DoubleClickRowCommand { get; set; }

        #endregion Delegate command properties


        #region Command conditions

        public override bool CanSave
        {
            get
            {
                // Requires at least one ticked part, so OkOperation never copies a null selection
                // through OkCommand.
                return ArticoliSelezionati != null && ArticoliSelezionati.Count > 0;
            }
        }

        public bool CanChangeCategory
        {
            get
            {
                // False while a model call is marked busy, which blocks category changes and row
                // ticking during loading.
                return !IsBusy;
            }
        }

        #endregion Command conditions

        #region Model events handling

        /// <summary>
        /// Al ritorno dalla chiamata asincrona al model, sistemo le categorie perchè nella struttura ricevuta
        /// il root node non ha ne iid nè desc. Vado ad aggiungere un Item per "tutti i ricambi"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="cea"></param>
        private void _catMagModel_OnGetCategorieCompleted(object sender, ObreTo.Utilities.CategMagEventArgs cea)
        {
            ///WCF GetElencoCompleted
            if (cea.Elenco != null && cea.Elenco.Count > 0)
            {
                //Carico il nodo per "Tutti i ricambi"
                Categoria tuttiRicambi = new Categoria()
                {
                    CatCodice = "",
                    CatDesc = LocRM.GetString("AllRicambi")
                };
                // The "all parts" node goes first, ahead of the received categories. When the
                // received list is null or empty, Categorie keeps its previous value.
                List<Categoria> nuoveCategorie = new List<Categoria>();
                nuoveCategorie.Add(tuttiRicambi);
                nuoveCategorie.AddRange(cea.Elenco);
                Categorie = nuoveCategorie;
            }

            //ora carico la lista di articoli in magazzino
            _magazzinoModel.GetRicambiInMagazzinoAsync();
            // IsBusy is cleared once the stock request is sent, not when the stock list arrives.
            IsBusy = false;
        }


        /// <summary>
        /// Risultato della chiamata asincrona del model per la lista dei ricambi in magazzino. Salvo 
        /// la lista dei prodotti ottenuta, applico il filtro x categoria e lo salvo in ArticoliVisibli
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ae"></param>
        private void _magazzinoModel_OnGetRicambiInMagazzinoCompleted(object sender, ObreTo.Utilities.RicambiInMagazzinoEventArgs ae)
        {
            // The filter-change handler is detached while the collections are replaced and
            // reattached at the end. Notifications raised during the swap therefore do not reach
            // CancelEditingModeEvent.
            if (QueryControllerArticoli != null && QueryControllerArticoli.ColumnFilterData != null)
            {
                QueryControllerArticoli.ColumnFilterData.FilterChangedEvent -= QueryControllerArticoli_FilteringStarted;
            }
            //imposto la lista dei prodotti disponibili in magazzino.
            Articoli = new ObservableCollection<Articolo>(ae.Elenco.Where(d => !String.IsNullOrEmpty(d.CodiceOE) || !String.IsNullOrEmpty(d.CodiceTelefonicoMivora) || !String.IsNullOrEmpty(d.CodiceAltroFornitore)).ToList());
            // The initial view shows every non-obsolete part, whatever category node is currently
            // selected.
            ArticoliVisibili = new ObservableCollection<Articolo>(Articoli.Where(a => (!a.IsObsoleto)).ToList());
            foreach (Articolo art in ArticoliVisibili)
            {
                art.SogliaMinimaText = LocRM.GetString("SogliaMinimaMessaggio");
                // Each visible part is checked against the current user's minimum stock threshold,
                // with the localized warning text set first.
                art.CheckThreshold(Session.Instance.CurrentUser.SogliaMinimaRicambi);
            }
            if (QueryControllerArticoli != null && QueryControllerArticoli.ColumnFilterData != null)
            {
                QueryControllerArticoli.ColumnFilterData.FilterChangedEvent += new EventHandler<EventArgs>(QueryControllerArticoli_FilteringStarted);
            }
        }
        #endregion Model events handling

        #region Aux methods

        /// <summary>
        /// update list of selected items
        /// </summary>
        /// <param name="_articolo">The changed item</param>
        private void updateArticoliSelezionati(Articolo _articolo)
        {
            // A null article skips the list update, but rowSelected and the commands are still
            // refreshed.
            if (_articolo != null)
            {
                if (ArticoliSelezionati == null)
                {
                    ArticoliSelezionati = new ObservableCollection<Articolo>();
                }
                if (_articolo.IsSelected)
                {
                    // The Contains checks keep the list free of duplicates, so toggling the same
                    // row twice leaves one entry or none.
                    if (!ArticoliSelezionati.Contains(_articolo))
                    {
                        ArticoliSelezionati.Add(_articolo);
                    }
                }
                else
                {
                    if (ArticoliSelezionati.Contains(_articolo))
                    {
                        ArticoliSelezionati.Remove(_articolo);
                    }
                }
            }
            OnPropertyChanged("rowSelected");
            // Refreshing is needed because CanSave depends on the selection count just changed.
            RefreshDelegateCommand();
        }

        private IEnumerable<Articolo> getListaArticoliFiltered()
        {

            var listaFinale = new List<Articolo>();
            // Before the stock list arrives, every category yields an empty list.
            if (articoli == null) return listaFinale;

            // A null category, or one with IdCatMag below 1, shows all non-obsolete parts.
            // Otherwise, with IdCatMag 5 for example, only non-obsolete parts whose
            // CategoriaArt.IdCatMag is 5 are kept, and parts with no CategoriaArt are dropped.
            if (categoriaSelezionata == null || categoriaSelezionata.IdCatMag < 1)
            {
                //lista Tutti i ricambi
                listaFinale = articoli
                    .Where(a => (!a.IsObsoleto))
                    .ToList();

            }
            else if (categoriaSelezionata != null)
            {
                //qualsiasi altra categoria
                listaFinale = articoli
                    .Where(a => (a.CategoriaArt != null && categoriaSelezionata.IdCatMag == a.CategoriaArt.IdCatMag && !a.IsObsoleto))
                    .ToList();
            }
            return listaFinale;

        }
        #endregion Aux methods
    }
}
