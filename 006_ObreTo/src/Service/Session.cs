using System;
using System.Globalization;
using System.IO;
using System.Windows.Interop;
using System.Windows.Media;
using Mivora.Common.CommonObject;
using ObreTo.Model;
using ObreTo.Utilities;
using SELVEVIA.Tools.LibUpdater;

namespace ObreTo.Service
{
    /// <summary>
    /// Sessione dell'applicativo: utente collegato, lingua, log e impostazioni di visualizzazione
    /// </summary>
    public class Session
    {
        #region Instance
        private static Session instance;

        private Session()
        {
            GoLog = new GOLogger();
            AuLog = new AULogger();
            currentCulture = new CultureInfo(ObreTo.Properties.Settings.Default.Language);
            scale = 1;
            string manuale = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Manuale.chm");
            Manuale = File.Exists(manuale) ? manuale : null;
        }

        public static Session Instance
        {
            get { return instance ?? (instance = new Session()); }
        }
        #endregion

        #region Eventi
        /// <summary>
        /// Scatenato al cambio della lingua (CurrentCulture)
        /// </summary>
        public event EventHandler ChangeLanguageEvent;

        /// <summary>
        /// Scatenato al cambio della scala di visualizzazione
        /// </summary>
        public event EventHandler ResizeEvent;

        /// <summary>
        /// Scatenato al salvataggio delle opzioni Aruba
        /// </summary>
        public event EventHandler UpdateArubaOptionsEvent;
        #endregion

        #region Utente
        /// <summary>
        /// Utente collegato con le sue autorizzazioni e lo stato della licenza
        /// </summary>
        public GoUser CurrentUser { get; set; }

        public string Username { get; set; }

        /// <summary>
        /// Password dell'utente collegato, codificata con Crypt.EncodeVarChar
        /// </summary>
        public string PasswordEncoded { get; set; }

        public AccountProfile AccountProfileEnum
        {
            get
            {
                AccountProfile profilo;
                return CurrentUser != null && Enum.TryParse(CurrentUser.AccountProfile, out profilo) ? profilo : AccountProfile.ND;
            }
        }

        public string TitleAccountProfile
        {
            get { return AccountProfileEnum == AccountProfile.ND ? String.Empty : " - " + AccountProfileEnum; }
        }

        public string AccountProfileForHelp
        {
            get { return AccountProfileEnum == AccountProfile.ND ? String.Empty : " " + AccountProfileEnum; }
        }

        public bool IsEnabledAssistenzaStradale
        {
            get { return CurrentUser != null && CurrentUser.StatoLicenzaOfficinaEnum == LicenceState.Attiva; }
        }

        public bool IsEnabledOrdineRicambisti
        {
            get { return IsEnabledAssistenzaStradale && CurrentUser.OrdineRicambistaEnabled; }
        }

        /// <summary>
        /// Rilegge dal server l'utente collegato, mantenendo lo stato della licenza
        /// </summary>
        public void ReloadGoUser()
        {
            using (var model = new SessionModel())
            {
                GoUser user = model.GetGoUser();
                if (user != null)
                {
                    if (CurrentUser != null) user.StatoLicenzaOfficina = CurrentUser.StatoLicenzaOfficina;
                    CurrentUser = user;
                }
            }
        }

        public void NotifyUpdateArubaOptions()
        {
            if (UpdateArubaOptionsEvent != null) UpdateArubaOptionsEvent(this, EventArgs.Empty);
        }
        #endregion

        #region Log
        public GOLogger GoLog { get; private set; }

        public AULogger AuLog { get; private set; }
        #endregion

        #region Lingua e visualizzazione
        private CultureInfo currentCulture;

        public CultureInfo CurrentCulture
        {
            get { return currentCulture; }
            set
            {
                currentCulture = value;
                if (ChangeLanguageEvent != null) ChangeLanguageEvent(this, EventArgs.Empty);
            }
        }

        private double scale;

        public double Scale
        {
            get { return scale; }
            set
            {
                scale = value;
                if (ResizeEvent != null) ResizeEvent(this, EventArgs.Empty);
            }
        }

        public bool RenderModeSoftwareOnly
        {
            get { return RenderOptions.ProcessRenderMode == RenderMode.SoftwareOnly; }
            set
            {
                RenderOptions.ProcessRenderMode = value ? RenderMode.SoftwareOnly : RenderMode.Default;
            }
        }

        /// <summary>
        /// Percorso del manuale (null se non installato)
        /// </summary>
        public string Manuale { get; private set; }

        /// <summary>
        /// Browser incorporato in cui si naviga il catalogo
        /// </summary>
        public ObreTo.Control.ChrBrowser ChrBrowser { get; set; }

        /// <summary>
        /// Numero di avvisi di connessione mostrati (usato con Interlocked)
        /// </summary>
        public long semaforoShowedAlertMessage;
        #endregion
    }
}
