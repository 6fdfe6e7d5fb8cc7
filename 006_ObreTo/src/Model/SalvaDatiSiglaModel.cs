/*
 * Runs two year-based export requests against the Go service on background tasks and hands each
 * result to its own completion event. Both paths follow the same shape. Each skips when the model
 * is disposed, calls the proxy on a worker task, and passes the return value through a private
 * raiser whose sender argument carries the result.
 */
using System;
using System.Threading.Tasks;
using ObreTo.Service;

namespace ObreTo.Model
{
    public class SalvaDatiSiglaModel : BaseModel
    {
        #region ExportDataSigla

        public event EventHandler OnGetExportDataSiglaCompleted;

        /// <summary>
        /// Invio file dati di Go per siglatura interscambio elettronico dati officine.
        /// </summary>
        public void GetExportDataSiglaAsync(int year)
        {
            try
            {
                if (!IsDisposed)
                {
                    // Once the model is disposed, nothing runs and no event fires; the year is
                    // passed to the service unchanged.
                    Task.Factory.StartNew(() =>
                                              {
                                                  try
                                                  {
                                                      var channel = GoProxy;
                                                      // A failing SiglaExportData call is routed to
                                                      // ManageException, and the completed event is not
                                                      // raised.
                                                      OnGetExportDataSigla(channel.SiglaExportData(year));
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

        private void OnGetExportDataSigla(bool status)
        {
            try
            {
                if (OnGetExportDataSiglaCompleted != null)
                {
                    // The bool status is boxed into sender, so handlers cast sender back to bool;
                    // the event fires on the worker thread.
                    OnGetExportDataSiglaCompleted(status, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        #endregion

        #region ExportDataStatisticsSigla

        public event EventHandler OnGetExportDataStatisticsSiglaCompleted;

        /// <summary>
        /// Invio file dati di Go per siglatura interscambio elettronico dati officine.
        /// </summary>
        public void GetExportDataStatisticsSiglaAsync(int year)
        {
            try
            {
                if (!IsDisposed)
                {
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var channel = GoProxy;
                            // A failure here also skips the event, so subscribers receive no
                            // result at all.
                            OnGetExportDataStatisticsSigla(channel.SiglaExportDataStatistics(year));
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

        private void OnGetExportDataStatisticsSigla(int[] statistics)
        {
            try
            {
                if (OnGetExportDataStatisticsSiglaCompleted != null)
                {
                    // Handlers receive the service's array as sender and must cast it to int[];
                    // this raise also happens on the worker thread.
                    OnGetExportDataStatisticsSiglaCompleted(statistics, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        #endregion

    }
}
