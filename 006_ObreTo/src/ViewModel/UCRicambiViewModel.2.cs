using System;
using System.Diagnostics;
using ObreTo.Service;
using ObreTo.Utilities;

namespace ObreTo.ViewModel
{
    /// <summary>
    /// Navigazione del catalogo esterno: l'applicazione resta bloccata finché il catalogo è aperto
    /// </summary>
    public partial class UCRicambiViewModel
    {
        #region Events
        public event EventHandler LockApplication;

        public event EventHandler UnlockApplication;
        #endregion

        /// <summary>
        /// Indirizzo del catalogo pronto: lo apre nel browser e blocca l'applicazione
        /// </summary>
        private void OnBrowseCatalogReady(BrowseCatalogEventArgs ae)
        {
            if (ae == null || ae.Uri == null) return;
            if (LockApplication != null) LockApplication(this, EventArgs.Empty);
            try
            {
                Process.Start(ae.Uri.ToString());
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace(this, ex);
                releaseIEAndUnlock();
            }
        }

        /// <summary>
        /// Catalogo chiuso: rilascia il browser e sblocca l'applicazione
        /// </summary>
        private void releaseIEAndUnlock()
        {
            if (ie != null)
            {
                InternetExplorerManager.Instance.Remove2List(ie);
                ie = null;
            }
            if (UnlockApplication != null) UnlockApplication(this, EventArgs.Empty);
        }
    }
}
