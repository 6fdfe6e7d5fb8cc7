/*
 * Reads, creates and updates conformity certificates through the GoManagement channel, and sends
 * the certificate image through the Printer channel. Certificate calls are synchronous. They
 * return null when the model is disposed or the call throws, after passing the error to
 * ManageException. The image upload runs on a background task that takes over the image stream. It
 * disposes the stream and raises SendImageCompletedEvent whether or not the upload succeeded.
 */
using System;
using System.Threading.Tasks;
using Mivora.Common.CommonObject;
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

        public Certificato GetCertificato(int idCertificato)
        {
            // Stays null when the model is disposed or the server call throws, so a null result
            // does not tell the caller which case occurred.
            Certificato certificato = null;
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    channel = GoProxy;
                    certificato = channel.GetCertificato(idCertificato);
                }
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
            return certificato;
        }

        public Certificato InsertCertificato(Certificato certificato)
        {
            Certificato salvato = null;
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    channel = GoProxy;
                    salvato = channel.InsertCertificato(certificato);
                }
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
            return salvato;
        }

        /// <summary>
        /// Salva il certificato eliminando i dettagli indicati; restituisce quello salvato (null in errore)
        /// </summary>
        public Certificato UpdateCertificato(Certificato certificato, int[] dettagliDaEliminare)
        {
            Certificato salvato = null;
            IGoManagementChannel channel = null;

            try
            {
                if (!IsDisposed)
                {
                    channel = GoProxy;
                    // dettagliDaEliminare is passed through as is, so the server receives the
                    // certificate and the detail ids in a single call.
                    salvato = channel.UpdateCertificato(certificato, dettagliDaEliminare);
                }
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
            return salvato;
        }

        public void SaveStreamImage(StreamFile immagine)
        {
            try
            {
                if (!IsDisposed)
                {
                    // If the model is disposed, no task starts: the stream is not disposed here,
                    // no completion event fires, and the caller still owns the stream.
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
                                                 // Runs after success and failure alike, so the
                                                 // stream is always released and listeners learn that
                                                 // the upload ended, even when it threw.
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
