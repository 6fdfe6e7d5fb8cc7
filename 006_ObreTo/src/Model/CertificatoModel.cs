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
            return Esegui(() => GoProxy.GetCertificato(idCertificato));
        }

        public Certificato InsertCertificato(Certificato certificato)
        {
            return Esegui(() => GoProxy.InsertCertificato(certificato));
        }

        /// <summary>
        /// Salva il certificato eliminando i dettagli indicati; restituisce quello salvato (null in errore)
        /// </summary>
        public Certificato UpdateCertificato(Certificato certificato, int[] dettagliDaEliminare)
        {
            return Esegui(() => GoProxy.UpdateCertificato(certificato, dettagliDaEliminare));
        }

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
