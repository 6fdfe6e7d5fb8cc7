/*
 * Base class for service-facing model classes: each instance hands out the shared client proxies
 * from DynamicProxyFactory and turns failures from those calls into application-wide messages and
 * per-model events. Construction registers the instance with TCPTestConnectionManager, and Dispose
 * unregisters it and sets IsDisposed, which subclasses check before starting a call. Subclasses
 * pass any caught exception to ManageException, which queues NotifyException on the WPF
 * dispatcher. There the exception is logged, classified by type and, for BaseFault faults, by
 * FaultType, then announced through App.CentralMessenger or the error events.
 */
using System;
using System.ServiceModel;
using System.Windows;
using System.Windows.Threading;
using System.Diagnostics;
using Mivora.Common.CommonObject;
using ObreTo.Service;
using System.ServiceModel.Channels;
using ObreTo.Utilities;
using ProxyClient;
using ObreTo.ViewModel;

namespace ObreTo.Model
{
    public class BaseModel : IDisposable
    {
        /// <summary>
        /// Delegate type that lets NotifyException be passed to Dispatcher.BeginInvoke together
        /// with its single exception argument.
        /// </summary>
        private delegate void ExceptionHandler(Exception ex);

        /// <summary>
        /// Raised at the end of every NotifyException; the sender is the boxed pingForceCheck flag,
        /// not this model, so handlers must cast it to bool.
        /// </summary>
        public event EventHandler NetworkErrorEvent;
        /// <summary>
        /// The sender is ErrorLevel.DbConnection; when nobody subscribes, a DbConnection fault
        /// falls back to the LOCAL_DATABASE_PROBLEM message instead.
        /// </summary>
        public event EventHandler SqlServerErrorEvent;
        public event EventHandler DBUpdateDocumentoErrorEvent;
        public event EventHandler SendMailErrorEvent;
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Fifteen minutes, the threshold that Is2CallPing compares elapsed time against.
        /// </summary>
        private readonly TimeSpan FREQUENCY = new TimeSpan(0, 15, 0);

        public BaseModel()
        {
            // Every instance registers here, so each model must be disposed to be taken off the
            // check list again.
            ObreTo.Service.TCPTestConnectionManager.Instance.Add2CheckList(this);
        }


        public bool isInitialized
        {
            get
            {
                return DynamicProxyFactory.Instance.IsInitialized;
            }
        }


        /// <summary>
        /// True only when a timestamp is present and more than FREQUENCY has passed: a time 20
        /// minutes ago gives 20 &gt; 15, so true, while 10 minutes ago or null gives false.
        /// </summary>
        private bool Is2CallPing(DateTime? dt)
        {
            return dt.HasValue && (DateTime.Now - dt) > FREQUENCY;
        }

        public bool isAlive { get; private set; }

        /// <summary>
        /// Each proxy property reads the factory's proxy on every access rather than caching it, so
        /// callers get whatever channel the factory holds at that moment.
        /// </summary>
        public IGoManagementChannel GoProxy
        {
            get
            {
                IGoManagementChannel proxy = DynamicProxyFactory.GoManagementProxy;
                return proxy;
            }
        }

        public ICatalogChannel CatalogProxy
        {
            get
            {
                ICatalogChannel proxy = DynamicProxyFactory.CatalogProxy;
                return proxy;
            }
        }

        public IPrinterChannel PrinterProxy
        {
            get
            {
                IPrinterChannel proxy = DynamicProxyFactory.PrinterProxy;
                return proxy;
            }
        }

        public IUpdateChannel UpdateProxy
        {
            get
            {
                IUpdateChannel proxy = DynamicProxyFactory.UpdateProxy;
                return proxy;
            }
        }

        public IVividChannel VividProxy
        {
            get
            {
                IVividChannel proxy = DynamicProxyFactory.VividProxy;
                return proxy;
            }
        }

        public ICEChannel CEProxy
        {
            get
            {
                ICEChannel proxy = DynamicProxyFactory.CEProxy;
                return proxy;
            }
        }


		public IAutoDataChannel AutoDataProxy
        {
            get
            {
				IAutoDataChannel proxy = DynamicProxyFactory.AutoDataProxy;
                return proxy;
            }
        }

        public IMivoraChannel MivoraProxy
        {
            get
            {
                IMivoraChannel proxy = DynamicProxyFactory.MivoraProxy;
                return proxy;
            }
        }

        public INetworkChannel NetworkProxy
        {
            get
            {
                INetworkChannel proxy = DynamicProxyFactory.NetworkProxy;
                return proxy;
            }
        }

        public INetwork2Channel Network2Proxy
        {
            get
            {
                INetwork2Channel proxy = DynamicProxyFactory.Network2Proxy;
                return proxy;
            }
        }

		public IArubaChannel ArubaProxy
        {
            get
            {
				IArubaChannel proxy = DynamicProxyFactory.ArubaProxy;
                return proxy;
            }
        }

        public IAssistenzaStradaleChannel AssistenzaStradaleProxy
        {
            get
            {
                var proxy = DynamicProxyFactory.AssistenzaStradaleProxy;
                return proxy;
            }
        }

        /// <summary>
        /// Leaves the proxies alone; it only takes the instance off the connection check list and
        /// sets the flag that subclasses test before new calls.
        /// </summary>
        public void Dispose()
        {
            ObreTo.Service.TCPTestConnectionManager.Instance.Remove2CheckList(this);
            IsDisposed = true;
        }

        //this is used by subclasses
        internal void ManageException(Exception ex)
        {
            // BeginInvoke returns at once, so callers carry on (for example by returning an error
            // code) before the notification runs; Send is the highest dispatcher priority, so it
            // runs ahead of other queued UI work.
            Application.Current.Dispatcher.BeginInvoke(new ExceptionHandler(NotifyException), DispatcherPriority.Send, ex);
        }


        /// <summary>
        /// Runs on the UI thread, so messenger notifications and the error events below are raised
        /// there.
        /// </summary>
        private void NotifyException(Exception ex)
        {
            Session.Instance.GoLog.Trace(this, ex);
            bool pingForceCheck = false;

            // The order of the type tests matters: FaultException<BaseFault> derives from
            // FaultException, which derives from CommunicationException, so moving a broader test
            // earlier would swallow the more specific cases.
            if (ex is TimeoutException)
                App.CentralMessenger.NotifyColleagues("LOCAL_CONNECTION_PROBLEM");
            else if (ex is FaultException<BaseFault>)
            {
                FaultException<BaseFault> ff = (FaultException<BaseFault>)ex;

                // The fault detail carries a resource key, which is resolved through LocRM before
                // being written to the debug log.
                Session.Instance.GoLog.Debug(this, LocRM.GetString(ff.Detail.FaultDescriptionKey));

                switch (ff.Detail.FaultType)
                {
                    case FaultEnum.General:
                        App.CentralMessenger.NotifyColleagues("INTERNET_CONNECTION_PROBLEM");
                        break;
                    // These four fault types show the same message as General but also set
                    // pingForceCheck, which reaches NetworkErrorEvent handlers as the sender.
                    case FaultEnum.Connection:
                    case FaultEnum.Network:    
                    case FaultEnum.SqlServer:
                    case FaultEnum.SendingMail:
                        App.CentralMessenger.NotifyColleagues("INTERNET_CONNECTION_PROBLEM");
                        pingForceCheck = true;
                        break;
                    case FaultEnum.DbConnection:
                        if (SqlServerErrorEvent != null)
                        {
                            SqlServerErrorEvent(ErrorLevel.DbConnection, EventArgs.Empty);
                        }
                        else
                        {
                            App.CentralMessenger.NotifyColleagues("LOCAL_DATABASE_PROBLEM");
                            pingForceCheck = true;
                        }
                        break;
                    // DbUpdateDocumento and SendMail are reported only if a handler is attached,
                    // and both pass ex.Message in StringEventArgs; otherwise the exception is just
                    // logged.
                    case FaultEnum.DbUpdateDocumento:
                        if (DBUpdateDocumentoErrorEvent != null)
                            DBUpdateDocumentoErrorEvent(ErrorLevel.DbUpdateDocumento, new StringEventArgs(ex.Message));
                        break;
                    case FaultEnum.SendMail:
                        if (SendMailErrorEvent != null)
                            SendMailErrorEvent(ErrorLevel.None, new StringEventArgs(ex.Message));
                        break;
                    // Authentication and not-saved faults, like any FaultType not listed, produce
                    // no message of their own.
                    case FaultEnum.FailedAuthentication:
                        break;
                    case FaultEnum.NotSaved:
                        break;
                }
            }
            else if (ex is FaultException)
            {
                App.CentralMessenger.NotifyColleagues("INTERNET_CONNECTION_PROBLEM");
            }
            else if (ex is CommunicationException)
                App.CentralMessenger.NotifyColleagues("LOCAL_CONNECTION_PROBLEM");
			else if (ex is NullReferenceException)
			{
				//logging only
			}
			else
                App.CentralMessenger.NotifyColleagues("GENERIC_PROBLEM");

            // Reached for every exception type, including the log-only NullReferenceException
            // case.
            if (NetworkErrorEvent != null)
                NetworkErrorEvent(pingForceCheck, EventArgs.Empty);
        }

    }
}
