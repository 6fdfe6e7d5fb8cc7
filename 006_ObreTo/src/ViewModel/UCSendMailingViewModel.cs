using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Mivora.Common.CommonObject;
using ObreTo.Command;
using ObreTo.Model;
using ObreTo.Service;
using ObreTo.Utilities;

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
        private List<Anagrafica> anagrafiche = new List<Anagrafica>();
        private string templatePath;
        private string templateName;
        private string oggetto;
        private string testo;
        #endregion

        public UCSendMailingViewModel()
        {
            InitModels();
            SendMailsCommand = new DelegateCommand(o => SendMailsOperation(), o => CanSendMails);
            OkCommand = SendMailsCommand;
        }

        public DelegateCommand SendMailsCommand { get; set; }

        #region Base Implementation
        public override void InitModels()
        {
            _emailModel = new EmailModel();
            _emailModel.OnSendedMailing += _emailModel_OnSendedMailing;
            AddBaseModel(_emailModel);
            base.InitModels();
        }

        public override void DestroyModels()
        {
            _emailModel.OnSendedMailing -= _emailModel_OnSendedMailing;
            base.DestroyModels();
        }

        /// <summary>
        /// Destinatari: le anagrafiche o i clienti dei veicoli scelti, con mail
        /// </summary>
        protected override void LoadDataFromInput()
        {
            var veicoli = InputArguments.ContainsKey(REF_DATA_VEICOLI) ? InputArguments[REF_DATA_VEICOLI] as List<VeicoloCliente> : null;
            anagrafiche = InputArguments.ContainsKey(REF_DATA_ANAGRAFICHE) ? InputArguments[REF_DATA_ANAGRAFICHE] as List<Anagrafica> : null;
            if (anagrafiche == null)
                anagrafiche = veicoli != null ? veicoli.Where(v => v.Cliente != null).Select(v => v.Cliente).ToList() : new List<Anagrafica>();
            anagrafiche = anagrafiche.Where(a => !string.IsNullOrWhiteSpace(a.Email)).GroupBy(a => a.Email).Select(g => g.First()).ToList();

            templatePath = InputArguments.ContainsKey(REF_TEMPLATE_PATH) ? InputArguments[REF_TEMPLATE_PATH] as string : null;
            templateName = InputArguments.ContainsKey(REF_TEMPLATE_NAME) ? InputArguments[REF_TEMPLATE_NAME] as string : null;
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
            get { return string.Join("; ", anagrafiche.Select(a => a.RagioneSociale + " <" + a.Email + ">")); }
        }

        public string bdOggetto
        {
            get { return oggetto; }
            set
            {
                oggetto = value;
                OnPropertyChanged("bdOggetto");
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
            get { return !IsBusy && anagrafiche.Count > 0 && !string.IsNullOrWhiteSpace(oggetto); }
        }
        #endregion

        #region Invio
        private void SendMailsOperation()
        {
            bool conModello = !string.IsNullOrWhiteSpace(templatePath);
            Mail[] mails = anagrafiche.Select(a => new Mail
            {
                From = Session.Instance.CurrentUser.Mail,
                FromDisplayName = Session.Instance.CurrentUser.RagioneSociale,
                To = new[] { a.Email },
                Subject = oggetto,
                Body = testo,
                AttachFiles = conModello ? new[] { templatePath } : null,
                AttachFileNames = conModello ? new[] { templateName } : null,
                SelfBcc = false,
                DeliveryNotification = false,
                MasqueradeEmailAddress = Session.Instance.CurrentUser.MasqueradeEmailAddress
            }).ToArray();

            IsBusy = true;
            _emailModel.SenMailing(mails);
        }

        private void _emailModel_OnSendedMailing(object sender, EventArgs e)
        {
            bool inviato = sender is bool && (bool)sender;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                IsBusy = false;
                if (inviato)
                {
                    ShowMessage(LocRM.GetString("sendEmails"), "Mail inviate correttamente", MessageBoxButton.OK, MessageBoxImage.Information);
                    CloseUserControl();
                }
                else
                    ShowMessage(LocRM.GetString("sendEmails"), "Errore nell'invio mail", MessageBoxButton.OK, MessageBoxImage.Error);
            }), DispatcherPriority.Send);
        }
        #endregion
    }
}
