namespace ObreTo.Control
{
    /// <summary>
    /// Browser incorporato in cui si naviga il catalogo (Session.ChrBrowser)
    /// </summary>
    public class ChrBrowser : System.Windows.Forms.WebBrowser
    {
        /// <summary>
        /// Ferma la navigazione in corso, prima della Dispose all'uscita
        /// </summary>
        public void Destroy()
        {
            Stop();
        }
    }
}
