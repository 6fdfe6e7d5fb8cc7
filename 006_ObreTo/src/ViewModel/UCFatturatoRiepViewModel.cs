/*
 * Sums invoiced totals over a date range and starts printing or reprinting the documents issued in
 * that range. CalculateOperation asks StatisticaModel for a summary; its completion stores the
 * returned string dictionary, re-announces the formatted totals and, through LoadNumeroDocumenti,
 * parses per-kind document counts that feed the count labels and enable the reprint commands. Each
 * print or reprint operation first records the requested kind in shared fields (stateCalled,
 * isDocElettronicoCalled, isVenditaCalled, tipoDocElettronicoCalled) and then starts an
 * asynchronous request. The completion handlers read those fields back when they open
 * UCPrintReport or UCPrintReportSequence. IsBusy is set before each request and cleared in the
 * completions, and CanCalculate, which every command's CanExecute includes, is false while it is
 * set.
 */
using ObreTo.View;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using ObreTo.Command;
using System.Windows.Threading;
using ObreTo.Service;
using ObreTo.Model;
using System.Xml.Serialization;
using Mivora.Common;
using Mivora.Common.CommonObject;
using ObreTo.Utilities;

namespace ObreTo.ViewModel
{
    public class UCFatturatoRiepViewModel : UserControlAbstractViewModel
    {
        /// <summary>
        /// Identifier returned by GetModuleCode for this screen.
        /// </summary>
        public const string MODULE_CODE = "mnuFatturatoRiep";

        /// <summary>
        /// Created and subscribed in InitModels; supplies the summary dictionary for
        /// CalculateOperation and the document arrays for the print operations.
        /// </summary>
        public StatisticaModel _statisticaModel;
        /// <summary>
        /// Created and subscribed in InitModels; supplies the document headers that the reprint
        /// operations hand to UCPrintReportSequence.
        /// </summary>
        public DocumentiModel _documentoModel;

        #region Field
        /// <summary>
        /// Last summary received from StatisticaModel, keyed by strings such as totaleImp or
        /// totaleFatture; the totals and count code treat a missing key as absent. Stays null until
        /// the first non-null completion, and a later null completion leaves the previous
        /// dictionary in place.
        /// </summary>
        private IDictionary<String, String> fatturatoData;
        /// <summary>
        /// Document kind code of the latest print or reprint request: 2 for the Fatt operations, 3
        /// for RF, 4 for NC. It is written before the asynchronous call and read back by LoadReport
        /// and OpenPrintSequence when the result arrives, so it must keep this request's value
        /// until then.
        /// </summary>
        private byte stateCalled;
        /// <summary>
        /// Electronic-document flag of the latest request. The plain Fatt, RF and NC reprints set
        /// it to false, while the plain prints leave it as it was; OpenPrintSequence forwards it
        /// under the key "0".
        /// </summary>
        private bool isDocElettronicoCalled;
        /// <summary>
        /// Sale flag of the latest request; only the Vendita operations set it to true, and they
        /// pair it with isDocElettronicoCalled false.
        /// </summary>
        private bool isVenditaCalled;
        /// <summary>
        /// Byte form of a TipoNumFattura value (TP_PA, TP_PRIVATI or TP_PRIVATI_VENDITA) for the
        /// electronic requests; the other requests pass 0 literally and leave this field unchanged.
        /// </summary>
        private byte tipoDocElettronicoCalled;

        /// <summary>
        /// Per-kind document counts parsed by LoadNumeroDocumenti from the last summary. Each count
        /// appears in its label property and in the reprint confirmation, and it must be above zero
        /// for the matching reprint command to be enabled.
        /// </summary>
        private int numeroFatture =0;
        private int numeroRicevuteFiscali=0;
        private int numeroNoteDiCredito=0;

        private int numeroFatturePA=0;
        private int numeroNoteDiCreditoPA = 0;

        private int numeroFattureVendita = 0;
        private int numeroNoteDiCreditoVendita = 0;

        private int numeroFatturePrivati = 0;
        private int numeroNoteDiCreditoPrivati = 0;

        private int numeroFatturePrivatiVendita = 0;
        private int numeroNoteDiCreditoPrivatiVendita = 0;

        /// <summary>
        /// Bounds of the period sent with every request; the constructor sets them to 1 January of
        /// the current year through today.
        /// </summary>
        private DateTime tmpDtStart;
        private DateTime tmpDtEnd;
        /// <summary>
        /// Sent only with GetFatturatoRiepilogativo; the print and reprint requests do not pass it.
        /// </summary>
        private bool includeNC;

        /// <summary>
        /// Backing field for IsCalculated.
        /// </summary>
        private bool isCalculated;
        #endregion

        #region Commands
        private DelegateCommand _calculateCommand;
        public DelegateCommand CalculateCommand
        {
            get { return _calculateCommand; }
            set { _calculateCommand = value; }
        }

        private DelegateCommand _printRFCommand;
        public DelegateCommand PrintRFCommand
        {
            get { return _printRFCommand; }
            set { _printRFCommand = value; }
        }

        private DelegateCommand _printFattCommand;
        public DelegateCommand PrintFattCommand
        {
            get { return _printFattCommand; }
            set { _printFattCommand = value; }
        }

        private DelegateCommand _printNCCommand;
        public DelegateCommand PrintNCCommand
        {
            get { return _printNCCommand; }
            set { _printNCCommand = value; }
        }


        private DelegateCommand _rePrintRFCommand;
        public DelegateCommand RePrintRFCommand
        {
            get { return _rePrintRFCommand; }
            set { _rePrintRFCommand = value; }
        }

        private DelegateCommand _rePrintFattCommand;
        public DelegateCommand RePrintFattCommand
        {
            get { return _rePrintFattCommand; }
            set { _rePrintFattCommand = value; }
        }

        private DelegateCommand _rePrintNCCommand;
        public DelegateCommand RePrintNCCommand
        {
            get { return _rePrintNCCommand; }
            set { _rePrintNCCommand = value; }
        }




        private DelegateCommand _printFattPACommand;
        public DelegateCommand PrintFattPACommand
        {
            get { return _printFattPACommand; }
            set { _printFattPACommand = value; }
        }

        private DelegateCommand _printNCPACommand;
        public DelegateCommand PrintNCPACommand
        {
            get { return _printNCPACommand; }
            set { _printNCPACommand = value; }
        }


        private DelegateCommand _rePrintFattPACommand;
        public DelegateCommand RePrintFattPACommand
        {
            get { return _rePrintFattPACommand; }
            set { _rePrintFattPACommand = value; }
        }

        private DelegateCommand _rePrintNCPACommand;
        public DelegateCommand RePrintNCPACommand
        {
            get { return _rePrintNCPACommand; }
            set { _rePrintNCPACommand = value; }
        }




        private DelegateCommand _printFattVenditaCommand;
        public DelegateCommand PrintFattVenditaCommand
        {
            get { return _printFattVenditaCommand; }
            set { _printFattVenditaCommand = value; }
        }

        private DelegateCommand _printNCVenditaCommand;
        public DelegateCommand PrintNCVenditaCommand
        {
            get { return _printNCVenditaCommand; }
            set { _printNCVenditaCommand = value; }
        }


        private DelegateCommand _rePrintFattVenditaCommand;
        public DelegateCommand RePrintFattVenditaCommand
        {
            get { return _rePrintFattVenditaCommand; }
            set { _rePrintFattVenditaCommand = value; }
        }

        private DelegateCommand _rePrintNCVenditaCommand;
        public DelegateCommand RePrintNCVenditaCommand
        {
            get { return _rePrintNCVenditaCommand; }
            set { _rePrintNCVenditaCommand = value; }
        }


        private DelegateCommand _printFattPrivatiCommand;
        public DelegateCommand PrintFattPrivatiCommand
        {
            get { return _printFattPrivatiCommand; }
            set { _printFattPrivatiCommand = value; }
        }

        private DelegateCommand _printNCPrivatiCommand;
        public DelegateCommand PrintNCPrivatiCommand
        {
            get { return _printNCPrivatiCommand; }
            set { _printNCPrivatiCommand = value; }
        }


        private DelegateCommand _rePrintFattPrivatiCommand;
        public DelegateCommand RePrintFattPrivatiCommand
        {
            get { return _rePrintFattPrivatiCommand; }
            set { _rePrintFattPrivatiCommand = value; }
        }

        private DelegateCommand _rePrintNCPrivatiCommand;
        public DelegateCommand RePrintNCPrivatiCommand
        {
            get { return _rePrintNCPrivatiCommand; }
            set { _rePrintNCPrivatiCommand = value; }
        }




        private DelegateCommand _printFattPrivatiVenditaCommand;
        public DelegateCommand PrintFattPrivatiVenditaCommand
        {
            get { return _printFattPrivatiVenditaCommand; }
            set { _printFattPrivatiVenditaCommand = value; }
        }

        private DelegateCommand _printNCPrivatiVenditaCommand;
        public DelegateCommand PrintNCPrivatiVenditaCommand
        {
            get { return _printNCPrivatiVenditaCommand; }
            set { _printNCPrivatiVenditaCommand = value; }
        }


        private DelegateCommand _rePrintFattPrivatiVenditaCommand;
        public DelegateCommand RePrintFattPrivatiVenditaCommand
        {
            get { return _rePrintFattPrivatiVenditaCommand; }
            set { _rePrintFattPrivatiVenditaCommand = value; }
        }

        private DelegateCommand _rePrintNCPrivatiVenditaCommand;
        public DelegateCommand RePrintNCPrivatiVenditaCommand
        {
            get { return _rePrintNCPrivatiVenditaCommand; }
            set { _rePrintNCPrivatiVenditaCommand = value; }
        }

        #endregion

        /// <summary>
        /// InitModels runs first, so both models exist and their completions are subscribed before
        /// any command can start a request.
        /// </summary>
        public UCFatturatoRiepViewModel()
        {
            InitModels();

            // Calculate and all plain and typed print commands are enabled by CanCalculate alone;
            // each reprint command uses its own CanRePrint property, which also needs a nonzero
            // count.
            CalculateCommand = new DelegateCommand(CalculateOperation, o => CanCalculate);
            PrintRFCommand = new DelegateCommand(PrintRFOperation, o => CanCalculate);
            PrintFattCommand = new DelegateCommand(PrintFattOperation, o => CanCalculate);
            PrintNCCommand = new DelegateCommand(PrintNCOperation, o => CanCalculate);

            RePrintRFCommand = new DelegateCommand(RePrintRFOperation, o => CanRePrintRF);
            RePrintFattCommand = new DelegateCommand(RePrintFattOperation, o => CanRePrintFatt);
            RePrintNCCommand = new DelegateCommand(RePrintNCOperation, o => CanRePrintNC);


            PrintFattPACommand = new DelegateCommand(PrintFattPAOperation, o => CanCalculate);
            PrintNCPACommand = new DelegateCommand(PrintNCPAOperation, o => CanCalculate);

            RePrintFattPACommand = new DelegateCommand(RePrintFattPAOperation, o => CanRePrintFattPA);
            RePrintNCPACommand = new DelegateCommand(RePrintNCPAOperation, o => CanRePrintNCPA);


            PrintFattVenditaCommand = new DelegateCommand(PrintFattVenditaOperation, o => CanCalculate);
            PrintNCVenditaCommand = new DelegateCommand(PrintNCVenditaOperation, o => CanCalculate);

            RePrintFattVenditaCommand = new DelegateCommand(RePrintFattVenditaOperation, o => CanRePrintFattVendita);
            RePrintNCVenditaCommand = new DelegateCommand(RePrintNCVenditaOperation, o => CanRePrintNCVendita);


            PrintFattPrivatiCommand = new DelegateCommand(PrintFattPrivatiOperation, o => CanCalculate);
            PrintNCPrivatiCommand = new DelegateCommand(PrintNCPrivatiOperation, o => CanCalculate);

            RePrintFattPrivatiCommand = new DelegateCommand(RePrintFattPrivatiOperation, o => CanRePrintFattPrivati);
            RePrintNCPrivatiCommand = new DelegateCommand(RePrintNCPrivatiOperation, o => CanRePrintNCPrivati);


            PrintFattPrivatiVenditaCommand = new DelegateCommand(PrintFattPrivatiVenditaOperation, o => CanCalculate);
            PrintNCPrivatiVenditaCommand = new DelegateCommand(PrintNCPrivatiVenditaOperation, o => CanCalculate);

            RePrintFattPrivatiVenditaCommand = new DelegateCommand(RePrintFattPrivatiVenditaOperation, o => CanRePrintFattPrivatiVendita);
            RePrintNCPrivatiVenditaCommand = new DelegateCommand(RePrintNCPrivatiVenditaOperation, o => CanRePrintNCPrivatiVendita);

            // The end is set before the start because the start takes its year from the end; any
            // day of a given year yields a range from 1 January of that year to today. Each setter
            // also refreshes CalculateCommand.
            TmpDtEnd = DateTime.Today;
            TmpDtStart = new DateTime(TmpDtEnd.Year, 1, 1);

        }

        #region OverrideModel
        /// <summary>
        /// Subscribes the two statistica completions and the testate completion, registers both
        /// models with AddBaseModel, then lets the base finish its own initialisation.
        /// </summary>
        public override void InitModels()
        {
            _statisticaModel = new StatisticaModel();
            _statisticaModel.OnGetFatturatoRiepilogativoCompleted += new EventHandler(_statisticaModel_OnGetFatturatoRiepilogativoCompleted);
            _statisticaModel.OnGetDocumentiPerStampaRiepilogoCompleted += new EventHandler(_statisticaModel_OnGetDocumentiPerStampaRiepilogoCompleted);

            _documentoModel = new DocumentiModel();
            _documentoModel.OnGetTestateDocsCompleted += new DocumentiModel.TestateDocEmessiEventHandler(documentoModel_OnGetTestateDocsCompleted);
                      
            AddBaseModel(_statisticaModel);
            AddBaseModel(_documentoModel);

            this.isDocElettronicoCalled = false;
            base.InitModels();
        }

        /// <summary>
        /// Called from the date setters; re-evaluates only CalculateCommand, while the reprint
        /// commands are re-evaluated from LoadNumeroDocumenti once new counts exist.
        /// </summary>
        protected override void RefreshViewModelCommandsConditioned()
        {
            this.RaiseCanExecuteForCommand(CalculateCommand);
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
        }
        #endregion

        #region Completed Event
        /// <summary>
        /// Completion of CalculateOperation, with the result passed as sender. A non-null sender
        /// must be an IDictionary&lt;string,string&gt;, otherwise the cast throws. A null sender
        /// sets IsCalculated false but keeps the previous fatturatoData, so the totals and counts
        /// refreshed below still show the last successful result, or empty values and zero counts
        /// if none came before.
        /// </summary>
        private void _statisticaModel_OnGetFatturatoRiepilogativoCompleted(object sender, EventArgs e)
        {
            IsCalculated = (sender != null);
            if (IsCalculated) { fatturatoData = (IDictionary<String, String>)sender; }

            // The totals are computed from fatturatoData on each read, so they are announced by
            // name for the bindings to fetch them again.
            OnPropertyChanged("TotaleImp");
            OnPropertyChanged("TotaleIvaWithoutSP");
            OnPropertyChanged("TotaleIva");
            OnPropertyChanged("Totale");
            OnPropertyChanged("TotaleOreManod");
            OnPropertyChanged("TotaleManod");
            OnPropertyChanged("TotaleMatCons");

            // Parses the counts and re-evaluates the reprint commands, then ends the busy state
            // that CalculateOperation began.
            LoadNumeroDocumenti();
            this.IsBusy = false;
        }

        /// <summary>
        /// Detaches the riepilogativo and testate-docs handlers attached in InitModels, then runs
        /// the base cleanup.
        /// </summary>
        public override void DestroyModels()
        {
            _statisticaModel.OnGetFatturatoRiepilogativoCompleted -= new EventHandler(_statisticaModel_OnGetFatturatoRiepilogativoCompleted);
            _documentoModel.OnGetTestateDocsCompleted -= new DocumentiModel.TestateDocEmessiEventHandler(documentoModel_OnGetTestateDocsCompleted);
            base.DestroyModels();
        }

        /// <summary>
        /// The screen title comes from the localized key mnuStatOfficina, the same key
        /// SetLabelNavBar uses.
        /// </summary>
        public override string GetLabel()
        {
            return LocRM.GetString("mnuStatOfficina");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("mnuStatOfficina");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }
        #endregion

        #region Operation
        /// <summary>
        /// Starts the summary request; the result arrives in
        /// _statisticaModel_OnGetFatturatoRiepilogativoCompleted, which clears IsBusy.
        /// </summary>
        private void CalculateOperation(object param)
        {
            this.IsBusy = true;
            _statisticaModel.GetFatturatoRiepilogativo(TmpDtStart, TmpDtEnd, includeNC);
        }

        /// <summary>
        /// Plain print of the Fatt kind: code 2, not electronic, not sale, type 0. Only stateCalled
        /// is recorded, because it is the only request field LoadReport reads.
        /// </summary>
        private void PrintFattOperation(object param)
        {
            this.IsBusy = true;
            stateCalled = 2;
            _statisticaModel.GetDocumentiPerStampaRiepilogo(this.TmpDtStart, this.TmpDtEnd, stateCalled, false, false, 0);
        }

        /// <summary>
        /// Same as PrintFattOperation with code 3, which LoadReport turns into the headerRiepRF
        /// title.
        /// </summary>
        private void PrintRFOperation(object param)
        {
            this.IsBusy = true;
            stateCalled = 3;
            _statisticaModel.GetDocumentiPerStampaRiepilogo(this.TmpDtStart, this.TmpDtEnd, stateCalled, false, false, 0);
        }

        /// <summary>
        /// Code 4; LoadReport titles this headerRiepNC, as it does any code other than 2 and 3.
        /// </summary>
        private void PrintNCOperation(object param)
        {
            this.IsBusy = true;
            stateCalled = 4;
            _statisticaModel.GetDocumentiPerStampaRiepilogo(this.TmpDtStart, this.TmpDtEnd, stateCalled, false, false, 0);
        }




        /// <summary>
        /// Electronic print for TP_PA: code 2 with the electronic flag and the enum converted to a
        /// byte. LoadReport still titles it headerRiepFatt, since it looks only at stateCalled.
        /// </summary>
        private void PrintFattPAOperation(object param)
        {
            this.IsBusy = true;
            stateCalled = 2;
            isDocElettronicoCalled = true;
            tipoDocElettronicoCalled = Convert.ToByte(Mivora.Common.CommonObject.TipoNumFattura.TP_PA);
            this.isVenditaCalled = false;
            _statisticaModel.GetDocumentiPerStampaRiepilogo(this.TmpDtStart, this.TmpDtEnd, stateCalled, isDocElettronicoCalled, isVenditaCalled, tipoDocElettronicoCalled);
        }

        /// <summary>
        /// Credit-note counterpart of PrintFattPAOperation: code 4 with TP_PA.
        /// </summary>
        private void PrintNCPAOperation(object param)
        {
            this.IsBusy = true;
            stateCalled = 4;
            isDocElettronicoCalled = true;
            tipoDocElettronicoCalled = Convert.ToByte(Mivora.Common.CommonObject.TipoNumFattura.TP_PA);
            this.isVenditaCalled = false;
            _statisticaModel.GetDocumentiPerStampaRiepilogo(this.TmpDtStart, this.TmpDtEnd, stateCalled, isDocElettronicoCalled, isVenditaCalled, tipoDocElettronicoCalled);
        }

        /// <summary>
        /// Sale print: not electronic, sale flag true, and type 0 passed literally, so
        /// tipoDocElettronicoCalled keeps its earlier value.
        /// </summary>
        private void PrintFattVenditaOperation(object param)
        {
            this.IsBusy = true;
            stateCalled = 2;
            isDocElettronicoCalled = false;
            this.isVenditaCalled = true;
            _statisticaModel.GetDocumentiPerStampaRiepilogo(this.TmpDtStart, this.TmpDtEnd, stateCalled, isDocElettronicoCalled, isVenditaCalled, 0);
        }

        /// <summary>
        /// Credit-note counterpart of PrintFattVenditaOperation: code 4 with the sale flag.
        /// </summary>
        private void PrintNCVenditaOperation(object param)
        {
            this.IsBusy = true;
            stateCalled = 4;
            isDocElettronicoCalled = false;

            this.isVenditaCalled = true;
            _statisticaModel.GetDocumentiPerStampaRiepilogo(this.TmpDtStart, this.TmpDtEnd, stateCalled, isDocElettronicoCalled, isVenditaCalled, 0);
        }




        /// <summary>
        /// Electronic print for TP_PRIVATI with the sale flag false.
        /// </summary>
        private void PrintFattPrivatiOperation(object param)
        {
            this.IsBusy = true;
            stateCalled = 2;
            isDocElettronicoCalled = true;
            tipoDocElettronicoCalled = Convert.ToByte(Mivora.Common.CommonObject.TipoNumFattura.TP_PRIVATI);
            this.isVenditaCalled = false;
            _statisticaModel.GetDocumentiPerStampaRiepilogo(this.TmpDtStart, this.TmpDtEnd, stateCalled, isDocElettronicoCalled, isVenditaCalled, tipoDocElettronicoCalled);
        }

        /// <summary>
        /// Credit-note counterpart: code 4 with TP_PRIVATI.
        /// </summary>
        private void PrintNCPrivatiOperation(object param)
        {
            this.IsBusy = true;
            stateCalled = 4;
            isDocElettronicoCalled = true;
            tipoDocElettronicoCalled = Convert.ToByte(Mivora.Common.CommonObject.TipoNumFattura.TP_PRIVATI);
            this.isVenditaCalled = false;
            _statisticaModel.GetDocumentiPerStampaRiepilogo(this.TmpDtStart, this.TmpDtEnd, stateCalled, isDocElettronicoCalled, isVenditaCalled, tipoDocElettronicoCalled);
        }

        /// <summary>
        /// Electronic print for TP_PRIVATI_VENDITA; the sale flag sent is still false, so only the
        /// type value differs from PrintFattPrivatiOperation.
        /// </summary>
        private void PrintFattPrivatiVenditaOperation(object param)
        {
            this.IsBusy = true;
            stateCalled = 2;
            isDocElettronicoCalled = true;
            tipoDocElettronicoCalled = Convert.ToByte(Mivora.Common.CommonObject.TipoNumFattura.TP_PRIVATI_VENDITA);
            this.isVenditaCalled = false;
            _statisticaModel.GetDocumentiPerStampaRiepilogo(this.TmpDtStart, this.TmpDtEnd, stateCalled, isDocElettronicoCalled, isVenditaCalled, tipoDocElettronicoCalled);
        }

        /// <summary>
        /// Code 4 with TP_PRIVATI_VENDITA and the sale flag false.
        /// </summary>
        private void PrintNCPrivatiVenditaOperation(object param)
        {
            this.IsBusy = true;
            stateCalled = 4;
            isDocElettronicoCalled = true;
            tipoDocElettronicoCalled = Convert.ToByte(Mivora.Common.CommonObject.TipoNumFattura.TP_PRIVATI_VENDITA);
            this.isVenditaCalled = false;
            _statisticaModel.GetDocumentiPerStampaRiepilogo(this.TmpDtStart, this.TmpDtEnd, stateCalled, isDocElettronicoCalled, isVenditaCalled, tipoDocElettronicoCalled);
        }  


        /// <summary>
        /// Asks for confirmation, inserting numeroFatture into the localized ConfirmReprint format
        /// string. Only a Yes answer starts the request, so IsBusy stays false when the user
        /// declines. The headers then reach OpenPrintSequence through
        /// documentoModel_OnGetTestateDocsCompleted.
        /// </summary>
        private void RePrintFattOperation(object param)
        {
            DialogService.Show(LocRM.GetString("lblReprint"), string.Format(LocRM.GetString("ConfirmReprint"), numeroFatture)
                               , MessageBoxButton.YesNo, MessageBoxImage.Question, (result) =>
            {
                if (result.Equals(MessageBoxResult.Yes))
                {
                    // The fields are set inside the callback, so a declined dialog leaves the
                    // previous request state untouched.
                    this.IsBusy = true;
                    stateCalled = 2;
                    isDocElettronicoCalled = false;
                    _documentoModel.GetTestateDocsAsyncForReprint(this.TmpDtStart, this.TmpDtEnd, stateCalled, false, false, 0);
                }
            });
        }

        /// <summary>
        /// Same flow as RePrintFattOperation, with numeroRicevuteFiscali in the prompt and code 3.
        /// </summary>
        private void RePrintRFOperation(object param)
        {
            DialogService.Show(LocRM.GetString("lblReprint"), string.Format(LocRM.GetString("ConfirmReprint"), numeroRicevuteFiscali)
                               , MessageBoxButton.YesNo, MessageBoxImage.Question, (result) =>
            {
                if (result.Equals(MessageBoxResult.Yes))
                {
                    this.IsBusy = true;
                    stateCalled = 3;
                    isDocElettronicoCalled = false;
                    _documentoModel.GetTestateDocsAsyncForReprint(this.TmpDtStart, this.TmpDtEnd, stateCalled, false, false, 0);
                }
            });
        }

        /// <summary>
        /// Same flow with numeroNoteDiCredito in the prompt and code 4.
        /// </summary>
        private void RePrintNCOperation(object param)
        {
            DialogService.Show(LocRM.GetString("lblReprint"), string.Format(LocRM.GetString("ConfirmReprint"), numeroNoteDiCredito)
                                , MessageBoxButton.YesNo, MessageBoxImage.Question, (result) =>
            {
                if (result.Equals(MessageBoxResult.Yes))
                {
                    this.IsBusy = true;
                    stateCalled = 4;
                    isDocElettronicoCalled = false;
                    _documentoModel.GetTestateDocsAsyncForReprint(this.TmpDtStart, this.TmpDtEnd, stateCalled, false, false, 0);
                }
            });
        }


        /// <summary>
        /// Electronic reprint for TP_PA with code 2; the prompt shows numeroFatturePA, and the
        /// flags set here are the ones OpenPrintSequence forwards.
        /// </summary>
        private void RePrintFattPAOperation(object param)
        {
            DialogService.Show(LocRM.GetString("lblReprint"), string.Format(LocRM.GetString("ConfirmReprint"), numeroFatturePA)
                               , MessageBoxButton.YesNo, MessageBoxImage.Question, (result) =>
            {
                if (result.Equals(MessageBoxResult.Yes))
                {
                    this.IsBusy = true;
                    stateCalled = 2;
                    isDocElettronicoCalled = true;
                    tipoDocElettronicoCalled = Convert.ToByte(Mivora.Common.CommonObject.TipoNumFattura.TP_PA);
                    this.isVenditaCalled = false;
                    _documentoModel.GetTestateDocsAsyncForReprint(this.TmpDtStart, this.TmpDtEnd, stateCalled, isDocElettronicoCalled, isVenditaCalled, tipoDocElettronicoCalled);
                }
            });
        }

        /// <summary>
        /// Code 4 with TP_PA; the prompt shows numeroNoteDiCreditoPA.
        /// </summary>
        private void RePrintNCPAOperation(object param)
        {
            DialogService.Show(LocRM.GetString("lblReprint"), string.Format(LocRM.GetString("ConfirmReprint"), numeroNoteDiCreditoPA)
                                , MessageBoxButton.YesNo, MessageBoxImage.Question, (result) =>
            {
                if (result.Equals(MessageBoxResult.Yes))
                {
                    this.IsBusy = true;
                    stateCalled = 4;
                    isDocElettronicoCalled = true;
                    tipoDocElettronicoCalled = Convert.ToByte(Mivora.Common.CommonObject.TipoNumFattura.TP_PA);
                    this.isVenditaCalled = false;
                    _documentoModel.GetTestateDocsAsyncForReprint(this.TmpDtStart, this.TmpDtEnd, stateCalled, isDocElettronicoCalled, isVenditaCalled, tipoDocElettronicoCalled);
                }
            });
        }

        /// <summary>
        /// Sale reprint with code 2; the prompt shows numeroFattureVendita and type 0 is passed
        /// literally.
        /// </summary>
        private void RePrintFattVenditaOperation(object param)
        {
            DialogService.Show(LocRM.GetString("lblReprint"), string.Format(LocRM.GetString("ConfirmReprint"), numeroFattureVendita)
                               , MessageBoxButton.YesNo, MessageBoxImage.Question, (result) =>
            {
                if (result.Equals(MessageBoxResult.Yes))
                {
                    this.IsBusy = true;
                    stateCalled = 2;
                    isDocElettronicoCalled = false;
                    this.isVenditaCalled = true;
                    _documentoModel.GetTestateDocsAsyncForReprint(this.TmpDtStart, this.TmpDtEnd, stateCalled, isDocElettronicoCalled, isVenditaCalled, 0);
                }
            });
        }

        /// <summary>
        /// Sale credit notes with code 4; the prompt shows numeroNoteDiCreditoVendita.
        /// </summary>
        private void RePrintNCVenditaOperation(object param)
        {
            DialogService.Show(LocRM.GetString("lblReprint"), string.Format(LocRM.GetString("ConfirmReprint"), numeroNoteDiCreditoVendita)
                                , MessageBoxButton.YesNo, MessageBoxImage.Question, (result) =>
            {
                if (result.Equals(MessageBoxResult.Yes))
                {
                    this.IsBusy = true;
                    stateCalled = 4;
                    isDocElettronicoCalled = false;
                    this.isVenditaCalled = true;
                    _documentoModel.GetTestateDocsAsyncForReprint(this.TmpDtStart, this.TmpDtEnd, stateCalled, isDocElettronicoCalled, isVenditaCalled, 0);
                }
            });
        }

        /// <summary>
        /// TP_PRIVATI invoices with code 2; the prompt shows numeroFatturePrivati.
        /// </summary>
        private void RePrintFattPrivatiOperation(object param)
        {
            DialogService.Show(LocRM.GetString("lblReprint"), string.Format(LocRM.GetString("ConfirmReprint"), numeroFatturePrivati)
                               , MessageBoxButton.YesNo, MessageBoxImage.Question, (result) =>
            {
                if (result.Equals(MessageBoxResult.Yes))
                {
                    this.IsBusy = true;
                    stateCalled = 2;
                    isDocElettronicoCalled = true;
                    tipoDocElettronicoCalled = Convert.ToByte(Mivora.Common.CommonObject.TipoNumFattura.TP_PRIVATI);
                    this.isVenditaCalled = false;
                    _documentoModel.GetTestateDocsAsyncForReprint(this.TmpDtStart, this.TmpDtEnd, stateCalled, isDocElettronicoCalled, isVenditaCalled, tipoDocElettronicoCalled);
                }
            });
        }

        /// <summary>
        /// TP_PRIVATI credit notes with code 4; the prompt shows numeroNoteDiCreditoPrivati.
        /// </summary>
        private void RePrintNCPrivatiOperation(object param)
        {
            DialogService.Show(LocRM.GetString("lblReprint"), string.Format(LocRM.GetString("ConfirmReprint"), numeroNoteDiCreditoPrivati)
                                , MessageBoxButton.YesNo, MessageBoxImage.Question, (result) =>
            {
                if (result.Equals(MessageBoxResult.Yes))
                {
                    this.IsBusy = true;
                    stateCalled = 4;
                    isDocElettronicoCalled = true;
                    tipoDocElettronicoCalled = Convert.ToByte(Mivora.Common.CommonObject.TipoNumFattura.TP_PRIVATI);
                    this.isVenditaCalled = false;
                    _documentoModel.GetTestateDocsAsyncForReprint(this.TmpDtStart, this.TmpDtEnd, stateCalled, isDocElettronicoCalled, isVenditaCalled, tipoDocElettronicoCalled);
                }
            });
        }

        /// <summary>
        /// TP_PRIVATI_VENDITA invoices with code 2 and the sale flag false, matching the
        /// corresponding print operation.
        /// </summary>
        private void RePrintFattPrivatiVenditaOperation(object param)
        {
            DialogService.Show(LocRM.GetString("lblReprint"), string.Format(LocRM.GetString("ConfirmReprint"), numeroFatturePrivatiVendita)
                               , MessageBoxButton.YesNo, MessageBoxImage.Question, (result) =>
            {
                if (result.Equals(MessageBoxResult.Yes))
                {
                    this.IsBusy = true;
                    stateCalled = 2;
                    isDocElettronicoCalled = true;
                    tipoDocElettronicoCalled = Convert.ToByte(Mivora.Common.CommonObject.TipoNumFattura.TP_PRIVATI_VENDITA);
                    this.isVenditaCalled = false;
                    _documentoModel.GetTestateDocsAsyncForReprint(this.TmpDtStart, this.TmpDtEnd, stateCalled, isDocElettronicoCalled, isVenditaCalled, tipoDocElettronicoCalled);
                }
            });
        }

        /// <summary>
        /// TP_PRIVATI_VENDITA credit notes with code 4 and the sale flag false.
        /// </summary>
        private void RePrintNCPrivatiVenditaOperation(object param)
        {
            DialogService.Show(LocRM.GetString("lblReprint"), string.Format(LocRM.GetString("ConfirmReprint"), numeroNoteDiCreditoPrivatiVendita)
                                , MessageBoxButton.YesNo, MessageBoxImage.Question, (result) =>
            {
                if (result.Equals(MessageBoxResult.Yes))
                {
                    this.IsBusy = true;
                    stateCalled = 4;
                    isDocElettronicoCalled = true;
                    tipoDocElettronicoCalled = Convert.ToByte(Mivora.Common.CommonObject.TipoNumFattura.TP_PRIVATI_VENDITA);
                    this.isVenditaCalled = false;
                    _documentoModel.GetTestateDocsAsyncForReprint(this.TmpDtStart, this.TmpDtEnd, stateCalled, isDocElettronicoCalled, isVenditaCalled, tipoDocElettronicoCalled);
                }
            });
        }
        #endregion

        #region Private Completed

        /// <summary>
        /// Completion of the print requests. IsBusy is cleared at once, then LoadReport is posted
        /// to the dispatcher at Send priority with the original sender and args, so the report view
        /// is built on the dispatcher's thread.
        /// </summary>
        void _statisticaModel_OnGetDocumentiPerStampaRiepilogoCompleted(object sender, EventArgs e)
        {
            IsBusy = false;
            Dispatcher.BeginInvoke((EventHandler)(LoadReport), DispatcherPriority.Send, new object[] { sender, e });
        }

        private void LoadReport(object sender, EventArgs e)
        {
            // A missing or non-array result becomes an empty array, so the report still opens,
            // just with no rows.
            var elenco = (sender as DocumentoEmessoPerStampa[]);
            if (elenco == null)
            {
                elenco = new DocumentoEmessoPerStampa[0];
            }

            // Maps stateCalled to a localized title key: 2 gives headerRiepFatt, 3 gives
            // headerRiepRF, and anything else (4 from the operations here) gives headerRiepNC. The
            // key, not its text, goes into Rpt_Title.
            var headerTitle = "headerRiepFatt";

            if (stateCalled == 2)
                { headerTitle = "headerRiepFatt"; }
            else if (stateCalled == 3)
            { headerTitle = "headerRiepRF"; }
            else
            { headerTitle = "headerRiepNC"; }

            var viewName = typeof(UCPrintReport).FullName;

            // What the report view receives: the rows, both period bounds and the title key.
            var parameters = new Dictionary<String, Object>
            {
                { "reportIenumerable", elenco },
                { "Rpt_DataDa", TmpDtStart },
                { "Rpt_DataAL", TmpDtEnd },
                { "Rpt_Title", headerTitle }
            };

            // Picks the extended layout only when the current user's FatturatoEsteso equals true;
            // any other value selects the compact layout. The cast to int and back to ReportEnum
            // keeps the same value.
            int numPag = ((Service.Session.Instance.CurrentUser.FatturatoEsteso == true) ? (int)ReportEnum.CliStampaFatturatoEsteso : ((int)ReportEnum.CliStampaFatturatoCompatto));

            // Opens UCPrintReport by its full type name with these parameters; the two
            // ViewModelState values and the report id go to the base helper unchanged.
            this.InstanceIUserControlByClassNameWithParam(viewName, parameters, ViewModelState.None, ViewModelState.Filtered, (ReportEnum)numPag);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The start may be up to one day after the end: with an end of 1 March 00:00, a start of 2
        /// March 00:00 passes (2 March &lt;= 2 March) and 3 March does not. Times of day count in
        /// the comparison. It is false whenever IsBusy is set, which disables every command.
        /// </summary>
        public Boolean CanCalculate
        {
            get { return !IsBusy && TmpDtStart <= TmpDtEnd.AddDays(1d); }
        }

        /// <summary>
        /// Each reprint check adds a positive count to CanCalculate, so a reprint stays disabled
        /// until a calculation returns its count; for example, numeroRicevuteFiscali 0 keeps
        /// RePrintRFCommand off.
        /// </summary>
        public Boolean CanRePrintRF
        {
            get { return CanCalculate && numeroRicevuteFiscali>0;  }
        }

        public Boolean CanRePrintNC
        {
            get { return CanCalculate && numeroNoteDiCredito > 0; }
        }

        public Boolean CanRePrintFatt
        {
            get { return CanCalculate && numeroFatture > 0; }
        }

        public Boolean CanRePrintFattPA
        {
            get { return CanCalculate && numeroFatturePA > 0; }
        }

        public Boolean CanRePrintNCPA
        {
            get { return CanCalculate && numeroNoteDiCreditoPA > 0; }
        }

        public Boolean CanRePrintFattVendita
        {
            get { return CanCalculate && numeroFattureVendita > 0; }
        }

        public Boolean CanRePrintNCVendita
        {
            get { return CanCalculate && numeroNoteDiCreditoVendita > 0; }
        }

        public Boolean CanRePrintFattPrivati
        {
            get { return CanCalculate && numeroFatturePrivati > 0; }
        }

        public Boolean CanRePrintNCPrivati
        {
            get { return CanCalculate && numeroNoteDiCreditoPrivati > 0; }
        }

        public Boolean CanRePrintFattPrivatiVendita
        {
            get { return CanCalculate && numeroFatturePrivatiVendita > 0; }
        }

        public Boolean CanRePrintNCPrivatiVendita
        {
            get { return CanCalculate && numeroNoteDiCreditoPrivatiVendita > 0; }
        }


        #region ForReprint
        /// <summary>
        /// Completion of the reprint requests; posts OpenPrintSequence to the dispatcher at Send
        /// priority, wrapping the args in an object array so the handler receives them as its
        /// single argument.
        /// </summary>
        void documentoModel_OnGetTestateDocsCompleted(object sender, TestateDocEmessiEventArgs e)
        {
            Dispatcher.BeginInvoke((GenericEventHandler)(OpenPrintSequence), DispatcherPriority.Send, new Object[] { e });
        }

        /// <summary>
        /// Opens UCPrintReportSequence with the header list, stateCalled as ReprintType and
        /// isDocElettronicoCalled under key "0", all taken from the fields the reprint operation
        /// set. When the args or Elenco are null no view opens, but IsBusy is still cleared so the
        /// screen does not stay busy.
        /// </summary>
        private void OpenPrintSequence(Object obj)
        {
            TestateDocEmessiEventArgs e = obj as TestateDocEmessiEventArgs;

            if(e != null && e.Elenco != null) {                
                InstanceIUserControlByClassNameWithParam(typeof(UCPrintReportSequence).FullName, new Dictionary<String, Object>() { { "TestateDocEmessi", e.Elenco }, { "ReprintType", stateCalled }, { "0", isDocElettronicoCalled } },
                                                         ViewModelState.None, ViewModelState.Filtered, null);
            }
            
            this.IsBusy = false;
        }
        #endregion

        /// <summary>
        /// Setting either date notifies the binding and re-evaluates CalculateCommand, since
        /// CanCalculate compares the two dates.
        /// </summary>
        public DateTime TmpDtStart
        {
            get { return tmpDtStart; }
            set
            {
                tmpDtStart = value;
                OnPropertyChanged("TmpDtStart");
                this.RefreshViewModelCommandsConditioned();
            }
        }

        public DateTime TmpDtEnd
        {
            get { return tmpDtEnd; }
            set
            {
                tmpDtEnd = value;
                OnPropertyChanged("TmpDtEnd");
                this.RefreshViewModelCommandsConditioned();
            }
        }

        /// <summary>
        /// A change affects only the next calculation; it neither starts one nor refreshes any
        /// command.
        /// </summary>
        public Boolean IncludeNC
        {
            get { return includeNC; }
            set
            {
                includeNC = value;
                OnPropertyChanged("IncludeNC");
            }
        }
        #endregion

        #region Prints Properties
        /// <summary>
        /// Each total is the raw string from fatturatoData with a unit suffix; for example, a
        /// totaleImp of 1500,00 becomes "1500,00 €". A null dictionary or a missing key gives an
        /// empty string, and the value is never parsed or reformatted.
        /// </summary>
        public String TotaleImp
        {
            get { return (fatturatoData != null && fatturatoData.ContainsKey("totaleImp")) ? fatturatoData["totaleImp"] + " €" : String.Empty; }
        }

        public String TotaleIvaWithoutSP
        {
            get { return (fatturatoData != null && fatturatoData.ContainsKey("totaleIvaWithoutSP")) ? fatturatoData["totaleIvaWithoutSP"] + " €" : String.Empty; }
        }

        public String TotaleIva
        {
            get { return (fatturatoData != null && fatturatoData.ContainsKey("totaleIva")) ? fatturatoData["totaleIva"] + " €" : String.Empty; }
        }

        public String Totale
        {
            get { return (fatturatoData != null && fatturatoData.ContainsKey("totale")) ? fatturatoData["totale"] + " €" : String.Empty; }
        }

        /// <summary>
        /// Same pattern with the hour suffix " h" instead of the euro sign.
        /// </summary>
        public String TotaleOreManod
        {
            get { return (fatturatoData != null && fatturatoData.ContainsKey("totaleOreManod")) ? fatturatoData["totaleOreManod"] + " h" : String.Empty; }
        }

        public String TotaleManod
        {
            get { return (fatturatoData != null && fatturatoData.ContainsKey("totaleManod")) ? fatturatoData["totaleManod"] + " €" : String.Empty; }
        }

        public String TotaleMatCons
        {
            get { return (fatturatoData != null && fatturatoData.ContainsKey("totaleMatCons")) ? fatturatoData["totaleMatCons"] + " €" : String.Empty; }
        }


        /// <summary>
        /// Each label is the localized header followed by its count in brackets, so header text X
        /// with 5 receipts gives "X [5]". The first three use the same keys LoadReport uses for its
        /// titles.
        /// </summary>
        public String RicevuteFiscaliLabel
        {
            get { return string.Format("{0} [{1}]", LocRM.GetString("headerRiepRF"), numeroRicevuteFiscali); }
        }

        public String FattureLabel
        {
            get { return string.Format("{0} [{1}]", LocRM.GetString("headerRiepFatt"), numeroFatture);}
        }

        public String NoteDiCreditoLabel
        {
            get { return string.Format("{0} [{1}]", LocRM.GetString("headerRiepNC"), numeroNoteDiCredito); }
        }

        public String FatturePALabel
        {
            get { return string.Format("{0} [{1}]", LocRM.GetString("headerRiepFattPA"), numeroFatturePA); }
        }

        public String NoteDiCreditoPALabel
        {
            get { return string.Format("{0} [{1}]", LocRM.GetString("headerRiepNCPA"), numeroNoteDiCreditoPA); }
        }


        public String FattureVenditaLabel
        {
            get { return string.Format("{0} [{1}]", LocRM.GetString("headerRiepFattVendita"), numeroFattureVendita); }
        }

        public String NoteDiCreditoVenditaLabel
        {
            get { return string.Format("{0} [{1}]", LocRM.GetString("headerRiepNCVendita"), numeroNoteDiCreditoVendita); }
        }

        public String FatturePrivatiLabel
        {
            get { return string.Format("{0} [{1}]", LocRM.GetString("headerRiepFattPrivati"), numeroFatturePrivati); }
        }

        public String NoteDiCreditoPrivatiLabel
        {
            get { return string.Format("{0} [{1}]", LocRM.GetString("headerRiepNCPrivati"), numeroNoteDiCreditoPrivati); }
        }

        public String FatturePrivatiVenditaLabel
        {
            get { return string.Format("{0} [{1}]", LocRM.GetString("headerRiepFattPrivatiVendita"), numeroFatturePrivatiVendita); }
        }

        public String NoteDiCreditoPrivatiVenditaLabel
        {
            get { return string.Format("{0} [{1}]", LocRM.GetString("headerRiepNCPrivatiVendita"), numeroNoteDiCreditoPrivatiVendita); }
        }


        /// <summary>
        /// Reads each count from its totale key with int.Parse, so a value that is present must be
        /// an integer string or a FormatException escapes. For example, a totaleFatture of "12"
        /// gives 12, and a missing key gives 0. With no summary at all, every count is reset to
        /// zero.
        /// </summary>
        private void LoadNumeroDocumenti()
        {
            if (fatturatoData != null)
            {
                numeroFatture = (fatturatoData.ContainsKey("totaleFatture")) ? int.Parse(fatturatoData["totaleFatture"]) : 0;
                numeroRicevuteFiscali = (fatturatoData.ContainsKey("totaleRicevuteFiscali")) ? int.Parse(fatturatoData["totaleRicevuteFiscali"]) : 0;
                numeroNoteDiCredito = (fatturatoData.ContainsKey("totaleNoteDiCredito")) ? int.Parse(fatturatoData["totaleNoteDiCredito"]) : 0;

                numeroFatturePA = (fatturatoData.ContainsKey("totaleFatturePA")) ? int.Parse(fatturatoData["totaleFatturePA"]) : 0;
                numeroNoteDiCreditoPA = (fatturatoData.ContainsKey("totaleNoteDiCreditoPA")) ? int.Parse(fatturatoData["totaleNoteDiCreditoPA"]) : 0;

                numeroFattureVendita = (fatturatoData.ContainsKey("totaleFattureVendita")) ? int.Parse(fatturatoData["totaleFattureVendita"]) : 0;
                numeroNoteDiCreditoVendita = (fatturatoData.ContainsKey("totaleNoteDiCreditoVendita")) ? int.Parse(fatturatoData["totaleNoteDiCreditoVendita"]) : 0;

                numeroFatturePrivati = (fatturatoData.ContainsKey("totaleFatturePrivati")) ? int.Parse(fatturatoData["totaleFatturePrivati"]) : 0;
                numeroNoteDiCreditoPrivati = (fatturatoData.ContainsKey("totaleNoteDiCreditoPrivati")) ? int.Parse(fatturatoData["totaleNoteDiCreditoPrivati"]) : 0;

                numeroFatturePrivatiVendita = (fatturatoData.ContainsKey("totaleFatturePrivatiVendita")) ? int.Parse(fatturatoData["totaleFatturePrivatiVendita"]) : 0;
                numeroNoteDiCreditoPrivatiVendita = (fatturatoData.ContainsKey("totaleNoteDiCreditoPrivatiVendita")) ? int.Parse(fatturatoData["totaleNoteDiCreditoPrivatiVendita"]) : 0;
            }
            else
            {
                numeroFatture = 0;
                numeroRicevuteFiscali = 0;
                numeroNoteDiCredito = 0;

                numeroFatturePA = 0;
                numeroNoteDiCreditoPA= 0;

                numeroFattureVendita = 0;
                numeroNoteDiCreditoVendita = 0;

                numeroFatturePrivati = 0;
                numeroNoteDiCreditoPrivati = 0;

                numeroFatturePrivatiVendita = 0;
                numeroNoteDiCreditoPrivatiVendita = 0;
            }

            // The labels and reprint commands depend on the counts just written, so they are
            // re-announced only after every count is set.
            OnPropertyChanged("RicevuteFiscaliLabel");
            OnPropertyChanged("FattureLabel");
            OnPropertyChanged("NoteDiCreditoLabel");

            OnPropertyChanged("FatturePALabel");
            OnPropertyChanged("NoteDiCreditoPALabel");

            OnPropertyChanged("FattureVenditaLabel");
            OnPropertyChanged("NoteDiCreditoVenditaLabel");

            OnPropertyChanged("FatturePrivatiLabel");
            OnPropertyChanged("NoteDiCreditoPrivatiLabel");

            OnPropertyChanged("FatturePrivatiVenditaLabel");
            OnPropertyChanged("NoteDiCreditoPrivatiVenditaLabel");

            this.RaiseCanExecuteForCommand(RePrintRFCommand);
            this.RaiseCanExecuteForCommand(RePrintFattCommand);
            this.RaiseCanExecuteForCommand(RePrintNCCommand);

            this.RaiseCanExecuteForCommand(RePrintFattPACommand);
            this.RaiseCanExecuteForCommand(RePrintNCPACommand);

            this.RaiseCanExecuteForCommand(RePrintFattVenditaCommand);
            this.RaiseCanExecuteForCommand(RePrintNCVenditaCommand);

            this.RaiseCanExecuteForCommand(RePrintFattPrivatiCommand);
            this.RaiseCanExecuteForCommand(RePrintNCPrivatiCommand);

            this.RaiseCanExecuteForCommand(RePrintFattPrivatiVenditaCommand);
            this.RaiseCanExecuteForCommand(RePrintNCPrivatiVenditaCommand);
        }
        #endregion
        
        #region Unused Properties
        public String TotaleFatture
        {
            get { return (fatturatoData != null && fatturatoData.ContainsKey("totaleMatCons")) ? fatturatoData["totaleMatCons"] + " €" : String.Empty; }
        }

        public String TotaleRicevuteFiscali
        {
            get { return (fatturatoData != null && fatturatoData.ContainsKey("totaleMatCons")) ? fatturatoData["totaleMatCons"] + " €" : String.Empty; }
        }

        public String TotaleNoteDiCredito
        {
            get { return (fatturatoData != null && fatturatoData.ContainsKey("totaleMatCons")) ? fatturatoData["totaleMatCons"] + " €" : String.Empty; }
        }

        /// <summary>
        /// Set by the summary completion: true when a result dictionary arrived, false when the
        /// sender was null; each change raises its own notification.
        /// </summary>
        public Boolean IsCalculated
        {
            get { return isCalculated; }
            set
            {
                isCalculated = value;
                OnPropertyChanged("IsCalculated");
            }
        }
        #endregion
    }
}
