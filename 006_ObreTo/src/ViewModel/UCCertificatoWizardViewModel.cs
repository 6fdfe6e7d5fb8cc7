/*
 * Holds a vehicle conformity certificate whose marks on the vehicle image are kept by the view in
 * PointsLine. LoadDataFromInput takes the plate, send date and certificate Id from the input
 * arguments, and Init loads an existing certificate and hands the coordinates of its type L
 * details to the view through OnGetCertificatoPointsCompleted. Saving rewrites the details from
 * PointsLine, inserts or updates the certificate, then raises SaveImageAndClose so the view stores
 * the image. ReturnToDocument finally closes the card and returns the certificate Id.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Utilities;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Certificato di conformità del veicolo del documento: i punti segnati sull'immagine del veicolo,
    /// salvati come dettagli del certificato e come immagine
    /// </summary>
    public class UCCertificatoWizardViewModel : UserControlAbstractViewModel
    {
        public const string MODULE_CODE = "";
        public const string REF_TARGA = "targa";
        /// <summary>
        /// Input key for the certificate Id and also the key under which ReturnToDocument returns
        /// it.
        /// </summary>
        public const string REF_ID_CERTIFICATO = "id_certificato";
        public const string REF_DATA_INVIO = "data_invio";

        #region Events
        public delegate void CertificatoPointsEventHandler(CertificatoConformitaPointsEventArgs ccpea);

        /// <summary>
        /// Punti del certificato caricato, da disegnare
        /// </summary>
        public event CertificatoPointsEventHandler OnGetCertificatoPointsCompleted;

        /// <summary>
        /// Certificato salvato: la view salva l'immagine del veicolo con i punti
        /// </summary>
        public event EventHandler SaveImageAndClose;
        #endregion

        #region Fields
        private CertificatoModel _certificatoModel;
        private Certificato certificato = new Certificato();
        /// <summary>
        /// Ids of the details read by Init, passed to UpdateCertificato together with the rebuilt
        /// details.
        /// </summary>
        private List<int> idDettagliCaricati = new List<int>();
        #endregion

        public UCCertificatoWizardViewModel()
        {
            InitModels();
            OkCommand = new DelegateCommand(o => SaveOperation(), o => CanSave);
        }

        #region Properties
        public Certificato Certificato
        {
            get { return certificato; }
            set
            {
                certificato = value;
                OnPropertyChanged("Certificato");
            }
        }

        /// <summary>
        /// Croci segnate sull'immagine del veicolo
        /// </summary>
        public ObservableCollection<Cross> PointsLine { get; set; }

        public override bool CanSave
        {
            // PointsLine is null until Init runs, so saving stays disabled before loading.
            get { return base.CanSave && PointsLine != null; }
        }
        #endregion

        #region Base Implementation
        public override void InitModels()
        {
            _certificatoModel = new CertificatoModel();
            AddBaseModel(_certificatoModel);
            base.InitModels();
        }

        protected override void LoadDataFromInput()
        {
            if (InputArguments.ContainsKey(REF_TARGA)) certificato.Targa = InputArguments[REF_TARGA] as string;
            // The casts need a DateTime and an int under these keys; a missing key leaves the
            // default value.
            if (InputArguments.ContainsKey(REF_DATA_INVIO)) certificato.DataInvio = (DateTime)InputArguments[REF_DATA_INVIO];
            if (InputArguments.ContainsKey(REF_ID_CERTIFICATO)) certificato.Id = (int)InputArguments[REF_ID_CERTIFICATO];
            Init();
        }

        /// <summary>
        /// Carica il certificato e passa alla view i suoi punti
        /// </summary>
        public override void Init()
        {
            PointsLine = new ObservableCollection<Cross>();
            // A new certificate (Id 0 or less) has no points to load, and no points event is
            // raised.
            if (certificato.Id <= 0) return;

            Certificato letto = _certificatoModel.GetCertificato(certificato.Id);
            // When the read returns null the certificate built from the input is kept, and its
            // Dettagli may be null, hence the empty fallback below.
            if (letto != null) Certificato = letto;
            var dettagli = certificato.Dettagli ?? new List<DettaglioCertificato>();
            idDettagliCaricati = dettagli.Select(d => d.Id).ToList();
            // Only details of type L become points.
            var punti = dettagli.Where(d => d.Tipo == TipoDettaglioCertificato.L.ToString()).Select(d => new Point(d.X, d.Y)).ToList();
            // Queued at Loaded priority, so the handler runs after the dispatcher's loading work,
            // when the view can draw the points.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (OnGetCertificatoPointsCompleted != null) OnGetCertificatoPointsCompleted(new CertificatoConformitaPointsEventArgs(punti));
            }), DispatcherPriority.Loaded);
        }

        public override string GetLabel()
        {
            return LocRM.GetString("CertificatoConformit");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = GetLabel();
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

        #region Salvataggio
        /// <summary>
        /// Salva il certificato con i punti segnati e chiede alla view di salvarne l'immagine
        /// </summary>
        private void SaveOperation()
        {
            // Details are rebuilt from every cross on each save, all with type L and the cross's
            // point coordinates.
            certificato.Dettagli = PointsLine.Select(c => new DettaglioCertificato { Tipo = TipoDettaglioCertificato.L.ToString(), X = c.p.X, Y = c.p.Y }).ToList();
            Certificato salvato = certificato.Id > 0
                ? _certificatoModel.UpdateCertificato(certificato, idDettagliCaricati.ToArray())
                : _certificatoModel.InsertCertificato(certificato);
            if (salvato == null)
            {
                ShowMessage(LocRM.GetString("ERR_DB_NOCHANGE"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            Certificato = salvato;
            // The card stays busy until ReturnToDocument runs after the image has been sent.
            IsBusy = true;
            if (SaveImageAndClose != null) SaveImageAndClose(this, EventArgs.Empty);
        }

        /// <summary>
        /// Aperto in sola consultazione (Filtered): terminato il disegno dei punti salva l'immagine e chiude
        /// </summary>
        public void AutoCloseIfFiltered()
        {
            // Acts only in Filtered state; in other states the image is saved only after an
            // explicit save.
            if (State == ViewModelState.Filtered && SaveImageAndClose != null) SaveImageAndClose(this, EventArgs.Empty);
        }

        /// <summary>
        /// Immagine inviata al server
        /// </summary>
        public void _certificatoModel_SendImageCompletedEvent(object sender, EventArgs e)
        {
            // The sender is passed on, but ReturnToDocument does not use it.
            ReturnToDocument(sender);
        }

        /// <summary>
        /// Torna al documento con il certificato
        /// </summary>
        public void ReturnToDocument(object o)
        {
            IsBusy = false;
            CloseUserControl(new Dictionary<string, object> { { REF_ID_CERTIFICATO, certificato.Id } });
        }
        #endregion
    }
}
