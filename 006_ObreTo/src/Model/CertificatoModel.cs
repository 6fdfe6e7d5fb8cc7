using System;
using System.Threading.Tasks;
using Mivora.Common.PrintService;

namespace ObreTo.Model
{
    /// <summary>
    /// Certificato di conformità: invio al server dell'immagine con i danni segnati sul veicolo
    /// </summary>
    public class CertificatoModel : BaseModel
    {
        /// <summary>
        /// Invio dell'immagine terminato (anche se non riuscito)
        /// </summary>
        public event EventHandler SendImageCompletedEvent;

        public void SaveStreamImage(StreamFile immagine)
        {
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                                         {
                                             try
                                             {
                                                 var channel = PrinterProxy;
                                                 channel.SaveCertificatoConformitaIMG(immagine);
                                             }
                                             catch (Exception ex)
                                             {
                                                 ManageException(ex);
                                             }
                                             finally
                                             {
                                                 immagine.FileStream.Dispose();
                                                 if (SendImageCompletedEvent != null)
                                                     SendImageCompletedEvent(this, EventArgs.Empty);
                                             }
                                         });
                }
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }
    }
}
