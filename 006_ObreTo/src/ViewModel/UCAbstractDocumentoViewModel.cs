using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.View;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Resources;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace ObreTo.ViewModel {
	/// <summary>
	/// Concrete editors supply saving, printing, mail and SMS, and set CanFattura and
	/// CanRicevutaFiscale; the rest of the row, total and print flow is shared here.
	/// </summary>
	public abstract class UCAbstractDocumentoViewModel : AbstractFatturaElettronicaViewModel {

		#region FIELDs

		/// <summary>
		/// Inizializzata nella classe derivata
		/// </summary>
		protected bool loadCostoOrarioManodopera;

		/// <summary>
		/// Inzializzata nella classe derivata
		/// tuttle le manodopere disponibili
		/// </summary>
		protected List<Manodopera> manodopere;

		protected readonly RdlcUtils ivaUtils = new RdlcUtils();

		/// <summary>
		///Inizializzata nella classe derivata 
		/// </summary>
		protected decimal defaultSmaltimentoRifiuti;

		/// <summary>
		/// Raised by AddNewDettaglio2List and AddNewDettaglio2ListDdt with the new row as sender,
		/// so the view can move focus to that row's first cell.
		/// </summary>
		public event EventHandler FocusOnFirstCellEvent;

		// CASTELLINO IVA
		private List<SubIva> subIve = new List<SubIva>();
		/// <summary>
		/// Both lists are rebuilt by RecalculateOnlyTotals. The rounded subIve sums are what the
		/// total properties return for display; the sums of this unrounded list are stored into the
		/// model's TotImponibile, TotIva and Totale.
		/// </summary>
		private List<SubIva> subIveSenzaArrotondamento = new List<SubIva>();

		/// <summary>
		/// Set to true by moveRow after a row is reordered and exposed through
		/// IsChangedOrdinamentoDettagli; nothing in this class sets it back to false.
		/// </summary>
		private bool isChangedOrdinamentoDettagli = false;

		#endregion FIELDs

		#region ICommand

		#region FILTER COMMAND

		public DelegateCommand AddNewDettaglioLiberoCommand { get; set; }

		public DelegateCommand DeleteDettaglioCommand { get; set; }

		public DelegateCommand AddNewDettaglioOperazioneCommand { get; set; }

		public DelegateCommand AddDettagliSmaltimentoRifiutiCommand { get; set; }

		public DelegateCommand RefreshTotalCommand { get; set; }

		public DelegateCommand SelectDettaglioCommnad { get; set; }

		public DelegateCommand RefreshDettaglioCommand { get; set; }

		public DelegateCommand FatturaCommand { get; set; }

		public DelegateCommand PreviewFatturaCommand { get; set; }

		public DelegateCommand SendMailCommand { get; set; }

		public DelegateCommand SendSMSCommand { get; set; }

		public DelegateCommand OpenUcRicambiInMagazzinoCommand { get; set; }

		public DelegateCommand NotaCreditoCommand { get; set; }

		public DelegateCommand EnterKeyCommand { get; set; }

		public DelegateCommand RicevutaFiscaleCommand { get; set; }

		public DelegateCommand PreviewRicevutaFiscaleCommand { get; set; }

		public DelegateCommand MovesRowUpCommand { get; set; }

		public DelegateCommand MoveRowDownCommand { get; set; }

		#endregion FILTER COMMAND

		#endregion ICommand

		#region CONSTRUCTOR

		protected UCAbstractDocumentoViewModel()
			: base() {
			// Each command pairs an operation with a can-execute predicate. The predicates are
			// re-queried when RefreshViewModelCommandsConditioned or
			// RefreshViewModelCommandsUnConditioned raise CanExecute for them, so a new command
			// must be added to one of those lists.
			SendMailCommand = new DelegateCommand(SendMailOperation, o => CanSendMail);
			SendSMSCommand = new DelegateCommand(o => SendSMSOperation(), o => CanSendSMS);
			PreviewFatturaCommand = new DelegateCommand(PreviewFatturaOperation, o => CanPreviewFattura);
			FatturaCommand = new DelegateCommand(FatturaOperation, o => CanFattura);
			NotaCreditoCommand = new DelegateCommand(NotaCreditoOperation, o => CanNotaCredito);
			// Enabled whenever the view model is not busy; EnterKeyOperation itself decides
			// whether a row is actually added.
			EnterKeyCommand = new DelegateCommand(EnterKeyOperation, o => !IsBusy);

            RicevutaFiscaleCommand = new DelegateCommand(RicevutaFiscaleOperation, o => CanRicevutaFiscale);
            PreviewRicevutaFiscaleCommand = new DelegateCommand(PreviewRicevutaFiscaleOperation, o => CanPreviewRicevutaFiscale);

            AddDettagliSmaltimentoRifiutiCommand = new DelegateCommand(o => AddNewDettagliSmaltimentoRifiutiOperation(), o => CanAddDettagliSmaltimentoRifiuti);
			AddNewDettaglioLiberoCommand = new DelegateCommand(o => AddNewDettaglioLiberoOperation(), o => CanAddNewDettaglioLibero);
			AddNewDettaglioOperazioneCommand = new DelegateCommand(o => AddNewDettaglioOperazioneOperation(), o => CanAddNewDettaglioOperazione);
			DeleteDettaglioCommand = new DelegateCommand(o => DeleteDettaglioOperation(), o => CanDeleteDettaglio);
			RefreshTotalCommand = new DelegateCommand(RefreshTotalOperation, o => CanRefreshTotal);
			// The select command reuses CanRefreshTotal, so it is enabled whenever the view model
			// is not busy.
			SelectDettaglioCommnad = new DelegateCommand(SelectDettaglioOperation, o => CanRefreshTotal);
			// Opening the warehouse parts screen uses the same gate as adding a free row, because
			// parts picked there end up as rows.
			OpenUcRicambiInMagazzinoCommand = new DelegateCommand(o => OpenUcRicambiInMagazzinoOperation(), o => CanAddNewDettaglioLibero);
			RefreshDettaglioCommand = new DelegateCommand(RefreshDettaglioDocumentoOperation, o => !IsBusy);
			MovesRowUpCommand = new DelegateCommand(o => MovesRowUpOperation(), o => CanMovesRowUp);
			MoveRowDownCommand = new DelegateCommand(o => MoveRowDownOperation(), o => CanMovesRowDown);
			// Saving runs through the asynchronous command: completion goes to
			// ICommandOperationCompleted and failures to ICommandOperationError. Close cancels and
			// disposes this command.
			OkCommand = new AsyncronousDelegateCommand(o => SaveOperation(),
				o => CanSave,
				o => ICommandOperationCompleted(),
				ICommandOperationError);
			DeleteCommand = new DelegateCommand(o => DeleteOperation(), o => CanDelete);
			PrintCommand = new DelegateCommand(o => PrintOperation(), o => CanPrint);

			// Truck profiles start with the RH catalog selected; CatalogSelected reads this flag.
			if (IsTruckProfile) {
				IsCatalogRHSelected = true;
			}

		}

		#endregion CONSTRUCTOR

		#region METHODs

		/// <summary>
		/// Operations each concrete editor provides. PrintDocEmesso and PrintDocumentoTrasporto
		/// call SaveOperation directly and synchronously before opening the print screen.
		/// </summary>
		protected abstract void SendSMSOperation();

		protected abstract void SendMailOperation(object o);

		protected abstract void PrintOperation();

		protected abstract bool CanSendSMS { get; }

		protected abstract void SaveOperation();

		/// <summary>
		/// Re-raises every command whose availability depends on the document state, the selection
		/// or the rows. The base refresh runs first. The type setter, the sale flag setter and each
		/// selection change call this.
		/// </summary>
		protected override void RefreshViewModelCommandsConditioned() {
			base.RefreshViewModelCommandsConditioned();
			RaiseCanExecuteForCommand(SendMailCommand);
			RaiseCanExecuteForCommand(SendSMSCommand);
			RaiseCanExecuteForCommand(PreviewFatturaCommand);
			RaiseCanExecuteForCommand(FatturaCommand);
			RaiseCanExecuteForCommand(NotaCreditoCommand);
			RaiseCanExecuteForCommand(AddDettagliSmaltimentoRifiutiCommand);
			RaiseCanExecuteForCommand(AddNewDettaglioLiberoCommand);
			RaiseCanExecuteForCommand(AddNewDettaglioOperazioneCommand);
			RaiseCanExecuteForCommand(DeleteDettaglioCommand);
			RaiseCanExecuteForCommand(OpenUcRicambiInMagazzinoCommand);
			RaiseCanExecuteForCommand(MovesRowUpCommand);
			RaiseCanExecuteForCommand(MoveRowDownCommand);
            RaiseCanExecuteForCommand(PreviewRicevutaFiscaleCommand);
            RaiseCanExecuteForCommand(RicevutaFiscaleCommand);
		}

		/// <summary>
		/// Commands that depend only on the busy flag. Unlike the conditioned variant, this does
		/// not call the base method.
		/// </summary>
		protected override void RefreshViewModelCommandsUnConditioned() {
			RaiseCanExecuteForCommand(EnterKeyCommand);
			RaiseCanExecuteForCommand(RefreshTotalCommand);
			RaiseCanExecuteForCommand(SelectDettaglioCommnad);
		}

		/// <summary>
		/// When true and the document is a DocumentoEmesso, AddNewDettaglio2List zeroes the price,
		/// discount and labour quantity of every new row. The bdIsInGaranzia setter raises no
		/// PropertyChanged.
		/// </summary>
		protected bool isInGaranzia;

		public bool bdIsInGaranzia {
			get { return isInGaranzia; }
			set {
				isInGaranzia = value;
			}
		}

		/// <summary>
		/// The invoice numbering type is kept as a byte so it can be compared and assigned directly
		/// to the model's TipoFattura; it starts at ConNumEDataEB2B.
		/// </summary>
		protected byte tipoNumFattura = Convert.ToByte(TipoNumFattura.ConNumEDataEB2B);

		/// <summary>
		/// Default and ConNumEDataB2C map to private customers; every other numbering type maps to
		/// companies.
		/// </summary>
		public TipoFattura bdTipoFattura {
			get {
				if (tipoNumFattura == (byte)TipoNumFattura.Default || tipoNumFattura == (byte)TipoNumFattura.ConNumEDataB2C) {
					return TipoFattura.privati;
				}
				else {
					return TipoFattura.aziende;
				}
			}
		}

		public TipoNumFattura bdTipoNumFattura {
			get {
				return ConvertByte2TipoNumFatt(tipoNumFattura);
			}
			// The model is compared and updated only for a DocumentoEmesso or a Preventivo. When
			// the chosen type differs from the stored one, it is written back, the sale flag is
			// set true only for B2C, and commands are refreshed. Both notifications are raised
			// even when nothing changed.
			set {
				bool checkNumFT = false;
				// checkNumFT is computed before tipoNumFattura is overwritten, so the comparison
				// is against the value still stored in the model.
				if (this.PartiDiDocumentoInComune != null && (this.PartiDiDocumentoInComune is DocumentoEmesso || this.PartiDiDocumentoInComune is Preventivo)) {
					checkNumFT = this.PartiDiDocumentoInComune.TipoFattura != ConvertTipoNumFattura2Byte(value);
				}

                tipoNumFattura = ConvertTipoNumFattura2Byte(value);
				if (checkNumFT) {
					if (this.PartiDiDocumentoInComune != null && (this.PartiDiDocumentoInComune is DocumentoEmesso || this.PartiDiDocumentoInComune is Preventivo)) {
						this.PartiDiDocumentoInComune.TipoFattura = tipoNumFattura;
						// Going through the bdIsVendita property, not the field, so that a change
						// also reaches DocumentoEmesso.IsVendita and refreshes commands.
						bdIsVendita = (tipoNumFattura == (byte)TipoNumFattura.ConNumEDataB2C);
					}
					RefreshViewModelCommandsConditioned();
				}
				OnPropertyChanged("bdTipoNumFattura");
				OnPropertyChanged("bdTipoFattura");
            }
		}

        public string lblNumFattPrivati {
            get {
                // Localized labels use '|' as a line-break marker, which is replaced with
                // Environment.NewLine for display.
                return LocRM.GetString("NumFattEB2B").Replace("|", Environment.NewLine);
            }
        }

        public string lblNumFattPrivatiVendita {
            get {
                return LocRM.GetString("NumFattB2BVendita").Replace("|", Environment.NewLine);
            }
        }

        public string TxtHeaderGB {
            get {
                return LocRM.GetString("lblTipoNumFatt");
            }
        }

		protected bool isVendita;

		/// <summary>
		/// On an actual change, the value is copied to DocumentoEmesso.IsVendita and commands are
		/// refreshed. PrintDocEmesso passes the field to the print screen as REF_IS_VENDITA.
		/// </summary>
		public bool bdIsVendita {
			get { return isVendita; }
			set {
				bool checkFT = (isVendita != value);
				isVendita = value;
				if (checkFT) {
					if (this.PartiDiDocumentoInComune != null && this.PartiDiDocumentoInComune is DocumentoEmesso)
						((DocumentoEmesso)this.PartiDiDocumentoInComune).IsVendita = value;
					RefreshViewModelCommandsConditioned();
				}
				OnPropertyChanged("bdIsVendita");
			}
		}

		/// <summary>
		/// A save still running in the asynchronous OK command is cancelled and the command
		/// disposed before the base close runs.
		/// </summary>
		public override void Close() {
			var okCmd = OkCommand as AsyncronousDelegateCommand;
			if (okCmd != null) {
				// Richiedo cancellazione asyncrona delle operazioni
				okCmd.Cancel();
				okCmd.Dispose();
			}
			base.Close();
		}

		/// <summary>
		/// Default delete just closes the screen; derived classes override it to remove the
		/// document.
		/// </summary>
		protected virtual void DeleteOperation() {

			CloseUserControl();
		}

		/// <summary>
		/// Rows bound to the grid. Each one is converted to DettaglioDocumento when copied into the
		/// model's Dettagli, which keeps model and grid in step.
		/// </summary>
		protected ObservableCollection<DettaglioDocumentoDataGrid> dettagliDocumentiDataGrid;

		//Settare da codice on DataBindig
		public ObservableCollection<DettaglioDocumentoDataGrid> bdDettagli {
			get { return dettagliDocumentiDataGrid; }
			// The old collection's CollectionChanged handler is removed before the new collection
			// is assigned, so a replaced collection no longer triggers RefreshDettagli and
			// RecalculateTotals.
			set {
				////////////////////////////////////
				// Ripulisco la collection
				if (dettagliDocumentiDataGrid != null) {
					dettagliDocumentiDataGrid.CollectionChanged -= this.bdDettagli_CollectionChanged;
				}

				////////////////////////////////////
				//assegno la collection
				dettagliDocumentiDataGrid = value;

				////////////////////////////////////
				////Operazioni post assegnamento Collection
				if (this.PartiDiDocumentoInComune == null && this.DocumentoDiTrasporto == null && dettagliDocumentiDataGrid == null) {
					Session.Instance.GoLog.Debug(this, "Documento preventivo/f.di lavoro non impostato ne a nuovo ne in editing");
				}
				else {
					// The setter replaces the model's whole Dettagli list with the grid rows.
					// RefreshDettagli, by contrast, keeps rows with TipoRiga 3.
					if (this.PartiDiDocumentoInComune != null)
						this.PartiDiDocumentoInComune.Dettagli = new List<DettaglioDocumento>(dettagliDocumentiDataGrid.Select<DettaglioDocumentoDataGrid, DettaglioDocumento>(d => d));
					if (this.DocumentoDiTrasporto != null)
						this.DocumentoDiTrasporto.Dettagli = new List<DettaglioDocumento>(dettagliDocumentiDataGrid.Select<DettaglioDocumentoDataGrid, DettaglioDocumento>(d => d));
				}

				if (dettagliDocumentiDataGrid != null) {
					dettagliDocumentiDataGrid.CollectionChanged += this.bdDettagli_CollectionChanged;
				}

				OnPropertyChanged("bdDettagli");
			}
		}

		/// <summary>
		/// Mail needs a saved document (IdTestata &gt; 0), a business name, and at least one row
		/// with a non-blank description and a positive quantity.
		/// </summary>
		protected virtual bool CanSendMail {
			get {
				return !IsBusy &&
					PartiDiDocumentoInComune != null &&
					PartiDiDocumentoInComune.IdTestata > 0 &&
					!String.IsNullOrEmpty(PartiDiDocumentoInComune.RagioneSociale) &&
					dettagliDocumentiDataGrid != null &&
					dettagliDocumentiDataGrid.Any(d => !(String.IsNullOrWhiteSpace(d.DescArt) || (d.QtaArt <= 0)));
			}
		}

		/// <summary>
		/// Expects PartiDiDocumentoInComune to be set. It is true when the vehicle has a non-blank
		/// mobile number that passes IsValidTelephoneNumber.
		/// </summary>
		protected virtual bool ExistCellulare {
			get {
				return (PartiDiDocumentoInComune.Veicolo != null &&
					!String.IsNullOrWhiteSpace(PartiDiDocumentoInComune.Veicolo.Cellulare) &&
					PartiDiDocumentoInComune.Veicolo.Cellulare.IsValidTelephoneNumber());
			}
		}

		/// <summary>
		/// Main gate for row editing and saving. A document needs write or update rights, no busy
		/// state, state Nuovo, a plate, a business name, and Km &gt; 0 unless this is a quote. A
		/// transport note needs a recipient with Id &gt; 0. For example, a new work sheet with Km 0
		/// gives false, while the same data in a quote gives true.
		/// </summary>
		protected virtual bool CanAddLibero {
			get {
				if (this.PartiDiDocumentoInComune == null && this.DocumentoDiTrasporto == null) {
					return false;
				}
				else {
					return (UserCanWrite || UserCanUpdate) &&
					!IsBusy &&
					((PartiDiDocumentoInComune != null &&
					PartiDiDocumentoInComune.StatoEnum == StatoAbstractDocumento.Nuovo &&
					!String.IsNullOrEmpty(PartiDiDocumentoInComune.Targa) &&
					!String.IsNullOrEmpty(PartiDiDocumentoInComune.RagioneSociale) &&
					((!(this is UCPreventivoViewModel) && (PartiDiDocumentoInComune.Km > 0)) || (this is UCPreventivoViewModel))) ||
					(DocumentoDiTrasporto != null && DocumentoDiTrasporto.Destinatario != null && DocumentoDiTrasporto.Destinatario.Id > 0));
				}
			}
		}

		private bool canFattura;

		/// <summary>
		/// Holds whatever a derived class assigns, and is false until then; CanFatturaDiretta and
		/// CanFatturaPrevOrdLavoro compute candidate values for it.
		/// </summary>
		protected virtual bool CanFattura {
			get { return canFattura; }
			set { canFattura = value; }
		}

		/// <summary>
		/// Beyond the basic data checks, an already issued document (IsDocumento) is blocked in
		/// three cases: in the withholding state with DocImpCorrispPag &gt; 0; in state
		/// EseguitoFatturato; and in the credit-note state once a credit-note code exists.
		/// </summary>
		protected virtual bool CanFatturaDiretta {
			get {
				return !IsBusy &&
					PartiDiDocumentoInComune != null &&
					!String.IsNullOrEmpty(PartiDiDocumentoInComune.RagioneSociale) &&
					dettagliDocumentiDataGrid != null &&
					dettagliDocumentiDataGrid.Any<DettaglioDocumentoDataGrid>(d => !(String.IsNullOrWhiteSpace(d.DescArt) || (d.QtaArt <= 0))) &&
					(!(IsDocumento && (PartiDiDocumentoInComune.StatoEnum == StatoAbstractDocumento.RitenutaAccontoEmessa) && ((DocumentoEmesso)PartiDiDocumentoInComune).DocImpCorrispPag > 0)) &&
					(!(IsDocumento && (PartiDiDocumentoInComune.StatoEnum == StatoAbstractDocumento.EseguitoFatturato))) &&
					(!(IsDocumento && PartiDiDocumentoInComune.StatoEnum == StatoAbstractDocumento.NotaCreditoEmessa) || String.IsNullOrEmpty(((DocumentoEmesso)PartiDiDocumentoInComune).GetCodiceFromTipoDoc(TipoDocumentoEmesso.NotaCredito)));
			}
		}

		/// <summary>
		/// Adds the vehicle data check. A quote is also refused while its state is EseguitoAperto.
		/// </summary>
		protected virtual bool CanFatturaPrevOrdLavoro {
			get {
				return CanFatturaDiretta && InsertDatiVeicolo && ((!IsPreventivo || ((IsPreventivo) && PartiDiDocumentoInComune.StatoEnum != StatoAbstractDocumento.EseguitoAperto)));
			}
		}

		/// <summary>
		/// A plate is always required; Km &gt; 0 is required except in the quote editor.
		/// </summary>
		private bool InsertDatiVeicolo {
			get {
				return !String.IsNullOrEmpty(PartiDiDocumentoInComune.Targa) && (this is UCPreventivoViewModel || PartiDiDocumentoInComune.Km > 0);
			}
		}

		/// <summary>
		/// The receipt preview is offered only while the document is still new or open.
		/// </summary>
		public bool CanPreviewRicevutaFiscale {
			get {
				return CanRicevutaFiscale && PartiDiDocumentoInComune.IsNuovoAperto;
			}
		}

		private bool canRicevutaFiscale;

		/// <summary>
		/// Like CanFattura, holds a value assigned by derived classes and is false until set.
		/// </summary>
		protected virtual bool CanRicevutaFiscale {
			get { return canRicevutaFiscale; }
			set { canRicevutaFiscale = value; }
		}

		/// <summary>
		/// Same extra checks as CanFatturaPrevOrdLavoro, applied on top of the direct receipt
		/// rules.
		/// </summary>
		protected virtual bool CanRicevutaFiscalePrevOrdLav {
			get {
				return CanRicevutaFiscaleDiretta && InsertDatiVeicolo && ((!IsPreventivo || ((IsPreventivo) && PartiDiDocumentoInComune.StatoEnum != StatoAbstractDocumento.EseguitoAperto)));
			}
		}

		/// <summary>
		/// Unlike the invoice rules, an issued document in state Fatturato is refused. In the
		/// credit-note state, it is allowed only while no RicevutaFiscaleNoPagamento code has been
		/// assigned.
		/// </summary>
		protected virtual bool CanRicevutaFiscaleDiretta {
			get {
				return
					!IsBusy &&
					PartiDiDocumentoInComune != null &&
					!String.IsNullOrEmpty(PartiDiDocumentoInComune.RagioneSociale) &&
					dettagliDocumentiDataGrid != null &&
					dettagliDocumentiDataGrid.Any(d => !(String.IsNullOrWhiteSpace(d.DescArt) || (d.QtaArt <= 0))) &&
					(!(IsDocumento && PartiDiDocumentoInComune.StatoEnum == StatoAbstractDocumento.Fatturato)) &&
					(!(IsDocumento && (PartiDiDocumentoInComune.StatoEnum == StatoAbstractDocumento.NotaCreditoEmessa)) || String.IsNullOrEmpty(((DocumentoEmesso)(PartiDiDocumentoInComune)).GetCodiceFromTipoDoc(TipoDocumentoEmesso.RicevutaFiscaleNoPagamento)));
			}
		}

		/// <summary>
		/// The three add-row commands share CanAddLibero; override a single one to make them
		/// diverge.
		/// </summary>
		protected virtual bool CanAddDettagliSmaltimentoRifiuti {
			get {
				return CanAddLibero;
			}
		}

		protected virtual bool CanAddNewDettaglioLibero {
			get {
				return CanAddLibero;
			}
		}

		protected virtual bool CanAddNewDettaglioOperazione {
			get {
				return CanAddLibero;
			}
		}

		/// <summary>
		/// The invoice preview needs CanFattura and a document that is still new or open.
		/// </summary>
		public bool CanPreviewFattura {
			get {
				return CanFattura && PartiDiDocumentoInComune.IsNuovoAperto;
			}
		}

		/// <summary>
		/// The cast is reached only after IsVisibleEsportaFatturaElettronica has checked for a
		/// non-null, non-quote document. Export also needs an invoice number.
		/// </summary>
		protected override bool CanEsportaFatturaElettronica {
			get {
				return !IsBusy
												&& IsVisibleEsportaFatturaElettronica
												&& !String.IsNullOrWhiteSpace(((DocumentoEmesso)PartiDiDocumentoInComune).DocFattNum);
			}
		}

		/// <summary>
		/// A credit note is possible for an issued work sheet or direct invoice that is neither in
		/// the withholding state nor flagged as a withholding invoice.
		/// </summary>
		protected bool CanNotaCredito {
			get {
				return
					!IsBusy &&
					IsDocumento &&
					(PartiDiDocumentoInComune.StatoEnum != StatoAbstractDocumento.RitenutaAccontoEmessa) &&
					!IsFTRitenutaAcconto;
			}
		}

		/// <summary>
		/// Credit-note export requires everything invoice export requires, plus a credit-note
		/// number.
		/// </summary>
		protected override bool CanEsportaNotaCreditoElettronica {
			get {
				return !IsBusy
												&& IsVisibleEsportaNotaCreditoElettronica
												&& CanEsportaFatturaElettronica
												&& !String.IsNullOrWhiteSpace(((DocumentoEmesso)PartiDiDocumentoInComune).DocNotaCredNum);
			}
		}

		/// <summary>
		/// Exporting a receipt needs a receipt number and a telematic register configured for the
		/// user (not Default).
		/// </summary>
		protected override bool CanEsportaScontrino {
			get {
				return !IsBusy
					&& !IsPreventivo
					&& PartiDiDocumentoInComune != null
					&& !String.IsNullOrWhiteSpace(((DocumentoEmesso)PartiDiDocumentoInComune).DocRicFiscNum)
					&& !(TipoRegistratoreTelematico.Default == Session.Instance.CurrentUser.TipoRegistratoreTelematico);
			}
		}

		/// <summary>
		/// The credit-note receipt export also needs a credit-note number and the register's serial
		/// number (RTMatricola).
		/// </summary>
		protected override bool CanEsportaScontrinoNC {
			get {
				return !IsBusy
					&& !IsPreventivo
					&& PartiDiDocumentoInComune != null
					&& !String.IsNullOrWhiteSpace(((DocumentoEmesso)PartiDiDocumentoInComune).DocRicFiscNum)
					&& !String.IsNullOrWhiteSpace(((DocumentoEmesso)PartiDiDocumentoInComune).DocNotaCredNum)
					&& (Session.Instance.CurrentUser.TipoRegistratoreTelematico != TipoRegistratoreTelematico.Default)
					&& !String.IsNullOrEmpty(Session.Instance.CurrentUser.RTMatricola);
			}
		}

		/// <summary>
		/// Printing from this screen is allowed only when an existing document was opened, in state
		/// Selected or Filtered.
		/// </summary>
		protected virtual bool CanPrint {
			get {
				return State == ViewModelState.Selected || State == ViewModelState.Filtered;
			}
		}

		/// <summary>
		/// Saving requires unsaved changes, the same conditions as adding rows, valid rows, and a
		/// state other than Selected.
		/// </summary>
		public override bool CanSave {
			get {
				return base.CanSave && IsChanged && CanAddLibero && CanSaveDettagli && !(State == ViewModelState.Selected);
			}
		}

		/// <summary>
		/// A row blocks saving when its description exceeds 1000 characters. For example, one row
		/// with a 1001-character description disables save. A null or empty collection passes.
		/// </summary>
		public virtual bool CanSaveDettagli {
			get {
				return dettagliDocumentiDataGrid == null ||
					dettagliDocumentiDataGrid.All(d => String.IsNullOrEmpty(d.DescArt) || !(d.DescArt.Length > 1000));
			}
		}

		public virtual bool CanRefreshTotal {
			get {
				return !IsBusy;
			}
		}

		/// <summary>
		/// Deleting a row needs a selection in addition to the row-editing conditions.
		/// </summary>
		protected virtual bool CanDeleteDettaglio {
			get {
				return CanAddLibero && bdDettaglioSelezionato != null;
			}
		}

		/// <summary>
		/// Empty hook that derived classes override.
		/// </summary>
		protected virtual void RequestConfirmAnProcessAsyncDelete(TipoDocumentoEmesso t) {
		}

		/// <summary>
		/// Needs at least two rows and a selected row whose index is not 0, so the first row cannot
		/// move up.
		/// </summary>
		protected virtual bool CanMovesRowUp {
			get {
				return (CanAddLibero && bdDettagli != null && bdDettagli.Count > 1 && bdDettaglioSelezionato != null
					&& bdDettagli.IndexOf((DettaglioDocumentoDataGrid)bdDettaglioSelezionato) <= bdDettagli.Count
					&& bdDettagli.IndexOf((DettaglioDocumentoDataGrid)bdDettaglioSelezionato) != 0);
			}
		}

		/// <summary>
		/// The selected index must be below Count - 1. For example, with 3 rows, index 2 gives 2
		/// &lt; 2, which is false, so the last row cannot move down.
		/// </summary>
		protected virtual bool CanMovesRowDown {
			get {
				return (CanAddLibero && bdDettagli != null && bdDettagli.Count > 1 && bdDettaglioSelezionato != null && bdDettagli.IndexOf((DettaglioDocumentoDataGrid)bdDettaglioSelezionato) < bdDettagli.Count - 1);
			}
		}

		/// <summary>
		/// The preview is built from a DocumentoEmesso created by TransformTo and flagged as
		/// Fatturato.
		/// </summary>
		protected void PreviewFatturaOperation(object param) {
			CallPreviewReportPrint(StatoAbstractDocumento.Fatturato, TransformTo(UCPFLState.FoglioDiLavoro));
		}

		/// <summary>
		/// The four export operations below set DocumentoXML to the current DocumentoEmesso and
		/// call the matching base export; other document types are ignored.
		/// </summary>
		protected override void EsportaFatturaElettronicaOperation(object param) {
			if (PartiDiDocumentoInComune != null &&
				PartiDiDocumentoInComune is DocumentoEmesso) {

				DocumentoXML = (DocumentoEmesso)PartiDiDocumentoInComune;

				EsportaFatturaElettronica();
			}
		}

		protected override void EsportaNotaCreditoElettronicaOperation(object param) {
			if (PartiDiDocumentoInComune != null &&
				PartiDiDocumentoInComune is DocumentoEmesso) {

				DocumentoXML = (DocumentoEmesso)PartiDiDocumentoInComune;

				EsportaNotaCreditoElettronica();
			}
		}

		protected override void EsportaScontrinoOperation(object param) {
			if (PartiDiDocumentoInComune != null &&
				PartiDiDocumentoInComune is DocumentoEmesso) {

				DocumentoXML = (DocumentoEmesso)PartiDiDocumentoInComune;

				EsportaScontrino();
			}
		}

		protected override void EsportaScontrinoNCOperation(object param) {
			if (PartiDiDocumentoInComune != null &&
				PartiDiDocumentoInComune is DocumentoEmesso) {

				DocumentoXML = (DocumentoEmesso)PartiDiDocumentoInComune;

				EsportaScontrinoNC();
			}
		}

		/// <summary>
		/// The d argument is replaced at once by a fresh TransformTo result, and its state is set
		/// to the requested one. The state is converted to TipoDocumentoEmesso through its numeric
		/// value, so the mapping depends on both enums using matching numbers.
		/// </summary>
		protected void CallPreviewReportPrint(StatoAbstractDocumento statoAbstractDocumento, AbstractDocumento d) {

			TipoDocumentoEmesso t;
			d = TransformTo(UCPFLState.FoglioDiLavoro);
			d.Stato = (Byte)(statoAbstractDocumento);
			if (!Enum.TryParse<TipoDocumentoEmesso>((int)statoAbstractDocumento + "", out t))
				t = TipoDocumentoEmesso.Default;

			((DocumentoEmesso)d).SetCodiceDataForTipoDoc(t, "Anteprima", DateTime.Today);
			if (d != null) {
				var p = new Dictionary<string, object> {
					{"reportIenumerable", d},
					{"tipoDoc", LocRM.GetString(d.TranslationKeyTipoDoc(t))}
				};
				var reportEnum = ReportEnum.Documento;
				// Picks the report layout from the state; any state not listed keeps the generic
				// Documento report.
				switch (statoAbstractDocumento) {
					case StatoAbstractDocumento.EseguitoAperto:
						reportEnum = ReportEnum.LavEseguita;
						break;
					case StatoAbstractDocumento.Fatturato:
						reportEnum = ReportEnum.Documento;
						break;
					case StatoAbstractDocumento.EseguitoFatturato:
					case StatoAbstractDocumento.RitenutaAccontoEmessa:
						reportEnum = Session.Instance.CurrentUser.IsRicFiscCmFatt ? ReportEnum.RicFiscCmFatt : ReportEnum.RicFiscSpCmFatt;
						break;
					case StatoAbstractDocumento.NotaCreditoEmessa:
						reportEnum = ReportEnum.NotaCredito;
						break;
				}

				// The print preview control opens in Filtered state with the document and its
				// translated type label as parameters.
				var args = new IUserControlParamEventArgs(
					typeof(UCPrintReport).FullName,
					p,
					ViewModelState.None,
					ViewModelState.Filtered,
					reportEnum);
				InstanceIUserControlByClassNameWithParam(args);
			}
		}

		/// <summary>
		/// The report starts as Scadenziario and keeps that value in every branch below that does
		/// not set one. Without a transport note, a non-quote document is passed as the report
		/// data; otherwise the transport note is passed.
		/// </summary>
		protected void CallReportPrint(StatoAbstractDocumento statoAbstractDocumento, DocumentoTrasporto ddt = null) {

			ReportEnum reportEnum = ReportEnum.Scadenziario;
			var p = new Dictionary<string, object>();
			if (ddt == null) {
				if (!IsPreventivo) {

					reportEnum = ReportEnum.Documento;
					p.Add("reportIenumerable", this.PartiDiDocumentoInComune);

					switch (statoAbstractDocumento) {
						// Work performed uses a separate layout for workshops under the flat-rate
						// tax regime.
						case StatoAbstractDocumento.EseguitoAperto:
							if (Session.Instance.CurrentUser.IsOfficinaWithRegimeForfettario)
								reportEnum = ReportEnum.LavEseguitaRegimeForfettario;
							else
								reportEnum = ReportEnum.LavEseguita;
							break;
						// For invoices, the electronic layouts come first. For paper invoices,
						// split payment takes precedence over the flat-rate regime. The translated
						// document type label is added for this case only.
						case StatoAbstractDocumento.Fatturato:
							if (this.PartiDiDocumentoInComune.IsDocElettronico) {   //fatta elettronica
								if (Session.Instance.CurrentUser.IsOfficinaWithRegimeForfettario) {
									reportEnum = ReportEnum.DocumentoElettronicoRegimeForfettario;
								}
								else {
									reportEnum = ReportEnum.DocumentoElettronico;
								}
							}
							else {
								if (((DocumentoEmesso)this.PartiDiDocumentoInComune).UseSplitPayment)
									reportEnum = ReportEnum.DocumentoSplitPayment;
								else
									if (Session.Instance.CurrentUser.IsOfficinaWithRegimeForfettario)
									reportEnum = ReportEnum.DocumentoRegimeForfettario;
								else
									reportEnum = ReportEnum.Documento;
							}

							TipoDocumentoEmesso t;
							if (!Enum.TryParse<TipoDocumentoEmesso>((int)statoAbstractDocumento + "", out t))
								t = TipoDocumentoEmesso.Default;
							p.Add("tipoDoc", LocRM.GetString(this.PartiDiDocumentoInComune.TranslationKeyTipoDoc(t)));
							break;

						// Receipts pick one of four layouts from two user settings: duplicate
						// copy, and CmFatt versus SpCmFatt.
						case StatoAbstractDocumento.EseguitoFatturato:
						case StatoAbstractDocumento.RitenutaAccontoEmessa:

							reportEnum = Session.Instance.CurrentUser.IsRicFiscInDupliceCopia
									? (Session.Instance.CurrentUser.IsRicFiscCmFatt ? ReportEnum.RicFiscCmFattDuplice : ReportEnum.RicFiscSpCmFattDuplice)
									: (Session.Instance.CurrentUser.IsRicFiscCmFatt ? ReportEnum.RicFiscCmFatt : ReportEnum.RicFiscSpCmFatt);
							break;

						// Credit notes follow the same precedence as invoices: electronic first,
						// then split payment, then the flat-rate regime.
						case StatoAbstractDocumento.NotaCreditoEmessa:
							if (this.PartiDiDocumentoInComune.IsDocElettronico) {   //nota credito elettronica
								if (Session.Instance.CurrentUser.IsOfficinaWithRegimeForfettario) {
									reportEnum = ReportEnum.NotaCreditoElettronicaRegimeForfettario;
								}
								else {
									reportEnum = ReportEnum.NotaCreditoElettronica;
								}
							}
							else {
								if (((DocumentoEmesso)this.PartiDiDocumentoInComune).UseSplitPayment)
									reportEnum = ReportEnum.NotaCreditoSplitPayment;
								else
									if (Session.Instance.CurrentUser.IsOfficinaWithRegimeForfettario)
									reportEnum = ReportEnum.NotaCreditoRegimeForfettario;
								else
									reportEnum = ReportEnum.NotaCredito;
							}

							break;
					}
				}
			} else {
				p.Add("reportIenumerable", ddt);
				switch (statoAbstractDocumento) {
					case StatoAbstractDocumento.Ddt:
						// A delivery note prints as DDT and a return note as BollaReso; any other
						// TipoDDT keeps Scadenziario.
						switch (ddt.TipoDDT) {
							case (byte)TipoDDT.DdtConsegna:
								reportEnum = ReportEnum.DDT;
								break;
							case (byte)TipoDDT.DdtReso:
								reportEnum = ReportEnum.BollaReso;
								break;
						}
						break;
				}
			}
			var args = new IUserControlParamEventArgs(
				typeof(UCPrintReport).FullName,
				p,
				ViewModelState.None,
				ViewModelState.Filtered,
				reportEnum);
			InstanceIUserControlByClassNameWithParam(args);
		}

		/// <summary>
		/// If the document already has an invoice number, the customer's tax data is checked before
		/// printing the credit note; otherwise it is printed directly.
		/// </summary>
		protected virtual void NotaCreditoOperation(object param) {
			if (!String.IsNullOrEmpty(((DocumentoEmesso)this.PartiDiDocumentoInComune).DocFattNum)) {
				CheckPrintWithoutDatiFiscali(StatoAbstractDocumento.NotaCreditoEmessa);
			}
			else {
				PrintDocEmesso(StatoAbstractDocumento.NotaCreditoEmessa);
			}
		}

		/// <summary>
		/// Return adds a row only when adding is allowed and either the grid is empty or the last
		/// row is selected and has a description. For example, pressing Return on a blank last row
		/// does nothing.
		/// </summary>
		private void EnterKeyOperation(object param) {
			var eventToCheck = param as ExtendedCommandParameter;
			if (eventToCheck != null) {
				try {
					var eventArgs = eventToCheck.EventArgs as KeyEventArgs;
					// Guarded on the field and read through bdDettagli, which returns that same
					// field.
					var lastDettaglio = dettagliDocumentiDataGrid != null ? bdDettagli.LastOrDefault() : null;
					if (eventArgs != null &&
						eventArgs.Key == Key.Return &&
						CanAddNewDettaglioLibero &&
						(lastDettaglio == null ||
						(lastDettaglio.Equals(bdDettaglioSelezionato) &&
						!String.IsNullOrWhiteSpace(lastDettaglio.DescArt)))) {
						AddNewDettaglioLiberoOperation();
					}
				}
				catch (Exception ex) {
					// this handling exists to avoid a posible InvalidCastException when param
					// is passed by mistake by KeyDown e.g. when handling a change in cell value
					Session.Instance.GoLog.Trace(this, ex);
				}
			}
		}

		/// <summary>
		/// If the vehicle's customer has neither a VAT number nor a fiscal code, an error dialog is
		/// shown and nothing is printed. If the vehicle or customer is missing, printing goes
		/// ahead.
		/// </summary>
		protected void CheckPrintWithoutDatiFiscali(StatoAbstractDocumento stato) {
			if (this.PartiDiDocumentoInComune != null &&
				this.PartiDiDocumentoInComune.Veicolo != null &&
				this.PartiDiDocumentoInComune.Veicolo.Cliente != null &&
				String.IsNullOrEmpty(this.PartiDiDocumentoInComune.Veicolo.Cliente.PartitaIva) &&
				String.IsNullOrEmpty(this.PartiDiDocumentoInComune.Veicolo.Cliente.CodiceFiscale)) {
				try {
					DialogService.Show(
						LocRM.GetString("MsgPivaCfNullTitle"),
						LocRM.GetString("MsgPivaCfNullOrEmpyError"),
						MessageBoxButton.OK,
						MessageBoxImage.Hand,
						result => {
						});
				}
				catch (Exception ex) {
					Session.Instance.GoLog.Trace(this, ex);
				}
			}
			else {
				PrintDocEmesso(stato);
			}
		}

		/// <summary>
		/// Invoicing goes through the tax-data check before PrintDocEmesso.
		/// </summary>
		protected virtual void FatturaOperation(object param) {
			CheckPrintWithoutDatiFiscali(StatoAbstractDocumento.Fatturato);

		}

		protected void PreviewRicevutaFiscaleOperation(object param) {
			CallPreviewReportPrint(StatoAbstractDocumento.EseguitoFatturato, TransformTo(UCPFLState.FoglioDiLavoro));
		}

		/// <summary>
		/// Receipts are printed directly, without the tax-data check used for invoices.
		/// </summary>
		protected virtual void RicevutaFiscaleOperation(object param) {
			PrintDocEmesso(StatoAbstractDocumento.EseguitoFatturato);
		}

		/// <summary>
		/// Saves synchronously, then builds the parameters for UCStampa: the document, the state it
		/// should take after printing, and the sale flag.
		/// </summary>
		protected void PrintDocEmesso(StatoAbstractDocumento s) {
			SaveOperation();
			ICommandOperationCompleted();
			if (PartiDiDocumentoInComune != null) {
				var d = new Dictionary<string, object>() 
				{ { "documentoXStampa", PartiDiDocumentoInComune }, { "statoDocumentoDopoStampa", s }, { "REF_IS_VENDITA", isVendita } };
				// For an invoice, or a credit note on an invoiced document, the document is
				// electronic when the numbering type is B2B, EB2B or EB2BNoB2C; ConNumEDataB2C,
				// for example, gives a paper document. The type is also written to TipoFattura. In
				// all other cases the electronic flag is cleared.
				if (s.Equals(StatoAbstractDocumento.Fatturato) || (s.Equals(StatoAbstractDocumento.NotaCreditoEmessa) && !String.IsNullOrEmpty(((DocumentoEmesso)PartiDiDocumentoInComune).DocFattNum))) {
					PartiDiDocumentoInComune.IsDocElettronico = ((bdTipoNumFattura == TipoNumFattura.ConNumEDataB2B) || (bdTipoNumFattura == TipoNumFattura.ConNumEDataEB2B)) || bdTipoNumFattura == TipoNumFattura.ConNumEDataEB2BNoB2C;

					d.Add("REF_IS_DOCUMENTO_ELETTRONICO", PartiDiDocumentoInComune.IsDocElettronico);
					PartiDiDocumentoInComune.TipoFattura = (byte)bdTipoNumFattura;
				}
				else
					PartiDiDocumentoInComune.IsDocElettronico = false;

				// Credit notes also receive the VAT list.
				if (s == StatoAbstractDocumento.NotaCreditoEmessa) {
					d.Add("ivaList", IvaList);
				}

				// If the document is already in the target state the print screen opens as Saved,
				// otherwise as None.
				var viewModelState = PartiDiDocumentoInComune.StatoEnum == s ? ViewModelState.Saved : ViewModelState.None;
				var args = new IUserControlParamEventArgs(
								typeof(UCStampa).FullName,
								d,
								ViewModelState.Wait,
								viewModelState);
				InstanceIUserControlByClassNameWithParam(args);
			}
		}

		/// <summary>
		/// Same flow as PrintDocEmesso for transport notes, flagged with REF_IS_DOCUMENTO_TRASPORTO
		/// and with no tax-type handling.
		/// </summary>
		protected void PrintDocumentoTrasporto(StatoAbstractDocumento s, DocumentoTrasporto ddt) {
			SaveOperation();
			ICommandOperationCompleted();

			var d = new Dictionary<string, object>() 
				{ { "documentoXStampa", ddt }, { "statoDocumentoDopoStampa", s }, { "REF_IS_DOCUMENTO_TRASPORTO", true } };

			var viewModelState = ((AbstractDocumento)ddt).StatoEnum == s ? ViewModelState.Saved : ViewModelState.None;

			var args = new IUserControlParamEventArgs(
							typeof(UCStampa).FullName,
							d,
							ViewModelState.Wait,
							viewModelState);

			InstanceIUserControlByClassNameWithParam(args);
		}

		/// <summary>
		/// Builds a new document of the target kind from the current one. When a work sheet is made
		/// from a quote, the quote's id, number and total are copied into the link fields. Any
		/// other target gives a plain AbstractDocumento.
		/// </summary>
		protected AbstractDocumento TransformTo(UCPFLState destionationType) {
			AbstractDocumento tmp;
			switch (destionationType) {
				case UCPFLState.Preventivo:
					tmp = new Preventivo(PartiDiDocumentoInComune);
					break;

				case UCPFLState.FoglioDiLavoro:
					tmp = new DocumentoEmesso(PartiDiDocumentoInComune);
					if (IsPreventivo) {
						(tmp as DocumentoEmesso).DocPrevId = PartiDiDocumentoInComune.IdTestata;
						(tmp as DocumentoEmesso).DocPrevNum = PartiDiDocumentoInComune.Codice;
						(tmp as DocumentoEmesso).TotaleImportoPreventivo = PartiDiDocumentoInComune.Totale;
					}
					break;

				default:
					// il caso di conversione della docTrasporto in Fatture non esiste
					tmp = new AbstractDocumento(PartiDiDocumentoInComune);
					break;
			}
			return tmp;
		}

		private AbstractDocumento partiDiDocumentoInComune;
        /// <summary>
        /// Virtual so derived editors can expose their own typed document through the same member
        /// used across this class.
        /// </summary>
        protected virtual AbstractDocumento PartiDiDocumentoInComune { get { return partiDiDocumentoInComune; } set { partiDiDocumentoInComune = value; } }

        private DocumentoTrasporto documentoDiTrasporto;
        protected virtual DocumentoTrasporto DocumentoDiTrasporto { get { return documentoDiTrasporto; } set { documentoDiTrasporto = value; } }

		/// <summary>
		/// True for a work-sheet or direct-invoice editor whose document is still Nuovo;
		/// IsDocumento is its counterpart for the same editors once the state has moved past Nuovo.
		/// </summary>
		public Boolean IsFoglioLavoro {
			get {
				return (this is UCFoglioLavoroViewModel || this is UCFatturaDirettaViewModel) &&
					PartiDiDocumentoInComune != null &&
					PartiDiDocumentoInComune.StatoEnum == StatoAbstractDocumento.Nuovo;
			}
		}

		public Boolean IsPreventivo {
			get {
				return this is UCPreventivoViewModel;
			}
		}

		public Boolean IsDdt {
			get {
				return this is UCDocumentoTrasportoViewModel;
			}
		}

		public Boolean IsDocumento {
			get {
				return (this is UCFoglioLavoroViewModel || this is UCFatturaDirettaViewModel) &&
					PartiDiDocumentoInComune != null &&
					!(PartiDiDocumentoInComune.StatoEnum == StatoAbstractDocumento.Nuovo);
			}
		}

		/// <summary>
		/// Tells the view whether fields can be edited: the document must exist and be new or open.
		/// </summary>
		public Boolean IsEditable {
			get {
				return PartiDiDocumentoInComune != null &&
					PartiDiDocumentoInComune.IsNuovoAperto;
			}
		}

		/// <summary>
		/// Invoice fields can be edited when invoicing is allowed and the state is Nuovo or
		/// EseguitoAperto. They are also editable whenever a receipt without payment number exists,
		/// or the document is a paper invoice.
		/// </summary>
		public Boolean IsEditableFattura {
			get {
				return ((CanFattura 
					&& IsEditableFatturaElettronica
					&& IsEditableFatturaVendita) 
					|| IsRicevutaFiscaleNP)
					|| IsFatturaNoElettronica;
			}
		}

		/// <summary>
		/// The electronic-invoice check and the sale check each use their own list of states.
		/// </summary>
		private List<StatoAbstractDocumento> statiForEditFatturaElettronicaCheck = new List<StatoAbstractDocumento> { 
				StatoAbstractDocumento.Nuovo  
				, StatoAbstractDocumento.EseguitoAperto
			};

		public bool IsEditableFatturaElettronica {
			get {
				return PartiDiDocumentoInComune != null && statiForEditFatturaElettronicaCheck.Contains(PartiDiDocumentoInComune.StatoEnum);
			}
		}

		private List<StatoAbstractDocumento> statiForEditFatturaVenditaCheck = new List<StatoAbstractDocumento> { 
				StatoAbstractDocumento.Nuovo  
				, StatoAbstractDocumento.EseguitoAperto
			};

		public bool IsEditableFatturaVendita {
			get {
				return PartiDiDocumentoInComune != null && statiForEditFatturaVenditaCheck.Contains(PartiDiDocumentoInComune.StatoEnum);
			}
		}

		public Boolean IsEnabledBtnArrowUp {
			get {
				return CanMovesRowUp;
			}
		}

		public Boolean IsEnabledBtnArrowDown {
			get {
				return CanMovesRowDown;
			}
		}

		public Boolean IsChangedOrdinamentoDettagli {
			get {
				return isChangedOrdinamentoDettagli;
			}
			set {
				isChangedOrdinamentoDettagli = value;
				OnPropertyChanged("IsChangedOrdinamentoDettagli");
			}
		}

        /// <summary>
        /// The three flags below look only at fields of a DocumentoEmesso: receipt number,
        /// receipt-without-payment number and the electronic flag.
        /// </summary>
        public Boolean IsRicevutaFiscale {
			get {
				return PartiDiDocumentoInComune != null &&
					PartiDiDocumentoInComune is DocumentoEmesso &&
					!String.IsNullOrEmpty(((DocumentoEmesso)PartiDiDocumentoInComune).DocRicFiscNum);
			}
		}

		public Boolean IsRicevutaFiscaleNP {
			get {
				return PartiDiDocumentoInComune != null &&
					PartiDiDocumentoInComune is DocumentoEmesso &&
					!String.IsNullOrEmpty(((DocumentoEmesso)PartiDiDocumentoInComune).DocRFNoPagNum);
			}
		}

		public Boolean IsFatturaNoElettronica {
			get {
				return PartiDiDocumentoInComune != null &&
					PartiDiDocumentoInComune is DocumentoEmesso &&
					((DocumentoEmesso)PartiDiDocumentoInComune).IsDocElettronico == false;
			}
		}

		/// <summary>
		/// The export is shown for an electronic document that is no longer new or open and is
		/// either an invoice or a credit note that has an invoice number.
		/// </summary>
		public override bool IsVisibleEsportaFatturaElettronica {
			get {
				return !IsPreventivo
												&& PartiDiDocumentoInComune != null
												&& PartiDiDocumentoInComune.IsDocElettronico
												&& !PartiDiDocumentoInComune.IsNuovoAperto
												&& (((DocumentoEmesso)PartiDiDocumentoInComune).IsFattura ||
                                                    (((DocumentoEmesso)PartiDiDocumentoInComune).IsNotaCredito && !String.IsNullOrWhiteSpace(((DocumentoEmesso)PartiDiDocumentoInComune).DocFattNum)));
			}
		}

		public override bool IsVisibleEsportaNotaCreditoElettronica {
			get {
				return !IsPreventivo
												&& PartiDiDocumentoInComune != null
												&& PartiDiDocumentoInComune.IsDocElettronico
												&& !PartiDiDocumentoInComune.IsNuovoAperto
												&& ((DocumentoEmesso)PartiDiDocumentoInComune).IsNotaCredito;

			}
		}

		/// <summary>
		/// Receipt export buttons appear only for a closed document with a receipt (or credit-note)
		/// number and a configured telematic register.
		/// </summary>
		public override bool IsVisibleEsportaScontrino {
			get {
				return !IsPreventivo
					&& PartiDiDocumentoInComune != null
					&& !PartiDiDocumentoInComune.IsNuovoAperto
					&& !String.IsNullOrEmpty(((DocumentoEmesso)PartiDiDocumentoInComune).DocRicFiscNum)
					&& !(TipoRegistratoreTelematico.Default == Session.Instance.CurrentUser.TipoRegistratoreTelematico);
			}
		}

		public override bool IsVisibleEsportaScontrinoNC {
			get {
				return !IsPreventivo
					&& PartiDiDocumentoInComune != null
					&& !PartiDiDocumentoInComune.IsNuovoAperto
					&& !String.IsNullOrEmpty(((DocumentoEmesso)PartiDiDocumentoInComune).DocNotaCredNum)
					&& !(TipoRegistratoreTelematico.Default == Session.Instance.CurrentUser.TipoRegistratoreTelematico);
			}
		}

		/// <summary>
		/// Outside the quote editor, this casts the document to DocumentoEmesso without a type
		/// check.
		/// </summary>
		public Boolean IsFTRitenutaAcconto {
			get {
				return !IsPreventivo && PartiDiDocumentoInComune != null && ((DocumentoEmesso)PartiDiDocumentoInComune).IsRitenutaAcconto;

			}
		}

		protected List<Iva> ivaList;
		/// <summary>
		/// The default VAT rate is chosen in this order: the user's IdAliqIva, then the customer's
		/// exemption rate when one applies, then the list's first entry if both gave nothing. For
		/// example, if the user's rate is not in the list and the customer is not exempt, the first
		/// entry is used.
		/// </summary>
		public List<Iva> IvaList {
			get {
				return ivaList;
			}
			set {
				ivaList = value;
				if (value != null && value.Count > 0) {
					//default
					defaultIvaValue = IvaList.FirstOrDefault<Iva>(iva => iva.IdIva == Session.Instance.CurrentUser.IdAliqIva);

					setIvaDefaultInEsenzione();

					if (defaultIvaValue == null) {
						defaultIvaValue = IvaList.ElementAt(0);
					}
				}
				OnPropertyChanged("IvaList");
			}
		}

		/// <summary>
		/// For an exempt customer, the exemption rate's IdIva replaces the default when it is &gt;
		/// 0. If that id is not in IvaList the default becomes null, and the IvaList setter then
		/// falls back to the first entry.
		/// </summary>
		protected void setIvaDefaultInEsenzione() {
			if (PartiDiDocumentoInComune != null && 
				PartiDiDocumentoInComune.Veicolo != null &&
				PartiDiDocumentoInComune.Veicolo.Cliente != null &&
				PartiDiDocumentoInComune.Veicolo.Cliente.IsInEsenzioneIva) {

				int idIvaEsenz = PartiDiDocumentoInComune.Veicolo.Cliente.Cliente.Iva.IdIva;
				if (idIvaEsenz > 0) {
					defaultIvaValue = IvaList.FirstOrDefault<Iva>(i => i.IdIva == idIvaEsenz);
				}
			}
		}

		/// <summary>
		/// Inizializzata nella classe derivata
		/// </summary>
		protected Iva defaultIvaValue;

		/// <summary>
		/// Inzializzata nella classe derivata
		/// </summary>
		protected List<UnitaMisura> uMisuraList;
		/// <summary>
		/// The default unit is the selected row's unit when it is found in the list, otherwise the
		/// first unit.
		/// </summary>
		public List<UnitaMisura> UMisuraList {
			get {
				return uMisuraList;
			}
			set {
				uMisuraList = value;
				if (value != null && value.Count > 0) {
					//default
					defaultUMisuraValue = dettaglioSelezionato != null
						? UMisuraList.FirstOrDefault<UnitaMisura>(umis => umis.IdUm == dettaglioSelezionato.UMisuraArt.IdUm)
						: null;
					if (defaultUMisuraValue == null) {
						defaultUMisuraValue = UMisuraList.ElementAt(0);
					}
				}
				OnPropertyChanged("UMisuraList");
			}
		}

		/// <summary>
		/// Inizializzata nella classe derivata
		/// </summary>
		protected UnitaMisura defaultUMisuraValue;

		private DettaglioDocumentoDataGrid dettaglioSelezionato;
		/// <summary>
		/// The handler is moved from the old row to the new one, so only the selected row's edits
		/// trigger recalculation; command availability is then refreshed for the new selection.
		/// </summary>
		public DettaglioDocumentoDataGrid bdDettaglioSelezionato {
			get { return dettaglioSelezionato; }
			set {
				DettachDettaglioSelectedEvents();

				dettaglioSelezionato = value;

				AttachDettaglioSelectedEvents();

				RefreshViewModelCommands();
				OnPropertyChanged("IsEditableFattura");
				OnPropertyChanged("bdDettaglioSelezionato");
			}
		}

		protected void DettachDettaglioSelectedEvents() {
			if (dettaglioSelezionato != null) {
				// dettachamento dell'evento change
				dettaglioSelezionato.PropertyChanged -= new PropertyChangedEventHandler(dettaglioSelezionato_PropertyChanged);
			}
		}

		private void AttachDettaglioSelectedEvents() {
			if (dettaglioSelezionato != null) {
				// attachamento dell'evento change
				dettaglioSelezionato.PropertyChanged += new PropertyChangedEventHandler(dettaglioSelezionato_PropertyChanged);
			}
		}

		/// <summary>
		/// Records which calculated field changed when the property name matches a CalcFieldDettDoc
		/// member; any other name, such as DescArt, keeps the previous value. The model rows are
		/// refreshed off the UI thread. A VAT class change also recalculates totals at once, while
		/// other fields wait for recalculateDetail.
		/// </summary>
		private void dettaglioSelezionato_PropertyChanged(object sender, PropertyChangedEventArgs e) {
			CalcFieldDettDoc previousField = lastEditFieldForRecalculate;
			if (!Enum.TryParse<CalcFieldDettDoc>(e.PropertyName, out lastEditFieldForRecalculate))
				lastEditFieldForRecalculate = previousField;

			Task.Factory.StartNew(() => {
				RefreshDettagli();
				if (CalcFieldDettDoc.ClsIvaArt.Equals(lastEditFieldForRecalculate)) {
					Dispatcher.BeginInvoke(new Action(RecalculateTotals), System.Windows.Threading.DispatcherPriority.Send, null);
				}
			});
			OnPropertyChanged("IsEditableFattura");
		}

		/// <summary>
		/// Member names match row property names, so Enum.TryParse can read a PropertyChanged name
		/// directly.
		/// </summary>
		enum CalcFieldDettDoc {
			Nessuno,
			QtaArt,
			PrezArt,
			ClsIvaArt,
			ScontoArt
		}

		private CalcFieldDettDoc lastEditFieldForRecalculate;

		/// <summary>
		/// Names checked by setValueForCalcFieldDettDoc against the last edited field; on a match
		/// only IsChanged is set, with no recalculation.
		/// </summary>
		readonly String[] propertyName2EscludeFromRecalculate = new String[]{
			"CodiceGriglia",
			"CodiceProduttore",
			"DescArt",
			"TotaleImponibile"
		};

		readonly String[] propertyName2EscludeFromRecalculateDettDdt = new String[]{
			"CodiceGriglia",
			"CodiceProduttore",
			"DescArt",
			"TotaleRowDdt"
		};

		/// <summary>
		/// Serializes RefreshDettagli between the background tasks started on row edits and calls
		/// from the UI thread.
		/// </summary>
		private object lockObj = new object();

		/// <summary>
		/// Chiamo fuor dal thread principale questa funzione così da
		/// evitare rallentamenti nell'inserimento dei detttagli
		/// </summary>
		private void RefreshDettagli() {
			lock (lockObj) {
				if (this.PartiDiDocumentoInComune == null && this.DocumentoDiTrasporto == null && dettagliDocumentiDataGrid == null) {
					Session.Instance.GoLog.Debug(this, "Documento preventivo/f.di lavoro non impostato ne a nuovo ne in editing");
				}
				else {
					try {
						if (this.PartiDiDocumentoInComune != null) {
							if (this.PartiDiDocumentoInComune.Dettagli == null)
								this.PartiDiDocumentoInComune.Dettagli = new List<DettaglioDocumento>();
							this.PartiDiDocumentoInComune.Dettagli.RemoveAll(s => s.TipoRiga != 3);
							this.PartiDiDocumentoInComune.Dettagli.AddRange(bdDettagli.Select<DettaglioDocumentoDataGrid, DettaglioDocumento>(d => d));
						}
						if (this.DocumentoDiTrasporto != null) {
							if (this.DocumentoDiTrasporto.Dettagli == null)
								this.DocumentoDiTrasporto.Dettagli = new List<DettaglioDocumento>();
							this.DocumentoDiTrasporto.Dettagli.RemoveAll(s => s.TipoRiga != 3);
							this.DocumentoDiTrasporto.Dettagli.AddRange(bdDettagli.Select<DettaglioDocumentoDataGrid, DettaglioDocumento>(d => d));
							OnPropertyChanged("bdTotaleDdt");
						}
					}
					catch (Exception ex) {
						Session.Instance.GoLog.Trace(this, ex);
					}
				}
			}
		}

		/// <summary>
		/// Each add, remove or move in the grid updates the model rows and then recomputes totals
		/// and command state.
		/// </summary>
		protected void bdDettagli_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			RefreshDettagli();
			RecalculateTotals();
		}

		/// <summary>
		/// Invia il notifyPropertyChanged per una lista di campi calcolati  
		/// </summary>
		public void RefreshBindingAfterLoadDataFromImput() {
			OnPropertyChanged("IsEditable");
			OnPropertyChanged("IsEditableFattura");
			OnPropertyChanged("bdDettaglioSelezionato");
			OnPropertyChanged("Stato");

			OnPropertyChanged("IsVisibleEsportaFatturaElettronica");
			OnPropertyChanged("IsVisibleEsportaNotaCreditoElettronica");
			OnPropertyChanged("IsVisibleEsportaScontrino");
			OnPropertyChanged("IsVisibleEsportaScontrinoNC");

			OnPropertyChanged("IsRicevutaFiscale");
		}

		/// <summary>
		/// Total labour hours are the sum of ManodoperaQta times QtaArt over all rows, stored in
		/// the model each time the getter runs. For example, rows of 1.5 h × 2 and 0.5 h × 1 give
		/// 3.5.
		/// </summary>
		public decimal bdManOre {
			get {
				if (PartiDiDocumentoInComune != null && bdDettagli != null) {
					PartiDiDocumentoInComune.ManodoperaTotQtaOraria = bdDettagli.Sum(o => o.ManodoperaQta * o.QtaArt);
				}
				return PartiDiDocumentoInComune != null ? PartiDiDocumentoInComune.ManodoperaTotQtaOraria : 0;
			}
		}

		/// <summary>
		/// Starts from the customer's labour rate. If manodopere has an entry with the same code
		/// and IsEditable 0, that entry's default value is used instead.
		/// </summary>
		private decimal CalculateManodopera(Manodopera m) {
			decimal result = m.DefaultValue;
			if (manodopere != null && manodopere.Any()) {
				var defaultMdOpera = manodopere.FirstOrDefault(a => a.Code.Equals(m.Code));
				if (defaultMdOpera != null && defaultMdOpera.IsEditable == 0)  //se non è editabile applico il default !
				{
					result = defaultMdOpera.DefaultValue;
				}
			}
			return result;
		}

		/// <summary>
		/// When loadCostoOrarioManodopera is set, the hourly rate comes from the customer's labour
		/// via CalculateManodopera, else from the first entry in manodopere, else 0. The value is
		/// the hour total last stored by bdManOre times the rate, rounded to 2 decimals away from
		/// zero, e.g. 3.5 × 42.50 = 148.75.
		/// </summary>
		public decimal bdManValore {
			get {
				if (PartiDiDocumentoInComune != null) {
					if (loadCostoOrarioManodopera) {

						if (PartiDiDocumentoInComune.Veicolo != null &&
							PartiDiDocumentoInComune.Veicolo.Cliente != null &&
							PartiDiDocumentoInComune.Veicolo.Cliente.Cliente != null &&
							PartiDiDocumentoInComune.Veicolo.Cliente.Cliente.Manodopera != null) {
							PartiDiDocumentoInComune.ManodoperaCostoUnitario = CalculateManodopera(PartiDiDocumentoInComune.Veicolo.Cliente.Cliente.Manodopera);
						}
						else {
							if (manodopere != null && manodopere.Count > 0) {
								PartiDiDocumentoInComune.ManodoperaCostoUnitario = manodopere[0].DefaultValue;
							}
							else {
								PartiDiDocumentoInComune.ManodoperaCostoUnitario = 0;
							}
						}
					}

					PartiDiDocumentoInComune.ManodoperaTotValore = decimal.Round(PartiDiDocumentoInComune.ManodoperaTotQtaOraria * PartiDiDocumentoInComune.ManodoperaCostoUnitario, 2, MidpointRounding.AwayFromZero);
				}
				return PartiDiDocumentoInComune != null ? PartiDiDocumentoInComune.ManodoperaTotValore : 0;
			}
		}

		/// <summary>
		/// Recomputed only while the document is Nuovo: the sum of row taxable totals times the
		/// user's percentage / 100, rounded to 2 decimals, e.g. 200 × 2.5 / 100 = 5.00. In other
		/// states the stored value is returned.
		/// </summary>
		public decimal bdTotMatConsumo {
			get {
				if (PartiDiDocumentoInComune != null && bdDettagli != null) {
					if (PartiDiDocumentoInComune.StatoEnum == StatoAbstractDocumento.Nuovo) {

						decimal totConsumo = bdDettagli.Sum(o => o.TotaleImponibile);
						PartiDiDocumentoInComune.MaterialeDiConsumo = decimal.Round(totConsumo * Session.Instance.CurrentUser.PercentualeMaterialeConsumo / 100, 2, MidpointRounding.AwayFromZero);
					}
				}
				return PartiDiDocumentoInComune != null ? PartiDiDocumentoInComune.MaterialeDiConsumo : 0;
			}
		}

		/// <summary>
		/// The rounding amount is the first supplementary row with a negative total, or 0 when
		/// there is none.
		/// </summary>
		public decimal bdArrotondamento {
			get {
				var arrotondamentoDetail = PartiDiDocumentoInComune != null && PartiDiDocumentoInComune.DettagliSupplementari != null
					? PartiDiDocumentoInComune.DettagliSupplementari.FirstOrDefault(a => a.TotaleSupplementare < 0) : null;
				if (PartiDiDocumentoInComune != null && arrotondamentoDetail != null) {
					return arrotondamentoDetail.TotaleSupplementare;
				}
				return 0;
			}
		}

		/// <summary>
		/// Returns the rounded taxable sum for display but stores the unrounded sum in the model.
		/// </summary>
		public decimal bdTotImponibile {
			get {
				decimal a = subIve.Sum(a1 => a1.Importo);
				decimal b = subIveSenzaArrotondamento.Sum(a2 => a2.Importo);
				if (PartiDiDocumentoInComune != null) {
					PartiDiDocumentoInComune.TotImponibile = b;
				}
				return a;
			}
		}

		/// <summary>
		/// An exempt customer gets 0 VAT in the model; otherwise the unrounded VAT is stored. The
		/// rounded VAT is kept in TotaleIvaArrotondata only when the document has an
		/// Arrotondamento.
		/// </summary>
		public decimal bdIva {
			get {
				decimal a = subIve.Sum(a1 => a1.IvaConScostamento);
				decimal b = subIveSenzaArrotondamento.Sum(a2 => a2.Ivato);
				if (PartiDiDocumentoInComune == null) {
					return 0;
				}
				if (PartiDiDocumentoInComune.Veicolo != null &&
					PartiDiDocumentoInComune.Veicolo.Cliente != null &&
			 		PartiDiDocumentoInComune.Veicolo.Cliente.IsInEsenzioneIva) {
					PartiDiDocumentoInComune.TotIva = 0;
				}
				else {
					PartiDiDocumentoInComune.TotIva = b;
				}

				PartiDiDocumentoInComune.TotaleIvaArrotondata = PartiDiDocumentoInComune.Arrotondamento != null ? (decimal?)a : null;

				return a;
			}
		}

		/// <summary>
		/// Returns the rounded grand total and stores the unrounded one in the model.
		/// </summary>
		public decimal bdTotale {
			get {
				decimal a = subIve.Sum(a1 => a1.Importo + a1.IvaConScostamento);
				decimal b = subIveSenzaArrotondamento.Sum(a2 => a2.Importo + a2.Ivato);
				if (PartiDiDocumentoInComune != null) {
					PartiDiDocumentoInComune.Totale = b;
				}
				return a;
			}
		}

		/// <summary>
		/// Labour and consumables are notified first, because reading bdManValore and
		/// bdTotMatConsumo updates model fields that feed the VAT breakdown computed next.
		/// </summary>
		protected void RecalculateTotals() {
			OnPropertyChanged("bdManOre");
			OnPropertyChanged("bdManValore");
			OnPropertyChanged("bdTotMatConsumo");
			RecalculateOnlyTotals();
			RefreshViewModelCommands();
			OnPropertyChanged("IsEditableFattura");
		}

		protected void RecalculateOnlyTotals() {

			if (PartiDiDocumentoInComune != null) {
				// Both breakdowns are built from the grid rows with the same user settings and
				// labels, and a null result becomes an empty list so the total getters can always
				// sum.
				subIve = PartiDiDocumentoInComune.ElaboraCastellettoIVA(
					bdDettagli != null
					? bdDettagli.OfType<DettaglioDocumento>().ToList<DettaglioDocumento>()
					: new List<DettaglioDocumento>(),
					PartiDiDocumentoInComune.IsNuovoAperto,
					Session.Instance.CurrentUser.PercIva,
					LocRM.GetString("IvaLbl"),
					LocRM.GetString("IvaEsente"),
					LocRM.GetString(Session.Instance.CurrentUser.MostraCostoManodopera ? "rptManod" : "GrpB_Manodopera"),
					LocRM.GetString("rptMatCons"),
					LocRM.GetString("Arrotondamento"),
					Session.Instance.CurrentUser.MostraCostoManodopera) ?? new List<SubIva>();

				subIveSenzaArrotondamento = PartiDiDocumentoInComune.ElaboraIVASenzaArrotondamento(
					bdDettagli != null
					? bdDettagli.OfType<DettaglioDocumento>().ToList<DettaglioDocumento>()
					: new List<DettaglioDocumento>(),
					PartiDiDocumentoInComune.IsNuovoAperto,
					Session.Instance.CurrentUser.PercIva,
					LocRM.GetString("IvaLbl"),
					LocRM.GetString("IvaEsente"),
					LocRM.GetString(Session.Instance.CurrentUser.MostraCostoManodopera ? "rptManod" : "GrpB_Manodopera"),
					LocRM.GetString("rptMatCons"),
					LocRM.GetString("Arrotondamento"),
					Session.Instance.CurrentUser.MostraCostoManodopera) ?? new List<SubIva>();

				OnPropertyChanged("bdArrotondamento");
				OnPropertyChanged("bdTotImponibile");
				OnPropertyChanged("bdIva");
			}
			else {
				// Without a document (the transport note case), the selected row's quantity is
				// checked instead. Above the loaded quantity it is clamped to QtaCarico. Above
				// loaded minus returned it is clamped to that difference, e.g. QtaCarico 10,
				// QtaResa 4, QtaArt 8 gives 6. When the difference is 0, the second message is
				// shown.
				if (CheckQtaInsert()) {
					Dialogs.ShowMessage(
						LocRM.GetString("TitleInfoMsgCheckQtaInsert"),
						LocRM.GetString("MsgControlQtaInsert"),
						MessageBoxButton.OK,
						MessageBoxImage.Information);

					((DettaglioDocumento)dettaglioSelezionato).QtaArt = ((DettaglioDocumento)dettaglioSelezionato).QtaCarico;
				}
				else if (CheckQtaInsertWithReso()) {
					decimal maxQtaCarico = ((DettaglioDocumento)dettaglioSelezionato).QtaCarico - ((DettaglioDocumento)dettaglioSelezionato).QtaResa;
					String msg = maxQtaCarico == 0 ?
						LocRM.GetString("MsgControlQtaInsertWithReso_msg2").Replace("|", Environment.NewLine) :
						LocRM.GetString("MsgControlQtaInsertWithReso_msg1").Replace("|", Environment.NewLine).Replace("$1", maxQtaCarico.ToString());

					Dialogs.ShowMessage(
						LocRM.GetString("TitleInfoMsgCheckQtaInsert"),
						msg,
						MessageBoxButton.OK,
						MessageBoxImage.Information);

					((DettaglioDocumento)dettaglioSelezionato).QtaArt = maxQtaCarico;
				}
			}

			OnPropertyChanged("bdTotale");
			OnPropertyChanged("bdTotaleDdt");
		}

		/// <summary>
		/// Only applies in the transport note editor to a selected row that is not free text.
		/// </summary>
		private Boolean CheckQtaInsert() {
			Boolean check = false;
			if (IsDdt && dettaglioSelezionato != null &&
				!((DettaglioDocumento)dettaglioSelezionato).IsLibero &&
				((DettaglioDocumento)dettaglioSelezionato).QtaArt > ((DettaglioDocumento)dettaglioSelezionato).QtaCarico) {
				check = true;
			}

			return check;
		}

		private Boolean CheckQtaInsertWithReso() {
			Boolean check = false;
			if (IsDdt && dettaglioSelezionato != null &&
				!((DettaglioDocumento)dettaglioSelezionato).IsLibero &&
				((DettaglioDocumento)dettaglioSelezionato).QtaArt > (((DettaglioDocumento)dettaglioSelezionato).QtaCarico - ((DettaglioDocumento)dettaglioSelezionato).QtaResa)) {
				check = true;
			}

			return check;
		}

		/// <summary>
		/// Adds a waste disposal row: quantity 1, the derived class's default price, the customer
		/// discount and the default VAT rate. Errors are only logged.
		/// </summary>
		protected void AddNewDettagliSmaltimentoRifiutiOperation() {
			try {
				var d = new DettaglioDocumentoDataGrid {
					DescArt = LocRM.GetString("descrSmaltimentoRifiuti"),
					ManodoperaQta = 0,
					PercMatConsArt = 0,
					PrezArt = defaultSmaltimentoRifiuti,
					QtaArt = 1,
					ScontoArt = GetScontoCliente(),
					TipoRiga = (byte)DettaglioDocumentoType.Libero,
					IvaList = IvaList,
					ClsIvaArt = defaultIvaValue,
				};
				AddNewDettaglio2List(d);
			}
			catch (Exception ex) {
				Session.Instance.GoLog.Trace(this, ex);
			}

		}

		/// <summary>
		/// The discount comes from the vehicle's customer record, or 0 when any link in that chain
		/// is missing.
		/// </summary>
		protected Decimal GetScontoCliente() {

			return (this.PartiDiDocumentoInComune != null && PartiDiDocumentoInComune.Veicolo != null &&
				PartiDiDocumentoInComune.Veicolo.Cliente != null && PartiDiDocumentoInComune.Veicolo.Cliente.Cliente != null)
				? this.PartiDiDocumentoInComune.Veicolo.Cliente.Cliente.Sconto
				: 0;
		}

		/// <summary>
		/// A transport note argument also becomes DocumentoDiTrasporto. The header id is used only
		/// for an opened document (Selected or Filtered), otherwise -1, and lands in the id field
		/// matching the editor type.
		/// </summary>
		protected void AddNewDettaglioLiberoOperation(DocumentoTrasporto ddt = null) {

			int documentId = 0;
			if (ddt != null) {
				DocumentoDiTrasporto = ddt;
				documentId = (State == ViewModelState.Selected || State == ViewModelState.Filtered) && ddt != null ? ddt.IdTestata : -1;
			}
			else {
				documentId = (State == ViewModelState.Selected || State == ViewModelState.Filtered) && PartiDiDocumentoInComune != null ? PartiDiDocumentoInComune.IdTestata : -1;
			}

			var d = new DettaglioDocumentoDataGrid {
				ManodoperaQta = 0,
				PercMatConsArt = 0,
				PrezArt = 0,
				QtaArt = 1,
				ScontoArt = GetScontoCliente(),
				TipoRiga = (byte)DettaglioDocumentoType.Libero,
				IdTestaDoc = !IsPreventivo ? documentId : -1,
				IdTestaPrev = IsPreventivo ? documentId : -1,
				IdTestataDdt = IsDdt ? documentId : -1,
				IvaList = IvaList,
				ClsIvaArt = defaultIvaValue
			};

			// Units of measure are attached only for transport note rows, or when there is no
			// document and no header id.
			if ((d != null && ddt != null) || (this.PartiDiDocumentoInComune == null && documentId == -1)) {
				d.UMisuraList = UMisuraList;
				d.UMisuraArt = defaultUMisuraValue;
			}
			AddNewDettaglio2List(d);
		}

		/// <summary>
		/// Assigning a new collection through bdDettagli hooks the change handler, so the Add below
		/// recalculates totals. Warranty documents zero price, discount and labour; transport notes
		/// zero the price. The row is flagged as warranty when its linked article has either code.
		/// </summary>
		protected void AddNewDettaglio2List(DettaglioDocumentoDataGrid d) {
			if (bdDettagli == null) {
				bdDettagli = new ObservableCollection<DettaglioDocumentoDataGrid>();
			}

			if (this.PartiDiDocumentoInComune is DocumentoEmesso && isInGaranzia) {
				d.PrezArt = 0;
				d.ScontoArt = 0;
				d.ManodoperaQta = 0;
			}
			else
				if (this.DocumentoDiTrasporto != null) {

				d.PrezArt = 0;
			}

			if (d != null) {
				if (d.ArticoloAssociato != null && (!String.IsNullOrWhiteSpace(d.ArticoloAssociato.CodiceTelefonicoMivora) || !String.IsNullOrWhiteSpace(d.ArticoloAssociato.CodiceOE))) {
					d.FlagRigaInGaranz = Convert.ToByte(1);
				}
				else {
					d.FlagRigaInGaranz = Convert.ToByte(0);
				}
			}

			bdDettagli.Add(d);
			bdDettaglioSelezionato = d;

			if (FocusOnFirstCellEvent != null) {
				FocusOnFirstCellEvent(d, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Transport note variant: no price or warranty adjustments are applied.
		/// </summary>
		protected void AddNewDettaglio2ListDdt(DettaglioDocumentoDataGrid d) {
			if (bdDettagli == null) {
				bdDettagli = new ObservableCollection<DettaglioDocumentoDataGrid>();
			}

			bdDettagli.Add(d);
			bdDettaglioSelezionato = d;

			if (FocusOnFirstCellEvent != null) {
				FocusOnFirstCellEvent(d, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Clears the busy flag, then overwrites each row's discount and VAT with the current
		/// defaults before adding it. The array overload keeps the rows' own values.
		/// </summary>
		protected void BindGrid(List<DettaglioDocumentoDataGrid> dettagli) {
			IsBusy = false;
			foreach (DettaglioDocumentoDataGrid d in dettagli) {
				d.ScontoArt = GetScontoCliente();
				d.IvaList = IvaList;
				d.ClsIvaArt = defaultIvaValue;
				AddNewDettaglio2List(d);
			}
		}

		protected void BindGrid(DettaglioDocumentoDataGrid[] dettagli) {

			foreach (DettaglioDocumentoDataGrid d in dettagli) {
				AddNewDettaglio2List(d);
			}
		}

		/// <summary>
		/// Sets the transport note first, then gives each row the unit list and default unit.
		/// </summary>
		protected void BindGrid(DettaglioDocumentoDataGrid[] dettagli, DocumentoTrasporto docTrasporto) {
			DocumentoDiTrasporto = docTrasporto;
			foreach (DettaglioDocumentoDataGrid d in dettagli) {
				d.UMisuraList = UMisuraList;
				d.UMisuraArt = defaultUMisuraValue;
				AddNewDettaglio2ListDdt(d);
			}
		}

		public void AddNewDettaglioOperazioneOperation() {
			InstanceIUserControlByClassNameWithParam(typeof(UCTabOperazLav).FullName, new Dictionary<String, Object>(), ViewModelState.Wait, ViewModelState.Filtered);
		}

		public void OpenUcRicambiInMagazzinoOperation() {
			InstanceIUserControlByClassNameWithParam(typeof(UCRicambiInMagazzino).FullName, new Dictionary<String, Object>(), ViewModelState.Wait, ViewModelState.New);
		}

		/// <summary>
		/// Opens the certificate wizard for the document's plate and date; an existing certificate
		/// id switches it from New to Selected.
		/// </summary>
		public void CertifConfOperation(object param) {
			var p = new Dictionary<String, Object> { { "targa", PartiDiDocumentoInComune.Targa } };
			var m = ViewModelState.New;
			if (PartiDiDocumentoInComune.IdCertificato > 0) {
				p.Add("id_certificato", PartiDiDocumentoInComune.IdCertificato);
				m = ViewModelState.Selected;
			}
			p.Add("data_invio", PartiDiDocumentoInComune.DataCodice);
			InstanceIUserControlByClassNameWithParam(typeof(UCCertificatoWizard).FullName, p, ViewModelState.Wait, m);
		}

		/// <summary>
		/// Removing the row fires CollectionChanged, which updates totals; clearing the selection
		/// detaches the row handler.
		/// </summary>
		public void DeleteDettaglioOperation() {
			if (bdDettaglioSelezionato != null) {
				bdDettagli.Remove(bdDettaglioSelezionato);
				bdDettaglioSelezionato = null;
			}
		}

		public void RefreshTotalOperation(object param) {
		}

		/// <summary>
		/// Before switching rows, a recalculation of the last edited field is queued, so pending
		/// edits update the totals; the arrow buttons are then re-evaluated.
		/// </summary>
		protected void SelectDettaglioOperation(object param) {
			if (param != null && param is DettaglioDocumentoDataGrid) {
				if (bdDettaglioSelezionato != null) {
					recalculateDetail();
				}

				bdDettaglioSelezionato = param as DettaglioDocumentoDataGrid;
			}
			OnPropertyChanged("IsEnabledBtnArrowDown");
			OnPropertyChanged("IsEnabledBtnArrowUp");
		}

		/// <summary>
		/// Falls back to the selected row, and if that row is empty to the last non-empty row;
		/// recalculation runs only when one is found. Errors are only logged.
		/// </summary>
		private void RefreshDettaglioDocumentoOperation(object param) {
			try {
				var dettaglio = param as DettaglioDocumento;
				if (dettaglio == null && bdDettaglioSelezionato != null) {
					dettaglio = bdDettaglioSelezionato;
				}

				if (dettaglio.IsEmpty) {
					dettaglio = this.dettagliDocumentiDataGrid != null ? this.dettagliDocumentiDataGrid.LastOrDefault(u => !u.IsEmpty) : null;
				}

				if (dettaglio != null) {
					recalculateDetail();
				}
			}
			catch (Exception ex) {
				Session.Instance.GoLog.Trace(this, ex);
			}
		}

		/// <summary>
		/// The background task only posts back to the dispatcher with Send priority, so
		/// setValueForCalcFieldDettDoc runs on the UI thread after the current handler returns.
		/// </summary>
		private void recalculateDetail() {
			Task.Factory.StartNew(() => {
				Dispatcher.BeginInvoke(new Action(setValueForCalcFieldDettDoc), System.Windows.Threading.DispatcherPriority.Send, null);
			});
		}

		/// <summary>
		/// Raises the selected row's derived totals for the last edited field, then recalculates
		/// document totals unless that field is in the exclusion list for a document or for a
		/// transport note.
		/// </summary>
		private void setValueForCalcFieldDettDoc() {

			if (!(lastEditFieldForRecalculate == (CalcFieldDettDoc.Nessuno))) {
				switch (lastEditFieldForRecalculate) {
					case CalcFieldDettDoc.PrezArt:
					case CalcFieldDettDoc.ClsIvaArt:
						dettaglioSelezionato.OnPropertyChanged("TotaleImponibile");
						dettaglioSelezionato.OnPropertyChanged("TotaleScontrinoScontato");
						dettaglioSelezionato.OnPropertyChanged("PrezzoArtIvato");
						break;
					case CalcFieldDettDoc.ScontoArt:
						dettaglioSelezionato.OnPropertyChanged("TotaleScontrinoScontato");
						dettaglioSelezionato.OnPropertyChanged("TotaleImponibile");
						break;
					case CalcFieldDettDoc.QtaArt:
						dettaglioSelezionato.OnPropertyChanged("TotaleScontrinoScontato");
						dettaglioSelezionato.OnPropertyChanged("TotaleImponibile");
						break;
				}
			}

			if (PartiDiDocumentoInComune != null) {
				if (!(propertyName2EscludeFromRecalculate.Contains(lastEditFieldForRecalculate.ToString()))) {
					RecalculateTotals();
				}
				else
					IsChanged = true;
			}
			else {
				if (!(propertyName2EscludeFromRecalculateDettDdt.Contains(lastEditFieldForRecalculate.ToString()))) {
					RecalculateTotals();
				}
				else
					IsChanged = true;
			}
		}

		public void MovesRowUpOperation() {
			int oldIndexRow = bdDettagli.IndexOf((DettaglioDocumentoDataGrid)bdDettaglioSelezionato);
			int newIndexRow = oldIndexRow - 1;
			moveRow(oldIndexRow, newIndexRow);
		}

		public void MoveRowDownOperation() {
			int oldIndexRow = bdDettagli.IndexOf((DettaglioDocumentoDataGrid)bdDettaglioSelezionato);
			int newIndexRow = oldIndexRow + 1;
			moveRow(oldIndexRow, newIndexRow);
		}

		/// <summary>
		/// Move takes the neighbour at newIndexRow to oldIndexRow; for adjacent rows this swaps
		/// them. For example, with A, B, C and B selected, moving up gives B, A, C, and
		/// bdDettagli[0] (B) is selected again. The move fires CollectionChanged, which copies the
		/// new order into the model.
		/// </summary>
		private void moveRow(int oldIndexRow, int newIndexRow) {
			bdDettagli.Move(newIndexRow, oldIndexRow);
			SelectDettaglioOperation(bdDettagli[newIndexRow]);
			IsChangedOrdinamentoDettagli = true;
			OnPropertyChanged("bdDettagli");
			OnPropertyChanged("bdDettaglioSelezionato");
		}

		public string VisibilityComboCatalogo {
			get {
				return IsTruckProfile ? "Visible" : "Collapsed";
			}
		}

		private Boolean isCatalogRHSelected;
		public Boolean IsCatalogRHSelected {
			get {
				return isCatalogRHSelected;
			}
			set {
				isCatalogRHSelected = value;
			}
		}

		/// <summary>
		/// Truck profiles choose between RH and CA with the flag; other profiles use the session's
		/// account profile.
		/// </summary>
		public AccountProfile CatalogSelected {
			get {
				if (IsTruckProfile) {
					return IsCatalogRHSelected ? AccountProfile.RH : AccountProfile.CA;
				}
				else
					return Session.Instance.AccountProfileEnum;
			}
		}

		/// <summary>
		/// Parses the byte as a numeric string; Default or an unparsable value gives privati.
		/// </summary>
		public TipoFattura ConvertByte2TipoFattura(byte s) {
			TipoFattura output = TipoFattura.privati;
			TipoFattura result;
			if (Enum.TryParse<TipoFattura>(Convert.ToString(s), out result) &&
							result != TipoFattura.Default) {
				output = result;
			}
			return output;
		}

		/// <summary>
		/// Default gives 0; any other value gives the member's number as a byte.
		/// </summary>
		public byte ConvertTipoFattura2Byte(TipoFattura tipoFatturaSel) {
			byte output = 0;
			TipoFattura result;
			if (Enum.TryParse<TipoFattura>(Convert.ToString(tipoFatturaSel), out result) &&
							result != TipoFattura.Default) {
				output = Convert.ToByte(result.GetHashCode());
			}
			return output;
		}

		/// <summary>
		/// Default or an unparsable value gives Default.
		/// </summary>
		public TipoNumFattura ConvertByte2TipoNumFatt(byte s) {
			TipoNumFattura output = TipoNumFattura.Default;
			TipoNumFattura result;
			if (Enum.TryParse<TipoNumFattura>(Convert.ToString(s), out result) &&
								result != TipoNumFattura.Default) {
				output = result;
			}
			return output;
		}

		public byte ConvertTipoNumFattura2Byte(TipoNumFattura tipoNumFatt) {
			byte output = 0;
			TipoNumFattura result;
			if (Enum.TryParse<TipoNumFattura>(Convert.ToString(tipoNumFatt), out result) &&
							result != TipoNumFattura.Default) {
				output = Convert.ToByte(result.GetHashCode());
			}
			return output;
		}

		/// <summary>
		/// For a reprint the logged text is just "Ristampa". Otherwise it logs the state and the
		/// number and date matching that state, or "-" for any other state.
		/// </summary>
		public void writeLogMessage(StatoAbstractDocumento statoDocumento, Boolean IsRistampaDocumento) {
			Session.Instance.GoLog.Debug(this, String.Format(IsRistampaDocumento ? "Ristampa" : "Creazione documento emesso : {0} , numero documento e data documento: {1}",
				statoDocumento.ToString(),
				statoDocumento.Equals(StatoAbstractDocumento.Fatturato) ? ((DocumentoEmesso)PartiDiDocumentoInComune).DocFattNum + " - " + ((DocumentoEmesso)PartiDiDocumentoInComune).DocFattData :
				statoDocumento.Equals(StatoAbstractDocumento.EseguitoFatturato) ? ((DocumentoEmesso)PartiDiDocumentoInComune).DocRicFiscNum + " - " + ((DocumentoEmesso)PartiDiDocumentoInComune).DocRicFiscData :
				statoDocumento.Equals(StatoAbstractDocumento.RitenutaAccontoEmessa) ? ((DocumentoEmesso)PartiDiDocumentoInComune).DocRFNoPagNum + " - " + ((DocumentoEmesso)PartiDiDocumentoInComune).DocRFNoPagData :
				statoDocumento.Equals(StatoAbstractDocumento.NotaCreditoEmessa) ? ((DocumentoEmesso)PartiDiDocumentoInComune).DocNotaCredNum + " - " + ((DocumentoEmesso)PartiDiDocumentoInComune).DocNotaCredData :
				"-"));
		}

		public void writeLogMessageDeleteDoc(String numeroDoc, String tipoDoc, DateTime dataDoc) {
			Session.Instance.GoLog.Debug(this, String.Format("Eliminazione documento di tipo : {0}, numero documento: {1}, data documento: {2}", tipoDoc, numeroDoc, dataDoc));
		}

		#endregion METHODs

	}
}
