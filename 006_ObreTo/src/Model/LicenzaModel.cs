/*
 * Asks the management service, on a background task, for the license state of a workshop
 * identified by code and VAT number, and reports it through one completion event whose sender is
 * the state. Nothing starts once the model is disposed.
 */
using System;
using System.Threading.Tasks;
using Mivora.Common.CommonObject;

namespace ObreTo.Model
{
    /// <summary>
    /// Verifica sul server dello stato della licenza dell'officina
    /// </summary>
    public class LicenzaModel : BaseModel
    {
        /// <summary>
        /// Il sender è lo stato della licenza (LicenceState), null se la verifica non è riuscita
        /// </summary>
        public event EventHandler OnGetStatoLicenzaCompleted;

        public void GetStatoLicenza(string codiceOfficina, string partitaIva)
        {
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                                         {
                                             // Stays null when the call or the cast throws, so the
                                             // event then carries a null sender.
                                             LicenceState? stato = null;
                                             try
                                             {
                                                 var channel = GoProxy;
                                                 stato = (LicenceState)channel.GetStatoLicenza(codiceOfficina, partitaIva);
                                             }
                                             catch (Exception ex)
                                             {
                                                 ManageException(ex);
                                             }
                                             // This sits outside the inner try, so the event fires
                                             // on failure too; it runs inside the task and may
                                             // reach subscribers off the caller's thread.
                                             if (OnGetStatoLicenzaCompleted != null)
                                                 OnGetStatoLicenzaCompleted(stato, EventArgs.Empty);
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
