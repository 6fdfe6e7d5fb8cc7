/*
 * View model for a help window that gathers a support request and sends it as an email. Each bound
 * setter stores its field, re-evaluates whether SendMailCommand can run and raises
 * PropertyChanged. The constructor reads the recipient from the "mailHelp" application setting and
 * pre-fills the sender address from the current user. On send, LoadParameters builds the body from
 * the user profile and the typed fields, and the mail goes to EmailModel. The model's completion
 * event is marshalled onto the dispatcher captured at construction, where the outcome is shown and
 * CloseWindowRequestEvent asks the view to close.
 */
using System.ComponentModel.DataAnnotations;
using ObreTo.Command;
using ObreTo.Service;
using ObreTo.Model;
using Mivora.Common.CommonObject;
using System.Windows.Threading;
using System.Text;
using System;
using System.Linq;
using System.Reflection;
using System.Configuration;
using System.Text.RegularExpressions;
using System.Windows;
using ObreTo.Utilities;
using System.ComponentModel;

namespace ObreTo.ViewModel
{
    public class HelpSplashWindowViewModel : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Raised with a boxed bool as sender, true when there is no current user, so the listening
        /// view can decide how to close.
        /// </summary>
        public event EventHandler CloseWindowRequestEvent;
        public event PropertyChangedEventHandler PropertyChanged;

        protected EmailModel _emailModel;

        /// <summary>
        /// Captured in the constructor so the mail-completion callback, which may arrive on another
        /// thread, can show dialogs on the UI thread.
        /// </summary>
        private readonly Dispatcher dispatcher;

        #region Campi Parte Help

        private string mailHelpIndirizzo;
        private string mailHelpOggetto;
        private string mailHelpDescrizione;
        private string mailHelpRiferimento;

        private string from;
        /// <summary>
        /// Filled by LoadParameters just before sending and used as the mail body.
        /// </summary>
        private string text;
        /// <summary>
        /// Recipient address, taken from configuration in the constructor.
        /// </summary>
        private string to;

        #endregion

        #region Comandi

        public DelegateCommand CloseCommand { get; set; }       
        public DelegateCommand SendMailCommand { get; set; }

        #endregion

        #region ""Updater""

        /// <summary>
        /// Every bound setter calls this so the send button becomes enabled as soon as all four
        /// fields satisfy CanSendEmail.
        /// </summary>
        private void RefreshCommand()
        {
            SendMailCommand.RaiseCanExecuteChanged();
        }
        public string Versione
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        #endregion

        /// <summary>
        /// This pattern is not anchored, whereas CanSendEmail checks an anchored form, and that
        /// anchored check is what gates the send command.
        /// </summary>
        [RegularExpression(@"[a-zA-Z0-9._%-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,4}", ErrorMessage = "ruleEmailLenght")]
        public string bdMailHelpIndirizzo
        {
            get { return mailHelpIndirizzo; }
            set
            {
                mailHelpIndirizzo = value;
                RefreshCommand();
                OnPropertyChanged("bdMailHelpIndirizzo");
            }
        }
        public string bdMailHelpOggetto
        {
            get { return mailHelpOggetto; }
            set
            {
                mailHelpOggetto = value;
                RefreshCommand();
                OnPropertyChanged("bdMailHelpOggetto");
            }
        }
        public string bdMailHelpDescrizione
        {
            get { return mailHelpDescrizione; }
            set
            {
                mailHelpDescrizione = value;
                RefreshCommand();
                OnPropertyChanged("bdMailHelpDescrizione");
            }
        }
        public string bdMailHelpRiferimento
        {
            get { return mailHelpRiferimento; }
            set
            {
                mailHelpRiferimento = value;
                RefreshCommand();
                OnPropertyChanged("bdMailHelpRiferimento");
            }
        }
        #region Costruttori

        public HelpSplashWindowViewModel()
            : base()
        {
            // Any exception here is only logged, so fields assigned after the failing step, such
            // as to, keep their defaults.
            try
            {
                this.dispatcher = Dispatcher.CurrentDispatcher;
                this.CloseCommand = new DelegateCommand(o => this.Close(), o => CanClose);
                this.SendMailCommand = new DelegateCommand(o => this.SendEmailExecute(), o => CanSendEmail);

                InitModels();

                #region Azioni Aggiuntive
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                AppSettingsSection appsection = (AppSettingsSection)config.GetSection("appSettings");

                // Uses the "mailHelp" app setting when that key exists, otherwise a built-in
                // fallback address.
                to = (appsection.Settings.AllKeys.Contains("mailHelp")) ? appsection.Settings["mailHelp"].Value : "gohelp@assistenza.example";
                // Writes the backing field directly, so no PropertyChanged or command refresh is
                // raised during construction.
                mailHelpIndirizzo = (!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Mail)) ? Session.Instance.CurrentUser.Mail : string.Empty;
                #endregion
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
            }
        }

        #endregion

        #region Metodi di Utilita
        private void LoadParameters()
        {
            // The body has one "Label: value" line per item, with blank profile values written as
            // empty strings; with no current user the body is empty.
            StringBuilder sb = new StringBuilder();

            if (Session.Instance.CurrentUser != null)
            {
                sb.AppendLine("Ragione Sociale: " + ((!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.RagioneSociale)) ? Session.Instance.CurrentUser.RagioneSociale : string.Empty));
                sb.AppendLine("Codice Officina: " + ((!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.CodiceOfficina)) ? Session.Instance.CurrentUser.CodiceOfficina : string.Empty));
                sb.AppendLine("Partita Iva: " + ((!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Piva)) ? Session.Instance.CurrentUser.Piva : string.Empty));

                // Writes the enum member name of the licence state, not a numeric value.
                sb.AppendLine("Licenza: " + Session.Instance.CurrentUser.StatoLicenzaOfficinaEnum.ToString());
                
                sb.AppendLine("Versione: " + Assembly.GetExecutingAssembly().GetName().Version.ToString());

                sb.AppendLine("Numero telefonico: " + ((!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Telefono)) ? Session.Instance.CurrentUser.Telefono : string.Empty));
                sb.AppendLine("Cell: " + ((!string.IsNullOrWhiteSpace(Session.Instance.CurrentUser.Cellulare)) ? Session.Instance.CurrentUser.Cellulare : string.Empty));
                sb.AppendLine("Riferimento: " + ((!string.IsNullOrWhiteSpace(mailHelpRiferimento)) ? mailHelpRiferimento : string.Empty));
                sb.AppendLine("Descrizione: " + ((!string.IsNullOrWhiteSpace(mailHelpDescrizione)) ? mailHelpDescrizione : string.Empty));
            }
            this.text = sb.ToString();
        }
        #endregion

        /// <summary>
        /// Visualizza i campi nascosti in base alla modalità d'uso
        /// </summary>
        public bool IsProfileCA
        {
            get
            {
                // Compares the stored profile string with the name of the CA enum member.
                return (Session.Instance.CurrentUser.AccountProfile == Convert.ToString(AccountProfile.CA));
            }
        }

        #region Validations
        bool CanClose
        {
            get { return true; }
        }
        #endregion


        #region Dichiarazione Models
        public void InitModels()
        {
            this._emailModel = new EmailModel();

            this._emailModel.OnSendedMailing += _emailModel_OnSendedMail;
        }
        #endregion

        #region Validations

        public bool CanSendEmail
        {
            get
            {
                return (!string.IsNullOrWhiteSpace(mailHelpDescrizione) && !string.IsNullOrWhiteSpace(mailHelpRiferimento)
                    && !string.IsNullOrWhiteSpace(mailHelpOggetto) && !string.IsNullOrWhiteSpace(mailHelpIndirizzo)
                    && Regex.IsMatch(mailHelpIndirizzo, @"^([a-zA-Z0-9._%-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,4})?$"));
            }
        }

        #endregion

                
        #region Handler Update

        /// <summary>
        /// Logica Finale di Invio Mail
        /// </summary>
        private void SendEmailExecute()
        {
            // Must run first because the Body initializer below reads text.
            LoadParameters();

            Mail mm = new Mail
            {
                From = mailHelpIndirizzo,
                To = new string[] { to },
                Subject = mailHelpOggetto,
                Body = text,
                SelfBcc = false,
                DeliveryNotification = false
            };
            // Sender display name and masquerade address are set only when a user is logged in.
            if (Session.Instance.CurrentUser != null)
            {
                mm.FromDisplayName = Session.Instance.CurrentUser.RagioneSociale;
                mm.MasqueradeEmailAddress = Session.Instance.CurrentUser.MasqueradeEmailAddress;
            }
            _emailModel.SenMailing(mm);
        }

        /// <summary>
        /// Handler Task per stati d'invio mail
        /// </summary>
        private void _emailModel_OnSendedMail(object sender, System.EventArgs e)
        {
            // Queued at Send priority, passing the model's sender and args unchanged to
            // afterSendMail.
            this.dispatcher.BeginInvoke(new EventHandler(afterSendMail), DispatcherPriority.Send, sender, e);
        }

        private void afterSendMail(object sender, EventArgs  e)
        {
            #region Esito
            // The model reports the outcome as a bool in sender: false shows an error, true a
            // confirmation.
            if (!((bool)sender))
            {
                Dialogs.ShowMessage("Errore nell'invio mail", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                Dialogs.ShowMessage("Segnalazione inviata correttamente!", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            #endregion

            // The window is asked to close after the user dismisses the message box, whatever the
            // outcome.
            CloseWindowRequestEvent(Session.Instance.CurrentUser == null, System.EventArgs.Empty);
        }
        #endregion



        /// <summary>
        /// Raises PropertyChanged for the given name only when a handler is attached.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public override void Close()
        {
            // Detaching first keeps a late send completion from reaching this view model after the
            // window has closed; the close request is raised only if someone listens.
            this._emailModel.OnSendedMailing -= _emailModel_OnSendedMail;

            if (this.CloseWindowRequestEvent != null)
            {
                CloseWindowRequestEvent(Session.Instance.CurrentUser == null, System.EventArgs.Empty);
            }
        }
    }
}
