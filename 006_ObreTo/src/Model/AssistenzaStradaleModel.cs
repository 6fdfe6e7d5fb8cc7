/*
 * Wraps the contract calls of the channel returned by AssistenzaStradaleProxy. Each asynchronous
 * operation follows one pattern: the public method checks IsDisposed, starts a task that calls the
 * channel, and passes the result to a private OnEnd method that raises the matching event with the
 * result as the sender argument. On a channel failure the exception goes to ManageException and
 * the OnEnd method is still called, with a fallback value (false, 0, an empty string, null or -1).
 * CreateContract and GetLimitOfContractsSync instead call the channel on the caller's thread and
 * return the value directly.
 */
using System;

using System.Threading.Tasks;

using ObreTo.Utilities;
using ObreTo.Service;
using Mivora.Common.CommonObject;

namespace ObreTo.Model
{
    public class AssistenzaStradaleModel : BaseModel
    {
        #region OnEndCanCreateContract

        /// <summary>
        /// Shared by every completion event here. The result travels in the sender parameter, boxed
        /// as object, and se carries a message only when a subscriber threw. A StringEventArgs
        /// built with no argument marks a normal completion, including a fallback after a channel
        /// failure, so the event arguments alone cannot show that the service call failed.
        /// </summary>
        public delegate void AssistenzaStradaleEventHandler(object sender, StringEventArgs se);
        public event AssistenzaStradaleEventHandler OnEndCanCreateContractCompleted;

        /// <summary>
        /// Returns at once, and the answer arrives later through OnEndCanCreateContractCompleted.
        /// The channel is read inside the task, so an exception from the AssistenzaStradaleProxy
        /// getter is caught there as well and reported as false.
        /// </summary>
        public void CanCreateContract()
        {
            IAssistenzaStradaleChannel channel = null;
            try
            {
                // A disposed model returns without starting the task, and no event is raised, so a
                // subscriber waiting for the result gets no callback.
                if (IsDisposed) { return; }

                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        channel = AssistenzaStradaleProxy;
                        OnEndCanCreateContract(channel.CanCreateContract());
                    }
                    catch (Exception ex)
                    {
                        // A failed channel call is logged and then reported as false, the same
                        // value as a real negative answer.
                        ManageException(ex);
                        OnEndCanCreateContract(false);
                    }
                });
            }
            catch (Exception ex)
            {
                // This catch covers only the starting of the task; exceptions thrown inside the
                // task are handled by the task's own catch.
                ManageException(ex);
            }
        }

        /// <summary>
        /// Raises the event with the response as sender. Subscribers run inside the task started by
        /// CanCreateContract, not on the thread that called it.
        /// </summary>
        void OnEndCanCreateContract(bool response)
        {
            try
            {
                if (OnEndCanCreateContractCompleted != null)
                {
                    OnEndCanCreateContractCompleted(response, new StringEventArgs());
                }
            }
            catch (Exception ex)
            {
                // If any subscriber throws, the event is raised a second time with false and the
                // exception message, so subscribers can be called twice for one request, first
                // with the real answer. If this second raise also throws, the exception reaches
                // the task's catch, which reports false again.
                if (OnEndCanCreateContractCompleted != null)
                {
                    OnEndCanCreateContractCompleted(false, new StringEventArgs(ex.Message));                    
                }
                ManageException(ex);
            }
        }

        #endregion OnEndCanCreateContract

        #region OnEndCountContracts

        public event AssistenzaStradaleEventHandler OnEndCountContractsCompleted;

        /// <summary>
        /// Follows the same pattern as CanCreateContract. A channel failure is reported as a count
        /// of 0, which subscribers cannot tell apart from a real count of zero.
        /// </summary>
        public void CountContracts()
        {
            IAssistenzaStradaleChannel channel = null;
            try
            {
                if (IsDisposed) { return; }

                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        channel = AssistenzaStradaleProxy;
                        OnEndCountContracts(channel.CountContracts());
                    }
                    catch (Exception ex)
                    {
                        ManageException(ex);
                        OnEndCountContracts(0);
                    }
                });
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        void OnEndCountContracts(int response)
        {
            try
            {
                if (OnEndCountContractsCompleted != null)
                {
                    OnEndCountContractsCompleted(response, new StringEventArgs());
                }
            }
            catch (Exception ex)
            {
                if (OnEndCountContractsCompleted != null)
                {
                    OnEndCountContractsCompleted(0, new StringEventArgs(ex.Message));
                }
                ManageException(ex);
            }
        }

        #endregion OnEndCountContracts

        #region OnEndGetDataReset

        public event AssistenzaStradaleEventHandler OnEndGetDataResetCompleted;

        /// <summary>
        /// A failure is reported as an empty string rather than null.
        /// </summary>
        public void GetDataReset()
        {
            IAssistenzaStradaleChannel channel = null;
            try
            {
                if (IsDisposed) { return; }

                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        channel = AssistenzaStradaleProxy;
                        OnEndGetDataReset(channel.GetDataReset());
                    }
                    catch (Exception ex)
                    {
                        ManageException(ex);
                        OnEndGetDataReset("");
                    }
                });
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        void OnEndGetDataReset(string response)
        {
            try
            {
                if (OnEndGetDataResetCompleted != null)
                {
                    OnEndGetDataResetCompleted(response, new StringEventArgs());
                }
            }
            catch (Exception ex)
            {
                if (OnEndGetDataResetCompleted != null)
                {
                    OnEndGetDataResetCompleted("", new StringEventArgs(ex.Message));
                }
                ManageException(ex);
            }
        }

        #endregion OnEndGetDataReset

        #region OnEndExistContract
        public event AssistenzaStradaleEventHandler OnEndExistContractCompleted;

        /// <summary>
        /// targa is captured by the task lambda and passed unchanged to the channel. A failure is
        /// reported as false, the same value as a negative answer.
        /// </summary>
        public void ExistContract(string targa)
        {
            IAssistenzaStradaleChannel channel = null;
            try
            {
                if (IsDisposed) { return; }

                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        channel = AssistenzaStradaleProxy;
                        OnEndExistContract(channel.ExistContract(targa));
                    }
                    catch (Exception ex)
                    {
                        ManageException(ex);
                        OnEndExistContract(false);
                    }
                });
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        void OnEndExistContract(bool response)
        {
            try
            {
                if (OnEndExistContractCompleted != null)
                {
                    OnEndExistContractCompleted(response, new StringEventArgs());
                }
            }
            catch (Exception ex)
            {
                if (OnEndExistContractCompleted != null)
                {
                    OnEndExistContractCompleted(false, new StringEventArgs(ex.Message));
                }
                ManageException(ex);
            }
        }

        #endregion OnEndExistContract

        #region OnEndGetContractsCompleted
        public event AssistenzaStradaleEventHandler OnEndGetContractCompleted;

        /// <summary>
        /// The result is a single AssistenzaStradaleContract, and a failure is reported as null, so
        /// subscribers must check the sender for null.
        /// </summary>
        public void GetContract(string targa)
        {
            IAssistenzaStradaleChannel channel = null;
            try
            {
                if (IsDisposed) { return; }

                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        channel = AssistenzaStradaleProxy;
                        OnEndGetContract(channel.GetContract(targa));
                    }
                    catch (Exception ex)
                    {
                        ManageException(ex);
                        OnEndGetContract(null);
                    }
                });
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        void OnEndGetContract(AssistenzaStradaleContract response)
        {
            try
            {
                if (OnEndGetContractCompleted != null)
                {
                    OnEndGetContractCompleted(response, new StringEventArgs());
                }
            }
            catch (Exception ex)
            {
                if (OnEndGetContractCompleted != null)
                {
                    OnEndGetContractCompleted(null, new StringEventArgs(ex.Message));
                }
                ManageException(ex);
            }
        }

        #endregion OnEndGetContractsCompleted

        #region CreateContract
        /// <summary>
        /// Blocks the caller for the whole channel call and returns its result. A disposed model
        /// and a failed call both return null, with ManageException called only in the failure
        /// case, so a null result does not show which of the two happened.
        /// </summary>
        public AssistenzaStradaleContract CreateContract(AssistenzaStradaleContract contract)
        {
            IAssistenzaStradaleChannel channel = null;
            if (IsDisposed) { return null; }

            try
            {
                channel = AssistenzaStradaleProxy;
                return channel.CreateContract(contract);
            }
            catch (Exception ex)
            {
                ManageException(ex);
                return null;
            }
        }
        #endregion CreateContract

        #region OnEndGetContractsCompleted

        public event AssistenzaStradaleEventHandler OnEndGetContractsCompleted;

        /// <summary>
        /// A failure is reported as a null array, not an empty one.
        /// </summary>
        public void GetContracts()
        {
            IAssistenzaStradaleChannel channel = null;
            try
            {
                if (IsDisposed) { return; }

                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        channel = AssistenzaStradaleProxy;
                        OnEndGetContracts(channel.GetContracts());
                    }
                    catch (Exception ex)
                    {
                        ManageException(ex);
                        OnEndGetContracts(null);
                    }
                });
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        void OnEndGetContracts(AssistenzaStradaleContract[] response)
        {
            try
            {
                if (OnEndGetContractsCompleted != null)
                {
                    OnEndGetContractsCompleted(response, new StringEventArgs());
                }
            }
            catch (Exception ex)
            {
                if (OnEndGetContractsCompleted != null)
                {
                    OnEndGetContractsCompleted(null, new StringEventArgs(ex.Message));
                }
                ManageException(ex);
            }
        }

        #endregion OnEndGetContractsCompleted

        #region OnEndGetLimitOfContractsCompleted

        #region Sync
        /// <summary>
        /// Blocking counterpart of GetLimitOfContracts. It returns -1 both when the model is
        /// disposed and when the call fails, the same fallback the asynchronous version reports.
        /// </summary>
        public int GetLimitOfContractsSync()
        {
            IAssistenzaStradaleChannel channel = null;
            if (IsDisposed) { return -1; }

            try
            {
                channel = AssistenzaStradaleProxy;
                return channel.GetLimitOfContracts();
            }
            catch (Exception ex)
            {
                ManageException(ex);
                return -1;
            }
        }
        #endregion Sync

        public event AssistenzaStradaleEventHandler OnEndGetLimitOfContractsCompleted;

        /// <summary>
        /// The limit, or -1 on a channel failure, arrives through
        /// OnEndGetLimitOfContractsCompleted.
        /// </summary>
        public void GetLimitOfContracts()
        {
            IAssistenzaStradaleChannel channel = null;
            try
            {
                if (IsDisposed) { return; }

                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        channel = AssistenzaStradaleProxy;
                        OnEndGetLimitOfContracts(channel.GetLimitOfContracts());
                    }
                    catch (Exception ex)
                    {
                        ManageException(ex);
                        OnEndGetLimitOfContracts(-1);
                    }
                });
            }
            catch (Exception ex)
            {
                ManageException(ex);
            }
        }

        void OnEndGetLimitOfContracts(int response)
        {
            try
            {
                if (OnEndGetLimitOfContractsCompleted != null)
                {
                    OnEndGetLimitOfContractsCompleted(response, new StringEventArgs());
                }
            }
            catch (Exception ex)
            {
                // Unlike the channel-failure path, a subscriber exception is reported with a null
                // sender rather than -1, so subscribers must accept both a boxed int and null.
                if (OnEndGetLimitOfContractsCompleted != null)
                {
                    OnEndGetLimitOfContractsCompleted(null, new StringEventArgs(ex.Message));
                }
                ManageException(ex);
            }
        }

        #endregion OnEndGetLimitOfContractsCompleted

    }

}
