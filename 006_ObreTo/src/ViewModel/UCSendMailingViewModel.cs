/*
 * Emails a mailing to chosen recipients. The input supplies either Anagrafica records or customer
 * vehicles, reduced to one entry per distinct non-blank email, plus an optional template path and
 * attachment name. When a path is set, sending first downloads the template through
 * ElencoDotModel. Each recipient then gets a copy with its own data merged in, attached as base64,
 * and all mails go to EmailModel in one batch. The completion handler, also called directly when
 * the download is empty, clears the busy state on the dispatcher, reports the outcome and closes
 * on success.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;
using Novacode;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Invio per mail del modello di mailing alle anagrafiche (o ai clienti dei veicoli) scelte
    /// </summary>
    public class UCSendMailingViewModel : UserControlAbstractViewModel
    {
        public const string MODULE_CODE = "mnuAnagrafiche";
        public const string REF_DATA_ANAGRAFICHE = "REF_DATA_ANAGRAFICHE";
        public const string REF_DATA_VEICOLI = "REF_DATA_VEICOLI";
        public const string REF_TEMPLATE_PATH = "REF_TEMPLATE_PATH";
        public const string REF_TEMPLATE_NAME = "REF_TEMPLATE_NAME";

        #region Fields
        private EmailModel _emailModel;
        private ElencoDotModel _elencoDotModel;
        /// <summary>
        /// Recipients kept index-aligned with origini. They feed the displayed list and the send
        /// condition.
        /// </summary>
        private List<Anagrafica> anagrafiche = new List<Anagrafica>();
        // per ogni destinatario l'anagrafica o il veicolo del cliente da cui la lettera prende i dati
        private List<object> origini = new List<object>();
        /// <summary>
        /// templatePath decides whether a template is downloaded; templateName becomes the
        /// attachment file name.
        /// </summary>
        private string templatePath;
        private string templateName;
        /// <summary>
        /// The subject is required for sending; the body is optional plain text.
        /// </summary>
        private string oggetto;
        private string testo;
        #endregion

        public UCSendMailingViewModel()
        {
            InitModels();
            // The same command is bound to OK, so confirming the control sends the mails.
            SendMailsCommand = new DelegateCommand(o => SendMailsOperation(), o => CanSendMails);
            OkCommand = SendMailsCommand;
        }

        public DelegateCommand SendMailsCommand { get; set; }

        #region Base Implementation
        public override void InitModels()
        {
            _emailModel = new EmailModel();
            // These handlers are detached in DestroyModels. Removing a newly built delegate works
            // because delegates compare by target and method.
            _emailModel.OnSendedMailing += _emailModel_OnSendedMailing;
            AddBaseModel(_emailModel);
            _elencoDotModel = new ElencoDotModel();
            _elencoDotModel.OnGetStreamCompleted += new ElencoDotModel.StreamEventHandler(_elencoDotModel_OnGetStreamCompleted);
            AddBaseModel(_elencoDotModel);
            base.InitModels();
        }

        public override void DestroyModels()
        {
            _emailModel.OnSendedMailing -= _emailModel_OnSendedMailing;
            _elencoDotModel.OnGetStreamCompleted -= new ElencoDotModel.StreamEventHandler(_elencoDotModel_OnGetStreamCompleted);
            base.DestroyModels();
        }

        /// <summary>
        /// Destinatari: le anagrafiche o i clienti dei veicoli scelti, con mail
        /// </summary>
        protected override void LoadDataFromInput()
        {
            // Anagrafiche take precedence. Vehicles are used only when no anagrafica list is
            // given, and vehicles without a Cliente are dropped.
            var veicoli = InputArguments.ContainsKey(REF_DATA_VEICOLI) ? InputArguments[REF_DATA_VEICOLI] as List<VeicoloCliente> : null;
            var scelte = InputArguments.ContainsKey(REF_DATA_ANAGRAFICHE) ? InputArguments[REF_DATA_ANAGRAFICHE] as List<Anagrafica> : null;
            origini = scelte != null ? scelte.Cast<object>().ToList()
                : veicoli != null ? veicoli.Where(v => v.Cliente != null).Cast<object>().ToList() : new List<object>();
            // Deduplicates by exact email string and keeps the first origin of each group, so two
            // vehicles of one customer give one mail. Grouping is case-sensitive, so addresses
            // that differ only in case stay separate.
            origini = origini.Where(o => !string.IsNullOrWhiteSpace(Destinatario(o).Email)).GroupBy(o => Destinatario(o).Email).Select(g => g.First()).ToList();
            anagrafiche = origini.Select(Destinatario).ToList();

            templatePath = InputArguments.ContainsKey(REF_TEMPLATE_PATH) ? InputArguments[REF_TEMPLATE_PATH] as string : null;
            templateName = InputArguments.ContainsKey(REF_TEMPLATE_NAME) ? InputArguments[REF_TEMPLATE_NAME] as string : null;
            // Raised here because bdDestinatari has no setter and is computed from anagrafiche.
            OnPropertyChanged("bdDestinatari");
            RefreshDelegateCommand();
        }

        public override string GetLabel()
        {
            return LocRM.GetString("sendEmails");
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
            RaiseCanExecuteForCommand(SendMailsCommand);
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
        }
        #endregion

        #region Properties
        public string bdDestinatari
        {
            // Each recipient is shown as its name followed by its email in angle brackets, joined
            // with semicolons.
            get { return string.Join("; ", anagrafiche.Select(a => a.RagioneSociale + " <" + a.Email + ">")); }
        }

        public string bdOggetto
        {
            get { return oggetto; }
            set
            {
                oggetto = value;
                OnPropertyChanged("bdOggetto");
                // The subject is part of CanSendMails, so command state is refreshed here; the
                // body setter does not need this.
                RefreshDelegateCommand();
            }
        }

        public string bdTesto
        {
            get { return testo; }
            set
            {
                testo = value;
                OnPropertyChanged("bdTesto");
            }
        }

        public bool CanSendMails
        {
            // Requires an idle state, at least one recipient with an email and a non-blank
            // subject; body and template are optional.
            get { return !IsBusy && anagrafiche.Count > 0 && !string.IsNullOrWhiteSpace(oggetto); }
        }
        #endregion

        #region Invio
        private void SendMailsOperation()
        {
            // CanSendMails reads IsBusy, and the flag is cleared only in
            // _emailModel_OnSendedMailing, on both success and failure.
            IsBusy = true;
            if (!string.IsNullOrWhiteSpace(templatePath))
                _elencoDotModel.GetDotStream(templatePath);
            else
                SendMails(null);
        }

        /// <summary>
        /// Modello scaricato: a ogni destinatario la sua lettera
        /// </summary>
        private void _elencoDotModel_OnGetStreamCompleted(Stream modello)
        {
            // The downloaded stream is copied to bytes and disposed, so each recipient can load
            // its own DocX from the same bytes.
            byte[] contenuto = null;
            if (modello != null)
                using (modello)
                using (var copia = new MemoryStream())
                {
                    modello.CopyTo(copia);
                    contenuto = copia.ToArray();
                }
            // A null or empty download is reported as a failed send, with a non-bool sender,
            // without calling EmailModel.
            if (contenuto == null || contenuto.Length == 0)
                _emailModel_OnSendedMailing(false, EventArgs.Empty);
            else
                SendMails(contenuto);
        }

        private void SendMails(byte[] modello)
        {
            // One Mail per origin, each addressed to a single recipient; without a template the
            // attachment fields stay null.
            Mail[] mails = origini.Select(o => new Mail
            {
                From = Session.Instance.CurrentUser.Mail,
                FromDisplayName = Session.Instance.CurrentUser.RagioneSociale,
                To = new[] { Destinatario(o).Email },
                Subject = oggetto,
                Body = testo,
                AttachFiles = modello != null ? new[] { Lettera(modello, o) } : null,
                AttachFileNames = modello != null ? new[] { templateName } : null,
                SelfBcc = false,
                DeliveryNotification = false,
                MasqueradeEmailAddress = Session.Instance.CurrentUser.MasqueradeEmailAddress
            }).ToArray();

            // The whole batch is handed over in one call, and the outcome arrives through
            // OnSendedMailing.
            _emailModel.SenMailing(mails);
        }

        /// <summary>
        /// La lettera del modello con i dati del destinatario (come il mailing stampato), in base64 come ogni allegato
        /// </summary>
        private static string Lettera(byte[] modello, object origine)
        {
            // A fresh stream over the template bytes per call lets every recipient start from the
            // unmodified template.
            using (DocX lettera = DocX.Load(new MemoryStream(modello)))
            using (var documento = new MemoryStream())
            {
                // The origin is passed as is, anagrafica or vehicle, so the replacement reads the
                // data of that kind.
                UCMailingDocXViewModel.replaceTextInDocument(origine, lettera);
                lettera.SaveAs(documento);
                return Convert.ToBase64String(documento.ToArray());
            }
        }

        private static Anagrafica Destinatario(object origine)
        {
            // Anything that is not an Anagrafica is cast to VeicoloCliente; LoadDataFromInput
            // stores only these two types in origini.
            return origine as Anagrafica ?? ((VeicoloCliente)origine).Cliente;
        }

        private void _emailModel_OnSendedMailing(object sender, EventArgs e)
        {
            // The sender carries the result as a boxed bool, and any other sender counts as
            // failure.
            bool inviato = sender is bool && (bool)sender;
            // Busy state, message and closing run on the dispatcher at Send priority.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                IsBusy = false;
                if (inviato)
                {
                    ShowMessage(LocRM.GetString("sendEmails"), "Mail inviate correttamente", MessageBoxButton.OK, MessageBoxImage.Information);
                    // The control closes only on success. On failure it stays open, and IsBusy is
                    // false again, so the user can send once more.
                    CloseUserControl();
                }
                else
                    ShowMessage(LocRM.GetString("sendEmails"), "Errore nell'invio mail", MessageBoxButton.OK, MessageBoxImage.Error);
            }), DispatcherPriority.Send);
        }
        #endregion
    }
}
