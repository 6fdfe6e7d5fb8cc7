using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Classe ViewModel di UCStampa. Il programma utilizza un modello di nomenclatura degli oggetti.
    ///     ags -> Variabile d'ambiente del programma
    ///     bd  -> Varibile di BL da associare al campo della pagina
    ///     bdc -> Proprietà d'utility utilizzata nel codice
    ///     cmd -> Comando del pulsante
    ///     lbl -> Label della pagina
    ///     txt -> Testo in apprendimento
    /// </summary>
    public class UCStampaViewModel : AbstractFatturaElettronicaViewModel
    {
        #region Reference Passed

        public const string REF_DOCUMENTO = "documentoXStampa";
        public const string REF_IVA_LIST = "ivaList";
        public const string REF_STATO_DESTINATION_DOCUMENTO = "statoDocumentoDopoStampa";

        public const string REF_IS_DOCUMENTO_ELETTRONICO = "REF_IS_DOCUMENTO_ELETTRONICO";
        public const string REF_TIPO_DOCUMENTO_ELETTRONICO = "REF_TIPO_DOCUMENTO_ELETTRONICO";
        public const string REF_B2B_PEC = "REF_B2B_PEC";
        public const string REF_B2B_COD_DESTINATARIO = "REF_B2B_COD_DESTINATARIO";
        public const string REF_IS_VENDITA = "REF_IS_VENDITA";

        public const string REF_RESULT_DOCUMENTO = "statoDocumentoResult";
        public const string REF_DELETE_TYPE_DOCUMENTO = "deleteDocumentoResult";
        public const string REF_CANCEL_PRINT = "cancelPrintOperation";
        public const string REF_INTESTATARIO = "REF_INTESTATARIO";
        public const string REF_IBAN_INTESTATARIO = "REF_IBAN_INTESTATARIO";
        public const string REF_IBAN_OFFICINA = "REF_IBAN_OFFICINA";
        public const string REF_SHOW_INTEST_OFFICINA = "REF_SHOW_INTEST_OFFICINA";
        public const string REF_NC_DETTAGLI_SELEZIONATI = "REF_NC_DETTAGLI_SELEZIONATI";
        public const string REF_NUMERAZIONE_DELETED_USED = "REF_NUMERAZIONE_DELETED_USED";
        public const string REF_DATA_DOCUMENT = "REF_DATA_DOCUMENT";
        public const string REF_CORR_RIC_NP = "REF_CORR_RIC_NP";
        public const string REF_INCLUDI_MO_IN_NC = "REF_INCLUDI_MO_IN_NC";
        public const string REF_INCLUDI_MC_IN_NC = "REF_INCLUDI_MC_IN_NC";
        public const string REF_INCLUDI_ARROTON_IN_NC = "REF_INCLUDI_ARR_IN_NC";

        public const string REF_ARROTONDAMENTO = "REF_ARROTONDAMENTO";
        public const string REF_IVA_ARROTONDAMENTO = "REF_IVA_ARROTONDAMENTO";
        public const string REF_IS_PAIDINVOICE = "REF_IS_PAIDINVOICE";
        public const string REF_APPLICA_SPLIT_PAYMENT = "REF_APPLICA_SPLIT_PAYMENT";

        public const string REF_DETTAGLI_FATTURA_PA = "REF_DETTAGLI_FATTURA_PA";
        public const string REF_DETTAGLI_FATTURA_ELETTRONICA = "REF_DETTAGLI_FATTURA_ELETTRONICA";
        public const string REF_DETTAGLI_FATTURA_RITENUTA_ACCONTO = "REF_DETTAGLI_FATTURA_RITENUTA_ACCONTO";
        public const string REF_DETTAGLI_CE = "REF_DETTAGLI_CE";

        public const string REF_IS_DOCUMENTO_TRASPORTO = "REF_IS_DOCUMENTO_TRASPORTO";
        public const string REF_IS2UPGRADE = "is2Upgrade";

        #endregion

        #region Models

        private readonly RdlcUtils ivaUtils = new RdlcUtils();
        private bool isDocumentoTrasporto;
        private DocumentoTrasporto documentoTrasporto;
        private StatoAbstractDocumento destinationStatoDocumento;
        private bool isVendita;

        // variabile di stato
        private bool isDocElettronico;
        private byte tipoDocElettronico;

        private bool useSplitPayment;
        private DocumentoEmesso documento;

        #endregion
        #region Models

        private Pair codiceFatturaDeleted;

        private NumerazioniModel numerazioniModel;
        private AnagraficaModel anagraficaModel;
        private HeaderModel _headerModel;
        private SalvaDatiPAModel salvaDatiPAModel;
        private DocumentiModel documentiModel;

        private readonly List<StatoAbstractDocumento> listForEnableArrotonda = new List<StatoAbstractDocumento>
        {
            StatoAbstractDocumento.LavorazioneEseguita,
            StatoAbstractDocumento.InCreazione,
            StatoAbstractDocumento.RicevutaFiscaleNonPagata
        };

        #endregion

        #region Commands

        public DelegateCommand DeleteLavorazioneCommand { get; set; }
        public DelegateCommand DeleteFatturaCommand { get; set; }
        public DelegateCommand DeleteRicevutaFiscaleCommand { get; set; }
        public DelegateCommand DeleteNotaCreditoCommand { get; set; }
        public DelegateCommand DeleteDdtCommand { get; set; }
        public DelegateCommand SvuotaNumDeletedCommand { get; set; }
        public DelegateCommand StampaCommand { get; set; }
        public DelegateCommand CancelCommand { get; set; }
        public DelegateCommand CheckedRowCommand { get; set; }
        public DelegateCommand DoubleClickRowCommand { get; set; }
        public DelegateCommand AddDettaglioLiberoNCCommand { get; set; }
        public DelegateCommand RemoveDettaglioLiberoNCCommand { get; set; }
        public DelegateCommand LostFocusCommand { get; set; }
        public DelegateCommand ArrotondaCommand { get; set; }
        public DelegateCommand AnnullaArrotondamentoCommand { get; set; }

        #endregion

        #region Dettagli Selezionati

        private DettaglioDocumentoDataGrid dettaglioLiberoNC;
        private decimal importoDettaglioLiberoNC;
        private bool isEnabledDettaglioLiberoNC = true;

        public DettaglioDocumentoDataGrid DettaglioLiberoNC
        {
            get { return dettaglioLiberoNC; }
            set {
                if (dettaglioLiberoNC != null)
                {
                    dettaglioLiberoNC.PropertyChanged -= dettaglioLiberoNC_PropertyChanged;
                }
                dettaglioLiberoNC = value;
                if (dettaglioLiberoNC != null)
                {
                    dettaglioLiberoNC.PropertyChanged += dettaglioLiberoNC_PropertyChanged;
                }
            }
        }

        void dettaglioLiberoNC_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("ClsIvaArt"))
            {
                calcolaImponibile();
            }
        }

        public Decimal ImportoDettaglioLiberoNC
        {
            get { return importoDettaglioLiberoNC; }
            set {
                importoDettaglioLiberoNC = value;
                OnPropertyChanged("ImportoDettaglioLiberoNC");
                calcolaImponibile();
            }
        }

        private void calcolaImponibile()
        {
            if (dettaglioLiberoNC.ClsIvaArt != null && importoDettaglioLiberoNC > 0)
            {
                decimal imponibileScorporato = Math.Round(100 * importoDettaglioLiberoNC / (100 + dettaglioLiberoNC.ClsIvaArt.IvaPerc), 2, MidpointRounding.AwayFromZero);
                decimal approssimazioneSuIva = importoDettaglioLiberoNC - Math.Round(imponibileScorporato * (1 + dettaglioLiberoNC.ClsIvaArt.IvaPerc / 100), 2, MidpointRounding.AwayFromZero);
                if (approssimazioneSuIva != 0)
                {
                    DettaglioLiberoNC.ApprossimazioneSuIva = approssimazioneSuIva;
                } else
                {
                    DettaglioLiberoNC.ApprossimazioneSuIva = 0;
                }

                DettaglioLiberoNC.PrezArt = imponibileScorporato;
            } else
            {
                DettaglioLiberoNC.PrezArt = 0;
            }

            RefreshViewModelCommandsConditioned();
        }

        public Boolean IsEnabledDettaglioLiberoNC
        {
            get { return isEnabledDettaglioLiberoNC; }
            set {
                isEnabledDettaglioLiberoNC = value;
                OnPropertyChanged("IsEnabledDettaglioLiberoNC");
            }
        }

        #endregion

        #region Companies

        public string bdCodiceLavorazione
        {
            get { return documento != null ? documento.DocLavEsegNum : ""; }
        }

        public string bdDataLavorazione
        {
            get
            {
                return documento != null && documento.DocLavEsegData > DateTime.MinValue
                    ? documento.DocLavEsegData.ToString("dd/MM/yyyy")
                    : "";
            }
        }

        public bool IsVisibleDeleteLavorazione
        {
            get { return !string.IsNullOrWhiteSpace(bdCodiceLavorazione); }
        }

        public string bdCodiceFattura
        {
            get { return documento != null ? documento.DocFattNum : ""; }
        }

        public string bdDataFattura
        {
            get
            {
                return documento != null && documento.DocFattData > DateTime.MinValue
                    ? documento.DocFattData.ToString("dd/MM/yyyy")
                    : "";
            }
        }

        public bool IsVisibleDeleteFattura
        {
            get { return !string.IsNullOrWhiteSpace(bdCodiceFattura); }
        }

        public override bool IsVisibleEsportaFatturaElettronica
        {
            get { return IsDocElettronico && !string.IsNullOrWhiteSpace(this.bdCodiceFattura); }
        }

        public override bool IsVisibleEsportaScontrino
        {
            get { return !string.IsNullOrWhiteSpace(this.bdCodiceRicevutaFiscale); }
        }

        public override bool IsVisibleEsportaScontrinoNC
        {
            get { return !string.IsNullOrWhiteSpace(this.bdCodiceRicevutaFiscale) && !string.IsNullOrWhiteSpace(this.bdCodiceNotaCredito); }
        }
        private Boolean isVisibleArrotondamento;

        public Boolean IsVisibleArrotondamento
        {
            get { return isVisibleArrotondamento; }
            set
            {
                isVisibleArrotondamento = value;
                OnPropertyChanged("IsVisibleArrotondamento");
                RefreshViewModelCommandsConditioned();
            }
        }

        public string bdCodiceRicevutaFiscale
        {
            get
            {
                if (documento == null) return string.Empty;           
                else if (documento.IsRicevutaFiscale) return documento.DocRicFiscNum;           
                else if (documento.IsRicevutaFiscaleNP) return documento.DocRFNoPagNum;
                else if(!string.IsNullOrWhiteSpace(documento.DocRicFiscNum))                
                    return documento.DocRicFiscNum;
                else return documento.DocRFNoPagNum;
            }
        }

        public string bdDataRicevutaFiscale
        {
            get
            {
                if (documento == null || (documento.DocRicFiscData == DateTime.MinValue && documento.DocRFNoPagData == DateTime.MinValue)) return string.Empty;

                if (documento.IsRicevutaFiscale) return documento.DocRicFiscData.ToString("dd/MM/yyyy");
                
                else if (documento.IsRicevutaFiscaleNP) return documento.DocRFNoPagData.ToString("dd/MM/yyyy");
                
                else if (documento.DocRicFiscData > DateTime.MinValue)
                {
                    return documento.DocRicFiscData.ToString("dd/MM/yyyy");
                }
                else if (documento.DocRFNoPagData > DateTime.MinValue)
                {
                    return documento.DocRFNoPagData.ToString("dd/MM/yyyy");
                }

                else return string.Empty;
            }
        }

        public Boolean IsVisibleDeleteRicevutaFiscale
        {
            get { return !string.IsNullOrWhiteSpace(bdCodiceRicevutaFiscale); }
        }

        public string bdCodiceNotaCredito
        {
            get { return documento != null ? documento.DocNotaCredNum : ""; }
        }

        public string bdDataNotaCredito
        {
            get
            {
                return documento != null && documento.DocNotaCredData > DateTime.MinValue
                    ? documento.DocNotaCredData.ToString("dd/MM/yyyy")
                    : "";
            }
        }

        public string bdCodiceDdt
        {
            get { return documentoTrasporto != null ? documentoTrasporto.DDTNum : string.Empty; }
        }

        public string bdDataDdt
        {
            get
            {
                return documentoTrasporto != null && documentoTrasporto.DDTNum != null
                       && documentoTrasporto.DDTData > DateTime.MinValue
                    ? documentoTrasporto.DDTData.ToString("dd/MM/yyyy")
                    : string.Empty;
            }
        }

        public Boolean IsVisibleDeleteNotaCredito
        {
            get { return !string.IsNullOrWhiteSpace(bdCodiceNotaCredito); }
        }

        public Boolean IsVisibleDeleteDdt
        {
            get { return !string.IsNullOrWhiteSpace(bdCodiceDdt); }
        }

        public override Boolean IsVisibleEsportaNotaCreditoElettronica
        {
            get { return IsDocElettronico && !string.IsNullOrWhiteSpace(this.bdCodiceNotaCredito); }
        }

        public Boolean IsReadOnlyDettagliNotaCredito
        {
            get { return !string.IsNullOrWhiteSpace(bdCodiceNotaCredito); }
        }

        public Boolean IsReadOnlyCorrispettivoPagato
        {
            get { return documento != null && documento.IsRicevutaFiscaleNP; }
        }

        #endregion

        #region Properties

        public string VisibilitySP
        {
            get
            {
                return documento != null && ((documento.IsNuovoAperto && IsRicevutaFiscale) || documento.IsRicevutaFiscaleNP) && !IsFattura
                    ? "Visible"
                    : "Collapsed";
            }
        }

        public string VisibilityF
        {
            get { return IsFattura && !IsFatturaRiepilogativa && !IsDocElettronico ? "Visible" : "Collapsed"; }
        }

        public string VisibilityGrbFatturaRitenutaAcconto
        {
            get { return (IsFattura || IsFatturaRiepilogativa) && !IsPA ? "Visible" : "Collapsed"; }
        }

        public string VisibilityMessageCheckCodiceFiscaleForAziende
        {
            get { return IsAziendaWithCodiceFiscale && CheckCodFiscaleForAziende ? "Visible" : "Collapsed"; }
        }

        public Boolean IsPaidInvoice
        {
            get
            {
                if (!IsFattura) return false;
                else return documento.DocFlagCorrispNonPag == 1;
            }
            set { documento.DocFlagCorrispNonPag = Convert.ToByte(IsFattura && value ? 1 : 0); }
        }

        public Boolean IsPaidInvoiceEnabled
        {
            get { return IsNew; }
        }

        public Boolean IsDdt
        {
            get { return documento != null && destinationStatoDocumento == StatoAbstractDocumento.LavorazioneEseguita; }
        }

        public Boolean IsFattura
        {
            get { return documento != null && destinationStatoDocumento == StatoAbstractDocumento.Fattura; }
        }

        public Boolean IsDocElettronico
        {
            get { return documento != null && this.isDocElettronico; }
        }

        public Boolean IsPA
        {
            get { return IsDocElettronico && this.tipoDocElettronico == 2; }
        }

        public Boolean IsB2B
        {
            get { return IsDocElettronico && this.tipoDocElettronico == 3; }
        }

        public Boolean IsVenditaB2B
        {
            get { return IsDocElettronico && this.tipoDocElettronico == 4; }
        }

        public Boolean IsDocElettronico_NoDocPA
        {
            get { return IsDocElettronico && !this.IsPA; }
        }

        public Boolean IsFattPA
        {
            get { return IsPA && IsNew && !IsNotaCredito; }
        }

        public Boolean IsFattElettr_NoPA
        {
            get { return IsDocElettronico_NoDocPA && IsNew && !IsNotaCredito; }
        }

        public Boolean IsEditableDocElettronico_NoDocPA
        {
            get
            {
                return IsDocElettronico_NoDocPA && IsNew && (!IsNotaCredito || (IsNotaCredito && documento != null && string.IsNullOrEmpty(documento.CodDestinatarioB2B) && string.IsNullOrEmpty(documento.EmailPECB2B)));
            }
        }

        public Boolean IsCompiledFieldsDocElettronico
        {
            get
            {
                return (IsDocElettronico_NoDocPA &&
                       (!(
                           string.IsNullOrWhiteSpace(bdRiferimentoAmministrazione) &&
                           string.IsNullOrWhiteSpace(bdRiferimentoNumeroLinea) &&
                           string.IsNullOrWhiteSpace(bdRiferimentoTesto) &&
                           string.IsNullOrWhiteSpace(bdTipoDato) &&
                           string.IsNullOrWhiteSpace(bdIdDocumento)
                           )
                           )
                        ) ||
                        (IsPA && !string.IsNullOrWhiteSpace(bdRiferimentoAmministrazione));
            }
        }

        //abilita o meno il campo Importo bollo
        public Boolean IsReadOnlyImportoBollo
        {
            get { return !IsEditable || bdTotaleDocumento <= decimal.Parse("77,47"); } //77,47 minimo della tabella bollo da DB
        }

        public Boolean IsSelectTipoOrdine
        {
            get { return !bdTipoOrdinePA.Equals(TipoOrdine.Nessuno); }
        }

        private Boolean isPagato = true;

        public Boolean IsVendita
        {
            get { return documento != null && isVendita; }
        }

        public Boolean IsRicevutaFiscale
        {
            get { return documento != null && destinationStatoDocumento == StatoAbstractDocumento.RicevutaFiscale; }
        }

        public Boolean IsRicevutaFiscaleDiretta
        {
            get { return (IsRicevutaFiscale || (documento != null && documento.Stato == Convert.ToByte(StatoAbstractDocumento.RicevutaFiscale))) && documento.Veicolo != null && this.documento.Veicolo.Veicolo == null; }
        }

        public Boolean IsRicevutaFiscaleNP
        {
            get { return documento != null && destinationStatoDocumento == StatoAbstractDocumento.RicevutaFiscaleNonPagata; }
        }

        public Boolean IsDocumento
        {
            get { return !IsNotaCredito && !IsDocumentoTrasporto; }
        }

        public Boolean IsNotaCredito
        {
            get { return documento != null && destinationStatoDocumento == StatoAbstractDocumento.NotaCredito; }
        }

        public Boolean IsFatturaRiepilogativa
        {
            get
            {
                return IsFattura && documento != null && documento.LinkedDocs != null &&
                       documento.LinkedDocs.Length > 1;
            }
        }

        public Boolean IsArrotondamento
        {
            get
            {
                return documento != null && documento.Arrotondamento.HasValue &&
                       documento.Arrotondamento.Value > 0;
            }
        }

        public bool IsRFoFT
        {
            get
            {
                return documento != null && (destinationStatoDocumento == StatoAbstractDocumento.Fattura || destinationStatoDocumento == StatoAbstractDocumento.RicevutaFiscale) &&
                       this.listForEnableArrotonda.Contains(documento.StatoEnum) && (!IsDocElettronico || !IsPA) && !this.bdUseSplitPayment && !this.bdRitenutaAcconto;
            }
        }

        public Boolean IsNotaCreditoCreated
        {
            get
            {
                return documento != null && destinationStatoDocumento == StatoAbstractDocumento.NotaCredito &&
                       !string.IsNullOrWhiteSpace(this.documento.DocNotaCredNum);
            }
        }

        public Boolean IsEnabledGrbDatiRT
        {
            get { return IsPagato && IsEditable; }
        }

        private Boolean CanSvuotaNumDeleted
        {
            get { return bdCodiceFatturaDeleted != null; }
        }

        private Boolean CanAddDettaglioLiberoNC
        {
            get
            {
                if (DettagliSelezionati == null) {
                    return ImportoDettaglioLiberoNC >= 0 && !string.IsNullOrEmpty(dettaglioLiberoNC.DescArt) && dettaglioLiberoNC.ClsIvaArt != null;
                } else
                    return !DettagliSelezionati.Contains(dettaglioLiberoNC) && ImportoDettaglioLiberoNC >= 0 && !string.IsNullOrEmpty(dettaglioLiberoNC.DescArt) && dettaglioLiberoNC.ClsIvaArt != null;
            }
        }

        private Boolean CanRemoveDettaglioLiberoNC
        {
            get
            {
                if (DettagliSelezionati == null) {
                    return false;
                } else
                    return DettagliSelezionati.Contains(dettaglioLiberoNC);
            }
        }

        public Boolean IsPagato
        {
            get { return isPagato; }
            set
            {
                isPagato = value;
                OnPropertyChanged("IsPagato");
                bdCorrispettivoPagato = isPagato ? documento.Totale : documento.DocImpCorrispPag;

                // la data di questa ricevuta la setto alla data odierna solo se è pagato, altrimenti lascio quella originale.
                if (documento != null && documento.IsRicevutaFiscaleNP)
                {
                    bdData = isPagato ? DateTime.Today : documento.DocRFNoPagData;
                }

                OnPropertyChanged("IsEditable");
                OnPropertyChanged("bdCorrispettivoPagato");
                OnPropertyChanged("IsEnabledGrbDatiRT");
            }
        }

        private decimal corrispettivoPagato;

        public Decimal bdCorrispettivoPagato
        {
            get { return corrispettivoPagato; }
            set {
                corrispettivoPagato = Decimal.Round(value, 2, MidpointRounding.AwayFromZero);
                OnPropertyChanged("bdCorrispettivoPagato");
                if (documento != null) isPagato = corrispettivoPagato == documento.Totale;
                OnPropertyChanged("IsPagato");
                OnPropertyChanged("bdControllAcconto");
            }
        }

        public string LabelArrotondamento
        {
            get { return LocRM.GetString("Arrotondamento"); }
        }

        public string LabelTotaleWithArrotondamento
        {
            get { return LocRM.GetString("TotaleAcc"); }
        }

        // Arrotondamento
        public decimal? bdArrotondamento
        {
            get { return documento != null ? documento.Arrotondamento : 0; }
            set
            {
                if (documento != null) documento.Arrotondamento = value;
                OnPropertyChanged("bdArrotondamento");
            }
        }

        // Arrotondamento
        public decimal bdIvaPerArrotondamento
        {
            get
            {
                if (documento != null && documento.Dettagli != null && documento.Dettagli.Count > 0)
                {
                    documento.IvaPerArrotondamento = documento.Dettagli.Min(a => a.ClsIvaArt.IvaPerc);
                }
                else if (documento != null)
                {
                    documento.IvaPerArrotondamento = 0;
                } else
                {
                    documento = new DocumentoEmesso { IvaPerArrotondamento = 0 };
                }

                return documento != null && documento.IvaPerArrotondamento.HasValue
                    ? documento.IvaPerArrotondamento.Value
                    : 0;
            }
        }

        public decimal bdTotaleDocumento
        {
            get { return documento != null ? Decimal.Round(documento.Totale, 2, MidpointRounding.AwayFromZero) : 0; }
        }

        public decimal bdTotaleNC
        {
            get
            {
                if (destinationStatoDocumento == StatoAbstractDocumento.NotaCredito)
                    return CalculateTotaleNotaCredito();
                else
                    return 0;
            }
        }

        private decimal totaleAccordato;

        public decimal bdTotaleAccordato
        {
            get { return totaleAccordato; }
            set
            {
                totaleAccordato = Decimal.Round(value, 2, MidpointRounding.AwayFromZero);
                OnPropertyChanged("bdTotaleAccordato");

                if (destinationStatoDocumento.Equals(StatoAbstractDocumento.NotaCredito) &&
                    (documento != null && documento.LinkedDocs != null && documento.LinkedDocs.Count() > 1))
                {
                    // NotaCredito, nulla da fare
                }
                else
                {
                    bdArrotondamento = bdTotaleDocumento - totaleAccordato;
                }
            }
        }

        // Arrotondamento
        public string bdArrotondamentoLabel
        {
            get
            {
                return documento != null ? string.Format("Includi Arrotondamento di {0} €", documento.ArrotondamentoAsString) : string.Empty;
            }
        }

        //Arrotondamento
        public string MinTotAccordato
        {
            get
            {
                string mintot = documento != null ? Utils.Decimal2String(documento.Totale * (1 - percMaxArrotondamento), 2) : string.Empty;
                return string.Format("[Min. {0} €]", mintot);
            }
        }

        // Arrotondamento per il minimo
        private const decimal percMaxArrotondamento = 0.05M; // 5% massimo di Arrotondamento consentito

        private string controlloAcconto;
        public string bdControllAcconto
        {
            get
            {
                controlloAcconto = string.Empty;
                if (!isPagato && documento != null)
                {
                    if (corrispettivoPagato > documento.Totale)
                    {
                        controlloAcconto = LocRM.GetString("RF_NP_controllAcconto")+" ("+ documento.Totale + ").";
                    }
                    if (documento.DocImpCorrispPag > 0 && corrispettivoPagato < documento.DocImpCorrispPag)
                    {
                        controlloAcconto = LocRM.GetString("RF_NP_controllAcconto_1") + " (" + documento.DocImpCorrispPag + ").";
                    }
                }
                return controlloAcconto;
            }
        }
        #region Ritenuta D'Acconto
        public string TxtHeaderGrbFatturaRitenutaAcconto
        {
            get { return LocRM.GetString("GrbFatturaRitenutaAcconto"); }
        }

        public Boolean bdRitenutaAcconto
        {
            get { return documento != null ? documento.IsRitenutaAcconto : false; }
            set
            {
                documento.IsRitenutaAcconto = value;
                if (documento.Arrotondamento != null && documento.Arrotondamento > 0)
                {
                    DialogService.Show(
                        LocRM.GetString("alert"),
                        LocRM.GetString("Msg_Arrotondamento").Replace("|", Environment.NewLine),
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Question,
                        (result) =>
                        {
                            try
                            {
                                if (result.Equals(MessageBoxResult.No))
                                {
                                    documento.IsRitenutaAcconto = false;
                                    return;
                                } else
                                {
                                    this.AnnullaArrotondamentoOperation(this);
                                }
                                documento.IsRitenutaAcconto = true;
                            }
                            catch (Exception ex)
                            {
                                Session.Instance.GoLog.Trace(this, ex);
                            }
                        }
                    );
                }
                else if (!documento.IsRitenutaAcconto) this.AnnullaRitenutaAcconto();

                OnPropertyChanged("bdRitenutaAcconto");
                OnPropertyChanged("IsRFoFT");
                RefreshDelegateCommand();
            }
        }

        public string bdPercQuotaImponibile
        {
            get { return documento != null ? (!string.IsNullOrWhiteSpace(documento.PercQuotaImponibile) ? documento.PercQuotaImponibile : "0") : string.Empty; }
            set
            {
                if (value != null && Utils.String2Decimal(value) > 100)
                {
                    ShowMessage(LocRM.GetString("Parametro non valido per il campo 'Percentuale Quota Imponibile'"),
                        MessageBoxButton.OK, MessageBoxImage.Error);
                    documento.PercQuotaImponibile = string.Empty;
                } else
                {
                    bool oldCan = CanStampa;

                    if (documento != null) documento.PercQuotaImponibile = value;

                    if (oldCan != CanStampa) RefreshDelegateCommand();
                    if (!string.IsNullOrWhiteSpace(bdPercRitenutaAcconto)) this.CalcolaRitenutaAcconto();
                }

                OnPropertyChanged("bdPercQuotaImponibile");
            }
        }

        public string bdPercRitenutaAcconto
        {
            get { return documento != null ? (!string.IsNullOrWhiteSpace(documento.PercRitenutaAcconto) ? documento.PercRitenutaAcconto : "0") : string.Empty; }
            set
            {
                if (value != null && Utils.String2Decimal(value) > 100)
                {
                    ShowMessage(LocRM.GetString("Parametro non valido per il campo 'Percentuale Ritenuta D''Acconto'"),
                        MessageBoxButton.OK, MessageBoxImage.Error);
                    documento.PercRitenutaAcconto = string.Empty;
                } else
                {
                    bool oldCan = CanStampa;

                    if (documento != null) documento.PercRitenutaAcconto = value;

                    if (oldCan != CanStampa) RefreshDelegateCommand();
                    if (!string.IsNullOrWhiteSpace(bdPercQuotaImponibile)) this.CalcolaRitenutaAcconto();
                }

                OnPropertyChanged("bdPercRitenutaAcconto");
            }
        }

        private List<Pair> listaTipoRitenuta = new List<Pair>()
        {
            new Pair() { Key = TipoRitenutaAcconto.PersoneFisiche.ToString(), Value = TipoRitenutaAcconto.PersoneFisiche.ToString() + " - Ritenuta persone fisiche" },
            new Pair() { Key = TipoRitenutaAcconto.PersoneGiuridiche.ToString(), Value = TipoRitenutaAcconto.PersoneGiuridiche.ToString() + " - Ritenuta persone giuridiche" }
        };

        public List<Pair> bdListaTipoRitenuta
        {
            get
            {
                if (listaTipoRitenuta == null) listaTipoRitenuta = new List<Pair>();
                return listaTipoRitenuta;
            }
            set
            {
                listaTipoRitenuta = value;
                OnPropertyChanged("bdListaTipoRitenuta");
            }
        }

        private Pair tipoRitenuta;

        public Pair bdTipoRitenuta
        {
            get
            {
                if (!IsEditable && this.documento != null && documento.IsRitenutaAcconto)
                {
                    tipoRitenuta = this.bdListaTipoRitenuta.Where(p => p.Key == this.documento.TipoRitenuta).FirstOrDefault();
                }

                return tipoRitenuta;
            }
            set
            {
                bool oldCan = CanStampa;

                tipoRitenuta = value;
                if (documento != null) documento.TipoRitenuta = value.Key;

                if (oldCan != CanStampa) RefreshDelegateCommand();
                OnPropertyChanged("bdTipoRitenuta");
            }
        }

        private List<Pair> listaCausalePagamento = new List<Pair>();

        public List<Pair> bdListaCausalePagamento
        {
            get
            {
                if (listaCausalePagamento == null) listaCausalePagamento = new List<Pair>();
                return listaCausalePagamento;
            }
            set
            {
                listaCausalePagamento = value;
                OnPropertyChanged("bdListaCausalePagamento");
            }
        }

        private Pair causalePagamento;

        public Pair bdCausalePagamento
        {
            get
            {
                if (!IsEditable && this.documento != null && documento.IsRitenutaAcconto)
                {
                    causalePagamento = this.bdListaCausalePagamento.Where(p => p.Key == this.documento.CausalePagamento).FirstOrDefault();
                }

                return causalePagamento;
            }
            set
            {
                bool oldCan = CanStampa;

                causalePagamento = value;
                if (documento != null) documento.CausalePagamento = causalePagamento.Key;

                if (oldCan != CanStampa) RefreshDelegateCommand();
                OnPropertyChanged("bdCausalePagamento");
            }
        }

        public string LabelRitenutaAcconto
        {
            get { return LocRM.GetString("lblRitenutaAcconto"); }
        }

        public string LabelTotaleWithRitenutaAcconto
        {
            get { return LocRM.GetString("lblTotaleWithRitenutaAcconto"); }
        }

        private Boolean isVisibleRitenutaAcconto;

        public Boolean IsVisibleRitenutaAcconto
        {
            get { return isVisibleRitenutaAcconto; }
            set
            {
                isVisibleRitenutaAcconto = value;
                OnPropertyChanged("IsVisibleRitenutaAcconto");
            }
        }

        #endregion
        //dati RT
        public bool IsVisibleGrbForFieldRT
        {
            get { return Session.Instance.CurrentUser.TipoRegistratoreTelematico != TipoRegistratoreTelematico.NoRegTel && IsVisibleSPForFieldRT; }
        }

        public bool IsVisibilityChbDatiVeicolo
        {
            get
            {
                return IsRicevutaFiscale && !IsRicevutaFiscaleDiretta;
            }
        }

        public bool IsVisibleSPForFieldRT
        {
            get
            {
                return IsNotaCredito && !string.IsNullOrEmpty(documento.DocRicFiscNum);
            }
        }

        public Decimal? bdImportoRitenutaAcconto
        {
            get { return documento != null ? documento.ImportoRitenutaAcconto : 0; }
            set
            {
                if (documento != null) documento.ImportoRitenutaAcconto = value;
                OnPropertyChanged("bdImportoRitenutaAcconto");
            }
        }

        private decimal totaleWithRitenutaAcconto;

        public Decimal bdTotaleWithRitenutaAcconto
        {
            get { return totaleWithRitenutaAcconto; }
            set
            {
                totaleWithRitenutaAcconto = Decimal.Round(value, 2, MidpointRounding.AwayFromZero);
                OnPropertyChanged("bdTotaleWithRitenutaAcconto");
            }
        }

        private void CalcolaRitenutaAcconto()
        {
            decimal quotaImp = Convert.ToDecimal(this.bdPercQuotaImponibile);
            decimal perc = Convert.ToDecimal(this.bdPercRitenutaAcconto);

            decimal i = this.documento.TotImponibile * quotaImp / 100 * perc / 100;
            this.bdImportoRitenutaAcconto = i;
            this.bdTotaleWithRitenutaAcconto = this.documento.TotImponibile + this.documento.TotIva - i;

            if (!this.IsVisibleRitenutaAcconto) this.IsVisibleRitenutaAcconto = true;
        }

        private void AnnullaRitenutaAcconto()
        {
            IsVisibleRitenutaAcconto = false;
            bdTotaleWithRitenutaAcconto = documento != null ? documento.Totale : 0;
            bdImportoRitenutaAcconto = null;
            OnPropertyChanged("bdImportoRitenutaAcconto");
        }
        //START CORRISPETTIVI ELETTRONICI.

        public string bdCodiceLotteria
        {
            get { return (documento != null && documento.CorrispettivoElettronicoInfo != null )? documento.CorrispettivoElettronicoInfo.CodiceLotteria : string.Empty; }
            set
            {
                if (documento != null)
                {
                    if (documento.CorrispettivoElettronicoInfo == null) documento.CorrispettivoElettronicoInfo = new CorrispettivoElettronicoInfo();
                    documento.CorrispettivoElettronicoInfo.CodiceLotteria = value;

                }
                OnPropertyChanged("bdCodiceLotteria");
            }
        }

        [RegularExpression("[0-9]{4}", ErrorMessage = "ruleNumAzzeramentoTypeField")]
        public string bdNumAzzeramento
        {
            get { return (documento != null && documento.CorrispettivoElettronicoInfo != null)? documento.CorrispettivoElettronicoInfo.NumAzzeramento : string.Empty; }
            set
            {
                if (documento != null)
                {
                    if (documento.CorrispettivoElettronicoInfo == null) documento.CorrispettivoElettronicoInfo = new CorrispettivoElettronicoInfo();
                    documento.CorrispettivoElettronicoInfo.NumAzzeramento = value;
                }
                RefreshDelegateCommand();
                OnPropertyChanged("bdNumAzzeramento");
            }
        }

        [RegularExpression("[0-9]{4}",ErrorMessage = "ruleNumScontrinoTypeField")]
        public string bdNumScontrino
        {
            get { return (documento != null && documento.CorrispettivoElettronicoInfo != null)? documento.CorrispettivoElettronicoInfo.NumScontrino : string.Empty; }
            set
            {
                if (documento != null)
                {
                    if (documento.CorrispettivoElettronicoInfo == null) documento.CorrispettivoElettronicoInfo = new CorrispettivoElettronicoInfo();
                    documento.CorrispettivoElettronicoInfo.NumScontrino = value;
                }
                RefreshDelegateCommand();
                OnPropertyChanged("bdNumScontrino");
            }
        }

        public DateTime bdDataScontrino
        {
            get {
                if (documento != null)
                {
                    return (documento.CorrispettivoElettronicoInfo != null && documento.CorrispettivoElettronicoInfo.DataScontrino != DateTime.MinValue)? documento.CorrispettivoElettronicoInfo.DataScontrino : documento.DocRicFiscData;
                }
                else return DateTime.MinValue;
            }
            set
            {
                if (documento != null)
                {
                    if (documento.CorrispettivoElettronicoInfo == null) documento.CorrispettivoElettronicoInfo = new CorrispettivoElettronicoInfo();
                    documento.CorrispettivoElettronicoInfo.DataScontrino = value;
                }
                OnPropertyChanged("bdDataScontrino");
            }
        }

        public Boolean bdUseSplitPayment
        {
            get { return documento != null ? documento.UseSplitPayment : false; }
            set {

                if (documento != null)
                {
                    if (IsDocElettronico || !documento.IsNuovoAperto)
                        documento.UseSplitPayment = value;
                    else
                    {
                        documento.UseSplitPayment = value;
                        if (documento.Arrotondamento != null && documento.Arrotondamento > 0)
                        {
                            DialogService.Show(
                                LocRM.GetString("alert"),
                                LocRM.GetString("Msg_Arrotondamento").Replace("|", Environment.NewLine),
                                MessageBoxButton.YesNo,
                                MessageBoxImage.Question,
                                (result) =>
                                {
                                    try
                                    {
                                        if (result.Equals(MessageBoxResult.No))
                                        {
                                            documento.UseSplitPayment = false;
                                            return;
                                        } else
                                        {
                                            this.AnnullaArrotondamentoOperation(this);
                                        }
                                        documento.UseSplitPayment = true;
                                    }
                                    catch (Exception ex)
                                    {
                                        Session.Instance.GoLog.Trace(this, ex);
                                    }
                                }
                            );
                        }
                        OnPropertyChanged("IsRFoFT");
                    }
                }
                OnPropertyChanged("bdUseSplitPayment");
            }
        }

        public string bdCuf
        {
            get { return documento != null ? documento.Cuf : string.Empty; }
            set {
                bool oldCan = CanStampa;
                if (documento != null) documento.Cuf = value;
                if (oldCan != CanStampa) RefreshDelegateCommand();
                OnPropertyChanged("bdCuf");
            }
        }

        public string bdCup
        {
            get { return documento != null ? documento.Cup : string.Empty; }
            set {
                if (documento != null) documento.Cup = value;
                OnPropertyChanged("bdCup");
            }
        }

        public string bdCig
        {
            get { return documento != null ? documento.Cig : string.Empty; }
            set {
                if (documento != null) documento.Cig = value;
                OnPropertyChanged("bdCig");
            }
        }

        public string bdIdDocumentoPA
        {
            get { return documento != null ? documento.IdDocumentoPA : string.Empty; }
            set {
                bool oldCan = CanStampa;
                if (documento != null) documento.IdDocumentoPA = value;
                if (oldCan != CanStampa) RefreshDelegateCommand();
                OnPropertyChanged("bdIdDocumentoPA");
            }
        }

        public DateTime bdDataDocumentoPA
        {
            get {
                //imposto di default la data dell'ordine acquisto alla data odierna
                return documento != null && !documento.DataDocumentoPA.Equals(DateTime.MinValue) ? documento.DataDocumentoPA : DateTime.Today;
            }
            set {            
                if (documento != null) documento.DataDocumentoPA = value;
                OnPropertyChanged("bdDataDocumentoPA");
            }
        }

        public TipoOrdine bdTipoOrdinePA
        {
            get { return documento != null ? documento.ConvertByte2TipoOrdine(documento.TipoOrdinePA) : TipoOrdine.Nessuno; }
            set {
                bool oldCan = CanStampa;
                if (documento != null) documento.TipoOrdinePA = documento.ConvertTipoOrdine2Byte(value);
                if (oldCan != CanStampa) RefreshDelegateCommand();
                OnPropertyChanged("bdTipoOrdinePA");
                OnPropertyChanged("IsSelectTipoOrdine");
            }
        }

        private bool tipoAzienda;

        public bool bdTipoAzienda
        {
            get { return tipoAzienda; }
            set
            {
                tipoAzienda = value;
                if (documento.StatoEnum == StatoAbstractDocumento.InCreazione)
                {
                    bdEmailPec = indirizzoFatturazioneSel.EmailPec;
                    bdCodDestinatarioB2B = (tipoAzienda ? indirizzoFatturazioneSel.CodDestinatario : "0000000");
                }
                OnPropertyChanged("bdTipoAzienda");
                OnPropertyChanged("msgCheckCodiceFiscale");
                OnPropertyChanged("VisibilityMessageCheckCodiceFiscaleForAziende");
                OnPropertyChanged("TxtHeaderGB");
            }
        }

        public string lblTipoFattB2B_PI
        {
            get
            {
                string lbl = LocRM.GetString("lblB2B") + " (" + (IsClienteWithPartitaIva ? LocRM.GetString("TipoFattB2B_PI").Replace("$1", bdIndirizzoFatturazioneSel.PartitaIva) : IsAziendaWithCodiceFiscale ? LocRM.GetString("TipoFattB2C_CF").Replace("$1", bdIndirizzoFatturazioneSel.CodiceFiscale) : string.Empty) + ")";
                return lbl;
            }
        }

        public string lblTipoFattB2C_CF
        {
            get
            {
                return IsPrivato ? LocRM.GetString("lblB2C") + " (" + LocRM.GetString("TipoFattB2C_CF").Replace("$1", bdIndirizzoFatturazioneSel.CodiceFiscale) + ")" : LocRM.GetString("lblB2C");
            }
        }

        public string msgCheckCodiceFiscale
        {
            get { return CheckCodFiscaleForAziende ? "Il codice fiscale inserito per l'azienda selezionata non risulta corretto (10/16 caratteri)" : String.Empty; }
        }

        public Boolean IsPrivato
        {
            get { return IsClienteWithCodiceFiscale && !IsAziendaWithCodiceFiscale; }
        }

        public Boolean IsClienteWithCodiceFiscale
        {
            get { return indirizzoFatturazioneSel != null && !string.IsNullOrEmpty(this.indirizzoFatturazioneSel.CodiceFiscale); }
        }

        public Boolean IsAzienda
        {
            get { return IsClienteWithPartitaIva || IsAziendaWithCodiceFiscale; }
        }

        public Boolean IsClienteWithPartitaIva
        {
            get { return indirizzoFatturazioneSel != null && !string.IsNullOrEmpty(this.indirizzoFatturazioneSel.PartitaIva); }
        }

        public Boolean IsAziendaWithCodiceFiscale
        {
            get { return IsClienteWithCodiceFiscale && this.indirizzoFatturazioneSel.UseDenominazione; }
        }

        private Boolean CheckCodFiscaleForAziende
        {
            get
            {
               return IsAziendaWithCodiceFiscale ? !Regex.IsMatch(this.indirizzoFatturazioneSel.CodiceFiscale.Replace(" ",""), @"^\d{11,16}?$") : true;
            }
        }

        public string TxtHeaderGB
        {
            get { return tipoAzienda ? LocRM.GetString("lblB2B") : LocRM.GetString("lblB2C"); }
        }

        [RegularExpression(@"^([a-zA-Z0-9._%-]{2,}@[a-zA-Z0-9.-]{2,}\.[a-zA-Z]{2,4})?$", ErrorMessage = "ruleEmailLenght")]
        public string bdEmailPec
        {
            get { return documento != null ? documento.EmailPECB2B : string.Empty; }
            set
            {
                bool oldCan = CanStampa;
                if (documento != null) documento.EmailPECB2B = value;
                if (oldCan != CanStampa) RefreshDelegateCommand();
                OnPropertyChanged("bdEmailPec");
            }
        }


        public string bdCodDestinatarioB2B
        {
            get { return documento != null ? documento.CodDestinatarioB2B : string.Empty; }
            set
            {
                bool oldCan = CanStampa;
                if (documento != null) documento.CodDestinatarioB2B = value;
                if (oldCan != CanStampa) RefreshDelegateCommand();
                OnPropertyChanged("bdCodDestinatarioB2B");
            }
        }

        public string MsgInfoFattElettronicaB2B
        {
            get { return LocRM.GetString("lblMessageCodDestinatarioB2B"); }
        }


        public decimal bdImportoBollo
        {
            get { return documento != null && documento.ImportoBollo.HasValue ? documento.ImportoBollo.Value : 0; }
            set
            {
                if (documento != null) documento.ImportoBollo = value;
                OnPropertyChanged("bdImportoBollo");
            }
        }

        // dati anagrafici
        public string HeaderDtAggFattElettronica
        {
            get { return LocRM.GetString("HeaderDtAggFattElettronica"); }
        }

        public string grbDatiOrdineAcquisto
        {
            get { return LocRM.GetString("grbDatiOrdineAcquisto"); }
        }

        public string RiferimentoNumeroLinea_2_1_2_1
        {
            get { return LocRM.GetString("RiferimentoNumeroLinea_2_1_2_1"); }
        }

        public string InfoRiferimentoNumeroLinea_2_1_2_1
        {
            get { return LocRM.GetString("lblInfoRiferimentoNumeroLinea_2_1_2_1"); }
        }
       

        public string IdDocumento_2_1_2_2
        {
            get { return LocRM.GetString("IdDocumento_2_1_2_2"); }
        }

        public string bdRiferimentoNumeroLinea
        {
            get { return documento != null ? documento.RiferimentoNumeroLinea : string.Empty; }
            set
            {
                bool oldCan = CanStampa;
                if (documento != null) documento.RiferimentoNumeroLinea = value;
                if (oldCan != CanStampa) RefreshDelegateCommand();
                OnPropertyChanged("bdRiferimentoNumeroLinea");
            }
        }

        public string bdIdDocumento
        {
            get { return documento != null ? documento.IdDocumento : string.Empty; }
            set
            {
                bool oldCan = CanStampa;
                if (documento != null) documento.IdDocumento = value;
                if (oldCan != CanStampa) RefreshDelegateCommand();
                OnPropertyChanged("bdIdDocumento");
            }
        }

        public string gbrAltriDatiGestionali
        {
            get { return LocRM.GetString("gbrAltriDatiGestionali"); }
        }

        public string TipoDato_2_2_1_16_1
        {
            get { return LocRM.GetString("TipoDato_2_2_1_16_1"); }
        }

        public string RiferimentoTesto_2_2_1_16_2
        {
            get { return LocRM.GetString("RiferimentoTesto_2_2_1_16_2"); }
        }
       

        public string bdTipoDato
        {
            get { return documento != null ? documento.TipoDato : string.Empty; }
            set
            {
                bool oldCan = CanStampa;
                if (documento != null) documento.TipoDato = value;
                if (oldCan != CanStampa) RefreshDelegateCommand();
                OnPropertyChanged("bdTipoDato");
            }
        }

        public string bdRiferimentoTesto
        {
            get { return documento != null ? documento.RiferimentoTesto : string.Empty; }
            set
            {
                bool oldCan = CanStampa;
                if (documento != null) documento.RiferimentoTesto = value;
                if (oldCan != CanStampa) RefreshDelegateCommand();
                OnPropertyChanged("bdRiferimentoTesto");
            }
        }

        public string grbRiferimentoAmministrazione
        {
            get { return LocRM.GetString("grbRiferimentoAmministrazione"); }
        }

        public string RiferimentoAmministrazione_1_2_6
        {
            get { return LocRM.GetString("RiferimentoAmministrazione_1_2_6"); }
        }
       

        public string bdRiferimentoAmministrazione
        {
            get { return documento != null ? documento.RiferimentoAmministrazione : string.Empty; }
            set
            {
                bool oldCan = CanStampa;
                if (documento != null) documento.RiferimentoAmministrazione = value;
                if (oldCan != CanStampa) RefreshDelegateCommand();
                OnPropertyChanged("bdRiferimentoAmministrazione");
            }
        }

        public Boolean bdEsportaDatiPagamento
        {
            get { return documento != null ? documento.EsportaDatiPagamento : true; }
            set
            {
                bool oldCan = CanStampa;
                if (documento != null) documento.EsportaDatiPagamento = value;
                if (oldCan != CanStampa) RefreshDelegateCommand();
                OnPropertyChanged("bdEsportaDatiPagamento");
            }
        }

        private string ibanOfficinaSel;

        public string bdIbanOfficinaSel
        {
            get { return ibanOfficinaSel; }
            set
            {
                ibanOfficinaSel = value;
                OnPropertyChanged("bdIbanOfficinaSel");
            }
        }

        private String ibanClienteSel;

        public String bdIbanClienteSel
        {
            get { return ibanClienteSel; }
            set {
                bool oldCan = CanStampa;
                ibanClienteSel = value;
                if (oldCan != CanStampa) RefreshDelegateCommand();
                OnPropertyChanged("bdIbanClienteSel");
                OnPropertyChanged("bdPreviewIndirizzo");
            }
        }

        private string rangeDataMessage;
        private DateTime minDataOfRange = new DateTime(DateTime.Today.Year, 1, 1);
        private DateTime maxDataOfRange = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 23, 59, 59);
        public string bdRangeDataMessage
        {
            get { return rangeDataMessage; }
            private set
            {
                rangeDataMessage = value;
                OnPropertyChanged("bdRangeDataMessage");
            }
        }

        public Pair bdCodiceFatturaDeleted
        {
            get {
                if (codiceFatturaDeleted == null || string.IsNullOrWhiteSpace(codiceFatturaDeleted.Key) || string.IsNullOrWhiteSpace(codiceFatturaDeleted.Value)) return null;
                return codiceFatturaDeleted;
            }
            set
            {
                codiceFatturaDeleted = value;
                if (value != null)
                {
                    Session.Instance.GoLog.Debug(this, string.Format("Selezionata numerazione precedentemente cancellata per tipo documento  {2}  : {0} (id={1})", (codiceFatturaDeleted.Value ?? String.Empty), (codiceFatturaDeleted.Key ?? String.Empty), this.destinationStatoDocumento.ToString()));
                }

                if (this.isDocElettronico)
                    numerazioniModel.GetDatesRangeForDocumentCodeAsync((int)destinationStatoDocumento, value, this.RefYear, isDocElettronico, isVendita, this.tipoDocElettronico);
                else
                    numerazioniModel.GetDatesRangeForDocumentCodeAsync((int)destinationStatoDocumento, value, this.RefYear, isDocElettronico, isVendita, 0);

                OnPropertyChanged("bdCodiceFatturaDeleted");
            }
        }

        public String bdFatturaType
        {
            get
            {
                string txt = "";
                string tipoFatt = "";
                if (IsFattura)
                {
                    tipoFatt = "lblFattCartaceaNormale";
                    if (IsVendita) tipoFatt = "lblFattCartaceaVendita";
                    if (IsDocElettronico && IsB2B) tipoFatt = "lblFattElettronicaB2B";
                    if (IsDocElettronico && IsVenditaB2B) tipoFatt = "lblFattElettronicaVenditaB2B";
                    if (IsDocElettronico && IsPA) tipoFatt = "lblFattElettronicaPA";

                    txt = string.Format(LocRM.GetString("lblFatturaTypeInfo"),
                             LocRM.GetString(tipoFatt));
                }

                return txt;
            }
        }

        private DateTime data = DateTime.Now;

        private DateTime RefYear
        {
            get
            {
                return (data == DateTime.MinValue || data >= DateTime.Today) ? DateTime.Today : data;
            }
        }

        private AnagraficaFattura indirizzoFatturazioneSel;

        public AnagraficaFattura bdIndirizzoFatturazioneSel
        {
            get { return indirizzoFatturazioneSel; }
            set
            {
                bool oldCan = CanStampa;
                indirizzoFatturazioneSel = value;
                if (indirizzoFatturazioneSel != null && this.IsDocElettronico && this.State == ViewModelState.New)
                {
                    if (this.IsDocElettronico_NoDocPA)
                    {
                        this.bdTipoAzienda = this.IsAzienda;
                        this.bdEmailPec = this.IsNotaCredito ? this.documento.EmailPECB2B : indirizzoFatturazioneSel.EmailPec;
                        this.bdCodDestinatarioB2B = (this.tipoAzienda ? (documento.StatoEnum != StatoAbstractDocumento.InCreazione && documento.Stato != Convert.ToByte(TipoDocumentoEmesso.LavorazioneEseguita) ? this.documento.CodDestinatarioB2B : indirizzoFatturazioneSel.CodDestinatario) : "0000000");
                        this.OnPropertyChanged("IsPrivato");
                        this.OnPropertyChanged("IsAzienda");
                    } else
                        this.bdCuf = (documento.StatoEnum != StatoAbstractDocumento.InCreazione && documento.Stato != Convert.ToByte(TipoDocumentoEmesso.LavorazioneEseguita)? this.documento.Cuf : indirizzoFatturazioneSel.CodiceCUF);

                    this.OnPropertyChanged("lblTipoFattB2B_PI");
                    this.OnPropertyChanged("lblTipoFattB2C_CF");
                    this.OnPropertyChanged("msgCheckCodiceFiscale");
                    this.OnPropertyChanged("VisibilityMessageCheckCodiceFiscaleForAziende");
                }
                if (oldCan != CanStampa) RefreshDelegateCommand();
                OnPropertyChanged("bdIndirizzoFatturazioneSel");
                OnPropertyChanged("bdPreviewIndirizzo");
            }
        }

        private List<AnagraficaFattura> listaIndirizziFatturazione = new List<AnagraficaFattura>();

        public List<AnagraficaFattura> bdListaIndirizziFatturazione
        {
            get
            {
                if (listaIndirizziFatturazione == null) listaIndirizziFatturazione = new List<AnagraficaFattura>();
                return listaIndirizziFatturazione;
            }
        }

        internal void LoadListe()
        {
            listaIndirizziFatturazione = new List<AnagraficaFattura>();
            listaIbanCliente = new List<string>();

            if (documento != null && documento.Veicolo != null && documento.Veicolo.Cliente != null)
            {
                listaIndirizziFatturazione.Add(documento.Veicolo.Cliente.AnagraficaPrincipale);
                if (documento.Veicolo.Cliente.Cliente != null && documento.Veicolo.Cliente.Cliente.AnagraficheFatture != null && documento.Veicolo.Cliente.Cliente.AnagraficheFatture.Count > 0)
                {
                    listaIndirizziFatturazione.AddRange(documento.Veicolo.Cliente.Cliente.AnagraficheFatture);
                }

                if (!string.IsNullOrWhiteSpace(documento.Veicolo.Cliente.Iban1))
                    listaIbanCliente.Add(documento.Veicolo.Cliente.Iban1);

                if (!string.IsNullOrWhiteSpace(documento.Veicolo.Cliente.Iban2))
                    listaIbanCliente.Add(documento.Veicolo.Cliente.Iban2);

                if (!string.IsNullOrWhiteSpace(documento.Veicolo.Cliente.Iban3))
                    listaIbanCliente.Add(documento.Veicolo.Cliente.Iban3);
            }

            OnPropertyChanged("bdListaIndirizziFatturazione");
            OnPropertyChanged("bdListaIbanCliente");
        }

        internal void LoadListeDdt()
        {
            OnPropertyChanged("bdDatiestinatario");
            OnPropertyChanged("bdDatiMittente");
            OnPropertyChanged("bdDatiVettore");
        }

        private List<string> listaIbanCliente = new List<string>();

        public List<String> bdListaIbanCliente
        {
            get
            {
                if (listaIbanCliente == null) listaIbanCliente = new List<string>();
                return listaIbanCliente;
            }
        }

        public string bdPreviewIndirizzo
        {
            get
            {
                string intest = "";
                if (bdIndirizzoFatturazioneSel != null)
                {
                    intest = bdIndirizzoFatturazioneSel.IntestazioneIndirizzoMultiLine;
                }
                return intest;
            }
        }

        private Boolean isVisibleIban;

        public Boolean IsVisibleIban
        {
            get { return isVisibleIban; }
            set
            {
                isVisibleIban = value;
                OnPropertyChanged("IsVisibleIban");
            }
        }

        private Boolean isVisibleIbanOff;

        public Boolean IsVisibleIbanOff
        {
            get { return isVisibleIbanOff; }
            set
            {
                isVisibleIbanOff = value;
                OnPropertyChanged("IsVisibleIbanOff");
            }
        }

        private Boolean isVisibleIntestazioneOff;

        public Boolean IsVisibleIntestazioneOff
        {
            get { return isVisibleIntestazioneOff; }
            set
            {
                isVisibleIntestazioneOff = value;
                OnPropertyChanged("IsVisibleIntestazioneOff");
            }
        }

        private Boolean includiManodoperaInNc;

        public Boolean IncludiManodoperaInNc
        {
            get { return includiManodoperaInNc; }
            set
            {
                includiManodoperaInNc = value;
                OnPropertyChanged("IncludiManodoperaInNc");
                OnPropertyChanged("bdTotaleNC");
            }
        }

        private Boolean includiMatConsInNc;

        public Boolean IncludiMatConsInNc
        {
            get { return includiMatConsInNc; }
            set
            {
                includiMatConsInNc = value;
                OnPropertyChanged("IncludiMatConsInNc");
                OnPropertyChanged("bdTotaleNC");
            }
        }

        private Boolean includiArrotondamento;

        public Boolean IncludiArrotondamento
        {
            get { return includiArrotondamento; }
            set
            {
                includiArrotondamento = value;
                OnPropertyChanged("IncludiArrotondamento");
                OnPropertyChanged("bdTotaleNC");
            }
        }

        public bool CheckSplitPayment
        {
            get { return this.bdUseSplitPayment; }
            set
            {
                this.bdUseSplitPayment = value;
                OnPropertyChanged("CheckSplitPayment");
            }
        }

        public List<String> bdListaIbanOfficina
        {
            get
            {
                List<String> listaIbanOfficina = new List<string>();

                if (Session.Instance.CurrentUser != null)
                {
                    if (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Iban1))
                    {
                        listaIbanOfficina.Add(Session.Instance.CurrentUser.Iban1);
                    }

                    if (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Iban2))
                    {
                        listaIbanOfficina.Add(Session.Instance.CurrentUser.Iban2);
                    }

                    if (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Iban3))
                    {
                        listaIbanOfficina.Add(Session.Instance.CurrentUser.Iban3);
                    }

                    this.bdIbanOfficinaSel = listaIbanOfficina.FirstOrDefault();
                }
                return listaIbanOfficina;
            }
        }

        private List<Pair> listaCodiciFattureDeleted = new List<Pair>();

        public List<Pair> bdListaCodiciFattureDeleted
        {
            get { return listaCodiciFattureDeleted; }
            set {
                listaCodiciFattureDeleted = value;
                OnPropertyChanged("bdListaCodiciFattureDeleted");
            }
        }

        private bool isChangedYear;

        public DateTime bdData
        {
            get { return data; }
            set
            {
                if (value > DateTime.Today.AddDays(1))
                {
                    data = DateTime.Today;
                    ShowMessage(LocRM.GetString("MsgInfoDeleteDocFiscWithDt"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    var oldDate = data != DateTime.MinValue ? data.Year : DateTime.Today.Year;
                    bool oldCan = CanStampa;
                    data = value;
                    if (oldCan != CanStampa) RefreshDelegateCommand();
                    if (oldDate != (data != DateTime.MinValue ? data.Year : DateTime.Today.Year))
                    {
                        this.isChangedYear = true;
                        if (this.isDocElettronico)
                            numerazioniModel.GetNumerazioniDeletedAsync(destinationStatoDocumento, this.RefYear.Year, isDocElettronico, isVendita, isDocumentoTrasporto, this.tipoDocElettronico);
                        else
                            numerazioniModel.GetNumerazioniDeletedAsync(destinationStatoDocumento, this.RefYear.Year, isDocElettronico, isVendita, isDocumentoTrasporto, 0);
                    }
                }
                OnPropertyChanged("bdData");
            }
        }

        public CollectionViewSource bdDettagli
        {
            get
            {
                return new CollectionViewSource
                {
                    Source = dettagli,
                    GroupDescriptions = { new PropertyGroupDescription("DocNum") }
                };
            }
        }

        public string bdDatiDestinatario
        {
            get
            {
                string dati = "";
                if (documentoTrasporto != null && documentoTrasporto.Destinatario != null)
                {
                    dati = documentoTrasporto.Destinatario.AnagraficaPrincipale.IntestazioneIndirizzoMultiLine;
                }
                return dati;
            }
        }

        public string bdDatiMittente
        {
            get
            {
                string dati = "";
                if (documentoTrasporto != null)
                {
                    dati = Session.Instance.CurrentUser.IntestazioneRagSoc + Environment.NewLine + Session.Instance.CurrentUser.IntestazioneIndirizzo;
                }
                return dati;
            }
        }

        public string bdDatiVettore
        {
            get
            {
                string dati = "";
                if (documentoTrasporto != null && documentoTrasporto.Vettore != null)
                {
                    dati = documentoTrasporto.Vettore.AnagraficaPrincipale.IntestazioneIndirizzoMultiLine;
                }
                return dati;
            }
        }

        public string bdLuogoDestinazione
        {
            get
            {
                string luogo = "";
                if (documentoTrasporto != null)
                {
                    luogo = documentoTrasporto.IndirizzoDestinatario;
                }
                return luogo;
            }
        }

        public string bdCausale
        {
            get
            {
                string causale = "";
                if (documentoTrasporto != null)
                {
                    causale = documentoTrasporto.Causale;
                }
                return causale;
            }
        }

        public string bdDataRitiro
        {
            get
            {
                string dataRitiro = "";
                if (documentoTrasporto != null)
                {
                    dataRitiro = documentoTrasporto.DataRitiro.ToString("dd/MM/yyyy");
                }
                return dataRitiro;
            }
        }

        public string bdTotale
        {
            get
            {
                string totale = "";
                if (documentoTrasporto != null)
                {
                    totale = documentoTrasporto.Totale.ToString();
                }
                return totale;
            }
        }

        #endregion

        #region Properties

        private bool isNew = true;

        public bool IsNew
        {
            get { return isNew; }
            set
            {
                isNew = value;
                OnPropertyChanged("IsNew");
            }
        }

        public bool IsDocumentoTrasporto
        {
            get { return documentoTrasporto != null; }
        }

        public bool IsBollaReso
        {
            get { return IsDocumentoTrasporto && documentoTrasporto.TipoDDT == Convert.ToByte(TipoDocumentoTrasporto.BollaReso); }
        }

        public bool SplitPaymentVisibility
        {
            get { return (IsFattura || (IsNotaCredito && CheckSplitPayment)) && !IsPA && !IsDocElettronico_NoDocPA; }
        }

        public bool SplitPaymentEnabled
        {
            //solo i privati non possono eseguire il split-payment
            get { return IsDocElettronico_NoDocPA && documento != null && !string.IsNullOrEmpty(documento.PartitaIvaForReport) && !documento.PartitaIvaForReport.Equals("-"); }
        }

        public bool IbanClienteEnabled
        {
            get { return listaIbanCliente != null && listaIbanCliente.Count > 0; }
        }

        public bool IsEditable
        {
            get
            {
                if (isNew || (documento != null && documento.IsRicevutaFiscaleNP && isPagato)) return true;
                return documentoTrasporto != null && documentoTrasporto.DDTNum == null;
            }
        }

        #endregion

        #region Constructor

        public UCStampaViewModel()
        {

            DettaglioLiberoNC = new DettaglioDocumentoDataGrid()
            {
                IdRigaDet = -2,
                TipoRiga = 3,
                QtaArt = 1,
                PrezArt = 0
            };

            importoDettaglioLiberoNC = 0;

            InitModels();
            DeleteLavorazioneCommand = new DelegateCommand(
                DeleteLavorazioneOperation,
                o => CanDeleteLavorazione);
            DeleteFatturaCommand = new DelegateCommand(
                DeleteFatturaOperation,
                o => CanDeleteFattura);
            DeleteRicevutaFiscaleCommand = new DelegateCommand(
                DeleteRicevutaFiscaleOperation,
                o => CanDeleteRicevutaFiscale);
            DeleteNotaCreditoCommand = new DelegateCommand(
                DeleteNotaCreditoOperation,
                o => CanDeleteNotaCredito);
            DeleteDdtCommand = new DelegateCommand(
                DeleteDdtOperation,
                o => CanDeleteDdt);
            StampaCommand = new DelegateCommand(
                StampaOperation,
                o => CanStampa);
            CancelCommand = new DelegateCommand(
                CancelOperation,
                o => CanCancel);
            CheckedRowCommand = new DelegateCommand(
                CheckedRowOperation,
                o => IsNotaCredito);
            DoubleClickRowCommand = new DelegateCommand(
                DoubleClickRowOperation,
                o => IsNotaCredito);

            SvuotaNumDeletedCommand = new DelegateCommand(
                SvuotaNumDeletedOperation,
                o => CanSvuotaNumDeleted);

            AddDettaglioLiberoNCCommand = new DelegateCommand(
                AddDettaglioLiberoNCOperation,
                o => CanAddDettaglioLiberoNC);

           
            RemoveDettaglioLiberoNCCommand = new DelegateCommand(
                RemoveDettaglioLiberoNCOperation,
                o => CanRemoveDettaglioLiberoNC);

            LostFocusCommand = new DelegateCommand(
                CheckArrotondamentoOperation,
                o => !IsBusy && IsVisibleArrotondamento);

            ArrotondaCommand = new DelegateCommand(
                ArrotondamentoOperation,
                o => !IsBusy && !IsVisibleArrotondamento);

            AnnullaArrotondamentoCommand = new DelegateCommand(
                AnnullaArrotondamentoOperation,
                o => !IsBusy && IsVisibleArrotondamento);
        }

        #endregion

        public override void InitModels()
        {
            numerazioniModel = new NumerazioniModel();
            numerazioniModel.OnGetNumerazioniDeletedCompleted += numerazioniModel_OnGetNumerazioniDeletedCompleted;
            numerazioniModel.OnGetDatesRangeForDocumentCodeCompleted += numerazioniModel_OnGetDatesRangeForDocumentCodeCompleted;


            anagraficaModel = new AnagraficaModel();
            anagraficaModel.OnGetAnagraficaCompleted += anagraficaModel_OnGetAnagraficaCompleted;

            _headerModel = new HeaderModel();
            _headerModel.OnGetHeaderFileCompleted += _headerModel_OnGetHeaderFileCompleted;
         
            documentiModel = new DocumentiModel();
            documentiModel.OnGetElencoCausalePagamentoCompleted += documentiModel_OnGetElencoCausalePagamentoCompleted;

            AddBaseModel(numerazioniModel);
            AddBaseModel(_headerModel);
            AddBaseModel(anagraficaModel);
            AddBaseModel(documentiModel);
            base.InitModels();
        }

        protected override void RefreshViewModelCommandsConditioned()
        {
            RaiseCanExecuteForCommand(DeleteLavorazioneCommand);
            RaiseCanExecuteForCommand(DeleteFatturaCommand);
            RaiseCanExecuteForCommand(DeleteRicevutaFiscaleCommand);
            RaiseCanExecuteForCommand(DeleteNotaCreditoCommand);
            RaiseCanExecuteForCommand(DeleteDdtCommand);
            RaiseCanExecuteForCommand(SvuotaNumDeletedCommand);
            RaiseCanExecuteForCommand(StampaCommand);
            RaiseCanExecuteForCommand(CancelCommand);
            RaiseCanExecuteForCommand(CheckedRowCommand);
            RaiseCanExecuteForCommand(DoubleClickRowCommand);
            RaiseCanExecuteForCommand(AddDettaglioLiberoNCCommand);
            RaiseCanExecuteForCommand(RemoveDettaglioLiberoNCCommand);
            RaiseCanExecuteForCommand(LostFocusCommand);
            RaiseCanExecuteForCommand(ArrotondaCommand);
            RaiseCanExecuteForCommand(AnnullaArrotondamentoCommand);
            base.RefreshViewModelCommandsConditioned();
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
        }

        #region Private Function

         private void numerazioniModel_OnGetDatesRangeForDocumentCodeCompleted(object sender, EventArgs e)
        {
            var oldMinData = this.minDataOfRange;
            var oldMaxData = this.maxDataOfRange;

            try
            {
                if (sender is DateTime?[] && ((DateTime?[])sender).Length >= 2)
                {
                    DateTime?[] dts = (DateTime?[])sender;

                    minDataOfRange = dts[0].HasValue ? new DateTime(dts[0].Value.Year, dts[0].Value.Month, dts[0].Value.Day, 0, 0, 0) : new DateTime(RefYear.Year, 1, 1);
                    maxDataOfRange = dts[1].HasValue ? new DateTime(dts[1].Value.Year, dts[1].Value.Month, dts[1].Value.Day, 23, 59, 59) : new DateTime(RefYear.Year, DateTime.Today.Month, DateTime.Today.Day, 23, 59, 59);

                    bdRangeDataMessage = string.Format(LocRM.GetString("alertFormatDataCreazione"), minDataOfRange.ToString("dd/MM/yyyy"), maxDataOfRange.ToString("dd/MM/yyyy"));
                }
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
                minDataOfRange = new DateTime(DateTime.Today.Year, 1, 1);
                maxDataOfRange = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 23, 59, 59);
            }
            if (!oldMinData.Equals(minDataOfRange) || !oldMaxData.Equals(maxDataOfRange))
            {
                RefreshDelegateCommand();
            }
        }

        private void anagraficaModel_OnGetAnagraficaCompleted(object sender, AnagraficaEventArgs ae)
        {
            if (ae.Data != null && documento != null)
            {
                documento.Veicolo.Cliente = ae.Data;
            }
            CheckInitCompleted();

            OnPropertyChanged("bdListaIbanCliente");
        }

        private void _headerModel_OnGetHeaderFileCompleted(object sender, EventArgs e)
        {
            CheckInitCompleted();
        }

        private void numerazioniModel_OnGetNumerazioniDeletedCompleted(Pair[] nd)
        {
            if (nd != null)
            {
                bdListaCodiciFattureDeleted = nd.ToList();
            }

            if (!isChangedYear) CheckInitCompleted();
            else
            {
                isChangedYear = false;
                SvuotaNumDeletedOperation(null);
                RefreshDelegateCommand();
            }
        }

        private void documentiModel_OnGetElencoCausalePagamentoCompleted(object sender, EventArgs e)
        {
            if (sender != null) bdListaCausalePagamento = (List<Pair>)sender;
            CheckInitCompleted();
        }

        #endregion
        #region Private Method

        ObservableCollection<DettaglioDocumento> dettagliSelezionati;

        public ObservableCollection<DettaglioDocumento> DettagliSelezionati
        {
            get { return dettagliSelezionati; }
            set {
                dettagliSelezionati = value;
                OnPropertyChanged("DettagliSelezionati");
            }
        }

        DettaglioDocumento dettaglioSelezionato;

        protected DettaglioDocumento DettaglioSelezionato
        {
            get { return dettaglioSelezionato; }
            set {
                if (dettaglioSelezionato != null)
                {
                    dettaglioSelezionato.PropertyChanged -= dettaglioSelezionato_PropertyChanged;
                }
                dettaglioSelezionato = value;
                if (dettaglioSelezionato != null)
                {
                    dettaglioSelezionato.PropertyChanged += dettaglioSelezionato_PropertyChanged;
                }
            }
        }

        void dettaglioSelezionato_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsSelected"))
            {
                updateDettagliSelezionati(dettaglioSelezionato);
            }
        }

        private void updateDettagliSelezionati(DettaglioDocumento _dettaglio)
        {

            if (_dettaglio != null)
            {
                if (DettagliSelezionati == null)
                {
                    DettagliSelezionati = new ObservableCollection<DettaglioDocumento>();
                }
                if (_dettaglio.IsSelected)
                {
                    if (!DettagliSelezionati.Contains(_dettaglio))
                    {
                        DettagliSelezionati.Add(_dettaglio);
                    }
                } else
                {
                    if (DettagliSelezionati.Contains(_dettaglio))
                    {
                        DettagliSelezionati.Remove(_dettaglio);
                    }
                }
            }

            OnPropertyChanged("rowSelected");
            OnPropertyChanged("bdTotaleNC");
            RefreshViewModelCommandsConditioned();

        }

        #endregion

        #region Operations

        private void CheckArrotondamentoOperation(object param)
        {
            var valid = true;

            valid = valid && documento.Arrotondamento.HasValue && documento.Arrotondamento.Value > 0;
            valid = valid && documento.Arrotondamento.HasValue && ((documento.Arrotondamento.Value / documento.Totale) <= percMaxArrotondamento);

            if (!valid)
            {
                ShowMessage(LocRM.GetString("errorArr"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void ArrotondamentoOperation(object param)
        {
            if (!IsVisibleArrotondamento)
            {
                decimal suggested = Math.Floor(documento.Totale);

                if (suggested < bdTotaleDocumento)
                    bdTotaleAccordato = suggested;

                IsVisibleArrotondamento = true;
            }
        }

        private void AnnullaArrotondamentoOperation(object param)
        {
            IsVisibleArrotondamento = false;
            bdTotaleAccordato = documento != null ? documento.Totale : 0;
            bdArrotondamento = null;
            OnPropertyChanged("bdArrotondamento");
            OnPropertyChanged("bdTotaleNC");
        }

        private void DeleteLavorazioneOperation(object param)
        {
            if (documento != null)
            {
                if (String.IsNullOrEmpty(documento.GetCodiceFromTipoDoc(TipoDocumentoEmesso.Fattura)) &&
                    String.IsNullOrEmpty(documento.GetCodiceFromTipoDoc(TipoDocumentoEmesso.RicevutaFiscale)) &&
                    String.IsNullOrEmpty(documento.GetCodiceFromTipoDoc(TipoDocumentoEmesso.RicevutaFiscaleNonPagata)))
                {
                    Dictionary<string, object> rtnValues = new Dictionary<string, object> { { REF_DELETE_TYPE_DOCUMENTO, TipoDocumentoEmesso.LavorazioneEseguita } };
                    this.CloseUserControl(rtnValues);
                }
                else
                {
                    ShowMessage(LocRM.GetString("InfoDeleteLavEseguita"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        private void DeleteFatturaOperation(object param)
        {
            if (String.IsNullOrEmpty(documento.GetCodiceFromTipoDoc(TipoDocumentoEmesso.NotaCredito)))
            {
                Dictionary<string, object> rtnValues = new Dictionary<string, object> { { REF_DELETE_TYPE_DOCUMENTO, TipoDocumentoEmesso.Fattura } };
                this.CloseUserControl(rtnValues);
            }
            else
            {
                ShowMessage(LocRM.GetString("InfoDeleteDocFiscaleWithNC"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void DeleteRicevutaFiscaleOperation(object param)
        {
            if (documento != null)
            {
                if (String.IsNullOrEmpty(documento.GetCodiceFromTipoDoc(TipoDocumentoEmesso.NotaCredito)))
                {
                    Dictionary<string, object> rtnValues = new Dictionary<string, object> { { REF_DELETE_TYPE_DOCUMENTO, documento.IsRicevutaFiscale ? TipoDocumentoEmesso.RicevutaFiscale : TipoDocumentoEmesso.RicevutaFiscaleNonPagata } };
                    this.CloseUserControl(rtnValues);
                }
            }
            else
            {
                ShowMessage(LocRM.GetString("InfoDeleteDocFiscaleWithNC"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void DeleteNotaCreditoOperation(object param)
        {
                Dictionary<string, object> rtnValues = new Dictionary<string, object> { { REF_DELETE_TYPE_DOCUMENTO, TipoDocumentoEmesso.NotaCredito } };
                this.CloseUserControl(rtnValues);
        }
        private void DeleteDdtOperation(object param)
        {
            if (documentoTrasporto != null)
            {
                Dictionary<string, object> rtnValues = new Dictionary<string, object> { { REF_DELETE_TYPE_DOCUMENTO, TipoDocumentoEmesso.DocumentoTrasporto } };
                this.CloseUserControl(rtnValues);
            }
        }
        protected override void EsportaFatturaElettronicaOperation(object param)
        {
            if (documento != null && documento != null)
            {
                this.DocumentoXML = documento;
                this.EsportaFatturaElettronica();
            }
        }
        protected override void EsportaNotaCreditoElettronicaOperation(object param)
        {
            if (documento != null && documento != null)
            {
                this.DocumentoXML = documento;
                this.EsportaNotaCreditoElettronica();
            }
        }

        protected override void EsportaScontrinoOperation(object param)
        {
            if (documento != null && documento != null)
            {
                this.DocumentoXML = documento;
                this.EsportaScontrino();
            }
        }

        protected override void EsportaScontrinoNCOperation(object param)
        {
            if (documento != null && documento != null)
            {
                this.DocumentoXML = documento;
                this.EsportaScontrinoNC();
            }
        }

        private void StampaOperation(object param)
        {
            var hashtableRtn = new Dictionary<string, object>();
            List<DettaglioDocumento> dettagliDaNC = new List<DettaglioDocumento>();

            if (documento != null)
            {
                if (!documento.StatoEnum.Equals(destinationStatoDocumento))
                {
                    if (DettagliSelezionati != null && DettagliSelezionati.Count > 0)
                    {
                        int index = 0;
                        foreach (DettaglioDocumento det in DettagliSelezionati)
                        {
                            DettaglioDocumento newDet = (DettaglioDocumento)det.Clone();
                            newDet.IdRigaDet = -1;             //indica nuovo dettaglio
                            newDet.TipoRiga = (byte)TipoDettaglioDocumento.RigaArticolo;
                            newDet.OrdinamentoDettaglio = index + 1;
                            dettagliDaNC.Add(newDet);
                            index++;
                        }
                    }
                }
                hashtableRtn.Add(REF_INTESTATARIO, bdIndirizzoFatturazioneSel);
                hashtableRtn.Add(REF_IBAN_OFFICINA, IsVisibleIbanOff ? bdIbanOfficinaSel : string.Empty);
                hashtableRtn.Add(REF_NC_DETTAGLI_SELEZIONATI, dettagliDaNC);
                hashtableRtn.Add(REF_DATA_DOCUMENT, bdData);

                hashtableRtn.Add(REF_INCLUDI_MO_IN_NC, IncludiManodoperaInNc);
                hashtableRtn.Add(REF_INCLUDI_MC_IN_NC, IncludiMatConsInNc);
                hashtableRtn.Add(REF_INCLUDI_ARROTON_IN_NC, IncludiArrotondamento);

                if (bdCodiceFatturaDeleted != null)
                {
                    hashtableRtn.Add(REF_NUMERAZIONE_DELETED_USED, bdCodiceFatturaDeleted.Value);
                }

                if (!IsNotaCredito)
                {
                    hashtableRtn.Add(REF_SHOW_INTEST_OFFICINA, IsVisibleIntestazioneOff);
                }

                if (IsVisibleIban)
                {
                    hashtableRtn.Add(REF_IBAN_INTESTATARIO, bdIbanClienteSel);
                }

                if (IsEditable)
                {
                    if (IsFattura) hashtableRtn.Add(REF_IS_PAIDINVOICE, documento.DocFlagCorrispNonPag);
                    hashtableRtn.Add(REF_IS2UPGRADE, null);
                }

                if (!IsPagato && StatoAbstractDocumento.RicevutaFiscale.Equals(destinationStatoDocumento))
                {
                    hashtableRtn.Add(REF_CORR_RIC_NP, bdCorrispettivoPagato);
                    hashtableRtn.Add(REF_RESULT_DOCUMENTO, StatoAbstractDocumento.RicevutaFiscaleNonPagata);
                } else
                {
                    hashtableRtn.Add(REF_RESULT_DOCUMENTO, destinationStatoDocumento);

                    //START CORRISPETTIVI ELETTRONICI
                    Dictionary<String, Object> ceMap = new Dictionary<string, object>
                    {
                        //CODICE_LOTTERIA
                        {"CODICE_LOTTERIA", this.bdCodiceLotteria}
                    };

                    if (StatoAbstractDocumento.NotaCredito.Equals(destinationStatoDocumento))
                    {
                        ceMap.Add("NUM_AZZERAMENTO", this.bdNumAzzeramento);
                        ceMap.Add("NUM_SCONTRINO", this.bdNumScontrino);
                        ceMap.Add("DATA_SCONTRINO", this.bdDataScontrino);
                    }
                    //END CORRISPETTIVI ELETTRONICI
                    hashtableRtn.Add(REF_DETTAGLI_CE, ceMap);
                }

                if (bdArrotondamento.HasValue)
                {
                    hashtableRtn.Add(REF_ARROTONDAMENTO, bdArrotondamento);
                    hashtableRtn.Add(REF_IVA_ARROTONDAMENTO, bdIvaPerArrotondamento);
                }

                if (!this.isDocElettronico && this.bdUseSplitPayment)
                    hashtableRtn.Add(REF_APPLICA_SPLIT_PAYMENT, this.bdUseSplitPayment);
                else
                {
                    Dictionary<String, Object> faPAMap = null;
                    if (IsPA)
                    {
                        faPAMap = new Dictionary<string, object>
                        {
                            {REF_APPLICA_SPLIT_PAYMENT, this.bdUseSplitPayment},
                            {"CUF", this.bdCuf},
                            {"CUP", this.bdCup},
                        	{"CIG", this.bdCig},
                            {"IdDocumentoPA", this.bdIdDocumentoPA},
                            {"DataDocumentoPA", this.bdDataDocumentoPA},
                            {"TipoOrdinePA", documento.ConvertTipoOrdine2Byte(this.bdTipoOrdinePA)},
                        };
                    } else if (IsDocElettronico_NoDocPA)
                    {
                        faPAMap = new Dictionary<string, object>
                        {
                            {REF_APPLICA_SPLIT_PAYMENT, this.bdUseSplitPayment},
                            {"EmailPEC", this.bdEmailPec},
                            {"CodDest_B2B", this.bdCodDestinatarioB2B},
                            {"Rif_NumLinea", this.bdRiferimentoNumeroLinea},
                            {"IdDocumento", this.bdIdDocumento},
                            {"TipoDato", this.bdTipoDato},
                            {"Rif_Testo", this.bdRiferimentoTesto},
                        };
                    }

                    if (faPAMap != null && !string.IsNullOrEmpty(this.bdRiferimentoAmministrazione))
                    {
                        faPAMap.Add("Rif_Amministrazione", this.bdRiferimentoAmministrazione);
                    }

                    if (faPAMap != null && this.bdImportoBollo > 0)
                    {
                        faPAMap.Add("ImportoBollo", this.bdImportoBollo);
                    }

                    if (faPAMap != null) faPAMap.Add("EsportaDatiPagamento", this.bdEsportaDatiPagamento);
                    hashtableRtn.Add(REF_DETTAGLI_FATTURA_ELETTRONICA, faPAMap);
                }

                if (this.bdRitenutaAcconto)
                {
                    Dictionary<String, Object> ra = new Dictionary<string, object>
                    {
                        {"IsRitenutaAcconto", this.bdRitenutaAcconto},
                        {"PercRitenutaAcconto", this.bdPercRitenutaAcconto},
                        {"PercQuotaImponibile", this.bdPercQuotaImponibile},
                        {"TipoRitenuta", this.bdTipoRitenuta.Key},
                        {"CausalePagamento", this.bdCausalePagamento.Key},
                        {"ImportoRitenutaAcconto", this.bdImportoRitenutaAcconto},
                    };
                    hashtableRtn.Add(REF_DETTAGLI_FATTURA_RITENUTA_ACCONTO, ra);
                }

                Session.Instance.GoLog.Debug(this, string.Format("Creazione documento emesso : {0}", destinationStatoDocumento.ToString()));
            } else
            {
                hashtableRtn.Add(REF_DATA_DOCUMENT, bdData);

                if (bdCodiceFatturaDeleted != null)
                {
                    hashtableRtn.Add(REF_NUMERAZIONE_DELETED_USED, bdCodiceFatturaDeleted.Value);
                }

                if (IsEditable)
                {
                    hashtableRtn.Add(REF_IS2UPGRADE, null);
                }

                hashtableRtn.Add(REF_RESULT_DOCUMENTO, destinationStatoDocumento);
                hashtableRtn.Add(REF_IS_DOCUMENTO_TRASPORTO, true);

                Session.Instance.GoLog.Debug(this, string.Format("Creazione documento emesso : {0}", destinationStatoDocumento.ToString()));
            }
            this.CloseUserControl(hashtableRtn);
        }

        private void CancelOperation(object param)
        {
            var hashtableRtn = new Dictionary<string, object>();
            if (documento != null)
            {
                hashtableRtn.Add(REF_RESULT_DOCUMENTO, documento.StatoEnum);
                hashtableRtn.Add(REF_CANCEL_PRINT, true);

                Session.Instance.GoLog.Debug(this, string.Format("Annullata operazione di creazione documento emesso : {0}", destinationStatoDocumento.ToString()));
            }
            else if (documentoTrasporto != null)
            {
                hashtableRtn.Add(REF_RESULT_DOCUMENTO, documentoTrasporto.StatoEnum);
                hashtableRtn.Add(REF_CANCEL_PRINT, true);

                Session.Instance.GoLog.Debug(this, string.Format("Annullata operazione di creazione documento di trasporto : {0}", destinationStatoDocumento.ToString()));
            }

            this.CloseUserControl(hashtableRtn);
        }

        #endregion

        #region Can Operation

        private bool CanDeleteLavorazione
        {
            get
            {
                return !IsBusy && IsVisibleDeleteLavorazione;
            }
        }

        private bool CanDeleteFattura
        {
            get
            {
                return !IsBusy && IsVisibleDeleteFattura;
            }
        }

        private bool CanDeleteRicevutaFiscale
        {
            get
            {
                return !IsBusy && IsVisibleDeleteRicevutaFiscale;
            }
        }

        private bool CanDeleteNotaCredito
        {
            get
            {
                return !IsBusy && IsVisibleDeleteNotaCredito;
            }
        }

        private bool CanDeleteDdt
        {
            get
            {
                return !IsBusy && IsVisibleDeleteDdt;
            }
        }

        protected override bool CanEsportaFatturaElettronica {
            get { return !IsBusy && documento != null && IsVisibleEsportaFatturaElettronica && VerificaCampiObbligFatturaElettronica(); }
        }

        protected override bool CanEsportaNotaCreditoElettronica {
            get { return !IsBusy && documento != null && IsVisibleEsportaNotaCreditoElettronica && VerificaCampiObbligFatturaElettronica(); }
        }

        protected override bool CanEsportaScontrino
        {
            get { return !IsBusy && documento != null && this.IsVisibleEsportaScontrino; }
        }

        protected override bool CanEsportaScontrinoNC
        {
            get { return !IsBusy && documento != null && this.IsVisibleEsportaScontrinoNC; }
        }

        private bool CanStampa
        {
            get
            {
                return !IsBusy &&
                            (bdIndirizzoFatturazioneSel != null || this.IsDocumentoTrasporto) &&
                            (!IsVisibleIban || (bdIbanClienteSel != null)) &&
                            (!IsVisibleIbanOff || (bdIbanOfficinaSel != null)) &&
                            (!isNew || (bdData >= minDataOfRange && bdData <= maxDataOfRange)) &&
                            (!IsNotaCredito || ((DettagliSelezionati != null && DettagliSelezionati.Count > 0) || (documento != null && documento.DocNotaCredNum != null))) &&
                            (!this.IsRicevutaFiscale || controlloAcconto == string.Empty) &&
                            (!this.IsDocElettronico || this.VerificaCampiObbligFatturaElettronica()) &&
                            (!this.bdRitenutaAcconto || this.VerificaCampiObbligFatturaRitenutaAcconto()) &&
                            (!this.IsVisibleSPForFieldRT || this.VerificaCampiObbligRT())
                    ;
            }
        }


        private void setFieldForFattB2B(){
            if (State == ViewModelState.New && IsDocElettronico_NoDocPA && documento != null)
            {
                if (tipoAzienda)
                {
                    bdEmailPec = string.Empty; 
                    bdCodDestinatarioB2B = "0000000";
                }
                else {
                    bdEmailPec = !string.IsNullOrWhiteSpace(documento.EmailPECB2B) && (this.destinationStatoDocumento.Equals(StatoAbstractDocumento.Fattura) || this.destinationStatoDocumento.Equals(StatoAbstractDocumento.NotaCredito)) ? documento.EmailPECB2B : (documento.Veicolo != null && documento.Veicolo.Cliente != null ? documento.Veicolo.Cliente.EmailPec : string.Empty);
                    bdCodDestinatarioB2B = !string.IsNullOrWhiteSpace(documento.CodDestinatarioB2B) && (this.destinationStatoDocumento.Equals(StatoAbstractDocumento.Fattura) || this.destinationStatoDocumento.Equals(StatoAbstractDocumento.NotaCredito)) ? documento.CodDestinatarioB2B : (documento.Veicolo != null && documento.Veicolo.Cliente != null ? documento.Veicolo.Cliente.CodDestinatarioB2B : string.Empty);
                }
            }        
        }

        private bool VerificaCampiObbligFatturaElettronica()
        {
            return (!IsPA || this.VerificaCampiObbligFatturaPA()) &&
                   (!IsDocElettronico_NoDocPA || this.VerificaCampiObbligFatturaB2B()) &&
                   (this.VerificaCampiFiscali());
        }

        private bool VerificaCampiObbligFatturaPA()
        {
            return ((!string.IsNullOrWhiteSpace(bdCuf) && bdCuf.Length == 6) || (documento != null && !string.IsNullOrWhiteSpace(documento.Cuf) && documento.Cuf.Equals("-")))
                    &&
                   (this.bdTipoOrdinePA.Equals(TipoOrdine.Nessuno) || (!this.bdTipoOrdinePA.Equals(TipoOrdine.Nessuno) && !string.IsNullOrWhiteSpace(bdIdDocumentoPA)));
        }

        private bool VerificaCampiObbligFatturaB2B()
        {
            return
                    (!string.IsNullOrWhiteSpace(bdEmailPec) || !string.IsNullOrWhiteSpace(bdCodDestinatarioB2B)) &&
                    (string.IsNullOrWhiteSpace(bdEmailPec) || (!string.IsNullOrWhiteSpace(bdEmailPec) && Regex.IsMatch(bdEmailPec, @"^([a-zA-Z0-9._%-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,4})?$"))) &&
                    (string.IsNullOrWhiteSpace(bdCodDestinatarioB2B) || (!string.IsNullOrWhiteSpace(bdCodDestinatarioB2B) && bdCodDestinatarioB2B.Length == 7)) &&
                    (string.IsNullOrWhiteSpace(bdRiferimentoNumeroLinea) || (!string.IsNullOrWhiteSpace(bdRiferimentoNumeroLinea) && !string.IsNullOrWhiteSpace(bdIdDocumento))) &&
                    (string.IsNullOrWhiteSpace(bdRiferimentoTesto) || (!string.IsNullOrWhiteSpace(bdRiferimentoTesto) && !string.IsNullOrWhiteSpace(bdTipoDato)))
                    ;
        }


        private bool VerificaCampiFiscali()
        {
            return (IsPrivato || IsAzienda);
        }

        private bool VerificaCampiObbligFatturaRitenutaAcconto()
        {
            return
                !string.IsNullOrWhiteSpace(this.bdPercQuotaImponibile) && "0" != this.bdPercQuotaImponibile &&
                !string.IsNullOrWhiteSpace(this.bdPercRitenutaAcconto) && "0" != this.bdPercRitenutaAcconto &&
                this.bdTipoRitenuta != null && !string.IsNullOrWhiteSpace(this.bdTipoRitenuta.Key) &&
                this.bdCausalePagamento != null && !string.IsNullOrWhiteSpace(this.bdCausalePagamento.Key);
        }

        private bool VerificaCampiObbligRT() {
            return !string.IsNullOrEmpty(this.bdNumAzzeramento) && Regex.IsMatch(this.bdNumAzzeramento, @"[0-9]{4}") &&
                    !string.IsNullOrEmpty(this.bdNumScontrino) && Regex.IsMatch(this.bdNumScontrino, @"[0-9]{4}");
        }

        private bool CanCancel
        {
            get
            {
                return !IsBusy;
            }
        }

        #endregion

        #region override function

        protected override void LoadDataFromInput()
        {
            if (InputArguments.ContainsKey(REF_STATO_DESTINATION_DOCUMENTO))
            {
                destinationStatoDocumento =
                    (StatoAbstractDocumento)InputArguments[REF_STATO_DESTINATION_DOCUMENTO];
            }

            if (InputArguments.ContainsKey(REF_DOCUMENTO))
            {
                if (!InputArguments.ContainsKey(REF_IS_DOCUMENTO_TRASPORTO))
                {
                    documento = (DocumentoEmesso)((BaseObject)InputArguments[REF_DOCUMENTO]).Clone();
                    if (documento != null)
                    {
                        if (destinationStatoDocumento.Equals(StatoAbstractDocumento.NotaCredito) &&
                           (documento.LinkedDocs != null && documento.LinkedDocs.Count() > 1))
                        {
                            // NotaCredito, nulla da fare
                            IsVisibleArrotondamento = false;
                            bdTotaleAccordato = documento.LinkedDocs.Sum(d => d.Totale);
                        } else
                        {
                            IsVisibleArrotondamento = documento.Arrotondamento.HasValue && documento.Arrotondamento.Value > 0;

                            if (IsVisibleArrotondamento)
                            {
                                if (documento.Arrotondamento.HasValue) bdTotaleAccordato = documento.Totale - documento.Arrotondamento.Value;
                            }
                            else
                            {
                                bdTotaleAccordato = documento.Totale;
                            }
                        }

                        IsVisibleRitenutaAcconto = documento.ImportoRitenutaAcconto.HasValue && documento.ImportoRitenutaAcconto.Value > 0;
                        if (IsVisibleRitenutaAcconto)
                        {
                            if (documento.ImportoRitenutaAcconto.HasValue) bdTotaleWithRitenutaAcconto = documento.Totale - documento.ImportoRitenutaAcconto.Value;
                        } else
                        {
                            bdTotaleWithRitenutaAcconto = documento.Totale;
                        }
                    }
                }
                else
                {
                    isDocumentoTrasporto = (bool)InputArguments[REF_IS_DOCUMENTO_TRASPORTO];
                    documentoTrasporto = (DocumentoTrasporto)((BaseObject)InputArguments[REF_DOCUMENTO]).Clone();
                }
            }
            if (InputArguments.ContainsKey(REF_IVA_LIST))
            {
                dettaglioLiberoNC.IvaList = (List<Iva>)InputArguments[REF_IVA_LIST];
            }
            
            if (InputArguments.ContainsKey(REF_IS_DOCUMENTO_ELETTRONICO) && this.documento != null && this.documento.TipoFattura != (byte)0)
            {
                this.isDocElettronico = (bool)InputArguments[REF_IS_DOCUMENTO_ELETTRONICO];
                this.tipoDocElettronico = this.documento.TipoFattura;

                if (this.State == ViewModelState.New && this.IsDocElettronico_NoDocPA)
                {
                    this.bdEsportaDatiPagamento = documento.EsportaDatiPagamento;
                }
            }

            if (InputArguments.ContainsKey(REF_IS_VENDITA))
            {
                this.isVendita = (bool)InputArguments[REF_IS_VENDITA];
            }

            if (InputArguments.ContainsKey(REF_APPLICA_SPLIT_PAYMENT))
            {
                this.useSplitPayment = (bool)InputArguments[REF_APPLICA_SPLIT_PAYMENT];
            }

            if (InputArguments.ContainsKey(REF_DOCUMENTO) && InputArguments.ContainsKey(REF_STATO_DESTINATION_DOCUMENTO) && this.documento != null
                && (documento.StatoEnum == destinationStatoDocumento ||
                    (destinationStatoDocumento == StatoAbstractDocumento.RicevutaFiscale && documento.StatoEnum == StatoAbstractDocumento.RicevutaFiscaleNonPagata)
                    )
                )
            {

                TipoDocumentoEmesso tipoDoc;
                if (!Enum.TryParse<TipoDocumentoEmesso>(string.Concat((int)documento.StatoEnum), out tipoDoc)) tipoDoc = 0;

                data = documento.GetDataFromTipoDoc(tipoDoc);
                isNew = false;
            } else if (InputArguments.ContainsKey(REF_DOCUMENTO) && InputArguments.ContainsKey(REF_STATO_DESTINATION_DOCUMENTO) && this.documento != null
                && documento.Stato > (byte)destinationStatoDocumento
                )
            {
                TipoDocumentoEmesso tipoDoc;
                if (!Enum.TryParse<TipoDocumentoEmesso>(string.Concat((int)destinationStatoDocumento), out tipoDoc)) tipoDoc = 0;

                data = documento.GetDataFromTipoDoc(tipoDoc);

                if (documento.StatoEnum != StatoAbstractDocumento.RicevutaFiscaleNonPagata || destinationStatoDocumento != StatoAbstractDocumento.Fattura)
                    isNew = false;
            } else if (InputArguments.ContainsKey(REF_DOCUMENTO) && InputArguments.ContainsKey(REF_STATO_DESTINATION_DOCUMENTO) && this.documentoTrasporto != null)
            {
                TipoDocumentoEmesso tipoDoc;
                if (!Enum.TryParse<TipoDocumentoEmesso>(string.Concat((int)destinationStatoDocumento), out tipoDoc)) tipoDoc = TipoDocumentoEmesso.DocumentoTrasporto;

                data = documentoTrasporto.GetDataFromTipoDoc(tipoDoc);
                if (documentoTrasporto.StatoDdt != Convert.ToByte(StatoAbstractDocumento.InCreazione)) isNew = false;
            }
            Init();
        }

        public override void Init()
        {
            if (documento != null) this.InitDocumentoEmesso();
            else if (this.documentoTrasporto != null) this.InitDocumentoTrasporto();
        }

        private void InitDocumentoEmesso()
        {
            IsBusy = true;

            isVisibleIntestazioneOff = Session.Instance.CurrentUser.CanPrintIntestazioneOfficina;

            this.IsPagato = !(documento != null && documento.DocRFNoPagNum != null && documento.DocFlagCorrispNonPag == 1) || (StatoAbstractDocumento.Fattura).Equals(destinationStatoDocumento);

            if (documento != null) corrispettivoPagato = !isPagato ? documento.DocImpCorrispPag : documento.Totale;

            semaforo = 3 + (documento != null && documento.Veicolo != null && documento.Veicolo.Cliente != null ? 1 : 0);
            timestampTimer = DateTime.Now;
            if (this.IsDocElettronico)
                numerazioniModel.GetNumerazioniDeletedAsync(destinationStatoDocumento, this.RefYear.Year, isDocElettronico, isVendita, this.isDocumentoTrasporto, this.documento.TipoFattura);
            else
                numerazioniModel.GetNumerazioniDeletedAsync(destinationStatoDocumento, this.RefYear.Year, isDocElettronico, isVendita, this.isDocumentoTrasporto, 0);
            this.SetLabelNavBar();

            if (documento != null && documento.Veicolo != null && documento.Veicolo.Cliente != null)
            {
                anagraficaModel.GetAnagraficaCompleta(documento.Veicolo.Cliente);
            }

            _headerModel.CheckHeaderFileAsync();

            IncludiArrotondamento = documento != null && isNew && documento.Arrotondamento.HasValue && documento.Arrotondamento.Value > 0;

            if ((documento.StatoEnum).Equals(StatoAbstractDocumento.InCreazione) && isDocElettronico)
            {
                if (IsPA)
                {
                    //Il campo data non è modificabile.
                    //imposto per default la data d'oggi
                    this.bdDataDocumentoPA = DateTime.Today;
                    //una fattura elettronica verso la PA deve sempre applicare split payment
                    this.bdUseSplitPayment = true;
                }
            } else this.CheckSplitPayment = documento != null && documento.UseSplitPayment;

            documentiModel.GetElencoCausalePagamentoAsync();
           
            if (documento != null)
            {
                Session.Instance.GoLog.Debug(this, string.Format("Init del documento: id = {0}, numFdL = {1}, destinationStatoDocumento = {2}", (documento.IdTestata + ""), (documento.Codice ?? "-"), this.destinationStatoDocumento.ToString()));
            }

            //Non ci deve essere la possibilità di eliminazione del Flag "Esporta Contratti Di Pagamento"
            //o per Fatture o per Ricevute Fiscali con importo = 0 fiscalmente valide
            if (documento.DocFlagLavInGaranzia == byte.Parse("1") || documento.TotaleFatturato == 0)
            {
                bdEsportaDatiPagamento = false;
            }

            DettagliSelezionati = new ObservableCollection<DettaglioDocumento>();
        }

        private void InitDocumentoTrasporto()
        {//per i semafori non ci sono cliente e veicoli, ma destinatario
            IsBusy = true;

            semaforo = 1 + (documentoTrasporto != null && documentoTrasporto.Destinatario != null ? 1 : 0);
            timestampTimer = DateTime.Now;
            numerazioniModel.GetNumerazioniDeletedAsync(destinationStatoDocumento, this.RefYear.Year, isDocElettronico, isVendita, this.isDocumentoTrasporto, 0);
            this.SetLabelNavBar();

            if (documentoTrasporto != null && documentoTrasporto.Destinatario != null)
            {
                anagraficaModel.GetAnagraficaCompleta(documentoTrasporto.Destinatario);
            }

            _headerModel.CheckHeaderFileAsync();

            if (documentoTrasporto != null)
            {
                Session.Instance.GoLog.Debug(this, string.Format("Init del documento: id = {0}, numFdL = {1}, destinationStatoDocumento = {2}", (documentoTrasporto.IdTestata + ""), (documentoTrasporto.DDTNum ?? "-"), this.destinationStatoDocumento.ToString()));
            }
        }

        protected override void CheckInitCompleted()
        {
            if (Interlocked.Decrement(ref semaforo) == 0)
            {
                if (isDocumentoTrasporto)
                {
                    Dispatcher.BeginInvoke(DispatcherPriority.Send,
                    new EventHandler(AfterCheckInitCompletedDdt), null, EventArgs.Empty);
                } else
                {
                    Dispatcher.BeginInvoke(DispatcherPriority.Send,
                    new EventHandler(AfterCheckInitCompleted), null, EventArgs.Empty);
                }

                OnPropertyChanged("IsVisibleEsportaFatturaElettronica");
                OnPropertyChanged("IsVisibleEsportaNotaCreditoElettronica");
            }
        }

        private void AfterCheckInitCompleted(object sender, EventArgs e)
        {

            LoadListe();
            if (!IsNew)
            {
                IsNew = true;
                if (documento.IntestatarioDocumentoEmesso != null && !string.IsNullOrWhiteSpace(documento.IntestatarioDocumentoEmesso.RagioneSociale))
                {
                    bdIndirizzoFatturazioneSel = bdListaIndirizziFatturazione.FirstOrDefault(a => (documento.IntestatarioDocumentoEmesso.RagioneSociale).Equals(a.RagioneSociale))
                    ?? this.documento.IntestatarioDocumentoEmesso;//per indirizzi vecchi che non sono più presenti in azienda
                } else
                {
                    bdIndirizzoFatturazioneSel = bdListaIndirizziFatturazione.FirstOrDefault();
                }

                if (!string.IsNullOrWhiteSpace(documento.IbanDocumentoEmesso))
                {
                    IsVisibleIban = true;
                    bdIbanClienteSel = bdListaIbanCliente.FirstOrDefault(a => documento.IbanDocumentoEmesso.Equals(a, StringComparison.InvariantCultureIgnoreCase))
                    ?? documento.IbanDocumentoEmesso; //per iban vecchi che non sono più presenti in azienda
                } else
                {
                    bdIbanClienteSel = bdListaIbanCliente.FirstOrDefault();
                }

                IsNew = false;

                IncludiManodoperaInNc = documento.IncludiManodoperaInNC;
                IncludiMatConsInNc = documento.IncludiMatConsInNC;
                IncludiArrotondamento = documento.IncludiArrotondamentoInNC;

            } else if (IsNotaCredito)
            {
                bdIndirizzoFatturazioneSel = documento.IntestatarioDocumentoEmesso;
                bdIbanClienteSel = documento.IbanDocumentoEmesso;

                if (!string.IsNullOrWhiteSpace(documento.IbanDocumentoEmesso))
                {
                    IsVisibleIban = true;
                }

                if (IsDocElettronico_NoDocPA)
                {
                    bdEmailPec = documento.EmailPECB2B;
                    bdCodDestinatarioB2B = documento.CodDestinatarioB2B;
                    bdUseSplitPayment = documento.UseSplitPayment;
                }
            } else
            {
                bdIndirizzoFatturazioneSel = bdListaIndirizziFatturazione.FirstOrDefault();
                bdIbanClienteSel = bdListaIbanCliente.FirstOrDefault();
            }
            SvuotaNumDeletedOperation(null);
            IsBusy = false;
        }

        private void AfterCheckInitCompletedDdt(object sender, EventArgs e)
        {

            LoadListeDdt();
            if (!IsNew)
            {
                IsNew = true;
                OnPropertyChanged("bd");
                IsNew = false;
            }
            SvuotaNumDeletedOperation(null);

            // Forza il refresh totale dei dati su video.
            RefreshBinding("bd");
            IsBusy = false;
        }

        public override void Close()
        {
            if (dettaglioLiberoNC != null)
            {
                dettaglioLiberoNC.PropertyChanged -= dettaglioLiberoNC_PropertyChanged;
            }
            if (dettaglioSelezionato != null)
            {
                dettaglioSelezionato.PropertyChanged -= dettaglioSelezionato_PropertyChanged;
            }
            base.Close();
        }

        public override void DestroyModels()
        {
            numerazioniModel.OnGetNumerazioniDeletedCompleted -= numerazioniModel_OnGetNumerazioniDeletedCompleted;
            numerazioniModel.OnGetDatesRangeForDocumentCodeCompleted -= numerazioniModel_OnGetDatesRangeForDocumentCodeCompleted;
            anagraficaModel.OnGetAnagraficaCompleted -= anagraficaModel_OnGetAnagraficaCompleted;
            _headerModel.OnGetHeaderFileCompleted -= _headerModel_OnGetHeaderFileCompleted;
            documentiModel.OnGetElencoCausalePagamentoCompleted -= documentiModel_OnGetElencoCausalePagamentoCompleted;
            base.DestroyModels();
        }

        public override string GetLabel()
        {
            return "Stampa";
        }

        public override void SetLabelNavBar()
        {
            switch (destinationStatoDocumento)
            {
                case StatoAbstractDocumento.Fattura:
                    LabelNavBar = LocRM.GetString("tbPrint") + " " + LocRM.GetString("Fattura");
                    break;
                case StatoAbstractDocumento.RicevutaFiscale:
                    LabelNavBar = LocRM.GetString("tbPrint") + " " + LocRM.GetString("tipoDocRF");
                    break;
                case StatoAbstractDocumento.NotaCredito:
                    LabelNavBar = LocRM.GetString("tbPrint") + " " + LocRM.GetString("tipoDocNC");
                    break;
                case StatoAbstractDocumento.RicevutaFiscaleNonPagata:
                    LabelNavBar = LocRM.GetString("tbPrint") + " " + LocRM.GetString("tipoDocRF_NP");
                    break;
                case StatoAbstractDocumento.DocumentoDiTrasporto:
                    if (documentoTrasporto != null && documentoTrasporto.TipoDDT == Convert.ToByte(TipoDocumentoTrasporto.DDT))
                        LabelNavBar = LocRM.GetString("tbPrint") + " " + LocRM.GetString("tipoDDT");
                    else
                        LabelNavBar = LocRM.GetString("tbPrint") + " " + LocRM.GetString("tipoBollaReso");
                    break;
                default:
                    LabelNavBar = LocRM.GetString("tbPrint");
                    break;
            }
        }

        public override string GetHelpReference()
        {
            string helpRef = null;
            switch (destinationStatoDocumento)
            {
                case StatoAbstractDocumento.Fattura:
                    if (IsPA) helpRef = "FatturaPA.htm";
                    else if (IsDocElettronico_NoDocPA) helpRef = "FatturaElettronicaB2B/B2C";
                    else helpRef = "Fatturaoricevutafiscale.htm";
                    break;
                case StatoAbstractDocumento.RicevutaFiscale:
                    if (Session.Instance.CurrentUser.IsStampaDicituraRF) helpRef = "Fatturaoricevutafiscale.htm";
                    else helpRef = "DocumentoCommercialeScontrinoFiscale.htm";
                    break;
                case StatoAbstractDocumento.LavorazioneEseguita:
                    helpRef = "Lavorazioneeseguita.htm";
                    break;
                case StatoAbstractDocumento.NotaCredito:
                    if (IsPA) helpRef = "NotadicreditoElettronica.htm#NotaCreditoPA";
                    else if (IsDocElettronico_NoDocPA) helpRef = "NotadicreditoElettronica.htm#NotaCreditoB2B_B2C";
                    else helpRef = "Notadicredito.htm";
                    break;
                case StatoAbstractDocumento.RicevutaFiscaleNonPagata:
                    helpRef = "Ricevutafiscalenonpagata.htm";
                    break;
                case StatoAbstractDocumento.DocumentoDiTrasporto:
                    helpRef = "DocumentoDiTrasporto.htm";
                    break;
            }
            return helpRef;
        }

        public override string GetModuleCode()
        {
            return "";
        }

        private decimal CalculateTotaleNotaCredito()
        {
            decimal totale = 0;
            if (documento != null)
            {
                List<DettaglioDocumento> dettagliNC = isNew ? DettagliSelezionati.Where(d => d.IsSelected).ToList() : bdDettagliInNc;
                if (isNew && dettaglioLiberoNC != null && dettaglioLiberoNC.ClsIvaArt != null && dettaglioLiberoNC.IsSelected && !dettagliNC.Contains(dettaglioLiberoNC))
                {
                    dettagliNC.Add(dettaglioLiberoNC);
                }

                DocumentoEmesso documentoNC = ivaUtils.ElaboraDocumentoEmessoPerNotaDiCredito(documento, dettagliNC, includiManodoperaInNc, includiMatConsInNc, Session.Instance.CurrentUser.PercentualeMaterialeConsumo);

                if (includiArrotondamento && documento.Arrotondamento.HasValue && documento.Arrotondamento.Value > 0)
                {
                    documentoNC.Arrotondamento = documento.Arrotondamento.Value;
                }

                List<SubIva> castelletto = documentoNC.ElaboraCastellettoIVA(dettagliNC,
                    Session.Instance.CurrentUser.PercIva,
                    LocRM.GetString("IvaLbl"),
                    LocRM.GetString("IvaEsente"),
                    LocRM.GetString(Session.Instance.CurrentUser.MostraCostoManodopera ? "rptManod" : "GrpB_Manodopera"),
                    LocRM.GetString("rptMatCons"),
                    LocRM.GetString("Arrotondamento"),
                    Session.Instance.CurrentUser.MostraCostoManodopera);

                totale = castelletto != null && castelletto.Count > 0 ? castelletto.Sum(s => s.Importo + s.IvaConScostamento) : 0;
            }
            return totale;
        }

        #endregion

        #region Double-Checked Row

        private void DoubleClickRowOperation(object param)
        {
            if (param != null && param is DettaglioDocumento)
            {
                DettaglioSelezionato = param as DettaglioDocumento;
                DettaglioSelezionato.IsSelected = !DettaglioSelezionato.IsSelected;
                OnPropertyChanged("bdTotaleNC");
            }
        }

        private void SvuotaNumDeletedOperation(object param)
        {
            bdCodiceFatturaDeleted = null;
        }

        private void CheckedRowOperation(object param)
        {
            if (param != null && param is DettaglioDocumento)
            {
                DettaglioSelezionato = param as DettaglioDocumento;
            }
        }

        #endregion

        #region Dettagli libero NC

        private void AddDettaglioLiberoNCOperation(object param)
        {

            dettaglioLiberoNC.IsSelected = true;

            updateDettagliSelezionati(dettaglioLiberoNC);

            IsEnabledDettaglioLiberoNC = false;

        }

        private void RemoveDettaglioLiberoNCOperation(object param)
        {
            dettaglioLiberoNC.IsSelected = false;

            dettaglioLiberoNC.DescArt = string.Empty;
            ImportoDettaglioLiberoNC = 0;
            dettaglioLiberoNC.ClsIvaArt = null;

            if (InputArguments.ContainsKey(REF_IVA_LIST))
            {
                dettaglioLiberoNC.IvaList = (List<Iva>)InputArguments[REF_IVA_LIST];
            }

            updateDettagliSelezionati(dettaglioLiberoNC);

            IsEnabledDettaglioLiberoNC = true;

        }

        #endregion

        public List<DettaglioDocumento> bdDettagliInNc {
            get {
                if (documento != null) {
                    return documento.DettagliInNC;
                } else {
                    return new List<DettaglioDocumento>();
                }
            }
        }

        public ObservableCollection<DettaglioDocumento> dettagli
        {
            get
            {
                if (documento != null)
                {
                    string docNum = string.Empty;

                    if (documento.LinkedDocs == null || documento.LinkedDocs.Count() <= 1)
                    {
                        docNum = !string.IsNullOrEmpty(documento.DocFattNum) ? "Fattura n. " + documento.DocFattNum : (!string.IsNullOrEmpty(documento.DocRicFiscNum) ? "Ricevuta Fiscale n. " + documento.DocRicFiscNum : "Ordine di Lavoro n. " + documento.Codice);
                        documento.Dettagli.ForEach(det => det.DocNum = docNum);

                        return
                        new ObservableCollection<DettaglioDocumento>(
                            documento.Dettagli
                                     .OrderBy(d => d.OrdinamentoDettaglio)
                        );
                    } else
                    {
                        List<DettaglioDocumento> dettList = new List<DettaglioDocumento>();
                        foreach (DocumentoEmesso d in documento.LinkedDocs)
                        {
                            docNum = !string.IsNullOrEmpty(d.DocRFNoPagNum) ? "Ricevuta Fiscale Non Pagata n. " + d.DocRFNoPagNum : (!string.IsNullOrEmpty(d.DocLavEsegNum) ? "Lavorazione Eseguita n. " + d.DocLavEsegNum : "");
                            d.Dettagli.ForEach(det => det.DocNum = docNum);

                            dettList.AddRange(
                                d.Dettagli
                                     .OrderBy(det => det.OrdinamentoDettaglio)
                            );
                        }

                        return new ObservableCollection<DettaglioDocumento>(dettList);
                    }

                } else
                {
                    return new ObservableCollection<DettaglioDocumento>();
                }
            }
        }
    }
}
