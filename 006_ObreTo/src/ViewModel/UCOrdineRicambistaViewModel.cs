/*
 * Drives an order screen for parts taken from an issued document. It reads the document from the
 * input arguments, asks the model for the order state of the eligible detail lines, and shows them
 * as selectable articles. Model results arrive as events and are handed to the UI dispatcher
 * before the view model changes. IsBusy is set before each model request and cleared when its
 * result is handled. After the user confirms, sending builds an order from the document, the
 * current user's workshop data and the selected articles.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;


using System.Collections.Specialized;
using ObreTo.Model;
using Mivora.Common.CommonObject;
using ObreTo.Control;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.Command;
using System.Diagnostics;
namespace ObreTo.ViewModel
{
    public class UCOrdineRicambistaViewModel : UserControlAbstractViewModel
    {
        public const String MODULE_CODE = "mnuOrdineRicambista";

        /// <summary>
        /// Key under which the caller passes the document in InputArguments.
        /// </summary>
        public const String REF_DOC_ORDINE = "artOrdini";
        public const String REF_ARTICOLI_SELECTED = "artSelezionati";

        /// <summary>
        /// Typed view of the stored document, or null when none is loaded; the cast assumes the
        /// stored document is a DocumentoEmesso.
        /// </summary>
        private DocumentoEmesso Documento
        {
            get { return docOrdine != null ? (DocumentoEmesso)docOrdine : null; }
        }

        MivoraOrderModel _mivoraOrderModel;


        ObservableCollectionWithItemNotify<MivoraArticolo> articoli;
        private AbstractDocumento docOrdine;
        private string note;

        public DelegateCommand SendOrderCommand { get; set; }

        public DelegateCommand CancelOrderCommand { get; set; }

        public string bdNote
        {
            get
            {
                return note;
            }
            set
            {
                note = value;
                OnPropertyChanged("bdNote");
            }
        }

        public UCOrdineRicambistaViewModel()
        {

            InitModels();
            // aggiunta dei bindingcommand
            SendOrderCommand = new DelegateCommand(SendOrderOperation, o => CanSendOrder);
            CancelOrderCommand = new DelegateCommand(CancelOrderOperation, o => CanCancelOrder);


        }

        protected override void RefreshViewModelCommandsConditioned()
        {
            RaiseCanExecuteForCommand(SendOrderCommand);
            RaiseCanExecuteForCommand(CancelOrderCommand);
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {

        }

        public override void InitModels()
        {
            _mivoraOrderModel = new MivoraOrderModel();
            // Both completion handlers are attached before the model is registered with the base;
            // DestroyModels removes the same two handlers.
            _mivoraOrderModel.SendOrderCompletedEvent += new EventHandler(_mivoraOrderModel_SendOrderCompletedEvent);
            _mivoraOrderModel.CompletedOrderQuantityForArticlesCompletedEvent += new EventHandler(_mivoraOrderModel_CompletedOrderQuantityForArticlesCompletedEvent);
            AddBaseModel(_mivoraOrderModel);

            base.InitModels();
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        public override void Close()
        {

            if (articoli != null)
            {
                // The handler is removed before the clear, so clearing a closing view does not
                // trigger another refresh of the send command.
                articoli.CollectionChanged -= articoli_CollectionChanged;
                if (articoli.Any()) articoli.Clear();
            }

            base.Close();
        }

        /// <summary>
        /// Distrugge tutti i factory dei model registrati
        /// </summary>
        public override void DestroyModels()
        {
            _mivoraOrderModel.SendOrderCompletedEvent -= _mivoraOrderModel_SendOrderCompletedEvent;
            _mivoraOrderModel.CompletedOrderQuantityForArticlesCompletedEvent -= _mivoraOrderModel_CompletedOrderQuantityForArticlesCompletedEvent;
            base.DestroyModels();
        }

        public bool CanSendOrder
        {
            // At least one article must be selected with a quantity above zero; one selected line
            // at 0 and an unselected line at 3 keep the command disabled.
            get { return !IsBusy && IsEnableOrdineRicambista && articoli != null && articoli.Any(b => b.IsSelected && b.QuantitaOrdinata > 0); }
        }

        public bool CanCancelOrder
        {
            get { return !IsBusy && IsEnableOrdineRicambista; }
        }

        public ObservableCollectionWithItemNotify<MivoraArticolo> Articoli
        {
            get { return articoli; }
            set
            {
                // Moves the change handler from the old collection to the new one, so only the
                // collection now shown refreshes the send command.
                if (articoli != null) articoli.CollectionChanged -= articoli_CollectionChanged;
                articoli = value;
                if (articoli != null) articoli.CollectionChanged += articoli_CollectionChanged;

                OnPropertyChanged("Articoli");
            }
        }

        private void articoli_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RaiseCanExecuteForCommand(SendOrderCommand);
        }

        protected override void LoadDataFromInput()
        {
            // Reset first so that a call without arguments keeps no document from an earlier load;
            // in that case Init is skipped and the article list stays as it was.
            docOrdine = null;
            if (InputArguments == null) return;


            if (InputArguments.ContainsKey(REF_DOC_ORDINE))
            {
                docOrdine = (AbstractDocumento)InputArguments[REF_DOC_ORDINE];
            }

            Init();

        }

        public override void Init()
        {
            // A request is made only when some detail has a non-blank CodiceGriglia. The model
            // then receives only those lines whose associated article has AzCode "RH", wrapped as
            // MivoraArticolo, along with the document's DocPrevNum. IsBusy stays set until
            // PopulateArticles runs.
            if (docOrdine != null && docOrdine.Dettagli != null && docOrdine.Dettagli.Any(a => !string.IsNullOrWhiteSpace(a.CodiceGriglia)))
            {
                IsBusy = true;
                _mivoraOrderModel.CompletedOrderQuantityForArticles(docOrdine.Dettagli.Where(b => !string.IsNullOrWhiteSpace(b.CodiceGriglia) && b.ArticoloAssociato.AzCode != null && b.ArticoloAssociato.AzCode.Equals("RH")).Select(a => new MivoraArticolo(a)).ToArray(), Documento.DocPrevNum);
            }

        }

        public override string GetLabel()
        {
            return LocRM.GetString("UCOrdineRicambista");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("UCOrdineRicambista");
        }

        public bool CanChangeCategory
        {
            get { return !IsBusy; }
        }

        public bool IsEnableOrdineRicambista
        {
            get
            {
                // All five conditions must hold: a loaded document in state Emesso, an active
                // workshop licence, a Mivora or truck profile, and the user's ordering flag.
                return
                    docOrdine != null &&
                    docOrdine.StatoEnum == StatoAbstractDocumento.Emesso &&
                    Session.Instance.CurrentUser.StatoLicenzaOfficinaEnum == LicenceState.Attiva &&
                    (IsMivoraProfile || IsTruckProfile) &&
                    Session.Instance.CurrentUser.OrdineRicambistaEnabled;
            }
        }

        private void SendOrderOperation(object o)
        {
            // Only an issued document can be sent; for any other document the command does
            // nothing. IsBusy is set inside the confirmation callback, before SendOrder, so
            // CanSendOrder and CanCancelOrder report false while the send is pending.
            if (docOrdine is DocumentoEmesso)
            {
                DialogService.Show(LocRM.GetString("sendOrder"), LocRM.GetString("sendOrderQuestion"), MessageBoxButton.YesNo, MessageBoxImage.Question, result =>
                 {

                     if (result.Equals(MessageBoxResult.Yes))
                     {
                         IsBusy = true;
                         SendOrder();
                     }
                 });

            }
        }

        private void CancelOrderOperation(object o)
        {
            DialogService.Show(LocRM.GetString("sendOrder"), LocRM.GetString("cancelOrderQuestion"), MessageBoxButton.YesNo, MessageBoxImage.Question, result =>
            {
                if (result.Equals(MessageBoxResult.Yes))
                {
                    // The busy flag is cleared before closing, so nothing is left blocked after
                    // the user confirms the cancel.
                    IsBusy = false;
                    CloseUserControl(null);
                }
            });
        }


        private void SendOrder()
        {
            DocumentoEmesso documento = (DocumentoEmesso)docOrdine;

            // A non-blank note is wrapped in hash signs, so "urgent" becomes "#urgent#"; a null or
            // blank note is sent as an empty string.
            MivoraOrdine o = new MivoraOrdine()
            {
                CodiceOfficina = Session.Instance.CurrentUser.CodiceOfficina,
                CodicePreventivo = documento.DocPrevNum,
                InfoCarDescription = docOrdine.MarcaModelloVersione,
                PIvaOfficina = Session.Instance.CurrentUser.Piva,
                RagioneSocialeOfficina = Session.Instance.CurrentUser.RagioneSociale,
                Targa = docOrdine.Targa,
                Telaio = docOrdine.Telaio,
                Note = String.IsNullOrWhiteSpace(bdNote) ? String.Empty : "#" + bdNote + "#"
            };
            // Any exception while walking the vehicle chain, such as a null link, sets brand,
            // model and version all to 0 and logs the error, so the order is still sent.
            try
            {
                o.Marca = docOrdine.Veicolo.Veicolo.Versione.IdMarca;
                o.Modello = docOrdine.Veicolo.Veicolo.Versione.IdModello;
                o.Versione = docOrdine.Veicolo.Veicolo.Versione.IdVersione;
            }
            catch (Exception exc)
            {
                o.Marca = 0;
                o.Modello = 0;
                o.Versione = 0;
                Session.Instance.GoLog.Trace(this, exc);
            }

            // Each selected article is sent whatever its quantity. With none selected, no request
            // is made and IsBusy is cleared here, because no completion event will follow.
            if (articoli != null && articoli.Any(b => b.IsSelected))
            {
                o.Articoli = articoli.Where(c => c.IsSelected).ToArray();
                _mivoraOrderModel.SendOrder(o);
            }
            else
            {
                IsBusy = false;
            }
        }


        /// <summary>
        /// Evento generato dal completamento del model
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _mivoraOrderModel_SendOrderCompletedEvent(object sender, EventArgs e)
        {

            // The sender carries the send result, which is passed to showMessage on the dispatcher
            // thread at Send priority.
            Dispatcher.BeginInvoke(new GenericEventHandler(showMessage), System.Windows.Threading.DispatcherPriority.Send, new object[] { sender });
        }

        /// <summary>
        /// Evento generato dal completamento del model
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _mivoraOrderModel_CompletedOrderQuantityForArticlesCompletedEvent(object sender, EventArgs e)
        {

            // Here the sender carries the MivoraArticolo array, which PopulateArticles receives on
            // the dispatcher thread.
            Dispatcher.BeginInvoke(new GenericEventHandler(PopulateArticles), System.Windows.Threading.DispatcherPriority.Send, new object[] { sender });
        }

        private void PopulateArticles(object obj)
        {

            // A null result returns without touching the list or the busy flag.
            if (obj == null) return;
            MivoraArticolo[] ret = (MivoraArticolo[])obj;

            // Quantita ordinata = quantita richiesta nel preventivo - quantita gia ordinata in precedenza
            foreach (var article in ret)
            {
                // With 5 requested and 2 already ordered, 3 remain to order. If 5 or more were
                // already ordered, the quantity becomes 0 and the line is deselected, so it cannot
                // satisfy CanSendOrder.
                if (article.QuantitaOrdinataPrec >= article.QuantitaOrdinata)
                {
                    article.IsSelected = false;
                    article.QuantitaOrdinata = 0;
                }
                else
                {
                    article.QuantitaOrdinata -= article.QuantitaOrdinataPrec;
                }
            }
            // Assigning through the property rewires the change handler. IsVisibleQtaOrdinataPrec
            // is raised by hand because its value is computed from Articoli.
            Articoli = new ObservableCollectionWithItemNotify<MivoraArticolo>(ret);
            OnPropertyChanged("IsVisibleQtaOrdinataPrec");
            IsBusy = false;

        }

        public bool IsVisibleQtaOrdinataPrec
        {
            get
            {
                // True when the earlier ordered quantities sum above zero; lines with 0 and 2 give
                // 2, which makes it visible.
                return Articoli != null && Articoli.Sum(a => a.QuantitaOrdinataPrec) > 0;
            }
        }

        private void showMessage(object o)
        {
            IsBusy = false;
            // Only a boxed true counts as success, and it closes the control once the user
            // dismisses the message. False, null or any other value shows the failure message and
            // keeps the screen open.
            if (o is Boolean && (Boolean)o)
            {
                DialogService.Show(LocRM.GetString("sendOrder"), LocRM.GetString("sendOrderOK"), MessageBoxButton.OK, MessageBoxImage.Information,
                    result =>
                    {
                        CloseUserControl(null);
                    });
            }
            else
            {

                DialogService.Show(LocRM.GetString("sendOrder"), LocRM.GetString("sendOrderKO"), MessageBoxButton.OK, MessageBoxImage.Exclamation,
                                  result =>
                                  {

                                  });
            }
        }
    }
}
