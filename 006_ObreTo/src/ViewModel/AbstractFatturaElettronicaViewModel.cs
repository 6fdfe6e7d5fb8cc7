/*
 * Provides the shared export logic for screens that turn an issued document into an electronic
 * invoice, an electronic credit note, or a fiscal receipt for either of them. Each of the four
 * commands sends its execute call to an abstract operation and its enabled state to an abstract
 * flag, both supplied by subclasses. For electronic documents, the public Esporta methods check
 * for an earlier mailing and ask for confirmation. They then reload and validate DocumentoXML,
 * choose the document type and a proposed folder and file name, and ask salvaDatiPAModel to
 * export. The model returns the XML stream through OnGetExportDataPACompleted, and SaveAs then
 * lets the user save it and checks it. proposedFileName and proposedDirectory carry state between
 * the export call and that later callback, and InitModels must run first so the handler is
 * attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.IO;
using System.Windows;

using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using ObreTo.Properties;
using System.Xml;

using Mivora.Common.CommonObject;

using Brite.Controls;

namespace ObreTo.ViewModel
{
    public abstract class AbstractFatturaElettronicaViewModel : UserControlAbstractViewModel
    {
        /// <summary>
        /// The four command properties are created in the constructor; the public setters allow
        /// another command to be swapped in afterwards.
        /// </summary>
        DelegateCommand esportaFatturaElettronicaCommand;
        public DelegateCommand EsportaFatturaElettronicaCommand
        {
            get
            {
                return esportaFatturaElettronicaCommand;
            }
            set
            {
                esportaFatturaElettronicaCommand = value;
            }
        }

        DelegateCommand esportaNotaCreditoElettronicaCommand;
        public DelegateCommand EsportaNotaCreditoElettronicaCommand
        {
            get
            {
                return esportaNotaCreditoElettronicaCommand;
            }
            set
            {
                esportaNotaCreditoElettronicaCommand = value;
            }
        }

        DelegateCommand esportaScontrinoCommand;
        public DelegateCommand EsportaScontrinoCommand
        {
            get
            {
                return esportaScontrinoCommand;
            }
            set
            {
                esportaScontrinoCommand = value;
            }
        }

        DelegateCommand esportaScontrinoNCCommand;
        public DelegateCommand EsportaScontrinoNCCommand
        {
            get
            {
                return esportaScontrinoNCCommand;
            }
            set
            {
                esportaScontrinoNCCommand = value;
            }
        }

        /// <summary>
        /// Set by the export methods before salvaDatiPAModel is asked to export, and read later by
        /// SaveAs when the stream arrives. proposedDirectory is a path relative to
        /// Documents\Mivora\FatturaElettronica.
        /// </summary>
        private string proposedFileName = "";
        private string proposedDirectory = "";

        /// <summary>
        /// Holds the result of the latest lookup of an earlier mailing for the current invoice or
        /// credit note; when non-null, the user must confirm and is shown its DataInvio.
        /// </summary>
        private Mailing previousFEMailing = null;

        /// <summary>
        /// Same role for receipts; the lookup also filters on the DocRtFiscDownload mailing type,
        /// so only earlier receipt downloads count.
        /// </summary>
        private Mailing previousRTMailing = null;

        /// <summary>
        /// Each command ignores its parameter when deciding CanExecute and simply reads the
        /// matching abstract Can property; the parameter is passed on only to the operation.
        /// </summary>
        protected AbstractFatturaElettronicaViewModel()
        {
            this.EsportaFatturaElettronicaCommand = new DelegateCommand(o => EsportaFatturaElettronicaOperation(o), o => CanEsportaFatturaElettronica);
            this.EsportaNotaCreditoElettronicaCommand = new DelegateCommand(o => EsportaNotaCreditoElettronicaOperation(o), o => CanEsportaNotaCreditoElettronica);
            this.EsportaScontrinoCommand = new DelegateCommand(o => EsportaScontrinoOperation(o), o => CanEsportaScontrino);
            this.EsportaScontrinoNCCommand = new DelegateCommand(o => EsportaScontrinoNCOperation(o), o => CanEsportaScontrinoNC);
        }

        /// <summary>
        /// These four operations are the execute bodies of the commands; the public Esporta methods
        /// below hold the shared flow that an implementation can call.
        /// </summary>
        protected abstract void EsportaFatturaElettronicaOperation(object param);

        protected abstract void EsportaNotaCreditoElettronicaOperation(object param);

        protected abstract void EsportaScontrinoOperation(object param);

        protected abstract void EsportaScontrinoNCOperation(object param);

        /// <summary>
        /// These visibility flags are public and abstract; the commands in this class never read
        /// them.
        /// </summary>
        public abstract bool IsVisibleEsportaFatturaElettronica
        {
            get;
        }

        public abstract bool IsVisibleEsportaNotaCreditoElettronica
        {
            get;
        }

        public abstract bool IsVisibleEsportaScontrino
        {
            get;
        }

        public abstract bool IsVisibleEsportaScontrinoNC
        {
            get;
        }

        /// <summary>
        /// The commands read these flags in CanExecute, but a change in value reaches the UI only
        /// after RefreshViewModelCommandsConditioned raises CanExecute for the commands.
        /// </summary>
        protected abstract bool CanEsportaFatturaElettronica
        {
            get;
        }

        protected abstract bool CanEsportaNotaCreditoElettronica
        {
            get;
        }

        protected abstract bool CanEsportaScontrino
        {
            get;
        }

        protected abstract bool CanEsportaScontrinoNC
        {
            get;
        }

        /// <summary>
        /// Model dei documenti
        /// </summary>
        private DocumentiModel documentiModel = new DocumentiModel();

        /// <summary>
        /// Model di salvataggio dei dati P.A
        /// </summary>
        private SalvaDatiPAModel salvaDatiPAModel = new SalvaDatiPAModel();

        /// <summary>
        /// Inizializza i model del view model corrente
        /// </summary>
        public override void InitModels()
        {
            // Replaces the instance created by the field initializer so that the export-completed
            // handler is attached to the model that is actually used; without this call SaveAs
            // would never run.
            this.salvaDatiPAModel = new SalvaDatiPAModel();
            this.salvaDatiPAModel.OnGetExportDataPACompleted += new SalvaDatiUtenteModel.StreamZipEventHandeler(salvaDatiPAModel_OnGetExportDataPACompleted);
            this.documentiModel = new DocumentiModel();

            this.AddBaseModel(this.salvaDatiPAModel);
            this.AddBaseModel(this.documentiModel);

            base.InitModels();
        }

        /// <summary>
        /// Impostazione dei comandi condizionati esclusivi della View Model
        /// </summary>
        protected override void RefreshViewModelCommandsConditioned()
        {
            RaiseCanExecuteForCommand(this.EsportaFatturaElettronicaCommand);
            RaiseCanExecuteForCommand(this.EsportaNotaCreditoElettronicaCommand);
            RaiseCanExecuteForCommand(this.EsportaScontrinoCommand);
            RaiseCanExecuteForCommand(this.EsportaScontrinoNCCommand);
        }

        public override void Close()
        {
            // The cast gives null when OkCommand is not asynchronous, and such commands are left
            // untouched; an asynchronous one has its pending work cancelled and is disposed before
            // the base close runs.
            AsyncronousDelegateCommand confirmCommand = this.OkCommand as AsyncronousDelegateCommand;
            if (confirmCommand != null)
            {
                confirmCommand.Cancel();
                confirmCommand.Dispose();
            }
            base.Close();
        }

        /// <summary>
        /// The document every export path works on. It must be set before any public Esporta method
        /// is called, because each one reads its IdTestata first.
        /// </summary>
        protected virtual DocumentoEmesso DocumentoXML
        {
            get;
            set;
        }

        /// <summary>
        /// The exported XML arrives as sea.Data. BeginInvoke queues SaveAs on the dispatcher, since
        /// SaveAs opens dialogs, and passes the stream as its sender argument. A missing payload
        /// only shows the generic error message.
        /// </summary>
        private void salvaDatiPAModel_OnGetExportDataPACompleted(object sender, Utilities.StreamEventArgs sea)
        {
            if ((sea != null) && (sea.Data != null))
            {
                Dispatcher.BeginInvoke(new EventHandler(SaveAs), sea.Data, EventArgs.Empty);
            }
            else
            {
                Dialogs.ShowMessage(LocRM.GetString("Errore"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// sender is the exported stream, so a null sender means there is nothing to save.
        /// </summary>
        private void SaveAs(object sender, EventArgs e)
        {
            if (sender == null)
                return;

            // For example, a 2020 B2B invoice gives proposedDirectory "2020\Privati(B2B_B2C)", so
            // the folder becomes Documents\Mivora\FatturaElettronica\2020\Privati(B2B_B2C).
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Mivora", "FatturaElettronica", proposedDirectory);
            try
            {
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
            }
            catch (Exception)
            {
                // If the folder cannot be created, for example because access is denied, the
                // dialog opens on the Desktop instead.
                folder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog()
            {
                DefaultExt = ".xml",
                Filter = "Xml files (.xml)|*.xml",
                InitialDirectory = folder,
                FileName = proposedFileName
            };

            bool? dialogResult = saveFileDialog.ShowDialog();
            // A cancelled dialog returns false or null, so nothing is written and no validation
            // runs.
            if (dialogResult.HasValue && dialogResult.Value)
            {
                // Salva il file
                Util.SaveFile(sender as Stream, saveFileDialog.FileName);

                // After writing, the saved file is parsed again with the FatturaElettronica model
                // set up for the PA profile, and its IsValid result decides which message is
                // shown.
                FatturaElettronica.FatturaElettronica fattura = FatturaElettronica.FatturaElettronica.CreateInstance(FatturaElettronica.Impostazioni.Instance.PA);


                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreWhitespace = true;

                XmlReader xmlReader = XmlReader.Create(saveFileDialog.FileName, settings);
                fattura.ReadXml(xmlReader);
                if (!fattura.IsValid)
                {
                    // Blank lines are inserted between the validation errors by doubling each
                    // CRLF, which makes long error lists easier to read.
                    Dialogs.ShowMessage(LocRM.GetString("FatturaPANotValida") + Environment.NewLine + Environment.NewLine + fattura.Error.Replace("\r\n", "\r\n\r\n"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                {
                    Dialogs.ShowMessage(LocRM.GetString("FatturaPAValida"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }

                // Chiude l'XMLReader perchè altrimenti impedisce di fare l'export
                xmlReader.Close();
            }

        }

        /// <summary>
        /// Esportazione di una Fattura sotto forma di file Xml
        /// </summary>
        public void EsportaFatturaElettronica()
        {
            // The file name computed here is only used in the confirmation text ($2);
            // EsportaFatturaElettronicaFinal computes it again from the chosen PA, B2B or sales
            // type.
            this.proposedFileName = this.salvaDatiPAModel.ExtractDocumentoPANameFile(this.DocumentoXML.GetTipoDocumentoEmesso(StatoAbstractDocumento.Fattura), this.DocumentoXML.IdTestata, this.DocumentoXML.SequenceNumFattElettr);
            this.previousFEMailing = this.documentiModel.ExistPreviousMailingSync(new Mailing() { IdDocumento = this.DocumentoXML.IdTestata, TipoDoumento = TipoDocumentoEmesso.Fattura.ToString() }); 

            if(this.previousFEMailing == null)
                this.EsportaFatturaElettronicaFinal();
            else
            {
                // The resource text uses $1 for the date of the earlier mailing, $2 for the file
                // name and | for line breaks. Answering No ends the export, and exceptions raised
                // in the callback are logged instead of being thrown.
                this.DialogService.Show(LocRM.GetString("alert"), 
                    LocRM.GetString("ExportFEQuestionOnPreviousFEMailing").Replace("$1", this.previousFEMailing.DataInvio.ToString("dd/MM/yyyy HH:mm")).Replace("$2", this.proposedFileName).Replace("|", Environment.NewLine),
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question,
                    result =>
                    {
                        try
                        {
                            if (result.Equals(MessageBoxResult.Yes))
                            {
                                this.EsportaFatturaElettronicaFinal();
                            }
                        }
                        catch (Exception exc)
                        {
                            Session.Instance.GoLog.Trace(this, exc);
                        }
                    });
            }
        }

        /// <summary>
        /// Runs only if validation passes. It picks the XML type and subfolder from the document
        /// flags, checking IsPA first, then IsB2B, then IsVenditaB2B. If none is set, the type
        /// stays FatturaPA_XML and the subfolder is empty.
        /// </summary>
        private void EsportaFatturaElettronicaFinal()
        {
            if (this.PreEsportaDocumentoElettronico())
            {
                this.proposedDirectory = "";

                TipoDocumentoEmesso tipoDocEmesso = TipoDocumentoEmesso.FatturaPA_XML;
                if (this.DocumentoXML.IsPA)
                {
                    // For PA documents dated before 2019 the subfolder stays empty, so a 2018 PA
                    // invoice goes directly under "2018".
                    if (!(this.DocumentoXML.DocFattData.Year < 2019)) this.proposedDirectory = "PA";
                    tipoDocEmesso = TipoDocumentoEmesso.FatturaPA_XML;
                }
                else if (this.DocumentoXML.IsB2B)
                {
                    this.proposedDirectory = "B2B";
                    // The year decides the folder name. A 2018 B2B invoice goes to "2018\B2B", and
                    // a 2019 or later one goes to "2019\Privati(B2B_B2C)".
                    if (!(this.DocumentoXML.DocFattData.Year < 2019)) this.proposedDirectory = "Privati(B2B_B2C)";
                    tipoDocEmesso = TipoDocumentoEmesso.FatturaB2B_XML;
                }
                else if (this.DocumentoXML.IsVenditaB2B)
                {
                    this.proposedDirectory = "VE_B2B";
                    if (!(this.DocumentoXML.DocFattData.Year < 2019)) this.proposedDirectory = "Vendita_Privati(B2B_B2C)";
                    tipoDocEmesso = TipoDocumentoEmesso.VenditaB2B_XML;
                }

                this.proposedFileName = this.salvaDatiPAModel.ExtractDocumentoPANameFile(tipoDocEmesso, this.DocumentoXML.IdTestata, this.DocumentoXML.SequenceNumFattElettr);

                // The document year is always placed in front, so proposedDirectory ends up as
                // "<year>" or "<year>\<subfolder>".
                this.proposedDirectory = Path.Combine(this.DocumentoXML.DocFattData.Year.ToString(), this.proposedDirectory);

                CheckDirectoryCopyFileAndEsportaDocumentoPA(tipoDocEmesso);
            }
        }


        /// <summary>
        /// When the user has turned on the XML export folder but that folder is blank or missing,
        /// the user is asked whether to go on. Yes exports anyway, and No does nothing. The return
        /// stops the export below from running a second time after the question.
        /// </summary>
        private void CheckDirectoryCopyFileAndEsportaDocumentoPA(TipoDocumentoEmesso tipoDocEmesso)
        {
            if (Session.Instance.CurrentUser.UseExportDirXmlInvoice)
            {
                string strDirectoryDestination = Session.Instance.CurrentUser.ExportDirXmlInvoice;

                if (string.IsNullOrWhiteSpace(strDirectoryDestination) || !Directory.Exists(strDirectoryDestination))
                {
                    this.DialogService.Show(LocRM.GetString("alert"),
                    LocRM.GetString("FEExportDirNotExist").Replace("|", Environment.NewLine),
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question,
                    result =>
                    {
                        try
                        {
                            if (result.Equals(MessageBoxResult.Yes))
                            {
                                this.salvaDatiPAModel.EsportaDocumentoPA(tipoDocEmesso, this.DocumentoXML.IdTestata);
                            }
                        }
                        catch (Exception exc)
                        {
                            Session.Instance.GoLog.Trace(this, exc);
                        }
                    });

                    return;
                }
            }

            this.salvaDatiPAModel.EsportaDocumentoPA(tipoDocEmesso, this.DocumentoXML.IdTestata);
        }

        /// <summary>
        /// Esportazione di una Nota di Credito sotto forma di file Xml
        /// </summary>
        public void EsportaNotaCreditoElettronica()
        {
            // Same flow as the invoice export, but the earlier-mailing lookup and the file name
            // use the credit-note document type.
            this.proposedFileName = this.salvaDatiPAModel.ExtractDocumentoPANameFile(this.DocumentoXML.GetTipoDocumentoEmesso(StatoAbstractDocumento.NotaCredito), this.DocumentoXML.IdTestata, this.DocumentoXML.SequenceNumFattElettr);
            this.previousFEMailing = this.documentiModel.ExistPreviousMailingSync(new Mailing() { IdDocumento = this.DocumentoXML.IdTestata, TipoDoumento = TipoDocumentoEmesso.NotaCredito.ToString() });

            if (this.previousFEMailing == null)
                this.EsportaNotaCreditoElettronicaFinal();
            else
            {
                this.DialogService.Show(LocRM.GetString("alert"),
                    LocRM.GetString("ExportFEQuestionOnPreviousFEMailing").Replace("$1", this.previousFEMailing.DataInvio.ToString("dd/MM/yyyy HH:mm")).Replace("$2", this.proposedFileName).Replace("|", Environment.NewLine),
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question,
                    result =>
                    {
                        try
                        {
                            if (result.Equals(MessageBoxResult.Yes))
                            {
                                this.EsportaNotaCreditoElettronicaFinal();
                            }
                        }
                        catch (Exception exc)
                        {
                            Session.Instance.GoLog.Trace(this, exc);
                        }
                    });
            }
        }

        /// <summary>
        /// Chooses types and folders the same way as EsportaFatturaElettronicaFinal, using the
        /// credit-note XML types, and calls EsportaDocumentoPA directly.
        /// </summary>
        public void EsportaNotaCreditoElettronicaFinal()
        {
            if (this.PreEsportaDocumentoElettronico())
            {
                this.proposedDirectory = "";

                TipoDocumentoEmesso tipoDocEmesso = TipoDocumentoEmesso.NotaCreditoPA_XML;
                if (this.DocumentoXML.IsPA)
                {
                    if (!(this.DocumentoXML.DocFattData.Year < 2019)) this.proposedDirectory = "PA";
                    tipoDocEmesso = TipoDocumentoEmesso.NotaCreditoPA_XML;
                }
                else if (this.DocumentoXML.IsB2B)
                {
                    this.proposedDirectory = "B2B";
                    if (!(this.DocumentoXML.DocFattData.Year < 2019)) this.proposedDirectory = "Privati(B2B_B2C)";
                    tipoDocEmesso = TipoDocumentoEmesso.NotaCreditoB2B_XML;
                }
                else if (this.DocumentoXML.IsVenditaB2B)
                {
                    this.proposedDirectory = "VE_B2B";
                    if (!(this.DocumentoXML.DocFattData.Year < 2019)) this.proposedDirectory = "Vendita_Privati(B2B_B2C)";
                    tipoDocEmesso = TipoDocumentoEmesso.VenditaNotaCreditoB2B_XML;
                }

                this.proposedFileName = this.salvaDatiPAModel.ExtractDocumentoPANameFile(tipoDocEmesso, this.DocumentoXML.IdTestata, this.DocumentoXML.SequenceNumFattElettr);

                this.proposedDirectory = Path.Combine(this.DocumentoXML.DocFattData.Year.ToString(), this.proposedDirectory);

                this.salvaDatiPAModel.EsportaDocumentoPA(tipoDocEmesso, this.DocumentoXML.IdTestata);
            }
        }

        /// <summary>
        /// Esecuzione di controlli per l'esportazione di un documento
        /// </summary>
        /// <returns>true se tutto ok. False se c'è qualche problema</returns>
        private bool PreEsportaDocumentoElettronico()
        {
            // Reloads the document from the database, then runs the checks in a fixed order:
            // customer data, workshop data, payment code, and zero-VAT nature. Only the first
            // group that fails is reported, and the method returns true only when all of them
            // pass. A null DocumentoXML returns false without any message.
            if (this.DocumentoXML != null)
            {
                // The document is refreshed before the checks, so data corrected elsewhere since
                // it was loaded is taken into account.
                this.RefreshDocumento(this.documentiModel.GetDocumentoEmesso(this.DocumentoXML.IdTestata));

                String patchError = this.CheckDatiCliente();
                String patchErrorOfficina = this.CheckDatiOfficina();

                if (!String.IsNullOrEmpty(patchError))
                {
                    Dialogs.ShowMessage((LocRM.GetString("InfoFattElettrMancantiCliente") + patchError).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else if (!String.IsNullOrEmpty(patchErrorOfficina))
                {
                    Dialogs.ShowMessage((LocRM.GetString("InfoFattElettrMancantiOfficina") + patchErrorOfficina).Replace("|", Environment.NewLine), MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else if (this.DocumentoXML.EsportaDatiPagamento && String.IsNullOrWhiteSpace(this.DocumentoXML.ModPag.PagCodiceFatturaElettr))
                {
                    Dialogs.ShowMessage(LocRM.GetString("PagamentoFattElettrNonValido").Replace("|", Environment.NewLine).Replace("$1", this.DocumentoXML.ModPag.PagDesc), MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else if (this.DocumentoXML.Dettagli.Any(d => d.ClsIvaArt.IvaPerc == 0 && String.IsNullOrWhiteSpace(d.ClsIvaArt.NatCodiceFatturaElettr)))
                {
                    Dialogs.ShowMessage(LocRM.GetString("NaturaFattElettrNonValido").Replace("|", Environment.NewLine).Replace("$1", this.DocumentoXML.Dettagli.Where(d => d.ClsIvaArt.IvaPerc == 0 && String.IsNullOrWhiteSpace(d.ClsIvaArt.NatCodiceFatturaElettr)).FirstOrDefault().ClsIvaArt.IvaDesc), MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Aggiorna il documento corrente con il documento aggiornato dal DB
        /// </summary>
        /// <param name="refreshed">Il documento corrente</param>
        private void RefreshDocumento(DocumentoEmesso refreshed)
        {
            // Copies only selected fields from the freshly loaded document: the sequence number,
            // tax identifiers, address and comune, the two payment codes, and the detail lines. A
            // missing address object is created first. An exception stops the copy where it
            // happens and is ignored, so fields copied before it keep their new values.
            if (refreshed != null && DocumentoXML != null)
            {
                try
                {
                    this.DocumentoXML.SequenceNumFattElettr = refreshed.SequenceNumFattElettr;
                    this.DocumentoXML.Veicolo.Cliente.AnagraficaPrincipale.PartitaIva = refreshed.PartitaIva;
                    this.DocumentoXML.Veicolo.Cliente.AnagraficaPrincipale.CodiceFiscale = refreshed.CodiceFiscale;

                    if (DocumentoXML.Veicolo.Cliente.AnagraficaPrincipale.Indirizzo == null)
                    {
                        this.DocumentoXML.Veicolo.Cliente.AnagraficaPrincipale.Indirizzo = new IndirizzoGeografico();
                    }

                    this.DocumentoXML.Veicolo.Cliente.AnagraficaPrincipale.Indirizzo.Indirizzo = refreshed.Veicolo.Cliente.Indirizzo;
                    this.DocumentoXML.Veicolo.Cliente.AnagraficaPrincipale.Indirizzo.Comune = refreshed.Veicolo.Cliente.AnagraficaPrincipale.Indirizzo.Comune;

                    this.DocumentoXML.ModPag.PagCodiceFatturaElettr = refreshed.ModPag.PagCodiceFatturaElettr;
                    this.DocumentoXML.ModPag.ModalitaPagamentoRT = refreshed.ModPag.ModalitaPagamentoRT;

                    this.DocumentoXML.Dettagli = refreshed.Dettagli;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Effettua i controlli sui dati cliente necessari per l'esportazione della fattura elettronica.
        /// </summary>
        /// <returns>Stringa d'errore</returns>
        private String CheckDatiCliente()
        {
            // Builds one string from the missing-field messages. An empty string means the
            // customer data is complete.
            String patchError = "";

            if (this.DocumentoXML != null)
            {
                // A VAT number or a fiscal code is enough; "-" counts as missing. For example,
                // PartitaIva "-" with an empty CodiceFiscale adds the error, while PartitaIva "-"
                // with a filled CodiceFiscale does not.
                if ((String.IsNullOrEmpty(this.DocumentoXML.PartitaIva) || this.DocumentoXML.PartitaIva.Equals("-"))
                    && (String.IsNullOrEmpty(this.DocumentoXML.CodiceFiscale) || this.DocumentoXML.CodiceFiscale.Equals("-")))
                {
                    patchError += LocRM.GetString("PartitaIvaNonValido");
                }

                if (String.IsNullOrEmpty(this.DocumentoXML.Veicolo.Cliente.Indirizzo))
                {
                    patchError += LocRM.GetString("IndirizzoNonValido");
                }

                if (String.IsNullOrEmpty(this.DocumentoXML.Veicolo.Cliente.Cap))
                {
                    patchError += LocRM.GetString("CapNonValido");
                }

                if (String.IsNullOrEmpty(this.DocumentoXML.Veicolo.Cliente.Comune))
                {
                    patchError += LocRM.GetString("ComuneNonValido");
                }
            }

            return patchError;
        }

        /// <summary>
        /// Effettua i controlli sui dati officina necessari per l'esportazione della fattura elettronica.
        /// </summary>
        /// <returns>Stringa d'errore</returns>
        private String CheckDatiOfficina()
        {
            // Checks the logged-in user's company data rather than the document, but only when a
            // document is loaded; an empty result means the data is complete.
            String patchError = "";

            if (this.DocumentoXML != null)
            {
                if (String.IsNullOrEmpty(Session.Instance.CurrentUser.RagioneSociale))
                {
                    patchError += LocRM.GetString("RagioneSocialeNonValido");
                }

                if (String.IsNullOrEmpty(Session.Instance.CurrentUser.Indirizzo))
                {
                    patchError += LocRM.GetString("IndirizzoNonValido");
                }

                if (String.IsNullOrEmpty(Session.Instance.CurrentUser.Cap))
                {
                    patchError += LocRM.GetString("CapNonValido");
                }

                if (String.IsNullOrEmpty(Session.Instance.CurrentUser.Comune))
                {
                    patchError += LocRM.GetString("ComuneNonValido");
                }

                // The IBAN is optional, but when one is entered it must be between 27 and 34
                // characters long. A 26-character value is rejected, while 27 or 34 characters are
                // accepted.
                if (!String.IsNullOrEmpty(Session.Instance.CurrentUser.Iban1) && (Session.Instance.CurrentUser.Iban1.Length < 27 || Session.Instance.CurrentUser.Iban1.Length > 34))
                {
                    patchError += LocRM.GetString("IbanNonValido");
                }
            }

            return patchError;
        }

        /// <summary>
        /// Esecuzione di controlli per l'esportazione scontrino
        /// </summary>
        /// <returns>true se tutto ok. False se c'è qualche problema</returns>
        private bool PreEsportaScontrino()
        {
            // Reloads the document and then requires an RT department value on every detail line
            // and an RT payment mode on the payment method. The first failure found is the one
            // reported.
            if (this.DocumentoXML != null)
            {
                RefreshDocumento(documentiModel.GetDocumentoEmesso(this.DocumentoXML.IdTestata));

                if (this.DocumentoXML.Dettagli.Any(d => String.IsNullOrWhiteSpace(d.ClsIvaArt.RepartoRTValue)))
                {
                    Dialogs.ShowMessage(LocRM.GetString("RepartoRTNonValido").Replace("|", Environment.NewLine).Replace("$1", this.DocumentoXML.Dettagli.Where(d => String.IsNullOrWhiteSpace(d.ClsIvaArt.RepartoRTValue)).FirstOrDefault().ClsIvaArt.IvaDesc), MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else if (this.DocumentoXML.ModPag.ModalitaPagamentoRT == null)
                {
                    Dialogs.ShowMessage(LocRM.GetString("PagamentoRTNonValido").Replace("|", Environment.NewLine).Replace("$1", this.DocumentoXML.ModPag.PagDesc), MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Esportazione dello scontrino
        /// </summary>
        public void EsportaScontrino()
        {
            // Both branches show the option dialog; when an earlier receipt download exists, its
            // date is added to the question text.
            this.previousRTMailing = this.documentiModel.ExistPreviousMailingSync(new Mailing() { IdDocumento = this.DocumentoXML.IdTestata, TipoDoumento = TipoDocumentoEmesso.Scontrino.ToString(), Tipo = TipoMailing.DocRtFiscDownload.ToString() });

            if (this.previousRTMailing == null)
            {
                this.EsportaScontrinoFinal(QuestionExportScontrino());
            }
            else
            {
                this.EsportaScontrinoFinal(QuestionExportScontrino(this.previousRTMailing.DataInvio.ToString("dd/MM/yyyy HH:mm")));
            }
        }

        /// <summary>
        /// A null or empty option list means the dialog was cancelled, and nothing happens.
        /// Validation runs only after the user has chosen options, and each choice is sent to the
        /// model as a key/value string pair.
        /// </summary>
        private void EsportaScontrinoFinal(List<OptionResult> options)
        {
            if (options != null && options.Count > 0)
            {
                bool result = false;

                if (this.PreEsportaScontrino())
                {
                    List<Pair> parameters = new List<Pair>();
                    options.ForEach(o => parameters.Add(new Pair { Key = o.key.ToString(), Value = o.valueKey.ToString() }));

                    // The model reports success as a boolean, which decides whether the OK or the
                    // KO message is shown.
                    result = this.salvaDatiPAModel.EsportaScontrino(TipoDocumentoEmesso.Scontrino, this.DocumentoXML.IdTestata, parameters);
                    if (result)
                        Dialogs.ShowMessage(LocRM.GetString("ExportRTOK"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    else
                        Dialogs.ShowMessage(LocRM.GetString("ExportRTKO"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
        }

        /// <summary>
        /// Esportazione dello scontrino della nota di credito
        /// </summary>
        public void EsportaScontrinoNC()
        {
            this.previousRTMailing = this.documentiModel.ExistPreviousMailingSync(new Mailing() { IdDocumento = this.DocumentoXML.IdTestata, TipoDoumento = TipoDocumentoEmesso.NotaCredito.ToString(), Tipo = TipoMailing.DocRtFiscDownload.ToString() });

            if (this.previousRTMailing == null)
            {
                this.EsportaScontrinoNCFinal(QuestionExportScontrino());
            }
            else
            {
                this.EsportaScontrinoNCFinal(QuestionExportScontrino(this.previousRTMailing.DataInvio.ToString("dd/MM/yyyy HH:mm")));
            }
        }

        /// <summary>
        /// Offers a print button and a cancel button, plus a radio choice between SenzaEstremi (the
        /// default) and ConEstremi. Documents that are not direct also get a checkbox, ticked by
        /// default, for showing vehicle data. An empty dataInvioString leaves the message text
        /// empty.
        /// </summary>
        private List<OptionResult> QuestionExportScontrino(string dataInvioString = "")
        {
            List<OptionResult> resultQuestion = null;

            bool IsDocDiretto = this.DocumentoXML.IsDocDiretto;

            this.DialogService.ShowCustomMessageWithListOptions(LocRM.GetString("alert"),
                !String.IsNullOrEmpty(dataInvioString) ? LocRM.GetString("ExportRTQuestionOnPreviousRTMailing").Replace("$1", dataInvioString).Replace("|", Environment.NewLine) : string.Empty,
                new List<MessageBoxExButton> { new MessageBoxExButton("Stampa", LocRM.GetString("tbPrint"), true), new MessageBoxExButton("Close", LocRM.GetString("btnAnnulla")) },
                MessageBoxExIcons.Question,
                IsDocDiretto ? 
                new List<Options> { 
                    new Options(LocRM.GetString("MsgExportRTQuestionRb"),
                    new List<MessageBoxExOptions> { 
                        new MessageBoxExOptions(LocRM.GetString("SelMod1ExportRT"), ModExportRT.SenzaEstremi, true), 
                        new MessageBoxExOptions(LocRM.GetString("SelMod2ExportRT"), ModExportRT.ConEstremi, false) }, 
                        "RadioButton", string.Empty) }
                :
                new List<Options> { 
                    new Options(LocRM.GetString("MsgExportRTQuestionRb"),
                    new List<MessageBoxExOptions> { 
                        new MessageBoxExOptions(LocRM.GetString("SelMod1ExportRT"), ModExportRT.SenzaEstremi, true), 
                        new MessageBoxExOptions(LocRM.GetString("SelMod2ExportRT"), ModExportRT.ConEstremi, false) }, 
                        "RadioButton", string.Empty),
                    new Options(LocRM.GetString("MsgExportRTQuestionCkb"),
                    new List<MessageBoxExOptions> { 
                        new MessageBoxExOptions(LocRM.GetString("ckbVisDatiVeicoloLabel"), true, true) }, 
                        "CheckBox", LocRM.GetString("MsgExportRTQuestionFinal")) }
                , result =>
                {
                    try
                    {
                        List<OptionResult> list = (List<OptionResult>)result;
                        // A first entry whose key is "Close", the key of the cancel button, leaves
                        // resultQuestion null. A result that is not a List<OptionResult> makes the
                        // cast fail, and that exception is logged.
                        if (list != null && list.Count > 0 && !"Close".Equals(list[0].key))
                        {
                            resultQuestion = list;
                        }
                    }
                    catch (Exception exc)
                    {
                        Session.Instance.GoLog.Trace(this, exc);
                    }
                });

            // The value returned is whatever the callback stored before
            // ShowCustomMessageWithListOptions returned. If the callback has not run by then, null
            // is returned and the export does nothing.
            return resultQuestion;
        }

        /// <summary>
        /// Same as EsportaScontrinoFinal, but the model is asked to export the credit-note receipt.
        /// </summary>
        private void EsportaScontrinoNCFinal(List<OptionResult> options)
        {
            if (options != null && options.Count > 0)
            {
                bool result = false;

                if (this.PreEsportaScontrino())
                {
                    List<Pair> parameters = new List<Pair>();
                    options.ForEach(o => parameters.Add(new Pair { Key = o.key.ToString(), Value = o.valueKey.ToString() }));

                    result = this.salvaDatiPAModel.EsportaScontrino(TipoDocumentoEmesso.NotaCredito, this.DocumentoXML.IdTestata, parameters);
                    if (result)
                        Dialogs.ShowMessage(LocRM.GetString("ExportRTOK"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    else
                        Dialogs.ShowMessage(LocRM.GetString("ExportRTKO"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
        }
    }
}
