using System;
using System.Windows;
using ObreTo.Utilities;
using ObreTo.View;

namespace ObreTo
{
    /// <summary>
    /// Interaction logic for App.xaml: avvio del programma (log-in nella SplashWindow, poi la MainWindow)
    /// e servizi comuni alle finestre
    /// </summary>
    public partial class App : Application
    {
        public delegate void HandlerProfile(string s);

        private static readonly Messenger centralMessenger = new Messenger();

        /// <summary>
        /// Messaggi sullo stato delle connessioni (INTERNET_CONNECTION_OK, LOCAL_CONNECTION_PROBLEM ...), registrati dalla MainWindow
        /// </summary>
        public static Messenger CentralMessenger
        {
            get { return centralMessenger; }
        }

        #region Avvio

        /// <summary>
        /// Mostra la SplashWindow con gli argomenti della riga di comando: dopo il log-in apre lei la MainWindow
        /// (che diventa la finestra principale), uscendo si chiude e con lei il programma
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            SplashWindow splash = new SplashWindow(e.Args);
            splash.Show();
            splash.Init();
        }

        #endregion

        #region Metodi per la MainWindow

        private static View.MainWindow CurrentMainWindow
        {
            get { return Current != null ? Current.MainWindow as View.MainWindow : null; }
        }

        /// <summary>
        /// Mostra nella barra di stato se manca la connessione a internet
        /// </summary>
        public static void ManageInternetConnection(bool isProblem)
        {
            View.MainWindow mw = CurrentMainWindow;
            if (mw != null)
            {
                mw.InternetState.Text = isProblem ? LocRM.GetString("MsgTroubleInternet") : String.Empty;
            }
        }

        /// <summary>
        /// Rinnovata la licenza: aggiorna titolo, profilo e stato licenza della MainWindow (dal thread della UI)
        /// </summary>
        public static void CambiaProfiloSafeThread(string s)
        {
            View.MainWindow mw = CurrentMainWindow;
            if (mw != null) mw.RefreshTitleAndLicence();
        }

        /// <summary>
        /// Aggiorna l'intestazione del tab attivo (dal thread della UI)
        /// </summary>
        public static void RefreshHeaderTabItemUCThread(string s)
        {
            View.MainWindow mw = CurrentMainWindow;
            if (mw != null) mw.RefreshHeaderTabItemUC(s);
        }

        public static void ReleaseUnusedMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        #endregion
    }
}
