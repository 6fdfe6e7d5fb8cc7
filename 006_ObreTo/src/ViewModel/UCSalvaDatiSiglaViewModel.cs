/*
 * Drives an export screen for a chosen year. Choosing a year asks SalvaDatiSiglaModel for
 * per-category counts, which are shown through five string properties. Start is enabled only when
 * some count is above zero. Starting the export sets IsBusy; its completion shows a message
 * through the Dispatcher and, on success, reloads the counts. Both requests run asynchronously in
 * the model, and IsBusy is cleared when either completion event fires.
 */
using System;
using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Utilities;
using ObreTo.Command;
using System.Collections.Generic;
using System.Windows;

namespace ObreTo.ViewModel
{
    public class UCSalvaDatiSiglaViewModel : UserControlAbstractViewModel
    {
        public const string MODULE_CODE = "mnuSiglaExp";

        public DelegateCommand StartCommand { get; set; }

        private SalvaDatiSiglaModel _exportModel;
                    
        private int[] statistics;

        private List<Coppia> years;
        private Coppia yearSel;

        public UCSalvaDatiSiglaViewModel()
        {
            InitModels();

            // CanStart and CanReload read live state each time, so the commands only update after
            // RaiseCanExecuteForCommand is called on them.
            StartCommand = new DelegateCommand(
                            StartOperation,
                            (o) => CanStart);

            ReloadCommand = new DelegateCommand(
                            ReloadOperation,
                            (o) => CanReload);
        }

        /// <summary>
        /// The handlers are attached as new delegate instances. DestroyModels can still detach them
        /// because delegates with the same target and method compare equal.
        /// </summary>
        public override void InitModels()
        {
            _exportModel = new SalvaDatiSiglaModel();
            _exportModel.OnGetExportDataSiglaCompleted += new EventHandler(_exportModel_OnGetExportDataSiglaCompleted);
            _exportModel.OnGetExportDataStatisticsSiglaCompleted += new EventHandler(_exportModel_OnGetExportDataStatisticsSiglaCompleted);
            
            AddBaseModel(_exportModel);

            base.InitModels();
        }

        /// <summary>
        /// Init only builds the year list. No counts are requested until YearSel is assigned.
        /// </summary>
        public override void Init()
        {
            InitYears();
        }

        #region CanExec

        public bool CanStart
        {
            // For example, statistics {0,0,0,0,0} makes this false, while {0,3,0,0,0} makes it
            // true. Null or empty statistics also give false.
            get { return !IsBusy && yearSel != null && ExistElementToExport; }
        }

        public bool CanReload
        {
            get { return !IsBusy && yearSel != null; }
        }

        protected override void RefreshViewModelCommandsConditioned()
        {
            // Only StartCommand is re-queried here, so ReloadCommand's enabled state is not raised
            // by this method.
            RaiseCanExecuteForCommand(StartCommand);
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
            
        }
        #endregion

        public override void DestroyModels()
        {
            _exportModel.OnGetExportDataSiglaCompleted -= new EventHandler(_exportModel_OnGetExportDataSiglaCompleted);
            _exportModel.OnGetExportDataStatisticsSiglaCompleted -= new EventHandler(_exportModel_OnGetExportDataStatisticsSiglaCompleted);
            base.DestroyModels();
        }

        private void StartOperation(Object param)
        {
            IsBusy = true;
            // Relies on CanStart having confirmed that yearSel is not null.
            _exportModel.GetExportDataSiglaAsync((int)yearSel.Value);
        }

        private void ReloadOperation(Object param)
        {
            IsBusy = true;
            _exportModel.GetExportDataStatisticsSiglaAsync((int)yearSel.Value);
        }

        #region ModelEvent

        private void _exportModel_OnGetExportDataSiglaCompleted(object sender, EventArgs e)
        {
            // IsBusy is cleared right away. Dialog handling is posted through the Dispatcher at
            // Send priority so the message boxes are shown by the UI dispatcher, and the boolean
            // outcome is passed on as sender.
            IsBusy = false;

            Dispatcher.BeginInvoke(new EventHandler(ManageExportData), System.Windows.Threading.DispatcherPriority.Send, new Object[] { sender, EventArgs.Empty });
        }

        private void _exportModel_OnGetExportDataStatisticsSiglaCompleted(object sender, EventArgs e)
        {
            IsBusy = false;
            // The model delivers the counts as sender. Unlike the export result, this handler runs
            // without the Dispatcher.
            statistics = (int[])sender;

            RefreshViewModelCommandsConditioned();
            OnPropertyChanged("AliquoteIvaCount");
            OnPropertyChanged("PagamentiCount");
            OnPropertyChanged("DocumentiCount");
            OnPropertyChanged("ArticoliCount");
            OnPropertyChanged("ClientiFornitoriCount");
        }

        private void ManageExportData(object sender, EventArgs e)
        {
            Boolean ok = (Boolean)sender;

            if (ok)
            {
                Dialogs.ShowMessage(LocRM.GetString("lblSalvaDatiSigla"), LocRM.GetString("SiglaExportMsgOk"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                // After a successful export, counts for the same year are requested again so the
                // figures and StartCommand reflect the new state. IsBusy is not set for this
                // request.
                _exportModel.GetExportDataStatisticsSiglaAsync((int)yearSel.Value);
            }
            else
            {
                Dialogs.ShowMessage(LocRM.GetString("alert"), LocRM.GetString("SiglaExportMsgKo"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        #endregion

        #region Init
        /// <summary>
        /// Holds two entries, year Y and Y-1, taken from the local clock once when Init runs.
        /// </summary>
        private void InitYears()
        {
            years = new List<Coppia>(2);
            years.Add(new Coppia() { Key = LocRM.GetString("lblAnnoInCorso"), Value = DateTime.Now.Year });
            years.Add(new Coppia() { Key = LocRM.GetString("lblAnnoPrecedente"), Value = DateTime.Now.Year - 1 });
        }
        #endregion

        #region Private Method

        /// <summary>
        /// Controlla che si può creare il file di export di Sigla solo se esiste qualche dato da esportare
        /// </summary>
        private bool ExistElementToExport
        {
            get 
            {
                if (statistics != null && statistics.Length > 0)
                {
                    foreach (int i in statistics)
                        if (i > 0) return true;
                }
                return false;
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Each count property returns an empty string until statistics arrive. A non-empty array
        /// must hold at least five entries, because the getters read indexes 0 through 4.
        /// </summary>
        public string AliquoteIvaCount
        {
            get
            {
                if (statistics != null && statistics.Length > 0)
                    return statistics[0].ToString();
                else
                    return "";
            }
        }

        public string PagamentiCount
        {
            get 
            {
                if (statistics != null && statistics.Length > 0)
                    return statistics[1].ToString();
                else
                    return "";
            }
        }


        public List<Coppia> Years
        {
            get { return years; }
            set { years = value; }
        }

        public Coppia YearSel
        {
            get { return yearSel; }
            // Every assignment starts a new count request, even for the same year. The value must
            // not be null, because its Value is read at once.
            set 
            {
                yearSel = value;

                IsBusy = true;
                _exportModel.GetExportDataStatisticsSiglaAsync((int)yearSel.Value);

                OnPropertyChanged("YearSel");
            }
        }

        public string DocumentiCount
        {
            get
            {
                if (statistics != null && statistics.Length > 0)
                    return statistics[2].ToString();
                else
                    return "";
            }
        }

        public string ArticoliCount
        {
            get
            {
                if (statistics != null && statistics.Length > 0)
                    return statistics[3].ToString();
                else
                    return "";
            }
        }

        public string ClientiFornitoriCount
        {
            get
            {
                if (statistics != null && statistics.Length > 0)
                    return statistics[4].ToString();
                else
                    return "";
            }
        }
        #endregion        
          
        #region BASE
        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        public override string GetLabel()
        {
            return LocRM.GetString("lblSalvaDatiSigla");
        }

        /// <summary>
        /// The navigation bar label is the same localized text that GetLabel returns.
        /// </summary>
        public override void SetLabelNavBar()
        {
            this.LabelNavBar = this.GetLabel();
        }
        #endregion
    }
}
