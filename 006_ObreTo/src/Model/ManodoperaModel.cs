/*
 * Fetches a list of Manodopera items from a service channel on a separate task and hands it to
 * subscribers through the OnGetElencoCompleted event. GetElencoAsync returns at once. The task
 * calls the service, and the callback converts the array and raises the event on that task's
 * thread.
 */
using Mivora.Common.CommonObject;
using ObreTo.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;

namespace ObreTo.Model
{
    public class ManodoperaModel : BaseModel
    {
        #region [EVENTI]
        public event ManodoperaEventHandler OnGetElencoCompleted;
        public delegate void ManodoperaEventHandler(object sender, ManodoperaEventArgs pe);
        #endregion [EVENTI]

        public void GetElencoAsync()
        {
            try
            {
                if (!IsDisposed)
                {
                    // Exceptions from the service call happen inside the task, so the inner catch
                    // handles them, not the outer one.
                    Task.Factory.StartNew(() =>
                    {
                        IGoManagementChannel channel = null;
                        try
                        {
                            channel = GoProxy;
                            OnEndGetTipoManodopera(channel.GetManodoperaList());
                        }
                        catch (Exception ex)
                        {
                            ManageException(ex);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        #region [CALLBACK]
        private void OnEndGetTipoManodopera(Manodopera[] elencoTmp)
        {
            try
            {
                // A null result from the service reaches subscribers as null rather than as an
                // empty list.
                List<Manodopera> elenco = null;
                if (elencoTmp != null)
                    elenco = elencoTmp.ToList();
                if (OnGetElencoCompleted != null)
                    OnGetElencoCompleted(this, new ManodoperaEventArgs(elenco));
            }
            catch (Exception ex)
            {
                // If a handler throws, the event fires again with an empty list, so that handler
                // runs twice.
                if (OnGetElencoCompleted != null)
                    OnGetElencoCompleted(this, new ManodoperaEventArgs(new List<Manodopera>()));
                ManageException(ex);
            }
        }
        #endregion [CALLBACK]
    }
}
