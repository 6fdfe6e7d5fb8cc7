/*
 * Edits a direct document made out to a customer, reusing the work-sheet view model it derives
 * from but with no real vehicle or job. InitModels adds a registry model, and Init uses it to load
 * the active customers before running the base initialisation. The document stores its customer
 * only through its VeicoloCliente, so choosing a customer wraps it in a placeholder link and
 * copies its business name. Reading it back maps the stored customer onto the matching instance in
 * the loaded list. Free rows are allowed only on a new document that has a business name, and
 * invoice and receipt availability come from the direct-document checks.
 */
using System.Collections.Generic;
using System.Linq;
using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Utilities;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Documento diretto: documento emesso intestato a un cliente, senza veicolo né lavorazione
    /// </summary>
    public class UCFatturaDirettaViewModel : UCFoglioLavoroViewModel
    {
        /// <summary>
        /// "new" hides the base constant, so the label, nav-bar text and module code here all use
        /// the direct-document key.
        /// </summary>
        public new const string MODULE_CODE = "mnuDocDiretto";

        #region Fields
        private AnagraficaModel _anagraficaModel;
        private List<Anagrafica> clientiList;
        #endregion

        public override void InitModels()
        {
            // Created and registered here so that Init can use it to load the customers.
            _anagraficaModel = new AnagraficaModel();
            AddBaseModel(_anagraficaModel);
            base.InitModels();
        }

        public override void Init()
        {
            // Only active customers are offered; the list is filled before base.Init runs.
            bdClientiList = _anagraficaModel.GetListAnagAttive(AnagraficaModel.ANAGRAFICHE_CLIENTI);
            base.Init();
        }

        #region Properties
        public List<Anagrafica> bdClientiList
        {
            get { return clientiList; }
            set
            {
                clientiList = value;
                OnPropertyChanged("bdClientiList");
            }
        }

        /// <summary>
        /// Cliente intestatario del documento
        /// </summary>
        public Anagrafica bdClienteSel
        {
            get
            {
                // The customer is reached through the document's vehicle link; with no link it is
                // null.
                Anagrafica cliente = PartiDiDocumentoInComune.Veicolo != null ? PartiDiDocumentoInComune.Veicolo.Cliente : null;
                // Example: if the document's customer has Id 12 and the list holds an entry with
                // Id 12, that list instance is returned so the selector matches it; if no entry
                // matches, the stored object is returned, so the selection is not lost.
                return cliente != null && clientiList != null ? clientiList.FirstOrDefault(c => c.Id == cliente.Id) ?? cliente : cliente;
            }
            set
            {
                // Builds a placeholder link with Id int.MinValue, the chosen customer and an empty
                // Veicolo; a null choice clears both the link and the business name.
                PartiDiDocumentoInComune.Veicolo = value != null ? new VeicoloCliente { Id = int.MinValue, Cliente = value, Veicolo = new Veicolo() } : null;
                PartiDiDocumentoInComune.RagioneSociale = value != null ? value.RagioneSociale : null;
                OnPropertyChanged("bdClienteSel");
                // Marks the document as changed and re-evaluates commands, since CanAddLibero
                // depends on the business name set just above.
                IsChanged = true;
                RefreshDelegateCommand();
            }
        }
        #endregion

        #region Overrides
        public override string GetLabel()
        {
            LabelHeaderTabItem = LocRM.GetString(MODULE_CODE);
            return LabelHeaderTabItem;
        }

        public override void SetLabelNavBar()
        {
            // The document code is appended only when the shared parts exist.
            LabelNavBar = LocRM.GetString(MODULE_CODE) + (PartiDiDocumentoInComune != null ? " " + PartiDiDocumentoInComune.Codice : string.Empty);
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        /// <summary>
        /// Righe libere aggiungibili al documento nuovo del cliente, senza targa né km
        /// </summary>
        protected override bool CanAddLibero
        {
            get
            {
                // Needs write or update rights, no pending work, a document still in the Nuovo
                // state, and a non-empty business name, which bdClienteSel fills when a customer
                // is chosen.
                return (UserCanWrite || UserCanUpdate) && !IsBusy && PartiDiDocumentoInComune != null
                    && PartiDiDocumentoInComune.StatoEnum == StatoAbstractDocumento.Nuovo
                    && !string.IsNullOrEmpty(PartiDiDocumentoInComune.RagioneSociale);
            }
        }

        protected override bool CanFattura
        {
            get { return CanFatturaDiretta; }
        }

        protected override bool CanRicevutaFiscale
        {
            get { return CanRicevutaFiscaleDiretta; }
        }
        #endregion
    }
}
