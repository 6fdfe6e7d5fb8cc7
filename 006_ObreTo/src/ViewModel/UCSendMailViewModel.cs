/*
 * Holds the state of a send-mail form and sends it through an EmailModel. Fields are filled first
 * from the current user, then from InputArguments in LoadDataFromInput. The string setters refresh
 * SendMailCommand, whose can-execute state comes from CanSendEmail. On execute, the form is packed
 * into a Mail and handed to the model. The model's OnSendedMailing event reports the outcome, and
 * on success the control closes and returns the recipient string. InitModels subscribes to that
 * event and DestroyModels removes the subscription, so the two must stay paired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ObreTo.Utilities;
using ObreTo.Service;
using ObreTo.Model;
using System.ServiceModel;
using Mivora.Common.CommonObject;
using System.Collections.Concurrent;
using System.ComponentModel.DataAnnotations;
using ObreTo.Command;

namespace ObreTo.ViewModel
{
    public class UCSendMailViewModel : UserControlAbstractViewModel
    {
        public ObreTo.Command.DelegateCommand SendMailCommand { get; set; }

        public const string MODULE_CODE = "mnuMail";
        /// <summary>
        /// Keys for the InputArguments dictionary read in LoadDataFromInput. REF_MAIL_TO is also
        /// the key of the dictionary returned on close.
        /// </summary>
        public const string REF_ATTACH_FILEDATA = "REF_ATTACH_FILEDATA";
        public const string REF_ATTACH_LOCALREPORT = "REF_ATTACH_LOCALREPORT";
        public const string REF_ATTACH_FILENAME = "REF_ATTACH_FILENAME";
        public const string REF_MAIL_TO = "REF_MAIL_TO";
        public const string REF_MAIL_SUBJECT = "REF_MAIL_SUBJECT";
        public const string REF_MAIL_BODY = "REF_MAIL_BODY";
        public const string REF_ID_PRENOTAZIONE = "REF_ID_PRENOTAZIONE";
        public const string REF_ID_PREVENTIVO = "REF_ID_PREVENTIVO";
        public const string REF_ID_DOCUMENTO = "REF_ID_DOCUMENTO";
        protected EmailModel _emailModel;

        private string from;
        [RegularExpression(@"[a-zA-Z0-9._%-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,4}", ErrorMessage = "ruleEmailLenght")]
        public string bdFrom
        {
            get
            {
                return from;
            }
            set
            {
                from = value;
                OnPropertyChanged("bdFrom");
                // Each required string property re-evaluates SendMailCommand on change. The
                // boolean options do not, because CanSendEmail does not read them.
                RefreshViewModelCommandsConditioned();
            }
        }

        private string subject;
        [Required(ErrorMessage = "ruleGenericRequired")]
        public string bdSubject
        {
            get
            {
                return subject;
            }
            set
            {
                subject = value;
                OnPropertyChanged("bdSubject");
                RefreshViewModelCommandsConditioned();
            }
        }

        private string to;
        [RegularExpression(@"[a-zA-Z0-9._%-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,4}(\s*;\s*[a-zA-Z0-9._%-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,4})*", ErrorMessage = "ruleEmailLenght")]
        public string bdTo
        {
            get
            {
                return to;
            }
            set
            {
                to = value;
                OnPropertyChanged("bdTo");
                RefreshViewModelCommandsConditioned();
            }
        }

        private string text;
        [Required(ErrorMessage = "ruleGenericRequired")]
        public string bdText
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
                OnPropertyChanged("bdText");
                RefreshViewModelCommandsConditioned();
            }
        }

        private bool autosendCopy;
        public bool bdAutosendCopy
        {
            get
            {
                return autosendCopy;
            }
            set
            {
                autosendCopy = value;
                OnPropertyChanged("bdAutosendCopy");
            }
        }

        private bool deliveryNotification;
        public bool bdDeliveryNotification
        {
            get
            {
                return deliveryNotification;
            }
            set
            {
                deliveryNotification = value;
                OnPropertyChanged("bdDeliveryNotification");
            }
        }

        private bool sendAttach;
        public bool bdSendAttach
        {
            get
            {
                return sendAttach;
            }
            set
            {
                sendAttach = value;
                OnPropertyChanged("bdSendAttach");
            }
        }

        private string filenameAttach;
        /// <summary>
        /// Has no setter and stays null until LoadDataFromInput stores a filename. For that reason
        /// its change notification is raised there by hand.
        /// </summary>
        public string bdLabelSendAttach
        {
            get
            {
                string label = null;
                if (filenameAttach != null)
                {
                    label = LocRM.GetString("lblMailAttach") + filenameAttach;
                }
                return label;
            }
        }

        private string filedataAttach;
        private int idPrenotazione;
        private int idPreventivo;
        private int idDocumento;

        /// <summary>
        /// Delivery notification is offered only when the user's address is not masqueraded. The
        /// message below explains why when it is masqueraded.
        /// </summary>
        public bool canDeliveryNotification
        {
            get
            {
                return !Session.Instance.CurrentUser.MasqueradeEmailAddress;
            }
        }

        public string canDeliveryNotificationMessage
        {
            get
            {
                if (Session.Instance.CurrentUser.MasqueradeEmailAddress)
                {
                    return LocRM.GetString("canDeliveryNotificationMessage");
                }
                else
                    return string.Empty;
            }
        }


        public UCSendMailViewModel()
            : base()
        {
            // This runs before SendMailCommand is created, so the refresh inside the bdFrom setter
            // receives a null command at this point.
            bdFrom = Session.Instance.CurrentUser.Mail;
            InitModels();
            SendMailCommand = new DelegateCommand((o) => SendEmailExecute(), (o) => CanSendEmail);
        }

        public override void InitModels()
        {
            _emailModel = new EmailModel();
            // Sending completes through this event rather than a return value from SenMailing.
            _emailModel.OnSendedMailing += new EventHandler(_emailModel_OnSendedMails);
            AddBaseModel(_emailModel);
            base.InitModels();
        }

        protected override void RefreshViewModelCommandsConditioned()
        {
            RaiseCanExecuteForCommand(SendMailCommand);
        }

        protected override void RefreshViewModelCommandsUnConditioned()
        {
            // Non servono per ora
        }

        protected override void LoadDataFromInput()
        {
            // Each key is optional, and a missing key keeps the current value. A value of the
            // wrong type makes its cast throw.
            if (InputArguments.ContainsKey(REF_MAIL_TO))
            {
                bdTo = (string)InputArguments[REF_MAIL_TO];
            }
            if (InputArguments.ContainsKey(REF_MAIL_SUBJECT))
            {
                bdSubject = (string)InputArguments[REF_MAIL_SUBJECT];
            }
            if (InputArguments.ContainsKey(REF_MAIL_BODY))
            {
                bdText = (string)InputArguments[REF_MAIL_BODY];
            }
            // An empty attachment payload is ignored and leaves filedataAttach at its previous
            // value.
            if (InputArguments.ContainsKey(REF_ATTACH_FILEDATA) && !String.IsNullOrEmpty((string)InputArguments[REF_ATTACH_FILEDATA]))
            {
                filedataAttach = (string)InputArguments[REF_ATTACH_FILEDATA];
            }
            if (InputArguments.ContainsKey(REF_ID_PRENOTAZIONE))
            {
                idPrenotazione = (int)InputArguments[REF_ID_PRENOTAZIONE];
            }

            if (InputArguments.ContainsKey(REF_ID_PREVENTIVO))
            {
                idPreventivo = (int)InputArguments[REF_ID_PREVENTIVO];
            }

            if (InputArguments.ContainsKey(REF_ID_DOCUMENTO))
            {
                idDocumento = (int)InputArguments[REF_ID_DOCUMENTO];
            }

            // The attachment checkbox depends only on the filename. With a filename but no data,
            // bdSendAttach is true yet SendEmailExecute attaches nothing.
            if (InputArguments.ContainsKey(REF_ATTACH_FILENAME) && !String.IsNullOrEmpty((string)InputArguments[REF_ATTACH_FILENAME]))
            {
                filenameAttach = (string)InputArguments[REF_ATTACH_FILENAME];
                OnPropertyChanged("bdLabelSendAttach");
                bdSendAttach = true;
            }
            else
            {
                bdSendAttach = false;
            }
        }

        public override void DestroyModels()
        {
            // A new delegate for the same method and instance compares equal, so this removes the
            // handler added in InitModels.
            _emailModel.OnSendedMailing -= new EventHandler(_emailModel_OnSendedMails);
            base.DestroyModels();
        }

        public override string GetLabel()
        {
            return LocRM.GetString("UCSendMail");
        }

        public override void SetLabelNavBar()
        {
            LabelNavBar = LocRM.GetString("UCSendMail");
        }

        public override string GetModuleCode()
        {
            return MODULE_CODE;
        }

        public bool CanSendEmail
        {
            get
            {
                // From and To are tested as non-blank here, because their regular-expression
                // attributes let empty values through. Subject, text and format rest on
                // Validator.IsValid.
                return !String.IsNullOrWhiteSpace(bdFrom) && !String.IsNullOrWhiteSpace(bdTo) && Validator.IsValid;
            }
        }

        private void SendEmailExecute()
        {
            List<string> lstTempTo = new List<string>();
            lstTempTo.AddRange(bdTo.Split(new char[] { ';' }));
           
            string[] nuovaListaTo = lstTempTo.Select(a => a.Trim()).ToArray();

            Mail m = new Mail
            {
                From = bdFrom,
                FromDisplayName = Session.Instance.CurrentUser.RagioneSociale,
                To = nuovaListaTo,
                Subject = bdSubject,
                Body = bdText,
                AttachFiles = (bdSendAttach && filedataAttach != null) ? new string[] { filedataAttach } : new string[0],
                AttachFileNames = (bdSendAttach && filedataAttach != null) ? new string[] { filenameAttach } : new string[0],
                SelfBcc = bdAutosendCopy,
                DeliveryNotification = bdDeliveryNotification,
                MasqueradeEmailAddress = Session.Instance.CurrentUser.MasqueradeEmailAddress,
                IdPrenotazione = idPrenotazione,
                IdPreventivo = idPreventivo,
                IdDocumento = idDocumento
            };
            _emailModel.SenMailing(m);
        }

        void _emailModel_OnSendedMails(object sender, EventArgs e)
        {
            // The sender carries the success flag as a boxed bool, and any other type makes this
            // cast throw. Only the success path is queued on the Dispatcher, at Send priority.
            if ((bool)sender)
            {
                Dispatcher.BeginInvoke(new EventHandler(afterSendMail), System.Windows.Threading.DispatcherPriority.Send, sender, e);
            }
            else
            {
                ShowMessage("Errore nell'invio mail", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }

        private void afterSendMail(object sender, EventArgs e)
        {
            // Closing returns the recipient string to the caller under the same key it was given.
            CloseUserControl(new Dictionary<string, object> { { REF_MAIL_TO, bdTo } });
        }
    }
}
